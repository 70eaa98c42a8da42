using System.Linq;
using System.Windows.Forms;
using Cellular_Beam;
using Microsoft.Reporting.WinForms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CellularBeam.Tests
{
    public class ReportViewTests
    {
        /// <summary>
        /// Shows the report form for a Reports array and returns what its viewer shows, a
        /// "ReportParameterN: value" line each.
        /// </summary>
        internal static string[] Shown(Form form)
        {
            form.Show();
            try
            {
                ReportViewer viewer = form.Controls.OfType<ReportViewer>().Single();
                return viewer.Controls.OfType<TextBox>().Single().Lines;
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void EnReportCarriesEverySlotThatSetReportFills()
        {
            // setReport fills slots 1 to 101 for EN 1993 (typeanalysis 2).
            string[] reports = new string[200];
            for (int i = 1; i <= 101; i++)
                reports[i] = "en" + i;

            string[] lines = Shown(new ReportView(reports, 2));

            for (int i = 1; i <= 101; i++)
                Assert.Contains("ReportParameter" + i + ": en" + i, lines);
        }

        [Fact]
        public void AiscReportCarriesEverySlotThatReportAiscFills()
        {
            // ReportAISC fills slots 1 to 100 and 103 to 114; 101 and 102 stay null.
            string[] reports = new string[200];
            for (int i = 1; i <= 114; i++)
                if (i != 101 && i != 102)
                    reports[i] = "aisc" + i;

            string[] lines = Shown(new ReportView(reports, 0));

            for (int i = 1; i <= 114; i++)
                if (i != 101 && i != 102)
                    Assert.Contains("ReportParameter" + i + ": aisc" + i, lines);
            Assert.Contains("ReportParameter101: ", lines);
        }
    }
}
