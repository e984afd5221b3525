/*
 * Builds a PDF report of the equipment in one or more queues. It gathers the queue, its list
 * columns and its equipment rows through the other controllers, then flattens each row to strings.
 * It applies the column filters and sort, which arrive as pipe-separated lists, and passes the
 * title, columns and rows to the view through ViewBag for rendering as a PDF. Column positions in
 * filter and sort refer to the order of the fields returned for the queues.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Results;
using System.Web.UI;
using EvviLin.Models;
using System.Linq.Dynamic.Core;
using Rotativa;
using System.Web.Mvc;
using System.Text;

namespace EvviLin.Controllers
{
    public class ReportsController : Controller
    {
        private EvreVia db;
        [System.Web.Mvc.HttpGet, System.Web.Mvc.AllowAnonymous]
        public ActionResult QueueReport(int CompanyId, [FromUri]int[] queueId, string sort, string filter, int userId, int sale = 0, bool allReps = true, string queueName = "Selected Queues")
        {
            db = new EvreVia();
            // A null filter becomes one empty entry, so f_split always has at least one element.
            var f_split = (filter ?? "").Split('|');


            // The report title comes only from the first id in queueId, so the array must hold at
            // least one id.
            var queue = new EquipmentQueuesController().GetAllQueues(CompanyId, sale, userId, allReps).Where(x => x.QUEUEID == queueId[0]).FirstOrDefault();
            // These columns fix the positions used by filter and sort below, and they are also the
            // fields the view shows.
            var queueField = new EquipmentFieldsController().ForListMulti(0, queueId, CompanyId).AsEnumerable();
            var equipmentRows = new EquipmentController().GetForQueueMulti(CompanyId, queueId, sale, allReps).AsEnumerable();
            // Each row becomes all strings so that any column can be filtered with Contains and
            // sorted by name through Dynamic LINQ. Null dates and numbers become empty strings.
            // Sorting therefore compares text, so "10" comes before "9".
            var equipment = equipmentRows.Select(e => new EquipmentViewStrings()
            {
                STATUSID = e.STATUSID.ToString(),
                STATUS = e.STATUS,
                ASSIGNEDUSERID = e.ASSIGNEDUSERID.ToString(),
                ENTEREDBYUSERID = e.ENTEREDBYUSERID.ToString(),
                ACTIVITYDATE = e.ACTIVITYDATE.ToShortDateString(),
                STATUSDATE = e.STATUSDATE,
                DUEDATE = e.DUEDATE == null ? "" : e.DUEDATE.Value.ToShortDateString(),
                SASAL_ = e.SASAL_ == null ? "" : e.SASAL_.Value.ToString(),
                SASLDT = e.SASLDT == null ? "" : e.SASLDT.Value.ToShortDateString(),
                SACITY = e.SACITY,
                SAST = e.SAST,
                QUEUEID = e.QUEUEID == null ? "" : e.QUEUEID.ToString(),
                CLASSID = e.CLASSID.ToString(),
                CLASS = e.CLASS,
                CLDESC = e.CLDESC,
                TYPEID = e.TYPEID == null ? "" : e.TYPEID.Value.ToString(),
                TYPE = e.TYPE.ToString(),
                TYDESC = e.TYDESC,
                EQUIPMENTID = e.EQUIPMENTID.ToString(),
                TRDPST = e.TRDPST,
                TRMAKE = e.TRMAKE,
                TRMODL = e.TRMODL,
                TRYEAR = e.TRYEAR.ToString(),
                TRDVID = e.TRDVID,
                TRSERL = e.TRSERL,
                TRCSGN = e.TRCSGN.ToString(),
                TRCNTC = e.TRCNTC.ToString(),
                TRCRDN = e.TRCRDN.ToString(),
                TRCRDC = e.TRCRDC.ToString(),
                TRBYR_ = e.TRBYR_.ToString(),
                TRBCNT = e.TRBCNT.ToString(),
                TRSLSM = e.TRSLSM,
                TRLOT_ = e.TRLOT_.ToString(),
                TRSEQ_ = e.TRSEQ_.ToString(),
                TRSTAT = e.TRSTAT,
                TRSRCH = e.TRSRCH,
                TRCUNT = e.TRCUNT,
                CONSIGNORNAME = e.CONSIGNORNAME,
                TRPRCE = e.TRPRCE.ToString(),
                TRODMT = e.TRODMT.ToString(),
                TREDMSG = e.TREDMSG,
                TREDFLG = e.TREDFLG,
                SUBTYPE = e.SUBTYPE,
                PHOTOS = e.PHOTOS.ToString(),
                COMMISSION = e.COMMISSION

            });
            if (!string.IsNullOrEmpty(filter))
            {
                // Entry i of the filter applies to column i of queueField, and empty entries are
                // skipped, so "|ABC" filters only the second column. Filters stack, so a kept row
                // must match every one of them.
                for (int i = 0; i < f_split.Length; i++)
                {
                    string f = f_split[i];
                    if (!string.IsNullOrEmpty(f))
                    {
                        // Field names are upper-cased and '#' becomes '_' to match the
                        // EquipmentViewStrings property names, so TRLOT# becomes TRLOT_.
                        string filterField = queueField.ElementAt(i).EQUIPMENTFIELD.ToUpper().Replace("#", "_");
                        string exp = string.Format("{0}.Contains(@0)", filterField);
                        // The search text is upper-cased before it is passed as parameter @0.
                        // Contains then compares it against the stored string as it is.
                        equipment = equipment.AsQueryable().Where(exp, f.ToUpper());

                    }
                }
            }

            if (!string.IsNullOrEmpty(sort))
            {
                var s_split = sort.Split('|');
                var orderBy = new StringBuilder();
                // Each entry is a column index with an optional leading minus for descending
                // order. For example, "2|-0" orders by column 2 ascending, then by column 0
                // descending.
                foreach (var so in s_split)
                {
                    int sortingId = 0;
                    // A failed parse leaves 0, so an unreadable entry sorts by the first column.
                    int.TryParse(so, out sortingId);
                    var v = queueField.ElementAt(Math.Abs(sortingId)).EQUIPMENTFIELD.ToUpper().Replace("#", "_");
                    // The direction is read from the text, not the number, because "-0" parses to
                    // 0 yet still means descending.
                    var so_type = so.StartsWith("-") ? "DESC" : "ASC";
                    orderBy.Append(string.Format("{0} {1},", v, so_type));

                }
                // The trailing comma is trimmed so Dynamic LINQ receives a list such as "TRMAKE
                // ASC,TRYEAR DESC".
                equipment = equipment.AsQueryable().OrderBy(orderBy.ToString().TrimEnd(','));
            }
            else
            {

                var orderBy = new StringBuilder();
                // Without an explicit sort, the columns that have a SORT value are used in order
                // of its absolute value. For example, SORT values 2 and -1 give the -1 column
                // descending first, then the 2 column ascending.
                foreach (var fcs in queueField.Where(x=>x.SORT!=null).OrderBy(x => Math.Abs(x.SORT ?? 0)))
                {
              
                    var v = fcs.EQUIPMENTFIELD.ToUpper().Replace("#", "_");
                    // Only a positive SORT means ascending. A SORT of zero falls to descending.
                    var so_type = fcs.SORT > 0 ? "ASC" : "DESC";
                    orderBy.Append(string.Format("{0} {1},", v, so_type));
                }

                // When no column has a SORT value, the rows keep the order the equipment query
                // produced.
                if (orderBy.Length > 0) equipment = equipment.AsQueryable().OrderBy(orderBy.ToString().TrimEnd(','));
            }
            ViewBag.QueueName = queue.QUEUE;
            ViewBag.QueueFields = queueField.ToList();
            
            // ToList runs the deferred filters and sorts here, before the view receives the rows.
            ViewBag.Equipment = equipment.ToList();
            // With no view name given, Rotativa renders the view named after this action and
            // converts it with wkhtmltopdf.
            var pdf = new Rotativa.ViewAsPdf();
            // These switches apply print-media styles and add a small footer, with the generation
            // date and time on the left and the page numbers on the right.
            pdf.CustomSwitches = "--print-media-type --footer-left \"Generated on [date] [time]\" --footer-right \" page [page] of [toPage] \" --footer-font-size \" 8 \"";
            return pdf;
        }


    }


    /// <summary>
    /// A flat, all-string copy of an equipment row. Its property names are what the filter and sort
    /// expressions refer to.
    /// </summary>
    public class EquipmentViewStrings
    {
        public string STATUSID { get; set; }
        public string STATUS { get; set; }
        public string ASSIGNEDUSERID { get; set; }
        public string ENTEREDBYUSERID { get; set; }
        public string ACTIVITYDATE { get; set; }
        public string STATUSDATE { get; set; }
        public string DUEDATE { get; set; }
        public string SASAL_ { get; set; }
        public string SASLDT { get; set; }
        public string SACITY { get; set; }
        public string SAST { get; set; }
        public string QUEUEID { get; set; }
        public string CLASSID { get; set; }
        public string CLASS { get; set; }
        public string CLDESC { get; set; }

        public string TYPEID { get; set; }
        public string TYPE { get; set; }
        public string TYDESC { get; set; }
        public string EQUIPMENTID { get; set; }
        public string TRDPST { get; set; }
        public string TRMAKE { get; set; }
        public string TRMODL { get; set; }
        public string TRYEAR { get; set; }
        public string TRDVID { get; set; }
        public string TRSERL { get; set; }
        public string TRCSGN { get; set; }
        public string TRCNTC { get; set; }
        public string TRCRDN { get; set; }
        public string TRCRDC { get; set; }
        public string TRBYR_ { get; set; }

        public string TRBCNT { get; set; }
        public string TRSLSM { get; set; }
        public string TRLOT_ { get; set; }
        public string TRSEQ_ { get; set; }
        public string TRSTAT { get; set; }
        public string TRSRCH { get; set; }
        public string TRCUNT { get; set; }
        public string CONSIGNORNAME { get; set; }
        public string TRPRCE { get; set; }
        public string TRODMT { get; set; }
        public string TREDMSG { get; set; }

        public string TREDFLG { get; set; }
        public string SUBTYPE { get; set; }
        public string PHOTOS { get; set; }
        public string COMMISSION { get; set; }

    }

}
