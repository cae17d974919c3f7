using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalreLix
{
    /// <summary>
    /// The "no data" notice of the reports: its description says which setting to turn on, and the
    /// link beside it names where that setting is.
    /// </summary>
    public class frmMessageBox : Form
    {
        public Label lblDescription;
        public LinkLabel lnkLink;
        public Button btnOK;

        public frmMessageBox()
        {
            lblDescription = new Label();
            lnkLink = new LinkLabel();
            btnOK = new Button();
            lblDescription.Location = new Point(12, 40);
            lblDescription.AutoSize = true;
            lnkLink.Location = new Point(12, 58);
            lnkLink.AutoSize = true;
            lnkLink.Text = "Settings > Tracking";
            btnOK.Text = "OK";
            btnOK.Location = new Point(200, 100);
            btnOK.Click += delegate { Close(); };
            Text = Config.g_cSTRMSGTITLE;
            Name = "frmMessageBox";
            ClientSize = new Size(480, 140);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(lblDescription);
            Controls.Add(lnkLink);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }
    }

    /// <summary>
    /// Told after tracking has been turned on from a report: what is now enabled and where it is.
    /// </summary>
    public class frmMessagebox_bandwidth : Form
    {
        public Label lblDesc1;
        public Label lblEnablebw;
        public Button btnOK;

        public frmMessagebox_bandwidth()
        {
            lblDesc1 = new Label();
            lblEnablebw = new Label();
            btnOK = new Button();
            lblDesc1.Location = new Point(12, 20);
            lblDesc1.AutoSize = true;
            lblDesc1.Text = "Bandwidth Tracking is now enabled.";
            lblEnablebw.Location = new Point(12, 44);
            lblEnablebw.AutoSize = true;
            lblEnablebw.Text = ">\"Enable Bandwidth Tracking.\"";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(170, 80);
            Text = Config.g_cSTRMSGTITLE;
            Name = "frmMessagebox_bandwidth";
            ClientSize = new Size(420, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(lblDesc1);
            Controls.Add(lblEnablebw);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }
    }

    /// <summary>
    /// Told when the e-mail settings that a report e-mail needs are missing.
    /// </summary>
    public class frmMessageBox_Settings : Form
    {
        public Label lbl1;
        public Label lbl2;
        public Button btnOK;

        public frmMessageBox_Settings()
        {
            lbl1 = new Label();
            lbl2 = new Label();
            btnOK = new Button();
            lbl1.Location = new Point(12, 20);
            lbl1.AutoSize = true;
            lbl1.Text = "Please go to \"Email Report\" > \"Email Configuration\"";
            lbl2.Location = new Point(12, 40);
            lbl2.AutoSize = true;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(170, 76);
            Text = Config.g_cSTRMSGTITLE;
            Name = "frmMessageBox_Settings";
            ClientSize = new Size(420, 116);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(lbl1);
            Controls.Add(lbl2);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }
    }

    /// <summary>
    /// Told when a profile of the specific URL/application reports is saved with no URL or
    /// application in it: the profile and the URL type (0 history, 1 blocked) are those named.
    /// </summary>
    public class frmMsgBox_Specific : Form
    {
        public int m_intProfileId;
        public int m_intURLType;
        private Label lblDescription;
        private Button btnOK;

        public frmMsgBox_Specific()
        {
            lblDescription = new Label();
            btnOK = new Button();
            lblDescription.Location = new Point(12, 20);
            lblDescription.AutoSize = true;
            lblDescription.Text = "Please select at least one URL or application (\"Select URLs\") to save the profile.";
            btnOK.Text = "OK";
            btnOK.Location = new Point(190, 60);
            btnOK.Click += delegate { Close(); };
            Text = Config.g_cSTRMSGTITLE;
            Name = "frmMsgBox_Specific";
            ClientSize = new Size(460, 100);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(lblDescription);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }
    }
}
