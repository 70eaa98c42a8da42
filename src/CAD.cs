/*
 * Shows two report pages built from one string array in a ReportViewer form, and writes them out
 * as PDF. When the form loads, SavePDFALL fills each report's parameters from fixed array indexes
 * and renders it through ExportPDF to CAD1.pdf and CAD2.pdf in a fixed folder. MergePDFs then
 * joins those two files into CADALL.pdf. The Page field, started from textBox1, is the state the
 * Back and Next handlers step between 1 and 2, reloading the matching report definition and
 * parameters into the viewer each time. Save To PDF merges the two rendered files into a file the
 * user picks, and Print sends CADALL.pdf to a chosen printer, so both depend on the load step
 * having run first.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.IO;

namespace Cellular_Beam
{
    /// <summary>
    /// Form with one ReportViewer and a small toolbar. The viewer is shared by rendering and
    /// display, so whichever method last set its report and parameters decides what it holds.
    /// </summary>
    public class CAD : Form
    {
        /// <summary>
        /// Values for the report parameters. The indexes read are 1–21, 23–32 and 35–44, so the
        /// array needs at least 45 elements or building the parameters throws
        /// IndexOutOfRangeException. Index 23 feeds the last parameter of both reports.
        /// </summary>
        string[] CADINFORM;
        /// <summary>
        /// InitializeComponent runs first so the controls exist before anything uses them. Only the
        /// array reference is kept, so later changes to the caller's array show up in the next
        /// rendering. No report is rendered here; that waits for the Load event.
        /// </summary>
        public CAD(string[] cad)
        {
            InitializeComponent();
            CADINFORM = cad;
        }
        /// <summary>
        /// Page currently shown. It starts at 0 and is set from textBox1 in CAD_Load, then only
        /// changed by the Back and Next handlers; edits typed into textBox1 later are never read
        /// back.
        /// </summary>
        int Page = 0;

        /// <summary>
        /// Opens the file with PdfReader only to count its pages.
        /// </summary>
        private int page_out_page(string file)
        {
            // The count comes from the page tree that PdfReader reads, so pages kept in
            // compressed object streams count too. A file with two pages returns 2, and that
            // count sets how many pages are copied from it.
            PdfReader reader = new PdfReader(file);
            int pages = reader.NumberOfPages;
            reader.Close();
            return pages;
        }

        /// <summary>
        /// Concatenates the pages of each input file, in array order, into a new PDF at Path. Each
        /// input is opened twice, once to count pages and once to import them.
        /// </summary>
        public void MergePDFs(string[] lstFiles, string Path)
        {
            PdfReader reader = null;
            Document doc = null;
            PdfCopy pdfCpy = null;
            PdfImportedPage page;

            doc = new Document();
            // FileMode.Create overwrites an existing file, but the folder must already exist or
            // the FileStream constructor throws DirectoryNotFoundException.
            FileStream output = new FileStream(Path, FileMode.Create);
            // The PdfCopy writer is attached to the document before doc.Open, as iText requires,
            // so pages added afterwards go to this stream.
            pdfCpy = new PdfCopy(doc,
            output);
            doc.Open();

            try
            {
                for (int i = 0; i < lstFiles.Length; i++)
                {
                    // The page count sets the upper bound of the 1-based import loop below. It has
                    // to agree with the page count PdfReader sees, or GetImportedPage is asked for
                    // a page number outside the file.
                    int pageOfFile = page_out_page(lstFiles[i]);

                    reader = new PdfReader(lstFiles[i]);

                    for (int j = 1; j <= pageOfFile; j++)
                    {
                        // Pages are appended in the order imported, so with the list from CAD_Load
                        // every page of CAD1.pdf comes before every page of CAD2.pdf.
                        page = pdfCpy.GetImportedPage(reader, j);
                        pdfCpy.AddPage(page);
                    }
                    // The reader is closed before the next file's reader is opened, so at most one
                    // input is held open by this loop at a time.
                    reader.Close();
                }
                // Closing the document writes the finished PDF. It is reached only when every page
                // was copied without an exception.
                doc.Close();
            }
            catch (Exception exc)
            {
                // A failed merge releases the input being read.
                if (reader != null) reader.Close();
                throw exc;
            }
            finally
            {
                // Closing the document only flushes the output stream, so the stream is closed
                // here, and the file can be written again, whether or not the merge worked.
                output.Close();
            }
        }
        /// <summary>
        /// Renders whatever report and parameters the viewer currently holds, so parameters must be
        /// set before this call. The null deviceInfo leaves PDF options at their defaults. Render
        /// returns the whole document as one byte array, which FileMode.Create writes over any
        /// existing file. The other out values are not used.
        /// </summary>
        private void ExportPDF(ReportViewer ReportThis, string PDFPath)
        {
            string deviceInfo = null;
            string mimeType, encoding, extension;
            Warning[] warnings;
            string[] streams;

            byte[] bytes = ReportThis.LocalReport.Render("PDF", deviceInfo, out mimeType, out encoding, out extension, out streams, out warnings);
            using (FileStream fs = new FileStream(PDFPath, FileMode.Create))
            {
                fs.Write(bytes, 0, bytes.Length);
            }
        }
        /// <summary>
        /// Renders both reports to disk one after the other, reusing the viewer's LocalReport. It
        /// leaves the viewer holding the second report and its parameters, which is why CAD_Load
        /// has to reload the first one afterwards.
        /// </summary>
        private void SavePDFALL()
        {
            // The report definition is switched before SetParameters, since parameters are matched
            // by name against the definition currently loaded.
            reportViewer1.LocalReport.ReportEmbeddedResource = "Cellular_Beam.ReportCAD1.rdlc";
            ReportParameter[] p_CAD1 = new ReportParameter[19];
            p_CAD1[0] = new ReportParameter("ReportParameter1", CADINFORM[1]);
            p_CAD1[1] = new ReportParameter("ReportParameter2", CADINFORM[2]);
            p_CAD1[2] = new ReportParameter("ReportParameter3", CADINFORM[3]);
            p_CAD1[3] = new ReportParameter("ReportParameter4", CADINFORM[4]);
            p_CAD1[4] = new ReportParameter("ReportParameter5", CADINFORM[5]);
            p_CAD1[5] = new ReportParameter("ReportParameter6", CADINFORM[6]);
            p_CAD1[6] = new ReportParameter("ReportParameter7", CADINFORM[7]);
            p_CAD1[7] = new ReportParameter("ReportParameter8", CADINFORM[8]);
            p_CAD1[8] = new ReportParameter("ReportParameter9", CADINFORM[9]);
            p_CAD1[9] = new ReportParameter("ReportParameter10", CADINFORM[10]);
            p_CAD1[10] = new ReportParameter("ReportParameter11", CADINFORM[11]);
            p_CAD1[11] = new ReportParameter("ReportParameter12", CADINFORM[12]);
            p_CAD1[12] = new ReportParameter("ReportParameter13", CADINFORM[13]);
            p_CAD1[13] = new ReportParameter("ReportParameter14", CADINFORM[14]);
            p_CAD1[14] = new ReportParameter("ReportParameter15", CADINFORM[15]);
            p_CAD1[15] = new ReportParameter("ReportParameter16", CADINFORM[16]);
            p_CAD1[16] = new ReportParameter("ReportParameter17", CADINFORM[17]);
            p_CAD1[17] = new ReportParameter("ReportParameter18", CADINFORM[18]);
            // The last parameter of the first report comes from index 23, not 19. Indexes 19 to 21
            // are used by the second report.
            p_CAD1[18] = new ReportParameter("ReportParameter19", CADINFORM[23]);
            reportViewer1.LocalReport.SetParameters(p_CAD1);
            ExportPDF(reportViewer1, @"C:\Cellularbeam\save_pdf\CAD1.pdf");

            reportViewer1.LocalReport.ReportEmbeddedResource = "Cellular_Beam.ReportCAD2.rdlc";
            ReportParameter[] p_CAD2 = new ReportParameter[24];
            p_CAD2[0] = new ReportParameter("ReportParameter1", CADINFORM[19]);
            p_CAD2[1] = new ReportParameter("ReportParameter2", CADINFORM[20]);
            p_CAD2[2] = new ReportParameter("ReportParameter3", CADINFORM[21]);
            // This parameter is a fixed value rather than an array element. Array indexes 22, 33
            // and 34 are never read anywhere in this form.
            p_CAD2[3] = new ReportParameter("ReportParameter4", "");
            p_CAD2[4] = new ReportParameter("ReportParameter5", CADINFORM[35]);
            p_CAD2[5] = new ReportParameter("ReportParameter6", CADINFORM[36]);
            p_CAD2[6] = new ReportParameter("ReportParameter7", CADINFORM[37]);
            p_CAD2[7] = new ReportParameter("ReportParameter8", CADINFORM[38]);
            p_CAD2[8] = new ReportParameter("ReportParameter9", CADINFORM[39]);
            p_CAD2[9] = new ReportParameter("ReportParameter10", CADINFORM[40]);
            p_CAD2[10] = new ReportParameter("ReportParameter11", CADINFORM[41]);
            p_CAD2[11] = new ReportParameter("ReportParameter12", CADINFORM[42]);
            p_CAD2[12] = new ReportParameter("ReportParameter13", CADINFORM[43]);
            p_CAD2[13] = new ReportParameter("ReportParameter14", CADINFORM[44]);
            // Parameters 5 to 14 above take indexes 35 to 44, and parameters 15 to 23 here take 24
            // to 32. The mapping is not in index order, so each position must match what the
            // report expects for that parameter name.
            p_CAD2[14] = new ReportParameter("ReportParameter15", CADINFORM[24]);
            p_CAD2[15] = new ReportParameter("ReportParameter16", CADINFORM[25]);
            p_CAD2[16] = new ReportParameter("ReportParameter17", CADINFORM[26]);
            p_CAD2[17] = new ReportParameter("ReportParameter18", CADINFORM[27]);
            p_CAD2[18] = new ReportParameter("ReportParameter19", CADINFORM[28]);
            p_CAD2[19] = new ReportParameter("ReportParameter20", CADINFORM[29]);
            p_CAD2[20] = new ReportParameter("ReportParameter21", CADINFORM[30]);
            p_CAD2[21] = new ReportParameter("ReportParameter22", CADINFORM[31]);
            p_CAD2[22] = new ReportParameter("ReportParameter23", CADINFORM[32]);
            p_CAD2[23] = new ReportParameter("ReportParameter24", CADINFORM[23]);
            reportViewer1.LocalReport.SetParameters(p_CAD2);
            ExportPDF(reportViewer1, @"C:\Cellularbeam\save_pdf\CAD2.pdf");
        }
        /// <summary>
        /// The order matters. SavePDFALL writes CAD1.pdf and CAD2.pdf, the merge reads them, and
        /// only then is the page shown. Print later relies on the CADALL.pdf made here.
        /// </summary>
        private void CAD_Load(object sender, EventArgs e)
        {
            SavePDFALL();
            string pdfPath = @"C:\\Cellularbeam\\save_pdf\\CADALL.pdf";
            string[] list = { @"C:\\Cellularbeam\\save_pdf\\CAD1.pdf", @"C:\\Cellularbeam\\save_pdf\\CAD2.pdf" };
            MergePDFs(list, pdfPath);

            // textBox1 starts as "1" from InitializeComponent, so Page is 1 on a normal load. Text
            // that is not an integer would make Convert.ToInt32 throw FormatException.
            Page = Convert.ToInt32(textBox1.Text);
            if (Page == 1)
            {
                // The report is reset to the first definition because SavePDFALL left the viewer
                // on the second. If Page were not 1, the viewer would keep the second report and
                // no refresh would happen here.
                reportViewer1.LocalReport.ReportEmbeddedResource = "Cellular_Beam.ReportCAD1.rdlc";
                ReportParameter[] p_CAD1 = new ReportParameter[19];
                p_CAD1[0] = new ReportParameter("ReportParameter1", CADINFORM[1]);
                p_CAD1[1] = new ReportParameter("ReportParameter2", CADINFORM[2]);
                p_CAD1[2] = new ReportParameter("ReportParameter3", CADINFORM[3]);
                p_CAD1[3] = new ReportParameter("ReportParameter4", CADINFORM[4]);
                p_CAD1[4] = new ReportParameter("ReportParameter5", CADINFORM[5]);
                p_CAD1[5] = new ReportParameter("ReportParameter6", CADINFORM[6]);
                p_CAD1[6] = new ReportParameter("ReportParameter7", CADINFORM[7]);
                p_CAD1[7] = new ReportParameter("ReportParameter8", CADINFORM[8]);
                p_CAD1[8] = new ReportParameter("ReportParameter9", CADINFORM[9]);
                p_CAD1[9] = new ReportParameter("ReportParameter10", CADINFORM[10]);
                p_CAD1[10] = new ReportParameter("ReportParameter11", CADINFORM[11]);
                p_CAD1[11] = new ReportParameter("ReportParameter12", CADINFORM[12]);
                p_CAD1[12] = new ReportParameter("ReportParameter13", CADINFORM[13]);
                p_CAD1[13] = new ReportParameter("ReportParameter14", CADINFORM[14]);
                p_CAD1[14] = new ReportParameter("ReportParameter15", CADINFORM[15]);
                p_CAD1[15] = new ReportParameter("ReportParameter16", CADINFORM[16]);
                p_CAD1[16] = new ReportParameter("ReportParameter17", CADINFORM[17]);
                p_CAD1[17] = new ReportParameter("ReportParameter18", CADINFORM[18]);
                p_CAD1[18] = new ReportParameter("ReportParameter19", CADINFORM[23]);
                reportViewer1.LocalReport.SetParameters(p_CAD1);
                this.reportViewer1.RefreshReport();
            }
        }

        /// <summary>
        /// Back steps Page down and clamps it at 1. For example, 2 becomes 1 and shows the first
        /// report, while 1 becomes 0, is clamped back to 1, and reloads the first report again.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)//back
        {
            Page -= 1;
            if (Page <= 1)
            {
                Page = 1;
                textBox1.Text = Page.ToString();
            }
            else if (1 < Page && Page <= 2)
            {
                textBox1.Text = Page.ToString();
            }
            // The report and all of its parameters are rebuilt on every click, since the viewer
            // keeps only one report definition at a time.
            if (Page == 1)
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "Cellular_Beam.ReportCAD1.rdlc";
                ReportParameter[] p_CAD1 = new ReportParameter[19];
                p_CAD1[0] = new ReportParameter("ReportParameter1", CADINFORM[1]);
                p_CAD1[1] = new ReportParameter("ReportParameter2", CADINFORM[2]);
                p_CAD1[2] = new ReportParameter("ReportParameter3", CADINFORM[3]);
                p_CAD1[3] = new ReportParameter("ReportParameter4", CADINFORM[4]);
                p_CAD1[4] = new ReportParameter("ReportParameter5", CADINFORM[5]);
                p_CAD1[5] = new ReportParameter("ReportParameter6", CADINFORM[6]);
                p_CAD1[6] = new ReportParameter("ReportParameter7", CADINFORM[7]);
                p_CAD1[7] = new ReportParameter("ReportParameter8", CADINFORM[8]);
                p_CAD1[8] = new ReportParameter("ReportParameter9", CADINFORM[9]);
                p_CAD1[9] = new ReportParameter("ReportParameter10", CADINFORM[10]);
                p_CAD1[10] = new ReportParameter("ReportParameter11", CADINFORM[11]);
                p_CAD1[11] = new ReportParameter("ReportParameter12", CADINFORM[12]);
                p_CAD1[12] = new ReportParameter("ReportParameter13", CADINFORM[13]);
                p_CAD1[13] = new ReportParameter("ReportParameter14", CADINFORM[14]);
                p_CAD1[14] = new ReportParameter("ReportParameter15", CADINFORM[15]);
                p_CAD1[15] = new ReportParameter("ReportParameter16", CADINFORM[16]);
                p_CAD1[16] = new ReportParameter("ReportParameter17", CADINFORM[17]);
                p_CAD1[17] = new ReportParameter("ReportParameter18", CADINFORM[18]);
                p_CAD1[18] = new ReportParameter("ReportParameter19", CADINFORM[23]);
                reportViewer1.LocalReport.SetParameters(p_CAD1);
                this.reportViewer1.RefreshReport();
            }
            else if (Page == 2)
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "Cellular_Beam.ReportCAD2.rdlc";
                ReportParameter[] p_CAD2 = new ReportParameter[24];
                p_CAD2[0] = new ReportParameter("ReportParameter1", CADINFORM[19]);
                p_CAD2[1] = new ReportParameter("ReportParameter2", CADINFORM[20]);
                p_CAD2[2] = new ReportParameter("ReportParameter3", CADINFORM[21]);
                p_CAD2[3] = new ReportParameter("ReportParameter4", "");
                p_CAD2[4] = new ReportParameter("ReportParameter5", CADINFORM[35]);
                p_CAD2[5] = new ReportParameter("ReportParameter6", CADINFORM[36]);
                p_CAD2[6] = new ReportParameter("ReportParameter7", CADINFORM[37]);
                p_CAD2[7] = new ReportParameter("ReportParameter8", CADINFORM[38]);
                p_CAD2[8] = new ReportParameter("ReportParameter9", CADINFORM[39]);
                p_CAD2[9] = new ReportParameter("ReportParameter10", CADINFORM[40]);
                p_CAD2[10] = new ReportParameter("ReportParameter11", CADINFORM[41]);
                p_CAD2[11] = new ReportParameter("ReportParameter12", CADINFORM[42]);
                p_CAD2[12] = new ReportParameter("ReportParameter13", CADINFORM[43]);
                p_CAD2[13] = new ReportParameter("ReportParameter14", CADINFORM[44]);
                p_CAD2[14] = new ReportParameter("ReportParameter15", CADINFORM[24]);
                p_CAD2[15] = new ReportParameter("ReportParameter16", CADINFORM[25]);
                p_CAD2[16] = new ReportParameter("ReportParameter17", CADINFORM[26]);
                p_CAD2[17] = new ReportParameter("ReportParameter18", CADINFORM[27]);
                p_CAD2[18] = new ReportParameter("ReportParameter19", CADINFORM[28]);
                p_CAD2[19] = new ReportParameter("ReportParameter20", CADINFORM[29]);
                p_CAD2[20] = new ReportParameter("ReportParameter21", CADINFORM[30]);
                p_CAD2[21] = new ReportParameter("ReportParameter22", CADINFORM[31]);
                p_CAD2[22] = new ReportParameter("ReportParameter23", CADINFORM[32]);
                p_CAD2[23] = new ReportParameter("ReportParameter24", CADINFORM[23]);
                reportViewer1.LocalReport.SetParameters(p_CAD2);
                this.reportViewer1.RefreshReport();
            }
        }

        /// <summary>
        /// Next steps Page up and caps it at 2. For example, 1 becomes 2 and shows the second
        /// report, while 2 becomes 3, is capped back to 2, and reloads it. A Page of 0 would become
        /// 1.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)//next
        {
            Page += 1;

            if (Page < 2)
            {
                textBox1.Text = Page.ToString();
            }
            else if (Page >= 2)
            {
                Page = 2;
                textBox1.Text = Page.ToString();
            }
            if (Page == 1)
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "Cellular_Beam.ReportCAD1.rdlc";
                ReportParameter[] p_CAD1 = new ReportParameter[19];
                p_CAD1[0] = new ReportParameter("ReportParameter1", CADINFORM[1]);
                p_CAD1[1] = new ReportParameter("ReportParameter2", CADINFORM[2]);
                p_CAD1[2] = new ReportParameter("ReportParameter3", CADINFORM[3]);
                p_CAD1[3] = new ReportParameter("ReportParameter4", CADINFORM[4]);
                p_CAD1[4] = new ReportParameter("ReportParameter5", CADINFORM[5]);
                p_CAD1[5] = new ReportParameter("ReportParameter6", CADINFORM[6]);
                p_CAD1[6] = new ReportParameter("ReportParameter7", CADINFORM[7]);
                p_CAD1[7] = new ReportParameter("ReportParameter8", CADINFORM[8]);
                p_CAD1[8] = new ReportParameter("ReportParameter9", CADINFORM[9]);
                p_CAD1[9] = new ReportParameter("ReportParameter10", CADINFORM[10]);
                p_CAD1[10] = new ReportParameter("ReportParameter11", CADINFORM[11]);
                p_CAD1[11] = new ReportParameter("ReportParameter12", CADINFORM[12]);
                p_CAD1[12] = new ReportParameter("ReportParameter13", CADINFORM[13]);
                p_CAD1[13] = new ReportParameter("ReportParameter14", CADINFORM[14]);
                p_CAD1[14] = new ReportParameter("ReportParameter15", CADINFORM[15]);
                p_CAD1[15] = new ReportParameter("ReportParameter16", CADINFORM[16]);
                p_CAD1[16] = new ReportParameter("ReportParameter17", CADINFORM[17]);
                p_CAD1[17] = new ReportParameter("ReportParameter18", CADINFORM[18]);
                p_CAD1[18] = new ReportParameter("ReportParameter19", CADINFORM[23]);
                reportViewer1.LocalReport.SetParameters(p_CAD1);
                this.reportViewer1.RefreshReport();
            }
            else if (Page == 2)
            {
                reportViewer1.LocalReport.ReportEmbeddedResource = "Cellular_Beam.ReportCAD2.rdlc";
                ReportParameter[] p_CAD2 = new ReportParameter[24];
                p_CAD2[0] = new ReportParameter("ReportParameter1", CADINFORM[19]);
                p_CAD2[1] = new ReportParameter("ReportParameter2", CADINFORM[20]);
                p_CAD2[2] = new ReportParameter("ReportParameter3", CADINFORM[21]);
                p_CAD2[3] = new ReportParameter("ReportParameter4", "");
                p_CAD2[4] = new ReportParameter("ReportParameter5", CADINFORM[35]);
                p_CAD2[5] = new ReportParameter("ReportParameter6", CADINFORM[36]);
                p_CAD2[6] = new ReportParameter("ReportParameter7", CADINFORM[37]);
                p_CAD2[7] = new ReportParameter("ReportParameter8", CADINFORM[38]);
                p_CAD2[8] = new ReportParameter("ReportParameter9", CADINFORM[39]);
                p_CAD2[9] = new ReportParameter("ReportParameter10", CADINFORM[40]);
                p_CAD2[10] = new ReportParameter("ReportParameter11", CADINFORM[41]);
                p_CAD2[11] = new ReportParameter("ReportParameter12", CADINFORM[42]);
                p_CAD2[12] = new ReportParameter("ReportParameter13", CADINFORM[43]);
                p_CAD2[13] = new ReportParameter("ReportParameter14", CADINFORM[44]);
                p_CAD2[14] = new ReportParameter("ReportParameter15", CADINFORM[24]);
                p_CAD2[15] = new ReportParameter("ReportParameter16", CADINFORM[25]);
                p_CAD2[16] = new ReportParameter("ReportParameter17", CADINFORM[26]);
                p_CAD2[17] = new ReportParameter("ReportParameter18", CADINFORM[27]);
                p_CAD2[18] = new ReportParameter("ReportParameter19", CADINFORM[28]);
                p_CAD2[19] = new ReportParameter("ReportParameter20", CADINFORM[29]);
                p_CAD2[20] = new ReportParameter("ReportParameter21", CADINFORM[30]);
                p_CAD2[21] = new ReportParameter("ReportParameter22", CADINFORM[31]);
                p_CAD2[22] = new ReportParameter("ReportParameter23", CADINFORM[32]);
                p_CAD2[23] = new ReportParameter("ReportParameter24", CADINFORM[23]);
                reportViewer1.LocalReport.SetParameters(p_CAD2);
                this.reportViewer1.RefreshReport();
            }
        }

        private void SavePDF_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "PDF|*.pdf";
            saveFileDialog1.Title = "Save Sheet To PDF";
            saveFileDialog1.ShowDialog();
            string filename = saveFileDialog1.FileName;
            // When the dialog is cancelled, no file name is chosen and nothing is written. The
            // dialog result itself is not checked.
            if (filename != "")
            {
                // The two files rendered at load are merged again into the chosen file, giving the
                // same pages as CADALL.pdf.
                string[] list = { @"C:\\Cellularbeam\\save_pdf\\CAD1.pdf", @"C:\\Cellularbeam\\save_pdf\\CAD2.pdf" };
                MergePDFs(list, filename);
            }
        }

        private void Print_Click(object sender, EventArgs e)
        {
            PrintDialog printDialog1 = new PrintDialog();
            // The printer picked in the dialog is passed as the shell argument of the PrintTo verb,
            // not through PrinterSettings.
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                Process p = new Process();
                ProcessStartInfo info = new ProcessStartInfo();
                // Prints the merged file made in CAD_Load. The "PrintTo" verb sends it to the
                // printer named in quotes as its argument; it needs shell execution, which is the
                // .NET Framework default for ProcessStartInfo. What the verb does depends on the
                // program registered for .pdf files.
                info.FileName = @"C:\\Cellularbeam\\save_pdf\\CADALL.pdf";
                info.Verb = "PrintTo";
                // The printer name is wrapped in quotes so a name containing spaces reaches the
                // verb as one argument.
                info.Arguments = "\"" + printDialog1.PrinterSettings.PrinterName + "\"";
                // Hidden only asks the started program not to show a window; whether it does so
                // depends on that program.
                info.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo = info;
                // Start returns without waiting for printing to finish. CADALL.pdf must already
                // exist from CAD_Load.
                p.Start();
            }
        }

        /// <summary>
        /// Container for designer components. It is only disposed when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard form disposal. The container is released only on an explicit Dispose, and the
        /// base call always runs so the controls are disposed too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires their events, including Load to CAD_Load. The
        /// viewer's own navigation, export, print and refresh buttons are hidden, so the form's
        /// Back, Next, Save To PDF and Print buttons are the only way to move between pages and
        /// produce output.
        /// </summary>
        private void InitializeComponent()
        {
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.SavePDF = new System.Windows.Forms.Button();
            this.Print = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "Cellular_Beam.ReportCAD1.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(0, 0);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ShowBackButton = false;
            this.reportViewer1.ShowExportButton = false;
            this.reportViewer1.ShowFindControls = false;
            this.reportViewer1.ShowPageNavigationControls = false;
            this.reportViewer1.ShowPrintButton = false;
            this.reportViewer1.ShowRefreshButton = false;
            this.reportViewer1.ShowStopButton = false;
            this.reportViewer1.Size = new System.Drawing.Size(884, 662);
            this.reportViewer1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(157, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(28, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "1";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(111, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(44, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Back";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(240, 1);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(44, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Next";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(188, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Of";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(210, 3);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(27, 20);
            this.textBox2.TabIndex = 4;
            this.textBox2.Text = "2";
            // 
            // SavePDF
            // 
            this.SavePDF.Location = new System.Drawing.Point(285, 1);
            this.SavePDF.Name = "SavePDF";
            this.SavePDF.Size = new System.Drawing.Size(89, 23);
            this.SavePDF.TabIndex = 5;
            this.SavePDF.Text = "Save To PDF";
            this.SavePDF.UseVisualStyleBackColor = true;
            this.SavePDF.Click += new System.EventHandler(this.SavePDF_Click);
            // 
            // Print
            // 
            this.Print.Location = new System.Drawing.Point(376, 1);
            this.Print.Name = "Print";
            this.Print.Size = new System.Drawing.Size(75, 23);
            this.Print.TabIndex = 6;
            this.Print.Text = "Print";
            this.Print.UseVisualStyleBackColor = true;
            this.Print.Click += new System.EventHandler(this.Print_Click);
            // 
            // CAD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 662);
            this.Controls.Add(this.Print);
            this.Controls.Add(this.SavePDF);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.reportViewer1);
            this.MinimizeBox = false;
            this.Name = "CAD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CAD";
            this.Load += new System.EventHandler(this.CAD_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// button1 is the Back button, wired to button1_Click.
        /// </summary>
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// button2 is the Next button, wired to button2_Click.
        /// </summary>
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Shows the page total as fixed text. No code here reads or updates it.
        /// </summary>
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button SavePDF;
        private System.Windows.Forms.Button Print;
    }
}
