using System;
using System.Windows.Forms;
using System.Threading;
using Microsoft.VisualBasic;
using BelreRix;
using System.ServiceProcess;

namespace BelreRix
{
	/// <summary>
	/// Window that shows a client's log. It uses the form held in Config.g_ViewClientLog, so that
	/// reference must point at this instance while a request is pending.
	/// </summary>
	public class frmViewClientLog : System.Windows.Forms.Form
	{
		#region  Form Variables

		public delegate void DisplayClientLog(string strData);
		public DisplayClientLog delDisplayClientLog;
		delegate void VisLoading();
		VisLoading delPanelVisible;

		private delegate void InVisLoading();
		InVisLoading delPanelInVisible;
		/// <summary>
		/// Makes sure the loading panel is shown only once per request. Cleared on close and cancel
		/// so the next request shows it again.
		/// </summary>
		bool blnPanelDisplay = false;

		#endregion
		#region  Form Controls

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RichTextBox rtxtClientLog;
		internal System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.PictureBox pictureBox1;
		internal System.Windows.Forms.Label lblClientSettings;
		internal System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.ContextMenuStrip cmMenu;
		private System.Windows.Forms.ToolStripMenuItem mnuCopy;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnuSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem mnuSelectAll;
		private CustomPanel pnlLoading;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Button btnCancelLoad;
		private System.Windows.Forms.Label lblInfo;

		#endregion

		public frmViewClientLog()
		{
			InitializeComponent();
		}

		private void btnClose_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				if (delPanelVisible != null)
				{
					delPanelVisible = null;
				}
				if (delDisplayClientLog != null)
				{
					delDisplayClientLog = null;
				}
				if (delPanelInVisible != null)
				{
					delPanelInVisible = null;
				}

				Config.g_ViewClientLog = null;
				blnPanelDisplay = false;
				
				this.Close();
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		public void ProcessClientLog(string strData)
		{
			string[] strArrayData = null;
			int j = 0;
			bool IsInvokedIn = false;

			try
			{
				delPanelInVisible = new InVisLoading(makePanelInVisible);

				// Message fields are separated by the character with code 11 (vertical tab).
				strArrayData = strData.Split(Convert.ToChar(Strings.Chr(11).ToString()));
				IsInvokedIn = true;
				// When field 4 is "0", field 5 holds the whole log and is appended as is.
				// Otherwise each field is appended as its own line.
				if (socketConsole.getDataAt(strData, 4).ToString() == "0")
				{
					// Writes through Config.g_ViewClientLog. If that is null, the exception is
					// logged and the loading panel stays up.
					Config.g_ViewClientLog.rtxtClientLog.AppendText(socketConsole.getDataAt(strData, 5).ToString());
				}
				else
				{
					// Skips the first five fields and the last two. For example, 10 fields append
					// indexes 5 to 7, and fewer than 8 fields append nothing.
					for (j = 5; j <= strArrayData.Length - 3; j++)
					{
						Config.g_ViewClientLog.rtxtClientLog.AppendText(strArrayData[j].ToString() + "\n");
					}
				}

				if (IsInvokedIn && Config.g_ViewClientLog != null)
				{
					Config.g_ViewClientLog.Invoke(delPanelInVisible);
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);

				if (delPanelInVisible != null)
				{
					delPanelInVisible = null;
				}
			}
			finally
			{
				strArrayData = null;
				delPanelInVisible = null;
			}

		}

		/// <summary>
		/// Static and bound to Config.g_ViewClientLog, so it must run on that form's UI thread
		/// through Invoke. Restoring the context menu re-enables copy, save and select all.
		/// </summary>
		public static void makePanelInVisible()
		{
			try
			{
				Config.g_ViewClientLog.pnlLoading.Visible = false;
				Config.g_ViewClientLog.btnClose.Enabled = true;
				Config.g_ViewClientLog.rtxtClientLog.ContextMenuStrip = Config.g_ViewClientLog.cmMenu;
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		public static void makePanelVisible()
		{
			try
			{
				// While waiting, Close is disabled and the context menu is removed, so Cancel on
				// the panel is the only way out.
				Config.g_ViewClientLog.pnlLoading.Visible = true;
				Config.g_ViewClientLog.btnClose.Enabled = false;
				Config.g_ViewClientLog.rtxtClientLog.ContextMenuStrip = null;
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Takes an object so it can serve as a thread start routine.
		/// </summary>
		public void ViewClientLogs(System.Object objData)
		{
			string strData = "";			

			try
			{
				strData = System.Convert.ToString(objData);

				delPanelVisible = new VisLoading(makePanelVisible);
				delDisplayClientLog = new DisplayClientLog(ProcessClientLog);

				if (Config.g_ViewClientLog != null && !blnPanelDisplay)
				{
					Config.g_ViewClientLog.Invoke(delPanelVisible);
					blnPanelDisplay = true;
				}

				// Waits 400 ms after showing the panel before the log is handed to the UI thread.
				Thread.Sleep(400);//0.4 sec delay
				System.Windows.Forms.Application.DoEvents();
				//Invoke cross thread call to display the log
				if (strData != null)
				{
					// The log is passed on only when this runs off the UI thread. Called on the UI
					// thread, nothing is displayed.
					if (Config.g_ViewClientLog != null && Config.g_ViewClientLog.InvokeRequired)
						Config.g_ViewClientLog.Invoke(delDisplayClientLog, new object[] { strData });
				}
			}

			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}

		}

		private void frmViewClientLog_Load(System.Object sender, System.EventArgs e)
		{

		}
		
		private void rtxtClientLog_TextChanged(System.Object sender, System.EventArgs e)
		{

		}

		private void mnuSelectAll_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				rtxtClientLog.SelectAll();
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		private void mnuCopy_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				rtxtClientLog.Copy();
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}
		
		private void mnuPaste_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				rtxtClientLog.Paste();
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		private void mnuSave_Click(System.Object sender, System.EventArgs e)
		{
			System.Windows.Forms.SaveFileDialog objSaveFileDialog = null;

			try
			{
				objSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
				objSaveFileDialog.DefaultExt = "txt";
				objSaveFileDialog.Filter = "Text file (*.txt)|*.txt|All files (*.*)|*.*";
				objSaveFileDialog.AddExtension = true;
				objSaveFileDialog.RestoreDirectory = true;
				objSaveFileDialog.Title = "Save As";
                // The suggested name is the selected tree node's text plus "_cwClient.log". With
                // no node selected, only the suffix is used.
                objSaveFileDialog.FileName = (Config.g_frmMain.trePC.SelectedNode != null ? Config.g_frmMain.trePC.SelectedNode.Text : "") + "_cwClient.log";
				objSaveFileDialog.InitialDirectory = "C:/";

				if (objSaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// PlainText writes the text without RTF markup.
					rtxtClientLog.SaveFile(objSaveFileDialog.FileName, System.Windows.Forms.RichTextBoxStreamType.PlainText);
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSaveFileDialog.Dispose();
				objSaveFileDialog = null;
			}
		}

		private void StopDisplay()
		{
			try
			{
				// A view-log request with arguments 0, 0 goes out only when the main form's first
				// tab is selected and the chosen item's ImageIndex is 3.
				if (Config.g_frmMain.tabCW.SelectedIndex == 0)
				{
					if (Config.g_frmMain.ActiveControl != null && Config.g_frmMain.ActiveControl.Name == "lvwPC")
					{
						if(Config.g_frmMain.lvwPC.FocusedItem != null && Config.g_frmMain.lvwPC.FocusedItem.ImageIndex == 3)
							socketConsole.Send(Config.g_sktConsole, socketConsole.getViewLogData(Config.g_frmMain.lvwPC.FocusedItem.Tag.ToString(), 0, 0));
					}
					else if (Config.g_frmMain.ActiveControl != null && Config.g_frmMain.ActiveControl.Name == "trePC")
					{
						if(Config.g_frmMain.trePC.SelectedNode!=null && Config.g_frmMain.trePC.SelectedNode.ImageIndex == 3)
							socketConsole.Send(Config.g_sktConsole, socketConsole.getViewLogData(Config.g_frmMain.trePC.SelectedNode.Tag.ToString(), 0, 0));
					}
				}

				// This must run before the global is cleared, because makePanelInVisible reads
				// Config.g_ViewClientLog.
				if (Config.g_ViewClientLog != null)
				{
					delPanelInVisible = new InVisLoading(makePanelInVisible);
					Config.g_ViewClientLog.Invoke(delPanelInVisible);
				}

				if (delPanelVisible != null)
				{
					delPanelVisible = null;
				}
				if (delDisplayClientLog != null)
				{
					delDisplayClientLog = null;
				}
				if (delPanelInVisible != null)
				{
					delPanelInVisible = null;
				}

				// Once cleared, later ViewClientLogs calls no longer reach this form.
				Config.g_ViewClientLog = null;
				blnPanelDisplay = false;
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		private void btnCancelLoad_Click(object sender, EventArgs e)
		{
			try
			{
				StopDisplay();
				if (Config.g_ViewClientLog != null)
				{
					delPanelInVisible = new InVisLoading(makePanelInVisible);
					Config.g_ViewClientLog.Invoke(delPanelInVisible);
				}
				this.Close();
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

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
            this.components = new System.ComponentModel.Container();
            this.rtxtClientLog = new System.Windows.Forms.RichTextBox();
            this.cmMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblClientSettings = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlLoading = new CustomPanel();
            this.btnCancelLoad = new System.Windows.Forms.Button();
            this.lblInfo = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmMenu.SuspendLayout();
            this.pnlLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // rtxtClientLog
            // 
            this.rtxtClientLog.BackColor = System.Drawing.Color.White;
            this.rtxtClientLog.ContextMenuStrip = this.cmMenu;
            this.rtxtClientLog.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtxtClientLog.Location = new System.Drawing.Point(4, 59);
            this.rtxtClientLog.Name = "rtxtClientLog";
            this.rtxtClientLog.ReadOnly = true;
            this.rtxtClientLog.Size = new System.Drawing.Size(882, 444);
            this.rtxtClientLog.TabIndex = 0;
            this.rtxtClientLog.Text = "";
            this.rtxtClientLog.TextChanged += new System.EventHandler(this.rtxtClientLog_TextChanged);
            // 
            // cmMenu
            // 
            this.cmMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCopy,
            this.toolStripSeparator1,
            this.mnuSave,
            this.toolStripSeparator3,
            this.mnuSelectAll});
            this.cmMenu.Name = "cmMenu";
            this.cmMenu.Size = new System.Drawing.Size(165, 82);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            this.mnuCopy.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.mnuCopy.Size = new System.Drawing.Size(164, 22);
            this.mnuCopy.Text = "Copy";
            this.mnuCopy.ToolTipText = "Copy";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
            // 
            // mnuSave
            // 
            this.mnuSave.Name = "mnuSave";
            this.mnuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.mnuSave.Size = new System.Drawing.Size(164, 22);
            this.mnuSave.Text = "Save As";
            this.mnuSave.ToolTipText = "Save As";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(161, 6);
            // 
            // mnuSelectAll
            // 
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.mnuSelectAll.Size = new System.Drawing.Size(164, 22);
            this.mnuSelectAll.Text = "Select All";
            this.mnuSelectAll.ToolTipText = "Select All";
            this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(42, 10);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(168, 21);
            this.lblHeader.TabIndex = 44;
            this.lblHeader.Text = "View Client Log";
            // 
            // lblClientSettings
            // 
            this.lblClientSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblClientSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientSettings.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblClientSettings.Location = new System.Drawing.Point(43, 32);
            this.lblClientSettings.Name = "lblClientSettings";
            this.lblClientSettings.Size = new System.Drawing.Size(272, 16);
            this.lblClientSettings.TabIndex = 42;
            this.lblClientSettings.Text = "Displays the client log file";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(811, 512);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 21);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlLoading
            // 
            this.pnlLoading.BackColor = System.Drawing.Color.Transparent;
            this.pnlLoading.BackColor2 = System.Drawing.Color.White;
            this.pnlLoading.BorderColor = System.Drawing.Color.SteelBlue;
            this.pnlLoading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlLoading.Controls.Add(this.pictureBox2);
            this.pnlLoading.Controls.Add(this.btnCancelLoad);
            this.pnlLoading.Controls.Add(this.lblInfo);
            this.pnlLoading.Curvature = 7;
            this.pnlLoading.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.pnlLoading.GradientMode = BelreRix.LinearGradientMode.ForwardDiagonal;
            this.pnlLoading.Location = new System.Drawing.Point(274, 216);
            this.pnlLoading.Name = "pnlLoading";
            this.pnlLoading.Size = new System.Drawing.Size(342, 108);
            this.pnlLoading.TabIndex = 62;
            // 
            // btnCancelLoad
            // 
            this.btnCancelLoad.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelLoad.ForeColor = System.Drawing.Color.SteelBlue;
            this.btnCancelLoad.Location = new System.Drawing.Point(144, 67);
            this.btnCancelLoad.Name = "btnCancelLoad";
            this.btnCancelLoad.Size = new System.Drawing.Size(75, 21);
            this.btnCancelLoad.TabIndex = 60;
            this.btnCancelLoad.Text = "&Cancel";
            this.btnCancelLoad.UseVisualStyleBackColor = true;
            this.btnCancelLoad.Click += new System.EventHandler(this.btnCancelLoad_Click);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblInfo.Location = new System.Drawing.Point(60, 35);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(268, 13);
            this.lblInfo.TabIndex = 5;
            this.lblInfo.Text = "Requesting for the client log file. Please wait....";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::BelreRix.Properties.Resources.processing;
            this.pictureBox2.Location = new System.Drawing.Point(6, 22);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(51, 39);
            this.pictureBox2.TabIndex = 62;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BelreRix.Properties.Resources.ViewClientLog32;
            this.pictureBox1.Location = new System.Drawing.Point(6, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 36);
            this.pictureBox1.TabIndex = 43;
            this.pictureBox1.TabStop = false;
            // 
            // frmViewClientLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(891, 541);
            this.ControlBox = false;
            this.Controls.Add(this.pnlLoading);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblClientSettings);
            this.Controls.Add(this.rtxtClientLog);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "frmViewClientLog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "View Client Log";
            this.Load += new System.EventHandler(this.frmViewClientLog_Load);
            this.cmMenu.ResumeLayout(false);
            this.pnlLoading.ResumeLayout(false);
            this.pnlLoading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
