/*
 * Serves user records and a per-equipment access level over Web API GETs. The signed-in identity
 * is AuthorizedUser, a central-database user whose USERID finds the matching local EvreVia user.
 * GetPermission turns the user's role, the equipment's queue, the role's rights on that queue and,
 * for role 2, a sale cutoff into "readonly", "edit" or "admin".
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Collections.Generic;
using EvviLin.Models;


namespace EvviLin.Controllers
{
    public class UsersController : BaseController
    {
        // GET api/<controller>
        [HttpGet]
        public IEnumerable<USER> GetAll(int companyId)
        {
            context = new EvreVia();
            return context.USERs.AsEnumerable();
        }


        [HttpGet]
        public USER GetUser()
        {
            EvviLin.Models.Central.USER signedInUser = AuthorizedUser;

            // Uses the inherited context as it is, and yields null when no local user has the
            // signed-in ID.
            return  context.USERs.SingleOrDefault(i => i.USERID == signedInUser.USERID);
        }

        [HttpGet]
        public EvviLin.Models.Central.USER GetBUser()
        {
            using EvviLin.Models.Central.CentralEntities central = new EvviLin.Models.Central.CentralEntities();
            EvviLin.Models.Central.USER signedInUser = AuthorizedUser;
            
            // Reads from the central database, whose context the using declaration disposes when
            // the method returns.
            return central.USERs.SingleOrDefault(i => i.USERID == signedInUser.USERID);
        }

        // GET api/<controller>/5
        [HttpGet]
        public USER Get(int id, int companyId)
        {
            try
            {
                context = new EvreVia();
                // Include loads the user's ROLE with it, and SingleOrDefault throws if two users
                // share the ID.
                USER user = context.USERs.Include("ROLE").SingleOrDefault(i => i.USERID == id);
                if (user == null)
                {
                    throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.NotFound));
                }
                return user;
            }
            catch (HttpResponseException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Appends the signed-in user's ID, then the exception and any inner exception
                // stamped with the current time, and returns null rather than rethrowing.
                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID.ToString());
                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                if (ex.InnerException != null)
                {
                    sw.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException.ToString());
                }
                sw.Close();
                return null;
            }
        }

        [HttpGet]
        public string GetPermission(int CompanyId, int EquipmentId, int UserId)
        {
            try
            {
                context = new EvreVia();
                EvviLin.Models.Central.USER signedInUser = AuthorizedUser;
                USER user = context.USERs.SingleOrDefault(i => i.USERID == signedInUser.USERID);
                EQUIPMENTVIEW equipment = context.EQUIPMENTVIEWs.SingleOrDefault(i => i.EQUIPMENTID == EquipmentId);
                // This throws, ending in the catch with null, when the user or equipment is not
                // found or its ROLEID or QUEUEID has no value. A missing ROLE_QUEUE row stays null
                // and later means readonly.
                ROLE_QUEUE roleQueue = context.ROLE_QUEUE.FirstOrDefault(i => i.ROLEID == user.ROLEID.Value && i.QUEUEID == equipment.QUEUEID.Value);

                // Role 2 on any queue but 1 follows its own rules; role 2 on queue 1 falls through
                // to the general rule below.
                if (user.ROLEID == 2)
                {
                    if (equipment.QUEUEID.Value != 1)
                    {
                        // With no transaction row for the equipment, reading TRSAL_ throws and the
                        // catch returns null.
                        decimal sale = context.EQPTRANs.SingleOrDefault(i => i.EQUIPMENTID == EquipmentId).TRSAL_;
                        if (context.EQPSALEs.SingleOrDefault(i => i.SASAL_ == sale) != null)
                        {
                            // A sale whose cutoff is now or already past makes the equipment
                            // readonly before the queue rights are checked.
                            if (context.EQPSALEs.SingleOrDefault(i => i.SASAL_ == sale).SACUTOFF <= DateTime.Now)
                            {
                                return "readonly";
                            }
                        }
                        if (roleQueue == null || roleQueue.READONLY == "Y")
                        {
                            return "readonly";
                        }
                        else if (equipment.ASSIGNEDUSERID == AuthorizedUser.USERID || equipment.ENTEREDBYUSERID == AuthorizedUser.USERID)
                        {
                            return "edit";
                        }
                        // neither assigned to nor entered by this user
                        return "readonly";
                    }
                }
                
                // For example, role 3 with a ROLE_QUEUE row whose READONLY is "N" gets "admin",
                // while a missing row gives "readonly" for any role.
                if (roleQueue == null || roleQueue.READONLY == "Y")
                {
                    return "readonly";
                }
                else if (user.ROLEID == 3)
                {
                    return "admin";
                }
                else
                {
                    return "edit";
                }

            }
            catch (Exception ex)
            {
                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID.ToString());
                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                if (ex.InnerException != null)
                {
                    sw.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException.ToString());
                }
                sw.Close();
                return null;
            }
        }

    }
}
