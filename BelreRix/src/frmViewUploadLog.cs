using System;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using System.Xml.Serialization;

namespace BelreRix
{
    public partial class frmViewUploadLog : System.Windows.Forms.Form
    {
        public delegate void DisplayClientLog(string strData);
        public DisplayClientLog delDisplayClientLog;
        private delegate void VisLoading();
        private VisLoading delPanelVisible;
        private delegate void InVisLoading();
        private InVisLoading delPanelInVisible;
        private bool blnPanelDisplay;

        #region " Form Events "
        public frmViewUploadLog()
        {
            InitializeComponent();
        }

        private void frmViewUploadLog_Load(System.Object sender, System.EventArgs e)
        {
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

                // Clearing the shared reference makes later calls to ViewClientLogs and
                // ProcessClientLog skip the Invoke on this form after it closes.
                Config.g_ViewUploadLog = null;
                blnPanelDisplay = false;

                this.Close();
            }
            catch (Exception ex)
            {
                // The HRESULT is written before the message so log entries can be matched by error
                // code.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        public void ProcessClientLog(string strData)
        {
            string[] strLogData = null;
            int i = 0;
            bool blnDisplayed = false;

            try
            {
                delPanelInVisible = new InVisLoading(makePanelInVisible);
                
                // The reply is split on character 11; field 4 decides the layout and the log text
                // starts at field 5.
                strLogData = strData.Split(Convert.ToChar(Strings.Chr(11).ToString()));
                blnDisplayed = true;

                // With "0" in field 4 the whole log is taken from field 5. Otherwise every field
                // from 5 up to the third from last is appended as its own line, so the last two
                // fields are never shown. For example, 10 fields append indexes 5, 6 and 7, and
                // fewer than 8 fields append nothing.
                if (socketConsole.getDataAt(strData, 4).ToString() == "0")
                {
                    // This writes to the form held in Config.g_ViewUploadLog, not necessarily this
                    // instance, so that reference must be set before a reply arrives.
                    Config.g_ViewUploadLog.rtxtClientLog.AppendText(socketConsole.getDataAt(strData, 5).ToString());
                }
                else
                {
                    for (i = 5; i <= (strLogData.Length - 3); i++)
                    {
                        Config.g_ViewUploadLog.rtxtClientLog.AppendText(strLogData[i].ToString() + "\n");
                    }
                }

                if (blnDisplayed && Config.g_ViewUploadLog != null)
                {
                    Config.g_ViewUploadLog.Invoke(delPanelInVisible);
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
                strLogData = null;
                delPanelInVisible = null;
            }
        }
        #endregion

        #region " Functions "
        static public void makePanelInVisible()
        {
            try
            {
                // While loading, the Close button is disabled and the context menu is detached, so
                // Copy, Save As and Select All only become available once the log is shown.
                Config.g_ViewUploadLog.pnlLoading.Visible = false;
                Config.g_ViewUploadLog.btnClose.Enabled = true;
                Config.g_ViewUploadLog.rtxtClientLog.ContextMenuStrip = Config.g_ViewUploadLog.cmMenu;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        static public void makePanelVisible()
        {
            try
            {
                Config.g_ViewUploadLog.pnlLoading.Visible = true;
                Config.g_ViewUploadLog.btnClose.Enabled = false;
                Config.g_ViewUploadLog.rtxtClientLog.ContextMenuStrip = null;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        public void ViewClientLogs(object objData)
        {
            string strData = "";

            try
            {
                strData = Convert.ToString(objData);

                delPanelVisible = new VisLoading(makePanelVisible);
                delDisplayClientLog = new DisplayClientLog(ProcessClientLog);

                // blnPanelDisplay keeps the loading panel from being shown again for every reply.
                // It is reset only when the dialog is closed or stopped.
                if (Config.g_ViewUploadLog != null && !blnPanelDisplay)
                {
                    Config.g_ViewUploadLog.Invoke(delPanelVisible);
                    blnPanelDisplay = true;
                }
                      
                // This pause gives the panel a chance to paint before the log is appended.
                Thread.Sleep(400);
                Application.DoEvents();

                // The log is only passed on when this runs off the UI thread. A call made on the
                // UI thread shows the panel but never displays the data.
                if (strData != null && Config.g_ViewUploadLog != null && Config.g_ViewUploadLog.InvokeRequired)
                {
                    Config.g_ViewUploadLog.Invoke(delDisplayClientLog, strData);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion
       
        #region "Events "
        private void mnuSelectAll_Click(System.Object sender, System.EventArgs e)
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

        private void mnuCopy_Click(System.Object sender, System.EventArgs e)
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

        private void mnuSave_Click(System.Object sender, System.EventArgs e)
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
                // The default file name comes from the main form's selected tree node. If no node
                // is selected, only the suffix is used.
                dlgSaveFile.FileName = (Config.g_frmMain.trePC.SelectedNode != null ? Config.g_frmMain.trePC.SelectedNode.Text : "") + "_galteRenUpload.log";
                dlgSaveFile.InitialDirectory = "C:/";

                if (dlgSaveFile.ShowDialog() == DialogResult.OK)
                {
                    // PlainText saves only the text, without any formatting.
                    rtxtClientLog.SaveFile(dlgSaveFile.FileName, RichTextBoxStreamType.PlainText);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                dlgSaveFile.Dispose();
                dlgSaveFile = null;
            }
        }

        private void StopDisplay()
        {
            try
            {
                if (Config.g_frmMain.tabCW.SelectedIndex == 0)
                {
                    // When the first tab is selected, a request with both trailing arguments set
                    // to 0 is sent for the focused list item or the selected tree node. It is only
                    // sent if that item's image index is 3.
                    if (Config.g_frmMain.ActiveControl != null && Config.g_frmMain.ActiveControl.Name == "lvwPC")
                    {
                        if (Config.g_frmMain.lvwPC.FocusedItem != null && Config.g_frmMain.lvwPC.FocusedItem.ImageIndex == 3)
                        {
                            socketConsole.Send(Config.g_sktConsole, socketConsole.getViewUploadLogData(Config.g_frmMain.lvwPC.FocusedItem.Tag.ToString(), 0, 0));
                        }
                    }
                    else if (Config.g_frmMain.ActiveControl != null && Config.g_frmMain.ActiveControl.Name == "trePC")
                    {
                        if (Config.g_frmMain.trePC.SelectedNode != null && Config.g_frmMain.trePC.SelectedNode.ImageIndex == 3)
                        {
                            socketConsole.Send(Config.g_sktConsole, socketConsole.getViewUploadLogData(Config.g_frmMain.trePC.SelectedNode.Tag.ToString(), 0, 0));
                        }
                    }
                }

                if (Config.g_ViewUploadLog != null)
                {
                    delPanelInVisible = new InVisLoading(makePanelInVisible);
                    Config.g_ViewUploadLog.Invoke(delPanelInVisible);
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

                // After this the shared reference is null, so the next ViewClientLogs call is
                // ignored until it is set again. Clearing blnPanelDisplay lets the panel be shown
                // again for the next request.
                Config.g_ViewUploadLog = null;
                blnPanelDisplay = false;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        
        private void btnCancelLoad_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                StopDisplay();
                
                if (Config.g_ViewUploadLog != null)
                {
                    delPanelInVisible = new InVisLoading(makePanelInVisible);
                    Config.g_ViewUploadLog.Invoke(delPanelInVisible);
                }

                this.Close();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion
    }
}
