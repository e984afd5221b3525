/*
 * Lists sales whose SASTFG is blank, in two shapes. GetAll returns all of them as SaleView
 * objects, newest SADATE first. GetList keeps those with SASLDT in the last 14 days and returns
 * (sale number, city, date) tuples ordered by sale number. Errors are appended to log files;
 * GetAll then rethrows, while GetList returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using EvviLin.Models;

namespace EvviLin.Controllers
{
    public class SalesController : BaseController
    {
        public IEnumerable<SaleView> GetAll(int companyId)
        {
            try
            {
                context = new EvreVia();
                //[0]Job# | [1]Sale Date | [2]Location | [3]Job Status
                List<SaleView> sales = new List<SaleView>();
                // ToList loads the full entities before projecting, so only four fields are copied
                // into each SaleView in memory.
                context.EQPSALEs.Where(i => i.SASTFG == "").OrderByDescending(i => i.SADATE).ToList().ForEach(x => sales.Add(new SaleView { SACITY = x.SACITY, SADATE = x.SADATE, SASAL_ = x.SASAL_, SAST = x.SAST }));

                return sales;
            }
            catch (Exception ex)
            {
                System.IO.StreamWriter file = new System.IO.StreamWriter("c:\\temp\\logs\\dev.txt", true);
                file.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                file.Close();
                file.Dispose();
                throw;
            }
        }

        public IEnumerable<Tuple<decimal, string, decimal>> GetList(int companyId)
        {
            try
            {
                context = new EvreVia();
                // The cutoff is midnight today minus 14 days, and the filter below is strict. On
                // day D it keeps SASLDT values after midnight of D minus 14.
                DateTime goback = DateTime.Today.AddDays(-14);
                //[0]Job# | [1]Sale Date | [2]Location | [3]Job Status
                return context.EQPSALEs.Where(i => i.SASLDT > goback && i.SASTFG == "").AsEnumerable().Select(i => new Tuple<decimal, string, decimal>(i.SASAL_, i.SACITY, i.SADATE)).OrderBy(i => i.Item1);
            }
            catch (Exception ex)
            {
                // The error is logged and null returned, so callers get an empty body instead of
                // an error status.
                System.IO.StreamWriter file = new System.IO.StreamWriter("c:\\temp\\logs\\error.txt", true);
                file.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                file.Close();
                return null;
            }
        }
    }
}
