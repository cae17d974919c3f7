namespace VeldeRel
{
	partial class frmFilterTypes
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

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFilterTypes));
            this.lblCategoryValue = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblScheduler = new System.Windows.Forms.Label();
            this.PBFilter = new System.Windows.Forms.PictureBox();
            this.GroupBoxLabel = new System.Windows.Forms.GroupBox();
            this.ofdBrowse = new System.Windows.Forms.OpenFileDialog();
            this.lblHeader = new System.Windows.Forms.Label();
            this.btnAddFileExtensions = new System.Windows.Forms.Button();
            this.tabURL = new CSharpCustomTabControl.CustomTabControl();
            this.taburlfilter = new System.Windows.Forms.TabPage();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnRemoveExt = new System.Windows.Forms.Button();
            this.txtExtension = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lvwFileExtensions = new ListViewSorter.MyListView();
            this.CHurl = new System.Windows.Forms.ColumnHeader();
            ((System.ComponentModel.ISupportInitialize)(this.PBFilter)).BeginInit();
            this.GroupBoxLabel.SuspendLayout();
            this.tabURL.SuspendLayout();
            this.taburlfilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCategoryValue
            // 
            this.lblCategoryValue.AutoSize = true;
            this.lblCategoryValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCategoryValue.ForeColor = System.Drawing.Color.Crimson;
            this.lblCategoryValue.Location = new System.Drawing.Point(62, 13);
            this.lblCategoryValue.Name = "lblCategoryValue";
            this.lblCategoryValue.Size = new System.Drawing.Size(0, 13);
            this.lblCategoryValue.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point(7, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Category:";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(246, 404);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 21);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblScheduler
            // 
            this.lblScheduler.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblScheduler.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblScheduler.Location = new System.Drawing.Point(46, 29);
            this.lblScheduler.Name = "lblScheduler";
            this.lblScheduler.Size = new System.Drawing.Size(148, 13);
            this.lblScheduler.TabIndex = 52;
            this.lblScheduler.Text = "Add/Remove file extensions";
            // 
            // PBFilter
            // 
            this.PBFilter.Image = global::VeldeRel.Properties.Resources.fileExt;
            this.PBFilter.Location = new System.Drawing.Point(7, 8);
            this.PBFilter.Name = "PBFilter";
            this.PBFilter.Size = new System.Drawing.Size(34, 34);
            this.PBFilter.TabIndex = 51;
            this.PBFilter.TabStop = false;
            // 
            // GroupBoxLabel
            // 
            this.GroupBoxLabel.Controls.Add(this.label1);
            this.GroupBoxLabel.Controls.Add(this.lblCategoryValue);
            this.GroupBoxLabel.Location = new System.Drawing.Point(7, 42);
            this.GroupBoxLabel.Name = "GroupBoxLabel";
            this.GroupBoxLabel.Size = new System.Drawing.Size(305, 33);
            this.GroupBoxLabel.TabIndex = 53;
            this.GroupBoxLabel.TabStop = false;
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(46, 8);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(134, 21);
            this.lblHeader.TabIndex = 54;
            this.lblHeader.Text = "File Extensions";
            // 
            // btnAddFileExtensions
            // 
            this.btnAddFileExtensions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnAddFileExtensions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddFileExtensions.Location = new System.Drawing.Point(108, 271);
            this.btnAddFileExtensions.Name = "btnAddFileExtensions";
            this.btnAddFileExtensions.Size = new System.Drawing.Size(59, 21);
            this.btnAddFileExtensions.TabIndex = 1;
            this.btnAddFileExtensions.Text = "&Add";
            this.btnAddFileExtensions.UseVisualStyleBackColor = true;
            this.btnAddFileExtensions.Click += new System.EventHandler(this.btnAddFileExtensions_Click);
            // 
            // tabURL
            // 
            this.tabURL.Controls.Add(this.taburlfilter);
            this.tabURL.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabURL.ItemSize = new System.Drawing.Size(0, 16);
            this.tabURL.Location = new System.Drawing.Point(5, 79);
            this.tabURL.Name = "tabURL";
            this.tabURL.Padding = new System.Drawing.Point(15, 0);
            this.tabURL.SelectedIndex = 0;
            this.tabURL.Size = new System.Drawing.Size(310, 323);
            this.tabURL.TabIndex = 0;
            this.tabURL.TabStop = false;
            // 
            // taburlfilter
            // 
            this.taburlfilter.BackColor = System.Drawing.Color.White;
            this.taburlfilter.Controls.Add(this.btnBrowse);
            this.taburlfilter.Controls.Add(this.btnRemoveExt);
            this.taburlfilter.Controls.Add(this.btnAddFileExtensions);
            this.taburlfilter.Controls.Add(this.txtExtension);
            this.taburlfilter.Controls.Add(this.label2);
            this.taburlfilter.Controls.Add(this.lvwFileExtensions);
            this.taburlfilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.taburlfilter.Location = new System.Drawing.Point(4, 20);
            this.taburlfilter.Name = "taburlfilter";
            this.taburlfilter.Padding = new System.Windows.Forms.Padding(3);
            this.taburlfilter.Size = new System.Drawing.Size(302, 299);
            this.taburlfilter.TabIndex = 0;
            this.taburlfilter.Text = " File Extensions";
            // 
            // btnBrowse
            // 
            this.btnBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.Location = new System.Drawing.Point(172, 271);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(59, 21);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "&Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnRemoveExt
            // 
            this.btnRemoveExt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnRemoveExt.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRemoveExt.Location = new System.Drawing.Point(236, 271);
            this.btnRemoveExt.Name = "btnRemoveExt";
            this.btnRemoveExt.Size = new System.Drawing.Size(59, 21);
            this.btnRemoveExt.TabIndex = 3;
            this.btnRemoveExt.Text = "&Remove";
            this.btnRemoveExt.UseVisualStyleBackColor = true;
            this.btnRemoveExt.Click += new System.EventHandler(this.btnRemoveExt_Click);
            // 
            // txtExtension
            // 
            this.txtExtension.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtExtension.Location = new System.Drawing.Point(7, 270);
            this.txtExtension.MaxLength = 10;
            this.txtExtension.Name = "txtExtension";
            this.txtExtension.Size = new System.Drawing.Size(96, 21);
            this.txtExtension.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(6, 250);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(102, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Enter File Extension";
            // 
            // lvwFileExtensions
            // 
            this.lvwFileExtensions.BackColor = System.Drawing.Color.White;
            this.lvwFileExtensions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.CHurl});
            this.lvwFileExtensions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwFileExtensions.FullRowSelect = true;
            this.lvwFileExtensions.GridLines = true;
            this.lvwFileExtensions.HideSelection = false;
            this.lvwFileExtensions.Location = new System.Drawing.Point(7, 7);
            this.lvwFileExtensions.Name = "lvwFileExtensions";
            this.lvwFileExtensions.Size = new System.Drawing.Size(288, 234);
            this.lvwFileExtensions.TabIndex = 1;
            this.lvwFileExtensions.TabStop = false;
            this.lvwFileExtensions.UseCompatibleStateImageBehavior = false;
            this.lvwFileExtensions.View = System.Windows.Forms.View.Details;
            this.lvwFileExtensions.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwFileExtensions_MouseUp);
            this.lvwFileExtensions.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwFileExtensions_ColumnClick);
            this.lvwFileExtensions.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwFileExtensions_KeyPress);
            this.lvwFileExtensions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvwFileExtensions_KeyDown);
            // 
            // CHurl
            // 
            this.CHurl.Text = "File Extensions";
            this.CHurl.Width = 283;
            // 
            // frmFilterTypes
            // 
            this.AcceptButton = this.btnAddFileExtensions;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(319, 432);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.GroupBoxLabel);
            this.Controls.Add(this.lblScheduler);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.PBFilter);
            this.Controls.Add(this.tabURL);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilterTypes";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "File Extensions";
            this.Load += new System.EventHandler(this.frmFilterTypes_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PBFilter)).EndInit();
            this.GroupBoxLabel.ResumeLayout(false);
            this.GroupBoxLabel.PerformLayout();
            this.tabURL.ResumeLayout(false);
            this.taburlfilter.ResumeLayout(false);
            this.taburlfilter.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
