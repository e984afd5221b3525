/*
 * Returns every ESPECSCONFIG row through the db field inherited from BaseController, and writes
 * any exception to a log file and returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Web.Http;
using EvviLin.Models;

namespace EvviLin.Controllers
{
    public class EspecsController : BaseController
    {
        [HttpGet]
        public IEnumerable<ESPECSCONFIG> GetConfig(int companyId)
        {
          
            try
            {
                db = new EvreVia();
                return db.ESPECSCONFIGs;
            }
            catch (Exception ex)
            {
                // The log is opened in append mode, so each failure adds one timestamped line.
                StreamWriter log = new StreamWriter(@"c:\temp\logs\error.txt", true);
                log.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                log.Close();
                log.Dispose();

                return null;
            }
        }
    }
}
