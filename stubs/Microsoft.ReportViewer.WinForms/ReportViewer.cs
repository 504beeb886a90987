// Stand-in for Microsoft.Reporting.WinForms, the ReportViewer control, which no registry here serves.
// It is no renderer: it reads the report definition's parameters and datasets and lays out the
// parameter values and one line per data row, shown as text in the viewer or written as a plain PDF.
// On Windows the real ReportViewer control replaces it.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public enum ZoomMode { FullPage, PageWidth, Percent }

    public enum ProcessingMode { Local, Remote }

    public class Warning { }

    public class ServerReport
    {
        public string BearerToken { get; set; }
    }

    public class ReportViewer : UserControl
    {
        private readonly TextBox _text = new TextBox
        {
            Multiline = true,
            ReadOnly = true,
            WordWrap = false,
            ScrollBars = ScrollBars.Both,
            Dock = DockStyle.Fill,
            Font = new Font(FontFamily.GenericMonospace, 9F)
        };

        public ReportViewer()
        {
            Controls.Add(_text);
        }

        public LocalReport LocalReport { get; } = new LocalReport();
        public ServerReport ServerReport { get; } = new ServerReport();
        public ProcessingMode ProcessingMode { get; set; } = ProcessingMode.Local;
        public ZoomMode ZoomMode { get; set; } = ZoomMode.Percent;
        public int ZoomPercent { get; set; } = 100;

        public void RefreshReport()
        {
            _text.Text = string.Join("\r\n", LocalReport.LayOut());
            _text.Select(0, 0);
        }
    }
}
