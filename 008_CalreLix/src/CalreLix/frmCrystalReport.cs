using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;

namespace CalreLix
{
    /// <summary>
    /// The report viewer window: the report options put the built report into rptViewer.
    /// </summary>
    public class frmCrystalReport : Form
    {
        public CrystalReportViewer rptViewer;

        public frmCrystalReport()
        {
            rptViewer = new CrystalReportViewer();
            rptViewer.Dock = DockStyle.Fill;
            rptViewer.Name = "rptViewer";
            Controls.Add(rptViewer);
            Name = "frmCrystalReport";
            Text = "BrowseReporter - Report";
            ClientSize = new Size(900, 640);
            WindowState = FormWindowState.Maximized;
        }
    }

    /// <summary>
    /// The graph viewer window: the graph reports put the built report into rptGraphVwr.
    /// </summary>
    public class frmCRGraph : Form
    {
        public CrystalReportViewer rptGraphVwr;

        public frmCRGraph()
        {
            rptGraphVwr = new CrystalReportViewer();
            rptGraphVwr.Dock = DockStyle.Fill;
            rptGraphVwr.Name = "rptGraphVwr";
            Controls.Add(rptGraphVwr);
            Name = "frmCRGraph";
            Text = "BrowseReporter - Graph";
            ClientSize = new Size(900, 640);
            WindowState = FormWindowState.Maximized;
        }
    }
}
