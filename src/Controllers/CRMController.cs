/*
 * Builds an HTML detail page for one piece of equipment by loading a template file and replacing
 * its {placeholder} tokens with data from EvreVia. The data comes from the EQPTRANs row, its buyer
 * (EQPCUST), its consignor (EQPCHDR), photos from UploadFile.UploadFiles, an optional sale row,
 * spec rows and a description. Each lookup opens its own short-lived EvreVia context. Info drives
 * the whole path and calls GetDescription, which is also a GET endpoint of its own and hands off
 * to UpdateDescription. Any exception in Info becomes a 400 response carrying the exception
 * message.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using EvviLin.Models;

namespace EvviLin.Controllers
{
    public class CRMController : ApiController
    {
        [HttpGet]
        public HttpResponseMessage Info(int equipmentId)
        {
            try
            {
                EQPTRAN equipment;
                // Fixed company id passed to the photo lookup and to GetDescription; the equipment
                // query itself does not filter on it.
                int companyId = 3;
                using (var db = new EvreVia())
                {
                    // SingleOrDefault returns null when no row matches and throws if more than one
                    // does; a null here makes the first equipment dereference below throw, and the
                    // catch returns that as a 400.
                    equipment = db.EQPTRANs.SingleOrDefault(i => i.EQUIPMENTID == equipmentId);
                }

                using StreamReader sr = new StreamReader(System.Web.HttpContext.Current.Server.MapPath("~/Content/RCMInfo.htm"));
                string rtn = sr.ReadToEnd();

                // Trimming and HTML encoding keep padding and markup characters out of the page;
                // year 2015, make "Ford " and model "F150" give "2015 Ford F150".
                rtn = rtn.Replace("{title}", WebUtility.HtmlEncode($"{equipment.TRYEAR.ToString().Trim()} {equipment.TRMAKE.Trim()} {equipment.TRMODL.Trim()}"));
                rtn = rtn.Replace("{serialnumber}", WebUtility.HtmlEncode(equipment.TRSERL.Trim()));
                rtn = rtn.Replace("{itemid}", equipment.EQUIPMENTID.ToString());
                // Link back to the editor for this same equipment id, inserted unencoded because
                // it holds only a number.
                string edititem = $"/app/index.html?equipmentId={equipmentId.ToString()}";
                rtn = rtn.Replace("{edititem}", edititem);

                //buyer
                using (var db = new EvreVia())
                {
                    // The buyer is matched on TRBYR_, and FirstOrDefault takes a single row even
                    // when several share that id.
                    EQPCUST b = db.EQPCUSTs.FirstOrDefault(b => b.CUSTOMERID == equipment.TRBYR_);
                    if (b != null)
                    {
                        rtn = rtn.Replace("{buyerCompanyName}", WebUtility.HtmlEncode(b.CUNAME));
                        rtn = rtn.Replace("{buyerName}", WebUtility.HtmlEncode($"{b.CUFNAM} {b.CULNAM}"));
                        rtn = rtn.Replace("{buyerAddress}", WebUtility.HtmlEncode(b.CUMAD1));
                        rtn = rtn.Replace("{buyerCityStateZip}", WebUtility.HtmlEncode($"{b.CUMCTY}, {b.CUMSTA} {b.CUMZIP}"));
                        rtn = rtn.Replace("{buyerPhone}", WebUtility.HtmlEncode(b.CUPHN_.ToString()));
                    }
                    else
                    {
                        // Every buyer token is filled, even with empty text, so no raw {buyer...}
                        // placeholder is left in the page.
                        rtn = rtn.Replace("{buyerCompanyName}", "Buyer not found");
                        rtn = rtn.Replace("{buyerName}", $"");
                        rtn = rtn.Replace("{buyerAddress}", $"");
                        rtn = rtn.Replace("{buyerCityStateZip}", $"");
                        rtn = rtn.Replace("{buyerPhone}", $"");
                    }
                }

                //seller
                using (var db = new EvreVia())
                {
                    // The consignor is matched by comparing its EHCSGN with the equipment's
                    // TRCSGN.
                    EQPCHDR s = db.EQPCHDRs.FirstOrDefault(s => s.EHCSGN == equipment.TRCSGN);
                    if (s != null)
                    {
                        rtn = rtn.Replace("{consignorId}", s.CONSIGNORID.ToString());
                        rtn = rtn.Replace("{consignorName}", WebUtility.HtmlEncode(s.EHCNTC));
                        rtn = rtn.Replace("{consignorCompany}", WebUtility.HtmlEncode(s.EHNAME));
                        rtn = rtn.Replace("{consignorAddress}", WebUtility.HtmlEncode(s.EHADR1));
                        rtn = rtn.Replace("{consignorCityStateZip}", WebUtility.HtmlEncode($"{s.EHCITY}, {s.EHST} {s.EHZIPC}"));
                        rtn = rtn.Replace("{consignorPhone}", WebUtility.HtmlEncode(s.EHPHON.ToString()));
                        rtn = rtn.Replace("{consignorFax}", WebUtility.HtmlEncode(s.EHFAX_.ToString()));
                        rtn = rtn.Replace("{consignorPhoneOther}", WebUtility.HtmlEncode(s.EHOTPH.ToString()));
                    }
                    else
                    {

                        // The not-found message goes into the id slot and the other consignor
                        // tokens are blanked, as in the buyer branch.
                        rtn = rtn.Replace("{consignorId}", "Seller not found");
                        rtn = rtn.Replace("{consignorName}", "");
                        rtn = rtn.Replace("{consignorCompany}", "");
                        rtn = rtn.Replace("{consignorAddress}", "");
                        rtn = rtn.Replace("{consignorCityStateZip}", "");
                        rtn = rtn.Replace("{consignorPhone}", "");
                        rtn = rtn.Replace("{consignorFax}", "");
                        rtn = rtn.Replace("{consignorPhoneOther}", "");

                    }
                }

                //photos
                var photos = UploadFile.UploadFiles(companyId, equipment.CLASSID.Value, equipment.EQUIPMENTID, false);
                // The first photo becomes the large 420px main image whether or not it has a
                // thumbnail; the loop below then builds the thumbnail grid.
                if (photos.Count > 0)
                {
                    rtn = rtn.Replace("{mainphoto}", $"<img style='width:420px;height:auto;' src='{WebUtility.HtmlEncode(photos[0].PublicUrl)}' alt='{WebUtility.HtmlEncode(photos[0].FileName)}' />");
                    int ph = 0;
                    var phstr = "<tr>";
                    foreach (var p in photos)
                    {
                        // Only photos with a ThumbUrl are counted and placed, although the cell
                        // itself uses PublicThumbUrl.
                        if (!string.IsNullOrEmpty(p.ThumbUrl))
                        {
                            ph++;
                            phstr += $"<td><img style='width:100px;height:auto;' src='{WebUtility.HtmlEncode(p.PublicThumbUrl)}' alt='{WebUtility.HtmlEncode(p.FileName)}' /></td>";
                            // Every fourth thumbnail closes the row, and a new row opens only
                            // while ph is below the total photo count; with eight thumbnailed
                            // photos, rows close at 4 and 8 and no extra row opens.
                            if (ph % 4 == 0)
                            {
                                phstr += "</tr>";
                                if (ph < photos.Count)
                                    phstr += "<tr>";
                            }
                        }
                    }
                    rtn = rtn.Replace("{photos}", phstr);
                }
                else
                {
                    rtn = rtn.Replace("{mainphoto}", "");
                    // With no photos the grid still gets one row of four empty cells.
                    rtn = rtn.Replace("{photos}", "<tr><td></td><td></td><td></td><td></td></tr>");
                }

                var specifications = @"";
                specifications += $"<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Serial Number</td><td>{WebUtility.HtmlEncode(equipment.TRSERL.Trim())}</td></tr>";
                specifications += $"<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Year</td><td>{equipment.TRYEAR.ToString().Trim()}</td></tr>";
                specifications += $"<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Make</td><td>{WebUtility.HtmlEncode(equipment.TRMAKE.Trim())}</td></tr>";
                specifications += $"<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Model</td><td>{WebUtility.HtmlEncode(equipment.TRMODL.Trim())}</td></tr>";
                specifications += $"<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Odometer</td><td>{equipment.TRODMT.ToString()}</td></tr>";
                // Sale location and date rows are added only when TRSAL_ is positive; if no
                // EQPSALEs row matches, sale is null and the catch answers with a 400.
                if (equipment.TRSAL_ > 0)
                {
                    using (var db = new EvreVia())
                    {
                        var sale = db.EQPSALEs.SingleOrDefault(i => i.SASAL_ == equipment.TRSAL_);
                        specifications += $"<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Sale Location</td><td>{WebUtility.HtmlEncode($"{sale.SACITY}, {sale.SAST}")}</td></tr>";
                        specifications += $"<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Sale Date</td><td>{String.Format("{0:M/d/yyyy}", sale.SASLDT)}</td></tr>";
                    }
                }
                // {0:C} formats the price as currency using the current thread's culture.
                specifications += $"<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>Sale Price</td><td>{String.Format("{0:C}", equipment.TRPRCE)}</td></tr>";

                //specs
                using (var db = new EvreVia())
                {
                    // Include loads the related EQUIPMENTFIELD and SPEC rows with each spec, so
                    // the loop can read field names and descriptions.
                    foreach (var s in db.EQUIPMENT_SPEC.Include("EQUIPMENTFIELD").Include("SPEC").Where(i => i.EQUIPMENTID == equipmentId))
                    {
                        var value = "";
                        // Precedence is SPEC.DESCRIPTION, then OTHER, then SPECVALUE, else empty;
                        // with no SPECID, a blank OTHER and SPECVALUE "Diesel", the cell shows
                        // "Diesel".
                        if (s.SPECID.HasValue)
                        {
                            value = s.SPEC.DESCRIPTION;
                        }
                        else if (!String.IsNullOrWhiteSpace(s.OTHER))
                        {
                            value = s.OTHER;
                        }
                        else if (!String.IsNullOrWhiteSpace(s.SPECVALUE))
                        {
                            value = s.SPECVALUE;
                        }

                        // A spec with no field row gets an empty label instead of throwing.
                        var specname = s.EQUIPMENTFIELD != null ? s.EQUIPMENTFIELD.FIELDNAME : "";

                        specifications += $"<tr><td style='text-align:right; background-color: #cccccc; color: #ffffff'>{WebUtility.HtmlEncode(specname)}</td><td>{WebUtility.HtmlEncode(value)}</td></tr>";
                    }
                }
                // The fixed rows and the stored spec rows go into the page together in one
                // replace.
                rtn = rtn.Replace("{specifications}", specifications);

                //description
                rtn = rtn.Replace("{description}", WebUtility.HtmlEncode(GetDescription(companyId, equipmentId)));

                sr.Close();

                HttpResponseMessage message = new HttpResponseMessage();
                message.Content = new StringContent(rtn);
                // Setting text/html makes the response render as a page; StringContent otherwise
                // labels the content text/plain.
                message.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("text/html");

                return message;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing row or template file, returns 400 with only the
                // exception message as the body.
                return Request.CreateResponse(HttpStatusCode.BadRequest, ex.Message);
            }
        }
        [HttpGet]
        public string GetDescription(int CompanyId, int EquipmentId, bool IncludeQuotes = false)
        {
            // Web API exposes this as a GET action; Info calls it directly and leaves
            // IncludeQuotes false.
            return UpdateDescription(CompanyId, EquipmentId, IncludeQuotes);
        }

        private string UpdateDescription(int CompanyId, int EquipmentId, bool includeQuotes = false)
        {
            using (var db = new EvreVia())
            {
                var descriptionOutput = new System.Data.Entity.Core.Objects.ObjectParameter("EQDSC", typeof(char));
                // Runs the UPDEQPDESCR procedure for this equipment before the row is read, so rtn
                // holds TRDESCR as stored after the call.
                db.UPDEQPDESCR(EquipmentId, descriptionOutput);
                var eqpTrans = db.EQPTRANs.SingleOrDefault(i => i.EQUIPMENTID == EquipmentId);
                string rtn = eqpTrans.TRDESCR;

                if (includeQuotes){
                    // The ?. operator leaves typecode null when no EQPTYPEs row matches TRTYPE.
                    var typecode = db.EQPTYPEs.FirstOrDefault(t => t.TYPE == eqpTrans.TRTYPE)?.TYCODE;

                    EQUIPMENTVIEW equipmentView = db.EQUIPMENTVIEWs.Where(x => x.EQUIPMENTID == EquipmentId).SingleOrDefault();
                    rtn += $"<br />Quotes: {eqpTrans.TRLOWQ.ToString()} - {eqpTrans.TRHIQU.ToString()}";
                    // Null-conditional access lets a missing EQUIPMENTVIEW row produce empty sale
                    // parts instead of an exception.
                    rtn += $"<br />Sale Info: #{equipmentView?.SASAL_.ToString()} - {equipmentView?.SACITY.Trim()}, {equipmentView?.SAST.Trim() } - {(equipmentView?.SASLDT == null ? "" : equipmentView.SASLDT.Value.ToString("MM/dd/yyyy"))}";
                    // The type code prefixes the lot only when it is non-blank; code "AB" with lot
                    // 12 gives "AB - 12", and a blank code gives "12".
                    rtn += $"<br />Lot#: {((typecode != null && typecode.Trim() != "" && typecode != " ") ? typecode + " - " : "") + eqpTrans.TRLOT_.ToString()}";
                }

                return rtn;
            }
        }



    }
}
