using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CalnoRa
{
	public partial class frmCWDBupdater : System.Windows.Forms.Form
	{
		
		#region " Windows Form Designer generated code "

		public frmCWDBupdater() : base()
		{
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			
		}
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (! (components == null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		//Required by the Windows Form Designer
		public System.Windows.Forms.Button btnUpdate;
		internal System.Windows.Forms.Button btnExit;
		internal System.Windows.Forms.ProgressBar pbrUpdate;
		internal System.Windows.Forms.Label lblInfo;
		private System.ComponentModel.IContainer components;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.btnUpdate = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.pbrUpdate = new System.Windows.Forms.ProgressBar();
			this.lblInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//btnUpdate
			//
			this.btnUpdate.Location = new System.Drawing.Point(217, 74);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(75, 21);
			this.btnUpdate.TabIndex = 8;
			this.btnUpdate.Text = "Update";
			this.btnUpdate.UseVisualStyleBackColor = true;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			//
			//btnExit
			//
			this.btnExit.Location = new System.Drawing.Point(298, 74);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(75, 21);
			this.btnExit.TabIndex = 9;
			this.btnExit.Text = "Exit";
			this.btnExit.UseVisualStyleBackColor = true;
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			//
			//pbrUpdate
			//
			this.pbrUpdate.ForeColor = System.Drawing.Color.LimeGreen;
			this.pbrUpdate.Location = new System.Drawing.Point(7, 43);
			this.pbrUpdate.Name = "pbrUpdate";
			this.pbrUpdate.Size = new System.Drawing.Size(366, 21);
			this.pbrUpdate.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.pbrUpdate.TabIndex = 16;
			//
			//lblInfo
			//
			this.lblInfo.AutoSize = true;
			this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.lblInfo.Location = new System.Drawing.Point(8, 13);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(311, 13);
			this.lblInfo.TabIndex = 10;
			this.lblInfo.Text = "Please click the update button to update the existing database ";
			//
			//frmCWDBupdater
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(381, 103);
			this.ControlBox = false;
			this.Controls.Add(this.btnUpdate);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.pbrUpdate);
			this.Controls.Add(this.lblInfo);
			this.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frmCWDBupdater";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BelreRix Database Updater";
			this.Load += new System.EventHandler(this.frmCWDBupdater_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnExit_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				this.Final();
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
			}
		}

		/// <summary>
		/// Procedure to execute when this operation is completed.
		/// </summary>
		private void Final()
		{
			try
			{
				pbrUpdate.Visible = false;
				btnExit.Enabled = true;
				this.Close();
				System.Windows.Forms.Application.Exit();
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
			}
		}
	}
}
