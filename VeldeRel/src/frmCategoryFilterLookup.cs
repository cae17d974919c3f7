using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VeldeRel
{
    /// <summary>
    /// URL Category Lookup of the open category filter: finds whether a URL is on the group's
    /// allowed (1) or blocked (2) list and adds it to either, and blocks or unblocks categories.
    /// The category choices go into objSelCategoryLookup, which frmCategoryFilter applies to
    /// its lists once the dialog closes with m_blnEnableApply set.
    /// </summary>
    public class frmCategoryFilterLookup : Form
    {
        public clsCategoryLookup objSelCategoryLookup;
        private urlFiltering m_objURL = new urlFiltering();
        private Label lblURL;
        private TextBox txtURL;
        private Button btnSearch;
        private Label lblResult;
        private Button btnAllowed;
        private Button btnBlocked;
        private ListView lvwCategory;
        private ColumnHeader colCategory;
        private ColumnHeader colStatus;
        private Button btnBlockUnblock;
        private LinkLabel lnkHelp;
        private Button btnClose;

        public frmCategoryFilterLookup()
        {
            InitializeComponent();
        }

        private int getGroupId()
        {
            return Config.g_frmCategoryFilter != null ? Config.g_frmCategoryFilter.m_intCatGroup : BCAddin.intConsoleGroupId;
        }

        /// <summary>
        /// Lists the group's allowed and blocked categories as the category filter loads them.
        /// </summary>
        private void frmCategoryFilterLookup_Load(object sender, EventArgs e)
        {
            try
            {
                if (objSelCategoryLookup == null)
                    objSelCategoryLookup = new clsCategoryLookup();
                addCategories(m_objURL.FillCategoryList(getGroupId()), "Allowed");
                addCategories(m_objURL.FillBlockedCategoryList(getGroupId()), "Blocked");
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void addCategories(System.Data.DataTable dtbl, string strStatus)
        {
            ListViewItem itmx;
            if (dtbl == null)
                return;
            for (int i = 0; i < dtbl.Rows.Count; i++)
            {
                if (dtbl.Rows[i]["CATEGORY_NAME"].ToString().Trim() == "" || dtbl.Rows[i]["CATEGORY_ID"].ToString().Trim() == "")
                    continue;
                itmx = lvwCategory.Items.Add(dtbl.Rows[i]["CATEGORY_NAME"].ToString());
                itmx.SubItems.Add(strStatus);
                itmx.Tag = Convert.ToInt32(dtbl.Rows[i]["CATEGORY_ID"].ToString());
            }
        }

        private bool checkURL()
        {
            string strURL = txtURL.Text.Trim();
            if (strURL == "" || strURL.IndexOfAny(Config.g_anyOfURL) >= 0 || strURL.Contains("://"))
            {
                MessageBox.Show("Please enter a valid URL without the prefix http:// or https://.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtURL.Focus();
                return false;
            }
            return true;
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (!checkURL())
                return;
            switch (m_objURL.GetCategoryURLListType(getGroupId().ToString(), txtURL.Text.Trim()))
            {
                case 1:
                    lblResult.Text = "'" + txtURL.Text.Trim() + "' is in the URL Allowed List.";
                    break;
                case 2:
                    lblResult.Text = "'" + txtURL.Text.Trim() + "' is in the URL Blocked List.";
                    break;
                default:
                    lblResult.Text = "'" + txtURL.Text.Trim() + "' is in neither list.";
                    break;
            }
        }

        private void addURL(int intCategoryType, string strList)
        {
            if (!checkURL())
                return;
            m_objURL.InsertCategoryURL(getGroupId().ToString(), txtURL.Text.Trim(), intCategoryType);
            BCAddin.SendMessageToConsole(BCDataProcess.getCategoryFilterData(getGroupId().ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName));
            lblResult.Text = "'" + txtURL.Text.Trim() + "' is added to the URL " + strList + " List.";
        }

        private void btnAllowed_Click(object sender, EventArgs e)
        {
            addURL(1, "Allowed");
        }

        private void btnBlocked_Click(object sender, EventArgs e)
        {
            addURL(2, "Blocked");
        }

        /// <summary>
        /// Flips the selected categories and records each flip for the category filter; a second
        /// flip takes the first one back.
        /// </summary>
        private void btnBlockUnblock_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem itmx in lvwCategory.SelectedItems)
            {
                if (itmx.SubItems[1].Text == "Allowed")
                {
                    itmx.SubItems[1].Text = "Blocked";
                    if (objSelCategoryLookup.alAllowedList.Contains(itmx.Tag))
                        objSelCategoryLookup.alAllowedList.Remove(itmx.Tag);
                    else
                        objSelCategoryLookup.alBlockedList.Add(itmx.Tag);
                }
                else
                {
                    itmx.SubItems[1].Text = "Allowed";
                    if (objSelCategoryLookup.alBlockedList.Contains(itmx.Tag))
                        objSelCategoryLookup.alBlockedList.Remove(itmx.Tag);
                    else
                        objSelCategoryLookup.alAllowedList.Add(itmx.Tag);
                }
            }
            if (Config.g_frmCategoryFilter != null)
                Config.g_frmCategoryFilter.m_blnEnableApply = objSelCategoryLookup.alAllowedList.Count > 0 || objSelCategoryLookup.alBlockedList.Count > 0;
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            func.showHelp(Location.X + lnkHelp.Location.X + 6, Location.Y + lnkHelp.Location.Y + 24, this);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.lblURL = new Label();
            this.txtURL = new TextBox();
            this.btnSearch = new Button();
            this.lblResult = new Label();
            this.btnAllowed = new Button();
            this.btnBlocked = new Button();
            this.lvwCategory = new ListView();
            this.colCategory = new ColumnHeader();
            this.colStatus = new ColumnHeader();
            this.btnBlockUnblock = new Button();
            this.lnkHelp = new LinkLabel();
            this.btnClose = new Button();
            this.SuspendLayout();
            this.lblURL.Location = new Point(12, 15);
            this.lblURL.Size = new Size(40, 20);
            this.lblURL.Text = "URL:";
            this.txtURL.Location = new Point(55, 12);
            this.txtURL.MaxLength = 100;
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new Size(290, 21);
            this.btnSearch.Location = new Point(351, 11);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new Size(75, 23);
            this.btnSearch.Text = "&Search";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            this.lblResult.Location = new Point(12, 42);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new Size(414, 20);
            this.btnAllowed.Location = new Point(12, 66);
            this.btnAllowed.Name = "btnAllowed";
            this.btnAllowed.Size = new Size(150, 23);
            this.btnAllowed.Text = "Add to &Allowed List";
            this.btnAllowed.Click += new EventHandler(this.btnAllowed_Click);
            this.btnBlocked.Location = new Point(168, 66);
            this.btnBlocked.Name = "btnBlocked";
            this.btnBlocked.Size = new Size(150, 23);
            this.btnBlocked.Text = "Add to Bloc&ked List";
            this.btnBlocked.Click += new EventHandler(this.btnBlocked_Click);
            this.colCategory.Text = "Category";
            this.colCategory.Width = 280;
            this.colStatus.Text = "Status";
            this.colStatus.Width = 100;
            this.lvwCategory.Columns.AddRange(new ColumnHeader[] { this.colCategory, this.colStatus });
            this.lvwCategory.FullRowSelect = true;
            this.lvwCategory.HideSelection = false;
            this.lvwCategory.Location = new Point(12, 98);
            this.lvwCategory.Name = "lvwCategory";
            this.lvwCategory.Size = new Size(414, 180);
            this.lvwCategory.View = View.Details;
            this.btnBlockUnblock.Location = new Point(12, 286);
            this.btnBlockUnblock.Name = "btnBlockUnblock";
            this.btnBlockUnblock.Size = new Size(110, 23);
            this.btnBlockUnblock.Text = "Block/&Unblock";
            this.btnBlockUnblock.Click += new EventHandler(this.btnBlockUnblock_Click);
            this.lnkHelp.Location = new Point(140, 291);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new Size(40, 20);
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            this.btnClose.Location = new Point(351, 286);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(438, 321);
            this.Controls.Add(this.lblURL);
            this.Controls.Add(this.txtURL);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.btnAllowed);
            this.Controls.Add(this.btnBlocked);
            this.Controls.Add(this.lvwCategory);
            this.Controls.Add(this.btnBlockUnblock);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.btnClose);
            this.Font = new Font("Tahoma", 8.25F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCategoryFilterLookup";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "URL Category Lookup";
            this.Load += new EventHandler(this.frmCategoryFilterLookup_Load);
            this.ResumeLayout(false);
        }
    }
}
