/*
 * Web API endpoints that return equipment field definitions. One action returns the active fields
 * of a class with their spec types and specs filled in. Two others return queue-to-field rows, for
 * one queue or for a set of queues with duplicate fields dropped. Each action assigns a fresh
 * EvreVia context to the inherited context field, and Dispose releases whichever context is
 * current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using EvviLin.Models;
using System.Data.Entity;
using WebGrease.Css.Extensions;

namespace EvviLin.Controllers
{
    public class EquipmentFieldsController : BaseController
    {
        [HttpGet()]
        public List<EQUIPMENTFIELD> GetAll(int id, int companyId)
        {
            context = new EvreVia();
            // Only fields marked ACTIVE "Y" for the class are kept, in ORDERBY order. SPECTYPEs
            // are eager-loaded so the loop below can walk them after ToList.
            var eflds = context.EQUIPMENTFIELDs.Where(i => i.CLASSID == id && i.ACTIVE == "Y").Include(i => i.SPECTYPEs).OrderBy(i => i.ORDERBY).ToList();
            // For every spec type of every field, the specs are queried on their own and copied
            // into new SPEC objects that set only the seven listed properties. That is one query
            // per spec type, so a class with 3 fields of 2 spec types each issues 6 spec queries.
            eflds.ForEach(eqp => eqp.SPECTYPEs.ForEach(st => st.SPECs = context.SPECs
                                                        .Where(s=>s.SPECTYPEID == st.SPECTYPEID).ToList()
                                                        .Select(t => new SPEC { SPECID = t.SPECID, DESCRIPTION = t.DESCRIPTION, PRINTDESC = t.PRINTDESC, CATEGORYID = t.CATEGORYID,
                                                                        PARENTSPECID = t.PARENTSPECID, ACTIVE = t.ACTIVE, ORDERBY = t.ORDERBY}).ToList()));
            return eflds;
        }

        [HttpGet]
        public IEnumerable<QUEUE_EQUIPMENTFIELD> ForList(int id, int queueId, int companyId)
        {
            context = new EvreVia();
            // Only rows linked to the given queueId are returned, sorted by ORDERBY.
            IEnumerable<QUEUE_EQUIPMENTFIELD> qeflds = context.QUEUE_EQUIPMENTFIELD.Where(i=>i.QUEUEID == queueId).OrderBy(i=>i.ORDERBY);
            return qeflds.AsEnumerable().OrderBy(i=>i.ORDERBY);
        }

        [HttpGet]
        public IEnumerable<QUEUE_EQUIPMENTFIELD> ForListMulti(int id, [FromUri] int[] queueId, int companyId)
        {
            context = new EvreVia();
            // A request with no queueId values binds a null array and gets a null response rather
            // than an empty list.
            if (queueId != null)
            {
                // Contains on the array becomes an IN filter in SQL. Grouping then runs in memory
                // after AsEnumerable and keeps the first row per EQUIPMENTFIELD, so a field linked
                // to queues 2 and 5 appears once.
                IEnumerable<QUEUE_EQUIPMENTFIELD> qeflds = context.QUEUE_EQUIPMENTFIELD
                                                    .Where(i => queueId.Contains(i.QUEUEID))
                                                    .AsEnumerable()
                                                    .GroupBy(x => x.EQUIPMENTFIELD)
                                                    .Select(y => y.FirstOrDefault())
                                                    .OrderBy(i => i.ORDERBY);
                return qeflds.AsEnumerable().OrderBy(i => i.ORDERBY);
            }
            else
                return null;
        }

        protected override void Dispose(bool disposing)
        {
            context.Dispose();
            base.Dispose(disposing);
        }
    }
}
