/*
 * Shows, for the group in o_groupID, the applications filtered by default and lets the user remove
 * them or restore the removed ones. On Load the list view is filled from the
 * GROUP_BROWSERLIST_GET_EXE_NAMES stored procedure through ShowAllEXEs and loadDefaultBrowserList,
 * and each item keeps its BID in Tag. Remove passes the Tag values of the selected items to
 * schSettings.removeDefaultBrowserListExes, and Reset calls schSettings.resetDefaultApplications
 * and rebuilds the list. Each change sets the shared Config.g_DefaultApplicationsModified flag,
 * which Load clears to false. Exceptions are caught and sent to BCAddin.SendLogToConsole, so the
 * form stays open after a failure.
 */
namespace VeldeRel
{
    using CSharpCustomTabControl;
    using EvnoLor;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class frmBrowserListDefault : Form
    {
        /// <summary>
        /// Scroll bar selectors passed as the wBar argument of ShowScrollBar; they are cast to int
        /// at the call.
        /// </summary>
        private long SB_HORZ = 0L;
        private long SB_VERT = 1L;
        private long SB_BOTH = 3L;
        private IContainer components = null;
        private CustomTabControl customTabControl1;
        private TabPage tabPage1;
        private Button btnOk;
        private Button btnRemove;
        private ListView lvwDefault;
        private Button btnAdd;
        private ColumnHeader columnHeader1;
        private ColumnHeader Description;
        internal Label lblHeader;
        internal Label label1;
        private PictureBox pictureBox1;
        private Button btnCancel;

        public frmBrowserListDefault()
        {
            this.InitializeComponent();
        }

        [DllImport("user32", EntryPoint="ShowScrollBar")]
        private static extern bool ShowScrollBar(IntPtr hwnd, int wBar, bool bShow);

        /// <summary>
        /// Group whose list is shown and edited. Load reads it, so set it before the form is shown;
        /// if it is never set it stays 0.
        /// </summary>
        public int o_groupID { get; set; }

        /// <summary>
        /// Uses the list view's Handle, so it must run once the control exists; Load calls it after
        /// the items are filled.
        /// </summary>
        private void HideHorizontalScrollBar()
        {
            ShowScrollBar(this.lvwDefault.Handle, (int) this.SB_HORZ, false);
        }

        /// <summary>
        /// On any exception the failure is logged and the empty table created up front is returned,
        /// so callers get zero rows, not an exception.
        /// </summary>
        public DataTable ShowAllEXEs(string strGroupID)
        {
            obviTor table = new obviTor();
            ExecuteQueries queries = new ExecuteQueries();
            DataTable dtDefault = new DataTable();
            try
            {
                table.InsertParam("@GROUP_ID", strGroupID);
                dtDefault = queries.SearchStoredProcedureDataTable("GROUP_BROWSERLIST_GET_EXE_NAMES", table);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            return dtDefault;
        }

        /// <summary>
        /// Rebuilds nothing by itself: items are only inserted or appended, so callers must clear
        /// lvwDefault first (ResetBrowserList does) or entries repeat.
        /// </summary>
        private void loadDefaultBrowserList()
        {
            new obviTor();
            new ExecuteQueries();
            DataTable dtDefault = new DataTable();
            ListViewItem lvitem = null;
            string strExes = "3,4,5,6,7,28,29,31,32,33,34,35,36";
            string[] strArrIDs = strExes.Split(new char[] { ',' });
            try
            {
                dtDefault = this.ShowAllEXEs(this.o_groupID.ToString());
                // Sorting the default view and copying it back with ToTable gives rows in BID
                // order before placement starts.
                dtDefault.DefaultView.Sort = "BID";
                dtDefault = dtDefault.DefaultView.ToTable();
                int count = 0;
                for (int i = 0; i < dtDefault.Rows.Count; i++)
                {
                    // Rows whose DEFAULT_ value is "1" are left out of the list.
                    if (dtDefault.Rows[i]["DEFAULT_"].ToString() != "1")
                    {
                        lvitem = new ListViewItem(dtDefault.Rows[i]["EXE_NAME"].ToString());
                        // Rows whose BID is in strArrIDs go to the top, in BID order, at index
                        // count.
                        if (this.IsDefault_ID(dtDefault.Rows[i]["BID"].ToString(), strArrIDs))
                        {
                            this.lvwDefault.Items.Insert(count, lvitem);
                            count++;
                        }
                        else if (dtDefault.Rows[i]["EXE_NAME"].ToString().ToUpper() == "IEXPLORE.EXE.MUI")
                        {
                            // Goes at index 1 once a listed ID is present, else at 0. With two
                            // listed IDs already placed (count 2) it lands between them. With
                            // count 0 it lands at 0, and the next listed IDs, inserted at index 0
                            // and then 1, push it below them, because count is not raised for this
                            // row.
                            int pos = (count == 0) ? 0 : 1;
                            this.lvwDefault.Items.Insert(pos, lvitem);
                        }
                        else
                        {
                            this.lvwDefault.Items.Add(lvitem);
                        }
                        lvitem.SubItems.Add(dtDefault.Rows[i]["EXE_DESC"].ToString());
                        // Tag holds the BID as a string; btnRemove_Click and AddBrowserList read
                        // it back.
                        lvitem.Tag = dtDefault.Rows[i]["BID"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Exact, case-insensitive match against each entry. Setting i to the array length ends the
        /// loop at the first match, so with ids {"3","4"}, "4" returns true and "40" returns false.
        /// </summary>
        private bool IsDefault_ID(string p, string[] strArrIDs)
        {
            bool retVal = false;
            for (int i = 0; i < strArrIDs.Length; i++)
            {
                if (p.ToUpper() == strArrIDs[i].ToString().ToUpper())
                {
                    retVal = true;
                    i = strArrIDs.Length;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Works only after a Yes answer. The list is cleared before loadDefaultBrowserList because
        /// that method only adds items. The reset uses BCAddin.intConsoleGroupId, not o_groupID.
        /// </summary>
        private void ResetBrowserList()
        {
            schSettings settings = new schSettings();
            if (MessageBox.Show("This will add all default application(s) previously removed from the list. Do you want to continue?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                BCAddin.LogUTY("Default filter list", "Reset");
                Config.g_DefaultApplicationsModified = true;
                settings.resetDefaultApplications(BCAddin.intConsoleGroupId.ToString());
                this.lvwDefault.Items.Clear();
                this.loadDefaultBrowserList();
                MessageBox.Show("All default applications are added to filtering list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void AddBrowserList()
        {
            if (MessageBox.Show("Do you want to add the selected items to browserlist?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                schSettings settings = new schSettings();
                // rows keeps only the result of the last call in the loop. With no items selected
                // it stays null and the failure message is shown.
                object rows = new object();
                rows = null;
                foreach (ListViewItem item in this.lvwDefault.SelectedItems)
                {
                    rows = settings.resetDefaultApplications(this.o_groupID.ToString(), item.Tag.ToString());
                }
                if (rows != null)
                {
                    MessageBox.Show("Applications added to browserlist list successfully.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Config.g_DefaultApplicationsModified = true;
                    this.Close();
                }
                else
                {
                    MessageBox.Show("Unable to add applications to browserlist list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Config.g_DefaultApplicationsModified = false;
                }
            }
        }

        /// <summary>
        /// The modified flag is cleared first, so it reports only changes made in this session.
        /// Remove is disabled when the list loads empty.
        /// </summary>
        private void frmBrowserListDefault_Load(object sender, EventArgs e)
        {
            Config.g_DefaultApplicationsModified = false;
            this.loadDefaultBrowserList();
            this.HideHorizontalScrollBar();
            if (this.lvwDefault.Items.Count == 0)
            {
                this.btnRemove.Enabled = false;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            BCAddin.LogUTY("Filter list", "OK");
            this.Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Remove is enabled whether or not the user confirmed the reset.
            this.ResetBrowserList();
            this.btnRemove.Enabled = true;
        }

        /// <summary>
        /// Items are removed from the view as their BIDs are collected, and then one call stores
        /// the whole set. A failure in that call is only logged.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            ArrayList lstBID = new ArrayList();
            DialogResult iResult;
            schSettings settings = new schSettings();
            try
            {
                if (this.lvwDefault.SelectedItems.Count == 0)
                {
                    MessageBox.Show("Please select the application(s) name that you want to remove.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    iResult = MessageBox.Show("Filtering will be disabled for the selected application(s). " + Environment.NewLine + "Are you sure you want to remove them from the filtering list?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                    if (iResult == DialogResult.Yes)
                    {
                        BCAddin.LogUTY("Filter list", "Remove");
                        foreach (ListViewItem item in this.lvwDefault.SelectedItems)
                        {
                            lstBID.Add(item.Tag);
                            item.Remove();
                            Config.g_DefaultApplicationsModified = true;
                        }
                        settings.removeDefaultBrowserListExes(this.o_groupID, lstBID);
                        // Disabling Remove when the list is empty matches the state that Load
                        // sets.
                        if (this.lvwDefault.Items.Count == 0)
                        {
                            this.btnRemove.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// The built-in ListView.Sorting orders items by their text, so every column header toggles
        /// the same name-based ascending/descending order.
        /// </summary>
        private void lvwDefault_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (this.lvwDefault.Sorting == SortOrder.Ascending)
            {
                this.lvwDefault.Sorting = SortOrder.Descending;
            }
            else
            {
                this.lvwDefault.Sorting = SortOrder.Ascending;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lvwDefault_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Modifiers must equal Control exactly, so Ctrl+Shift+A does not select all.
                if (((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.A)) && (this.lvwDefault.Items.Count > 0))
                {
                    foreach (ListViewItem item in this.lvwDefault.Items)
                    {
                        item.Selected = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void lvwDefault_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // DrawDefault lets the control paint the item itself; the line drawn after it is
            // extra.
            e.DrawDefault = true;
            Point p1;
            p1 = new Point();
            Rectangle bounds = e.Bounds;
            p1.X = bounds.Top;
            p1.Y = e.Bounds.Top;
            e.Graphics.DrawLine(Pens.Black, p1, p1);
        }

        private void lvwDefault_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancel is zero-sized and not a tab stop, but it is the form's CancelButton, so
        /// pressing Esc runs btnCancel_Click and closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBrowserListDefault));
            this.btnOk = new Button();
            this.btnRemove = new Button();
            this.lvwDefault = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.Description = new ColumnHeader();
            this.btnAdd = new Button();
            this.lblHeader = new Label();
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this.btnCancel = new Button();
            this.customTabControl1 = new CustomTabControl();
            this.tabPage1 = new TabPage();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            this.customTabControl1.SuspendLayout();
            base.SuspendLayout();
            this.btnOk.Location = new Point(0x13c, 0x1d3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(0x4b, 0x17);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnRemove.Location = new Point(0xeb, 0x1d3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(0x4b, 0x17);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.lvwDefault.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.Description });
            this.lvwDefault.ForeColor = SystemColors.WindowText;
            this.lvwDefault.FullRowSelect = true;
            this.lvwDefault.GridLines = true;
            this.lvwDefault.HideSelection = false;
            this.lvwDefault.Location = new Point(12, 0x39);
            this.lvwDefault.Name = "lvwDefault";
            this.lvwDefault.Size = new Size(0x17b, 0x194);
            this.lvwDefault.TabIndex = 0;
            this.lvwDefault.TabStop = false;
            this.lvwDefault.UseCompatibleStateImageBehavior = false;
            this.lvwDefault.View = View.Details;
            this.lvwDefault.DrawItem += new DrawListViewItemEventHandler(this.lvwDefault_DrawItem);
            this.lvwDefault.ColumnClick += new ColumnClickEventHandler(this.lvwDefault_ColumnClick);
            this.lvwDefault.KeyDown += new KeyEventHandler(this.lvwDefault_KeyDown);
            this.lvwDefault.DrawSubItem += new DrawListViewSubItemEventHandler(this.lvwDefault_DrawSubItem);
            this.columnHeader1.Text = "Application Name";
            this.columnHeader1.Width = 150;
            this.Description.Text = "Description";
            this.Description.Width = 0xcf;
            this.btnAdd.Location = new Point(12, 0x1d3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(0x4b, 0x17);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Re&set";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.lblHeader.FlatStyle = FlatStyle.System;
            this.lblHeader.Font = new Font("Tahoma", 8f);
            this.lblHeader.ForeColor = SystemColors.Highlight;
            this.lblHeader.Location = new Point(0x41, 0x20);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(270, 15);
            this.lblHeader.TabIndex = 50;
            this.lblHeader.Text = "List of applications filtered by default.";
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Font = new Font("Tahoma", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.Green;
            this.label1.Location = new Point(0x41, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(270, 0x17);
            this.label1.TabIndex = 0x33;
            this.label1.Text = "Default Filtering List";
            this.pictureBox1.Image = Properties.Resources.BCFunnel_filter_40778;
            this.pictureBox1.Location = new Point(12, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x2c, 0x26);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0x34;
            this.pictureBox1.TabStop = false;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(0x9a, 0x1d3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0, 0);
            this.btnCancel.TabIndex = 0x35;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.customTabControl1.Controls.Add(this.tabPage1);
            this.customTabControl1.ItemSize = new Size(0, 15);
            this.customTabControl1.Location = new Point(0x222, 0x5f);
            this.customTabControl1.Name = "customTabControl1";
            this.customTabControl1.Padding = new Point(15, 0);
            this.customTabControl1.SelectedIndex = 0;
            this.customTabControl1.Size = new Size(0x17, 0x1a);
            this.customTabControl1.TabIndex = 0;
            this.tabPage1.Location = new Point(4, 0x13);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(0xf, 3);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "  Default Filter List";
            this.tabPage1.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.CancelButton = this.btnCancel;
            base.ClientSize = new Size(0x193, 0x1f2);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.lblHeader);
            base.Controls.Add(this.lvwDefault);
            base.Controls.Add(this.btnRemove);
            base.Controls.Add(this.btnAdd);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.customTabControl1);
            this.Font = new Font("Tahoma", 8f);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmBrowserListDefault";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Default Filtering List";
            base.Load += new EventHandler(this.frmBrowserListDefault_Load);
            ((ISupportInitialize) this.pictureBox1).EndInit();
            this.customTabControl1.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
