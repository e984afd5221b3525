/*
 * Returns the salespeople whose SLSTFG is empty and SLACTIVE is "Y", sorted by SLNAME. The context
 * is opened per call and disposed with the controller. Errors go to a local log file and yield
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using EvviLin.Models;
using System.Web.UI;

namespace EvviLin.Controllers
{
    public class SalesPeopleController : BaseController
    {
        // GET: api/SalesPeople
        public IEnumerable<EQPSLM> GetAll(int companyId)
        {
            try
            {
                db = new EvreVia();
                // The query is deferred, so read errors surface where the caller enumerates it,
                // not in this catch.
                return db.EQPSLMS.Where(i => i.SLSTFG == "" && i.SLACTIVE == "Y").OrderBy(i => i.SLNAME).AsEnumerable();
            }
            catch (Exception e)
            {
                System.IO.StreamWriter sr = new System.IO.StreamWriter("c:\\temp\\logs\\error.txt", true);
                sr.WriteLine(DateTime.Now.ToString() + ": " + e.ToString());
                sr.Close();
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
