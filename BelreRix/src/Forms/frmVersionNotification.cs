using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// Tells of a newer version; Download starts the updater (braleMex.exe beside the console).
    /// </summary>
    public class frmVersionNotification : Form
    {
        public string strVersion = "";

        internal GroupBox grpSub;
        internal Label lblMain;
        internal Label lblVersionName;
        internal Label lblMessage;
        internal Button btnDownload;
        internal Button btnCancel;

        public frmVersionNotification()
        {
            DialogLayout.Frame(this, "BelreRix Update", 400, 230);
            grpSub = new GroupBox();
            grpSub.Name = "grpSub";
            grpSub.SetBounds(8, 8, 384, 180);
            Controls.Add(grpSub);
            lblMain = SubLabel("lblMain", "A new version of BelreRix is available.", 20);
            lblVersionName = SubLabel("lblVersionName", "", 45);
            lblMessage = SubLabel("lblMessage", "", 75);
            lblMessage.Height = 60;
            SubLabel("lblDownload", "Do you want to download and install it now?", 140);
            btnDownload = DialogLayout.Button(this, "btnDownload", "Download", DialogResult.OK, 224, 196);
            btnCancel = DialogLayout.Button(this, "btnCancel", "Later", DialogResult.Cancel, 312, 196);
            btnDownload.Click += delegate { StartUpdater(); };
            CancelButton = btnCancel;
            Load += delegate { lblVersionName.Text = "Version " + strVersion; };
        }

        private Label SubLabel(string strName, string strText, int intY)
        {
            Label lbl = new Label();
            lbl.Name = strName;
            lbl.Text = strText;
            lbl.SetBounds(10, intY, 364, 20);
            grpSub.Controls.Add(lbl);
            return lbl;
        }

        /// <summary>Starts the updater; its process, or null when it could not start.</summary>
        public Process StartUpdater()
        {
            try
            {
                Process objPatch = new Process();
                objPatch.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, "braleMex.exe");
                objPatch.Start();
                return objPatch;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }
    }
}
