using System;
using System.Windows.Forms;
using EvnoLor;

namespace BelreRix
{
    /// <summary>
    /// Advanced Logs: the server's trace settings. The menu sends ALS and opens this window; the
    /// server's ALS reply (Config.g_AdvancedLogs: EMAIL_TRACE, AP_EMAIL_TRACE, EMAIL_ALERT_TRACE,
    /// USER_ACTIVITY_TRACE, TROUBLESHOOT as GET_SET_ADVANCE_LOG_SETTINGS reads them) ticks the
    /// boxes; OK stores them with the same procedure (SETVAL 0).
    /// </summary>
    public class frmAdvancedLogs : Form
    {
        private static readonly string[] m_arrTraces = { "@EMAIL_TRACE", "@AP_EMAIL_TRACE", "@EMAIL_ALERT_TRACE", "@USER_ACTIVITY_TRACE", "@TROUBLESHOOT" };
        private static readonly string[] m_arrTexts = { "E-mail reports", "AccessPatrol e-mail reports", "E-mail alerts", "User activity", "Troubleshooting (detailed server log)" };

        internal CheckBox[] chkTraces = new CheckBox[m_arrTraces.Length];
        internal Label lblMessage;
        internal Button btnOK;
        private Timer tmrReply;

        public frmAdvancedLogs()
        {
            DialogLayout.Frame(this, "Advanced Logs", 320, 210);
            lblMessage = DialogLayout.Label(this, "lblMessage", "Reading the settings from the server...", 12, 12, 296);
            for (int i = 0; i < m_arrTraces.Length; i++)
            {
                chkTraces[i] = DialogLayout.CheckBox(this, "chk" + m_arrTraces[i].Substring(1), m_arrTexts[i], 20, 40 + i * 24, 280);
                chkTraces[i].Enabled = false;
            }
            btnOK = DialogLayout.OKCancel(this, new EventHandler(btnOK_Click), 142, 175);
            btnOK.Enabled = false;

            tmrReply = new Timer();
            tmrReply.Interval = 200;
            tmrReply.Tick += new EventHandler(tmrReply_Tick);
            Load += delegate { tmrReply.Start(); };
            FormClosed += delegate { tmrReply.Dispose(); };
        }

        /// <summary>Ticks the boxes once the server's reply is in.</summary>
        private void tmrReply_Tick(object sender, EventArgs e)
        {
            string strReply = Config.g_AdvancedLogs;
            if (strReply == "")
            {
                return;
            }
            tmrReply.Stop();
            for (int i = 0; i < chkTraces.Length; i++)
            {
                chkTraces[i].Checked = socketConsole.getDataAt(strReply, i + 3).Trim() == "1";
                chkTraces[i].Enabled = true;
            }
            lblMessage.Text = "Write these to the server's log:";
            btnOK.Enabled = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                objParam.InsertParam("@SETVAL", "0");
                for (int i = 0; i < chkTraces.Length; i++)
                {
                    objParam.InsertParam(m_arrTraces[i], chkTraces[i].Checked ? "1" : "0");
                }
                objSearch.ExecuteStoredProcedure("GET_SET_ADVANCE_LOG_SETTINGS", objParam);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
