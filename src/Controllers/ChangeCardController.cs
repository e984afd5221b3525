/*
 * Serves two anonymous GET endpoints that select EQUIPMENTINFO rows for one sale whose TRSTAT is
 * null or blank, optionally narrowed to one TRTYPE and a TRLOT_ range. The first renders the
 * matching rows as a PDF attachment through a Telerik ReportProcessor. The second only counts the
 * same rows and answers 200 or 404, letting a caller check before requesting the PDF. Both parse
 * their query strings alike, turning unparsable input into zero.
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
    public class ChangeCardController : BaseController
    {
        [HttpGet]
        [AllowAnonymous]
        public HttpResponseMessage ChangeCardReport(string companyId, string saleNumber, string typeStart = "", string lotStart = "", string lotEnd = "", string reprint = "")
        {
            int SaleNumber = 0;
            decimal typeLow = 0.0M, lotLow = 0.0M, lotHigh = 0.0M;
            int companyNumber = 0;
            // A missing or non-integer companyId falls back to company 3; it is passed only to the
            // report, not used in the query.
            if (!int.TryParse(companyId, out companyNumber))
                companyNumber = 3;
            // Only "on" counts as reprint, compared after trimming and lowercasing, so " ON "
            // works while null, empty or any other value means off.
            Boolean reprintOn = reprint != null && reprint.Trim().ToLower() == "on";
            if (!decimal.TryParse(lotStart, out lotLow)) lotLow = 0.0M;
            if (!decimal.TryParse(lotEnd, out lotHigh)) lotHigh = 0.0M;
            if (!decimal.TryParse(typeStart, out typeLow)) typeLow = 0.0M;
            if (!int.TryParse(saleNumber, out SaleNumber)) SaleNumber = 0;
            // Keeps the lot range non-empty: lotStart "10" with lotEnd "5", or with lotEnd missing
            // (parsed as 0), both become the single lot 10..10.
            if (lotHigh < lotLow) lotHigh = lotLow;

            List<EQUIPMENTINFO> cds = null;

            // The type and lot filters apply only when typeStart parses above zero; otherwise lot
            // bounds are ignored and every blank-status row in the sale is taken.
            if (typeLow > 0)
            {
                cds = (from ei in context.EQUIPMENTINFOes
                       where ei.SASAL_ == SaleNumber && ei.TRTYPE == typeLow && ei.TRLOT_ >= lotLow && ei.TRLOT_ <= lotHigh
                       && (ei.TRSTAT == null || ei.TRSTAT.Trim() == "")
                       select ei).ToList();

            }
            else
            {
                cds = (from ei in context.EQUIPMENTINFOes
                       where ei.SASAL_ == SaleNumber
                       && (ei.TRSTAT == null || ei.TRSTAT.Trim() == "")
                       select ei).ToList();
            }
            var resp = new HttpResponseMessage();
            // An empty result skips rendering entirely and falls through to the 404 branch.
            if (cds != null && cds.Count > 0)
            {
                var r = new EvviLin.Reports.ChangeCard(companyNumber, cds, reprintOn);

                Telerik.Reporting.Processing.ReportProcessor reportProcessor = new Telerik.Reporting.Processing.ReportProcessor();
                Telerik.Reporting.Processing.RenderingResult result = reportProcessor.RenderReport("PDF", r, null);
                resp = new HttpResponseMessage(HttpStatusCode.OK);
                resp.Content = new ByteArrayContent(result.DocumentBytes);
                resp.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(result.MimeType);
                resp.Content.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("attachment");
                // The file name embeds the current local time, formatted by the server's current
                // culture.
                resp.Content.Headers.ContentDisposition.FileName = "ChangeCardReport" + DateTime.Now.ToString() + ".pdf";
            }
            else
            {
                resp = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
                resp.Content = new StringContent("No Changes Found");
            }
            return resp;
        }

        /// <summary>
        /// Applies the same parsing and filters as ChangeCardReport but skips companyId and
        /// reprint, which do not affect which rows match.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public HttpResponseMessage ChangeCardReportCheck(string companyId, string saleNumber, string typeStart = "", string lotStart = "", string lotEnd = "", string reprint = "")
        {
            int SaleNumber = 0;
            decimal typeLow = 0.0M, lotLow = 0.0M, lotHigh = 0.0M;
            if (!decimal.TryParse(lotStart, out lotLow)) lotLow = 0.0M;
            if (!decimal.TryParse(lotEnd, out lotHigh)) lotHigh = 0.0M;
            if (!decimal.TryParse(typeStart, out typeLow)) typeLow = 0.0M;
            if (!int.TryParse(saleNumber, out SaleNumber)) SaleNumber = 0;
            if (lotHigh < lotLow) lotHigh = lotLow;

            int foundCds = 0;

            // These two queries must stay in step with those in ChangeCardReport, or a 200 here
            // could be followed by a 404 from the report.
            if (typeLow > 0)
            {
                foundCds = (from ei in context.EQUIPMENTINFOes
                       where ei.SASAL_ == SaleNumber && ei.TRTYPE == typeLow && ei.TRLOT_ >= lotLow && ei.TRLOT_ <= lotHigh
                       && (ei.TRSTAT == null || ei.TRSTAT.Trim() == "")
                       select ei).Count();

            }
            else
            {
                foundCds = (from ei in context.EQUIPMENTINFOes
                       where ei.SASAL_ == SaleNumber
                       && (ei.TRSTAT == null || ei.TRSTAT.Trim() == "")
                       select ei).Count();
            }
            var resp = new HttpResponseMessage();
            // Returns a bare status with no body; only the code tells the caller whether any rows
            // matched.
            if (foundCds > 0)
            {
                resp = new HttpResponseMessage(System.Net.HttpStatusCode.OK);
            }
            else
            {
                resp = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
            }
            return resp;
        }
    }
}
