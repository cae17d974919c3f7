using Microsoft.VisualBasic.CompilerServices;
using System.Drawing;
using System.Windows.Forms;

namespace PelmeRix
{
    public partial class frmAPProfile : Form
    {
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        internal GroupBox GroupBox1;
        internal TextBox txtProfileName;
        internal Label Label1;

        internal Button btnCancel;
        internal Button btnOk;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.     
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAPProfile));
            GroupBox1 = new GroupBox();
            txtProfileName = new TextBox();
            Label1 = new Label();
            btnCancel = new Button();
            btnOk = new Button();
            GroupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            //GroupBox1
            //
            GroupBox1.Controls.Add(txtProfileName);
            GroupBox1.Controls.Add(Label1);
            GroupBox1.Location = new Point(5, 5);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new Size(336, 75);
            GroupBox1.TabIndex = 6;
            GroupBox1.TabStop = false;
            //
            //txtProfileName
            //
            txtProfileName.Location = new Point(12, 32);
            txtProfileName.MaxLength = 100;
            txtProfileName.Name = "txtProfileName";
            txtProfileName.Size = new Size(313, 21);
            txtProfileName.TabIndex = 1;
            txtProfileName.KeyDown += new KeyEventHandler(this.txtProfileName_KeyDown);
            //
            //Label1
            //
            Label1.AutoSize = true;
            Label1.Location = new Point(8, 13);
            Label1.Name = "Label1";
            Label1.Size = new Size(100, 13);
            Label1.TabIndex = 0;
            Label1.Text = "Enter Profile Name:";
            //
            //btnCancel
            //
            btnCancel.FlatStyle = FlatStyle.System;
            btnCancel.Location = new Point(254, 87);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(87, 21);
            btnCancel.TabIndex = 8;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            //btnOk
            //
            btnOk.FlatStyle = FlatStyle.System;
            btnOk.Location = new Point(159, 87);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(87, 21);
            btnOk.TabIndex = 7;
            btnOk.Text = "&OK";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            //frmAPProfile
            //
            this.AutoScaleDimensions = new SizeF(6.0F, 13.0F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(346, 112);
            this.Controls.Add(GroupBox1);
            this.Controls.Add(btnCancel);
            this.Controls.Add(btnOk);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAPProfile";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Profile Name";
            this.Load += new System.EventHandler(this.frmAPProfile_Load);
            this.KeyDown += new KeyEventHandler(this.frmAPProfile_KeyDown);
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
