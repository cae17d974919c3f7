/*
 * Shows the Telerik report from the designer's report source in a maximized window and renders it
 * when the form loads.
 */
using System;
using System.Windows.Forms;
 
namespace CalreLix
{
    public partial class frmTelerikReportViewer : Form
    {
        public frmTelerikReportViewer()
        {
            InitializeComponent();
            WindowState = FormWindowState.Maximized;
        }
 
        private void frmTelerikReportViewer_Load(object sender, EventArgs e)
        {
            datareportViewer.RefreshReport();
        }
    }
}
