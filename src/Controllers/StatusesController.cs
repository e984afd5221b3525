/*
 * Serves status records: all active statuses sorted by their queue's ORDERBY and then by their
 * own, and one status by ID with a 404 when none matches. Each action replaces the inherited
 * context with a new EvreVia, and Dispose releases it along with the controller.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Collections.Generic;
using System.Data.Entity;
using EvviLin.Models;
using System.Linq;

namespace EvviLin.Controllers
{
    public class StatusesController : BaseController
    {
        [HttpGet]
        public IEnumerable<STATUS> GetAll(int companyId)
        {
            context = new EvreVia();
            // Include loads each status's QUEUE, so the returned statuses carry their queue.
            return context.STATUS.Include(i => i.QUEUE).Where(i => i.ACTIVE == "Y").OrderBy(i => i.QUEUE.ORDERBY).ThenBy(i => i.ORDERBY).AsEnumerable();
        }

        // GET api/<controller>/5
        [HttpGet]
        public STATUS Get(int id, int companyId)
        {
            context = new EvreVia();
            STATUS status = context.STATUS.SingleOrDefault(s => s.STATUSID == id);
            if (status == null)
            {
                throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.NotFound));
            }
            return status;
        }

            protected override void Dispose(bool disposing)
        {
            context.Dispose();
            base.Dispose(disposing);
        }
    }

}
