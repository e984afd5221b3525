/*
 * Serves buyer lookups for one sale over the inherited `context`. It searches registrations by
 * name, counts and lists check-in records, and summarizes or lists buyer holds by bid number.
 * Results go back as typed lists or as `HttpResponseMessage` bodies. `GetVINList` swaps in a fresh
 * `EvreVia` context before it queries. The nested classes shape search results and checkout
 * payloads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Net.Http;
using System.Net;
using EvviLin.Models;
using System.Data.OleDb;
using System.Data;
using System;

namespace EvviLin.Controllers
{
    public class BuyerController : BaseController
    {
        /// <summary>
        /// Keeps only registrants with at least one `EQPTRAN` row for the same bid number and sale.
        /// Null name parts come back as empty strings, and `Distinct` drops repeated projected
        /// rows.
        /// </summary>
        public List<BUYERSEARCH> GetSearch(int sale, int companyId, string name, int queueId)
        {
            try
            {
                // Name matching is case-sensitive on the stored values, so it relies on names
                // being stored in upper case. First and last name match by prefix, while company
                // and "FIRST LAST" match anywhere. A null name throws, and the caller gets the
                // error.
                return context.EQPRGSTs.Where(e => e.RGSAL_ == sale && (e.RGFNAME != null && e.RGFNAME.StartsWith(name.ToUpper()) || e.RGLNAME != null && e.RGLNAME.StartsWith(name.ToUpper()) || e.RGCMPY != null && e.RGCMPY.Contains(name.ToUpper()) || (e.RGFNAME != null && e.RGLNAME != null && (e.RGFNAME + " " + e.RGLNAME).Contains(name.ToUpper()))))
                    .Where(b => context.EQPTRANs.Where(t => t.TRBID_ == b.RGBID_ && t.TRSAL_ == sale).Count() > 0)
                    .Select(g => new BUYERSEARCH { RGBID = g.RGBID_, RGFNAME = g.RGFNAME ?? "", RGLNAME = g.RGLNAME ?? "", RGCMPY = g.RGCMPY ?? "", RGSAL = g.RGSAL_ })
                    .Distinct()
                    .ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        [HttpGet]
        public int EquipmentOnLotCount(decimal salenum)
        {
            // Counts rows whose `TRSTAT` is the empty string, not null, for the sale with
            // `ORDERBY` below 65. `GetVINList` uses the same 65 cutoff.
            return context.CHECKINs.Where(c => c.TRSTAT == "" && c.TRSAL_ == salenum && c.ORDERBY < 65).Count();
        
        }

        [HttpGet]
        public List<CHECKIN> GetVINList(decimal salenum, string VIN)
        {
            // Replaces the context made for this request before the query runs.
            context = new EvviLin.Models.EvreVia();
            // `VIN` is matched anywhere in either `VIN` or `UNIT_NUMBER`, ignoring case. A null
            // `VIN` throws. Results are sorted by `TYPE`, then `LOT_NUMBER`.
            return context.CHECKINs.Where(c => c.ORDERBY < 65 && (c.VIN.ToUpper().Contains(VIN.ToUpper()) || c.UNIT_NUMBER.ToUpper().Contains(VIN.ToUpper())) && c.TRSAL_ == salenum)
                .OrderBy(c => c.TYPE).ThenBy(c => c.LOT_NUMBER).ToList();
        }
        //Get Buyer Holds
        public HttpResponseMessage GetBuyersOnHold(int companyId, int sale)
        {
            IQueryable<BUYERHOLD> buyerHolds = context.BUYERHOLDs.Where(b => b.TRSAL_ == sale);

            // One entry per distinct bid number and buyer name pair. For example, bid 12 with
            // three hold rows gives `UNIT_COUNT` 3. The same bid under two name spellings gives
            // two entries. The query isn't run here; it runs when the response content is
            // serialized.
            var resp = buyerHolds.GroupBy(b => new { b.BID_NUMBER, b.BUYER_NAME })
                .Select(g => new { g.Key.BID_NUMBER, g.Key.BUYER_NAME, UNIT_COUNT = g.Count() })
                .OrderBy(b => b.BID_NUMBER);

            return Request.CreateResponse(HttpStatusCode.OK, resp);
        }

        public HttpResponseMessage GetBuyersOnHoldList(int companyId, int sale, string bidNumbers)
        {
            IQueryable<BUYERHOLD> buyerHolds = context.BUYERHOLDs.Where(b => b.TRSAL_ == sale);

            // `"101,205"` becomes `[101, 205]`. Whitespace around an entry is accepted, but an
            // empty or non-numeric entry such as in `"101,"` throws `FormatException`. Null or
            // blank input yields null.
            var nums = string.IsNullOrWhiteSpace(bidNumbers) ? null : bidNumbers.Split(',').Select(n => decimal.Parse(n)).ToList();

            if (nums != null)
            {
                // `Contains` on the local list filters to those bid numbers. `ToList` runs the
                // query before the response is built.
                var resp = buyerHolds.Where(b => nums.Contains(b.BID_NUMBER) && b.TRSAL_ == sale)
                    .OrderBy(b => b.BID_NUMBER)
                    .ThenBy(b => b.TYPE)
                    .ThenBy(b => b.LOT_NUMBER).ToList();

                return Request.CreateResponse(HttpStatusCode.OK, resp);
            }

            // Reached only when `bidNumbers` is null, empty or whitespace.
            return Request.CreateResponse(HttpStatusCode.NotFound, "No Bid Numbers to display");
        }

        public class BUYERINFO
        {
            public string RGFNAME { get; set; }
        }

        public class BUYERSEARCH
        {
            public decimal RGBID { get; set; }
            public decimal RGSAL { get; set; }
            public string RGFNAME { get; set; }
            public string RGLNAME { get; set; }
            public string RGCMPY { get; set; }
            public decimal RGCPHN { get; set; }
            public decimal RGCOPH { get; set; }
            public string RGDLNM { get; set; }
            public string RGST { get; set; }
        }

        public class EQUIPMENTLISTING
        {
            public decimal TRLOT { get; set; }
            public decimal TRTYPE { get; set; }
            public string TRSERL { get; set; }
            public string TRDESCR { get; set; }
            public string TREXF2 { get; set; }
            public int EQUIPMENTID { get; set; }
            public string TYCODE { get; set; }
        }

        /// <summary>
        /// Groups the buyer, the equipment rows and the driver details with the sale, user, company
        /// and bid number into one object.
        /// </summary>
        public class CHECKOUTINFO
        {
            public int sale { get; set; }
            public int userId { get; set; }
            public decimal bidnum { get; set; }
            public int companyId { get; set; }
            public BUYERSEARCH buyer { get; set; }
            public IEnumerable<EQUIPMENTLISTING> equipment { get; set; }
            public DRIVERINFO driver { get; set; }
        }

        public class DRIVERINFO
        {
            public string DRIVERNAME { get; set; }
            public string DRIVERPHONE { get; set; }
            public string DRIVERSTATE { get; set; }
            public string DRIVERLICENSENBR { get; set; }
            public string RELEASEREASON { get; set; }
        }
    }
}
