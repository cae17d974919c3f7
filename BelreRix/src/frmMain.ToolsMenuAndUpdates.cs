/*
 * Builds the main form's menus and runs their commands: Tools, View, update checks, install and
 * log viewers, and the asset export to CSV. A menu-opening handler reads the active tab, the
 * focused control and the selected node's or item's image index to enable or disable commands, and
 * the matching click handlers check the same state again before acting. Requests to the console
 * service go out through socketConsole.Send on the shared Config.g_sktConsole socket. Viewer forms
 * are kept in Config fields while they are open. Most handlers catch every exception and write the
 * HRESULT, message and stack trace to the error log instead of letting it reach the caller.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.DirectoryServices;
using System.Xml.Linq;
using System.Management;

namespace BelreRix
{
    public partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sends the code "41" through SendMessage_Temp. When the temp panel is expanded, it also
		/// refreshes the contact info area with the "enPowerManager" key.
		/// </summary>
		public void mnuPM_Click(System.Object sender, System.EventArgs e)
		{
            try
            {
                SendMessage_Temp("41");

                // The contact info is redrawn only while Config.blnTempPanelExpand is true, so a
                // collapsed panel gets the message but no refresh.
                if (Config.blnTempPanelExpand == true)
                {
                    DisplayContactInfo("enPowerManager");
                }
            }
            catch (Exception ex)
            {
                // The log line is built as HRESULT, then ": " and the message, a newline, and the
                // stack trace, written at error level. The other handlers in this file use the
                // same pattern.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }

		}
        /// <summary>
        /// Draws a one-pixel solid gray border around e.ClipRectangle. That is the region being
        /// repainted, so it matches the whole panel only when the whole panel is invalidated.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle, Color.Gray, ButtonBorderStyle.Solid);
        }
        
        /// <summary>
        /// Tells the console service the form is closing, then raises the global exit flag. The
        /// close itself is never cancelled here.
        /// </summary>
        private void frmMain_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
           
            try
            {
                // The message is three fields, each framed by Config.g_Chr separators, in the same
                // framing the other socket messages in this file use.
                string strmsgRequestServicestop = Config.g_Chr  + "GALTEREN" + Config.g_Chr   + "UCL" + Config.g_Chr ;
                socketConsole.Send (Config.g_sktConsole, strmsgRequestServicestop);
                // The flag is set only after Send returns. If Send throws, the catch logs the
                // error and Config.g_blnExit keeps its previous value.
                Config.g_blnExit = true ;
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
            }
        }

        /// <summary>
        /// Runs when the Tools menu opens and decides which of three items are enabled. The inputs
        /// are the Config flags, the selected tab of tabCW, the name of the focused control, and
        /// the image index of the selected tree node or focused list item. Each item starts out
        /// disabled or gets an explicit value, so state left from an earlier opening does not carry
        /// over.
        /// </summary>
        private void mnuTools_Click(System.Object sender, System.EventArgs e)
        {
            // The registration object is needed only for the GetCFActive call in the category-log
            // check. It is released in the finally block.
            clsRegistration objClient =null ;
            try
            {
                objClient = new clsRegistration();

                // Import Users is enabled only when Config.intBC or Config.intBR equals 1 and the
                // second tab (index 1) of tabCW is selected. Every other case disables it.
                if ((Config.intBC == 1 || Config.intBR == 1))
                {
                    if (Config.g_frmMain.tabCW.SelectedIndex == 1)
                    {
                        this.ImportUsersMenuItem.Enabled = true;
                    }
                    else
                    {
                        this.ImportUsersMenuItem.Enabled = false;
                    }
                }
                else
                {
                    this.ImportUsersMenuItem.Enabled = false;
                }

                // Upload Logs defaults to disabled. The branches below only switch it on in the
                // single enabling case, so any path that sets nothing leaves it off.
                this.mnuViewUploadLogs.Enabled = false;
                // Upload logs are offered only when Config.intBR equals 1.
                if ((Config.intBR == 1))
                {
                    if (this.ActiveControl != null)
                    {
                        // On the first tab the computer tree or list decides. On any other tab the
                        // user tree or list branches run, and they only ever disable the item.
                        if (tabCW.SelectedIndex == 0)
                        {
                            // The active control is matched by its Name string, so renaming trePC,
                            // lvwPC, treUser or lvwUser in the designer silently changes these
                            // results.
                            if (this.ActiveControl.Name == "trePC")
                            {
                                if (trePC.SelectedNode != null)
                                {
                                    // A green node enables the item and a yellow node disables it.
                                    // For example, with intBR = 1, the first tab selected and
                                    // focus on trePC, a selected node with image index MC_GREEN
                                    // enables Upload Logs.
                                    if (trePC.SelectedNode.ImageIndex == enSOCKET_IMAGENO.MC_GREEN || trePC.SelectedNode.ImageIndex == enSOCKET_IMAGENO.MC_YELLOW)
                                    {
                                        if (trePC.SelectedNode.ImageIndex == enSOCKET_IMAGENO.MC_YELLOW)
                                        {
                                            this.mnuViewUploadLogs.Enabled = false;
                                        }
                                        else
                                        {
                                            this.mnuViewUploadLogs.Enabled = true;
                                        }
                                    }
                                    else if (trePC.SelectedNode.ImageIndex != 5 || trePC.SelectedNode.ImageIndex != 6)
                                    {
                                        // Any other image index leaves the item disabled.
                                        this.mnuViewUploadLogs.Enabled = false;
                                    }
                                }
                            }
                            else if (this.ActiveControl.Name == "lvwPC")
                            {
                                // In the computer list only a focused item with image MC_GREEN
                                // enables the item. Any other image keeps the default disabled
                                // state.
                                if (lvwPC.FocusedItem != null)
                                {
                                    if (lvwPC.FocusedItem.ImageIndex == enSOCKET_IMAGENO.MC_GREEN)
                                    {
                                        this.mnuViewUploadLogs.Enabled = true;
                                    }
                                    else if (lvwPC.FocusedItem.ImageIndex == enSOCKET_IMAGENO.MC_YELLOW)
                                    {
                                        this.mnuViewUploadLogs.Enabled = false;
                                    }
                                }
                            }
                        }
                        else if (this.ActiveControl.Name == "treUser")
                        {
                            // A selection in the user tree, like one in the user list below,
                            // always leaves Upload Logs disabled.
                            if (treUser.SelectedNode != null)
                            {
                                this.mnuViewUploadLogs.Enabled = false;
                            }
                        }
                        else if (this.ActiveControl.Name == "lvwUser")
                        {
                            if (lvwUser.FocusedItem != null)
                            {
                                this.mnuViewUploadLogs.Enabled = false;
                            }
                        }
                    }
                }
                else
                {
                    this.mnuViewUploadLogs.Enabled = false;
                }

                // Category Log follows the same selection rules as Upload Logs but has a stricter
                // gate.
                this.mnuViewCategoryLog.Enabled  = false ;
                // All three conditions must hold: Config.intBC is 1, the content filter flag is
                // on, and GetCFActive returns the string "1". Because && short-circuits,
                // GetCFActive is called only when the first two conditions are already true.
                if ((Config.intBC == 1 && Config.g_blnContentFilter == true && objClient.GetCFActive() == "1"))
                {
                    if (this.ActiveControl != null)
                    {
                        if (tabCW.SelectedIndex == 0)
                        {
                            if (this.ActiveControl.Name == "trePC")
                            {
                                if (trePC.SelectedNode != null)
                                {
                                    if (trePC.SelectedNode.ImageIndex == enSOCKET_IMAGENO.MC_GREEN || trePC.SelectedNode.ImageIndex == enSOCKET_IMAGENO.MC_YELLOW)
                                    {
                                        if (trePC.SelectedNode.ImageIndex == enSOCKET_IMAGENO.MC_YELLOW)
                                        {
                                            mnuViewCategoryLog.Enabled = false;
                                        }
                                        else
                                        {
                                            mnuViewCategoryLog.Enabled = true;
                                        }
                                    }
                                    else if (trePC.SelectedNode.ImageIndex != 5 || trePC.SelectedNode.ImageIndex != 6)
                                    {
                                        mnuViewCategoryLog.Enabled = false;
                                    }
                                }
                            }
                            else if (this.ActiveControl.Name == "lvwPC")
                            {
                                if (lvwPC.FocusedItem != null)
                                {
                                    if (lvwPC.FocusedItem.ImageIndex == enSOCKET_IMAGENO.MC_GREEN)
                                    {
                                        mnuViewCategoryLog.Enabled = true;
                                    }
                                    else if (lvwPC.FocusedItem.ImageIndex == enSOCKET_IMAGENO.MC_YELLOW)
                                    {
                                        mnuViewCategoryLog.Enabled = false;
                                    }
                                }
                            }
                        }
                        else if (this.ActiveControl.Name == "treUser")
                        {
                            if (treUser.SelectedNode != null)
                            {
                                mnuViewCategoryLog.Enabled = false;
                            }
                        }
                        else if (this.ActiveControl.Name == "lvwUser")
                        {
                            if (lvwUser.FocusedItem != null)
                            {
                                mnuViewCategoryLog.Enabled = false;
                            }
                        }
                    }
                }
                else
                {
                    // If the gate fails, the item is disabled whatever is selected.
                    mnuViewCategoryLog.Enabled = false;
                }

            }


            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
            }
            finally
            {
                objClient = null;
            }
        }

        /// <summary>
        /// Forwards to mnuRestartClient_Click with the same sender and arguments, so both menu
        /// entries follow one set of permission rules.
        /// </summary>
        private void mnuRestartClientService_Click(object sender, EventArgs e)
        {
            try
            {
                mnuRestartClient_Click(sender, e);
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
            }
           
        }

        /// <summary>
        /// Decides whether RestartClientService runs, based on the logged-in operator.
        /// </summary>
        private void mnuRestartClient_Click(object sender, EventArgs e)
        {
            try
            {
                // Operator ID 0 skips all permission checks and restarts directly.
                if (OperatorConfig.MainOperations.g_intOperatorID != 0 )
                {
                    if(OperatorConfig.MainOperations.g_intOperatorType ==(int) ContStrings.OperatorTypes.Admin)
                    {
                        // An Admin-type operator with no client-operation rights returns without
                        // doing anything.
                        if (OperatorConfig.CWOperations.intClientOperations == 0)
                            return;
                        // For an Admin, a restart happens only when trePC has focus. A null
                        // ActiveControl or a null selected node throws here, and the catch logs
                        // it.
                        if (this.ActiveControl.Name == "trePC")
                        {
                            // Nodes with image index 5 or 6 are skipped and nothing is restarted
                            // for them.
                            if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                                return;                       
                            RestartClientService();
                        }
                    }
                    else
                    {
                        // Operators of any type other than Admin restart without the rights or
                        // selection checks.
                        RestartClientService();
                    }
                }
                else
                {
                    RestartClientService();
                }
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
            }
            
        }

        /// <summary>
        /// Opens the local client install dialog modally. The local reference is cleared in finally
        /// whether or not the dialog throws.
        /// </summary>
        private void LocalInstallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmLocalClientInstall objfrmLocalClientInstall = null;            
            try
            {
                objfrmLocalClientInstall = new frmLocalClientInstall();
                objfrmLocalClientInstall.ShowDialog();
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
                // Unlike most handlers here, a failure is also shown to the user, using
                // Config.g_cSTRMSGTITLE as the caption.
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                objfrmLocalClientInstall = null;
            }
        }

        /// <summary>
        /// Delegates to getRemoteInstall. Any exception from it is logged and also shown in a
        /// message box.
        /// </summary>
        private void RemoteInstallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                getRemoteInstall();
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the client installation help page through the shell.
        /// </summary>
        private void helpOnClientInstallationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process objprocess =null  ;
             try
            {
                objprocess = new Process();
                // Shell execute hands the address to the system's default handler instead of
                // trying to run it as an executable file.
                objprocess.StartInfo.UseShellExecute = true;
                objprocess.StartInfo.FileName = "http://www.vendor.example/quick-start/";
                objprocess.Start();
            }
            catch (System.Exception ex)
            {
                 clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
            }
             finally
             {
                objprocess = null;
             }

        }

        /// <summary>
        /// Runs ManualCheckForUpdates on a new thread, so the menu click returns at once while the
        /// version check runs.
        /// </summary>
        private void mnuCheckUpdates_Click(object sender, EventArgs e)
        {
            Thread myThreadDelegate = null ;
            try
            {
                // The thread is created with the default settings, so it is a foreground thread.
                // The dialogs that ManualCheckForUpdates opens are created and shown on this
                // thread, not the UI thread.
                myThreadDelegate = new Thread(new ThreadStart(this.ManualCheckForUpdates));
                myThreadDelegate.Start();
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
            }
        }

        /// <summary>
        /// Shows the client restart schedule options dialog modally and drops the reference
        /// afterwards.
        /// </summary>
        private void mnuClientRestartSchedule_Click(object sender, EventArgs e)
        {
            frmClientOptions objclientOptions = null;
            try
            {
                objclientOptions = new frmClientOptions();
                objclientOptions.ShowDialog();
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
            }
            finally
            {
                objclientOptions = null;
            }
        }

        /// <summary>
        /// Sends an upload-log request for the selected computer when one is eligible, then always
        /// opens the viewer dialog.
        /// </summary>
        private void mnuViewUploadLogs_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabCW.SelectedIndex == 0)
                {
                    // The request is sent only on the first tab, and only for a list item or tree
                    // node whose image is MC_GREEN. Otherwise the dialog still opens, but no
                    // request goes out.
                    if (this.ActiveControl.Name == "lvwPC")
                    {
                        if (lvwPC.FocusedItem != null)
                        {
                            if (lvwPC.FocusedItem.ImageIndex == enSOCKET_IMAGENO.MC_GREEN)
                            {
                                // For the list path, AvoidListMultipleSelection runs before the
                                // request. The tree path does not call it.
                                AvoidListMultipleSelection();
                                // The computer is identified by the Tag text of the focused item.
                                // The request also carries 1 and Config.g_intLineCount as
                                // arguments to getViewUploadLogData.
                                socketConsole.Send(Config.g_sktConsole , socketConsole.getViewUploadLogData(lvwPC.FocusedItem.Tag.ToString(), 1, Config.g_intLineCount));
                            }
                        }
                    }
                    else if (this.ActiveControl.Name == "trePC")
                    {
                        if (trePC.SelectedNode != null)
                        {
                            if (trePC.SelectedNode.ImageIndex == enSOCKET_IMAGENO.MC_GREEN)
                            {
                                socketConsole.Send(Config.g_sktConsole, socketConsole.getViewUploadLogData(trePC.SelectedNode.Tag.ToString(), 1, Config.g_intLineCount));
                            }
                        }
                    }
                }

                // The new form is stored in Config.g_ViewUploadLog before ShowDialog, so it can be
                // reached through Config for as long as it is open.
                Config.g_ViewUploadLog = new frmViewUploadLog();
                Config.g_ViewUploadLog.ShowDialog();
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
            }

        }

        /// <summary>
        /// Works like mnuViewUploadLogs_Click but builds the request with getViewCatLogData and
        /// opens the category log viewer.
        /// </summary>
        private void mnuViewCategoryLog_Click(object sender, EventArgs e)
        {
            try
            {
                if (tabCW.SelectedIndex == 0)
                {
                    if (this.ActiveControl.Name == "lvwPC")
                    {
                        if (lvwPC.FocusedItem != null)
                        {
                            if (lvwPC.FocusedItem.ImageIndex == enSOCKET_IMAGENO.MC_GREEN)
                            {
                                AvoidListMultipleSelection();
                                // Same arguments as the upload-log request: the item's Tag text, 1
                                // and Config.g_intLineCount.
                                socketConsole.Send(Config.g_sktConsole, socketConsole.getViewCatLogData(lvwPC.FocusedItem.Tag.ToString(), 1, Config.g_intLineCount));
                            }
                        }
                    }
                    else if (this.ActiveControl.Name == "trePC")
                    {
                        if (trePC.SelectedNode != null)
                        {
                            if (trePC.SelectedNode.ImageIndex == enSOCKET_IMAGENO.MC_GREEN)
                            {
                                socketConsole.Send(Config.g_sktConsole, socketConsole.getViewCatLogData(trePC.SelectedNode.Tag.ToString(), 1, Config.g_intLineCount));
                            }
                        }
                    }
                }

                // The form is stored in Config.g_ViewCategoryLog before it is shown modally, the
                // same way as the upload-log viewer.
                Config.g_ViewCategoryLog = new frmViewCategoryLog();
                Config.g_ViewCategoryLog.ShowDialog();
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
            }

        }

        /// <summary>
        /// Shows the backup schedule dialog modally and drops the reference afterwards.
        /// </summary>
        private void mnuBackupScheduler_Click(object sender, EventArgs e)
        {
            frmBackupSchedule objBackUpScheduler = null;
            try
            {
                objBackUpScheduler = new frmBackupSchedule();
                objBackUpScheduler.ShowDialog();
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
            }
            finally
            {
                objBackUpScheduler = null;
            }
        }

        /// <summary>
        /// Asks for a save path, loads the computer list from General.computerLists and writes it
        /// as a CSV through CreateCSVFile.
        /// </summary>
        private void mnuTrackAssets_Click(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            // The filter label says Excel File, but the only pattern it offers is *.csv.
            saveFileDialog1.Filter = "Excel File|*.csv";
            saveFileDialog1.Title = "Save Track Assets";

            try
            {


                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // If the dialog returns OK with an empty FileName, filePath stays empty. The
                    // StreamWriter in CreateCSVFile then fails, and that method shows its own
                    // error message.
                    if (saveFileDialog1.FileName != string.Empty)
                    {
                        filePath = saveFileDialog1.FileName;
                    }

                    // Rows are fetched only after the user has confirmed a path, so cancelling the
                    // dialog never queries the data.
                    DataTable dtDataTablesList = General.computerLists();

                    // An empty table writes no file and tells the user to check the client
                    // installation instead.
                    if (dtDataTablesList.Rows.Count > 0)
                    {
                        // The success message appears only when CreateCSVFile returns true. On
                        // failure that method has already shown its own message.
                        if (CreateCSVFile(dtDataTablesList, filePath))
                        {
                            MessageBox.Show("Assets file has been successfully created at \n" + filePath, "Track Assets", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show("No computers found to track assets.\nPlease check belrerix client application is installed on client computers.", "Track assets", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // This catch handles failures in the dialog or in computerLists. Errors while
                // writing the file are caught inside CreateCSVFile.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": CreateCSVFile method " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
                MessageBox.Show("Error in Saving to the Location" + Environment.NewLine + " Please check the path.", "Track Assets", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes the computer table as a grouped CSV and returns true, or logs, shows a message
        /// and returns false on any exception. The table must have at least eight columns. The
        /// first row is read by positions 0 to 4, 6 and 7 as group, computer, IP, MAC, version and
        /// the two dates, and the later rows are read by column name. The layout only comes out
        /// right when rows for the same computer are next to each other. Each group name is printed
        /// once, each computer gets one line, and the USER_NAME values for that computer are joined
        /// with ';' on the same line.
        /// </summary>
        public bool CreateCSVFile(DataTable dtDataTablesList, string strFilePath)
        {
            #region Export Grid to CSV
            // Export Grid to CSV      
            try
            {
                // Create the CSV file to which grid data will be exported.
                StreamWriter sw = new StreamWriter(strFilePath, false);
                // First we will write the headers.
                int iColCount = dtDataTablesList.Columns.Count;
                // The header row writes each column's name, with commas between them and no
                // trailing comma.
                for (int i = 0; i < iColCount; i++)
                {
                    sw.Write(dtDataTablesList.Columns[i]);
                    if (i < iColCount - 1)
                    {
                        sw.Write(",");
                    }
                }
                // NewLine here is the writer's own line terminator, the same one used for every
                // record below.
                sw.Write(sw.NewLine);

                // These hold the last written group, computer, IP, MAC and version. Later rows
                // compare against them and skip values that repeat.
                string strGroupName = string.Empty;
                string strComputerName = string.Empty;
                string lastConnectedDate = string.Empty;
                string lastDisconnectedDate = string.Empty;
                string strIpAddress = string.Empty;
                string strMacAddress = string.Empty;
                string clientVersion = string.Empty;
                // compCount starts at 1 to count the first row's computer. After that it grows by
                // one each time the computer name changes from the last one written.
                int compCount = 1;

                // Row 0 is written in full. Later rows write only the fields that changed, which
                // folds several user rows for one computer into one CSV line.
                for (int i = 0; i < dtDataTablesList.Rows.Count; i++)
                {
                    for (int j = 0; j < iColCount; j++)
                    {

                        // The tracked values are refreshed on every column of row 0. They only
                        // need to be set once, but repeating the assignment gives the same result.
                        if (i == 0)
                        {
                            // These reads are positional. A table with fewer than eight columns
                            // throws here, and the catch makes the method return false.
                            strGroupName = dtDataTablesList.Rows[i][0].ToString();
                            strComputerName = dtDataTablesList.Rows[i][1].ToString();
                            strIpAddress = dtDataTablesList.Rows[i][2].ToString();
                            strMacAddress = dtDataTablesList.Rows[i][3].ToString();
                            clientVersion = dtDataTablesList.Rows[i][4].ToString();
                            lastConnectedDate = dtDataTablesList.Rows[i][6].ToString();
                            lastDisconnectedDate = dtDataTablesList.Rows[i][7].ToString();
                            // User names end with ';' instead of ','. For example, users alice and
                            // bob on one computer become "alice;bob;" in a single cell.
                            if (dtDataTablesList.Columns[j].ColumnName == "USER_NAME")
                            {
                                sw.Write(dtDataTablesList.Rows[i]["USER_NAME"].ToString() + ";");
                            }
                            else if (dtDataTablesList.Columns[j].ColumnName == "LAST_CONNECTED" || dtDataTablesList.Columns[j].ColumnName == "LAST_DISCONNECTED")
                            {
                                // A date value whose text has at most one character is written as
                                // a single-space cell instead of being parsed as a date.
                                if (dtDataTablesList.Rows[i][j].ToString().Length > 1)
                                {
                                    dttime = Convert.ToDateTime(dtDataTablesList.Rows[i][j]);

                                    // The date is written as day-month-year hour:minute with no
                                    // zero padding, so minute 7 appears as "7", not "07". dttime
                                    // and dateTime are fields of the form, reused here as scratch
                                    // values.
                                    dateTime = dttime.Day + "-" + dttime.Month + "-" + dttime.Year + " " + dttime.Hour + ":" + dttime.Minute;
                                    sw.Write(dateTime);
                                    sw.Write(",");
                                    dateTime = null;
                                }
                                else
                                {
                                    sw.Write(" ");
                                    sw.Write(",");
                                }

                            }
                            else
                            {
                                // Every other column of row 0 is written as it stands, followed by
                                // a comma.
                                sw.Write(dtDataTablesList.Rows[i][j].ToString());
                                sw.Write(",");
                            }
                        }
                        else
                        {
                            // Same group: a new line with an empty first cell starts only when the
                            // computer changes. New group: a new line starts with the group name.
                            // Rows with the same group and computer add nothing here.
                            if (dtDataTablesList.Columns[j].ColumnName == "GROUP_NAME")
                            {
                                if (strGroupName == dtDataTablesList.Rows[i]["GROUP_NAME"].ToString())
                                {
                                    // For example, with previous computer PC1 in group G1 and this
                                    // row G1/PC2, the output gets a line break and an empty group
                                    // cell before PC2 is written.
                                    if (strComputerName != dtDataTablesList.Rows[i]["COMPUTER_NAME"].ToString())
                                    {
                                        sw.Write(sw.NewLine);
                                        sw.Write(",");
                                    }
                                }
                                else
                                {
                                    // A new group always starts a new line and updates
                                    // strGroupName, even when the computer name is the same as
                                    // before.
                                    sw.Write(sw.NewLine);
                                    sw.Write(dtDataTablesList.Rows[i][j].ToString());
                                    strGroupName = dtDataTablesList.Rows[i][j].ToString();
                                    sw.Write(",");
                                }
                            }

                            // The computer name is written, and compCount increased, only when it
                            // differs from the last written name. Extra user rows for the same
                            // computer add no cell.
                            if (dtDataTablesList.Columns[j].ColumnName == "COMPUTER_NAME")
                            {
                                if (strComputerName != dtDataTablesList.Rows[i]["COMPUTER_NAME"].ToString())
                                {
                                    sw.Write(dtDataTablesList.Rows[i][j].ToString());
                                    strComputerName = dtDataTablesList.Rows[i][j].ToString();
                                    sw.Write(",");
                                    compCount += 1;
                                }
                            }

                            // IP is written when it differs from the last written IP. If it is the
                            // same but the computer changed from the previous row, the remembered
                            // IP is repeated so the new line keeps its column. The MAC and version
                            // blocks below follow the same rule.
                            if (dtDataTablesList.Columns[j].ColumnName == "IP_ADDRESS")
                            {
                                if (strIpAddress != dtDataTablesList.Rows[i]["IP_ADDRESS"].ToString())
                                {
                                    sw.Write(dtDataTablesList.Rows[i][j].ToString());
                                    strIpAddress = dtDataTablesList.Rows[i][j].ToString();
                                    sw.Write(",");
                                }
                                else if (dtDataTablesList.Rows[i - 1]["COMPUTER_NAME"].ToString() != dtDataTablesList.Rows[i]["COMPUTER_NAME"].ToString())
                                {
                                    // The previous row is read through index i - 1, which is
                                    // always valid because this branch runs only for i of 1 or
                                    // more.
                                    sw.Write(strIpAddress.ToString());
                                    sw.Write(",");
                                }
                            }

                            if (dtDataTablesList.Columns[j].ColumnName == "MAC_ADDRESS")
                            {
                                if (strMacAddress != dtDataTablesList.Rows[i]["MAC_ADDRESS"].ToString())
                                {
                                    sw.Write(dtDataTablesList.Rows[i][j].ToString());
                                    strMacAddress = dtDataTablesList.Rows[i][j].ToString();
                                    sw.Write(",");
                                }
                                else if (dtDataTablesList.Rows[i - 1]["COMPUTER_NAME"].ToString() != dtDataTablesList.Rows[i]["COMPUTER_NAME"].ToString())
                                {
                                    sw.Write(strMacAddress.ToString());
                                    sw.Write(",");
                                }
                            }
                            // Version uses the same write, repeat or skip rule as the IP and MAC
                            // columns.
                            if (dtDataTablesList.Columns[j].ColumnName == "CLIENT_VERSION")
                            {
                                if (clientVersion != dtDataTablesList.Rows[i]["CLIENT_VERSION"].ToString())
                                {
                                    sw.Write(dtDataTablesList.Rows[i][j].ToString());
                                    clientVersion = dtDataTablesList.Rows[i][j].ToString();
                                    sw.Write(",");
                                }
                                else if (dtDataTablesList.Rows[i - 1]["COMPUTER_NAME"].ToString() != dtDataTablesList.Rows[i]["COMPUTER_NAME"].ToString())
                                {
                                    sw.Write(clientVersion.ToString());
                                    sw.Write(",");
                                }
                            }


                            // Dates are written only on the first row of each new computer,
                            // checked against the previous row's computer name. Otherwise they
                            // follow the same blank rule and format as in row 0.
                            if (dtDataTablesList.Columns[j].ColumnName == "LAST_CONNECTED")
                            {
                                if (dtDataTablesList.Rows[i - 1]["COMPUTER_NAME"].ToString() != dtDataTablesList.Rows[i]["COMPUTER_NAME"].ToString())
                                {
                                    if (dtDataTablesList.Rows[i]["LAST_CONNECTED"].ToString().Length > 1)
                                    {
                                        dttime = Convert.ToDateTime(dtDataTablesList.Rows[i]["LAST_CONNECTED"]);

                                        dateTime = dttime.Day + "-" + dttime.Month + "-" + dttime.Year + " " + dttime.Hour + ":" + dttime.Minute;
                                        sw.Write(dateTime);
                                        sw.Write(",");
                                        dateTime = null;
                                    }
                                    else
                                    {
                                        sw.Write(" ");
                                        sw.Write(",");
                                    }
                                }
                            }
                            if (dtDataTablesList.Columns[j].ColumnName == "LAST_DISCONNECTED")
                            {
                                if (dtDataTablesList.Rows[i - 1]["COMPUTER_NAME"].ToString() != dtDataTablesList.Rows[i]["COMPUTER_NAME"].ToString())
                                {
                                    if (dtDataTablesList.Rows[i]["LAST_DISCONNECTED"].ToString().Length > 1)
                                    {
                                        dttime = Convert.ToDateTime(dtDataTablesList.Rows[i]["LAST_DISCONNECTED"]);

                                        dateTime = dttime.Day + "-" + dttime.Month + "-" + dttime.Year + " " + dttime.Hour + ":" + dttime.Minute;
                                        sw.Write(dateTime);
                                        sw.Write(",");
                                        dateTime = null;
                                    }
                                    else
                                    {
                                        sw.Write(" ");
                                        sw.Write(",");
                                    }
                                }
                            }
                            // A user row is added to the current line only when its computer
                            // matches the last written computer. That holds once the COMPUTER_NAME
                            // column has been handled earlier in the same row.
                            if (dtDataTablesList.Columns[j].ColumnName == "USER_NAME")
                            {
                                if (strComputerName == dtDataTablesList.Rows[i]["COMPUTER_NAME"].ToString())
                                {
                                    sw.Write(dtDataTablesList.Rows[i]["USER_NAME"].ToString() + ";");
                                }
                            }
                        }
                    }
                }
                // The footer follows two line breaks and places "Total Computers:" and the count
                // in the third and fourth cells.
                sw.Write(sw.NewLine);
                sw.Write(sw.NewLine);
                sw.Write(",");
                sw.Write(",");
                sw.Write("Total Computers: ");
                sw.Write(",");
                sw.Write(compCount);
                // Turning AutoFlush on just before Close pushes out whatever is still buffered.
                // Close also flushes and releases the file.
                sw.AutoFlush = true;
                sw.Close();
                return true;
            }
            catch (System.Exception ex)
            {
                // Any exception while writing, including a bad path or a missing column, is logged
                // and shown to the user, and the method returns false.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": CreateCSVFile method " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError );
                MessageBox.Show("Unable to save file at specified location.", "Track Assets", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            #endregion
        }

        private void manualUploadToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the URL-deletion schedule only when CheckBRPlugginInstalled returns 1. There is no
        /// try/catch here, so exceptions go to the application's unhandled-exception handling.
        /// </summary>
        private void mnuAutoDeleteURLSch_Click(object sender, EventArgs e)
        {
           CWPluginManager objCWPM= new CWPluginManager(); ;

                if (objCWPM.CheckBRPlugginInstalled()==1)
                {
                    frmScheduleDeleteURL objscheduler = new frmScheduleDeleteURL();
                    objscheduler.ShowDialog();
                }

        } 
        /// <summary>
        /// Checks for a patch and, if one exists, shows the version notification with its layout
        /// adjusted to the custom message. When no patch is found it shows nothing, unlike
        /// ManualCheckForUpdates.
        /// </summary>
        public void checkForUpdates()
        {
            clsPatchUpdate objclsPatchVersion = new clsPatchUpdate();

            if (objclsPatchVersion.CheckPatchUpgrade())
            {
                // DoEvents processes pending window messages on the calling thread before the
                // notification form is built.
                System.Windows.Forms.Application.DoEvents();
                frmVersionNotification objfrmVersion = new frmVersionNotification();
                objfrmVersion.strVersion = objclsPatchVersion.newVersion ;
                // A non-empty Config.g_strCustomMessage is shown in lblMessage, and the form
                // height is set to 326 to make room for it.
                if (Config.g_strCustomMessage != "")
                {
                    objfrmVersion.lblMessage.Text = Config.g_strCustomMessage;
                    objfrmVersion.lblMessage.Visible = true;
                   
                    objfrmVersion.Height = 326;
                }
                else
                {
                    objfrmVersion.lblMessage.Visible = false;
                    // Without a message, every control in grpSub except lblMain and lblVersionName
                    // moves up 20 pixels. The buttons move up 10, and the group and form each
                    // shrink by 10. All of this must happen before ShowDialog to affect the
                    // displayed form.
                    foreach (Control item in objfrmVersion.grpSub.Controls)
                    {
                        if (item.Name != objfrmVersion.lblMain.Name && item.Name != objfrmVersion.lblVersionName.Name)
                        {
                            item.Location = new Point(item.Location.X, item.Location.Y - 20);
                        }
                    }
                    objfrmVersion.btnDownload.Location = new Point(objfrmVersion.btnDownload.Location.X, objfrmVersion.btnDownload.Location.Y - 10);
                    objfrmVersion.btnCancel.Location = new Point(objfrmVersion.btnCancel.Location.X, objfrmVersion.btnCancel.Location.Y - 10);
                    objfrmVersion.grpSub.Height = objfrmVersion.grpSub.Height - 10;
                    objfrmVersion.Height = objfrmVersion.Height - 10;
                }

                // Shows the notification modally on whichever thread called this method.
                objfrmVersion.ShowDialog();
            }
        }

        /// <summary>
        /// Does the same patch check and notification layout as checkForUpdates. It also tells the
        /// user when no new version exists. It runs on the worker thread started by
        /// mnuCheckUpdates_Click.
        /// </summary>
        public void ManualCheckForUpdates()
        {
            clsPatchUpdate objclsPatchVersion = new clsPatchUpdate();
            if (objclsPatchVersion.CheckPatchUpgrade())
            {
                System.Windows.Forms.Application.DoEvents();
                frmVersionNotification objfrmVersion = new frmVersionNotification();
                objfrmVersion.strVersion = objclsPatchVersion.newVersion;
                if (Config.g_strCustomMessage != "")
                {
                    objfrmVersion.lblMessage.Text = Config.g_strCustomMessage;
                    objfrmVersion.lblMessage.Visible = true;
                    objfrmVersion.Height = 326;
                }
                else
                {
                    objfrmVersion.lblMessage.Visible = false;
                    foreach (Control item in objfrmVersion.grpSub.Controls)
                    {
                        if (item.Name != objfrmVersion.lblMain.Name && item.Name != objfrmVersion.lblVersionName.Name)
                        {
                            item.Location = new Point(item.Location.X, item.Location.Y - 20);
                        }
                    }
                    objfrmVersion.btnDownload.Location = new Point(objfrmVersion.btnDownload.Location.X, objfrmVersion.btnDownload.Location.Y - 10);
                    objfrmVersion.btnCancel.Location = new Point(objfrmVersion.btnCancel.Location.X, objfrmVersion.btnCancel.Location.Y - 10);
                    objfrmVersion.grpSub.Height = objfrmVersion.grpSub.Height - 10;
                    objfrmVersion.Height = objfrmVersion.Height - 10;
                }
                objfrmVersion.ShowDialog();

            }
            else
            {
                // When CheckPatchUpgrade returns false, a separate no-new-version form is shown
                // modally.
                System.Windows.Forms.Application.DoEvents();
                frmNoNewVersionNotify objfrmVersion = new frmNoNewVersionNotify();
                objfrmVersion.ShowDialog();
            }

        }

        private void tmrRestartConsole_Tick(object sender, EventArgs e)
        {

        }

        private void mnuName_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Expands the whole subtree of the selected node in trePC on the first tab, or in treUser
        /// otherwise. A null selected node throws, and there is no catch here.
        /// </summary>
        private void mnuExpand_Click(object sender, EventArgs e)
        {

            if (tabCW.SelectedIndex == 0)
            {

                // TopNode is the first fully visible node in the view, not necessarily the root.
                // Both branches call ExpandAll, so the comparison does not change the result.
                if (trePC.SelectedNode == trePC.TopNode)
                {
                    trePC.SelectedNode.ExpandAll();
                }
                else
                {
                    trePC.SelectedNode.ExpandAll();
                }
            }
            else
            {
                if (treUser.SelectedNode == treUser.TopNode)
                {
                    treUser.SelectedNode.ExpandAll();


                }
                else
                {
                    treUser.SelectedNode.ExpandAll();
                }
            }


        }

        /// <summary>
        /// Collapses the selected node. When the selected node is the tree's TopNode, it works on
        /// that node's children instead.
        /// </summary>
        private void mnuCollapse_Click(object sender, EventArgs e)
        {
            if (tabCW.SelectedIndex == 0)
            {

                // Child nodes with image MC_GREEN are scrolled into view with EnsureVisible, which
                // expands their parents as needed. All other children are collapsed.
                if (trePC.SelectedNode == trePC.TopNode)
                {
                    TreeNodeCollection PCSubNodes = this.trePC.TopNode.Nodes;
                    foreach (TreeNode tnPCOpTop in PCSubNodes)
                    {
                        if (tnPCOpTop.ImageIndex == enSOCKET_IMAGENO.MC_GREEN)
                        {
                            tnPCOpTop.EnsureVisible();
                        }
                        else
                        {
                            tnPCOpTop.Collapse();
                        }

                    }
                }
                else
                {
                    // Any other selected node is collapsed. Its children keep their own expanded
                    // state for the next time it opens.
                    trePC.SelectedNode.Collapse();
                }
            }
            else
            {
                if (treUser.SelectedNode == treUser.TopNode)
                {
                    TreeNodeCollection UserSubNodes = this.treUser.TopNode.Nodes;
                    foreach (TreeNode tnUOpTop in UserSubNodes)
                    {
                        if (tnUOpTop.ImageIndex == enSOCKET_IMAGENO.MC_GREEN)
                        {
                            tnUOpTop.EnsureVisible();
                        }
                        else
                        {
                            tnUOpTop.Collapse();
                        }

                    }
                }
                else
                {
                    treUser.SelectedNode.Collapse();
                }
            }
        }

        /// <summary>
        /// Uses the same logic as mnuExpand_Click for the View menu entry. Both branches expand the
        /// whole subtree of the selected node.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (tabCW.SelectedIndex == 0)
            {

                if (trePC.SelectedNode == trePC.TopNode)
                {
                    trePC.SelectedNode.ExpandAll();
                }
                else
                {
                    trePC.SelectedNode.ExpandAll();
                }
            }
            else
            {
                if (treUser.SelectedNode == treUser.TopNode)
                {
                    treUser.SelectedNode.ExpandAll();


                }
                else
                {
                    treUser.SelectedNode.ExpandAll();
                }
            }

        }

        /// <summary>
        /// Uses the same logic as mnuCollapse_Click for the View menu entry, including the TopNode
        /// case that keeps MC_GREEN children visible.
        /// </summary>
        private void mnuvwCollapse_Click(object sender, EventArgs e)
        {
            if (tabCW.SelectedIndex == 0)
            {

                if (trePC.SelectedNode == trePC.TopNode)
                {
                    TreeNodeCollection PCSubNodes = this.trePC.TopNode.Nodes;
                    foreach (TreeNode tnPCOpTop in PCSubNodes)
                    {
                        if (tnPCOpTop.ImageIndex == enSOCKET_IMAGENO.MC_GREEN)
                        {
                            tnPCOpTop.EnsureVisible();
                        }
                        else
                        {
                            tnPCOpTop.Collapse();
                        }

                    }
                }
                else
                {
                    trePC.SelectedNode.Collapse();
                }
            }
            else
            {
                if (treUser.SelectedNode == treUser.TopNode)
                {
                    TreeNodeCollection UserSubNodes = this.treUser.TopNode.Nodes;
                    foreach (TreeNode tnUOpTop in UserSubNodes)
                    {
                        if (tnUOpTop.ImageIndex == enSOCKET_IMAGENO.MC_GREEN)
                        {
                            tnUOpTop.EnsureVisible();
                        }
                        else
                        {
                            tnUOpTop.Collapse();
                        }

                    }
                }
                else
                {
                    treUser.SelectedNode.Collapse();
                }
            }
        }

        /// <summary>
        /// Runs when the View menu opens and sets Expand and Collapse for the tree on the current
        /// tab.
        /// </summary>
        private void mnuView_Click(object sender, EventArgs e)
        {
            
            if (tabCW.SelectedIndex == 0)
            {
                // With no selected node, Expand and Collapse are disabled. Expand and Collapse are disabled for
                // leaf nodes, and both are enabled for the top node whatever its state.
                if (trePC.SelectedNode != null && trePC.SelectedNode.Nodes.Count > 0)
                {
                    // The TopNode gets both items enabled, matching the special handling it gets
                    // in the collapse handler.
                    if (trePC.SelectedNode == trePC.TopNode)
                    {
                        this.mnuvwExpand.Enabled = true;
                        this.mnuvwCollapse.Enabled = true;
                    }
                    else
                    {
                        // Other nodes enable only the action that changes their state. For
                        // example, an expanded node with children gets Collapse enabled and Expand
                        // disabled.
                        if (trePC.SelectedNode.IsExpanded)
                        {
                            this.mnuvwExpand.Enabled = false;
                            this.mnuvwCollapse.Enabled = true;
                        }
                        else
                        {
                            this.mnuvwExpand.Enabled = true;
                            this.mnuvwCollapse.Enabled = false;
                        }
                    }
                }
                else
                {
                    this.mnuvwExpand.Enabled = false;
                    this.mnuvwCollapse.Enabled = false;
                }

            }
            else
            {

                // The user tree follows the same rules when any tab other than the first is
                // selected.
                if (treUser.SelectedNode != null && treUser.SelectedNode.Nodes.Count > 0)
                {
                    if (treUser.SelectedNode == treUser.TopNode)
                    {
                        this.mnuvwExpand.Enabled = true;
                        this.mnuvwCollapse.Enabled = true;
                    }
                    else
                    {
                        if (treUser.SelectedNode.IsExpanded)
                        {
                            this.mnuvwExpand.Enabled = false;
                            this.mnuvwCollapse.Enabled = true;
                        }
                        else
                        {
                            this.mnuvwExpand.Enabled = true;
                            this.mnuvwCollapse.Enabled = false;
                        }
                    }
                }
                else
                {
                    this.mnuvwExpand.Enabled = false;
                    this.mnuvwCollapse.Enabled = false;
                }

            }



        }

        /// <summary>
        /// Shows the auto-upgrade dialog modally. Its log line joins the HRESULT, message, source
        /// and stack trace with no separators.
        /// </summary>
        private void toolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            try
            {
                frmAutoUpgrade autoUpgrade = new frmAutoUpgrade();
                autoUpgrade.ShowDialog();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ex.Message + ex.Source + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
        }
        /// <summary>
        /// Asks the console service for advanced logs and opens the viewer modally.
        /// </summary>
        private void advancedLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared buffer is emptied before the request is sent, so anything written into it
            // after the send is not wiped out.
            Config.g_AdvancedLogs = "";
            // The request is four fields, each framed by Config.g_Chr separators, and the last
            // field is "0".
            string msg = Config.g_Chr + "CWRE" + Config.g_Chr + "ALS" + Config.g_Chr + "0"+Config.g_Chr;
            socketConsole.Send(Config.g_sktConsole, msg);
            frmAdvancedLogs logs = new frmAdvancedLogs();
            logs.ShowDialog();
        }
        /// <summary>
        /// Opens the server settings dialog modally. It has no try/catch, so exceptions are not
        /// logged here.
        /// </summary>
        private void serverSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmServerSettings logs = new frmServerSettings();
            logs.ShowDialog();
        }
        private void lvwPC_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

	}
}
