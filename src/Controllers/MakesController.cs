/*
 * Lists equipment makes whose MKSTFG is empty, sorted by MKDESC, either for one equipment class or
 * across all makes. GetAll first resolves the class id to its class code, then keeps the makes
 * whose trimmed MKCLAS equals that code. Both methods open the context per call. On error they
 * append to a local log file and return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using EvviLin.Models;
using System.Web.UI;
using System.IO;

namespace EvviLin.Controllers {
    public class MakesController : BaseController {
        // GET: api/Makes
        public IEnumerable<EQPMAKE> GetAll(int companyId, int classId) {
            try {
                db = new EvreVia();
                // SingleOrDefault expects at most one class per CLASSID. A second match throws,
                // and the catch turns that into a null result.
                EQPCLA eqpclass = db.EQPCLAS.SingleOrDefault(i => i.CLASSID == classId);
                // Trim strips padding from MKCLAS so a padded value still equals the class code.
                // ToList runs the query inside the try.
                return db.EQPMAKEs.Where(i => (i.MKCLAS.Trim() == eqpclass.CLASS && i.MKSTFG == "")).OrderBy(i => i.MKDESC).ToList();
                }
            catch (Exception e) {
                StreamWriter sr = new StreamWriter("c:\\temp\\logs\\error.txt", true);
                sr.WriteLine(DateTime.Now.ToString() + ": " + e.ToString());
                sr.Close();
                sr.Dispose();
                return null;
            }
        }

        // GET: api/Makes/5
        [HttpGet]
        public IEnumerable<EQPMAKE> Search(int companyId, string view, int? id) {
            try {
                db = new EvreVia();
                // Every branch applies the same filter and sort. The view and id values only
                // choose the branch, and the manufacturer branch adds Distinct before ordering.
                if (id.HasValue) {

                    switch (view) {
                        case "manufacturer":
                            // The returned queries are deferred, so a failure while the caller
                            // enumerates them happens outside this catch.
                            return db.EQPMAKEs.Where(i => i.MKSTFG == "").Distinct().OrderBy(i => i.MKDESC).AsEnumerable();
                        case "type":
                            return db.EQPMAKEs.Where(i => i.MKSTFG == "").OrderBy(i => i.MKDESC).AsEnumerable();
                        default:
                            return db.EQPMAKEs.Where(i => i.MKSTFG == "").OrderBy(i => i.MKDESC).AsEnumerable();
                    }
                }
                else {
                    return db.EQPMAKEs.Where(i => i.MKSTFG == "").OrderBy(i => i.MKDESC).AsEnumerable();
                }
            }
            catch (Exception e) {
                StreamWriter sr = new StreamWriter("c:\\temp\\logs\\error.txt", true);
                sr.WriteLine(DateTime.Now.ToString() + ": " + e.ToString());
                sr.Close();
                sr.Dispose();
                return null;
            }
        }
        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
