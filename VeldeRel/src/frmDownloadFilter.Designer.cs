using System;
using System.Windows.Forms;

namespace VeldeRel
{
    public class frmDownloadFilter : Form
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Button btnAdd;
        private Label label1;
        private Button btnOk;
        private Button btnCancel;
        private Button btnApply;
        public Label lblScheduler;
        private PictureBox PBURL;
        private Button btnRemove;
        private DataGridView dgvDownloadFilter;
        private DataGridViewTextBoxColumn Category;
        private DataGridViewLinkColumn FileExt;
        private TextBox txtCategoryName;
        internal Label lblHeader;
        private DataGridViewComboBoxColumn Permission;
        public int m_intGroupID = BCAddin.intConsoleGroupId;
        public schSettings m_objSch = new schSettings();
        private GroupBox GroupBoxLabel;
        public TextBox txtGroupName;
        private Label lblGroupVal;
        private LinkLabel lnkHelp;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewLinkColumn dataGridViewLinkColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        public frmDownloadFilter()
        {
            InitializeComponent();
        }

        private void FillCategoryCombo()
        {
            System.Data.DataTable dtblPermissions = null;
            try
            {
                dtblPermissions = new System.Data.DataTable();
                dtblPermissions.Columns.Add("Value", typeof(int));
                dtblPermissions.Columns.Add("Display", typeof(string));
                dtblPermissions.Rows.Add(new object[] { 2, "Always Allowed" });
                dtblPermissions.Rows.Add(new object[] { 3, "Always Blocked" });
                dtblPermissions.Rows.Add(new object[] { 1, "None" });
                Permission.DisplayMember = "Display";
                Permission.ValueMember = "Value";
                Permission.DataSource = dtblPermissions;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw (ex);
            }
            finally
            {
                dtblPermissions = null;
            }
        }

        private void FillCategory()
        {
            System.Data.DataSet dsetCategory = null;
            string strAdd = string.Empty;
            strAdd = "Add";
            System.Windows.Forms.DataGridViewRow dgvrow;
            System.Windows.Forms.DataGridViewCell dgvCell;
            try
            {
                dsetCategory = new System.Data.DataSet();
                dsetCategory = m_objSch.getFilterCategory(m_intGroupID);
                for (int i = 0; i <= dsetCategory.Tables[0].Rows.Count - 1; i++)
                {
                    dgvrow = new System.Windows.Forms.DataGridViewRow();
                    dgvCell = new System.Windows.Forms.DataGridViewTextBoxCell();
                    dgvCell.Value = dsetCategory.Tables[0].Rows[i][1];
                    dgvCell.Tag = dsetCategory.Tables[0].Rows[i][0];
                    dgvrow.Cells.Add(dgvCell);
                    dgvCell = null;
                    dgvCell = new System.Windows.Forms.DataGridViewLinkCell();
                    dgvCell.Value = strAdd;
                    dgvCell.Style.ForeColor = System.Drawing.Color.White;
                    dgvrow.Cells.Add(dgvCell);
                    dgvCell.Tag = dsetCategory.Tables[0].Rows[i][0];
                    dgvrow.Tag = dsetCategory.Tables[0].Rows[i][2];
                    dgvDownloadFilter.Rows.Add(dgvrow);
                    if (dsetCategory.Tables[0].Rows[i][3] == System.DBNull.Value)
                    {
                        dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value = 1;
                        dgvDownloadFilter.Rows[i].Cells[Permission.Name].Tag = dsetCategory.Tables[0].Rows[i][0];
                    }
                    else
                        if (Convert.ToInt32(dsetCategory.Tables[0].Rows[i][3]) == 0)
                    {
                        dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value = 2;
                        dgvDownloadFilter.Rows[i].Cells[Permission.Name].Tag = dsetCategory.Tables[0].Rows[i][0];
                    }
                    else
                            if (Convert.ToInt32(dsetCategory.Tables[0].Rows[i][3]) == 1)
                    {
                        dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value = 3;
                        dgvDownloadFilter.Rows[i].Cells[Permission.Name].Tag = dsetCategory.Tables[0].Rows[i][0];
                    }
                }
                if (dgvDownloadFilter.RowCount >= 7)
                {
                    Category.Width = 299;
                }
                else
                {
                    Category.Width = 314;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw (ex);
            }
            finally
            {
                dsetCategory = null;
                dgvrow = null;
                dgvCell = null;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                //Restricting unwanted characters in category name
                if (txtCategoryName.Text.IndexOfAny(Config.g_anyOfName) != -1)
                {
                    MessageBox.Show("Category Name contains characters which are not allowed. Characters which are not allowed include `~!@#$%^&*()=+[]©{}®\\|;:\'<>/?,_\"", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtCategoryName.SelectAll();
                    txtCategoryName.Focus();
                    return;
                }
                btnApply.Enabled = true;
                if (txtCategoryName.Text.Trim() != "")
                {
                    int index = m_objSch.InsertFileCategory(txtCategoryName.Text.Trim());
                    if (index > 0)
                    {
                        dgvDownloadFilter.Rows.Clear();
                        FillCategory();
                        BCAddin.SendLogToConsole("UTY: Category added in download filter.", 1, true);
                    }
                    else
                    {
                        MessageBox.Show("Category is already existing in the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        btnAdd.Enabled = false;
                        txtCategoryName.SelectAll();
                        txtCategoryName.Focus();
                    }
                    txtCategoryName.Clear();
                    txtCategoryName.Focus();
                }
                else
                {
                    MessageBox.Show("Please type in Category name that you want to add to the list.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtCategoryName.Focus();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw (ex);
            }
            finally
            {
                btnAdd.Enabled = false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw (ex);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (btnApply.Enabled == true)
                {
                    btnApply_Click(sender, e);
                }
                if (btnApply.Enabled == false)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw (ex);
            }
        }

        private void frmDownloadFilter_Load(object sender, EventArgs e)
        {
            try
            {
                txtGroupName.Text = BCAddin.strConsoleObjectName;
                FillCategoryCombo();
                FillCategory();
                btnAdd.Enabled = false;
                txtCategoryName.Focus();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw (ex);
            }
        }

        private int GetCategoryCount()
        {
            int i = 0;
            int intCategory = 0;
            try
            {
                for (i = 0; i <= dgvDownloadFilter.RowCount - 1; i++)
                {
                    if (Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value) == 2 || (Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value)) == 3)
                    {
                        ++intCategory;
                    }
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            return intCategory;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            int i = 0;
            int intPermission = 0;
            try
            {
                btnApply.Enabled = false;
                for (i = 0; i <= dgvDownloadFilter.RowCount - 1; i++)
                {
                    if (Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value) == 2 || Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value) == 3)
                    {
                        if (Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value) == 2)
                        {
                            intPermission = 0;
                        }
                        else
                        {
                            intPermission = 1;
                        }
                        m_objSch.InsertGroupCategory(Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[0].Tag), m_intGroupID, intPermission);
                    }
                    else
                        if (Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[Permission.Name].Value) == 1)
                    {
                        m_objSch.RemoveGroupCategory(m_intGroupID, Convert.ToInt32(dgvDownloadFilter.Rows[i].Cells[0].Tag));
                    }
                }
                BCAddin.SendMessageToConsole(BCDataProcess.getDownloadFilterData(m_intGroupID.ToString(), "0", BCAddin.intConsoleGroupType, BCAddin.strConsoleObjectName, GetCategoryCount()));
                BCAddin.SendLogToConsole("UTY: Settings are applied in download filter form.", 1, true);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw (ex);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgvDownloadFilter.SelectedCells.Count > 0)
                {
                    DialogResult result = MessageBox.Show("Are you sure you want to delete the category?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        m_objSch.RemoveCategory(Convert.ToInt32(dgvDownloadFilter.CurrentCell.Tag));
                        dgvDownloadFilter.Rows.Clear();
                        FillCategory();
                    }
                    txtCategoryName.Focus();
                    BCAddin.SendLogToConsole("UTY: Category removed in download filer.", 1, true);
                }
                else
                {
                    MessageBox.Show("Please select the category that you want to delete.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw (ex);
            }
        }

        private void txtCategoryName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtCategoryName.Text != "")
                {
                    btnAdd.Enabled = true;
                }
                else
                {
                    btnAdd.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
                throw (ex);
            }
        }

        private void dgvDownloadFilter_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            frmFilterTypes dlgFilterTypes = null;
            try
            {
                if (e.RowIndex != -1)
                {
                    if (dgvDownloadFilter.CurrentCell.ColumnIndex == 1)
                    {
                        dlgFilterTypes = new frmFilterTypes();
                        dlgFilterTypes.lblCategoryValue.Text = dgvDownloadFilter.CurrentRow.Cells[0].Value.ToString();
                        dlgFilterTypes.m_intCategoryId = Convert.ToInt32(dgvDownloadFilter.CurrentCell.Tag);
                        dlgFilterTypes.ShowDialog();
                    }
                    if (dgvDownloadFilter.CurrentCell.ColumnIndex == 2)
                    {
                        btnApply.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                dlgFilterTypes = null;
            }
        }

        private void dgvDownloadFilter_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 1)
                {
                    DataGridViewLinkCell objCell = (DataGridViewLinkCell)dgvDownloadFilter[1, e.RowIndex];
                    objCell.LinkColor = System.Drawing.SystemColors.Highlight;
                    objCell.ActiveLinkColor = System.Drawing.SystemColors.Highlight;
                    objCell.VisitedLinkColor = System.Drawing.SystemColors.Highlight;
                    objCell.Style.SelectionBackColor = System.Drawing.Color.Transparent;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                VeldeRel.func.showHelp(this.Location.X + lnkHelp.Location.X + 7, this.Location.Y + lnkHelp.Location.Y - 6, this);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void dgvDownloadFilter_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDownloadFilter));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCategoryName = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.lblScheduler = new System.Windows.Forms.Label();
            this.btnRemove = new System.Windows.Forms.Button();
            this.PBURL = new System.Windows.Forms.PictureBox();
            this.dgvDownloadFilter = new System.Windows.Forms.DataGridView();
            this.Category = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FileExt = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Permission = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.lblHeader = new System.Windows.Forms.Label();
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.lblGroupVal = new System.Windows.Forms.Label();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewLinkColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownloadFilter)).BeginInit();
            this.GroupBoxLabel.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtCategoryName);
            this.groupBox1.Controls.Add(this.btnAdd);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(7, 75);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(514, 65);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // txtCategoryName
            // 
            this.txtCategoryName.Location = new System.Drawing.Point(10, 34);
            this.txtCategoryName.Name = "txtCategoryName";
            this.txtCategoryName.Size = new System.Drawing.Size(241, 21);
            this.txtCategoryName.TabIndex = 0;
            this.txtCategoryName.TextChanged += new System.EventHandler(this.txtCategoryName_TextChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.Location = new System.Drawing.Point(257, 34);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 21);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Category Name";
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(286, 328);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 21);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(366, 328);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApply
            // 
            this.btnApply.Enabled = false;
            this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnApply.Location = new System.Drawing.Point(446, 328);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 21);
            this.btnApply.TabIndex = 4;
            this.btnApply.Text = "A&pply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // lblScheduler
            // 
            this.lblScheduler.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblScheduler.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblScheduler.Location = new System.Drawing.Point(50, 28);
            this.lblScheduler.Name = "lblScheduler";
            this.lblScheduler.Size = new System.Drawing.Size(210, 13);
            this.lblScheduler.TabIndex = 50;
            this.lblScheduler.Text = "Enable/Disable the downloading  of files";
            // 
            // btnRemove
            // 
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemove.Location = new System.Drawing.Point(206, 328);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 21);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "&Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // PBURL
            // 
            this.PBURL.Image = global::VeldeRel.Properties.Resources.download2_32;
            this.PBURL.Location = new System.Drawing.Point(9, 9);
            this.PBURL.Name = "PBURL";
            this.PBURL.Size = new System.Drawing.Size(35, 33);
            this.PBURL.TabIndex = 49;
            this.PBURL.TabStop = false;
            // 
            // dgvDownloadFilter
            // 
            this.dgvDownloadFilter.AllowUserToAddRows = false;
            this.dgvDownloadFilter.AllowUserToDeleteRows = false;
            this.dgvDownloadFilter.BackgroundColor = System.Drawing.Color.White;
            this.dgvDownloadFilter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDownloadFilter.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvDownloadFilter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDownloadFilter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Category,
            this.FileExt,
            this.Permission});
            this.dgvDownloadFilter.GridColor = System.Drawing.SystemColors.Control;
            this.dgvDownloadFilter.Location = new System.Drawing.Point(8, 146);
            this.dgvDownloadFilter.MultiSelect = false;
            this.dgvDownloadFilter.Name = "dgvDownloadFilter";
            this.dgvDownloadFilter.RowHeadersVisible = false;
            this.dgvDownloadFilter.RowHeadersWidth = 32;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvDownloadFilter.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvDownloadFilter.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvDownloadFilter.RowTemplate.Height = 10;
            this.dgvDownloadFilter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvDownloadFilter.Size = new System.Drawing.Size(513, 175);
            this.dgvDownloadFilter.TabIndex = 52;
            this.dgvDownloadFilter.TabStop = false;
            this.dgvDownloadFilter.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvDownloadFilter_CellFormatting);
            this.dgvDownloadFilter.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDownloadFilter_CellClick);
            this.dgvDownloadFilter.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvDownloadFilter_CellContentClick);
            // 
            // Category
            // 
            this.Category.DataPropertyName = "CATEGORY_ID";
            this.Category.HeaderText = "Category";
            this.Category.Name = "Category";
            this.Category.ReadOnly = true;
            this.Category.Width = 314;
            // 
            // FileExt
            // 
            this.FileExt.ActiveLinkColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.White;
            this.FileExt.DefaultCellStyle = dataGridViewCellStyle6;
            this.FileExt.HeaderText = "File Types";
            this.FileExt.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.FileExt.LinkColor = System.Drawing.Color.White;
            this.FileExt.Name = "FileExt";
            this.FileExt.TrackVisitedState = false;
            this.FileExt.VisitedLinkColor = System.Drawing.Color.White;
            this.FileExt.Width = 62;
            // 
            // Permission
            // 
            this.Permission.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.Permission.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Permission.HeaderText = "Permission";
            this.Permission.Items.AddRange(new object[] {
            "Allowed",
            "Blocked",
            "None"});
            this.Permission.Name = "Permission";
            this.Permission.Width = 132;
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(48, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(145, 21);
            this.lblHeader.TabIndex = 53;
            this.lblHeader.Text = "Download Filter";
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.BackColor = System.Drawing.Color.White;
            this.GroupBoxLabel.Controls.Add(this.txtGroupName);
            this.GroupBoxLabel.Controls.Add(this.lblGroupVal);
            this.GroupBoxLabel.Location = new System.Drawing.Point(7, 44);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(514, 32);
            this.GroupBoxLabel.TabIndex = 55;
            this.GroupBoxLabel.TabStop = false;
            // 
            // txtGroupName
            // 
            this.txtGroupName.BackColor = System.Drawing.Color.White;
            this.txtGroupName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtGroupName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGroupName.ForeColor = System.Drawing.Color.Crimson;
            this.txtGroupName.Location = new System.Drawing.Point(48, 12);
            this.txtGroupName.MaxLength = 30;
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(260, 14);
            this.txtGroupName.TabIndex = 9;
            this.txtGroupName.TabStop = false;
            // 
            // lblGroupVal
            // 
            this.lblGroupVal.AutoSize = true;
            this.lblGroupVal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGroupVal.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblGroupVal.Location = new System.Drawing.Point(7, 12);
            this.lblGroupVal.Name = "lblGroupVal";
            this.lblGroupVal.Size = new System.Drawing.Size(40, 13);
            this.lblGroupVal.TabIndex = 15;
            this.lblGroupVal.Text = "Group:";
            // 
            // lnkHelp
            // 
            this.lnkHelp.LinkColor = System.Drawing.SystemColors.Highlight;
            this.lnkHelp.Location = new System.Drawing.Point(6, 333);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Size = new System.Drawing.Size(32, 16);
            this.lnkHelp.TabIndex = 60;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "CATEGORY_ID";
            this.dataGridViewTextBoxColumn1.HeaderText = "Category";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 314;
            // 
            // dataGridViewLinkColumn1
            // The column is in no grid: its link settings go to the cell template, as Mono's column
            // setters walk the grid's rows.
            // 
            ((System.Windows.Forms.DataGridViewLinkCell)this.dataGridViewLinkColumn1.CellTemplate).ActiveLinkColor = System.Drawing.Color.White;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridViewLinkColumn1.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewLinkColumn1.HeaderText = "File Types";
            ((System.Windows.Forms.DataGridViewLinkCell)this.dataGridViewLinkColumn1.CellTemplate).LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            ((System.Windows.Forms.DataGridViewLinkCell)this.dataGridViewLinkColumn1.CellTemplate).LinkColor = System.Drawing.Color.White;
            this.dataGridViewLinkColumn1.Name = "dataGridViewLinkColumn1";
            ((System.Windows.Forms.DataGridViewLinkCell)this.dataGridViewLinkColumn1.CellTemplate).TrackVisitedState = false;
            ((System.Windows.Forms.DataGridViewLinkCell)this.dataGridViewLinkColumn1.CellTemplate).VisitedLinkColor = System.Drawing.Color.White;
            this.dataGridViewLinkColumn1.Width = 62;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.dataGridViewComboBoxColumn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewComboBoxColumn1.HeaderText = "Permission";
            this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "Allowed",
            "Blocked",
            "None"});
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Width = 132;
            // 
            // frmDownloadFilter
            // 
            this.AcceptButton = this.btnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(529, 357);
            this.Controls.Add(this.lnkHelp);
            this.Controls.Add(this.GroupBoxLabel);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.dgvDownloadFilter);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lblScheduler);
            this.Controls.Add(this.PBURL);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDownloadFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Filter";
            this.Load += new System.EventHandler(this.frmDownloadFilter_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownloadFilter)).EndInit();
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
