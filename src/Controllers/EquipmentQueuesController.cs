/*
 * Returns equipment queues with counts for a sale by calling a stored procedure through raw SQL,
 * and looks up a single queue by id. GetAll passes the authenticated user to GetAllQueues. That
 * method reads the user's role and counts the sale's transactions. It then runs the procedure
 * under the schema from the DbSchema app setting and overwrites the count on one queue row.
 * Failures are appended to a per-schema log file and rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Configuration;
using System.Web.Http;
using EvviLin.Models;


namespace EvviLin.Controllers
{
    public class EquipmentQueuesController : BaseController
    {
        [HttpGet]
        public IEnumerable<EQUIPMENTQUEUE2> GetAll(int companyId, int sale, bool allReps = true)
        {
            return GetAllQueues(companyId, sale, AuthorizedUser.USERID, allReps);
        }

        [HttpGet]
        public EQUIPMENTQUEUE Get(int companyId, int id)
        {
            context = new EvreVia();
            // SingleOrDefault yields null for a missing id, which becomes a 404 below. More than
            // one match would throw instead.
            EQUIPMENTQUEUE equeue = context.EQUIPMENTQUEUEs.SingleOrDefault(e => e.QUEUEID == id);
            if (equeue == null)
            {
                throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.NotFound));
            }
            return equeue;
        }

        protected override void Dispose(bool disposing)
        {
            context.Dispose();
            base.Dispose(disposing);
        }

        public IEnumerable<EQUIPMENTQUEUE2> GetAllQueues(int companyId, int sale, int userId, bool allReps = true)
        {
            string dbschema = WebConfigurationManager.AppSettings["DbSchema"];
            try
            {
                //total number of trucks 
                context = new EvreVia();
                // For an unknown userId, SingleOrDefault returns null, so reading ROLEID throws
                // and control lands in the catch below.
                int? roleId = context.USERs.SingleOrDefault(i => i.USERID == userId).ROLEID;
                // When allReps is true the user argument is 0, otherwise the caller's id. For
                // example, roleId 4, userId 17, allReps false and sale 250 give "call
                // <schema>.OER0060SQL(4,17,250)".
                string sQuery = "call " + dbschema + ".OER0060SQL(" + roleId + "," + (allReps ? "0" : userId.ToString()) + "," + sale.ToString() + ")";
                // Counts transactions of this sale whose TRSTAT is neither D nor E.
                int iQueueCount = context.EQPTRANs.Where(e => e.TRSAL_ == sale && e.TRSTAT != "D" && e.TRSTAT != "E").Count();

                //EQPTRANs per queue
                context.Dispose();
                context = new EvreVia();
                // SqlQuery maps the procedure's result columns onto EQUIPMENTQUEUE2 properties by
                // name.
                List<EQUIPMENTQUEUE2> qs = context.Database.SqlQuery<EQUIPMENTQUEUE2>(sQuery).ToList();
                // If the procedure returns a row with QUEUEID 13, its EQUIPMENTCOUNT is replaced
                // by the transaction count above. Other rows keep the procedure's counts.
                if (qs.FirstOrDefault(e => e.QUEUEID == 13) != null) qs.FirstOrDefault(e => e.QUEUEID == 13).EQUIPMENTCOUNT = iQueueCount;
                return qs;
            }
            catch (Exception ex)
            {
                // The log name includes the schema, so each schema appends to its own file. The
                // bare throw below rethrows with the original stack trace.
                System.IO.StreamWriter file = new System.IO.StreamWriter("c:\\temp\\logs\\error" + dbschema + ".txt", true);
                file.WriteLine("User ID: " + AuthorizedUser.USERID.ToString());
                file.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                file.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException?.ToString());
                file.Close();
                file.Dispose();
                throw;
            }
        }
    }
}
