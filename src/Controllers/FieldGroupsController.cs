/*
 * Web API endpoints for field groups: the full list, and one group by id that answers 404 when no
 * row matches.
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
    public class FieldGroupsController : BaseController
    {
        [HttpGet]
        public IEnumerable<FIELDGROUP> GetAll(int companyId)
        {
            context = new EvreVia();
            return context.FIELDGROUPs.AsEnumerable();
        }

        [HttpGet]
        public FIELDGROUP Get(int id)
        {
            // SingleOrDefault gives null for an unknown id, which is turned into a 404 below.
            FIELDGROUP fieldgroup = context.FIELDGROUPs.SingleOrDefault(f => f.FIELDGROUPID == id);
            if (fieldgroup == null)
            {
                throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.NotFound));
            }
            return fieldgroup;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes whichever context the last action assigned.
            context.Dispose();
            base.Dispose(disposing);
        }
    }
}
