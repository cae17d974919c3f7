using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace CalreLix
{
    /// <summary>
    /// The frame the plug-in's small dialogs share: fixed size, no minimise/maximise, centred on
    /// the screen that opens it; its labels and buttons made alike.
    /// </summary>
    public class frmDialog : Form
    {
        protected static T Line<T>(Point objLocation, string strText) where T : Label, new()
        {
            T objLine = new T();
            objLine.Location = objLocation;
            objLine.AutoSize = true;
            objLine.Text = strText;
            return objLine;
        }

        protected static T Named<T>(string strName, Point objLocation) where T : Control, new()
        {
            T objControl = new T();
            objControl.Name = strName;
            objControl.Location = objLocation;
            return objControl;
        }

        protected static Button NewButton(string strName, string strText, Point objLocation, EventHandler handler)
        {
            Button objButton = Named<Button>(strName, objLocation);
            objButton.Text = strText;
            if (handler != null)
                objButton.Click += handler;
            return objButton;
        }

        protected void Frame(string strName, string strText, Size objSize, params Control[] objControls)
        {
            Controls.AddRange(objControls);
            Name = strName;
            DialogLayout.Frame(this, strText, objSize.Width, objSize.Height);
        }
    }

    /// <summary>
    /// Asks the name of a new (or renamed) report profile; Yes when a name was given. The name goes
    /// to the owning report options screen.
    /// </summary>
    public class frmProfile : frmDialog
    {
        private TextBox txtProfileName;
        private Button btnOK;
        private Button btnCancel;

        public frmProfile()
        {
            txtProfileName = Named<TextBox>("txtProfileName", new Point(100, 15));
            txtProfileName.Width = 220;
            txtProfileName.MaxLength = 50;
            btnOK = NewButton("btnOK", "&OK", new Point(164, 50), new EventHandler(btnOK_Click));
            btnCancel = NewButton("btnCancel", "&Cancel", new Point(245, 50), null);
            btnCancel.DialogResult = DialogResult.Cancel;
            Frame("frmProfile", "Save Profile", new Size(335, 85), Line<Label>(new Point(12, 18), "Profile name:"), txtProfileName, btnOK, btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += delegate
            {
                frmReportOptions objOwner = Owner as frmReportOptions;
                if (objOwner != null)
                    txtProfileName.Text = objOwner.ProfileName;
            };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string strName = txtProfileName.Text.Trim();
            if (strName == "")
            {
                MessageBox.Show("Please enter a profile name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (new clsProfile().Profile_Name_Exist(strName) > 0)
            {
                MessageBox.Show("A profile with this name exists already. Please enter another name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            ((frmReportOptions)Owner).ProfileName = strName;
            DialogResult = DialogResult.Yes;
        }
    }

    /// <summary>
    /// The custom time range of a report: the first and last day, and for the other reports the
    /// hours of each weekday (24 characters of 0/1 per day, in objSelCustomTime.objCustTime).
    /// </summary>
    public class frmAdvTime : frmDialog
    {
        public int m_intReportType;
        public clsCustomTime objSelCustomTime;
        private DateTimePicker dtpStart;
        private DateTimePicker dtpEnd;
        private Button btnOK;

        public frmAdvTime()
        {
            dtpStart = Named<DateTimePicker>("dtpStart", new Point(60, 15));
            dtpStart.Format = DateTimePickerFormat.Short;
            dtpEnd = Named<DateTimePicker>("dtpEnd", new Point(60, 45));
            dtpEnd.Format = DateTimePickerFormat.Short;
            btnOK = NewButton("btnOK", "&OK", new Point(100, 80), new EventHandler(btnOK_Click));
            Frame("frmAdvTime", "Custom Time Range", new Size(280, 115),
                Line<Label>(new Point(12, 18), "From:"), Line<Label>(new Point(12, 48), "To:"), dtpStart, dtpEnd, btnOK);
            AcceptButton = btnOK;
            Load += delegate
            {
                if (objSelCustomTime.dtStartDate != DateTime.MinValue)
                    dtpStart.Value = objSelCustomTime.dtStartDate;
                if (objSelCustomTime.dtEndDate != DateTime.MinValue)
                    dtpEnd.Value = objSelCustomTime.dtEndDate;
                // The hourly graph covers one day.
                dtpEnd.Enabled = m_intReportType != (int)Config.reportType.Graph_HourlyBrowsing;
            };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (dtpEnd.Enabled && dtpEnd.Value.Date < dtpStart.Value.Date)
            {
                MessageBox.Show("The end date must not be before the start date.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            objSelCustomTime.dtStartDate = dtpStart.Value.Date;
            objSelCustomTime.dtEndDate = dtpEnd.Enabled ? dtpEnd.Value.Date : DateTime.MinValue;
            Close();
        }
    }

    /// <summary>
    /// The PCs (PC mode) or users (user mode) a report covers: the console's tree, the checked
    /// nodes go into the report options' tables under the selected object's key.
    /// </summary>
    public class frmPCUser : frmDialog
    {
        public Hashtable hshPCHashTable = new Hashtable();
        public Hashtable hshUserHashTable = new Hashtable();
        public int g_intOwner;
        private ListView lvwPCUser;
        private Button btnOK;

        public frmPCUser()
        {
            lvwPCUser = Named<ListView>("lvwPCUser", new Point(12, 12));
            lvwPCUser.View = View.List;
            lvwPCUser.CheckBoxes = true;
            lvwPCUser.Size = new Size(300, 260);
            btnOK = NewButton("btnOK", "&OK", new Point(237, 282), new EventHandler(btnOK_Click));
            Frame("frmPCUser", Config.g_blnModePC ? "Select PCs" : "Select Users", new Size(325, 315), lvwPCUser, btnOK);
            AcceptButton = btnOK;
            Load += new EventHandler(frmPCUser_Load);
        }

        private Hashtable CurrentTable
        {
            get { return Config.g_blnModePC ? hshPCHashTable : hshUserHashTable; }
        }

        /// <summary>
        /// Lists the PCs or users of the console's tree; those already chosen are checked.
        /// </summary>
        private void frmPCUser_Load(object sender, EventArgs e)
        {
            try
            {
                ArrayList alChosen = new ArrayList();
                foreach (Collection objCollection in CurrentTable.Values)
                    for (int i = 1; i <= objCollection.Count; i++)
                        alChosen.Add(objCollection[i].ToString());
                DataTable dtPCUser = Config.g_ReportOptions.getAllComputersUsers(Config.g_blnModePC ? "COMPUTER_ID, COMPUTER_NAME" : "USER_ID, USER_NAME", Config.g_blnModePC ? "COMPUTER_TABLE" : "USER_TABLE");
                if (dtPCUser == null)
                    return;
                foreach (DataRow dr in dtPCUser.Rows)
                {
                    ListViewItem lvItem = lvwPCUser.Items.Add(Convert.ToString(dr[1]));
                    lvItem.Tag = Convert.ToString(dr[0]);
                    lvItem.Checked = alChosen.Contains(lvItem.Tag);
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Collection objCollection = new Collection();
            foreach (ListViewItem lvItem in lvwPCUser.CheckedItems)
                objCollection.Add(lvItem.Tag.ToString(), lvItem.Tag.ToString(), null, null);
            CurrentTable.Clear();
            CurrentTable.Add(new puIDKey(BRAddin.intConsoleObjectId, BRAddin.intConsoleImageIndex == 3 || BRAddin.intConsoleImageIndex == 4 ? 1 : 0), objCollection);
            Close();
        }
    }

    /// <summary>
    /// The URLs (or applications) of a profile's specific URL/application report, one a line.
    /// </summary>
    public class frmSpecifiedUrls : frmDialog
    {
        private int m_intProfileId;
        private TextBox txtURLs;
        private Button btnOK;

        public frmSpecifiedUrls(int intProfileId)
        {
            m_intProfileId = intProfileId;
            txtURLs = Named<TextBox>("txtURLs", new Point(12, 12));
            txtURLs.Multiline = true;
            txtURLs.ScrollBars = ScrollBars.Vertical;
            txtURLs.Size = new Size(300, 220);
            btnOK = NewButton("btnOK", "&OK", new Point(237, 242), new EventHandler(btnOK_Click));
            Frame("frmSpecifiedUrls", "Select/Add URLs", new Size(325, 275), txtURLs, btnOK);
            Load += delegate
            {
                DataTable dtURLs = new clsProfile().GetProfileURLs(m_intProfileId);
                if (dtURLs != null)
                    foreach (DataRow dr in dtURLs.Rows)
                        txtURLs.AppendText(Convert.ToString(dr[0]) + Environment.NewLine);
            };
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            clsProfile objProfile = new clsProfile();
            objProfile.RemoveAllProfileURLs(m_intProfileId);
            foreach (string strURL in txtURLs.Lines)
                if (strURL.Trim() != "")
                    objProfile.setProfileURLs(m_intProfileId, strURL.Trim());
            Close();
        }
    }

    /// <summary>
    /// The names the URL categories are shown under in the reports (RENAMED_CATEGORY_LIST: 0
    /// lists them, 1 renames one, 2 finds the categories that already carry a name).
    /// </summary>
    public class frmRenamingCategory : frmDialog
    {
        private DataGridView dgvCategories;
        private Button btnOK;

        public frmRenamingCategory()
        {
            dgvCategories = Named<DataGridView>("dgvCategories", new Point(12, 12));
            dgvCategories.Size = new Size(400, 300);
            dgvCategories.AllowUserToAddRows = false;
            dgvCategories.AllowUserToDeleteRows = false;
            dgvCategories.RowHeadersVisible = false;
            dgvCategories.Columns.Add("CATEGORYNAME", "Category");
            dgvCategories.Columns.Add("CUSTOMNAME", "Shown as");
            dgvCategories.Columns[0].ReadOnly = true;
            dgvCategories.Columns[0].Width = 190;
            dgvCategories.Columns[1].Width = 190;
            btnOK = NewButton("btnOK", "&OK", new Point(337, 322), new EventHandler(btnOK_Click));
            Frame("frmRenamingCategory", "Rename Category", new Size(424, 357), dgvCategories, btnOK);
            Load += delegate
            {
                foreach (DataRow dr in RenamedCategoryList(0, "", "").Rows)
                {
                    dgvCategories.Rows.Add(Convert.ToString(dr["CATEGORYNAME"]).Trim(), Convert.ToString(dr["CUSTOMNAME"]).Trim());
                }
            };
        }

        private static DataTable RenamedCategoryList(int intUpdEnable, string strCategoryName, string strNewName)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam("@UPDENABLE", Convert.ToString(intUpdEnable));
            objParam.InsertParam("@UPCATNAME", strCategoryName);
            objParam.InsertParam("@NEWCATNAME", strNewName);
            return new EvnoLor.ExecuteQueries().SearchStoredProcedureDataTable("RENAMED_CATEGORY_LIST", objParam);
        }

        /// <summary>
        /// Saves each changed name; a name another category already carries is refused.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in dgvCategories.Rows)
                {
                    string strCategory = Convert.ToString(row.Cells[0].Value);
                    string strNewName = Convert.ToString(row.Cells[1].Value).Trim();
                    if (strNewName == "")
                        continue;
                    foreach (DataRow dr in RenamedCategoryList(2, strCategory, strNewName).Rows)
                    {
                        if (!string.Equals(Convert.ToString(dr["CATEGORYNAME"]).Trim(), strCategory, StringComparison.OrdinalIgnoreCase))
                        {
                            MessageBox.Show("The name \"" + strNewName + "\" is given to another category already.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                    RenamedCategoryList(1, strCategory, strNewName);
                }
                BRAddin.LogUTY("Report options -> Rename category", "OK");
                Close();
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
    }

    /// <summary>
    /// The tips popup of a screen.
    /// </summary>
    public class frmHelp : Form
    {
        public frmHelp()
        {
            Name = "frmHelp";
            Text = "Tips";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(343, 95);
            ShowInTaskbar = false;
        }
    }

    /// <summary>
    /// Screens the configuration names but that no file opens.
    /// </summary>
    public class frmURLExclusionList : Form
    {
    }

    public class frmEmailReport : Form
    {
    }

    public class frmRemoteDesktop : Form
    {
    }
}
