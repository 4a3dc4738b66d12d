// Stand-in for Microsoft.Reporting.WinForms, the Microsoft ReportViewer control and its local report renderer
// (no registry here serves it). This plain control keeps the report definition it loads, checks parameters
// against it, and "renders" as plain text: each parameter with its value and each row of each data source.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum DisplayMode { Normal, PrintLayout }

    public enum ZoomMode { FullPage, PageWidth, Percent }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class LocalProcessingException : Exception
    {
        public LocalProcessingException(string message) : base(message) { }
    }

    public class RenderingCompleteEventArgs : EventArgs
    {
        public RenderingCompleteEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public delegate void RenderingCompleteEventHandler(object sender, RenderingCompleteEventArgs e);

    public class ServerReport
    {
        public string BearerToken { get; set; }
    }

    public class LocalReport
    {
        private XDocument definition = new XDocument();

        public bool EnableExternalImages { get; set; }
        public List<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();
        internal Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>();

        public void LoadReportDefinition(TextReader reader)
        {
            definition = XDocument.Load(reader);
        }

        // The names that the definition declares for elements of this kind (ReportParameter, DataSet).
        internal IEnumerable<string> Declared(string element)
        {
            return definition.Descendants().Where(e => e.Name.LocalName == element).Select(e => (string)e.Attribute("Name"));
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            ReportParameter undeclared = parameters.FirstOrDefault(p => !Declared("ReportParameter").Contains(p.Name));
            if (undeclared != null)
            {
                throw new LocalProcessingException("The report definition declares no parameter '" + undeclared.Name + "'.");
            }
            foreach (ReportParameter p in parameters)
            {
                Parameters[p.Name] = p.Value;
            }
        }
    }

    public class ReportViewer : TextBox
    {
        public ReportViewer()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
            TabStop = false;
        }

        public ServerReport ServerReport { get; } = new ServerReport();
        public LocalReport LocalReport { get; } = new LocalReport();
        public ZoomMode ZoomMode { get; set; }
        public int ZoomPercent { get; set; }

        public event RenderingCompleteEventHandler RenderingComplete;

        /// <summary>
        /// The ReportViewer control switches layout here and renders in the background. This stub
        /// instead writes the text at once and raises RenderingComplete before returning.
        /// </summary>
        public void SetDisplayMode(DisplayMode mode)
        {
            List<string> lines = LocalReport.Parameters.Select(p => p.Key + ": " + p.Value).ToList();
            foreach (ReportDataSource source in LocalReport.DataSources)
            {
                DataTable table = (DataTable)source.Value;
                IEnumerable<DataColumn> texts = table.Columns.Cast<DataColumn>().Where(c => c.DataType == typeof(string));
                lines.AddRange(table.Rows.Cast<DataRow>().Select(r => source.Name + ": " + string.Join(" | ", texts.Select(c => r[c]))));
            }
            Text = string.Join(Environment.NewLine, lines);

            string missing = LocalReport.Declared("DataSet").FirstOrDefault(d => !LocalReport.DataSources.Any(s => s.Name == d));
            RenderingComplete?.Invoke(this, new RenderingCompleteEventArgs(missing == null ? null : new LocalProcessingException("No data source for the data set '" + missing + "'.")));
        }

        public DialogResult PrintDialog()
        {
            using (PrintDocument document = new PrintDocument())
            using (System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog { Document = document })
            {
                // The whole text is drawn on a single page and clipped at the margins. The
                // ReportViewer control paginates the rendered report instead.
                document.PrintPage += (sender, e) => e.Graphics.DrawString(Text, Font, Brushes.Black, e.MarginBounds);
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    document.Print();
                }
                return result;
            }
        }
    }
}
