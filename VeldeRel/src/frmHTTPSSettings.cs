using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EvnoLor;

namespace VeldeRel
{
    /// <summary>
    /// HTTPS filtering mode of the selected group: Simple (0) allows or blocks top-level domains
    /// only, Advanced (1) full URLs with the warning message.
    /// </summary>
    public class frmHTTPSSettings : frmDialog
    {
        private GroupBox gbMode;
        private RadioButton rbSimple;
        private RadioButton rbAdvanced;
        // The group's safe search setting, which HTTPS_SET_MODE_BC stores along with the mode.
        private string m_strSafeSearch = "0";

        public frmHTTPSSettings()
        {
            InitializeComponent();
        }

        private void frmHTTPSSettings_Load(object sender, EventArgs e)
        {
            DataTable objDt;
            try
            {
                objDt = new ExecuteQueries().SearchStoredProcedureDataTable("HTTPS_GET_MODE_BC", groupParams("@BC_MODE", "0"));
                rbSimple.Checked = true;
                if (objDt != null && objDt.Rows.Count > 0)
                {
                    if (objDt.Rows[0]["HTTPS_FILTER_MODE"].ToString() == "1")
                        rbAdvanced.Checked = true;
                    if (objDt.Rows[0]["SAFE_SEARCH"].ToString() != "")
                        m_strSafeSearch = objDt.Rows[0]["SAFE_SEARCH"].ToString();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Stores the mode for the group and sends the HTTPS filtering command to the server.
        /// </summary>
        protected override void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                new ExecuteQueries().ExecuteStoredProcedure("HTTPS_SET_MODE_BC", groupParams("@HTTPS_FILTER_MODE", rbAdvanced.Checked ? "1" : "0", "@SAFE_SEARCH", m_strSafeSearch, "@BC_MODE", "0"));
                BCAddin.SendMessageToConsole(BCDataProcess.getHTTPSFilteringData(BCAddin.intConsoleGroupId.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                BCAddin.SendLogToConsole("UTY: HTTPS settings are applied to: " + BCAddin.strConsoleObjectName, 1, true);
                Close();
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        private void InitializeComponent()
        {
            this.gbMode = new GroupBox();
            this.rbSimple = new RadioButton();
            this.rbAdvanced = new RadioButton();
            this.SuspendLayout();
            this.rbSimple.Name = "rbSimple";
            this.rbSimple.Text = "Simple: allow or block top-level domains only";
            this.rbAdvanced.Name = "rbAdvanced";
            this.rbAdvanced.Text = "Advanced: allow or block full URLs";
            initChoices(this.gbMode, "HTTPS filtering", 12, 360, false, this.rbSimple, this.rbAdvanced);
            initDialog("frmHTTPSSettings", "HTTPS Settings", new Size(384, 132), false);
            this.Load += new EventHandler(this.frmHTTPSSettings_Load);
            this.ResumeLayout(false);
        }
    }
}
