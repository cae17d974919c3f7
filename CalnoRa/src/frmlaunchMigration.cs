/*
 * A Yes/No dialog that sends the user either into migration of the existing database or back to
 * the caller. Yes sets Config.g_migrationCalled, stops the service, starts migration through
 * frmSQLinstallMessage and ends the application. No clears the flag and only closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalnoRa
{
	/// <summary>
	/// Asks whether the existing Firebird database should be migrated to SQL.
	/// </summary>
	public class frmlaunchMigration : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Both helpers are created with the form and used only by the Yes button.
        /// </summary>
        frmSQLinstallMessage objSQLinstallMessage = new frmSQLinstallMessage();
        clsSQLExecuteScript objclsSQLExecuteScript = new clsSQLExecuteScript();

       
		public frmlaunchMigration()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        private void btnYes_Click(object sender, EventArgs e)
        {
            Config.g_migrationCalled = true;
            // The service is stopped before migration starts. This can block for up to 20 minutes
            // while stopServer waits, and migration follows whatever stopServer returns.
            objclsSQLExecuteScript.stopServer();
            objSQLinstallMessage.migrationLaucher();
            // ExitThread and then Exit end this thread's message loop and the application once
            // migrationLaucher returns.
            Application.ExitThread();
            Application.Exit();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            // The flag is cleared so later code sees that no migration was requested.
            Config.g_migrationCalled = false;
            this.Close();
        }



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

      

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmlaunchMigration));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pbInfo = new System.Windows.Forms.PictureBox();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(-6, 51);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(497, 5);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            // 
            // pbInfo
            // 
            this.pbInfo.Image = global::CalnoRa.Properties.Resources.if_help_1752;
            this.pbInfo.Location = new System.Drawing.Point(12, 14);
            this.pbInfo.Name = "pbInfo";
            this.pbInfo.Size = new System.Drawing.Size(30, 30);
            this.pbInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbInfo.TabIndex = 9;
            this.pbInfo.TabStop = false;
            // 
            // btnYes
            // 
            this.btnYes.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnYes.Location = new System.Drawing.Point(287, 61);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(94, 24);
            this.btnYes.TabIndex = 10;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNo.Location = new System.Drawing.Point(386, 61);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(94, 24);
            this.btnNo.TabIndex = 11;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(48, 21);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(404, 20);
            this.lblInfo.TabIndex = 12;
            this.lblInfo.Text = "Would you like to migrate your existing Firebird database to your SQL database?";
            // 
            // frmlaunchMigration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(485, 91);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.pbInfo);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmlaunchMigration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BelreRix Server Manager";
            ((System.ComponentModel.ISupportInitialize)(this.pbInfo)).EndInit();
            this.ResumeLayout(false);

		}
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PictureBox pbInfo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Label lblInfo;
		#endregion

        
	}
}
