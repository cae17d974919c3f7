namespace BelreRix
{
    partial class frmChangePassword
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChangePassword));
            this.gbox = new System.Windows.Forms.GroupBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtConfirm = new System.Windows.Forms.TextBox();
            this.txtNewPassword = new System.Windows.Forms.TextBox();
            this.txtOldPassword = new System.Windows.Forms.TextBox();
            this.lblConfim = new System.Windows.Forms.Label();
            this.lblNew = new System.Windows.Forms.Label();
            this.lblOldPass = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.PBtitle = new System.Windows.Forms.PictureBox();
            this.lblADUsers = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBtitle)).BeginInit();
            this.SuspendLayout();
            // 
            // gbox
            // 
            this.gbox.Controls.Add(this.lblMessage);
            this.gbox.Controls.Add(this.txtConfirm);
            this.gbox.Controls.Add(this.txtNewPassword);
            this.gbox.Controls.Add(this.txtOldPassword);
            this.gbox.Controls.Add(this.lblConfim);
            this.gbox.Controls.Add(this.lblNew);
            this.gbox.Controls.Add(this.lblOldPass);
            this.gbox.Location = new System.Drawing.Point(6, 46);
            this.gbox.Name = "gbox";
            this.gbox.Size = new System.Drawing.Size(364, 138);
            this.gbox.TabIndex = 0;
            this.gbox.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMessage.ForeColor = System.Drawing.Color.Crimson;
            this.lblMessage.Location = new System.Drawing.Point(72, 111);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(224, 16);
            this.lblMessage.TabIndex = 25;
            this.lblMessage.Text = "Password has been changed successfully!";
            this.lblMessage.Visible = false;
            // 
            // txtConfirm
            // 
            this.txtConfirm.Location = new System.Drawing.Point(117, 81);
            this.txtConfirm.MaxLength = 15;
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.PasswordChar = '*';
            this.txtConfirm.Size = new System.Drawing.Size(238, 21);
            this.txtConfirm.TabIndex = 2;
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.Location = new System.Drawing.Point(117, 50);
            this.txtNewPassword.MaxLength = 15;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.Size = new System.Drawing.Size(238, 21);
            this.txtNewPassword.TabIndex = 1;
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Location = new System.Drawing.Point(117, 19);
            this.txtOldPassword.MaxLength = 15;
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.PasswordChar = '*';
            this.txtOldPassword.Size = new System.Drawing.Size(238, 21);
            this.txtOldPassword.TabIndex = 0;
            // 
            // lblConfim
            // 
            this.lblConfim.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblConfim.ForeColor = System.Drawing.Color.Black;
            this.lblConfim.Location = new System.Drawing.Point(8, 84);
            this.lblConfim.Name = "lblConfim";
            this.lblConfim.Size = new System.Drawing.Size(100, 23);
            this.lblConfim.TabIndex = 24;
            this.lblConfim.Text = "Confirm Password";
            // 
            // lblNew
            // 
            this.lblNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblNew.ForeColor = System.Drawing.Color.Black;
            this.lblNew.Location = new System.Drawing.Point(8, 52);
            this.lblNew.Name = "lblNew";
            this.lblNew.Size = new System.Drawing.Size(100, 23);
            this.lblNew.TabIndex = 23;
            this.lblNew.Text = "New Password";
            // 
            // lblOldPass
            // 
            this.lblOldPass.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblOldPass.ForeColor = System.Drawing.Color.Black;
            this.lblOldPass.Location = new System.Drawing.Point(8, 22);
            this.lblOldPass.Name = "lblOldPass";
            this.lblOldPass.Size = new System.Drawing.Size(100, 23);
            this.lblOldPass.TabIndex = 19;
            this.lblOldPass.Text = "Old Password";
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(44, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(128, 21);
            this.lblHeader.TabIndex = 72;
            this.lblHeader.Text = "Change Password";
            // 
            // PBtitle
            // 
            this.PBtitle.Image = global::BelreRix.Properties.Resources.ChangePassword;
            this.PBtitle.Location = new System.Drawing.Point(6, 10);
            this.PBtitle.Name = "PBtitle";
            this.PBtitle.Size = new System.Drawing.Size(34, 35);
            this.PBtitle.TabIndex = 71;
            this.PBtitle.TabStop = false;
            // 
            // lblADUsers
            // 
            this.lblADUsers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblADUsers.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblADUsers.Location = new System.Drawing.Point(45, 29);
            this.lblADUsers.Name = "lblADUsers";
            this.lblADUsers.Size = new System.Drawing.Size(258, 13);
            this.lblADUsers.TabIndex = 70;
            this.lblADUsers.Text = "Change Operator Password";
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(215, 190);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 21);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(295, 190);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 21);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmChangePassword
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(376, 217);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.PBtitle);
            this.Controls.Add(this.gbox);
            this.Controls.Add(this.lblADUsers);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChangePassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Password";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmChangePassword_FormClosed);
            this.gbox.ResumeLayout(false);
            this.gbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PBtitle)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbox;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TextBox txtConfirm;
        private System.Windows.Forms.TextBox txtNewPassword;
        private System.Windows.Forms.TextBox txtOldPassword;
        private System.Windows.Forms.Label lblConfim;
        private System.Windows.Forms.Label lblNew;
        private System.Windows.Forms.Label lblOldPass;
        internal System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.PictureBox PBtitle;
        internal System.Windows.Forms.Label lblADUsers;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
