/*
 * Web API endpoints for queues: active queues in ORDERBY order, and one queue by id that answers
 * 404 when none matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using EvviLin.Models;

namespace EvviLin.Controllers
{
    public class QueuesController : BaseController
    {
        public IEnumerable<QUEUE> GetQueues()
        {
            return context.QUEUEs.Where(i=>i.ACTIVE == "Y").OrderBy(i=>i.ORDERBY).AsEnumerable();
        }

        public QUEUE GetQueue(int id)
        {
            // Unlike GetQueues, this returns the queue whatever its ACTIVE value.
            QUEUE queue = context.QUEUEs.SingleOrDefault(q => q.QUEUEID == id);
            if (queue == null)
            {
                throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.NotFound));
            }            
            return queue;
        }

        protected override void Dispose(bool disposing)
        {
            context.Dispose();
            base.Dispose(disposing);
        }
    }
}
