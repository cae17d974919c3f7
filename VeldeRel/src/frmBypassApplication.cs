using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// Applications of the selected group that get around the internet restrictions, and the
    /// switch that bypasses the common applications as well.
    /// </summary>
    public class frmBypassApplication : frmDialog
    {
        private schSettings m_objSch = new schSettings();
        /// <summary>
        /// The stored ids loaded last; applyBypassExes removes those no longer listed.
        /// </summary>
        private ArrayList alList = new ArrayList();
        private Label lblApplication;
        private TextBox txtApplication;
        private Button btnBrowse;
        private Label lblDescription;
        private TextBox txtDescription;
        private Button btnAdd;
        private ListView lvwApplication;
        private ColumnHeader colApplication;
        private ColumnHeader colDescription;
        private Button btnEdit;
        private Button btnRemove;
        private CheckBox chkBypassCommonApplications;
        private LinkLabel lnkHelp;
        private OpenFileDialog OFD;

        public frmBypassApplication()
        {
            InitializeComponent();
        }

        private void frmBypassApplication_Load(object sender, EventArgs e)
        {
            try
            {
                LoadApplications();
                chkBypassCommonApplications.Checked = m_objSch.getEnableBypassCommonAppState(BCAddin.intConsoleGroupId) == 1;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                btnApply.Enabled = false;
            }
        }

        private void LoadApplications()
        {
            DataTable dtEXEs = m_objSch.getBypassEXEs(BCAddin.intConsoleGroupId);
            ListViewItem itmx;
            alList = new ArrayList();
            lvwApplication.Items.Clear();
            if (dtEXEs != null)
            {
                for (int i = 0; i < dtEXEs.Rows.Count; i++)
                {
                    itmx = new ListViewItem(dtEXEs.Rows[i]["EXE_NAME"].ToString());
                    itmx.SubItems.Add(dtEXEs.Rows[i]["EXE_DESC"].ToString());
                    itmx.Tag = dtEXEs.Rows[i]["EXE_BYP_ID"].ToString();
                    lvwApplication.Items.Add(itmx);
                    alList.Add(itmx.Tag);
                }
            }
            btnRemove.Enabled = false;
            btnEdit.Enabled = false;
        }

        private bool IsListed(string strName)
        {
            foreach (ListViewItem itmx in lvwApplication.Items)
            {
                if (itmx.Text.Trim().ToUpper() == strName.ToUpper())
                    return true;
            }
            return false;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OFD.Filter = "Applications (*.exe)|*.exe";
            if (OFD.ShowDialog() == DialogResult.OK)
                txtApplication.Text = Path.GetFileName(OFD.FileName);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string strName = txtApplication.Text.Trim();
            ListViewItem itmx;
            if (strName == "" || strName.IndexOfAny(Config.g_NewanyOfName) >= 0)
            {
                MessageBox.Show("Please enter a valid application name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtApplication.Focus();
                return;
            }
            if (IsListed(strName))
            {
                MessageBox.Show("The application '" + strName + "' is already in the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            itmx = new ListViewItem(strName);
            itmx.SubItems.Add(txtDescription.Text.Trim());
            lvwApplication.Items.Add(itmx);
            txtApplication.Text = "";
            txtDescription.Text = "";
            btnApply.Enabled = true;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem itmx in lvwApplication.SelectedItems)
                itmx.Remove();
            btnApply.Enabled = true;
        }

        /// <summary>
        /// A stored row is renamed at once through UpdateByPassApplication; a new row only in the
        /// list until Apply.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            ListViewItem itmx;
            ArrayList alNames = new ArrayList();
            if (lvwApplication.SelectedItems.Count == 0)
                return;
            try
            {
                itmx = lvwApplication.SelectedItems[0];
                foreach (ListViewItem item in lvwApplication.Items)
                    alNames.Add(item.Text);
                Config.g_UpdateBypassApplication = new frmUpdateBypassApplication();
                Config.g_UpdateBypassApplication.Owner = this;
                Config.g_UpdateBypassApplication.g_intByePassExeID = Convert.ToInt32(itmx.Tag);
                Config.g_UpdateBypassApplication.g_intLstviewIndex = itmx.Index;
                Config.g_UpdateBypassApplication.g_strApplicationName = itmx.Text;
                Config.g_UpdateBypassApplication.g_strDescription = itmx.SubItems[1].Text;
                Config.g_UpdateBypassApplication.g_alList = alNames;
                Config.g_UpdateBypassApplication.ShowDialog();
                if (!Config.g_ApplicationNameModified)
                    return;
                itmx.Text = Config.g_UpdateBypassApplication.g_strApplicationName;
                itmx.SubItems[1].Text = Config.g_UpdateBypassApplication.g_strDescription;
                if (itmx.Tag != null)
                {
                    m_objSch.UpdateByPassApplication(Convert.ToInt32(itmx.Tag), itmx.Text, itmx.SubItems[1].Text);
                    BCAddin.SendMessageToConsole(BCDataProcess.getByPassExeSettingsData(BCAddin.intConsoleGroupId.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                }
                else
                {
                    btnApply.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                Config.g_UpdateBypassApplication = null;
                Config.g_ApplicationNameModified = false;
            }
        }

        private void lvwApplication_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnRemove.Enabled = lvwApplication.SelectedItems.Count > 0;
            btnEdit.Enabled = lvwApplication.SelectedItems.Count == 1;
        }

        private void chkBypassCommonApplications_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Saves the list and the common-applications switch, then tells the server.
        /// </summary>
        protected override void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                m_objSch.applyBypassExes(lvwApplication, BCAddin.intConsoleGroupId, alList);
                m_objSch.UpdateEnableBypassCommonAppState(BCAddin.intConsoleGroupId, chkBypassCommonApplications.Checked ? 1 : 0);
                BCAddin.SendMessageToConsole(BCDataProcess.getByPassExeSettingsData(BCAddin.intConsoleGroupId.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
                BCAddin.SendLogToConsole("UTY: Bypass applications are applied to: " + BCAddin.strConsoleObjectName, 1, true);
                LoadApplications();
                btnApply.Enabled = false;
            }
            catch (Exception ex)
            {
                showError(ex);
            }
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            func.showHelp(Location.X + lnkHelp.Location.X + 6, Location.Y + lnkHelp.Location.Y + 24, this);
        }

        private void InitializeComponent()
        {
            this.lblApplication = new Label();
            this.txtApplication = new TextBox();
            this.btnBrowse = new Button();
            this.lblDescription = new Label();
            this.txtDescription = new TextBox();
            this.btnAdd = new Button();
            this.lvwApplication = new ListView();
            this.colApplication = new ColumnHeader();
            this.colDescription = new ColumnHeader();
            this.btnEdit = new Button();
            this.btnRemove = new Button();
            this.chkBypassCommonApplications = new CheckBox();
            this.lnkHelp = new LinkLabel();
            this.OFD = new OpenFileDialog();
            this.SuspendLayout();
            this.lblApplication.Location = new Point(12, 15);
            this.lblApplication.Size = new Size(80, 20);
            this.lblApplication.Text = "Application:";
            this.txtApplication.Location = new Point(95, 12);
            this.txtApplication.MaxLength = 100;
            this.txtApplication.Name = "txtApplication";
            this.txtApplication.Size = new Size(250, 21);
            this.btnBrowse.Location = new Point(351, 11);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(75, 23);
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            this.lblDescription.Location = new Point(12, 45);
            this.lblDescription.Size = new Size(80, 20);
            this.lblDescription.Text = "Description:";
            this.txtDescription.Location = new Point(95, 42);
            this.txtDescription.MaxLength = 150;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(250, 21);
            this.btnAdd.Location = new Point(351, 41);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.Text = "A&dd";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.colApplication.Text = "Application";
            this.colApplication.Width = 160;
            this.colDescription.Text = "Description";
            this.colDescription.Width = 230;
            this.lvwApplication.Columns.AddRange(new ColumnHeader[] { this.colApplication, this.colDescription });
            this.lvwApplication.FullRowSelect = true;
            this.lvwApplication.HideSelection = false;
            this.lvwApplication.Location = new Point(12, 75);
            this.lvwApplication.Name = "lvwApplication";
            this.lvwApplication.Size = new Size(414, 160);
            this.lvwApplication.View = View.Details;
            this.lvwApplication.SelectedIndexChanged += new EventHandler(this.lvwApplication_SelectedIndexChanged);
            this.btnEdit.Location = new Point(270, 241);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(75, 23);
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            this.btnRemove.Location = new Point(351, 241);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(75, 23);
            this.btnRemove.Text = "&Remove";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.chkBypassCommonApplications.Location = new Point(12, 244);
            this.chkBypassCommonApplications.Name = "chkBypassCommonApplications";
            this.chkBypassCommonApplications.Size = new Size(240, 20);
            this.chkBypassCommonApplications.Text = "Bypass Common Applications";
            this.chkBypassCommonApplications.CheckedChanged += new EventHandler(this.chkBypassCommonApplications_CheckedChanged);
            this.lnkHelp.Location = new Point(12, 279);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new Size(40, 20);
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            this.Controls.Add(this.lblApplication);
            this.Controls.Add(this.txtApplication);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.lvwApplication);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.chkBypassCommonApplications);
            this.Controls.Add(this.lnkHelp);
            initDialog("frmBypassApplication", "Bypass Application", new Size(438, 311), true);
            this.Load += new EventHandler(this.frmBypassApplication_Load);
            this.ResumeLayout(false);
        }
    }
}
