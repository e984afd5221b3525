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
            jq = new EvreVia();
            EQUIPMENTQUEUE equeue = jq.EQUIPMENTQUEUEs.SingleOrDefault(e => e.QUEUEID == id);
            if (equeue == null)
            {
                throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.NotFound));
            }
            return equeue;
        }

        protected override void Dispose(bool disposing)
        {
            jq.Dispose();
            base.Dispose(disposing);
        }

        public IEnumerable<EQUIPMENTQUEUE2> GetAllQueues(int companyId, int sale, int userId, bool allReps = true)
        {
            string dbschema = WebConfigurationManager.AppSettings["DbSchema"];
            try
            {
                //total number of trucks 
                jq = new EvreVia();
                int? roleId = jq.USERs.SingleOrDefault(i => i.USERID == userId).ROLEID;
                string sQuery = "call " + dbschema + ".OER0060SQL(" + roleId + "," + (allReps ? "0" : userId.ToString()) + "," + sale.ToString() + ")";
                int iQueueCount = jq.EQPTRANs.Where(e => e.TRSAL_ == sale && e.TRSTAT != "D" && e.TRSTAT != "E").Count();

                //EQPTRANs per queue
                jq.Dispose();
                jq = new EvreVia();
                List<EQUIPMENTQUEUE2> qs = jq.Database.SqlQuery<EQUIPMENTQUEUE2>(sQuery).ToList();
                if (qs.FirstOrDefault(e => e.QUEUEID == 13) != null) qs.FirstOrDefault(e => e.QUEUEID == 13).EQUIPMENTCOUNT = iQueueCount;
                return qs;
            }
            catch (Exception ex)
            {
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
