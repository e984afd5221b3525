/*
 * Web API actions over the CHECKIN rows of one sale, matched on TRSAL_ and mostly filtered by
 * TRSTAT. Each action puts a new EvreVia context in the inherited db field before querying, so no
 * context carries over between calls. Name and VIN searches are case-insensitive substring
 * matches, done by uppercasing both sides. The POST action passes each equipment item to
 * CHECKIN_EQUIPMENT one at a time and gathers each item's result string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using EvviLin.Models;

namespace EvviLin.Controllers
{
    public class CheckInController : BaseController
    {
        /// <summary>
        /// Matches the text against VIN or UNIT_NUMBER, keeping rows whose TRSTAT is empty or "A",
        /// ordered by TYPE then LOT_NUMBER.
        /// </summary>
        [HttpGet]
        public List<CHECKIN> SearchByVIN(decimal salenum, string VIN)
        {
            db = new EvreVia();
            return (from c in db.CHECKINs
                    where (c.TRSTAT == "" || c.TRSTAT == "A") &&
                    (c.VIN.ToUpper().Contains(VIN.ToUpper()) || c.UNIT_NUMBER.ToUpper().Contains(VIN.ToUpper())) && c.TRSAL_ == salenum
                    orderby c.TYPE, c.LOT_NUMBER
                    select c).ToList();
        }

        [HttpGet]
        public List<CHECKIN> SearchByConsignor(decimal salenum, string NAME)
        {
            db = new EvreVia();
            // Uppercased once here so both Contains checks compare against the uppercased columns.
            NAME = NAME.ToUpper();

            return (from c in db.CHECKINs
                    where (c.TRSTAT == "" || c.TRSTAT == "A") &&
                    (c.CONSIGNOR_NAME.ToUpper().Contains(NAME) || c.CONSIGNOR_CONTACT.ToUpper().Contains(NAME)) && c.TRSAL_ == salenum
                    orderby c.CONSIGNOR_NAME, c.TYPE,c.LOT_NUMBER
                    select c).ToList();

        }

        /// <summary>
        /// Counts only rows with an empty TRSTAT, so "A" rows are left out, and with ORDERBY below
        /// 50.
        /// </summary>
        [HttpGet]
        public int EquipmentOutCount (decimal salenum)
        {
            db = new EvreVia();

            return (from c in db.CHECKINs
                    where c.TRSTAT == "" && c.TRSAL_ == salenum &&
                      c.ORDERBY < 50
                    select c).Count();
        }

        /// <summary>
        /// Keeps only rows whose TRSTAT is "A".
        /// </summary>
        [HttpGet]
        public List<CHECKIN> ListScratches(decimal salenum)
        {
            db = new EvreVia();

            return (from c in db.CHECKINs
                    where c.TRSTAT == "A" && c.TRSAL_ == salenum
                    orderby c.CONSIGNOR_NAME, c.TYPE,c.LOT_NUMBER
                    select c).ToList();
        }

        /// <summary>
        /// Applies no TRSTAT filter, so add-ons of any status are returned.
        /// </summary>
        [HttpGet]
        public List<CHECKIN> ListAddons(decimal salenum)
        {
            db = new EvreVia();

            return (from c in db.CHECKINs
                    where c.ISADD_ON == "Y" && c.TRSAL_ == salenum
                    orderby c.TRTYPE,c.LOT_NUMBER
                    select c).ToList();
        }

        /// <summary>
        /// Builds up to six suggestions: at most three from consignor names and at most three from
        /// contact names, trimmed, then merged.
        /// </summary>
        [HttpGet]
        public List<consignorListing> GetConsignorSearch(decimal salenum, string name)
        {
            db = new EvreVia();
            List<consignorListing> consignors = (from c in db.CHECKINs
                    where (c.TRSTAT == "") &&
                    (c.CONSIGNOR_NAME.ToUpper().Contains(name.ToUpper())) && c.TRSAL_ == salenum
                    orderby c.CONSIGNOR_NAME, c.TYPE, c.LOT_NUMBER
                    select new consignorListing { Name = c.CONSIGNOR_NAME.Trim() }).Distinct().Take(3).ToList();

            consignors.AddRange(
                (from c in db.CHECKINs
                 where (c.TRSTAT == "") &&
                 (c.CONSIGNOR_CONTACT.ToUpper().Contains(name.ToUpper())) && c.TRSAL_ == salenum
                 orderby c.CONSIGNOR_NAME, c.TYPE, c.LOT_NUMBER
                 select new consignorListing { Name = c.CONSIGNOR_CONTACT.Trim() }).Distinct().Take(3).ToList()
                    );
            // Keeps the first entry for each Name, so a name found both as consignor and as
            // contact appears once. The comparison is case-sensitive.
            consignors = consignors.GroupBy(c => c.Name).Select(g => g.First()).ToList();
            return consignors;
        }


        public class consignorListing
        {
            public string Name { get; set; }
        }

 

        /// <summary>
        /// Returns null when no row has the given EQUIPMENTID.
        /// </summary>
        public CHECKIN Get (int equipId)
        {
            db = new EvreVia();

            return db.CHECKINs.FirstOrDefault(c => c.EQUIPMENTID == equipId);
        }


        [HttpPost]
        public HttpResponseMessage CheckinEquipment(List<CheckInEquipment> equipment)
        {
            try
            {
                db = new EvreVia();
                // One output parameter is reused for every call, so each Value is read straight
                // after its call, before the next call overwrites it.
                var returnrslt = new System.Data.Entity.Core.Objects.ObjectParameter("RETURNRSLT", typeof(string));
                var result = new List<object>();
                int? user = AuthorizedUser.USERID;

                if(equipment.Count() > 0)
                {
                    foreach (CheckInEquipment e in equipment)
                    {
                        // Doubles single quotes so the VIN stays inside its quoted part of the
                        // parameter string. A null VIN adds nothing between the quotes.
                        string frameVin = e.FrameVIN == null ? null : e.FrameVIN.Replace("'", "''");
                        string cabVin = e.CabVIN == null ? null : e.CabVIN.Replace("'", "''");
                        // Example: EquipmentId 7, FrameVIN "AB'C", CabVIN null and Mileage 1200
                        // give "7,'AB''C','', 1200, " followed by EngineFault.
                        string parameters = e.EquipmentId + ",'" + frameVin + "','" + cabVin + "', " + e.Mileage + ", " + e.EngineFault;
                        db.CHECKIN_EQUIPMENT(parameters, user, returnrslt);
                        result.Add(new {EquipmentId = e.EquipmentId, Result = returnrslt.Value.ToString() });
                    }


                    // Returns one EquipmentId and Result pair per input item, in input order.
                    return Request.CreateResponse(HttpStatusCode.OK, result);
                }
                return Request.CreateResponse(HttpStatusCode.OK, new {Result = "No equipment to update" });
            }
            catch (Exception ex)
            {
                // A null equipment list fails at Count() and also ends up here, returning status
                // 500 with the exception text.
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ex.ToString());
            }
        }

    }
}
