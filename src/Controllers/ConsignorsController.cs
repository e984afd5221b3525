/*
 * Searches and fetches consignor header rows for the web API. GetAll starts from headers joined to
 * sales held within about three years and keeps those whose EHSTFG trims to empty or "E". It adds
 * one filter per non-blank argument, then loads, sorts and caps the list by the SearchLimit app
 * setting. Get returns one matching header with the highest CONSIGNORID, or null.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Security;
using System.Web.Http.Description;
using EvviLin.Models;

namespace EvviLin.Controllers
{
    public class ConsignorsController : BaseController
    {
        public IEnumerable<EQPCHDR> GetAll(int companyId, string number, string company, string city,
                 string state, string zip, string phone, string firstname, string lastname, string email, string sale)
        {
            try
            {
                // The cutoff is day 1 of the current month, three years back. A call in month M of
                // year Y allows sales from day 1 of M in year Y-3 onward.
                DateTime threeYearsAgo = new DateTime(DateTime.Now.Year - 3, DateTime.Now.Month, 1);
                var qry = from c in context.EQPCHDRs
                          join s in context.EQPSALEs on c.EHSAL_ equals s.SASAL_
                          where s.SASLDT >= threeYearsAgo select c;
                // EHSTFG is trimmed and upper-cased before the test, so " e " also passes.
                qry = from z in qry where z.EHSTFG.Trim() == "" || z.EHSTFG.Trim().ToUpper() == "E" select z;
                if (!string.IsNullOrWhiteSpace(number))
                {
                    // A non-numeric number, sale or phone argument makes Parse throw, which lands
                    // in the catch.
                    decimal n = int.Parse(number);
                    qry = from z in qry where z.EHCSGN == n select z;
                }
                if (!string.IsNullOrWhiteSpace(company))
                {
                    // Text filters upper-case only the input and match substrings of the column.
                    qry = from c in qry where c.EHSRCH.Contains(company.ToUpper()) select c;
                }
                if (!string.IsNullOrWhiteSpace(city))
                {
                    qry = from c in qry where c.EHCITY.Contains(city.ToUpper()) select c;
                }
                if (!string.IsNullOrWhiteSpace(state))
                {
                    qry = from c in qry where c.EHST.Contains(state.ToUpper()) select c;
                }
                if (!string.IsNullOrWhiteSpace(zip))
                {
                    qry = from c in qry where c.EHZIPC.Contains(zip.ToUpper()) select c;
                }
                if (!string.IsNullOrWhiteSpace(phone))
                {
                    // Dots, dashes and parentheses are stripped, so "555.123.4567" becomes
                    // 5551234567, which is then matched against the phone, fax or other phone
                    // column.
                    decimal p = long.Parse(phone.Replace(".", "").Replace("-", "").Replace("(", "").Replace(")", ""));
                    qry = from c in qry where c.EHPHON == p || c.EHFAX_ == p || c.EHOTPH == p select c;
                }
                if (!string.IsNullOrWhiteSpace(firstname))
                {
                    qry = from c in qry where c.EHNAME.Contains(firstname.ToUpper()) select c;
                }
                if (!string.IsNullOrWhiteSpace(lastname))
                {
                    // When firstname and lastname are both given, each must appear somewhere in
                    // EHNAME.
                    qry = from c in qry where c.EHNAME.Contains(lastname.ToUpper()) select c;
                }
                if (!string.IsNullOrWhiteSpace(email))
                {
                    qry = from c in qry where c.EHEMAIL.ToLower().Contains(email.ToLower()) select c;
                }
                if (!string.IsNullOrWhiteSpace(sale))
                {
                    decimal s = int.Parse(sale);
                    qry = from c in qry where c.EHSAL_ == s select c;
                }

                int limit = int.Parse(System.Configuration.ConfigurationManager.AppSettings.Get("SearchLimit"));
                // The filters run in the database here. Sorting and Take then run in memory on the
                // full list, so the cap trims what is returned, not what is read.
                List<EQPCHDR> result = qry.ToList();
                if (limit == 0)
                {
                    // The list is ordered by consignor number, then EHDCNT, then highest sale
                    // number first. A limit of 0 means no cap.
                    result = result.OrderBy(x => x.EHCSGN).ThenBy(x => x.EHDCNT).ThenByDescending(x => x.EHSAL_).ToList();
                }
                else
                {
                    result = result.OrderBy(x => x.EHCSGN).ThenBy(x => x.EHDCNT).ThenByDescending(x => x.EHSAL_).Take(limit).ToList();
                }
                return result;
            }
            catch (Exception e)
            {
                StreamWriter log = new StreamWriter("c:\\temp\\logs\\error.txt", true);
                log.WriteLine("User ID: " + AuthorizedUser.USERID.ToString());
                log.WriteLine(DateTime.Now.ToString() + ": " + e.ToString());
                log.Close();
                log.Dispose();
                // The error is logged with the user ID, then returned as a 500 response whose body
                // holds the full exception text.
                throw new HttpResponseException(Request.CreateResponse(HttpStatusCode.InternalServerError, 
                    new { Error = e.ToString() }));
            }
        }

        public EQPCHDR Get(int id, int companyId, int contactId, int sale)
        {
            // When sale is above 0, the row must also match that sale. Otherwise rows from any
            // sale qualify.
            if (sale > 0)
            {
                return (from i in context.EQPCHDRs
                        where i.EHCSGN == id && i.EHDCNT == contactId && i.EHSAL_ == sale && (i.EHSTFG.Trim() == "" || i.EHSTFG.Trim().ToUpper() == "E")
                        orderby i.CONSIGNORID descending
                        select i).FirstOrDefault();
            }
            else
            {
                return (from i in context.EQPCHDRs
                        where i.EHCSGN == id && i.EHDCNT == contactId && (i.EHSTFG.Trim() == "" || i.EHSTFG.Trim().ToUpper() == "E")
                        orderby i.CONSIGNORID descending
                        select i).FirstOrDefault();
            }
        }
    }
}
