/*
 * Part of the main form: it declares delegate types and static delegate fields for callbacks,
 * holds registry key paths for plugins, and handles menu items in the Help and button areas. The
 * help and chat items open web pages through the shell, the database item shows a modal settings
 * dialog, and the blocked-URL item may send a request over the console socket before it opens a
 * log window. Every handler that uses try/catch writes failures to the log through clsLogToFile
 * and does not show them to the user.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using System.Data.Odbc;
using System.ServiceProcess;
using EvnoLor;
using System.Diagnostics;

namespace BelreRix
{
    /// <summary>
    /// We draw the main interface of the Application
    /// </summary>
    public partial class frmMain : Form
    {
        /// <summary>
        /// Callback signatures for tree, list, tab and panel work; the ref parameters in
        /// refreshDelegate, refreshDelegate1 and SetImage let the target change the caller's
        /// variables.
        /// </summary>
        private delegate void DoSortTreeView(TreeView tv, TreeNode tn);
        private delegate bool setItemForeColor(ListViewItem itmLvwBlink);
        private delegate void VisLoading();
        private delegate int SelectedTabIndex();
        public delegate int addDelegate(TreeNode Tn);
        public delegate void insertDelegate(int intIndex, TreeNode Tn);
        public delegate void updateDel(int intObjectID, String strMessage, int intGroupType);
        public delegate void updateINC(string strMessage);
        public delegate void updateBlockedMessage(int intComputerID, string strMessage);
        public delegate void refreshDelegate(ref string strData);
        public delegate void refreshDelegate1(ref int intUserid, ref int intOperationType, ref string strData);
        public delegate void updateBlock(int intGroupID, int intComputerID);
        public delegate void SetImage(int intGroupid, int intObjectid, int intImageIndex, int intGroupType, ref FlowLayoutPanel flpMainPanel);
        /// <summary>
        /// Static, so one cwGroup instance is shared by every frmMain instance.
        /// </summary>
        public static cwGroup objNode = new cwGroup();

        static TreeNode myCurnode = null;
        static bool m_blnDisplayMessage = false;
        /// <summary>
        /// Plugin registry key; the Wow6432Node variant is the path under which 64-bit Windows
        /// shows keys written by 32-bit programs.
        /// </summary>
        public static string strRegPath = "SOFTWARE\\BelreRix\\Plugin";
        public static string str64bitRegPath = "SOFTWARE\\Wow6432Node\\BelreRix\\Plugin";
 
        #region Message Delegates
        public delegate void ShowMessages(int intType);
        /// <summary>
        /// Static fields set from method groups, so ShowInstallMessage and SendMessageLic must be
        /// static; callers invoke the fields without a form reference, and assigning a new method
        /// to a field redirects every later call.
        /// </summary>
        public static ShowMessages SetMessages = ShowInstallMessage;

        public delegate void SendMessagesLic(string strMessage);
        public static SendMessagesLic SendLicMessages = SendMessageLic;
       
        private static Thread objSetColor;
        #endregion

        private void mnuHelpUs_Click(object sender, EventArgs e)
        {
            Process myProcess = null;

            try
            {
               
                myProcess = new Process();
                // With shell execute on, the system opens the address in the default browser; with
                // it off, Start would try to run the address as a program.
                myProcess.StartInfo.UseShellExecute = true;
                myProcess.StartInfo.FileName = "http://www.product-vendor.example/feedback/";
                myProcess.Start();

            }
            catch (Exception ex)
            {

                // The HRESULT taken from the exception prefixes the message, and the entry is
                // written without a log header.
                EvnoLor.clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": BRUserGuide.pdf - " + ex.Message, EvnoLor.clsLogToFile.LOGTYPE.bcLogNoHeader, true);

            }
            finally
            {
                myProcess = null;
            }



        }

        /// <summary>
        /// Reloads all add-in modules of the Panel
        /// </summary>
        /// <param name="iModule"></param>
        public void enablePanel(int iModule)
        {

            LoadAllAddins(true);
           
        }

    
         
        #region Button handling

        private void mnuBlockedURLLog_Click(object sender, EventArgs e)
        {
            try
            {
                // A request is sent only on the first tab, and only when the focused list item or
                // selected tree node has the blocked-URL image. The log window below still opens
                // in every other case.
                if (tabCW.SelectedIndex == 0)
                {

                    // If no control is active, reading Name throws; the catch logs it and the log
                    // window is not opened.
                    if (this.ActiveControl.Name == "lvwPC")
                    {
                        if (lvwPC.FocusedItem != null && lvwPC.FocusedItem.ImageIndex == (int)clsCommon.ComputerImages.csHasBlockedURLs)
                        {
                            // AvoidListMultipleSelection runs only on the list path, not on the
                            // tree path.
                            AvoidListMultipleSelection();
                            // The item's Tag string identifies the computer, and
                            // Config.g_intLineCount is passed as the line count for the csPage
                            // view.
                            socketConsole.Send(Config.g_sktConsole, socketConsole.getViewBlockedURLData(lvwPC.FocusedItem.Tag.ToString(), (int)clsCommon.ViewResource.csPage, Config.g_intLineCount));
                        }

                    }
                    else if (this.ActiveControl.Name == "trePC")
                    {
                        if (this.trePC.SelectedNode != null && this.trePC.SelectedNode.ImageIndex == (int)clsCommon.ComputerImages.csHasBlockedURLs)
                        {
                            socketConsole.Send(Config.g_sktConsole, socketConsole.getViewBlockedURLData(this.trePC.SelectedNode.Tag.ToString(), (int)clsCommon.ViewResource.csPage, Config.g_intLineCount));

                        }

                    }

                }
                
                // Each click creates a new window and replaces the reference in
                // Config.g_ViewBlockedURLLog; Show is modeless, so the main form stays usable.
                Config.g_ViewBlockedURLLog = new frmViewBlockedURLLog();
                Config.g_ViewBlockedURLLog.Show();
            }
            catch (Exception Excp)
            {

                EvnoLor.clsLogToFile.WriteFile(Marshal.GetHRForException(Excp) + ": " + Excp.Message + Environment.NewLine + Excp.StackTrace, EvnoLor.clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void mnuObneTix_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void mnuDatabaseSelection_Click(object sender, EventArgs e)
        {
            frmDBSettings ObjDb = new frmDBSettings();
            // Modal: this handler blocks until the settings dialog closes.
            ObjDb.ShowDialog();
        }


        private void mnuLiveChat_Click(object sender, EventArgs e)
        {
            try
            {
                // A failure to start the browser is logged with its stack trace as an error, not
                // shown.
                Process.Start("http://www.product-vendor.example/live/#chat");
            }
            catch (Exception Excp)
            {

                EvnoLor.clsLogToFile.WriteFile(Marshal.GetHRForException(Excp) + ": " + Excp.Message + Environment.NewLine + Excp.StackTrace, EvnoLor.clsLogToFile.LOGTYPE.bcLogError, true);

            }
        }
        private void mnuQiuckStart_Click(object sender, EventArgs e)
        {
            Process myProcess = null;

            try
            {
               
                myProcess = new Process();
                // Shell execute is needed here, as in the feedback item, because the target is a
                // web address rather than an executable.
                myProcess.StartInfo.UseShellExecute = true;
                myProcess.StartInfo.FileName = "http://www.product-vendor.example/quick-start/";
                myProcess.Start();

            }
            catch (Exception Excp)
            {
                EvnoLor.clsLogToFile.WriteFile(Marshal.GetHRForException(Excp) + ": " + Excp.Message + Environment.NewLine + Excp.StackTrace, EvnoLor.clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                myProcess = null;
            }


        }

        #endregion

        private void mnuInstall_Click(object sender, EventArgs e)
        {
           
        }

         
    }
}
