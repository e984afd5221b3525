/*
 * Searches customer records (EQPCUST) and fetches one by key through Web API actions using the
 * data context inherited from BaseController. GetAll keeps rows whose CUSTFG is blank and whose
 * CUREGN is not "INACT", adds a filter for each non-blank search argument, orders by CUCUST and
 * applies the SearchLimit app setting as a row cap. A failure anywhere in the search is appended
 * to a log file with the current user's ID, and null is returned. Two Get overloads look a
 * customer up either by number and contact or by number alone, answering 404 when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Configuration;
using System.Web.Http;
using EvviLin.Models;

namespace EvviLin.Controllers
{
    public class CustomersController : BaseController
    {
        public IEnumerable<EQPCUST> GetAll(int companyId, string number, string company, string city, string state, string zip, string phone, string firstname, string lastname, string email)
        {
            try
            {
                var query = from c in context.EQPCUSTs
                            select c;
                query = query.Where(c => c.CUSTFG.Trim() == "");
                // CUREGN is trimmed first, so a value padded with spaces, such as "INACT  ", is
                // still excluded.
                query = query.Where(c => c.CUREGN.Trim() != "INACT");
                if (!String.IsNullOrWhiteSpace(number))
                {
                    // A non-numeric number throws, which the catch block logs before returning
                    // null.
                    var n = int.Parse(number);
                    query = query.Where(c => c.CUCUST == n);
                }
                if (!String.IsNullOrWhiteSpace(company))
                {
                    query = query.Where(c => c.CUCSRH.Contains(company.ToUpper()));
                }
                if (!String.IsNullOrWhiteSpace(city))
                {
                    query = query.Where(c => c.CUMCTY.Contains(city.ToUpper()));
                }
                if (!String.IsNullOrWhiteSpace(state))
                {
                    // Unlike the creditor search, state here is a substring match, so "A" matches
                    // any state code that contains an A.
                    query = query.Where(c => c.CUMSTA.Contains(state.ToUpper()));
                }
                if (!String.IsNullOrWhiteSpace(zip))
                {
                    query = query.Where(c => c.CUMZIP.Contains(zip.ToUpper()));
                }
                if (!String.IsNullOrWhiteSpace(phone))
                {
                    // For example "(555)123-4567" becomes 5551234567; a match on the main, fax or
                    // other phone field is enough to keep the row.
                    var p = long.Parse(phone.Replace(".", "").Replace("-", "").Replace("(", "").Replace(")", ""));
                    query = query.Where(c => c.CUPHN_ == p || c.CUFAX_ == p || c.CUOPH_ == p);
                }
                if (!String.IsNullOrWhiteSpace(firstname))
                {
                    query = query.Where(c => c.CUFNAM.Contains(firstname.ToUpper()));
                }
                if (!String.IsNullOrWhiteSpace(lastname))
                {
                    query = query.Where(c => c.CULNAM.Contains(lastname.ToUpper()));
                }
                if (!String.IsNullOrWhiteSpace(email))
                {
                    // Lowercasing both sides makes the email match case-insensitive.
                    query = query.Where(c => c.CUEMAL.ToLower().Contains(email.ToLower()));
                }
                int limit = int.Parse(WebConfigurationManager.AppSettings["SearchLimit"]);
                // A SearchLimit of 0 means no cap; any other value keeps only that many rows,
                // lowest customer number first.
                return (limit == 0) ? query.OrderBy(i => i.CUCUST).ToList() : query.OrderBy(i => i.CUCUST).Take(limit).ToList();
            }
            catch (Exception e)
            {
                // Each failure appends the user ID, a timestamped exception and its inner
                // exception, if there is one, to the same file.
                System.IO.StreamWriter sw = new System.IO.StreamWriter("c:\\temp\\logs\\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID.ToString());
                sw.WriteLine(DateTime.Now.ToString() + ": " + e.ToString());
                sw.WriteLine(DateTime.Now.ToString() + ": " + e.InnerException?.ToString());
                sw.Close();
                sw.Dispose();
                return null;
            }  
        }

        [HttpGet]
        public EQPCUST Get(int id, int contactId, int companyId)
        {
            // FirstOrDefault returns the first of several rows that share this number and contact
            // rather than throwing.
            var item = context.EQPCUSTs.FirstOrDefault(e => e.CUCUST == id && e.CUCNTC == contactId);
            if (item == null)
            {
                throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.NotFound));
            }
            return item;
        }

        /// <summary>
        /// This overload ignores the contact and returns the first row with this customer number.
        /// </summary>
        [HttpGet]
        public EQPCUST Get(int id, int companyId)
        {
            var item = context.EQPCUSTs.FirstOrDefault(e => e.CUCUST == id);
            if (item == null)
            {
                throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.NotFound));
            }
            return item;
        }

        protected override void Dispose(bool disposing)
        {
            // The shared context is disposed here, before the base disposal runs.
            context.Dispose();
            base.Dispose(disposing);
        }
    }
}
