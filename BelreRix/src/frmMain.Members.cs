using System;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// The members of frmMain that its other parts use and no file holds: the state fields, the
    /// plug-in side (InterfaceApplication), and the small helpers the tree, list and panel code
    /// call.
    /// </summary>
    public partial class frmMain : InterfaceApplication
    {
        private const string PF_ADDIN_FOLDER_NAME = "Addins";

        internal CWPluginManager m_PluginManager;
        private bool m_bLoadAllAddins;
        internal ListViewColumnSorter m_lvwColumnSorter;
        internal ListViewColumnSorter m_lvwUserColumnSorter;

        private Form Cover1;
        private Cursor Cur;
        private Cursor Cur2;
        private TreeNode nodMyNode;
        private TreeNode m_SelNode;
        private ListViewItem myitem;
        private bool blnDrag;
        private bool blnFilllvwPC;
        private bool blnFilllvwUser;
        private bool blnTreeSort = true;
        private bool childFlag;
        private bool treUserMousert;
        private int intStatus;
        private DateTime dttime;
        private string dateTime;
        private int m_WndLeft, m_WndTop, m_WndWidth, m_WndHeight;

        private DoSortTreeView myDelegate;
        private VisLoading delPanelVisible;
        private refreshDelegate delUpdateView;
        private refreshDelegate1 delUpdateViewUser;
        private updateDel delUpdateInternet;
        private updateINC delUpdateINC;
        private updateBlockedMessage delUpdateBlockedMessage;
        private SetImage SetImageOnPlugin;

        /// <summary>The Plugin key of the product, in the view the operating system uses.</summary>
        private static string strRegistryPath
        {
            get { return General.Is64Bit() ? str64bitRegPath : strRegPath; }
        }

        /// <summary>The plug-in manager under the name the tree and list handlers use.</summary>
        internal CWPluginManager obj
        {
            get { return m_PluginManager; }
        }

        // The window calls the console's Load and drag code makes: bringing the console to the
        // front and freeing the drag cursors. Written for this platform's windows (no user32 or
        // kernel32 here): the thread ids are the managed ones, the front window is the active
        // form, and a cursor is freed with its Cursor object.
        private static bool DestroyIcon(IntPtr handle)
        {
            return true;
        }

        private static IntPtr GetForegroundWindow()
        {
            Form active = Form.ActiveForm;
            return active != null ? active.Handle : IntPtr.Zero;
        }

        private static uint GetWindowThreadProcessId(IntPtr hWnd, IntPtr lpdwProcessId)
        {
            return hWnd != IntPtr.Zero && Control.FromHandle(hWnd) != null ? GetCurrentThreadId() : 0;
        }

        private static uint GetCurrentThreadId()
        {
            return (uint)System.Threading.Thread.CurrentThread.ManagedThreadId;
        }

        private static bool AttachThreadInput(uint idAttach, uint idAttachTo, bool fAttach)
        {
            return true;
        }

        private static bool SetForegroundWindow(IntPtr hWnd)
        {
            Form form = Control.FromHandle(hWnd) as Form;
            if (form == null)
            {
                return false;
            }
            form.Activate();
            return true;
        }

        /// <summary>
        /// File, Change Password: the operator logged on changes his own password
        /// (Config.g_frmChangePassword; the console restarts after a change).
        /// </summary>
        private void mnuFileChangePassword_Click(object sender, EventArgs e)
        {
            try
            {
                Config.g_frmChangePassword = new frmChangePassword();
                Config.g_frmChangePassword.ShowDialog();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                Config.g_frmChangePassword = null;
            }
        }

        #region InterfaceApplication
        public void SendToConsole(string strMessage)
        {
            MessageFromPluggin(strMessage);
        }

        public void SendLogToConsole(string strLog, int intLogType, bool bLogTime)
        {
            LogFromPluggin(strLog, intLogType, bLogTime);
        }

        /// <summary>
        /// A plug-in hands over its product panel and its toolbar: the panel takes the first empty
        /// slot of the products panel, as FillTempProductPanels places the others, the toolbar the
        /// toolbar panel; the slot and the toolbar are tagged with the plug-in's panel tag.
        /// </summary>
        public void AddCommandsInfo(FlowLayoutPanel flpCommands, ToolStrip tsCommands, string strTag)
        {
            try
            {
                if (flpCommands != null)
                {
                    foreach (FlowLayoutPanel pnlMain in flpMainPanel.Controls)
                    {
                        if (pnlMain.Controls.Count == 0)
                        {
                            pnlMain.Controls.Add(flpCommands);
                            pnlMain.Tag = strTag;
                            break;
                        }
                    }
                }
                if (tsCommands != null)
                {
                    tsCommands.Tag = strTag;
                    tsCommands.Visible = false;
                    flpToolStripPanel.Controls.Add(tsCommands);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion

        /// <summary>Sets the menu and toolbar state for the node or item with this image.</summary>
        private void DisableMenuitems(int intImageIndex)
        {
            showMenuItems();
        }

        /// <summary>Menu state after the module or the selection changed.</summary>
        private void SetMenu()
        {
            showMenuItems();
        }

        /// <summary>Empties both lists before they are filled for another module.</summary>
        private void RefreshList()
        {
            lvwPC.Items.Clear();
            lvwUser.Items.Clear();
        }

        /// <summary>
        /// Puts the status column of the list of the given tab back to its generic caption.
        /// </summary>
        private static void ClearListViewColumn(int intTab)
        {
            if (intTab == (int)Config.bcType.Computer)
            {
                Config.g_frmMain.lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Text = "Status";
            }
            else
            {
                Config.g_frmMain.lvwUser.Columns[(int)Config.bcUserColIndex.Status].Text = "Status";
            }
        }

        /// <summary>
        /// Shows the module panel with this tag and its toolbar; 0 shows none of them.
        /// </summary>
        private void SetFlowPanel(int intPanelTag)
        {
            foreach (ToolStrip objTool in flpToolStripPanel.Controls)
            {
                if ((string)objTool.Tag != "5")
                {
                    objTool.Visible = intPanelTag != 0 && (string)objTool.Tag == intPanelTag.ToString();
                }
            }
        }

        /// <summary>
        /// Shows the module opened from its product panel: the other panels collapse, and the
        /// items of a module that is not installed answer (mnu_Click) while its panel is open.
        /// </summary>
        private void SetTempFlowPanel(int intPanelTag)
        {
            SetFlowSolutionPanel(intPanelTag);
            foreach (FlowLayoutPanel pnl in flpMainPanel.Controls)
            {
                if ((string)pnl.Tag == intPanelTag.ToString() && pnl.Controls.Count > 0 && !CheckSolutionInstalled(intPanelTag))
                {
                    pnl.Controls[0].Controls[1].Controls[0].Enabled = Config.blnTempPanelExpand;
                    // The module panel keeps its items under its header (Mono wraps them beside it).
                    ((FlowLayoutPanel)pnl.Controls[0]).WrapContents = false;
                }
            }
            SetFlowPanel(intPanelTag);
            setListView(intPanelTag);
        }

        private static void SetFlowPanelLic(int intPanelTag)
        {
            Config.g_frmMain.SetFlowPanel(intPanelTag);
        }

        /// <summary>Keeps the dark cover over the whole window.</summary>
        private void RedrawCover1()
        {
            if (Cover1 != null && !Cover1.IsDisposed)
            {
                Cover1.Location = this.Location;
                Cover1.Size = this.Size;
            }
        }

        private void Cover_Activated(object sender, EventArgs e)
        {
            this.Activate();
        }

        /// <summary>Frees the plug-ins, the timers and the socket when the console closes.</summary>
        private void closeAll()
        {
            try
            {
                tmrStatus.Stop();
                if (tmrCheckingTimer != null)
                {
                    tmrCheckingTimer.Stop();
                }
                if (m_PluginManager != null)
                {
                    m_PluginManager.UnloadAllAddins();
                }
                if (Cover1 != null)
                {
                    Cover1.Dispose();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// The computer or user nodes with this id. Groups share the id numbers, so only nodes
        /// with an online or offline image count.
        /// </summary>
        private static TreeNode[] MemberNodes(TreeView tree, string strID)
        {
            return Array.FindAll(tree.Nodes.Find(strID, true), n => n.ImageIndex == (int)Config.TreeImages.imgComputerOnline || n.ImageIndex == (int)Config.TreeImages.imgComputerOffline);
        }

        /// <summary>Marks a user's node and row online or offline.</summary>
        private void setUserStatus(int intUserID, bool blnOffline)
        {
            int intImage = blnOffline ? (int)Config.TreeImages.imgUserOffline : (int)Config.TreeImages.imgUserOnline;
            foreach (TreeNode node in MemberNodes(treUser, intUserID.ToString()))
            {
                node.ImageIndex = intImage;
                node.SelectedImageIndex = intImage;
            }
            foreach (ListViewItem itm in lvwUser.Items)
            {
                if (Convert.ToString(itm.Tag) == intUserID.ToString())
                {
                    itm.ImageIndex = intImage;
                }
            }
        }

        /// <summary>
        /// A computer connected or disconnected ("CON" message: field 4 the computer, field 5 -1
        /// when it left): its node and row change image (a new computer is read into the tree)
        /// and the status bar counts again.
        /// </summary>
        private void updateView(ref string strData)
        {
            string strComputerID = socketConsole.getDataAt(strData, 4);
            bool blnOnline = socketConsole.getDataAt(strData, 5) != "-1";
            int intImage = blnOnline ? (int)Config.TreeImages.imgComputerOnline : (int)Config.TreeImages.imgComputerOffline;
            TreeNode[] arrNodes = MemberNodes(trePC, strComputerID);
            if (arrNodes.Length == 0 && blnOnline)
            {
                // A computer new to the console: the tree is read again and shows it.
                objNode.getTreeDetails(ref trePC, blnTreeSort, 0, -1);
                arrNodes = MemberNodes(trePC, strComputerID);
            }
            foreach (TreeNode node in arrNodes)
            {
                node.ImageIndex = intImage;
                node.SelectedImageIndex = intImage;
            }
            foreach (ListViewItem itm in lvwPC.Items)
            {
                if (Convert.ToString(itm.Tag) == strComputerID)
                {
                    itm.ImageIndex = intImage;
                }
            }
            setStatusBarClientCounts();
        }

        /// <summary>
        /// A user logged on (operation type other than -1) or off; a user new to the console is
        /// read into the Users tree.
        /// </summary>
        private void updateViewUser(ref int intUserID, ref int intOperationType, ref string strData)
        {
            if (intOperationType != -1 && MemberNodes(treUser, intUserID.ToString()).Length == 0)
            {
                objNode.getTreeDetailsUser(ref treUser, blnTreeSort, 1, -1);
            }
            setUserStatus(intUserID, intOperationType == -1);
        }

        /// <summary>
        /// "INC" message: field 3 the computer, field 4 its internet connection state, shown in the
        /// status column of its row.
        /// </summary>
        private void ProcessINC(string strData)
        {
            string strComputerID = socketConsole.getDataAt(strData, 3);
            string strState = socketConsole.getDataAt(strData, 4);
            foreach (ListViewItem itm in lvwPC.Items)
            {
                if (Convert.ToString(itm.Tag) == strComputerID && itm.SubItems.Count > (int)Config.bcComputerColIndex.BrowseStatus)
                {
                    itm.SubItems[(int)Config.bcComputerColIndex.BrowseStatus].Text = strState;
                }
            }
        }

        /// <summary>Shows the message the timer asked for.</summary>
        private static void ShowInstallMessage(int intType)
        {
            switch (intType)
            {
                case (int)Config.enumMessage.MSG_CLIENT_INSTALLATION:
                    Config.g_frmClientInstallMessage = new frmClientInstallMessage();
                    Config.g_frmClientInstallMessage.ShowDialog(Config.g_frmMain);
                    Config.g_frmClientInstallMessage = null;
                    break;
                case (int)Config.enumMessage.MSG_WELCOME_SCREEN:
                    Config.g_frmMain.DisplayWelcomeScreen();
                    break;
                case (int)Config.enumMessage.MSG_LICENSE_EXPIRED:
                    Config.g_frmMain.DisplayLicenseInfo();
                    break;
                case (int)Config.enumMessage.MSG_DATABASE_SIZE_EXCEEDS:
                    Config.g_frmMain.DisplayDBSizeExceed();
                    break;
                case (int)Config.enumMessage.MSG_MODE_CHANGE:
                    new frmBCModeChange().ShowDialog(Config.g_frmMain);
                    break;
            }
        }

        /// <summary>
        /// True when a computer runs a module (its feature flag 1) that this console has no add-in
        /// for: the licence mode of the install changed under it.
        /// </summary>
        private bool DisplayMessage(int intAP, int intBC, int intBR, int intPM, int intComputerID, int intMode)
        {
            return (intAP == 1 && m_PluginManager.CheckAPPlugginInstalled() != 1)
                || (intBC == 1 && m_PluginManager.CheckBCPlugginInstalled() != 1)
                || (intBR == 1 && m_PluginManager.CheckBRPlugginInstalled() != 1)
                || (intPM == 1 && m_PluginManager.CheckPMPlugginInstalled() != 1);
        }
    }
}
