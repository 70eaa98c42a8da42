/*
 * Shows a filled report in a WinForms window. The constructor stores the value array and the
 * standard code. On Load, the form picks the embedded report definition by code, turns slots 1 to
 * count of the array into named parameters and renders the report.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Windows.Forms;

namespace Cellular_Beam
{
    public class ReportView : Form
    {
        string[] REPORTS;
        int CODE;
        /// <summary>
        /// reports is the array that setReport (code 2, EN 1993) or ReportAISC (codes 0 and 1)
        /// filled; slot i goes to ReportParameter{i}.
        /// </summary>
        public ReportView(string[] reports, int code)
        {
            InitializeComponent();
            REPORTS = reports;
            CODE = code;
        }

        private void ReportView_Load(object sender, EventArgs e)
        {
            // ReportEN.rdlc declares ReportParameter1 to 101 and ReportAISC.rdlc 1 to 114.
            int count;
            // Any code other than 2, not just 0 and 1, falls through to the AISC report.
            if (CODE == 2)
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "Cellular_Beam.ReportEN.rdlc";
                count = 101;
            }
            else
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "Cellular_Beam.ReportAISC.rdlc";
                count = 114;
            }
            ReportParameter[] p_Report = new ReportParameter[count];
            // Slot 0 of REPORTS is never read, so the array needs at least count + 1 entries: 102
            // for code 2 and 115 otherwise. A shorter array throws here.
            for (int i = 1; i <= count; i++)
            {
                p_Report[i - 1] = new ReportParameter("ReportParameter" + i, REPORTS[i]);
            }
            // The report shows the pictures that Analyse saved to C:\Cellularbeam\image_export.
            reportViewer1.LocalReport.EnableExternalImages = true;
            // Parameters must be set before RefreshReport, because that call renders the report
            // with them.
            reportViewer1.LocalReport.SetParameters(p_Report);
            this.reportViewer1.RefreshReport();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(884, 662);
            this.reportViewer1.TabIndex = 0;
            // 
            // ReportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 662);
            this.Controls.Add(this.reportViewer1);
            this.Name = "ReportView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report";
            this.Load += new System.EventHandler(this.ReportView_Load);
            this.ResumeLayout(false);
        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
    }
}
