/*
 * Serves sign-in lookups and per-user default settings through Web API. Get checks the password
 * against the domain first and then finds the USER row, while GetCheckoutUser finds the row first
 * and then checks either its stored KEYWORD or the domain. Wrong credentials raise 403 and a user
 * with no row raises 404, both through HttpResponseException. The two setters sit behind
 * BasicAuthentication and call SignedInAs before writing, so a caller can only change its own row.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using System.Web;
using System.Web.Http;
using EvviLin.Models;
using EvviLin.Models.Central;
using System.Net.Http;
using System.Net;

namespace EvviLin.Controllers
{
    public class AccountController : ApiController
    {
        /// <summary>
        /// Central entity context holding the USER table, created together with the controller.
        /// </summary>
        CentralEntities db = new CentralEntities();


        [HttpGet]
        public Models.Central.USER Get(string username, string password)
        {
            using PrincipalContext context = new PrincipalContext(ContextType.Domain, "corp.example");
            // The domain check runs before the database lookup, so a caller hears that access is
            // missing only after giving a correct password.
            if (context.ValidateCredentials(username, password, ContextOptions.Negotiate))
            {
                // Both sides are lowercased, so "Ann" matches a row named "ANN". SingleOrDefault
                // throws if two rows differ only by case.
                var user = db.USERs.SingleOrDefault(i => i.USERNAME.ToLower() == username.ToLower());

                if (user == null)
                {
                    var resp = Request.CreateResponse(HttpStatusCode.NotFound);
                    resp.Content = new StringContent("Your account does not have access to the system");
                    throw new HttpResponseException(resp);
                }
                else
                {
                    return user;
                }

            }
            else
            {
                var resp = Request.CreateResponse(HttpStatusCode.Forbidden);
                resp.Content = new StringContent("Incorrect username/password");
                throw new HttpResponseException(resp);
            }
        }

        [HttpGet]
        public Models.Central.USER GetCheckoutUser(string username, string password)
        {
            // Unlike Get, FirstOrDefault takes the first of several case-variant rows instead of
            // throwing.
            var user = db.USERs.FirstOrDefault(i => i.USERNAME.ToLower() == username.ToLower());

            if (user != null)
            {
                // check TM password in keyword column if keyword not empty
                if (user.KEYWORD != null && user.KEYWORD != string.Empty)
                {
                    // An exact, case-sensitive string comparison, and the domain is not consulted
                    // when a keyword is set.
                    if (user.KEYWORD != password)
                    {
                        var resp = Request.CreateResponse(HttpStatusCode.Forbidden);
                        resp.Content = new StringContent("Incorrect username/password");
                        throw new HttpResponseException(resp);
                    }
                }
                else // check AD password if keyword is empty
                {
                    using PrincipalContext context = new PrincipalContext(ContextType.Domain, "corp.example");
                    if (!context.ValidateCredentials(username, password, ContextOptions.Negotiate))
                    {
                        var resp = Request.CreateResponse(HttpStatusCode.Forbidden);
                        resp.Content = new StringContent("Incorrect username/password");
                        throw new HttpResponseException(resp);
                    }
                }
            }
            else
            {
                var resp = Request.CreateResponse(HttpStatusCode.NotFound);
                resp.Content = new StringContent("Your account does not have access to the system");
                throw new HttpResponseException(resp);
            }

            return user;
        }

        [HttpPost, BasicAuthentication]
        public void SetDefaultBusiness(DefaultBusiness model)
        {
            // This must run before the lookup and write, so another user's id is refused with 403
            // and nothing is saved.
            SignedInAs(model.UserId);
            var record = db.USERs.SingleOrDefault(i => i.USERID == model.UserId);

            record.DEFAULTBUSINESS = model.BusinessId;
            db.SaveChanges();
        }

        [HttpPost, BasicAuthentication]
        public void SetDefaultSale(DefaultSale model)
        {
            SignedInAs(model.UserId);
            // DEFAULTSALE is read and saved through a separate EvreVia context, not through the
            // central db field.
            EvreVia entities = new EvreVia();

            var record = entities.USERs.SingleOrDefault(i => i.USERID == model.UserId);

            record.DEFAULTSALE = model.SaleNumber;
            entities.SaveChanges();
        }

        // a user sets its own defaults only
        private static void SignedInAs(int userId)
        {
            // Relies on the authentication filter having set an ApiIdentity. For example, an
            // identity with USERID 7 sending UserId 8 gets 403.
            if (((ApiIdentity)HttpContext.Current.User.Identity).User.USERID != userId)
            {
                throw new HttpResponseException(HttpStatusCode.Forbidden);
            }
        }

    }
}
