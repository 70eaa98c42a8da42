/*
 * Checks the CAD form, which, when shown with a 200-slot value array, writes two report sheets as
 * PDFs and merges them into CADALL.pdf. Each test reads the PDFs back with iTextSharp. The
 * constructor makes a fresh temporary folder the process's current directory and links the file
 * names CAD reads to the names it writes, and Dispose restores the directory. Because the current
 * directory is process-wide, these tests depend on test parallelization being disabled for the
 * assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Cellular_Beam;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Reporting.WinForms;
using Xunit;

namespace CellularBeam.Tests
{
    /// <summary>
    /// CAD writes to C:\Cellularbeam\save_pdf\ and reads the doubled C:\\Cellularbeam\\save_pdf\\
    /// names, which Windows resolves to the same files. On Linux both are plain file names, so
    /// each test works in a folder of its own where each doubled name links to its twin.
    /// </summary>
    public class CADTests : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes the current directory, so Dispose can put it
        /// back.
        /// </summary>
        private readonly string previous = Environment.CurrentDirectory;
        /// <summary>
        /// The "N" Guid format gives 32 hex digits with no dashes, so each test instance gets a
        /// folder of its own.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "cad-" + Guid.NewGuid().ToString("N"));

        public CADTests()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            foreach (string name in new[] { "CAD1.pdf", "CAD2.pdf", "CADALL.pdf" })
            {
                // ln -s takes the target first, so the doubled-backslash name becomes a link to
                // the single-backslash name. The link dangles until CAD writes that target file.
                Process link = Process.Start(new ProcessStartInfo("ln", "-s 'C:\\Cellularbeam\\save_pdf\\" + name
                    + "' 'C:\\\\Cellularbeam\\\\save_pdf\\\\" + name + "'") { UseShellExecute = false, WorkingDirectory = folder });
                // Waiting here makes sure every link exists before the test body shows the form.
                link.WaitForExit();
            }
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The 200 slots as BCAD_Click fills them: "" where nothing is set, slot i holding "v" + i.
        /// </summary>
        private static string[] Sheets()
        {
            // Index 0 and slots 45 to 199 are left empty, so a report parameter mapped to one of
            // them shows as "name: " with nothing after it.
            string[] valueCAD = new string[200];
            for (int i = 0; i < valueCAD.Length; i++)
                valueCAD[i] = i >= 1 && i <= 44 ? "v" + i : "";
            return valueCAD;
        }

        /// <summary>
        /// Returns the page's raw content stream. Text drawn on the page appears there as literal
        /// strings in parentheses, so the tests search for "(…)".
        /// </summary>
        private static string Text(string file, int page)
        {
            PdfReader reader = new PdfReader(file);
            string text = Encoding.ASCII.GetString(reader.GetPageContent(page));
            reader.Close();
            return text;
        }

        private static int Pages(string file)
        {
            PdfReader reader = new PdfReader(file);
            int pages = reader.NumberOfPages;
            reader.Close();
            return pages;
        }

        /// <summary>
        /// The expected mapping is as follows. Sheet 1 maps parameters 1–18 to slots 1–18 and
        /// parameter 19 to slot 23. Sheet 2 maps parameter 5–14 to slot i+30 (for example 5→v35)
        /// and 15–23 to slot i+9 (15→v24). Its parameter 4 stays empty.
        /// </summary>
        [Fact]
        public void LoadWritesBothSheetsAndMergesThem()
        {
            CAD cad = new CAD(Sheets());
            cad.Show();
            cad.Close();

            string sheet1 = Text("C:\\Cellularbeam\\save_pdf\\CAD1.pdf", 1);
            for (int i = 1; i <= 18; i++)
                Assert.Contains("(ReportParameter" + i + ": v" + i + ")", sheet1);
            Assert.Contains("(ReportParameter19: v23)", sheet1);

            string sheet2 = Text("C:\\Cellularbeam\\save_pdf\\CAD2.pdf", 1);
            Assert.Contains("(ReportParameter1: v19)", sheet2);
            Assert.Contains("(ReportParameter3: v21)", sheet2);
            Assert.Contains("(ReportParameter4: )", sheet2);
            for (int i = 5; i <= 14; i++)
                Assert.Contains("(ReportParameter" + i + ": v" + (i + 30) + ")", sheet2);
            for (int i = 15; i <= 23; i++)
                Assert.Contains("(ReportParameter" + i + ": v" + (i + 9) + ")", sheet2);
            Assert.Contains("(ReportParameter24: v23)", sheet2);

            // One page for each sheet.
            Assert.Equal(2, Pages("C:\\Cellularbeam\\save_pdf\\CADALL.pdf"));
        }

        [Fact]
        public void SheetsOpenAgainAfterTheyWereMerged()
        {
            // The second pass overwrites files left by the first, and the merged file must still
            // hold exactly two pages.
            for (int i = 0; i < 2; i++)
            {
                CAD cad = new CAD(Sheets());
                cad.Show();
                cad.Close();
            }

            Assert.Equal(2, Pages("C:\\Cellularbeam\\save_pdf\\CADALL.pdf"));
        }

        [Fact]
        public void BackAndNextSwitchSheetsWithinOneAndTwo()
        {
            CAD cad = new CAD(Sheets());
            cad.Show();
            try
            {
                // Controls are found by their designer names, and shown() reads the text box
                // inside the report viewer.
                Control page = cad.Controls["textBox1"];
                Button back = (Button)cad.Controls["button1"];
                Button next = (Button)cad.Controls["button2"];
                ReportViewer viewer = (ReportViewer)cad.Controls["reportViewer1"];
                Func<string> shown = () => viewer.Controls.OfType<TextBox>().Single().Text;

                // Back on sheet 1 and a second Next on sheet 2 both leave the page number
                // unchanged, which tests both bounds.
                back.PerformClick();
                Assert.Equal("1", page.Text);

                next.PerformClick();
                next.PerformClick();
                Assert.Equal("2", page.Text);
                Assert.Equal("Cellular_Beam.ReportCAD2.rdlc", viewer.LocalReport.ReportEmbeddedResource);
                Assert.Contains("ReportParameter5: v35", shown());

                back.PerformClick();
                Assert.Equal("1", page.Text);
                Assert.Equal("Cellular_Beam.ReportCAD1.rdlc", viewer.LocalReport.ReportEmbeddedResource);
                Assert.Contains("ReportParameter5: v5", shown());
            }
            finally
            {
                cad.Close();
            }
        }

        /// <summary>
        /// Writes each string on a page of its own. The three-page count below relies on the
        /// trailing NewPage adding no blank page.
        /// </summary>
        private static void Write(string file, params string[] pages)
        {
            Document document = new Document();
            PdfWriter.GetInstance(document, new FileStream(file, FileMode.Create));
            document.Open();
            foreach (string text in pages)
            {
                document.Add(new Paragraph(text));
                document.NewPage();
            }
            document.Close();
        }

        [Fact]
        public void MergePDFsKeepsEveryPageInOrder()
        {
            // These relative names resolve inside the test's own folder.
            Write("one.pdf", "first");
            Write("two.pdf", "second", "third");

            new CAD(Sheets()).MergePDFs(new[] { "one.pdf", "two.pdf" }, "all.pdf");

            Assert.Equal(3, Pages("all.pdf"));
            Assert.Contains("(first)", Text("all.pdf", 1));
            Assert.Contains("(second)", Text("all.pdf", 2));
            Assert.Contains("(third)", Text("all.pdf", 3));
        }
    }
}
