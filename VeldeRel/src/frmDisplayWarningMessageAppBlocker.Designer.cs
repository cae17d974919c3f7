using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VeldeRel
{
	public partial class frmDisplayWarningMessageAppBlocker : System.Windows.Forms.Form
	{
        public schSettings m_objSch = new schSettings();
        public int m_intGroupID = BCAddin.intConsoleGroupId;

        public frmDisplayWarningMessageAppBlocker()
        {
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        //NOTE: The following procedure is required by the Windows Form Designer

        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisplayWarningMessageAppBlocker));
			this.GBAppBlocker = new System.Windows.Forms.GroupBox();
			this.rbAppNone = new System.Windows.Forms.RadioButton();
			this.rbAppPrompt = new System.Windows.Forms.RadioButton();
			this.txtappMessage = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.GBAppBlocker.SuspendLayout();
			this.SuspendLayout();
			//
			//GBAppBlocker
			//
			this.GBAppBlocker.BackColor = System.Drawing.Color.White;
			this.GBAppBlocker.Controls.Add(this.rbAppNone);
			this.GBAppBlocker.Controls.Add(this.rbAppPrompt);
			this.GBAppBlocker.Controls.Add(this.txtappMessage);
			this.GBAppBlocker.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.GBAppBlocker.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.GBAppBlocker.Location = new System.Drawing.Point(8, 2);
			this.GBAppBlocker.Name = "GBAppBlocker";
			this.GBAppBlocker.Size = new System.Drawing.Size(460, 64);
			this.GBAppBlocker.TabIndex = 0;
			this.GBAppBlocker.TabStop = false;
			//
			//rbAppNone
			//
			this.rbAppNone.AutoSize = true;
			this.rbAppNone.Location = new System.Drawing.Point(9, 37);
			this.rbAppNone.Name = "rbAppNone";
			this.rbAppNone.Size = new System.Drawing.Size(50, 17);
			this.rbAppNone.TabIndex = 1;
			this.rbAppNone.Text = "None";
			this.rbAppNone.UseVisualStyleBackColor = true;
			this.rbAppNone.CheckedChanged += new System.EventHandler(this.rbAppNone_CheckedChanged);
			//
			//rbAppPrompt
			//
			this.rbAppPrompt.AutoSize = true;
			this.rbAppPrompt.Checked = true;
			this.rbAppPrompt.Location = new System.Drawing.Point(9, 18);
			this.rbAppPrompt.Name = "rbAppPrompt";
			this.rbAppPrompt.Size = new System.Drawing.Size(88, 17);
			this.rbAppPrompt.TabIndex = 0;
			this.rbAppPrompt.TabStop = true;
			this.rbAppPrompt.Text = "Message Box";
			this.rbAppPrompt.UseVisualStyleBackColor = true;
			this.rbAppPrompt.CheckedChanged += new System.EventHandler(this.rbAppPrompt_CheckedChanged);
			//
			//txtappMessage
			//
			this.txtappMessage.Location = new System.Drawing.Point(167, 15);
			this.txtappMessage.MaxLength = 200;
			this.txtappMessage.Multiline = true;
			this.txtappMessage.Name = "txtappMessage";
			this.txtappMessage.Size = new System.Drawing.Size(284, 39);
			this.txtappMessage.TabIndex = 2;
			this.txtappMessage.TextChanged += new System.EventHandler(this.txtappMessage_TextChanged);
			//
			//btnOk
			//
			this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnOk.Location = new System.Drawing.Point(233, 72);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 21);
			this.btnOk.TabIndex = 1;
			this.btnOk.Text = "&OK";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			//
			//btnCancel
			//
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCancel.Location = new System.Drawing.Point(313, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 21);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			//btnApply
			//
			this.btnApply.Enabled = false;
			this.btnApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnApply.Location = new System.Drawing.Point(393, 72);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 21);
			this.btnApply.TabIndex = 3;
			this.btnApply.Text = "A&pply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			//
			//frmDisplayWarningMessageAppBlocker
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(476, 99);
			this.ControlBox = false;
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.GBAppBlocker);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			this.KeyPreview = true;
			this.Name = "frmDisplayWarningMessageAppBlocker";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Display Warning Message";
			this.Load += new System.EventHandler(this.frmDisplayWarningMessageAppBlocker_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmDisplayWarningMessageAppBlocker_KeyDown);
			this.GBAppBlocker.ResumeLayout(false);
			this.GBAppBlocker.PerformLayout();
			this.ResumeLayout(false);
		}
		private System.Windows.Forms.GroupBox GBAppBlocker;
		private System.Windows.Forms.RadioButton rbAppNone;
		private System.Windows.Forms.RadioButton rbAppPrompt;
		internal System.Windows.Forms.TextBox txtappMessage;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
	}
}
