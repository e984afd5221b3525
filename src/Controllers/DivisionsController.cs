/*
 * Serves the division rows whose DMSTAT is empty, sorted by DMNAME. The data context is opened per
 * call and released when the controller is disposed. Failures are appended to a local log file and
 * then rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using EvviLin.Models;
using System.Web.UI;
using System.IO;
using Rotativa;

namespace EvviLin.Controllers {
    public class DivisionsController : BaseController {
        // GET: api/Divisions
        public IEnumerable<EQPDIVM> GetAll(int companyId) {
            try {
                db = new EvreVia();
                // The query is deferred, so rows are read when the caller enumerates it, which
                // must happen before Dispose closes db.
                return db.EQPDIVMs.Where(i => i.DMSTAT == "").OrderBy(i => i.DMNAME).AsEnumerable();
            }
            catch (Exception e) {
                StreamWriter sr = new StreamWriter("c:\\temp\\logs\\error.txt", true);
                sr.WriteLine(DateTime.Now.ToString() + ": " + e.ToString());
                sr.Close();
                sr.Dispose();
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }

        }
        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
