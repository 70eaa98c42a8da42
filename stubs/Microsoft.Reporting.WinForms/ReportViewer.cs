// Stand-in for the ReportViewer control (Microsoft.Reporting.WinForms), a report renderer that no
// registry here serves. It holds only the members that Cellular Beam calls: the report definition
// is an .rdlc embedded in the calling assembly, the parameters it declares are the only ones it
// takes, the viewer shows them as "name: value" lines, and Render("PDF") writes them to a PDF with
// iTextSharp. The report body's layout is not drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly TextBox view = new TextBox();

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            view.Multiline = true;
            view.ReadOnly = true;
            view.ScrollBars = ScrollBars.Vertical;
            view.Dock = DockStyle.Fill;
            Controls.Add(view);
        }

        public LocalReport LocalReport { get; private set; }
        public bool ShowBackButton { get; set; }
        public bool ShowExportButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowPageNavigationControls { get; set; }
        public bool ShowPrintButton { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowStopButton { get; set; }

        public void RefreshReport()
        {
            view.Lines = LocalReport.Lines().ToArray();
        }
    }

    public class LocalReport
    {
        private string resource;
        private Assembly owner;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// The name of an .rdlc manifest resource of the assembly whose code sets it. A new report
        /// starts with no parameter values.
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return resource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                owner = Assembly.GetCallingAssembly();
                resource = value;
                values.Clear();
            }
        }

        public bool EnableExternalImages { get; set; }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            List<string> declared = Declared();
            foreach (ReportParameter parameter in parameters)
            {
                if (!declared.Contains(parameter.Name))
                    throw new ArgumentException("An attempt was made to set a report parameter '" + parameter.Name
                        + "' that is not defined in this report.");
                values[parameter.Name] = parameter.Value;
            }
        }

        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            if (format != "PDF")
                throw new NotSupportedException("Only PDF is rendered here: " + format);
            List<string> lines = Lines();
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            using (MemoryStream output = new MemoryStream())
            {
                Document document = new Document();
                PdfWriter.GetInstance(document, output);
                document.Open();
                document.Add(new Paragraph(resource));
                foreach (string line in lines)
                    document.Add(new Paragraph(line));
                document.Close();
                return output.ToArray();
            }
        }

        internal List<string> Lines()
        {
            return Declared().Select(name => name + ": " + (values.ContainsKey(name) ? values[name] : "")).ToList();
        }

        /// <summary>
        /// The names of the report parameters that the definition declares, in its order.
        /// </summary>
        private List<string> Declared()
        {
            Stream definition = resource == null || owner == null ? null : owner.GetManifestResourceStream(resource);
            if (definition == null)
                throw new InvalidOperationException("The report definition '" + resource + "' is not an embedded resource.");
            using (definition)
            {
                return XDocument.Load(definition).Descendants()
                    .Where(element => element.Name.LocalName == "ReportParameter")
                    .Select(element => (string)element.Attribute("Name"))
                    .ToList();
            }
        }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        internal string Value { get; private set; }
    }

    public class Warning
    {
    }
}
