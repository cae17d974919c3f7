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
            rptViewer = AddViewer(this, "rptViewer", "frmCrystalReport", "BrowseReporter - Report");
        }

        /// <summary>
        /// Fills the window with a viewer of the given name.
        /// </summary>
        internal static CrystalReportViewer AddViewer(Form frmWindow, string strViewer, string strName, string strText)
        {
            CrystalReportViewer objViewer = new CrystalReportViewer();
            objViewer.Dock = DockStyle.Fill;
            objViewer.Name = strViewer;
            frmWindow.Controls.Add(objViewer);
            frmWindow.Name = strName;
            frmWindow.Text = strText;
            frmWindow.ClientSize = new Size(900, 640);
            frmWindow.WindowState = FormWindowState.Maximized;
            return objViewer;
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
            rptGraphVwr = frmCrystalReport.AddViewer(this, "rptGraphVwr", "frmCRGraph", "BrowseReporter - Graph");
        }
    }
}
