/*
 * Exposes Web API actions over equipment records: a queue listing that is filtered, sorted and
 * paged through dynamic LINQ strings built from a positional list of queue fields; attribute
 * searches whose JSON criteria become property comparisons, or grouped counts with an average
 * price; HTML detail fragments filled in from template files; and writes that go through the
 * CRTUPDEQP, EDITEQUIPMENT and UPDEQPDESCR database calls or through Entity Framework inserts of
 * status and spec rows. Every action works on the inherited context, and many first replace it
 * with a new EvreVia. So a method that calls another, such as GetResultItem2 through
 * GetDescription or Update through UpdateDescription, carries on with whatever context the callee
 * left behind. Several actions return queries that run only when the response is serialized. Most
 * failures are appended to a log file and turned into "false", null, an empty list or an error
 * status code.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity.Core.Objects;
using System.IO;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Http;
using System.Web.Http.Description;
using EvviLin.Models;
using EvviLin.Reports;

namespace EvviLin.Controllers
{
    /// <summary>
    /// The context and AuthorizedUser members used throughout are not declared here and come from
    /// BaseController; methods assign context freely, so it holds only per-call state.
    /// </summary>
    public class EquipmentController : BaseController
    {


        /// <summary>
        /// Sets TREXF2 to an empty string on the EQPTRAN row of each posted equipment id and
        /// answers "true" or "false" as text rather than with a status code.
        /// </summary>
        [HttpPost]
        public string ReleaseHeldEquipment([FromBody] int[] equipIds)
        {
            try
            {
                foreach (int id in equipIds)
                {
                    // FirstOrDefault yields null for an id with no row, and reading TREXF2 on it
                    // throws, which sends control to the catch block.
                    context.EQPTRANs.FirstOrDefault(e => e.EQUIPMENTID == id).TREXF2 = "";
                }
                // A single SaveChanges after the loop means the changes are all-or-nothing: if any
                // id throws first, none of the earlier edits are written.
                context.SaveChanges();
                return "true";
            }
            catch (Exception ex)
            {

                // The failure is appended to a fixed log file with the current user id and the
                // exception, and the caller only sees "false".
                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID);

                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException);
                sw.Close();
                sw.Dispose();
                return "false";

            }
        }

        /// <summary>
        /// Builds the rows of one queue page. The pipe-separated filter and sort strings refer to
        /// queue fields by their position in the list returned by ForList, so the client and this
        /// method must agree on that order.
        /// </summary>
        [HttpGet]
        public IEnumerable<EQUIPMENTVIEW> GetPagedQueue(int companyId, int queueId, int sale, string sort, string filter, string page, bool allReps = true)
        {
            // Replaces the inherited context; the queue query itself comes from a second
            // controller instance with its own context.
            context = new EvreVia();

            // QFields is read by position through ElementAt below, so a filter or sort index at or
            // beyond its count throws ArgumentOutOfRangeException.
            IEnumerable<QUEUE_EQUIPMENTFIELD> QFields = new EquipmentFieldsController().ForList(0, queueId, companyId);
            // The returned query is already ordered by ACTIVITYDATE and TRSEQ_, but the OrderBy
            // calls below replace that ordering.
            IQueryable<EQUIPMENTVIEW> eqpTrans = new EquipmentController().GetEquipmentForQueue(companyId, queueId, sale, allReps);


            //filter the queue
            if (!string.IsNullOrEmpty(filter))
            {
                // Slot i of the filter pairs with field i; for example, "|CAT|" applies only "CAT"
                // to the field at position 1, and empty slots are skipped.
                string[] filterValues = filter.Split('|');
                for (int i = 0; i < filterValues.Length; i++)
                {
                    string filterVal = filterValues[i];
                    if (!string.IsNullOrEmpty(filterVal))
                    {
                        // Field names are upper-cased and "#" becomes "_" so they match the member
                        // names used in the dynamic LINQ string, e.g. "LOT#" becomes "LOT_".
                        string fieldName = QFields.ElementAt(i).EQUIPMENTFIELD.ToUpper().Replace("#","_");

                        String filterQuery = String.Format("{0}.Contains(@0)", fieldName);
                        // Each non-empty slot adds another Where, so several filters combine with
                        // AND; the value is passed as parameter @0 and upper-cased first.
                        eqpTrans = eqpTrans.Where(filterQuery, filterVal.ToUpper());
                    }
                }
            }

            //sort the queue
            if (!string.IsNullOrEmpty(sort))
            {
                // Each item is a field position, with a leading "-" for descending; "3|-1" becomes
                // "FIELD3 ASC,FIELD1 DESC" with the names taken from QFields.
                string[] sortFields = sort.Split('|');
                StringBuilder finalSort = new StringBuilder();    //combination of all the sorting fields in the format "{FIELDNAME} ASC, {FIELDNAME} DESC"

                foreach (string item in sortFields)
                {
                    int sortingId = 0;
                    // An item that fails to parse leaves sortingId at 0, so the first field is
                    // used.
                    Int32.TryParse(item, out sortingId);

                    string fieldName = QFields.ElementAt(Math.Abs(sortingId)).EQUIPMENTFIELD.ToUpper().Replace("#", "_");
                    // The direction is read from the text rather than the number, so "-0" sorts
                    // the first field descending even though it parses to 0.
                    string dir = item.StartsWith("-") ? "DESC" : "ASC";

                    finalSort.Append(string.Format("{0} {1},", fieldName, dir));
                }

                // The trailing comma left by the loop is trimmed before the combined clause goes
                // to dynamic OrderBy.
                eqpTrans = eqpTrans.OrderBy(finalSort.ToString().TrimEnd(','));
            }
            else
            {
                StringBuilder finalSort = new StringBuilder();    //combination of all the sorting fields in the format "{FIELDNAME} ASC, {FIELDNAME} DESC"

                // Without a client sort, fields with a SORT value are applied in order of its
                // absolute value, and its sign sets the direction: SORT values 2 and -1 give the
                // -1 field DESC first, then the 2 field ASC.
                foreach (QUEUE_EQUIPMENTFIELD field in QFields.Where(x => x.SORT.HasValue).OrderBy(x => Math.Abs(x.SORT.GetValueOrDefault())))
                {
                    string dir = field.SORT > 0 ? "ASC" : "DESC";
                    finalSort.Append(string.Format("{0} {1},", field.EQUIPMENTFIELD.ToUpper().Replace("#", "_"), dir));
                }

                // with no default sort field the units keep their id order, which paging needs
                eqpTrans = eqpTrans.OrderBy(finalSort.Length > 0 ? finalSort.ToString().TrimEnd(',') : "EQUIPMENTID");
            }

            
            if (!string.IsNullOrEmpty(page))
            {
                // Pages are 1-based with 100 rows each, so page "3" skips 200 rows and takes the
                // next 100. A non-numeric page makes int.Parse throw, and there is no catch in
                // this method.
                int pageInt = int.Parse(page);
                int pageSize = 100;
                eqpTrans = eqpTrans.Skip((pageInt - 1) * pageSize).Take(pageSize);
            }

            // ToList runs the query here, so the whole chain of filters, sort and page is executed
            // as one database query.
            return eqpTrans.ToList();
        }

        /// <summary>
        /// Same selection as GetEquipmentForQueue, materialized before it is returned.
        /// </summary>
        [HttpGet]
        public IEnumerable<EQUIPMENTVIEW> GetForQueue(int companyId, int queueId, int sale, bool allReps = true)
        {
            return GetEquipmentForQueue(companyId, queueId, sale, allReps).ToList();
        }

        /// <summary>
        /// Like GetEquipmentForQueue but for several queues at once, and without the special case
        /// for queue 13.
        /// </summary>
        [HttpGet]
        public IEnumerable<EQUIPMENTVIEW> GetForQueueMulti(int companyId, [FromUri] int[] queueId, int sale, bool allReps = true)
        {
            try
            {
                context = new EvreVia();

                IQueryable<EQUIPMENTVIEW> eqpTrans = context.EQUIPMENTVIEWs.Select(c => c);
                // Contains on the captured queueId array becomes an IN list; rows with a null
                // QUEUEID are excluded before that test.
                eqpTrans = eqpTrans.Where(i => i.QUEUEID.HasValue && queueId.Contains(i.QUEUEID.Value));
                if (!allReps)
                {
                    // When the current user has no EQPSLMS row, the filter compares TRSLSM with
                    // the literal "---".
                    string initials = "---";
                    if (this.context.EQPSLMS.SingleOrDefault(i => i.USERID == AuthorizedUser.USERID) != null)
                    {
                        // SingleOrDefault runs a second time here to read SLINIT; it throws if a
                        // user id has more than one EQPSLMS row, which lands in the catch.
                        initials = this.context.EQPSLMS.SingleOrDefault(i => i.USERID == AuthorizedUser.USERID).SLINIT;
                    }

                    eqpTrans = eqpTrans.Where(i => i.TRSLSM == initials);
                }

                // A sale of 0 or less means all sales; a positive value must match SASAL_ exactly.
                if (sale > 0)
                {
                    eqpTrans = eqpTrans.Where(i => i.SASAL_ == sale);
                }

                // The query is returned without executing, so it runs when the response is
                // written, outside this try block.
                return eqpTrans.OrderBy(i => i.ACTIVITYDATE).ThenBy(i => i.TRSEQ_);
            }
            catch (Exception ex)
            {
                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID);

                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException);
                sw.Close();
                sw.Dispose();
                return null;
            }
        }




        /// <summary>
        /// Builds, without running it, the query for one queue: queue, sales rep and sale filters,
        /// ordered by ACTIVITYDATE then TRSEQ_. GetForQueue and GetPagedQueue call it.
        /// </summary>
        public IQueryable<EQUIPMENTVIEW> GetEquipmentForQueue(int companyId, int queueId, int sale, bool allReps = true)
        {
            try
            {
                // Replaces this controller's context; the returned query is bound to this new
                // context.
                context = new EvreVia();

                IQueryable<EQUIPMENTVIEW> eqpTrans = context.EQUIPMENTVIEWs.Select(c => c);
                // Queue id 13 does not filter on QUEUEID; it takes every row whose TRSTAT is
                // neither "D" nor "E".
                if (queueId != 13)
                {
                    eqpTrans = eqpTrans.Where(i => i.QUEUEID == queueId);
                }
                else
                {
                    eqpTrans = eqpTrans.Where(e => e.TRSTAT != "D" && e.TRSTAT != "E");
                }

                // With allReps false, only rows whose TRSLSM equals the current user's SLINIT are
                // kept, falling back to "---" when no EQPSLMS row exists.
                if (!allReps)
                {
                    string initials = "---";
                    if (this.context.EQPSLMS.SingleOrDefault(i => i.USERID == AuthorizedUser.USERID) != null)
                    {
                        initials = this.context.EQPSLMS.SingleOrDefault(i => i.USERID == AuthorizedUser.USERID).SLINIT;
                    }

                    eqpTrans = eqpTrans.Where(i => i.TRSLSM == initials);
                }

                if (sale > 0)
                {
                    eqpTrans = eqpTrans.Where(i => i.SASAL_ == sale);
                }

                // ThenBy on TRSEQ_ orders rows that share an ACTIVITYDATE.
                return eqpTrans.OrderBy(i => i.ACTIVITYDATE).ThenBy(i => i.TRSEQ_);
            }
            catch (Exception ex)
            {
                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID);

                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException);
                sw.Close();
                sw.Dispose();
                // On failure this returns null, and callers that keep composing the query receive
                // that null.
                return null;
            }
        }

        /// <summary>
        /// Returns the EQPTRAN row for the id, or null when none exists; SingleOrDefault throws if
        /// the id matches more than one row.
        /// </summary>
        [HttpGet]
        public EQPTRAN GetHeader(int id, int companyId)
        {
            context = new EvreVia();
            return context.EQPTRANs.SingleOrDefault(i => i.EQUIPMENTID == id);
        }

        /// <summary>
        /// Counts EQPTRAN rows per TRYEAR for one make, newest year first.
        /// </summary>
        [HttpGet]
        public IEnumerable<SearchCounts> GetYears(int companyId, int makeId)
        {
            try
            {
                context = new EvreVia();

                // The make id is translated to its MKCODE, because EQPTRAN stores the code in
                // TRMAKE rather than the id.
                var make = context.EQPMAKEs.SingleOrDefault(i => i.MAKEID == makeId);
                // If no make has that id, make is null and building the filter throws, which lands
                // in the catch.
                var query = context.EQPTRANs.Where(i => i.TRMAKE == make.MKCODE).GroupBy(i => i.TRYEAR);

                // Grouping, counting and ordering run in the database; after AsEnumerable the year
                // key is turned into a string in memory, as rows are enumerated.
                return query.Select(i => new
                {
                    Key = i.Key,
                    Count = i.Count()
                }).OrderByDescending(i => i.Key).AsEnumerable().Select(i => new SearchCounts { Key = i.Key.ToString(), Count = i.Count });
            }
            catch (Exception ex)
            {
                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID);

                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException);
                sw.Close();
                sw.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Groups the rows matching the search criteria by the dimension named in FilterBy, giving
        /// each group a key, a label, a row count and the average TRPRCE.
        /// </summary>
        [HttpPost]
        public IEnumerable<ViewSearch> ViewSearch(int companyId, string FilterBy, int trtype, bool sold, JObject criteria)
        {
            // The body must carry a "criteria" property whose value is parsed again as a JSON
            // object. This parse runs before the try, so a missing property throws out of the
            // method without being logged.
            JObject searchValues = JObject.Parse(criteria.GetValue("criteria").ToString());

            try
            {
                IQueryable<EQUIPMENTSEARCH> eqpTrans = BuildSearchQuery(searchValues, sold, trtype);
                IEnumerable<ViewSearch> returnFields = null;

                // A FilterBy value that matches no case leaves returnFields null, and null is
                // returned.
                switch (FilterBy)
                {
                    case "Type":
                        {
                            // The Type grouping uses TYDESC as both key and description; TRTYPE is
                            // only part of the grouping key.
                            var query = eqpTrans.GroupBy(i => new { i.TRTYPE, i.TYDESC }).OrderBy(g => g.Key.TYDESC);
                            returnFields = query.Select(g => new ViewSearch
                            {
                                key = g.Key.TYDESC,
                                description = g.Key.TYDESC,
                                count = g.Count(),
                                avgprice = g.Average(s => s.TRPRCE)
                            });
                        }
                        break;
                    case "Make":
                        {
                            var query = eqpTrans.GroupBy(i => new { i.TRMAKE, i.MKDESC }).OrderBy(g => g.Key.MKDESC);
                            returnFields = query.Select(g => new ViewSearch
                            {
                                key = g.Key.TRMAKE,
                                description = g.Key.MKDESC,
                                count = g.Count(),
                                avgprice = g.Average(s => s.TRPRCE)
                            });
                        }
                        break;
                    case "Class":
                        {
                            var query = eqpTrans.GroupBy(i => new { i.TRCLAS, i.CLDESC }).OrderBy(g => g.Key.CLDESC);
                            returnFields = query.Select(g => new ViewSearch
                            {
                                key = g.Key.TRCLAS,
                                description = g.Key.CLDESC,
                                count = g.Count(),
                                avgprice = g.Average(s => s.TRPRCE)
                            });
                        }
                        break;
                    case "Model":
                        {
                            // Model groups on the raw TRMODL text, so key and description are the
                            // same value.
                            var query = eqpTrans.GroupBy(i => new { i.TRMODL }).OrderBy(g => g.Key.TRMODL);
                            returnFields = query.Select(g => new ViewSearch
                            {
                                key = g.Key.TRMODL,
                                description = g.Key.TRMODL,
                                count = g.Count(),
                                avgprice = g.Average(s => s.TRPRCE)
                            });
                        }
                        break;
                    case "Year":
                        {
                            var query = eqpTrans.GroupBy(i => i.TRYEAR).OrderBy(g => g.Key);
                            // Year groups are projected in the database, then the keys become
                            // strings in memory and are sorted descending as text; for four-digit
                            // years, e.g. "2019" before "2005", this matches numeric order.
                            returnFields = query.Select(g => new
                            {
                                key = g.Key,
                                description = g.Key,
                                count = g.Count(),
                                avgprice = g.Average(s => s.TRPRCE)
                            }).AsEnumerable().Select(g => new ViewSearch
                            {
                                key = g.key.ToString(),
                                description = g.key.ToString(),
                                count = g.count,
                                avgprice = g.avgprice
                            }).OrderByDescending(s => s.key);
                        }
                        break;
                    case "SaleDate":
                        {
                            // Groups by sale date, state and city, so two sales on the same date
                            // in different cities form separate rows.
                            var query = eqpTrans.GroupBy(i => new { i.SASLDT, i.SAST, i.SACITY }).OrderBy(g => g.Key.SASLDT);
                            returnFields = query.Select(g => new ViewSearch
                            {
                                key = g.Key.SASLDT,
                                description = g.Key.SASLDT + " " + g.Key.SACITY + ", " + g.Key.SAST,
                                count = g.Count(),
                                avgprice = g.Average(s => s.TRPRCE)
                            });
                            // Because returnFields is typed as IEnumerable, this ordering runs in
                            // memory and replaces the database OrderBy. Every key must parse as a
                            // date, or enumeration throws after the method has returned.
                            returnFields = returnFields.OrderByDescending(s => DateTime.Parse(s.key));
                        }
                        break;
                    case "Location":
                        {
                            var query = eqpTrans.GroupBy(i => i.SALELOCATION).OrderBy(g => g.Key);
                            returnFields = query.Select(g => new ViewSearch
                            {
                                key = g.Key,
                                description = g.Key,
                                count = g.Count(),
                                avgprice = g.Average(s => s.TRPRCE)
                            });
                        }
                        break;
                    case "Subtype":
                        {
                            var query = eqpTrans.GroupBy(i => i.SUBTYPE).OrderBy(g => g.Key);
                            returnFields = query.Select(g => new ViewSearch
                            {
                                key = g.Key,
                                description = g.Key,
                                count = g.Count(),
                                avgprice = g.Average(s => s.TRPRCE)
                            });
                        }
                        break;
                }

                // Apart from Year and SaleDate, the result is still a database query, and it runs
                // when the response is serialized.
                return returnFields;
            }
            catch (Exception ex)
            {
                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID);

                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                sw.Close();
                sw.Dispose();
                return null;
            }

        }


        /// <summary>
        /// Returns the matching search rows themselves, newest SASLDT first; FilterBy plays no part
        /// here.
        /// </summary>
        [HttpPost]
        public IEnumerable<EQUIPMENTSEARCH> GetSearchResults(int companyId, string FilterBy, int trtype, bool sold, JObject criteria)
        {
            JObject searchValues = JObject.Parse(criteria.GetValue("criteria").ToString());

            try
            {
                IQueryable<EQUIPMENTSEARCH> eqpTrans = BuildSearchQuery(searchValues, sold, trtype);
                return eqpTrans.OrderByDescending(i => i.SASLDT);
            }
            catch (Exception ex)
            {
                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID);

                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException);
                sw.Close();
                sw.Dispose();
                return null;
            }

        }

        /// <summary>
        /// Starts from EQUIPMENTSEARCH rows of the given TRTYPE, splits them by price into sold or
        /// unsold, and then ANDs one equality test for each property of the criteria object.
        /// </summary>
        public IQueryable<EQUIPMENTSEARCH> BuildSearchQuery(JObject values, bool sold, int trtype)
        {
            // This uses the context already on the controller; no new one is created here.
            IQueryable<EQUIPMENTSEARCH> eqpTrans = this.context.EQUIPMENTSEARCHes.Where(c => c.TRTYPE == trtype);

            // Sold means a TRPRCE above zero; every other row, including a zero or negative price,
            // counts as unsold.
            if (sold)
            {
                eqpTrans = eqpTrans.Where(c => c.TRPRCE > 0);
            }
            else
            {
                eqpTrans = eqpTrans.Where(c => c.TRPRCE <= 0);
            }

            // For example, {"TRMAKE":"CAT","TRYEAR":2010} adds TRMAKE=@0 with "CAT" and TRYEAR=@0
            // with 2010.
            foreach (var item in values)
            {
                // Each JSON key is resolved to a real EQUIPMENTSEARCH property first, so only that
                // property's declared name is written into the dynamic expression.
                PropertyInfo field = SearchField(item.Key);
                // The key is compared case-sensitively here, so "tryear" resolves to the same
                // property but takes the text branch below.
                if (item.Key == "TRYEAR") //numeric value
                {
                    // The JSON value is converted to the property's own type so the comparison is
                    // numeric, not textual.
                    eqpTrans = eqpTrans.Where(field.Name + "=@0", item.Value.ToObject(field.PropertyType));
                }
                else if (item.Value.ToString().Trim() == "")
                {
                    // A blank or whitespace-only value matches rows where the field is an empty
                    // string or null.
                    eqpTrans = eqpTrans.Where(field.Name + "=\"\" OR " + field.Name + "=null");
                }
                else
                {
                    // Other values are trimmed and compared for exact equality as strings.
                    eqpTrans = eqpTrans.Where(field.Name + "=@0", item.Value.ToString().Trim());
                }
            }

            return eqpTrans;

        }

        /// <summary>
        /// Looks up a public instance property of EQUIPMENTSEARCH by name, ignoring case, so
        /// "trmake" finds the same property as "TRMAKE".
        /// </summary>
        private static PropertyInfo SearchField(string key)
        {
            PropertyInfo field = typeof(EQUIPMENTSEARCH).GetProperty(key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (field == null)
            {
                // An unknown key stops the whole search with an ArgumentException; the calling
                // action's catch turns that into a null result.
                throw new ArgumentException("Unknown search field: " + key);
            }
            return field;
        }

        /// <summary>
        /// Returns one EQUIPMENTSEARCH row by id on a new context, or null when none exists.
        /// </summary>
        [HttpGet]
        public EQUIPMENTSEARCH GetResultItem(int companyId, int equipmentId)
        {
            context = new EvreVia();
            return context.EQUIPMENTSEARCHes.SingleOrDefault(i => i.EQUIPMENTID == equipmentId);
        }

        /// <summary>
        /// Fills the Info.htm template with the unit's title, buyer, consignor, photos, specs and
        /// description, and returns the HTML inside an ApiEquipmentItem; any exception becomes a
        /// 400 response carrying the message.
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetResultItem2(int companyId, int equipmentId)
        {
            try
            {
                // An unknown id gives null here, and the first member access below throws into the
                // catch.
                var equipment = context.EQPTRANs.SingleOrDefault(i => i.EQUIPMENTID == equipmentId);

                using StreamReader sr = new StreamReader(HttpContext.Current.Server.MapPath("~/Content/Info.htm"));
                string final = sr.ReadToEnd();

                // string.Replace swaps every occurrence of a placeholder; text values are
                // HTML-encoded, while numeric ones are inserted as they are.
                final = final.Replace("{title}", WebUtility.HtmlEncode(equipment.TRYEAR.ToString().Trim() + " " + equipment.TRMAKE.Trim() + " " + equipment.TRMODL.Trim()));
                final = final.Replace("{serialnumber}", WebUtility.HtmlEncode(equipment.TRSERL.Trim()));
                final = final.Replace("{itemid}", equipment.EQUIPMENTID.ToString());

                // Builds the text of an EditItem(...) call from the unit's ids and numbers, with
                // the literal 'Class Description' in the third argument, for the template to
                // embed.
                string editItemStr = "EditItem(" + equipment.TRTYPE + ", " + equipment.CLASSID + ", 'Class Description', " + equipment.EQUIPMENTID + ", " + equipment.TRSAL_ + ", " + equipment.TRCSGN + ", " + equipment.TRCNTC + ", " + equipment.TRCRDN + ", " + equipment.TRCRDC + ", " + equipment.TRBYR_ + ", " + equipment.TRBCNT + ", true)";
                final = final.Replace("{edititem}", editItemStr);

                // The buyer is found by CUSTOMERID equal to TRBYR_; with no match the buyer
                // placeholders are still replaced, so no raw braces are left.
                var buyer = this.context.EQPCUSTs.FirstOrDefault(b => b.CUSTOMERID == equipment.TRBYR_);
                if (buyer != null)
                {
                    final = final.Replace("{buyerCompanyName}", WebUtility.HtmlEncode(buyer.CUNAME));
                    final = final.Replace("{buyerName}", WebUtility.HtmlEncode(buyer.CUFNAM + " " + buyer.CULNAM));
                    final = final.Replace("{buyerAddress}", WebUtility.HtmlEncode(buyer.CUMAD1));
                    final = final.Replace("{buyerCityStateZip}", WebUtility.HtmlEncode(buyer.CUMCTY + ", " + buyer.CUMSTA + " " + buyer.CUMZIP));
                    final = final.Replace("{buyerPhone}", buyer.CUPHN_.ToString());
                }
                else
                {
                    final = final.Replace("{buyerCompanyName}", "Buyer not found");
                    final = final.Replace("{buyerName}", "");
                    final = final.Replace("{buyerAddress}", "");
                    final = final.Replace("{buyerCityStateZip}", "");
                    final = final.Replace("{buyerPhone}", "");
                }

                // The consignor is read from EQPCHDRs by EHCSGN equal to TRCSGN, which is a
                // different source from the one GetResultItem3 uses.
                var consignor = this.context.EQPCHDRs.FirstOrDefault(s => s.EHCSGN == equipment.TRCSGN);

                if (consignor != null)
                {
                    final = final.Replace("{consignorId}", consignor.CONSIGNORID.ToString());
                    final = final.Replace("{consignorName}", WebUtility.HtmlEncode(consignor.EHCNTC));
                    final = final.Replace("{consignorCompany}", WebUtility.HtmlEncode(consignor.EHNAME));
                    final = final.Replace("{consignorAddress}", WebUtility.HtmlEncode(consignor.EHADR1));
                    final = final.Replace("{consignorCityStateZip}", WebUtility.HtmlEncode(consignor.EHCITY + ", " + consignor.EHST + " " + consignor.EHZIPC));
                    final = final.Replace("{consignorPhone}", consignor.EHPHON.ToString());
                    final = final.Replace("{consignorFax}", consignor.EHFAX_.ToString());
                    final = final.Replace("{consignorPhoneOther}", consignor.EHOTPH.ToString());
                }
                else
                {
                    final = final.Replace("{consignorId}", "Seller not found");
                    final = final.Replace("{consignorName}", "");
                    final = final.Replace("{consignorCompany}", "");
                    final = final.Replace("{consignorAddress}", "");
                    final = final.Replace("{consignorCityStateZip}", "");
                    final = final.Replace("{consignorPhone}", "");
                    final = final.Replace("{consignorFax}", "");
                    final = final.Replace("{consignorPhoneOther}", "");
                }


                // CLASSID.Value throws when the unit has no class, which ends in a 400 response.
                List<UploadFile> files = UploadFile.UploadFiles(companyId, equipment.CLASSID.Value, equipment.EQUIPMENTID, false);
                if (files.Count > 0)
                {
                    // The first file becomes the main photo, whether or not it has a thumbnail.
                    final = final.Replace("{mainphoto}", "<img style='width:420px;height:auto;' src='" + WebUtility.HtmlEncode(files[0].PublicUrl) + "' alt='" + WebUtility.HtmlEncode(files[0].FileName) + "' />");
                    // Thumbnails are laid out four per table row: with 8 files that all have
                    // thumbnails, a "</tr>" follows the 4th and the 8th, and a new "<tr>" is
                    // opened only after the 4th, since at the 8th i is no longer below Count.
                    int i = 0;
                    string thumbnails = "<tr>";
                    foreach (UploadFile file in files)
                    {
                        if (!String.IsNullOrEmpty(file.ThumbUrl))
                        {
                            i++;

                            thumbnails = thumbnails + "<td><img style='width:100px;height:auto;' src='" + WebUtility.HtmlEncode(file.PublicThumbUrl) + "' alt='" + WebUtility.HtmlEncode(file.FileName) + "' /></td>";
                            if (i % 4 == 0)
                            {
                                thumbnails = thumbnails + "</tr>";
                                if (i < files.Count)
                                {
                                    thumbnails = thumbnails + "<tr>";
                                }
                            }

                        }
                    }
                    final = final.Replace("{photos}", thumbnails);
                }
                else
                {
                    final = final.Replace("{mainphoto}", "");
                    // With no files, one empty row of four cells fills the photo table.
                    final = final.Replace("{photos}", "<tr><td></td><td></td><td></td><td></td></tr>");
                }

                // The spec table starts with fixed rows for serial, year, make, model and
                // odometer, built with the same label-cell style as the rows that follow.
                string specs = "";
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Serial Number</td><td>" + WebUtility.HtmlEncode(equipment.TRSERL.Trim()) + "</td></tr>";
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Year</td><td>" + equipment.TRYEAR.ToString().Trim() + "</td></tr>";
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Make</td><td>" + WebUtility.HtmlEncode(equipment.TRMAKE.Trim()) + "</td></tr>";
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Model</td><td>" + WebUtility.HtmlEncode(equipment.TRMODL.Trim()) + "</td></tr>";
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Odometer</td><td>" + equipment.TRODMT.ToString() + "</td></tr>";

                // Sale location and date are added only when the unit has a sale number above
                // zero; the sale is looked up by SASAL_.
                if (equipment.TRSAL_ > 0)
                {
                    var sale = this.context.EQPSALEs.SingleOrDefault(i => i.SASAL_ == equipment.TRSAL_);
                    specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Sale Location</td><td>" + WebUtility.HtmlEncode(sale.SACITY + ", " + sale.SAST) + "</td></tr>";
                    specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Sale Date</td><td>" + String.Format("{0:M/d/yyyy}", sale.SASLDT) + "</td></tr>";
                }
                // The price uses the "C" currency format, so its symbol and separators follow the
                // server's current culture.
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Sale Price</td><td>" + String.Format("{0:C}", equipment.TRPRCE) + "</td></tr>";
                // Include loads each row's field and spec entities in the same query, so reading
                // FIELDNAME and DESCRIPTION below needs no extra queries.
                foreach (EQUIPMENT_SPEC eqSpec in context.EQUIPMENT_SPEC.Include("EQUIPMENTFIELD").Include("SPEC").Where(i => i.EQUIPMENTID == equipmentId))
                {
                    string specValue = "";
                    // A spec's value is chosen in this order: the linked SPEC description when
                    // SPECID is set, else the OTHER text, else SPECVALUE, else an empty string.
                    if (eqSpec.SPECID.HasValue)
                    {
                        specValue = eqSpec.SPEC.DESCRIPTION;
                    }
                    else if (!string.IsNullOrWhiteSpace(eqSpec.OTHER))
                    {
                        specValue = eqSpec.OTHER;
                    }
                    else if (!string.IsNullOrWhiteSpace(eqSpec.SPECVALUE))
                    {
                        specValue = eqSpec.SPECVALUE;
                    }
                    string specName = eqSpec.EQUIPMENTFIELD != null ? eqSpec.EQUIPMENTFIELD.FIELDNAME : "";
                    specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>" + WebUtility.HtmlEncode(specName) + "</td><td>" + WebUtility.HtmlEncode(specValue) + "</td></tr>";
                }

                final = final.Replace("{specifications}", specs);
                // GetDescription goes through UpdateDescription, which runs UPDEQPDESCR and swaps
                // in a new context; nothing below uses the context, so the swap is harmless here.
                final = final.Replace("{description}", WebUtility.HtmlEncode(GetDescription(companyId, equipmentId, false)));

                sr.Close();

                // The title is built again without HTML encoding, and the second argument is
                // always an empty string.
                ApiEquipmentItem item = new ApiEquipmentItem(equipment.TRYEAR.ToString() + " " + equipment.TRMAKE.Trim() + " " + equipment.TRMODL.Trim(), "", final);

                return Request.CreateResponse(HttpStatusCode.OK, item);
            }
            catch (Exception ex)
            {
                // The response text joins the message with the inner exception, which is blank
                // when there is none.
                return Request.CreateResponse(HttpStatusCode.BadRequest, ex.Message + " : " + ex.InnerException);
            }
        }

        /// <summary>
        /// Same layout work as GetResultItem2 but on Details.htm, with sale, quote and lot data
        /// from EQUIPMENTINFO, buyer and consignor both from EQPCUSTs, and full-size images used
        /// for the thumbnails.
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GetResultItem3(int companyId, int equipmentId)
        {
            try
            {
                var equipment = context.EQPTRANs.SingleOrDefault(i => i.EQUIPMENTID == equipmentId);
                // Both rows must exist; a null for either throws on the first member access and
                // yields a 400.
                var info = context.EQUIPMENTINFOes.SingleOrDefault(i => i.EQUIPMENTID == equipmentId);

                using StreamReader sr = new StreamReader(HttpContext.Current.Server.MapPath("~/Content/Details.htm"));
                string final = sr.ReadToEnd();

                final = final.Replace("{title}", WebUtility.HtmlEncode(equipment.TRYEAR.ToString().Trim() + " " + equipment.TRMAKE.Trim() + " " + equipment.TRMODL.Trim()));
                final = final.Replace("{serialnumber}", WebUtility.HtmlEncode(equipment.TRSERL.Trim()));
                final = final.Replace("{itemid}", equipment.EQUIPMENTID.ToString());
                final = final.Replace("{salenumber}", equipment.TRSAL_.ToString());
                // SASLDT is printed as text and parsed back, so its stored form must be readable
                // as a date in the server's culture before it is shown as MM/dd/yyyy.
                final = final.Replace("{saledate}", DateTime.Parse(info.SASLDT.ToString()).ToString("MM/dd/yyyy"));
                final = final.Replace("{salecity}", WebUtility.HtmlEncode(info.SACITY.ToString()));
                final = final.Replace("{salestate}", WebUtility.HtmlEncode(info.SAST.ToString()));
                final = final.Replace("{salesrepcode}", WebUtility.HtmlEncode(equipment.TRSLSM.ToString()));
                final = final.Replace("{year}", equipment.TRYEAR.ToString());
                final = final.Replace("{make}", WebUtility.HtmlEncode(equipment.TRMAKE.ToString()));
                final = final.Replace("{model}", WebUtility.HtmlEncode(equipment.TRMODL.ToString()));
                final = final.Replace("{subtype}", WebUtility.HtmlEncode(equipment.TRSTYP.ToString()));
                // The custom format "#-#" puts a dash before the last digit: a condition of 35
                // shows as "3-5", and 5 shows as "-5".
                final = final.Replace("{condition}", equipment.TRCOND.ToString("#-#"));
                final = final.Replace("{quotelow}", info.TRLOWQ.ToString());
                final = final.Replace("{quotehigh}", info.TRHIQU.ToString());
                final = final.Replace("{lotnumber}", equipment.TRLOT_.ToString());
                final = final.Replace("{unitnumber}", WebUtility.HtmlEncode(equipment.TRCUNT.ToString()));
                final = final.Replace("{seqnumber}", equipment.TRSEQ_.ToString());
                final = final.Replace("{saleprice}", equipment.TRPRCE.ToString());

                // Unlike GetResultItem2, the third argument of EditItem carries the TRCLAS text
                // from EQUIPMENTINFO.
                string editItemStr = "EditItem(" + equipment.TRTYPE + ", " + equipment.CLASSID + ", '" + info.TRCLAS + "', " + equipment.EQUIPMENTID + ", " + equipment.TRSAL_ + ", " + equipment.TRCSGN + ", " + equipment.TRCNTC + ", " + equipment.TRCRDN + ", " + equipment.TRCRDC + ", " + equipment.TRBYR_ + ", " + equipment.TRBCNT + ", true)";
                final = final.Replace("{edititem}", editItemStr);

                // The buyer is matched on both customer number and contact number, TRBYR_ with
                // CUCUST and TRBCNT with CUCNTC.
                var buyer = this.context.EQPCUSTs.FirstOrDefault(b => b.CUCUST == equipment.TRBYR_ && b.CUCNTC == equipment.TRBCNT);

                if (buyer != null)
                {
                    final = final.Replace("{buyerCustomerId}", buyer.CUCUST.ToString());
                    final = final.Replace("{buyerCompanyName}", WebUtility.HtmlEncode(buyer.CUCSRH));
                    final = final.Replace("{buyerName}", WebUtility.HtmlEncode(buyer.CUNAME));
                    final = final.Replace("{buyerAddress}", WebUtility.HtmlEncode(buyer.CUMAD1));
                    final = final.Replace("{buyerCityStateZip}", WebUtility.HtmlEncode(buyer.CUMCTY + ", " + buyer.CUMSTA + " " + buyer.CUMZIP));
                    // "(###) ###-####" lays the digits out from the right: 1234567890 gives "(123)
                    // 456-7890", and 1234567 gives "() 123-4567".
                    final = final.Replace("{buyerPhone}", buyer.CUPHN_.ToString("(###) ###-####"));
                    final = final.Replace("{buyerFax}", buyer.CUFAX_.ToString("(###) ###-####"));
                    final = final.Replace("{buyerPhoneOther}", buyer.CUOPH_.ToString("(###) ###-####"));
                    final = final.Replace("{buyerEmail}", WebUtility.HtmlEncode(buyer.CUEMAL));
                }
                else
                {
                    final = final.Replace("{buyerCustomerId}", "Buyer not found");
                    final = final.Replace("{buyerCompanyName}", "");
                    final = final.Replace("{buyerName}", "");
                    final = final.Replace("{buyerAddress}", "");
                    final = final.Replace("{buyerCityStateZip}", "");
                    final = final.Replace("{buyerPhone}", "");
                    final = final.Replace("{buyerFax}", "");
                    final = final.Replace("{buyerPhoneOther}", "");
                    final = final.Replace("{buyerEmail}", "");
                }

                // The consignor comes from the same customer table, matched on TRCSGN and TRCNTC.
                var consignor = this.context.EQPCUSTs.FirstOrDefault(s => s.CUCUST == equipment.TRCSGN && s.CUCNTC == equipment.TRCNTC);

                if (consignor != null)
                {
                    final = final.Replace("{consignorCompany}", WebUtility.HtmlEncode(consignor.CUCSRH));
                    final = final.Replace("{consignorName}", WebUtility.HtmlEncode(consignor.CUNAME));
                    final = final.Replace("{consignorAddress}", WebUtility.HtmlEncode(consignor.CUMAD1));
                    final = final.Replace("{consignorCityStateZip}", WebUtility.HtmlEncode(consignor.CUMCTY + ", " + consignor.CUMSTA + " " + consignor.CUMZIP));
                    final = final.Replace("{consignorPhone}", consignor.CUPHN_.ToString("(###) ###-####"));
                    final = final.Replace("{consignorFax}", consignor.CUFAX_.ToString("(###) ###-####"));
                    final = final.Replace("{consignorPhoneOther}", consignor.CUOPH_.ToString("(###) ###-####"));
                    final = final.Replace("{consignorEmail}", WebUtility.HtmlEncode(consignor.CUEMAL.ToString()));
                }
                else
                {
                    final = final.Replace("{consignorName}", "");
                    final = final.Replace("{consignorCompany}", "");
                    final = final.Replace("{consignorAddress}", "");
                    final = final.Replace("{consignorCityStateZip}", "");
                    final = final.Replace("{consignorPhone}", "");
                    final = final.Replace("{consignorFax}", "");
                    final = final.Replace("{consignorPhoneOther}", "");
                    final = final.Replace("{consignorEmail}", "");
                }

                // The last argument is true here, where GetResultItem2 passes false for the same
                // files.
                List<UploadFile> files = UploadFile.UploadFiles(companyId, equipment.CLASSID.Value, equipment.EQUIPMENTID, true);
                if (files.Count > 0)
                {
                    final = final.Replace("{mainphoto}", "<img id='mainImage' style='width:410px;height:auto;' src='" + WebUtility.HtmlEncode(files[0].PublicUrl) + "' alt='" + WebUtility.HtmlEncode(files[0].FileName) + "' />");
                    int i = 0;
                    string thumbnails = "<tr>";
                    foreach (UploadFile file in files)
                    {
                        // Thumbnails here show each file's PublicUrl at 100px wide, and files
                        // without a public URL are skipped.
                        if (!string.IsNullOrEmpty(file.PublicUrl))
                        {
                            i++;

                            thumbnails = thumbnails + "<td><img class='subImage' style='width:100px;height:auto;' src='" + WebUtility.HtmlEncode(file.PublicUrl) + "' alt='" + WebUtility.HtmlEncode(file.FileName) + "' /></td>";
                            if (i % 4 == 0)
                            {
                                thumbnails = thumbnails + "</tr>";
                                if (i < files.Count)
                                {
                                    thumbnails = thumbnails + "<tr>";
                                }
                            }

                        }
                    }
                    final = final.Replace("{photos}", thumbnails);
                }
                else
                {
                    final = final.Replace("{mainphoto}", "");
                    final = final.Replace("{photos}", "<tr><td></td><td></td><td></td><td></td></tr>");
                }
                string specs = "";
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Serial Number</td><td>" + WebUtility.HtmlEncode(equipment.TRSERL.Trim()) + "</td></tr>";
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Year</td><td>" + equipment.TRYEAR.ToString().Trim() + "</td></tr>";
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Make</td><td>" + WebUtility.HtmlEncode(equipment.TRMAKE.Trim()) + "</td></tr>";
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Model</td><td>" + WebUtility.HtmlEncode(equipment.TRMODL.Trim()) + "</td></tr>";
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Odometer</td><td>" + equipment.TRODMT.ToString() + "</td></tr>";
                // Same sale lookup and spec rows as in GetResultItem2.
                if (equipment.TRSAL_ > 0)
                {
                    var sale = this.context.EQPSALEs.SingleOrDefault(i => i.SASAL_ == equipment.TRSAL_);
                    specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Sale Location</td><td>" + WebUtility.HtmlEncode(sale.SACITY + ", " + sale.SAST) + "</td></tr>";
                    specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Sale Date</td><td>" + String.Format("{0:M/d/yyyy}", sale.SASLDT) + "</td></tr>";
                }
                specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Sale Price</td><td>" + String.Format("{0:C}", equipment.TRPRCE) + "</td></tr>";
                foreach (EQUIPMENT_SPEC eqSpec in context.EQUIPMENT_SPEC.Include("EQUIPMENTFIELD").Include("SPEC").Where(i => i.EQUIPMENTID == equipmentId))
                {
                    string specValue = "";
                    if (eqSpec.SPECID.HasValue)
                    {
                        specValue = eqSpec.SPEC.DESCRIPTION;
                    }
                    else if (!string.IsNullOrWhiteSpace(eqSpec.OTHER))
                    {
                        specValue = eqSpec.OTHER;
                    }
                    else if (!string.IsNullOrWhiteSpace(eqSpec.SPECVALUE))
                    {
                        specValue = eqSpec.SPECVALUE;
                    }
                    string specName = eqSpec.EQUIPMENTFIELD != null ? eqSpec.EQUIPMENTFIELD.FIELDNAME : "";
                    specs = specs + "<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>" + WebUtility.HtmlEncode(specName) + "</td><td>" + WebUtility.HtmlEncode(specValue) + "</td></tr>";
                }

                final = final.Replace("{specifications}", specs);
                // The description is HTML-encoded before insertion, so any markup in the stored
                // text shows as literal text.
                final = final.Replace("{description}", WebUtility.HtmlEncode(GetDescription(companyId, equipmentId, false)));
                sr.Close();

                ApiEquipmentItem item = new ApiEquipmentItem(equipment.TRYEAR.ToString() + " " + equipment.TRMAKE.Trim() + " " + equipment.TRMODL.Trim(), "", final);
                return Request.CreateResponse(HttpStatusCode.OK, item);

            }
            catch (Exception ex)
            {
                return Request.CreateResponse(HttpStatusCode.BadRequest, ex.Message + " : " + ex.InnerException);
            }
        }

        /// <summary>
        /// Returns the status history of one unit, newest ACTIVITYDATE first; rows with the same
        /// date are ordered by EQPTRANSTATUSID, highest first.
        /// </summary>
        [HttpGet]
        public IEnumerable<EQUIPMENTSTATUSHISTORY> StatusHistory(int id, int companyId)
        {
            context = new EvreVia();
            return context.EQUIPMENTSTATUSHISTORies.Where(i => i.EQUIPMENTID == id).OrderByDescending(i => i.ACTIVITYDATE).ThenByDescending(i => i.EQPTRANSTATUSID);
        }

        /// <summary>
        /// Sends the equipment, customer and creditor as XML to CRTUPDEQP and returns its outputs
        /// through the out parameters. On success it also records status 1 for the unit and runs
        /// EDITEQUIPMENT on it.
        /// </summary>
        private void AddEquipment(int CompanyId, string classId, DB2EquipmentCollection equipments, Db2CustomerRecord customer, Db2CreditorRecord creditor, out string result, out int equipmentId,
            out int custnum, out int contnum, out int crednum, out int credcont, out string editResult)
        {
            // A new context is created so the procedure call and the status insert share one fresh
            // context.
            this.context = new EvreVia();

            // Each output is declared as a char parameter; the procedure fills them, and they are
            // read back as text below.
            ObjectParameter equipId = new ObjectParameter("EQUIPID", typeof(char));
            ObjectParameter customerNumber = new ObjectParameter("CUSTNBROUT", typeof(char));
            ObjectParameter contactNumber = new ObjectParameter("CNTCNBROUT", typeof(char));
            ObjectParameter creditorNumber = new ObjectParameter("CRDTNBROUT", typeof(char));
            ObjectParameter creditorContactNumber = new ObjectParameter("CRDCNTNBROUT", typeof(char));
            ObjectParameter equipDuplicate = new ObjectParameter("DUPEQIDSOUT", typeof(char));
            ObjectParameter returnResult = new ObjectParameter("RETURNRESULT", typeof(char));

            this.context.CRTUPDEQP(Helper.ConvertToXML(equipments), Helper.ConvertToXML(customer), Helper.ConvertToXML(creditor), equipId, customerNumber, contactNumber, creditorNumber, creditorContactNumber, equipDuplicate, returnResult);
            result = returnResult.Value.ToString();

            // The numeric outputs are parsed before the result is checked, so each must hold
            // digits, possibly padded, even when the procedure reports a failure; otherwise
            // int.Parse throws.
            equipmentId = int.Parse(equipId.Value.ToString().Trim());
            custnum = int.Parse(customerNumber.Value.ToString().Trim());
            contnum = int.Parse(contactNumber.Value.ToString().Trim());
            crednum = int.Parse(creditorNumber.Value.ToString().Trim());
            credcont = int.Parse(creditorContactNumber.Value.ToString().Trim());

            // Success is any result text containing "success" in any letter case.
            if (returnResult.Value.ToString().ToLower().Contains("success"))
            {
                EQPTRAN_STATUS status = new EQPTRAN_STATUS();
                status.EQUIPMENTID = int.Parse(equipId.Value.ToString());
                // The initial status row has STATUSID 1, with the current user as both assigned
                // and entering user.
                status.STATUSID = 1;
                status.ACTIVITYDATE = DateTime.Now;
                status.ASSIGNEDUSERID = AuthorizedUser.USERID;
                status.ENTEREDBYUSERID = AuthorizedUser.USERID;
                this.context.EQPTRAN_STATUS.Add(status);

                // The status row is saved before EDITEQUIPMENT runs, so that call comes after the
                // new status is stored.
                this.context.SaveChanges();

                // EDITEQUIPMENT receives a collection holding only the new equipment id.
                DB2EquipmentCollection equipmentsForStatusUpdate = new DB2EquipmentCollection();
                equipmentsForStatusUpdate.Add(new DB2Equipment { EquipmentID = equipmentId });

                ObjectParameter returnResultEditStatus = new ObjectParameter("RETURNRSLT", typeof(char));
                this.context.EDITEQUIPMENT(Helper.ConvertToXML(equipmentsForStatusUpdate), returnResultEditStatus);

                editResult = returnResultEditStatus.Value.ToString();
            }
            else
            {
                // On failure editResult is empty and only the procedure's result text is logged.
                editResult = "";

                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine(DateTime.Now.ToString() + ": " + returnResult.Value.ToString());
                sw.Close();
                sw.Dispose();
            }
        }



        /// <summary>
        /// Updates one unit through CRTUPDEQP, optionally adding copies with other serial data.
        /// When the unit remains and its sale or sequence changed, it moves its photos; it then
        /// regenerates the description and returns the procedure outputs.
        /// </summary>
        [HttpPut]
        public HttpResponseMessage Update(int CompanyId, int EquipmentId, ApiEquipment apiEquipment, string copySerialNumbers = "")
        {
            String oldFolder = "";
            String newFolder = "";
            decimal oldSeq = 0;

            bool makeTransfer = false;

            context = new EvreVia();

            try
            {
                DB2Equipment equipment = apiEquipment.DB2Equipment;
                EQPTRAN eqpTran = context.EQPTRANs.SingleOrDefault(i => i.EQUIPMENTID == EquipmentId);

                // The stored TRSEQ_ and the current user id are written onto the incoming record,
                // overriding what the client sent.
                equipment.EquipSequence = int.Parse(eqpTran.TRSEQ_.ToString());
                equipment.EquipUser = AuthorizedUser.USERID.ToString();

                // Upload folders are the UploadFolder setting joined with the sale number, one
                // folder for the current sale and one for the requested sale.
                oldFolder = Path.Combine(System.Web.Configuration.WebConfigurationManager.AppSettings["UploadFolder"], eqpTran.TRSAL_.ToString());
                newFolder = Path.Combine(System.Web.Configuration.WebConfigurationManager.AppSettings["UploadFolder"], equipment.EquipSale.ToString());

                oldSeq = eqpTran.TRSEQ_;

                // A different sale number marks the unit for a photo move between the two sale
                // folders.
                if (equipment.EquipSale != eqpTran.TRSAL_)
                {
                    makeTransfer = true;
                }

                DB2EquipmentCollection equipmentRows = new DB2EquipmentCollection();
                equipmentRows.Add(equipment);


                // copySerialNumbers holds "serial,unit,meter" groups, each ending in "|"; for
                // example "A1,U1,100|B2,U2,x|" adds two rows, the second with meter 0.
                if (copySerialNumbers.Trim() != "")
                {
                    // Everything after the last "|" is dropped; text with no "|" at all makes
                    // Remove throw, which ends in the catch.
                    copySerialNumbers = copySerialNumbers.Remove(copySerialNumbers.LastIndexOf('|'));
                    string[] newRows = copySerialNumbers.Split('|');
                    foreach (string s in newRows)
                    {
                        // each copy is a record of its own, so the rows added before keep their values
                        equipment = new DB2Equipment(equipment);
                        equipment.EquipVin1 = s.Split(',')[0];
                        equipment.EquipUnit = s.Split(',')[1];
                        int i = 0;
                        // A meter that does not parse as an integer is stored as 0; a group with
                        // fewer than three comma parts throws IndexOutOfRange.
                        int.TryParse(s.Split(',')[2], out i);
                        equipment.EquipMeter = i;
                        equipmentRows.Add(equipment);
                    }
                }

                // The customer and creditor records are copied through their constructors before
                // being turned into XML.
                Db2CustomerRecord customerRecord = new Db2CustomerRecord(apiEquipment.Db2CustomerRecord);
                Db2CreditorRecord creditorRecord = new Db2CreditorRecord(apiEquipment.Db2CreditorRecord);

                ObjectParameter equipId = new ObjectParameter("EQUIPID", typeof(char));
                ObjectParameter customerNumber = new ObjectParameter("CUSTNBROUT", typeof(char));
                ObjectParameter contactNumber = new ObjectParameter("CNTCNBROUT", typeof(char));
                ObjectParameter creditorNumber = new ObjectParameter("CRDTNBROUT", typeof(char));
                ObjectParameter creditorContactNumber = new ObjectParameter("CRDCNTNBROUT", typeof(char));
                ObjectParameter equipDuplicate = new ObjectParameter("DUPEQIDSOUT", typeof(char));
                ObjectParameter returnResult = new ObjectParameter("RETURNRESULT", typeof(char));


                // The edited unit and any copies go to the procedure in a single call, followed by
                // the customer and creditor XML.
                context.CRTUPDEQP(Helper.ConvertToXML(equipmentRows), Helper.ConvertToXML(customerRecord), Helper.ConvertToXML(creditorRecord), equipId, customerNumber, contactNumber, creditorNumber, creditorContactNumber, equipDuplicate, returnResult);

                if (returnResult.Value.ToString().ToLower().Contains("success"))
                {
                    string newDescription = "";

                    int newId = 0;

                    // When the submitted status is "D", no new id is read and no photos or
                    // description are touched, so the response carries newId 0 and an empty
                    // description.
                    if (apiEquipment.DB2Equipment.EquipStatus.Trim() != "D")
                    {
                        newId = int.Parse(equipId.Value.ToString());
                        // The id the procedure returns may differ from EquipmentId, so the row is
                        // reloaded under that id to read its resulting TRSEQ_.
                        eqpTran = this.context.EQPTRANs.SingleOrDefault(i => i.EQUIPMENTID == newId);

                        if (makeTransfer || eqpTran.TRSEQ_ != oldSeq)
                        {
                            // Photos move when the sale changed or the procedure assigned a new
                            // sequence; MovePhotos uses the context created at the top, before
                            // UpdateDescription replaces it.
                            MovePhotos(oldFolder, newFolder, EquipmentId, newId, oldSeq, eqpTran.TRSEQ_);
                        }

                        newDescription = UpdateDescription(CompanyId, int.Parse(equipId.Value.ToString()));

                    }

                    // The response returns the raw procedure outputs so the client can pick up any
                    // new customer, contact or creditor numbers assigned.
                    return Request.CreateResponse(HttpStatusCode.OK, new { message = returnResult.Value.ToString(), newId = newId, newCustomer = customerNumber.Value, newContact = contactNumber.Value, newCreditor = creditorNumber.Value, newCredContact = creditorContactNumber.Value, newDescription = newDescription });
                }
                else
                {
                    // A procedure result without "success" is returned as a 500 with the
                    // procedure's text.
                    return Request.CreateResponse(HttpStatusCode.InternalServerError, returnResult.Value.ToString());
                }
            }
            catch (Exception ex)
            {

                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID);
                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                if (ex.InnerException != null)
                {
                    sw.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException.ToString());
                }
                sw.Close();
                sw.Dispose();
                // The full exception text, stack trace included, is returned to the caller as well
                // as logged.
                return Request.CreateResponse(HttpStatusCode.InternalServerError, ex.ToString());
            }

        }

        /// <summary>
        /// Moves the image and thumbnail files of OldId's UPLOAD rows into NewFolder, renaming them
        /// for the new sequence, and points those rows at NewId and their new paths. Nothing
        /// happens when OldFolder does not exist.
        /// </summary>
        private void MovePhotos(string OldFolder, string NewFolder, int OldId, int NewId, decimal OldSeq, decimal NewSeq)
        {
            if (Directory.Exists(OldFolder))
            {
                if (!Directory.Exists(NewFolder))
                {
                    Directory.CreateDirectory(NewFolder);
                }

                foreach (UPLOAD up in context.UPLOADs.Where(i => i.EQUIPMENTID == OldId))
                {
                    string fileName = Path.GetFileName(up.FILEPATH);
                    // Every occurrence of the old sequence text in the file name is replaced; for
                    // example, with sequence 1234 becoming 1250, "1234_1.jpg" becomes
                    // "1250_1.jpg".
                    fileName = fileName.Replace(OldSeq.ToString().Trim(), NewSeq.ToString().Trim());

                    if (File.Exists(up.FILEPATH))
                    {
                        File.Move(up.FILEPATH, Path.Combine(NewFolder, fileName));
                    }

                    // The thumbnail path is the image path with ".jpg" replaced by "_tn.jpg", so
                    // only .jpg names have a matching thumbnail.
                    if (File.Exists(up.FILEPATH.Replace(".jpg", "_tn.jpg")))
                    {
                        File.Move(up.FILEPATH.Replace(".jpg", "_tn.jpg"), Path.Combine(NewFolder, fileName.Replace(".jpg", "_tn.jpg")));
                    }

                    // The UPLOAD row is repointed even when its file was not found on disk.
                    up.EQUIPMENTID = NewId;
                    up.FILEPATH = Path.Combine(NewFolder, fileName);
                }
                // All changed UPLOAD rows are saved together after the loop.
                context.SaveChanges();
            }
        }


        /// <summary>
        /// Runs EDITEQUIPMENT for the unit first and, only when that returns blank text, stores a
        /// new status row and answers 201 with the matching STATUS record.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage AddStatus(int CompanyId, EquipmentStatus status)
        {
            try
            {
                DB2EquipmentCollection equipments = new DB2EquipmentCollection();
                equipments.Add(new DB2Equipment { EquipmentID = status.EquipmentId });

                ObjectParameter returnResult = new ObjectParameter("RETURNRSLT", typeof(char));
                // This call uses the context already on the controller, before the new context
                // below is created.
                context.EDITEQUIPMENT(Helper.ConvertToXML(equipments), returnResult);

                // Blank output is treated as success; any text at all is treated as an error
                // message.
                if (string.IsNullOrWhiteSpace(returnResult.Value.ToString()))
                {

                    this.context = new EvreVia();
                    DateTime actDate = DateTime.Now;

                    if (!String.IsNullOrWhiteSpace(status.ActivityDate))
                    {
                        // A missing or unparseable ActivityDate falls back to the current time,
                        // because a failed TryParse resets actDate to its default value.
                        if (!DateTime.TryParse(status.ActivityDate, out actDate)) actDate = DateTime.Now;
                    }

                    EQPTRAN_STATUS newStatus = new EQPTRAN_STATUS
                    {
                        EQUIPMENTID = status.EquipmentId,
                        STATUSID = status.StatusId,
                        ACTIVITYDATE = actDate,
                        ENTEREDBYUSERID = AuthorizedUser.USERID,
                        ASSIGNEDUSERID = AuthorizedUser.USERID

                    };

                    this.context.EQPTRAN_STATUS.Add(newStatus);
                    this.context.SaveChanges();

                    // The 201 body is the STATUS row for the requested StatusId, or null if none
                    // exists.
                    return Request.CreateResponse(HttpStatusCode.Created, this.context.STATUS.SingleOrDefault(i => i.STATUSID == status.StatusId));
                }
                else
                {
                    StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                    sw.WriteLine(DateTime.Now.ToString() + ": " + returnResult.Value.ToString());
                    sw.Close();
                    sw.Dispose();
                    // Procedure errors are reported with procName "EDITSTOPS", and unexpected
                    // exceptions below with "ERROR", so the client can tell the two apart.
                    return Request.CreateResponse(HttpStatusCode.InternalServerError, new { procName = "EDITSTOPS", message = returnResult.Value.ToString() });
                }

            }
            catch (Exception ex)
            {

                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                sw.Close();
                sw.Dispose();
                return Request.CreateResponse(HttpStatusCode.InternalServerError, new { procName = "ERROR", message = ex.ToString() });

            }
        }

        /// <summary>
        /// Applies one set of changed spec values to every listed unit, then runs EDITEQUIPMENT
        /// once for all of them.
        /// </summary>
        [HttpPut]
        public HttpResponseMessage SaveSpecsMultiple(int companyId, SaveSpecsMultipleModel model)
        {
            try
            {
                DB2EquipmentCollection equipments = new DB2EquipmentCollection();

                // One context serves all units; SaveChanges runs per unit, so if a later unit
                // fails, earlier units stay saved and EDITEQUIPMENT is not called.
                this.context = new EvreVia();
                var changes = model.ChangedValues;

                foreach (int equipmentId in model.EquipmentIds)
                {
                    // Keys "spec_N" carry a selected spec id for field N; each unit's row for that
                    // field is added, removed or updated to match.
                    foreach (var pair in changes.Where(i => i.Key.StartsWith("spec_")))
                    {
                        int fieldId = int.Parse(pair.Key.Replace("spec_", ""));
                        int value = 0;
                        EQUIPMENT_SPEC spec = null;
                        // A value that does not parse as an integer counts as 0, which means "no
                        // selection".
                        int.TryParse(pair.Value.ToString(), out value);

                        spec = this.context.EQUIPMENT_SPEC.SingleOrDefault(i => i.EQUIPMENTID == equipmentId && i.EQUIPMENTFIELDID == fieldId);

                        int order = 0;
                        // The display order comes from the key "po_" plus the spec key, e.g.
                        // "po_spec_7"; that key must be present among the changes.
                        int.TryParse(changes["po_" + pair.Key].ToString(), out order);


                        // A row is created only when the unit has none for this field and a
                        // non-zero spec id was chosen.
                        if (spec == null && value != 0)
                        {
                            this.context.EQUIPMENT_SPEC.Add(new EQUIPMENT_SPEC
                            {
                                EQUIPMENTID = equipmentId,
                                EQUIPMENTFIELDID = fieldId,
                                SPECID = value,
                                ORDERBY = order,
                                CREATEDATE = DateTime.Now
                            });
                        }
                        else if (spec != null && value == 0 && string.IsNullOrWhiteSpace(spec.OTHER))
                        {
                            // Clearing the selection removes the row only when it has no OTHER
                            // text; otherwise the row is kept as it is.
                            this.context.EQUIPMENT_SPEC.Remove(spec);
                        }
                        else if (spec != null && value != 0)
                        {
                            // Only SPECID and UPDATEDATE change here; the stored order is left
                            // alone.
                            if (spec.SPECID != value)
                            {
                                spec.SPECID = value;
                                spec.UPDATEDATE = DateTime.Now;
                            }
                        }
                    }
                    // Keys "other_N" carry free text for field N; this pass runs after the spec_
                    // pass on the same unsaved context.
                    foreach (var pair in changes.Where(i => i.Key.StartsWith("other_")))
                    {
                        int fieldId = int.Parse(pair.Key.Replace("other_", ""));
                        EQUIPMENT_SPEC spec = null;
                        spec = this.context.EQUIPMENT_SPEC.SingleOrDefault(i => i.EQUIPMENTID == equipmentId && i.EQUIPMENTFIELDID == fieldId);

                        int order = 0;
                        // The order key for free text is that of the matching spec key: "other_7"
                        // reads "po_spec_7".
                        int.TryParse(changes["po_" + pair.Key.Replace("other_", "spec_")].ToString(), out order);

                        if (spec == null && pair.Value.ToString() != "")
                        {
                            this.context.EQUIPMENT_SPEC.Add(new EQUIPMENT_SPEC
                            {
                                EQUIPMENTID = equipmentId,
                                EQUIPMENTFIELDID = fieldId,
                                OTHER = pair.Value.ToString(),
                                ORDERBY = order,
                                CREATEDATE = DateTime.Now
                            });
                        }
                        else if (spec != null && spec.SPECID != null && pair.Value.ToString() == "")
                        {
                            // Empty text on a row that also has a selected spec clears only the
                            // text and keeps the row.
                            spec.OTHER = null;
                        }
                        else if (spec != null && spec.SPECID == null && pair.Value.ToString() == "")
                        {
                            // Empty text on a row with no selected spec removes the row.
                            this.context.EQUIPMENT_SPEC.Remove(spec);
                        }
                        else if (spec != null)
                        {
                            if (spec.OTHER != pair.Value.ToString())
                            {
                                // Non-empty text that differs from the stored text replaces any
                                // selected spec, so the row then holds only the free text.
                                spec.SPECID = null;
                                spec.OTHER = pair.Value.ToString();
                                spec.ORDERBY = order;
                                spec.UPDATEDATE = DateTime.Now;
                            }
                        }
                    }
                    // Keys "efield_N" carry a typed value for field N, stored in SPECVALUE; an
                    // empty value removes the row.
                    foreach (var pair in changes.Where(i => i.Key.StartsWith("efield_")))
                    {
                        int fieldId = int.Parse(pair.Key.Replace("efield_", ""));
                        EQUIPMENT_SPEC spec = null;
                        spec = this.context.EQUIPMENT_SPEC.Include("EQUIPMENTFIELD").SingleOrDefault(i => i.EQUIPMENTID == equipmentId && i.EQUIPMENTFIELDID == fieldId);

                        int order = 0;
                        int.TryParse(changes["po_" + pair.Key].ToString(), out order);

                        if (spec == null && pair.Value.ToString() != "")
                        {
                            this.context.EQUIPMENT_SPEC.Add(new EQUIPMENT_SPEC
                            {
                                EQUIPMENTID = equipmentId,
                                EQUIPMENTFIELDID = fieldId,
                                SPECVALUE = pair.Value.ToString(),
                                ORDERBY = order,
                                CREATEDATE = DateTime.Now
                            });
                        }
                        else if (spec != null && pair.Value.ToString() == "")
                        {
                            this.context.EQUIPMENT_SPEC.Remove(spec);
                        }
                        else if (spec != null)
                        {
                            // The order is rewritten only together with a changed value; an order
                            // change alone is ignored.
                            if (spec.SPECVALUE != pair.Value.ToString())
                            {
                                spec.SPECVALUE = pair.Value.ToString();
                                spec.ORDERBY = order;
                                spec.UPDATEDATE = DateTime.Now;
                            }
                        }
                    }
                    // Keys "misc_N" address rows by MISCID instead of field id; they are processed
                    // in text order of the key, so "misc_10" comes before "misc_2".
                    foreach (var pair in changes.Where(i => i.Key.StartsWith("misc_")).OrderBy(i => i.Key))
                    {
                        int miscId = int.Parse(pair.Key.Replace("misc_", ""));
                        EQUIPMENT_SPEC spec = null;
                        spec = this.context.EQUIPMENT_SPEC.SingleOrDefault(i => i.EQUIPMENTID == equipmentId && i.MISCID == miscId);

                        int order = 0;
                        int.TryParse(changes["po_" + pair.Key].ToString(), out order);

                        if (spec == null && pair.Value.ToString() != "")
                        {
                            this.context.EQUIPMENT_SPEC.Add(new EQUIPMENT_SPEC
                            {
                                EQUIPMENTID = equipmentId,
                                MISCID = miscId,
                                SPECVALUE = pair.Value.ToString(),
                                ORDERBY = order,
                                CREATEDATE = DateTime.Now
                            });
                        }
                        else if (spec != null && pair.Value.ToString() == "")
                        {
                            this.context.EQUIPMENT_SPEC.Remove(spec);
                        }
                        else if (spec != null)
                        {
                            // Unlike the other passes, a misc row is also updated when only its
                            // order changed.
                            if (spec.SPECVALUE != pair.Value.ToString() || spec.ORDERBY != order)
                            {
                                spec.SPECVALUE = pair.Value.ToString();
                                spec.ORDERBY = order;
                                spec.UPDATEDATE = DateTime.Now;
                            }
                        }
                    }
                    // Saving here makes this unit's adds and removals visible to the reload below
                    // and to EDITEQUIPMENT.
                    this.context.SaveChanges();


                    // Each unit is queued for EDITEQUIPMENT with its stored sequence and the
                    // current user.
                    DB2Equipment eqp = new DB2Equipment { EquipmentID = equipmentId };

                    EQPTRAN trans = this.context.EQPTRANs.SingleOrDefault(i => i.EQUIPMENTID == equipmentId);
                    eqp.EquipSequence = int.Parse(trans.TRSEQ_.ToString());
                    eqp.EquipUser = AuthorizedUser.USERID.ToString();
                    equipments.Add(eqp);

                }
                ObjectParameter returnResult = new ObjectParameter("RETURNRSLT", typeof(char));
                // One EDITEQUIPMENT call covers every unit, and its result text is returned as is.
                context.EDITEQUIPMENT(Helper.ConvertToXML(equipments), returnResult);

                return Request.CreateResponse(HttpStatusCode.OK, new { result = returnResult.Value.ToString() });
            }
            catch (Exception ex)
            {
                // Exceptions are not logged here; they pass on to the Web API pipeline.
                throw ex;
            }


        }

        /// <summary>
        /// Reached over GET, but it goes through UpdateDescription, so each call runs UPDEQPDESCR
        /// before reading the description.
        /// </summary>
        [HttpGet]
        public string GetDescription(int CompanyId, int EquipmentId, bool IncludeQuotes = false)
        {
            return UpdateDescription(CompanyId, EquipmentId, IncludeQuotes);
        }

        /// <summary>
        /// Runs UPDEQPDESCR for the unit, then reads TRDESCR from EQPTRAN. With includeQuotes it
        /// appends quote, sale, notes and lot lines separated by "&lt;br /&gt;".
        /// </summary>
        private string UpdateDescription(int CompanyId, int EquipmentId, bool includeQuotes = false)
        {
            string Descr = "";
            // Assigns a new context to the controller, and callers such as Update and
            // GetResultItem2 keep using it after this returns.
            context = new EvreVia();
            ObjectParameter descriptionOutput = new ObjectParameter("EQDSC", typeof(char));
            context.UPDEQPDESCR(EquipmentId, descriptionOutput);

            // The description is read from the row after the procedure has run, not from the
            // procedure's output parameter.
            EQPTRAN eqpTrans = context.EQPTRANs.SingleOrDefault(i => i.EQUIPMENTID == EquipmentId);
            Descr = eqpTrans.TRDESCR;
            if (includeQuotes)
            {
                string type = context.EQPTYPEs.FirstOrDefault(t => t.TYPE == eqpTrans.TRTYPE)?.TYCODE;

                EQUIPMENTVIEW view = context.EQUIPMENTVIEWs.Where(x => x.EQUIPMENTID == EquipmentId).SingleOrDefault();
                Descr = Descr + "<br />Quotes: " + eqpTrans.TRLOWQ.ToString() + " - " + eqpTrans.TRHIQU.ToString();
                // With no view row, the null-conditional parts collapse to empty text, giving
                // "Sale Info: # - ,  - ".
                Descr = Descr + "<br />Sale Info: #" + view?.SASAL_ + " - " + view?.SACITY.Trim() + ", " + view?.SAST.Trim() + " - " + (view?.SASLDT != null ? view.SASLDT.Value.ToString("MM/dd/yyyy") : "");
                Descr = Descr + "<br />Notes: " + eqpTrans.TRNOTES;
                // A non-blank type code prefixes the lot: code "AB" with lot 12 gives "Lot#: AB -
                // 12", while a blank or missing code gives "Lot#: 12".
                Descr = Descr + "<br />Lot#: " + ((type != null && type.Trim() != "" && type != " ") ? type + " - " : "") + eqpTrans.TRLOT_;
            }

            return Descr;
        }

        /// <summary>
        /// Finds view rows whose sequence number TRSEQ_ equals the search term.
        /// </summary>
        [HttpGet]
        public IEnumerable<EQUIPMENTVIEW> QuickSearch(int companyId, string searchTerm)
        {
            try
            {
                decimal seq = 0;
                // A term that is not a number leaves seq at 0, so the search matches rows with
                // TRSEQ_ 0.
                decimal.TryParse(searchTerm, out seq);
                return this.context.EQUIPMENTVIEWs.Where(i => i.TRSEQ_ == seq).ToList();

            }
            catch (Exception ex)
            {
                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID);

                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                sw.Close();
                return null;
            };
        }

        /// <summary>
        /// Matches EQUIPMENTSEARCH rows of one type by buyer presence, a description substring and
        /// the criteria fields, then returns the matching EQUIPMENTVIEW rows.
        /// </summary>
        [HttpPost]
        public IEnumerable<EQUIPMENTVIEW> FuzzySearch(int companyId, string FilterBy, int trtype, bool sold, string searchTerm, JObject criteria)
        {

            // As in ViewSearch, the nested "criteria" value is parsed outside the try.
            JObject searchValues = JObject.Parse(criteria.GetValue("criteria").ToString());

            try
            {
                IQueryable<EQUIPMENTSEARCH> srchEqpTrans = this.context.EQUIPMENTSEARCHes.Where(c => c.TRTYPE == trtype);

                // Sold here means a buyer number above zero, while BuildSearchQuery decides sold
                // by price.
                if (sold)
                {
                    srchEqpTrans = srchEqpTrans.Where(c => c.TRBYR_ > 0);
                }
                else
                {
                    srchEqpTrans = srchEqpTrans.Where(c => c.TRBYR_ == 0);
                }

                // Both sides are upper-cased, so the substring match does not depend on letter
                // case.
                srchEqpTrans = srchEqpTrans.Where(c => c.TRDESCR.ToUpper().Contains(searchTerm.ToUpper()));

                // The same key resolution as BuildSearchQuery, but values are compared untrimmed,
                // and blank values are not widened to match null.
                foreach (var item in searchValues)
                {
                    PropertyInfo field = SearchField(item.Key);
                    if (item.Key == "TRYEAR") //numeric value
                    {
                        srchEqpTrans = srchEqpTrans.Where(field.Name + "=@0", item.Value.ToObject(field.PropertyType));
                    }
                    else
                    {
                        srchEqpTrans = srchEqpTrans.Where(field.Name + "=@0", item.Value.ToString());
                    }
                }

                // The ids are gathered first, and the view is then queried with an IN list built
                // from them.
                List<int> ids = srchEqpTrans.Select(e => e.EQUIPMENTID).ToList();

                return this.context.EQUIPMENTVIEWs.Where(e => ids.Contains(e.EQUIPMENTID)).ToList();
            }
            catch (Exception ex)
            {
                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID);
                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                sw.Close();
                sw.Dispose();
                return null;
            }


        }

        /// <summary>
        /// Copies the advanced search form into a Db2AdvancedSearchRecord, serializes it to XML and
        /// calls the OER0100 procedure with it, returning the rows it yields or an empty list on
        /// failure.
        /// </summary>
        [HttpPost]
        public IEnumerable<object> AdvancedSearch(int companyId, [FromBody] FormDataCollection formData)
        {
            Db2AdvancedSearchRecord record = new Db2AdvancedSearchRecord();
            decimal decimalValue;

            int intValue;
            // Numeric fields that are missing or fail to parse become 0.
            record.SrchEquipTypeID = int.TryParse(formData.Get("SearchTypeCode"), out intValue) ? intValue : 0;
            record.SrchEquipClassID = int.TryParse(formData.Get("SearchClass"), out intValue) ? intValue : 0;
            record.SrchKeyWord = formData.Get("SearchKeyword");
            record.SrchSold = formData.Get("SearchSold");
            record.SrchSalesRep = formData.Get("SearchSalesRep");
            record.SrchFromHorsepower = formData.Get("SearchFromHorsepower");
            record.SrchFromLength = formData.Get("SearchFromLength");
            record.SrchFromWidth = formData.Get("SearchFromWidth");
            record.SrchFromYear = formData.Get("SearchFromYear");
            record.SrchToHorsepower = formData.Get("SearchToHorsepower");
            record.SrchToLength = formData.Get("SearchToLength");
            record.SrchToWidth = formData.Get("SearchToWidth");
            record.SrchToYear = formData.Get("SearchToYear");
            record.SrchKeyword = formData.Get("SearchKeyword");
            record.SrchMake = formData.Get("SearchMake");
            record.SrchEngineMake = formData.Get("SearchEngineMake");
            record.SrchModel = formData.Get("SearchModel");
            record.SrchSleeper = formData.Get("SearchSleeper");
            record.SrchSubTypeCode = formData.Get("SearchSubTypeCode");
            record.SrchVin = formData.Get("SearchVin");
            record.SrchSuspension = formData.Get("SearchSuspension");
            record.SrchBuyerName = formData.Get("SearchBuyerName");
            record.SrchSellerName = formData.Get("SearchSellerName");
            record.SrchFromMileage = decimal.TryParse(formData.Get("SearchFromMileage"), out decimalValue) ? decimalValue : 0;
            record.SrchToMileage = decimal.TryParse(formData.Get("SearchToMileage"), out decimalValue) ? decimalValue : 0;
            record.SrchSaleNbr = int.TryParse(formData.Get("SearchSale"), out intValue) ? intValue : 0;
            record.SrchSaleState = formData.Get("SearchState");
            // A missing begin date becomes DateTime.MinValue and a missing end date
            // DateTime.MaxValue, so an open bound covers every date.
            DateTime date; record.SrchSoldFromDate = DateTime.TryParse(formData.Get("SearchBeginDate"), out date) ? DateTime.Parse(formData.Get("SearchBeginDate")) : DateTime.MinValue;
            record.SrchSoldtoDate = DateTime.TryParse(formData.Get("SearchEndDate"), out date) ? DateTime.Parse(formData.Get("SearchEndDate")) : DateTime.MaxValue;
            record.SrchPriceFrom = decimal.TryParse(formData.Get("SearchBeginPrice"), out decimalValue) ? decimalValue : 0;
            record.SrchPriceTo = decimal.TryParse(formData.Get("SearchEndPrice"), out decimalValue) ? decimalValue : 0;
            try
            {
                // Form keys such as "SearchHeader[TRMAKE]" become header entries named "TRMAKE",
                // and "SearchSpecs[12]" becomes spec 12; a spec index that is not an integer
                // throws into the catch.
                foreach (System.Collections.Generic.KeyValuePair<string, string> pair in formData)
                {
                    if (pair.Key.StartsWith("SearchHeader"))
                    {
                        record.Headers.Add(new EvviLin.Models.KeyValuePair<string, string>(pair.Key.Replace("SearchHeader[", "").TrimEnd(']'), pair.Value));
                    }
                    if (pair.Key.StartsWith("SearchSpecs"))
                    {
                        record.Specifications.Add(new EvviLin.Models.KeyValuePair<int, string>(int.Parse(pair.Key.Replace("SearchSpecs[", "").TrimEnd(']')), pair.Value));
                    }
                }
                var DbSchema = WebConfigurationManager.AppSettings["DbSchema"];
                // Single quotes in the XML are doubled so the whole document stays inside one SQL
                // string literal; the schema name comes from the DbSchema app setting.
                var queryParams = "call " + DbSchema + ".OER0100('" + Helper.ConvertToXML(record).Replace("'", "''") + "')";

                // Result columns are mapped by name onto AdvancedSearchResult.
                return this.context.Database.SqlQuery<AdvancedSearchResult>(queryParams).ToList();
            }
            catch (Exception ex)
            {
                StreamWriter sw = new StreamWriter(@"c:\temp\logs\error.txt", true);
                sw.WriteLine("User ID: " + AuthorizedUser.USERID);
                sw.WriteLine(DateTime.Now.ToString() + ": " + ex.ToString());
                if (ex.InnerException != null)
                {
                    sw.WriteLine(DateTime.Now.ToString() + ": " + ex.InnerException.ToString());
                }
                sw.Close();
                sw.Dispose();

                // The fallback is an empty list, so callers receive no rows rather than null.
                return new List<EQUIPMENTVIEW>();
            }
            
        }

        /// <summary>
        /// Open to anonymous callers: renders the Equipment report for the unit to PDF and returns
        /// the bytes with the MIME type reported by the renderer.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public HttpResponseMessage InfoReport(int CompanyId, int EquipmentId)
        {

            var instanceReport = new Reports.Equipment(CompanyId, EquipmentId);

            var reportProcessor = new Telerik.Reporting.Processing.ReportProcessor();
            // The third argument of RenderReport is null, so no extra device settings are passed.
            var result = reportProcessor.RenderReport("PDF", instanceReport, null);

            var response = new HttpResponseMessage(System.Net.HttpStatusCode.OK);
            response.Content = new ByteArrayContent(result.DocumentBytes);
            response.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(result.MimeType);

            return response;

        }

        /// <summary>
        /// Open to anonymous callers: returns the values the client needs for its edit dialog, read
        /// from the unit's EQPTRAN row.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public HttpResponseMessage getEditItemInfo(int CompanyId, int EquipmentId)
        {
            this.context = new EvreVia();

            // An unknown id gives null here, and building the result below then throws, since this
            // method has no catch.
            EQPTRAN equipment = this.context.EQPTRANs.FirstOrDefault(e => e.EQUIPMENTID == EquipmentId);

            // The contact fields are always sent as empty strings, while the ids come from the
            // EQPTRAN row.
            var editItemInfo = new
            {
                Type = equipment.TRTYPE,
                TypeClass = equipment.CLASSID,
                TypeClassDescription = equipment.TRCLAS,
                Id = EquipmentId,
                Sale = equipment.TRSAL_,
                Consignor = equipment.CONSIGNORID,
                ConsignorContact = "",
                Creditor = equipment.TRCRDN,
                CreditorContact = "",
                Buyer = equipment.BUYERCUSGTID,
                BuyerContact = ""
            };

            return Request.CreateResponse(HttpStatusCode.OK, editItemInfo);
        }
    }
}
