#region Using Directives

using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using Microsoft.VisualBasic;

#endregion

namespace BelreRix
{
    // this form displays the category log files
    public class frmViewCategoryLog : Form
    {
        private delegate void VisLoading();
        private delegate void InVisLoading();

        #region GUI Code

        #region " Windows Form Designer generated code "
        public frmViewCategoryLog()
            : base()
        {

            //This call is required by the Windows Form Designer.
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
        private CustomPanel pnlLoading;
        private System.Windows.Forms.Button btnCancelLoad;
        private System.Windows.Forms.Label lblInfo;
        internal System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuSelectAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ContextMenuStrip cmMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        internal System.Windows.Forms.Label lblClientSettings;
        private System.Windows.Forms.RichTextBox rtxtClientLog;
        private System.Windows.Forms.PictureBox pictureBox2;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            pnlLoading = new CustomPanel();
            pictureBox2 = new PictureBox();
            btnCancelLoad = new Button();
            lblInfo = new Label();
            btnClose = new Button();
            lblHeader = new Label();
            pictureBox1 = new PictureBox();
            mnuCopy = new ToolStripMenuItem();
            mnuSelectAll = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            cmMenu = new ContextMenuStrip(components);
            mnuSave = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            lblClientSettings = new Label();
            rtxtClientLog = new RichTextBox();
            pnlLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            cmMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLoading
            // 
            pnlLoading.BackColor = System.Drawing.Color.Transparent;
            pnlLoading.BackColor2 = System.Drawing.Color.White;
            pnlLoading.BorderColor = Color.SteelBlue;
            pnlLoading.BorderStyle = BorderStyle.FixedSingle;

            pnlLoading.Controls.Add(pictureBox2);
            pnlLoading.Controls.Add(btnCancelLoad);
            pnlLoading.Controls.Add(lblInfo);
            pnlLoading.Curvature = 7;
            pnlLoading.ForeColor = System.Drawing.Color.FromArgb(128, 128, 255);
            pnlLoading.GradientMode = BelreRix.LinearGradientMode.ForwardDiagonal;
            pnlLoading.Location = new System.Drawing.Point(274, 215);
            pnlLoading.Name = "pnlLoading";
            pnlLoading.Size = new System.Drawing.Size(354, 108);
            pnlLoading.TabIndex = 68;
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
            this.lblInfo.Size = new System.Drawing.Size(288, 13);
            this.lblInfo.TabIndex = 5;
            this.lblInfo.Text = "Requesting for the category log file. Please wait....";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(811, 511);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 21);
            this.btnClose.TabIndex = 64;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblHeader
            // 
            this.lblHeader.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblHeader.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(178)));
            this.lblHeader.ForeColor = System.Drawing.Color.Green;
            this.lblHeader.Location = new System.Drawing.Point(42, 9);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(168, 21);
            this.lblHeader.TabIndex = 67;
            this.lblHeader.Text = "View Category Log";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BelreRix.Properties.Resources.ViewClientLog32;
            this.pictureBox1.Location = new System.Drawing.Point(6, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 36);
            this.pictureBox1.TabIndex = 66;
            this.pictureBox1.TabStop = false;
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
            // mnuSelectAll
            // 
            this.mnuSelectAll.Name = "mnuSelectAll";
            this.mnuSelectAll.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.mnuSelectAll.Size = new System.Drawing.Size(164, 22);
            this.mnuSelectAll.Text = "Select All";
            this.mnuSelectAll.ToolTipText = "Select All";
            this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(161, 6);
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
            // lblClientSettings
            // 
            this.lblClientSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblClientSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientSettings.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblClientSettings.Location = new System.Drawing.Point(43, 31);
            this.lblClientSettings.Name = "lblClientSettings";
            this.lblClientSettings.Size = new System.Drawing.Size(272, 16);
            this.lblClientSettings.TabIndex = 65;
            this.lblClientSettings.Text = "Displays the category log file";
            // 
            // rtxtClientLog
            // 
            this.rtxtClientLog.BackColor = System.Drawing.Color.White;
            this.rtxtClientLog.ContextMenuStrip = this.cmMenu;
            this.rtxtClientLog.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtxtClientLog.Location = new System.Drawing.Point(4, 58);
            this.rtxtClientLog.Name = "rtxtClientLog";
            this.rtxtClientLog.ReadOnly = true;
            this.rtxtClientLog.Size = new System.Drawing.Size(882, 444);
            this.rtxtClientLog.TabIndex = 63;
            this.rtxtClientLog.Text = "";
            // 
            // frmViewCategoryLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(891, 541);
            this.ControlBox = false;
            this.Controls.Add(pnlLoading);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblClientSettings);
            this.Controls.Add(this.rtxtClientLog);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "frmViewCategoryLog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "View Category Log";
            this.Load += new System.EventHandler(this.frmViewCategoryLog_Load);
            pnlLoading.ResumeLayout(false);
            pnlLoading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            cmMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private void frmViewCategoryLog_Load(object sender, EventArgs e)
        {

        }

        private void btnCancelLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // StopDisplay must run before Close so that the request is sent and the panel is
                // hidden while the form still exists.
                StopDisplay();
                if (Config.g_ViewCategoryLog != null)
                {
                    delPanelInVisible = new InVisLoading(makePanelInVisible);
                    Config.g_ViewCategoryLog.Invoke(delPanelInVisible);
                }
                this.Close();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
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
                // Same reset as StopDisplay but with nothing sent, so a later request starts with
                // the panel hidden and blnPanelDisplay false.
                Config.g_ViewCategoryLog = null;
                blnPanelDisplay = false;
                this.Close();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        #endregion
        #region Methods

        public delegate void DisplayClientLog(String strData);
        public DisplayClientLog delDisplayClientLog;
        private InVisLoading delPanelInVisible;
        private VisLoading delPanelVisible;

        /// <summary>
        /// Runs on the form's thread through Invoke from ViewClientLogs. It writes to the form held
        /// in Config.g_ViewCategoryLog rather than this instance. A null reference or a short
        /// message throws, which is caught and logged.
        /// </summary>
        public void ProcessClientLog(String strData)
        {
            String[] arrData = null;
            int i = 0;
            bool blnInvokeNeeded = false;
            try
            {
                delPanelInVisible = new InVisLoading(makePanelInVisible);
                // Fields are split on character code 11. When field 4 is "0", field 5 holds the
                // whole log; otherwise fields 5 through Length-3 are appended one per line, so the
                // last two fields are never shown. Example: 10 fields append indices 5, 6 and 7.
                arrData = strData.Split(Convert.ToChar(Strings.Chr(11).ToString()));
                blnInvokeNeeded = true;
                if (socketConsole.getDataAt(strData, 4).ToString() == "0")
                {
                    Config.g_ViewCategoryLog.rtxtClientLog.AppendText(socketConsole.getDataAt(strData, 5).ToString());
                }
                else
                {
                    for (i = 5; i <= arrData.Length - 3; i++)
                    {
                        Config.g_ViewCategoryLog.rtxtClientLog.AppendText(arrData[i].ToString() + "\n");
                    }
                }
                if (blnInvokeNeeded && Config.g_ViewCategoryLog != null)
                {
                    // The loading panel is hidden only after all text is appended, so Close and
                    // the context menu stay unavailable until the log is complete.
                    Config.g_ViewCategoryLog.Invoke(delPanelInVisible);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                if (delPanelInVisible != null)
                {
                    delPanelInVisible = null;
                }
            }
            finally
            {
                arrData = null;
                delPanelInVisible = null;
            }
        }


        /// <summary>
        /// Static, so it must reach the form through Config.g_ViewCategoryLog. It has to run on
        /// that form's thread, and it throws (caught and logged) when the reference is null.
        /// </summary>
        public static void makePanelInVisible()
        {
            try
            {
                Config.g_ViewCategoryLog.pnlLoading.Visible = false;
                Config.g_ViewCategoryLog.btnClose.Enabled = true;
                Config.g_ViewCategoryLog.rtxtClientLog.ContextMenuStrip = Config.g_ViewCategoryLog.cmMenu;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// While the panel shows, Close is disabled and the context menu is detached, so copy, save
        /// and select-all cannot act on a partial log.
        /// </summary>
        public static void makePanelVisible()
        {
            try
            {
                Config.g_ViewCategoryLog.pnlLoading.Visible = true;
                Config.g_ViewCategoryLog.btnClose.Enabled = false;
                Config.g_ViewCategoryLog.rtxtClientLog.ContextMenuStrip = null;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private bool blnPanelDisplay;
        /// <summary>
        /// Takes an object so it can be started as a thread entry point. The panel is shown once
        /// per request, guarded by blnPanelDisplay, which StopDisplay and btnClose_Click reset.
        /// </summary>
        public void ViewClientLogs(object objData)
        {
            String strDataFile = "";
            try
            {
                strDataFile = Convert.ToString(objData);
                delPanelVisible = new VisLoading(makePanelVisible);
                delDisplayClientLog = new DisplayClientLog(ProcessClientLog);
                if (Config.g_ViewCategoryLog != null && !blnPanelDisplay)
                {
                    Config.g_ViewCategoryLog.Invoke(delPanelVisible);
                    blnPanelDisplay = true;
                }

                // Waits 400 ms and pumps messages so the panel can be drawn before the log text is
                // appended.
                Thread.Sleep(400);
                Application.DoEvents();
                // The log is passed on only when InvokeRequired is true, meaning this call came
                // from a thread other than the form's. A call made on the form's own thread shows
                // the panel but never displays the data.
                if (strDataFile != null && Config.g_ViewCategoryLog != null && Config.g_ViewCategoryLog.InvokeRequired)
                {
                    Config.g_ViewCategoryLog.Invoke(delDisplayClientLog, new object[] { strDataFile });
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void mnuSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                rtxtClientLog.SelectAll();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlgSaveFile = null;
            try
            {
                dlgSaveFile = new SaveFileDialog();
                dlgSaveFile.DefaultExt = "txt";
                dlgSaveFile.Filter = "Text file (*.txt)|*.txt|All files (*.*)|*.*";
                dlgSaveFile.AddExtension = true;
                dlgSaveFile.RestoreDirectory = true;
                dlgSaveFile.Title = "Save As";
                // If no tree node is selected, only the suffix is used.
                dlgSaveFile.FileName = (Config.g_frmMain.trePC.SelectedNode != null ? Config.g_frmMain.trePC.SelectedNode.Text : "") + "_cwCat.log";
                dlgSaveFile.InitialDirectory = @"C:/";
                if (dlgSaveFile.ShowDialog() == DialogResult.OK)
                {
                    // Writes plain text, so any rich-text formatting is dropped.
                    rtxtClientLog.SaveFile(@dlgSaveFile.FileName, RichTextBoxStreamType.PlainText);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                // The dialog is always disposed, whether saving succeeds, fails or is cancelled.
                dlgSaveFile.Dispose();
                dlgSaveFile = null;
            }
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            try
            {
                rtxtClientLog.Copy();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Sends a request with two zero arguments for the focused list item or the selected tree
        /// node, and only when the first tab is selected and that item's image index is 3.
        /// </summary>
        private void StopDisplay()
        {
            try
            {
                if (Config.g_frmMain.tabCW.SelectedIndex == 0)
                {
                    if (Config.g_frmMain.ActiveControl != null && Config.g_frmMain.ActiveControl.Name == "lvwPC")
                    {
                        if (Config.g_frmMain.lvwPC.FocusedItem != null && Config.g_frmMain.lvwPC.FocusedItem.ImageIndex == 3)
                        {
                            socketConsole.Send(Config.g_sktConsole, socketConsole.getViewCatLogData(Config.g_frmMain.lvwPC.FocusedItem.Tag.ToString(), 0, 0));
                        }
                    }
                    else if (Config.g_frmMain.ActiveControl != null && Config.g_frmMain.ActiveControl.Name == "trePC")
                    {
                        if (Config.g_frmMain.trePC.SelectedNode != null && Config.g_frmMain.trePC.SelectedNode.ImageIndex == 3)
                        {
                            socketConsole.Send(Config.g_sktConsole, socketConsole.getViewCatLogData(Config.g_frmMain.trePC.SelectedNode.Tag.ToString(), 0, 0));
                        }
                    }
                }
                if (Config.g_ViewCategoryLog != null)
                {
                    delPanelInVisible = new InVisLoading(makePanelInVisible);
                    Config.g_ViewCategoryLog.Invoke(delPanelInVisible);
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
                // Clearing the global reference makes later ViewClientLogs and ProcessClientLog
                // calls skip this form, so data arriving late is not written to it.
                Config.g_ViewCategoryLog = null;
                blnPanelDisplay = false;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        #endregion
    }
}
