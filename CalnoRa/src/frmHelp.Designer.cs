namespace CalnoRa
{
    public partial class frmHelp
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblHelpTitle;
        private System.Windows.Forms.GroupBox GBHelp;
        private System.Windows.Forms.RichTextBox lblHelp;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblHelpTitle = new System.Windows.Forms.Label();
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
            this.lblHelpTitle.Size = new System.Drawing.Size(445, 23);
            this.lblHelpTitle.TabIndex = 3;
            this.lblHelpTitle.Click += new System.EventHandler(this.lblHelpTitle_Click);
            // 
            // GBHelp
            // 
            this.GBHelp.Controls.Add(this.lblHelp);
            this.GBHelp.Controls.Add(this.lblHelpTitle);
            this.GBHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GBHelp.Location = new System.Drawing.Point(0, -3);
            this.GBHelp.Name = "GBHelp";
            this.GBHelp.Size = new System.Drawing.Size(464, 150);
            this.GBHelp.TabIndex = 0;
            this.GBHelp.TabStop = false;
            // 
            // lblHelp
            // 
            this.lblHelp.BackColor = System.Drawing.SystemColors.Info;
            this.lblHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lblHelp.Location = new System.Drawing.Point(12, 42);
            this.lblHelp.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.ReadOnly = true;
            this.lblHelp.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lblHelp.Size = new System.Drawing.Size(441, 103);
            this.lblHelp.TabIndex = 4;
            this.lblHelp.TabStop = false;
            this.lblHelp.Text = "";
            this.lblHelp.Click += new System.EventHandler(this.lblHelp_Click);
            // 
            // frmHelp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(468, 153);
            this.Controls.Add(this.GBHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHelp";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmHelp";
            this.Load += new System.EventHandler(this.frmHelp_Load);
            this.Click += new System.EventHandler(this.frmHelp_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmHelp_KeyDown);
            this.GBHelp.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
