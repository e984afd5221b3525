/*
 * Telerik report whose NeedDataSource handler loads the EQUIPMENTINFO rows for the stored
 * equipment id. It shows TRDESCR in a single detail text box.
 */
using System;
using System.Linq;
using EvviLin.Models;

namespace EvviLin.Reports
{
    /// <summary>
    /// Info report of one piece of equipment: its EQUIPMENTINFO row.
    /// </summary>
    public class Equipment : Telerik.Reporting.Report
    {
        private int _companyId;
        private int _equipmentId;

        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox textBox1;

        public Equipment(int CompanyId, int EquipmentId)
        {
            InitializeComponent();

            _companyId = CompanyId;
            _equipmentId = EquipmentId;
        }

        private void Equipment_NeedDataSource(object sender, EventArgs e)
        {
            Telerik.Reporting.Processing.Report report = (Telerik.Reporting.Processing.Report)sender;
            using (EvreVia db = new EvreVia())
            {
                // ToList runs the query before the context is disposed. The report then renders
                // one detail row per result.
                report.DataSource = db.EQUIPMENTINFOes.Where(i => i.EQUIPMENTID == _equipmentId).ToList();
            }
        }

        private void InitializeComponent()
        {
            this.detail = new Telerik.Reporting.DetailSection();
            this.textBox1 = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox1});
            this.detail.Name = "detail";
            this.textBox1.Name = "textBox1";
            this.textBox1.Value = "=Fields.TRDESCR";
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail});
            this.Name = "Equipment";
            this.NeedDataSource += new System.EventHandler(this.Equipment_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
