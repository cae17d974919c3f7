namespace VeldeRel
{
    partial class frmHelp
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblHelpTitle = new System.Windows.Forms.Label();
            this.lblSno = new System.Windows.Forms.Label();
            this.GBHelp = new System.Windows.Forms.GroupBox();
            this.lblHelp = new System.Windows.Forms.RichTextBox();
            this.GBHelp.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHelpTitle
            // 
            this.lblHelpTitle.BackColor = System.Drawing.SystemColors.Info;
            this.lblHelpTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHelpTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHelpTitle.ForeColor = System.Drawing.Color.Crimson;
            this.lblHelpTitle.Location = new System.Drawing.Point(8, 16);
            this.lblHelpTitle.Name = "lblHelpTitle";
            this.lblHelpTitle.Size = new System.Drawing.Size(328, 23);
            this.lblHelpTitle.TabIndex = 3;
            this.lblHelpTitle.Click += new System.EventHandler(this.lblHelpTitle_Click);
            // 
            // lblSno
            // 
            this.lblSno.BackColor = System.Drawing.SystemColors.Info;
            this.lblSno.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblSno.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSno.Location = new System.Drawing.Point(8, 40);
            this.lblSno.Name = "lblSno";
            this.lblSno.Size = new System.Drawing.Size(8, 40);
            this.lblSno.TabIndex = 5;
            this.lblSno.Click += new System.EventHandler(this.lblSno_Click);
            // 
            // GBHelp
            // 
            this.GBHelp.Controls.Add(this.lblHelp);
            this.GBHelp.Controls.Add(this.lblSno);
            this.GBHelp.Controls.Add(this.lblHelpTitle);
            this.GBHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GBHelp.Location = new System.Drawing.Point(0, -6);
            this.GBHelp.Name = "GBHelp";
            this.GBHelp.Size = new System.Drawing.Size(343, 101);
            this.GBHelp.TabIndex = 0;
            this.GBHelp.TabStop = false;
            this.GBHelp.MouseCaptureChanged += new System.EventHandler(this.GBHelp_MouseCaptureChanged);
            this.GBHelp.Enter += new System.EventHandler(this.GBHelp_Enter);
            // 
            // lblHelp
            // 
            this.lblHelp.BackColor = System.Drawing.SystemColors.Info;
            this.lblHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblHelp.Location = new System.Drawing.Point(24, 40);
            this.lblHelp.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.ReadOnly = true;
            this.lblHelp.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblHelp.Size = new System.Drawing.Size(312, 56);
            this.lblHelp.TabIndex = 4;
            this.lblHelp.TabStop = false;
            this.lblHelp.Text = "";
            this.lblHelp.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.lblHelp_LinkClicked);
            this.lblHelp.Click += new System.EventHandler(this.lblHelp_Click);
            // 
            // frmHelp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(343, 95);
            this.Controls.Add(this.GBHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmHelp";
            this.TransparencyKey = System.Drawing.Color.White;
            this.Load += new System.EventHandler(this.frmHelp_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmHelp_FormClosed);
            this.Click += new System.EventHandler(this.frmHelp_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmHelp_KeyDown);
            this.GBHelp.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblHelpTitle;
        private System.Windows.Forms.Label lblSno;
        private System.Windows.Forms.GroupBox GBHelp;
        private System.Windows.Forms.RichTextBox lblHelp;
    }
}
