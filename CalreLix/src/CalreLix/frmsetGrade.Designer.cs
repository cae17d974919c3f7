namespace CalreLix
{
    partial class frmsetGrade
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView dgvSetURL;
        private System.Windows.Forms.TextBox txtURL;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Label lblURL;
        internal System.Windows.Forms.Label lblHeader;
        public System.Windows.Forms.Label lblScheduler;
        private System.Windows.Forms.PictureBox PBURL;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.GroupBox gbAddUrl;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox chkPro;
        private System.Windows.Forms.CheckBox chkNeu;
        private System.Windows.Forms.CheckBox chkUnPro;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnSrch;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Button btnCncl;
        private System.Data.DataTable catDT = new System.Data.DataTable();
        private System.Windows.Forms.DataGridViewRow objDataGridViewRow = new System.Windows.Forms.DataGridViewRow();
        private System.Collections.Generic.List<string> selURL = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> selURLtxt = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> selPro = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> selNeu = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> selUnpro = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.List<string> importList = new System.Collections.Generic.List<string>();
        private System.Collections.Hashtable selGrade = new System.Collections.Hashtable();
        private System.Windows.Forms.DataGridViewTextBoxColumn URL;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmProdutive;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmNeutral;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clmUnProductive;
        private bool msgStatus = false;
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmsetGrade));
            this.dgvSetURL = new System.Windows.Forms.DataGridView();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.lblURL = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblScheduler = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gbAddUrl = new System.Windows.Forms.GroupBox();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.chkPro = new System.Windows.Forms.CheckBox();
            this.chkNeu = new System.Windows.Forms.CheckBox();
            this.chkUnPro = new System.Windows.Forms.CheckBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.btnCncl = new System.Windows.Forms.Button();
            this.btnSrch = new System.Windows.Forms.Button();
            this.PBURL = new System.Windows.Forms.PictureBox();
            this.URL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmProdutive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmNeutral = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.clmUnProductive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetURL)).BeginInit();
            this.gbAddUrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvSetURL
            // 
            this.dgvSetURL.AllowUserToAddRows = false;
            this.dgvSetURL.AllowUserToDeleteRows = false;
            this.dgvSetURL.AllowUserToResizeColumns = false;
            this.dgvSetURL.AllowUserToResizeRows = false;
            this.dgvSetURL.BackgroundColor = System.Drawing.Color.White;
            this.dgvSetURL.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvSetURL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSetURL.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.URL,
            this.clmProdutive,
            this.clmNeutral,
            this.clmUnProductive});
            this.dgvSetURL.GridColor = System.Drawing.SystemColors.Control;
            this.dgvSetURL.Location = new System.Drawing.Point(11, 98);
            this.dgvSetURL.Name = "dgvSetURL";
            this.dgvSetURL.ReadOnly = true;
            this.dgvSetURL.RowHeadersVisible = false;
            this.dgvSetURL.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvSetURL.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvSetURL.Size = new System.Drawing.Size(682, 231);
            this.dgvSetURL.TabIndex = 4;
            this.dgvSetURL.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSetURL_ColumnHeaderMouseClick);
            this.dgvSetURL.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvSetURL_CellMouseMove);
            this.dgvSetURL.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvSetURL_CellFormatting);
            this.dgvSetURL.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvSetURL_CellPainting);
            this.dgvSetURL.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSetURL_CellClick);
            this.dgvSetURL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvSetURL_KeyDown);
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(50, 12);
            this.txtURL.MaxLength = 300;
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(311, 20);
            this.txtURL.TabIndex = 2;
            this.txtURL.TextChanged += new System.EventHandler(this.txtURL_TextChanged);
            this.txtURL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtURL_KeyDown);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.White;
            this.btnAdd.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAdd.Location = new System.Drawing.Point(366, 11);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(64, 21);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(519, 337);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(84, 21);
            this.btnImport.TabIndex = 7;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(341, 337);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(84, 21);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lblURL
            // 
            this.lblURL.AutoSize = true;
            this.lblURL.Location = new System.Drawing.Point(5, 16);
            this.lblURL.Name = "lblURL";
            this.lblURL.Size = new System.Drawing.Size(43, 13);
            this.lblURL.TabIndex = 0;
            this.lblURL.Text = "Domain";
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(53, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(337, 21);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Productivity-URL Grading";
            // 
            // lblScheduler
            // 
            this.lblScheduler.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblScheduler.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblScheduler.Location = new System.Drawing.Point(55, 28);
            this.lblScheduler.Name = "lblScheduler";
            this.lblScheduler.Size = new System.Drawing.Size(396, 14);
            this.lblScheduler.TabIndex = 0;
            this.lblScheduler.Text = "Assign Grades to URLs  for Productivity Tracking";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(430, 337);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(84, 21);
            this.btnUpdate.TabIndex = 5;
            this.btnUpdate.Text = "Apply";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "ofdURL";
            // 
            // gbAddUrl
            // 
            this.gbAddUrl.Controls.Add(this.txtURL);
            this.gbAddUrl.Controls.Add(this.btnAdd);
            this.gbAddUrl.Controls.Add(this.lblURL);
            this.gbAddUrl.Location = new System.Drawing.Point(11, 56);
            this.gbAddUrl.Name = "gbAddUrl";
            this.gbAddUrl.Size = new System.Drawing.Size(435, 36);
            this.gbAddUrl.TabIndex = 1;
            this.gbAddUrl.TabStop = false;
            // 
            // txtSearch
            // 
            this.txtSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearch.ForeColor = System.Drawing.Color.DarkGray;
            this.txtSearch.Location = new System.Drawing.Point(487, 67);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(177, 21);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.Text = "  Search URL Name";
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            this.txtSearch.Click += new System.EventHandler(this.txtSearch_Click);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(609, 337);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(84, 21);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // chkPro
            // 
            this.chkPro.AutoSize = true;
            this.chkPro.Location = new System.Drawing.Point(411, 103);
            this.chkPro.Name = "chkPro";
            this.chkPro.Size = new System.Drawing.Size(15, 14);
            this.chkPro.TabIndex = 9;
            this.chkPro.UseVisualStyleBackColor = true;
            this.chkPro.CheckStateChanged += new System.EventHandler(this.chkPro_CheckStateChanged);
            this.chkPro.CheckedChanged += new System.EventHandler(this.chkPro_CheckedChanged);
            // 
            // chkNeu
            // 
            this.chkNeu.AutoSize = true;
            this.chkNeu.Location = new System.Drawing.Point(506, 103);
            this.chkNeu.Name = "chkNeu";
            this.chkNeu.Size = new System.Drawing.Size(15, 14);
            this.chkNeu.TabIndex = 10;
            this.chkNeu.UseVisualStyleBackColor = true;
            this.chkNeu.CheckStateChanged += new System.EventHandler(this.chkNeu_CheckStateChanged);
            this.chkNeu.CheckedChanged += new System.EventHandler(this.chkNeu_CheckedChanged);
            // 
            // chkUnPro
            // 
            this.chkUnPro.AutoSize = true;
            this.chkUnPro.Location = new System.Drawing.Point(586, 103);
            this.chkUnPro.Name = "chkUnPro";
            this.chkUnPro.Size = new System.Drawing.Size(15, 14);
            this.chkUnPro.TabIndex = 11;
            this.chkUnPro.UseVisualStyleBackColor = true;
            this.chkUnPro.CheckStateChanged += new System.EventHandler(this.chkUnPro_CheckStateChanged);
            this.chkUnPro.CheckedChanged += new System.EventHandler(this.chkUnPro_CheckedChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearch.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblSearch.Location = new System.Drawing.Point(447, 70);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(40, 13);
            this.lblSearch.TabIndex = 68;
            this.lblSearch.Text = "Search";
            // 
            // btnCncl
            // 
            this.btnCncl.FlatAppearance.BorderSize = 0;
            this.btnCncl.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.btnCncl.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnCncl.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCncl.Image = global::CalreLix.Properties.Resources.selCancel;
            this.btnCncl.Location = new System.Drawing.Point(665, 67);
            this.btnCncl.Name = "btnCncl";
            this.btnCncl.Size = new System.Drawing.Size(25, 21);
            this.btnCncl.TabIndex = 3;
            this.btnCncl.UseVisualStyleBackColor = true;
            this.btnCncl.Click += new System.EventHandler(this.btnCncl_Click);
            // 
            // btnSrch
            // 
            this.btnSrch.FlatAppearance.BorderSize = 0;
            this.btnSrch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSrch.Image = global::CalreLix.Properties.Resources.searchIcon;
            this.btnSrch.Location = new System.Drawing.Point(665, 67);
            this.btnSrch.Name = "btnSrch";
            this.btnSrch.Size = new System.Drawing.Size(25, 21);
            this.btnSrch.TabIndex = 67;
            this.btnSrch.UseVisualStyleBackColor = true;
            this.btnSrch.Click += new System.EventHandler(this.btnSrch_Click);
            // 
            // PBURL
            // 
            this.PBURL.Image = global::CalreLix.Properties.Resources.urlGrade;
            this.PBURL.Location = new System.Drawing.Point(14, 8);
            this.PBURL.Name = "PBURL";
            this.PBURL.Size = new System.Drawing.Size(35, 41);
            this.PBURL.TabIndex = 57;
            this.PBURL.TabStop = false;
            // 
            // URL
            // 
            this.URL.HeaderText = "Domain";
            this.URL.MaxInputLength = 300;
            this.URL.Name = "URL";
            this.URL.ReadOnly = true;
            this.URL.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.URL.Width = 395;
            // 
            // clmProdutive
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.clmProdutive.DefaultCellStyle = dataGridViewCellStyle1;
            this.clmProdutive.HeaderText = "    Productive";
            this.clmProdutive.Name = "clmProdutive";
            this.clmProdutive.ReadOnly = true;
            this.clmProdutive.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmProdutive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.clmProdutive.Width = 95;
            // 
            // clmNeutral
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = false;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.clmNeutral.DefaultCellStyle = dataGridViewCellStyle2;
            this.clmNeutral.HeaderText = "    Neutral";
            this.clmNeutral.Name = "clmNeutral";
            this.clmNeutral.ReadOnly = true;
            this.clmNeutral.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmNeutral.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.clmNeutral.Width = 80;
            // 
            // clmUnProductive
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = false;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.White;
            this.clmUnProductive.DefaultCellStyle = dataGridViewCellStyle3;
            this.clmUnProductive.HeaderText = "    UnProductive";
            this.clmUnProductive.Name = "clmUnProductive";
            this.clmUnProductive.ReadOnly = true;
            this.clmUnProductive.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.clmUnProductive.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.clmUnProductive.Width = 107;
            // 
            // frmsetGrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(702, 367);
            this.Controls.Add(this.btnCncl);
            this.Controls.Add(this.lblSearch);
            this.Controls.Add(this.chkUnPro);
            this.Controls.Add(this.btnSrch);
            this.Controls.Add(this.chkNeu);
            this.Controls.Add(this.chkPro);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.gbAddUrl);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.lblScheduler);
            this.Controls.Add(this.PBURL);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.dgvSetURL);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmsetGrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Customize URL";
            this.Load += new System.EventHandler(this.frmsetGrade_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmsetGrade_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSetURL)).EndInit();
            this.gbAddUrl.ResumeLayout(false);
            this.gbAddUrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
