/*
 * Serves equipment class records over Web API. Each action builds a fresh EvreVia context and
 * returns a query that keeps only classes whose CLSTFG is blank after trimming and whose CLDSPL is
 * "Y", sorted by CLSTFG, then CLTYPE, then CLASS. GetAll and Search can narrow that set by type
 * id, and Search can also narrow it to classes linked to a make through EQPTRANs records. Results
 * are deferred queries, so the database is read only when the caller enumerates them.
 */
using System.Web.Http;
using EvviLin.Models;
using System.Net.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;

namespace EvviLin.Controllers
{
    public class ClassesController : BaseController
    {
        // GET api/<controller>
        public IEnumerable<EQPCLA> GetAll(int companyId, int? typeId = null)
        {
            context = new EvreVia();
            // With a type id the EQPTYPE navigation is not included, while the unfiltered branch
            // below includes it for every class returned.
            if (typeId.HasValue)
            {
                return context.EQPCLAS.Where(i => i.CLSTFG.Trim() == "" &&
                                             i.TYPEID == typeId &&
                                             i.CLDSPL == "Y")
                                 .OrderBy(i => i.CLSTFG)
                                 .ThenBy(i => i.CLTYPE)
                                 .ThenBy(i => i.CLASS);
            }
            else
            {
                return context.EQPCLAS.Include(i => i.EQPTYPE)
                                 .Where(i => i.CLSTFG.Trim() == "" &&
                                             i.CLDSPL == "Y")
                                 .OrderBy(i => i.CLSTFG)
                                 .ThenBy(i => i.CLTYPE)
                                 .ThenBy(i => i.CLASS);
            }
        }
        
        // GET api/<controller>/5
        public EQPCLA Get(int companyId, int classId)
        {
            context = new EvreVia();
            // SingleOrDefault gives null when no class has this CLASSID and throws if more than
            // one does.
            return context.EQPCLAS.SingleOrDefault(i => i.CLASSID == classId);
        }

        // GET api/<controller>
        [HttpGet]
        public IEnumerable<EQPCLA> Search(int companyId, string view, int? id)
        {
            context = new EvreVia();
            // Without an id, view is ignored and every displayable class is returned, the same
            // result as the default branch.
            if (id.HasValue)
            {
                EQPMAKE make;
                switch (view)
                {
                    case "manufacturer":
                        // If no make matches, no class is made by it.
                        make = context.EQPMAKEs.SingleOrDefault(i => i.MAKEID == id.Value);
                        if (make == null) return Enumerable.Empty<EQPCLA>();
                        // Classes are reached through EQPTRANs records whose TRMAKE equals the
                        // make's MKCODE, and Distinct collapses a class that appears in several
                        // such records into one entry before sorting.
                        return context.EQPTRANs.Include("EQPCLAS").
                                           Where(i => i.EQPCLA.CLSTFG.Trim() == "" &&
                                                      i.TRMAKE == make.MKCODE &&
                                                      i.EQPCLA.CLDSPL == "Y").
                                           Select(i => i.EQPCLA).Distinct().
                                           OrderBy(i => i.CLSTFG).
                                           ThenBy(i => i.CLTYPE).
                                           ThenBy(i => i.CLASS);
                    // Here id is read as a type id, giving the same result as GetAll with typeId
                    // set.
                    case "type":
                        return context.EQPCLAS.Where(i => i.CLSTFG.Trim() == "" &&
                                                     i.TYPEID == id &&
                                                     i.CLDSPL == "Y")
                                         .OrderBy(i => i.CLSTFG)
                                         .ThenBy(i => i.CLTYPE)
                                         .ThenBy(i => i.CLASS);
                    // Any other view value, including null, ignores the id and lists all
                    // displayable classes with their type loaded.
                    default:
                        return context.EQPCLAS.Include(i => i.EQPTYPE).
                                          Where(i => i.CLSTFG.Trim() == "" &&
                                                     i.CLDSPL == "Y").
                                          OrderBy(i => i.CLSTFG).
                                          ThenBy(i => i.CLTYPE).
                                          ThenBy(i => i.CLASS);
                }
            }
            else
            {
                return context.EQPCLAS.Include(i => i.EQPTYPE).
                                  Where(i => i.CLSTFG.Trim() == "" &&
                                             i.CLDSPL == "Y").
                                  OrderBy(i => i.CLSTFG).
                                  ThenBy(i => i.CLTYPE).
                                  ThenBy(i => i.CLASS);
            }
        }
    }
}
