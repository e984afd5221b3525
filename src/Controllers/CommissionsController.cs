/*
 * Returns commission rows for the web API. GetAll reads PCPCMTBs from a new EvreVia context, keeps
 * rows whose PCSTAT equals the empty string and orders them by PCCMMC. Dispose releases that
 * context.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Security;
using System.Web.Http.Description;
using EvviLin.Models;

namespace EvviLin.Controllers
{
    public class CommissionsController : BaseController
    {
        public IEnumerable<PCPCMTB> GetAll(int companyId)
        {
            try
            {
                // This fresh context replaces the one made in Initialize and is disposed in Dispose below.
                context = new EvreVia();
                // AsEnumerable does not run the query. The database is read only when the caller
                // enumerates the result, and that needs context to still be undisposed.
                return context.PCPCMTBs.Where(i => i.PCSTAT == "").OrderBy(i => i.PCCMMC).AsEnumerable();
            }
            catch (Exception e)
            {
                // When building the query fails, the exception is appended with a timestamp to a
                // fixed log file, and the action returns null instead of a sequence.
                StreamWriter log = new StreamWriter("c:\\temp\\logs\\error.txt", true);
                log.WriteLine(DateTime.Now.ToString() + ": " + e.ToString());
                log.Close();
                return null;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The context is disposed before the base controller's own disposal runs.
            context.Dispose();
            base.Dispose(disposing);
        }

    }
}
