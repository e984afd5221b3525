/*
 * Builds one printed card per recorded spec change for a chosen set of equipment, and marks each
 * change it uses as printed. When the reporting engine raises NeedDataSource, the handler loads
 * the changes, the fields flagged for change cards, and the equipment types through the EvreVia
 * context. It filters and rewrites each change into a Change row, merges a unit's engine changes
 * into one card, and joins the rows to their equipment and type so the lot header can be filled.
 * SetLabel picks each card's heading. The constructor must run first, since it sets the equipment
 * list, the reprint flag and the context that the handler reads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using EvviLin.Models;

namespace EvviLin.Reports
{
    /// <summary>
    /// Summary description for ChangeCard.
    /// </summary>
    public class ChangeCard : Telerik.Reporting.Report
    {
        /// <summary>
        /// Created in the constructor and kept for the report's life. The handler queries through
        /// it and later saves the PRINTED updates on the entities it loaded, so both steps must use
        /// this same context.
        /// </summary>
        private EvreVia db;

        private int _companyId;
        /// <summary>
        /// Supplies the IDs that select changes and the rows joined to each card. A change whose
        /// unit is not in this list gets no card.
        /// </summary>
        private List<EQUIPMENTINFO> _equipmentInfo;
        /// <summary>
        /// When false, changes whose PRINTED reads Y (trimmed, any case) are left off; when true,
        /// already printed changes are eligible again.
        /// </summary>
        private bool _reprint;

        private Telerik.Reporting.DetailSection detail;
        /// <summary>
        /// Lot header: "LOT#: ", then the type's TYCODE and a dash when TRTYPE is above 1, then
        /// TRLOT_. It has a fixed size and does not grow.
        /// </summary>
        private Telerik.Reporting.TextBox textBox18;
        private Telerik.Reporting.TextBox textBox1;
        /// <summary>
        /// Shows the final value at 60 pt; a conditional rule switches it to 99 pt when
        /// Change.LENGTH is greater than 6.
        /// </summary>
        public Telerik.Reporting.TextBox textBox2;

        /// <summary>
        /// One card's data: the heading, the final text shown large, and a length that drives the
        /// value box's font rule.
        /// </summary>
        class Change
        {
            public int EQUIPMENTID { get; set; }
            public string FIELDNAME { get; set; }
            public string ORIGINALSPECVALUE { get; set; }
            public string FINALSPECVALUE { get; set; }
            /// <summary>
            /// Set from the comma-trimmed raw final value before any yes/no rewrite, so it can
            /// differ from the length of the shown text. Example: "Y," gives 1 even when the card
            /// shows a long field name. Engine cards never set it and keep 0, so they always print
            /// at 60 pt.
            /// </summary>
            public int LENGTH { get; set; }
        }

        class ChangeListing
        {
            public Change change { get; set; }
            public EQUIPMENTINFO eqp { get; set; }
            public EQPTYPE type { get; set; }
        }

        public ChangeCard(int CompanyId, List<EQUIPMENTINFO> EquipmentInfo, bool Reprint)
        {
            // Hooks NeedDataSource, so the fields assigned below are read only later, when the
            // report is processed.
            InitializeComponent();

            _companyId = CompanyId;
            _equipmentInfo = EquipmentInfo;
            _reprint = Reprint;
            db = new EvreVia();
        }

        private void ChangeCard_NeedDataSource(object sender, EventArgs e)
        {
            // The sender is the processing instance; the data source is set on it rather than on
            // this definition.
            Telerik.Reporting.Processing.Report report = (Telerik.Reporting.Processing.Report)sender;
            List<Change> changeTable = new List<Change>();
            try
            {
                var equips = _equipmentInfo.Select(eq => eq.EQUIPMENTID).ToList();
                // Ordering by equipment keeps each unit's changes contiguous, and the engine merge
                // below relies on this to flush one card per unit.
                var changes = db.SPECCHANGEs.Where(i => equips.Contains(i.EQUIPMENTID)).OrderBy(i => i.EQUIPMENTID).ThenBy(i => i.EQUIPMENTFIELDID).ToList();
                // Only fields whose CHANGECARD is exactly "Y" qualify, and their CHANGELABEL
                // becomes the heading.
                var fields = db.EQUIPMENTFIELDs.Where(f => f.CHANGECARD == "Y").ToList();
                var types = db.EQPTYPEs.ToList();
                changes = changes.Distinct().ToList();
                Change engineChange = null;
                foreach (SPECCHANGE change in changes.ToList())
                {
                    // Reads as: skip when not reprinting and the change is already printed.
                    if (!(!_reprint && change.PRINTED.Trim().ToUpper() == "Y"))
                    {
                        // The comparison is exact, so "V8," against "V8" still counts as a change
                        // even though both print as "V8".
                        if (change.ORIGINALSPECVALUE != change.FINALSPECVALUE)
                        {
                            if (fields.Select(f => f.EQUIPMENTFIELDID).Contains(change.EQUIPMENTFIELDID) || change.FIELDNAME.Trim().ToUpper() == "NON-RUNNER" || change.FIELDNAME.Trim().ToUpper() == "TITLE INFORMATION" || change.FIELDNAME.Trim().ToUpper() == "ADDITIONAL INFORMATION")
                            {
                                

                                EQUIPMENTFIELD equipment = fields.FirstOrDefault(f => f.EQUIPMENTFIELDID == change.EQUIPMENTFIELDID);
                                string CHANGELABEL = (equipment == null ? "" : equipment.CHANGELABEL);
                                var tableChange = new Change();
                                tableChange.EQUIPMENTID = change.EQUIPMENTID;
                                tableChange.FIELDNAME = SetLabel(change, CHANGELABEL);
                                tableChange.ORIGINALSPECVALUE = change.ORIGINALSPECVALUE.TrimEnd(',');
                                tableChange.FINALSPECVALUE = change.FINALSPECVALUE.TrimEnd(',');
                                tableChange.LENGTH = tableChange.FINALSPECVALUE.Length;


                                // The three engine-related field names for one unit share a single
                                // card. Their values stack on separate lines in field-ID order
                                // instead of making one card each.
                                if (change.FIELDNAME.Trim().ToLower() == "engine" || change.FIELDNAME.Trim().ToLower() =="engine description" || change.FIELDNAME.Trim().ToLower() =="h.p.")
                                {
                                    string descValue = change.FINALSPECVALUE.TrimEnd(',').Trim();
                                    if(change.FIELDNAME.Trim().ToLower() =="h.p.")
                                    {
                                        // The suffix is added before the empty checks, so a
                                        // cleared H.P. value reads " H.P." and never takes the "NO
                                        // -" form.
                                        descValue = descValue + " H.P.";
                                    }
                                    // A new unit starts a new engine card. The previous unit's
                                    // card is added to the table only here or after the loop.
                                    if (engineChange == null || engineChange.EQUIPMENTID != change.EQUIPMENTID)
                                    {
                                        if (engineChange != null && engineChange.EQUIPMENTID != change.EQUIPMENTID)
                                        {
                                            changeTable.Add(engineChange);
                                        }

                                        EQUIPMENTFIELD engine = fields.FirstOrDefault(f => f.EQUIPMENTFIELDID == change.EQUIPMENTFIELDID);
                                        string CHANGELABELENG = (engine == null ? "" : engine.CHANGELABEL);
                                        engineChange = new Change();
                                        engineChange.EQUIPMENTID = change.EQUIPMENTID;
                                        engineChange.FIELDNAME = SetLabel(change,CHANGELABELENG);
                                        engineChange.ORIGINALSPECVALUE = change.ORIGINALSPECVALUE.TrimEnd(',');
                                        engineChange.FINALSPECVALUE = descValue;
                                        // Replaces the heading SetLabel just gave, so every engine
                                        // card is headed ENGINE CORRECTION.
                                        engineChange.FIELDNAME = "ENGINE CORRECTION";
                                        // A cleared value shows what was removed. Example:
                                        // original "V8," with an empty final gives "NO - V8".
                                        if(change.ORIGINALSPECVALUE.TrimEnd(',').Trim() != string.Empty && descValue == string.Empty)
                                        {
                                            engineChange.FINALSPECVALUE = "NO - " + change.ORIGINALSPECVALUE.TrimEnd(',').Trim();
                                        }
                                        
                                    }
                                    else
                                    {
                                        if(change.ORIGINALSPECVALUE.TrimEnd(',').Trim() != string.Empty && descValue == string.Empty)
                                        {
                                            // Further engine fields of the same unit each add a
                                            // line to the existing card.
                                            engineChange.FINALSPECVALUE = engineChange.FINALSPECVALUE + Environment.NewLine + "NO - "+ change.ORIGINALSPECVALUE.TrimEnd(',').Trim();
                                        }
                                        else
                                        {
                                            engineChange.FINALSPECVALUE = engineChange.FINALSPECVALUE + Environment.NewLine + descValue;
                                        }
                                    }
                                }
                                else
                                {
                                    // Yes-like values print the raw field name itself; a field
                                    // "Air" set to "y" prints "Air".
                                    if(change.FINALSPECVALUE.TrimEnd(',').Trim().ToLower() == "yes" || change.FINALSPECVALUE.TrimEnd(',').Trim().ToLower() =="true" || change.FINALSPECVALUE.TrimEnd(',').Trim().ToLower() =="y")
                                    {
                                        tableChange.FINALSPECVALUE = change.FIELDNAME;
                                    }
                                    if(change.FINALSPECVALUE.TrimEnd(',').Trim().ToLower() == "no" || change.FINALSPECVALUE.TrimEnd(',').Trim().ToLower() =="false" || change.FINALSPECVALUE.TrimEnd(',').Trim().ToLower() =="n")
                                    {
                                        // A field named "new" (any case) set to no prints "NOT "
                                        // plus the field name in its own casing. Any other field
                                        // prints "NO - " plus the name.
                                        if(change.FIELDNAME.Trim().ToLower() =="new")
                                        {
                                            tableChange.FINALSPECVALUE = "NOT "+ change.FIELDNAME;
                                        }
                                        else
                                        {
                                            tableChange.FINALSPECVALUE = "NO - " + change.FIELDNAME;
                                        }
                                        
                                    }
                                    // Runs after the yes/no checks, so a cleared value overrides
                                    // them and shows "NO - " with the old value, trailing commas
                                    // removed.
                                    if (change.ORIGINALSPECVALUE.TrimEnd(',').Trim() != string.Empty && change.FINALSPECVALUE.TrimEnd(',').Trim() == string.Empty)
                                    {
                                        tableChange.FINALSPECVALUE = "NO - " + change.ORIGINALSPECVALUE.TrimEnd(',');
                                    }
                                    // Tests the heading, not the raw field name. SetLabel only
                                    // returns text equal to h.p. when the field's CHANGELABEL
                                    // reads that, so only then is the suffix added.
                                    if (tableChange.FIELDNAME.Trim().ToLower() =="h.p.")
                                    {
                                        tableChange.FINALSPECVALUE = tableChange.FINALSPECVALUE + " H.P.";
                                    }
                                    changeTable.Add(tableChange);
                                }
                                // Marks the tracked entity in memory, engine changes included;
                                // nothing is stored until SaveChanges below.
                                if (change.PRINTED.Trim().ToLower() != "y")
                                {
                                    change.PRINTED = "Y";
                                }
                            }
                        }
                    }
                }
                // The last unit's engine card is never flushed inside the loop, so it is added
                // here.
                if(engineChange != null)
                {
                    changeTable.Add(engineChange);
                }
                // Both joins are inner, so a row whose unit or type has no match is dropped.
                // Equipment entries repeated in the input list yield repeated rows.
                var query = changeTable.Join(_equipmentInfo,
                                              s => s.EQUIPMENTID,
                                              ei => ei.EQUIPMENTID,
                                              (s, ei) => new { change = s, eqp = ei })
                                        .Join(types,
                                              i => i.eqp.TRTYPE,
                                              t => (decimal)t.TYPEID,
                                              (i, t) => new { Change = i.change, EQUIPMENTINFO = i.eqp, EQPTYPE = t });

                // Distinct compares the member objects, so it removes rows repeated through
                // duplicate equipment entries. The ordering is stable, so a lot's cards keep their
                // table order.
                report.DataSource = query.Distinct().OrderBy(f => f.EQUIPMENTINFO.TRTYPE).ThenBy(g => g.EQUIPMENTINFO.TRLOT_).ToList();
                // Saved only after the data source is built, so a failure above leaves every
                // PRINTED flag unsaved and the changes print again.
                db.SaveChanges();
            }
            catch (InvalidOperationException)
            {
                // Only InvalidOperationException is caught. It becomes a plain Exception with a
                // fixed message and no inner exception; other exceptions pass through unchanged.
                throw new Exception("An error occurred while preparing the document.");
            }
        }

        /// <summary>
        /// Returns the field's nonblank CHANGELABEL if one is given. Otherwise it falls back to
        /// rules based on the field ID and the field name, and returns an empty string when none
        /// match.
        /// </summary>
        private string SetLabel(SPECCHANGE change, string CHANGELABEL)
        {
            if (CHANGELABEL != null && CHANGELABEL.Trim() != "")
            {
                return CHANGELABEL;
            }
            string returnValue = "";
            // All four ID lists lead to the same heading, the field name plus " CORRECTION". The
            // lists are rebuilt on every call.
            List<Int32> engines = CreateList(227, 228, 230, 231, 232, 233, 235, 236, 239, 242, 137, 201, 148, 149, 150, 154, 155, 165, 171, 175, 80, 81, 656, 657, 692, 664, 665, 668, 669, 670, 671, 672, 674, 675, 676, 683, 684, 685, 687, 688, 689, 70, 5, 6, 71, 8, 728, 35, 36, 37, 40, 725, 54, 60, 61, 62, 65, 452, 534, 535, 536, 537, 539, 540, 541, 543, 545, 546, 542, 548, 549, 551, 552, 553, 557, 558, 559, 561, 651, 610, 611, 700, 652, 621, 622, 623, 626, 627, 628, 638, 702, 644, 734, 695, 696, 697, 698, 699, 704, 705, 648, 272, 273, 278, 275, 276, 277, 279, 280, 282, 283, 285, 286, 287, 289, 290, 293, 294, 295, 296, 297, 299, 86, 87, 89, 90, 91, 92, 93, 95, 96, 99, 100, 103, 247, 248, 250, 251, 252, 270, 253, 255, 256, 257, 259, 260, 261, 262, 263, 266, 108, 109, 112, 113, 115, 116, 117, 123, 124, 125, 126, 127, 129, 304, 305, 306, 308, 309, 310, 312, 314, 315, 311, 317, 318, 320, 321, 322, 323, 324, 325, 327, 329, 203, 204, 206, 207, 208, 210, 211, 212, 213, 216, 217, 218, 219, 222, 432, 433, 434, 436, 437, 438, 439, 441, 442, 444, 445, 447, 448, 449, 453, 454, 455, 456, 457, 459, 461, 565, 694, 576, 577, 581, 582, 583, 586, 593, 599, 600, 603, 367, 368, 370, 371, 372, 374, 375, 376, 377, 378, 379, 381, 382, 383, 385, 386, 390, 391, 392, 724, 394, 399, 400, 402, 403, 404, 1000, 1002, 406, 407, 410, 411, 412, 413, 1003, 409, 414, 1004, 1005, 416, 1008, 421, 1009, 423, 1010, 489, 490, 531, 533, 492, 727, 500, 501, 502, 505, 730, 506, 507, 726, 517, 522, 523, 524, 527, 333, 334, 336, 337, 338, 340, 341, 342, 343, 344, 345, 347, 349, 351, 352, 353, 354, 356, 357, 358, 359, 360, 723, 362);
            List<Int32> nrs = CreateList(141, 142, 143, 659, 660, 661, 9, 28, 29, 614, 615, 616, 569, 570, 571, 493, 494, 495);
            List<Int32> cd = CreateList(241, 151, 82, 673, 38, 560, 624, 298, 102, 265, 128, 326, 221, 458, 579, 393, 425, 503, 361);
            List<Int32> aw = CreateList(146, 663, 33, 619, 701, 574, 498);
            // The ID lists are checked before the name tests, so an ID found in any list wins over
            // the special names below.
            if (engines.Contains(change.EQUIPMENTFIELDID))
            {
                returnValue = change.FIELDNAME + " CORRECTION";
            }
            else if(nrs.Contains(change.EQUIPMENTFIELDID))
            {
                returnValue = change.FIELDNAME + " CORRECTION";
            }
            else if (cd.Contains(change.EQUIPMENTFIELDID))
            {
                returnValue = change.FIELDNAME + " CORRECTION";
            }
            else if (aw.Contains(change.EQUIPMENTFIELDID))
            {
                returnValue = change.FIELDNAME + " CORRECTION";
            }
            else if (change.FIELDNAME.Trim().ToUpper() == "NON-RUNNER")
            {
                // An empty heading leaves the card's heading box blank.
                returnValue = "";
            }
            else if (change.FIELDNAME.Trim().ToUpper() == "ADDITIONAL INFORMATION")
            {
                // Additional information cards get a fixed heading, whatever the field's name
                // casing.
                returnValue = "ADDITIONAL INFO:";
            }
            else if (change.FIELDNAME.Trim().ToUpper() == "TITLE INFORMATION")
            {
                returnValue = "";
            }
            return returnValue;
        }
        private List<T> CreateList<T>(params T[] values)
        {
            return new List<T>(values);
        }
        /// <summary>
        /// Returns the designed height of the value box, 3.4 in. The box can grow, so this is not
        /// its rendered height.
        /// </summary>
        public Unit getTextBoxHeight()
        { 
            return textBox2.Height;
        }

        /// <summary>
        /// Each detail section is one card, 4.8 in high, and breaks the page after it: one card per
        /// Letter page with 0.5 in margins.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.Drawing.FormattingRule formattingRule1 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.detail = new Telerik.Reporting.DetailSection();
            this.textBox18 = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(4.8000006675720215D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox18,
            this.textBox1,
            this.textBox2});
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.After;
            // 
            // textBox18
            // 
            this.textBox18.CanGrow = false;
            this.textBox18.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.3000001907348633D), Telerik.Reporting.Drawing.Unit.Inch(0.09999998658895493D));
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.099999904632568D), Telerik.Reporting.Drawing.Unit.Inch(0.599921464920044D));
            this.textBox18.Style.Font.Bold = true;
            this.textBox18.Style.Font.Name = "Calibri";
            this.textBox18.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(38D);
            this.textBox18.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox18.Value = "=\"LOT#: \" + \r\nIIf(Fields.EQUIPMENTINFO.TRTYPE > 1, Fields.EQPTYPE.TYCODE + \"-\",\"\") + \r\nFields.EQUIPMENTINFO.TRLOT_";
            // 
            // textBox1
            // 
            this.textBox1.CanGrow = true;
            this.textBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.25D), Telerik.Reporting.Drawing.Unit.Inch(0.699999988079071D));
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7D), Telerik.Reporting.Drawing.Unit.Inch(0.699999988079071D));
            this.textBox1.Style.Font.Bold = true;
            this.textBox1.Style.Font.Name = "Calibri";
            this.textBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(40D);
            this.textBox1.Style.Font.Underline = true;
            this.textBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.TextWrap = true;
            this.textBox1.Value = "=Fields.Change.FIELDNAME.toUpper()";
            // 
            // textBox2
            // 
            this.textBox2.CanGrow = true;
            formattingRule1.Filters.Add(new Telerik.Reporting.Filter("= Fields.Change.LENGTH", Telerik.Reporting.FilterOperator.GreaterThan, "=6"));
            formattingRule1.StopIfTrue = true;
            formattingRule1.Style.Font.Bold = true;
            formattingRule1.Style.Font.Italic = true;
            formattingRule1.Style.Font.Name = "Calibri";
            formattingRule1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(99D);
            this.textBox2.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1});
            this.textBox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.25D), Telerik.Reporting.Drawing.Unit.Inch(1.399999976158142D));
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7D), Telerik.Reporting.Drawing.Unit.Inch(3.4000000953674316D));
            this.textBox2.Style.Font.Bold = true;
            this.textBox2.Style.Font.Italic = true;
            this.textBox2.Style.Font.Name = "Calibri";
            this.textBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(60D);
            this.textBox2.Style.Font.Underline = false;
            this.textBox2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.textBox2.Value = "=Fields.Change.FINALSPECVALUE";
            // 
            // ChangeCard
            // 
            this.DataSource = null;
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "ChangeCard";
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.5D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            this.Style.BackgroundColor = System.Drawing.Color.White;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(7.499960422515869D);
            this.NeedDataSource += new System.EventHandler(this.ChangeCard_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
