/*
 * Serves read-only HTTP lookups of BUSINESS rows from a CentralEntities instance that is created
 * with the controller and disposed with it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using EvviLin.Models.Central;
using System.Web.Http;

namespace EvviLin.Controllers
{
    public class BusinessesController : ApiController
    {
        private CentralEntities db = new CentralEntities();

        public IEnumerable<BUSINESS> GetAll(int userId)
        {
            return db.BUSINESSes.AsEnumerable();
        }

        public BUSINESS Get(int id)
        {
            // Answers 404 when no BUSINESSID matches. SingleOrDefault throws if more than one row
            // matches.
            var business = db.BUSINESSes.SingleOrDefault(b => b.BUSINESSID == id);

            if (business == null)
                throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.NotFound));

            return business;
        }

        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
