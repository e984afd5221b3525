/*
 * Searches creditor records (PCPCRDT) and fetches one by key through Web API actions backed by the
 * data context inherited from BaseController. GetAll starts from rows whose CRSTFG is blank, adds
 * one filter for each search argument that is not blank, then orders by CRCRDT and caps the count
 * with the SearchLimit app setting. Any exception during the search is appended to a log file and
 * the caller gets null. Get looks up a single creditor by number and contact and answers 404 when
 * none matches.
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
    public class CreditorsController : BaseController
    {
        public IEnumerable<PCPCRDT> GetAll(int companyId, string number, string company, string city, string state, string zip, string phone, string firstname, string lastname, string email)
        {
            try
            {
                var query = from c in context.PCPCRDTs
                            select c;
                // Only rows whose CRSTFG is empty or all spaces after trimming are searchable;
                // every later filter narrows this set further.
                query = query.Where(c => c.CRSTFG.Trim() == "");
                if (!String.IsNullOrWhiteSpace(number))
                {
                    // A non-numeric number throws here, which the catch turns into a logged error
                    // and a null result.
                    var n = int.Parse(number);
                    query = query.Where(c => c.CRCRDT == n);
                }
                if (!String.IsNullOrWhiteSpace(company))
                {
                    // The search term is uppercased before the substring match against CRCSRH; the
                    // same pattern is used for city, zip and names.
                    query = query.Where(c => c.CRCSRH.Contains(company.ToUpper()));
                }
                if (!String.IsNullOrWhiteSpace(city))
                {
                    query = query.Where(c => c.CRMCTY.Contains(city.ToUpper()));
                }
                if (!String.IsNullOrWhiteSpace(state))
                {
                    // State is matched exactly, unlike the other text fields, which use a
                    // substring match.
                    query = query.Where(c => c.CRMSTA == state.ToUpper());
                }
                if (!String.IsNullOrWhiteSpace(zip))
                {
                    query = query.Where(c => c.CRMZIP.Contains(zip.ToUpper()));
                }
                if (!String.IsNullOrWhiteSpace(phone))
                {
                    // Dots, dashes and parentheses are stripped before parsing, so "555-123-4567"
                    // becomes 5551234567, which is then compared with each of the three phone
                    // fields.
                    var p = long.Parse(phone.Replace(".", "").Replace("-", "").Replace("(", "").Replace(")", ""));
                    query = query.Where(c => c.CRPHN_ == p || c.CRFAX_ == p || c.CROPH_ == p);
                }
                if (!String.IsNullOrWhiteSpace(firstname))
                {
                    query = query.Where(c => c.CRFNAM.Contains(firstname.ToUpper()));
                }
                if (!String.IsNullOrWhiteSpace(lastname))
                {
                    query = query.Where(c => c.CRLNAM.Contains(lastname.ToUpper()));
                }
                if (!String.IsNullOrWhiteSpace(email))
                {
                    // Both sides are lowercased, so the email match ignores case whatever case the
                    // stored value has.
                    query = query.Where(c => c.CREMAL.ToLower().Contains(email.ToLower()));
                }
                // A missing or non-numeric SearchLimit setting makes this parse throw, which ends
                // in the catch block.
                int limit = int.Parse(WebConfigurationManager.AppSettings["SearchLimit"]);
                // A limit of 0 returns every match; with a limit of 50, only the first 50 by
                // creditor number are returned.
                return (limit == 0) ? query.OrderBy(i => i.CRCRDT).ToList() : query.OrderBy(i => i.CRCRDT).Take(limit).ToList();
            }
            catch (Exception e)
            {
                // The writer appends rather than overwrites, so entries from successive failures
                // accumulate in one file.
                System.IO.StreamWriter sw = new System.IO.StreamWriter("c:\\temp\\logs\\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID.ToString());
                sw.WriteLine(DateTime.Now.ToString() + ": " + e.ToString());
                sw.WriteLine(DateTime.Now.ToString() + ": " + e.InnerException?.ToString());
                sw.Close();
                sw.Dispose();
                return null;
            }
        }

        public PCPCRDT Get(int id, int contactId, int companyId)
        {
            // SingleOrDefault throws if more than one row has this number and contact, and that
            // exception is not caught here.
            var item = context.PCPCRDTs.SingleOrDefault(p => p.CRCRDT == id && p.CRCNTC == contactId);
            if (item == null)
            {
                throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.NotFound));
            }
            return item;
        }

        protected override void Dispose(bool disposing)
        {
            // The context is disposed before the base class runs its own disposal.
            context.Dispose();
            base.Dispose(disposing);
        }
    }
}
