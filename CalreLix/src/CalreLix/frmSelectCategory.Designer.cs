namespace CalreLix
{
    partial class frmSelectCategory
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectCategory));
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblUrl = new System.Windows.Forms.Label();
            this.PBURL = new System.Windows.Forms.PictureBox();
            this.grpSelect = new System.Windows.Forms.GroupBox();
            this.btnMoveBack = new System.Windows.Forms.Button();
            this.btnMoveNext = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tabSpecific = new CSharpCustomTabControl.CustomTabControl();
            this.catGrade1 = new System.Windows.Forms.TabPage();
            this.lvwSpecificCategory = new ListViewSorter.MyListView();
            this.chGrade1 = new System.Windows.Forms.ColumnHeader();
            this.customTabControl1 = new CSharpCustomTabControl.CustomTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lvwCategory = new ListViewSorter.MyListView();
            this.chCatList = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).BeginInit();
            this.grpSelect.SuspendLayout();
            this.tabSpecific.SuspendLayout();
            this.catGrade1.SuspendLayout();
            this.customTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(52, 12);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(189, 21);
            this.lblHeader.TabIndex = 51;
            this.lblHeader.Text = "Select Specific Categories";
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblUrl.Location = new System.Drawing.Point(49, 33);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(181, 13);
            this.lblUrl.TabIndex = 50;
            this.lblUrl.Text = "Select specific categories for report.";
            // 
            // PBURL
            // 
            this.PBURL.Image = global::CalreLix.Properties.Resources._1480083833_filter;
            this.PBURL.Location = new System.Drawing.Point(12, 12);
            this.PBURL.Name = "PBURL";
            this.PBURL.Size = new System.Drawing.Size(34, 34);
            this.PBURL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.PBURL.TabIndex = 49;
            this.PBURL.TabStop = false;
            // 
            // grpSelect
            // 
            this.grpSelect.Controls.Add(this.btnMoveBack);
            this.grpSelect.Controls.Add(this.btnMoveNext);
            this.grpSelect.Controls.Add(this.tabSpecific);
            this.grpSelect.Controls.Add(this.customTabControl1);
            this.grpSelect.ForeColor = System.Drawing.SystemColors.Highlight;
            this.grpSelect.Location = new System.Drawing.Point(12, 59);
            this.grpSelect.Name = "grpSelect";
            this.grpSelect.Size = new System.Drawing.Size(656, 467);
            this.grpSelect.TabIndex = 52;
            this.grpSelect.TabStop = false;
            this.grpSelect.Text = "Select Categories";
            // 
            // btnMoveBack
            // 
            this.btnMoveBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoveBack.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnMoveBack.Location = new System.Drawing.Point(306, 215);
            this.btnMoveBack.Name = "btnMoveBack";
            this.btnMoveBack.Size = new System.Drawing.Size(40, 24);
            this.btnMoveBack.TabIndex = 7;
            this.btnMoveBack.Text = "<<";
            this.btnMoveBack.UseVisualStyleBackColor = true;
            this.btnMoveBack.Click += new System.EventHandler(this.btnMoveBack_Click);
            // 
            // btnMoveNext
            // 
            this.btnMoveNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoveNext.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btnMoveNext.Location = new System.Drawing.Point(306, 184);
            this.btnMoveNext.Name = "btnMoveNext";
            this.btnMoveNext.Size = new System.Drawing.Size(40, 25);
            this.btnMoveNext.TabIndex = 6;
            this.btnMoveNext.Text = ">>";
            this.btnMoveNext.UseVisualStyleBackColor = true;
            this.btnMoveNext.Click += new System.EventHandler(this.btnMoveNext_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(593, 532);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 53;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tabSpecific
            // 
            this.tabSpecific.Controls.Add(this.catGrade1);
            this.tabSpecific.ItemSize = new System.Drawing.Size(0, 16);
            this.tabSpecific.Location = new System.Drawing.Point(352, 24);
            this.tabSpecific.Name = "tabSpecific";
            this.tabSpecific.Padding = new System.Drawing.Point(20, 0);
            this.tabSpecific.SelectedIndex = 0;
            this.tabSpecific.Size = new System.Drawing.Size(295, 438);
            this.tabSpecific.TabIndex = 5;
            // 
            // catGrade1
            // 
            this.catGrade1.Controls.Add(this.lvwSpecificCategory);
            this.catGrade1.Location = new System.Drawing.Point(4, 20);
            this.catGrade1.Name = "catGrade1";
            this.catGrade1.Padding = new System.Windows.Forms.Padding(3);
            this.catGrade1.Size = new System.Drawing.Size(287, 414);
            this.catGrade1.TabIndex = 0;
            this.catGrade1.Text = "Selected Category List";
            this.catGrade1.UseVisualStyleBackColor = true;
            // 
            // lvwSpecificCategory
            // 
            this.lvwSpecificCategory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chGrade1});
            this.lvwSpecificCategory.FullRowSelect = true;
            this.lvwSpecificCategory.GridLines = true;
            this.lvwSpecificCategory.Location = new System.Drawing.Point(7, 7);
            this.lvwSpecificCategory.Name = "lvwSpecificCategory";
            this.lvwSpecificCategory.Size = new System.Drawing.Size(273, 402);
            this.lvwSpecificCategory.TabIndex = 0;
            this.lvwSpecificCategory.UseCompatibleStateImageBehavior = false;
            this.lvwSpecificCategory.View = System.Windows.Forms.View.Details;
            this.lvwSpecificCategory.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvwSpecificCategory_MouseDoubleClick);
            this.lvwSpecificCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwSpecificCategory_KeyDown);
            // 
            // chGrade1
            // 
            this.chGrade1.Text = "Categories";
            this.chGrade1.Width = 267;
            // 
            // customTabControl1
            // 
            this.customTabControl1.Controls.Add(this.tabPage1);
            this.customTabControl1.ItemSize = new System.Drawing.Size(0, 16);
            this.customTabControl1.Location = new System.Drawing.Point(6, 24);
            this.customTabControl1.Name = "customTabControl1";
            this.customTabControl1.Padding = new System.Drawing.Point(20, 0);
            this.customTabControl1.SelectedIndex = 0;
            this.customTabControl1.Size = new System.Drawing.Size(294, 438);
            this.customTabControl1.TabIndex = 4;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lvwCategory);
            this.tabPage1.Location = new System.Drawing.Point(4, 20);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(286, 414);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Category List";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lvwCategory
            // 
            this.lvwCategory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chCatList});
            this.lvwCategory.FullRowSelect = true;
            this.lvwCategory.GridLines = true;
            this.lvwCategory.Location = new System.Drawing.Point(7, 6);
            this.lvwCategory.Name = "lvwCategory";
            this.lvwCategory.Size = new System.Drawing.Size(273, 402);
            this.lvwCategory.TabIndex = 0;
            this.lvwCategory.UseCompatibleStateImageBehavior = false;
            this.lvwCategory.View = System.Windows.Forms.View.Details;
            this.lvwCategory.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvwCategory_MouseDoubleClick);
            this.lvwCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwCategory_KeyDown);
            // 
            // chCatList
            // 
            this.chCatList.Tag = "";
            this.chCatList.Text = "Categories";
            this.chCatList.Width = 267;
            // 
            // frmSelectCategory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(675, 560);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpSelect);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.PBURL);
            this.Controls.Add(this.lblUrl);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectCategory";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Specific Category";
            this.Load += new System.EventHandler(this.frmSelectCategory_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSelectCategory_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.PBURL)).EndInit();
            this.grpSelect.ResumeLayout(false);
            this.tabSpecific.ResumeLayout(false);
            this.catGrade1.ResumeLayout(false);
            this.customTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.PictureBox PBURL;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.GroupBox grpSelect;
        private System.Windows.Forms.Button btnMoveBack;
        private System.Windows.Forms.Button btnMoveNext;
        private CSharpCustomTabControl.CustomTabControl tabSpecific;
        private System.Windows.Forms.TabPage catGrade1;
        private ListViewSorter.MyListView lvwSpecificCategory;
        private System.Windows.Forms.ColumnHeader chGrade1;
        private CSharpCustomTabControl.CustomTabControl customTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private ListViewSorter.MyListView lvwCategory;
        private System.Windows.Forms.ColumnHeader chCatList;
        private System.Windows.Forms.Button btnOk;
    }
}
