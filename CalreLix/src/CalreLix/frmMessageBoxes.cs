using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalreLix
{
    /// <summary>
    /// The body the report notices share: a fixed dialog with the product's title, its lines one
    /// below the other, and an OK button that closes it, shown modal or not.
    /// </summary>
    public class frmNotice : frmDialog
    {
        public Button btnOK = NewButton("btnOK", "OK", Point.Empty, null);

        protected static T Line<T>(int intTop, string strText) where T : Label, new()
        {
            return Line<T>(new Point(12, intTop), strText);
        }

        protected void Build(string strName, Size objSize, params Control[] objLines)
        {
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point((objSize.Width - btnOK.Width) / 2, objSize.Height - 40);
            btnOK.Click += delegate { Close(); };
            Frame(strName, Config.g_cSTRMSGTITLE, objSize, objLines);
            Controls.Add(btnOK);
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = btnOK;
        }
    }

    /// <summary>
    /// The "no data" notice of the reports: its description says which setting to turn on, and the
    /// link beside it names where that setting is.
    /// </summary>
    public class frmMessageBox : frmNotice
    {
        public Label lblDescription = Line<Label>(40, "");
        public LinkLabel lnkLink = Line<LinkLabel>(58, "Settings > Tracking");

        public frmMessageBox()
        {
            Build("frmMessageBox", new Size(480, 140), lblDescription, lnkLink);
        }
    }

    /// <summary>
    /// Told after tracking has been turned on from a report: what is now enabled and where it is.
    /// </summary>
    public class frmMessagebox_bandwidth : frmNotice
    {
        public Label lblDesc1 = Line<Label>(20, "Bandwidth Tracking is now enabled.");
        public Label lblEnablebw = Line<Label>(44, ">\"Enable Bandwidth Tracking.\"");

        public frmMessagebox_bandwidth()
        {
            Build("frmMessagebox_bandwidth", new Size(420, 120), lblDesc1, lblEnablebw);
        }
    }

    /// <summary>
    /// Told when the e-mail settings that a report e-mail needs are missing.
    /// </summary>
    public class frmMessageBox_Settings : frmNotice
    {
        public Label lbl1 = Line<Label>(20, "Please go to \"Email Report\" > \"Email Configuration\"");
        public Label lbl2 = Line<Label>(40, "");

        public frmMessageBox_Settings()
        {
            Build("frmMessageBox_Settings", new Size(420, 116), lbl1, lbl2);
        }
    }

    /// <summary>
    /// Told when a profile of the specific URL/application reports is saved with no URL or
    /// application in it: the profile and the URL type (0 history, 1 blocked) are those named.
    /// </summary>
    public class frmMsgBox_Specific : frmNotice
    {
        public int m_intProfileId;
        public int m_intURLType;

        public frmMsgBox_Specific()
        {
            Build("frmMsgBox_Specific", new Size(460, 100), Line<Label>(20, "Please select at least one URL or application (\"Select URLs\") to save the profile."));
        }
    }
}
