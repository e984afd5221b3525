/*
 * Serves HTTP endpoints that look up arrival records within one sale and record equipment as
 * arrived. The read actions filter ARRIVALS by TRSAL_ equal to the sale number and by TRSTAT, and
 * match search text without regard to case by uppercasing both sides. The write actions build a
 * comma-separated parameter string for each item and pass it, with the authorized user's id, to
 * EQUIPMENT_ARRIVED. They then copy its RETURNRSLT output into the response. Every action assigns
 * a new EvreVia instance before any query.
 */
namespace EvviLin.Controllers
{
    using EvviLin.Models;
    using System.Collections.Generic;
    using System.Web.Http;
    using System;
    using System.Linq;
    using System.Linq.Dynamic.Core;
    using System.Net.Http;
    using System.Net;


    public class ArrivalsController : BaseController
    {
        /// <summary>
        /// Matches the text as a substring of either VIN or UNIT_NUMBER, so "abc" finds "XABC123".
        /// Only rows whose TRSTAT is empty or "A" are kept, sorted by TYPE, then LOT_NUMBER.
        /// </summary>
        [HttpGet]
        public List<ARRIVAL> SearchByVIN(decimal salenum, String VIN)
        {
            db = new EvreVia();

            var query = db.ARRIVALS
                .Where(c => c.TRSTAT == "" || c.TRSTAT == "A")
                .Where(c => c.VIN.ToUpper().Contains(VIN.ToUpper()) || c.UNIT_NUMBER.ToUpper().Contains(VIN.ToUpper())).Where(c => c.TRSAL_ == salenum)
                .OrderBy(c => c.TYPE)
                .ThenBy(c => c.LOT_NUMBER);
            return query.ToList();
        }

        /// <summary>
        /// Same status filter as SearchByVIN, but matches consignor name or contact and sorts by
        /// CONSIGNOR_NAME first, which groups each consignor's items together.
        /// </summary>
        [HttpGet]
        public List<ARRIVAL> SearchByConsignor(decimal salenum, String NAME)
        {
            db = new EvreVia();
            NAME = NAME.ToUpper();
            var query = db.ARRIVALS
                .Where(c => c.TRSTAT == "" || c.TRSTAT == "A")
                .Where(c => (c.CONSIGNOR_NAME.ToUpper().Contains(NAME.ToUpper()) || c.CONSIGNOR_CONTACT.ToUpper().Contains(NAME.ToUpper())) && c.TRSAL_ == salenum)
                .OrderBy(c => c.CONSIGNOR_NAME)
                .ThenBy(c => c.TYPE)
                .ThenBy(c => c.LOT_NUMBER);

            return query.ToList();
        }

        /// <summary>
        /// Counts only rows with an empty TRSTAT, so rows marked "A" are excluded. The ORDERBY
        /// bound is strict: 39 is counted, 40 is not.
        /// </summary>
        [HttpGet]
        public int EquipmentOutCount(decimal salenum)
        {
            db = new EvreVia();

            var items = from c in db.ARRIVALS
                        where (c.TRSTAT == "")
                        where c.TRSAL_ == salenum
                        where c.ORDERBY < 40
                        select c;

            return items.Count();
        }

        /// <summary>
        /// Result shape for GetConsignorSearch, holding one trimmed name or contact string.
        /// </summary>
        public class consignorListing
        {
            public string Name { get; set; }
        }

        /// <summary>
        /// Builds suggestions from up to three distinct matching names followed by up to three
        /// distinct matching contacts, so at most six entries come back, with names before
        /// contacts.
        /// </summary>
        [HttpGet]
        public List<consignorListing> GetConsignorSearch(decimal salenum, string name)
        {
            db = new EvreVia();

            var equipmentFromSearchNames = from c in db.ARRIVALS
                                           where c.TRSTAT == ""
                                           where c.CONSIGNOR_NAME.ToUpper().Contains(name.ToUpper()) && c.TRSAL_ == salenum
                                           orderby c.CONSIGNOR_NAME, c.TYPE, c.LOT_NUMBER
                                           select new consignorListing { Name = c.CONSIGNOR_NAME.Trim() };

            var equipmentFromSearchContacts = from c in db.ARRIVALS
                                              where c.TRSTAT == ""
                                              where c.CONSIGNOR_CONTACT.ToUpper().Contains(name.ToUpper()) && c.TRSAL_ == salenum
                                              orderby c.CONSIGNOR_NAME, c.TYPE, c.LOT_NUMBER
                                              select new consignorListing { Name = c.CONSIGNOR_CONTACT.Trim() };

            List<consignorListing> consignors = equipmentFromSearchNames.Distinct().Take(3).ToList();

            consignors.AddRange(equipmentFromSearchContacts.Distinct().Take(3));

            // Removes repeats across the two lists while keeping the first one. A value found as
            // both a name and a contact therefore appears once, in its name position.
            consignors = consignors.GroupBy(c => c.Name).Select(g => g.First()).ToList();

            return consignors;
        }

        /// <summary>
        /// Returns null when no row has this EQUIPMENTID. No TRSTAT filter applies here.
        /// </summary>
        public ARRIVAL Get(int equipId)
        {
            db = new EvreVia();

            var equipment = db.ARRIVALS
                .FirstOrDefault(c => c.EQUIPMENTID == equipId);

            return equipment;
        }

        [HttpPost]
        public HttpResponseMessage arrivedEquipment([FromBody] List<ArrivalEquipment> equipment)
        {
            try
            {
                db = new EvreVia();
                var returnrslt = new System.Data.Entity.Core.Objects.ObjectParameter("RETURNRSLT", typeof(string));
                var results = new List<object>();
                int? userId = AuthorizedUser.USERID;

                // An empty list skips the procedure and still answers 200, with a single message
                // object instead of a per-item list.
                if (equipment.Count() > 0)
                {
                    foreach (var vehicle in equipment)
                    {
                        // For EquipmentId 12, VIN "O'K1", Year 2010, Make "Deere", empty info and
                        // SaleNumber 5, this yields 12,'O''K1','2010', 'Deere','',5. The year is
                        // quoted here but not in newEquipment.
                        var parameters = vehicle.EquipmentId.ToString() + ",'" + EscapeQuotes(vehicle.VIN) + "','" + vehicle.Year.ToString() + "', '" + EscapeQuotes(vehicle.Make) + "','" + EscapeQuotes(vehicle.AdditionalInformation) + "'," + vehicle.SaleNumber.ToString();

                        db.EQUIPMENT_ARRIVED(parameters, userId, returnrslt);

                        // The same output parameter is reused for every item, so its value is read
                        // right after each call.
                        results.Add(new { equipId = vehicle.EquipmentId, result = returnrslt.Value.ToString() });
                    }

                    return Request.CreateResponse(HttpStatusCode.OK, results);
                }
                else
                {
                    return Request.CreateResponse(HttpStatusCode.OK, new { result = "No equipment to update" });
                }
            }
            catch (Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ex.ToString());
            }
        }

        /// <summary>
        /// Does one iteration of arrivedEquipment for a single object, but writes Year without
        /// quotes, and still wraps the result in a one-element list.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage newEquipment([FromBody] ArrivalNewEquipment data)
        {
            try
            {
                db = new EvreVia();
                var returnrslt = new System.Data.Entity.Core.Objects.ObjectParameter("RETURNRSLT", typeof(string));
                var results = new List<object>();
                int? userId = AuthorizedUser.USERID;

                var parameters = data.EquipmentId.ToString() + ",'" + EscapeQuotes(data.VIN) + "'," + data.Year.ToString() + ", '" + EscapeQuotes(data.Make) + "', '" + EscapeQuotes(data.AdditionalInformation) + "'," + data.SaleNumber.ToString();

                db.EQUIPMENT_ARRIVED(parameters, userId, returnrslt);

                results.Add(new { equipId = data.EquipmentId, result = returnrslt.Value.ToString() });

                return Request.CreateResponse(HttpStatusCode.OK, results);
            }
            catch (Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ex.ToString());
            }
        }

        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted literal, so "O'Neil"
        /// becomes "O''Neil". Null passes through, and concatenation then renders it as empty text.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
