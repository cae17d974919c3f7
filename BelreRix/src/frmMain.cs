/*
 * Switches the main form between module views (BC, BR, AP and PM) and acts on messages from
 * plugins. SendMessage is the main path: it parses a module code and checks the module's version
 * and registration. It then sets exactly one of the shared Config flags intBC/intBR/intAP/intPM,
 * or none, and toggles the flow panel whose Tag matches the code. Expanding a panel runs
 * SetFlowSolutionPanel, which collapses the other panels and calls setListSolutionView; the trees
 * are then rebuilt from the flags. SendMessage_Temp does the same toggling for the temporary
 * panels with the _Temp flags. Code "0" creates the Cover1 overlay and "8" disposes it, so "8"
 * relies on an earlier "0".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BelreRixInterface = BelreRix;
using System.Net;
using System.Diagnostics;
using BelreRix;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Management;
using System.Drawing;
 
namespace BelreRix 
{ 
    public partial class frmMain : Form 
    {
        /// <summary>
        /// Sets Config.g_Pluggin to the module's two-letter code and relabels both list views for
        /// it. Only the last column's header differs between cases ("Internet Status", "Status" or
        /// "Devices Blocked"); the widths are the same in every case. An unknown tag falls to the
        /// default, which clears g_Pluggin to "". Afterwards the selected node of the visible tab
        /// is redrawn so its rows appear under the new headers.
        /// </summary>
        public void setListView(int intPanelTag)
        {
            try
            {
                // RefreshList runs before any header or g_Pluggin change, so it still sees the
                // previous module's code in Config.g_Pluggin.
                RefreshList();
                switch (intPanelTag)
                {
                    // BC uses "Internet Status" as the last header in both the computer list and
                    // the user list.
                    case (int)Config.SolutionStatus.ClickBC:
                        Config.g_Pluggin = "BC";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Text = "Computer";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Text = "Client Version";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Text = "IP Address";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Text = "Internet Status";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width = 150;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width = 100;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width = 150;
                        // The last column takes the space the three fixed columns leave, less 5.
                        // For a list 600 wide: 600 - (150 + 100 + 150) - 5 = 195.
                        lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Width = lvwPC.Width - (lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width) - 5;
                        lvwUser.Columns[(int)Config.bcUserColIndex.User].Text = "User";
                        lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Text = "Computer";
                        lvwUser.Columns[(int)Config.bcUserColIndex.Status].Text = "Internet Status";
                        lvwUser.Columns[(int)Config.bcUserColIndex.User].Width = 150;
                        lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width = 150;
                        // The user list has two fixed columns. For a list 600 wide: 600 - (150 +
                        // 150) - 5 = 145.
                        lvwUser.Columns[(int)Config.bcUserColIndex.Status].Width = lvwUser.Width - (lvwUser.Columns[(int)Config.bcUserColIndex.User].Width + lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width) - 5;
                        break;
                    // BR keeps the generic "Status" header and differs from the default only in
                    // the g_Pluggin value it stores.
                    case (int)Config.SolutionStatus.ClickBR:
                        Config.g_Pluggin = "BR";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Text = "Computer";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Text = "Client Version";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Text = "IP Address";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Text = "Status";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width = 150;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width = 100;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width = 150;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Width = lvwPC.Width - (lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width) - 5;
                        lvwUser.Columns[(int)Config.bcUserColIndex.User].Text = "User";
                        lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Text = "Computer";
                        lvwUser.Columns[(int)Config.bcUserColIndex.Status].Text = "Status";
                        lvwUser.Columns[(int)Config.bcUserColIndex.User].Width = 150;
                        lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width = 150;
                        lvwUser.Columns[(int)Config.bcUserColIndex.Status].Width = lvwUser.Width - (lvwUser.Columns[(int)Config.bcUserColIndex.User].Width + lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width) - 5;
                        break;
                    // AP names the last column "Devices Blocked". This is the column (sub item 3)
                    // that MessageFromPluggin fills with block text when a DLK message arrives.
                    case (int)Config.SolutionStatus.ClickAP:
                        Config.g_Pluggin = "AP";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Text = "Computer";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Text = "Client Version";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Text = "IP Address";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Text = "Devices Blocked";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width = 150;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width = 100;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width = 150;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Width = lvwPC.Width - (lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width) - 5;
                        lvwUser.Columns[(int)Config.bcUserColIndex.User].Text = "User";
                        lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Text = "Computer";
                        lvwUser.Columns[(int)Config.bcUserColIndex.Status].Text = "Devices Blocked";
                        lvwUser.Columns[(int)Config.bcUserColIndex.User].Width = 150;
                        lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width = 150;
                        lvwUser.Columns[(int)Config.bcUserColIndex.Status].Width = lvwUser.Width - (lvwUser.Columns[(int)Config.bcUserColIndex.User].Width + lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width) - 5;
                        break;
                    // PM uses the same headers as the default case; only the g_Pluggin value "PM"
                    // sets it apart.
                    case (int)Config.SolutionStatus.ClickPM:
                        Config.g_Pluggin = "PM";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Text = "Computer";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Text = "Client Version";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Text = "IP Address";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Text = "Status";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width = 150;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width = 100;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width = 150;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Width = lvwPC.Width - (lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width) - 5;
                        lvwUser.Columns[(int)Config.bcUserColIndex.User].Text = "User";
                        lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Text = "Computer";
                        lvwUser.Columns[(int)Config.bcUserColIndex.Status].Text = "Status";
                        lvwUser.Columns[(int)Config.bcUserColIndex.User].Width = 150;
                        lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width = 150;
                        lvwUser.Columns[(int)Config.bcUserColIndex.Status].Width = lvwUser.Width - (lvwUser.Columns[(int)Config.bcUserColIndex.User].Width + lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width) - 5;
                        break;
                    // Any tag that is not one of the four Click values clears the plugin code, so
                    // later code that reads Config.g_Pluggin sees no module.
                    default:
                        Config.g_Pluggin = "";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Text = "Computer";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Text = "Client Version";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Text = "IP Address";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Text = "Status";
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width = 150;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width = 100;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width = 150;
                        lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Width = lvwPC.Width - (lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width) - 5;
                        lvwUser.Columns[(int)Config.bcUserColIndex.User].Text = "User";
                        lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Text = "Computer";
                        lvwUser.Columns[(int)Config.bcUserColIndex.Status].Text = "Status";
                        lvwUser.Columns[(int)Config.bcUserColIndex.User].Width = 150;
                        lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width = 150;
                        lvwUser.Columns[(int)Config.bcUserColIndex.Status].Width = lvwUser.Width - (lvwUser.Columns[(int)Config.bcUserColIndex.User].Width + lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width) - 5;
                        break;
                } 
 
                // Only the tree on the visible tab is consulted. If that tree has no selected
                // node, nothing is redrawn and the list keeps its old rows under the new headers.
                if (tabCW.SelectedIndex == ((int)Config.bcType.Computer)) 
                {
                    if (trePC.SelectedNode != null)
                    {
                        selectedView(trePC.SelectedNode);
                    }
                }
                else
                {
                    if (treUser.SelectedNode != null)
                    {
                        selectedView(treUser.SelectedNode);
                    }
                }                   
            }
            catch (System.Exception ex)
            {
                // Every method here swallows its exceptions and writes the HRESULT, the message
                // and the stack trace to the error log with the time flag set. Callers therefore
                // never see a failure.
                BelreRixInterface.clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, BelreRixInterface.clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Forwards each plugin message to the console socket and then acts on its content. An
        /// exact "REF" re-evaluates the menu items for the selected node and writes the solution
        /// info log. A message whose field 2 is "DLK" updates device-block text on the computer
        /// list. A message whose field 2 is "ISH" updates tick images when the current tab's tree
        /// has focus. The three tests are separate ifs, so a message is checked against all of
        /// them.
        /// </summary>
        public void MessageFromPluggin(string strCWMessage)
        {
            int intProcesses = 0;
            int intCheckINCAP = 0;
            cwGroup objCheck = null;

            try
            {
                // objCheck is needed only by the DLK branch but is created for every message; the
                // finally block drops it.
                objCheck = new cwGroup();
                // The send comes before the empty-string test, so an empty message is still sent
                // to the console socket; it just triggers nothing locally.
                socketConsole.Send(Config.g_sktConsole, strCWMessage);

                if (strCWMessage != "")
                {
                    // "REF" must match the whole message. A DLK or ISH command is read from field
                    // 2 instead, through getDataAt.
                    if (strCWMessage == "REF")
                    {
                        if (tabCW.SelectedIndex == ((int)Config.bcType.Computer))
                        {
                            if (trePC.SelectedNode != null)
                            {
                                // The node's ImageIndex is what DisableMenuitems receives; the
                                // node object itself is not passed.
                                DisableMenuitems(trePC.SelectedNode.ImageIndex);
                            }
                        }
                        else
                        {
                            // The User tab is tested explicitly, so a tab index that is neither
                            // Computer nor User leaves the menu untouched. The log on the next
                            // step is still written.
                            if (tabCW.SelectedIndex == ((int)Config.bcType.User))
                            {
                                if (treUser.SelectedNode != null)
                                {
                                    DisableMenuitems(treUser.SelectedNode.ImageIndex);
                                }
                            }
                        }

                        clsLogToFile.WriteSolutionInfoLog();

                    }

                    // DLK is handled only while the Computer tab is selected; on the User tab the
                    // message is ignored apart from being forwarded.
                    if ((socketConsole.getDataAt(strCWMessage, 2) == "DLK") && (tabCW.SelectedIndex == ((int)Config.bcType.Computer)))
                    {
                        // Field 3 is parsed as an integer. A non-numeric field throws
                        // FormatException, which stops all handling of this message and is logged.
                        intProcesses = System.Convert.ToInt32(socketConsole.getDataAt(strCWMessage, 3));
                        
                        int intTotalProcess = System.Convert.ToInt32(socketConsole.getDataAt(strCWMessage, 4));

                        // Rows are changed only when field 3 is non-zero and Config.g_frmMain is
                        // set. The rows walked are those of the form held in Config.g_frmMain, not
                        // necessarily this instance.
                        if ((Config.g_frmMain != null) && (intProcesses != 0))
                        {
                            foreach (ListViewItem lstItem in Config.g_frmMain.lvwPC.Items)
                            {
                                // Only rows with image index 3 are touched. Each row's Tag is read
                                // as text for GetINCAP and parsed as an integer for
                                // UpdateDeviceBlockMessage, so it must be numeric.
                                if (lstItem.ImageIndex == 3)
                                {
                                    intCheckINCAP = objCheck.GetINCAP(lstItem.Tag.ToString());
                                    // A GetINCAP result of 2 gives "None"; any other result gives
                                    // "Applying block...". The same text is written both to the
                                    // row's sub item 3 and through UpdateDeviceBlockMessage with 1
                                    // as the middle argument.
                                    if (intCheckINCAP == 2)
                                    {
                                        lstItem.SubItems[3].Text = "None";
                                        objCheck.UpdateDeviceBlockMessage(System.Convert.ToInt32(lstItem.Tag),1, "None");
                                    }
                                    else
                                    {
                                        lstItem.SubItems[3].Text = "Applying block...";
                                        objCheck.UpdateDeviceBlockMessage(System.Convert.ToInt32(lstItem.Tag),1, "Applying block...");
                                    }
                                }
                            }
                        }

                    }

                    // ISH acts only when the tree on the visible tab is the form's ActiveControl.
                    // The tree is matched by its Name string, so renaming trePC or treUser
                    // silently disables this branch.
                    if (socketConsole.getDataAt(strCWMessage, 2) == "ISH")
                    {
                        if (tabCW.SelectedIndex == ((int)Config.bcType.Computer))
                        {
                            //if the show is coming from the tree view
                            if (this.ActiveControl != null)
                            {
                                if (this.ActiveControl.Name.ToString() == "trePC")
                                {
                                    if (trePC.SelectedNode != null)
                                    {
                                        // Fields 3 and 4 of the message go first, then the
                                        // selected node's ImageIndex, then field 5. The main flow
                                        // panel is passed by reference for SetTickImage to update.
                                        SetTickImage(System.Convert.ToInt32(socketConsole.getDataAt(strCWMessage, 3)), System.Convert.ToInt32(socketConsole.getDataAt(strCWMessage, 4)), trePC.SelectedNode.ImageIndex, System.Convert.ToInt32(socketConsole.getDataAt(strCWMessage, 5)), ref flpMainPanel);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (tabCW.SelectedIndex == ((int)Config.bcType.User))
                            {
                                if (this.ActiveControl != null)
                                {
                                    if (this.ActiveControl.Name.ToString() == "treUser")
                                    {
                                        if (treUser.SelectedNode != null)
                                        {
                                            SetTickImage(System.Convert.ToInt32(socketConsole.getDataAt(strCWMessage, 3)), System.Convert.ToInt32(socketConsole.getDataAt(strCWMessage, 4)), treUser.SelectedNode.ImageIndex, System.Convert.ToInt32(socketConsole.getDataAt(strCWMessage, 5)), ref flpMainPanel);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                BelreRixInterface.clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, BelreRixInterface.clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objCheck = null;
            }
        }

        /// <summary>
        /// Converts the plugin's integer log level to the matching LOGTYPE and writes the text with
        /// the caller's time flag. A number that matches none of the four types is dropped without
        /// any log entry.
        /// </summary>
        public void LogFromPluggin(string strCWLog, int intErrorNumber, bool blnLogTime)
        {
            try
            {
                switch (intErrorNumber)
                {
                    case ((int)clsLogToFile.LOGTYPE.bcLogError):
                        clsLogToFile.WriteFile(strCWLog, clsLogToFile.LOGTYPE.bcLogError, blnLogTime);
                        break;
                    case ((int)clsLogToFile.LOGTYPE.bcLogInfo):
                        clsLogToFile.WriteFile(strCWLog, clsLogToFile.LOGTYPE.bcLogInfo, blnLogTime);
                        break;
                    case ((int)clsLogToFile.LOGTYPE.bcLogNoHeader):
                        clsLogToFile.WriteFile(strCWLog, clsLogToFile.LOGTYPE.bcLogNoHeader, blnLogTime);
                        break;
                    case ((int)clsLogToFile.LOGTYPE.bcLogWarning):
                        clsLogToFile.WriteFile(strCWLog, clsLogToFile.LOGTYPE.bcLogWarning, blnLogTime);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                BelreRixInterface.clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, BelreRixInterface.clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        //**This is for the animation method for the temp control panel
        public void SendMessage_Temp(string strMessage)
        {
            // Toggles the temporary panel for a code. "11", "21", "31" and "41" map to panel tags
            // "1" to "4"; any other code is used as the tag itself. Example: "21" sets only
            // intBR_Temp to 1 and targets the panel tagged "2". If that panel is 29 high, it
            // expands. If it is already expanded, it collapses and intBR_Temp goes back to 0, so a
            // second "21" undoes the first.
            int intLoop = 0;
            string strIntMessage = "";           
            try
            {
                // Each temporary code sets only its own temporary flag and clears every regular
                // flag, so a module is never marked both regular and temporary at once. Any other
                // code (such as the overlay's "0" and "8") clears the temporary flags, keeps the
                // regular ones, and targets only a panel tagged with the code itself.
                switch (strMessage)
                {
                    case "11":
                        Config.intBC_Temp = 1;
                        Config.intBR_Temp = 0;
                        Config.intAP_Temp = 0;
                        Config.intPM_Temp = 0;
                        Config.intBC = 0;
                        Config.intBR = 0;
                        Config.intAP = 0;
                        Config.intPM = 0;
                        strIntMessage = "1";
                        break;
                    case "21":
                        Config.intBC = 0;                        
                        Config.intBR_Temp = 1;
                        Config.intBC_Temp = 0;
                        Config.intAP_Temp = 0;
                        Config.intPM_Temp = 0;
                        Config.intBR = 0;
                        Config.intAP = 0;
                        Config.intPM = 0;
                        strIntMessage = "2";
                        break;
                    case "31":
                        Config.intBC = 0;
                        Config.intBR = 0;
                        Config.intAP_Temp = 1;
                        Config.intBC_Temp = 0;
                        Config.intBR_Temp = 0;
                        Config.intPM_Temp = 0;
                        Config.intAP = 0;
                        Config.intPM = 0;
                        strIntMessage = "3";
                        break;
                    case "41":
                        Config.intBC = 0;
                        Config.intBR = 0;
                        Config.intAP = 0;
                        Config.intPM_Temp = 1;
                        Config.intBC_Temp = 0;
                        Config.intBR_Temp = 0;
                        Config.intAP_Temp = 0;
                        Config.intPM = 0;
                        strIntMessage = "4";
                        break;
                    default:
                        Config.intBC_Temp = 0;
                        Config.intBR_Temp = 0;
                        Config.intAP_Temp = 0;
                        Config.intPM_Temp = 0;
                        strIntMessage = strMessage;
                        break;
                }
                
                //for compressing & expanding CW Dashboard
                foreach (FlowLayoutPanel pnl in flpMainPanel.Controls)
                {
                    // Only the panel whose Tag string equals the mapped code changes. A code with
                    // no matching panel, such as "0", changes only the flags set above.
                    if (((string)pnl.Tag == strIntMessage))
                    {
                        // Collapsed panels are always set to height 29, so a height under 40 marks
                        // a collapsed panel, and this test decides between expand and collapse.
                        if (pnl.Height < 40)
                        {//Expand panel
                            // blnTempPanelExpand records the most recent toggle direction: true
                            // after an expand, false after a collapse.
                            Config.blnTempPanelExpand = true;
                            pnl.AutoSize = true;
                            pnl.FlowDirection = FlowDirection.TopDown;
                            ((PictureBox)pnl.Controls[0].Controls[0].Controls[2]).Image = ilsTempPanel.Images[1];
                            pnl.WrapContents = true;
                            // SetTempFlowPanel receives the panel's Tag as an integer on both the
                            // expand and the collapse path, so every panel tag must be numeric
                            // here.
                            SetTempFlowPanel(System.Convert.ToInt32(pnl.Tag));
                            // Lets the form repaint the resized panel before the loop continues.
                            Application.DoEvents();
                        }
                        else
                        {//Compress panel
                            Config.blnTempPanelExpand = false;
                            // The collapsed width comes from the panel's first child, so the
                            // collapsed strip stays as wide as its header. intLoop is only a
                            // scratch value and is reset to 0 below.
                            intLoop = pnl.Controls[0].Width;
                            pnl.AutoSize = false;
                            pnl.Width = intLoop;
                            pnl.FlowDirection = FlowDirection.TopDown;
                            ((PictureBox)pnl.Controls[0].Controls[0].Controls[2]).Image = ilsTempPanel.Images[0];
                            pnl.Height = 29;
                            intLoop = 0;
                            SetTempFlowPanel(System.Convert.ToInt32(pnl.Tag));
                            // Collapsing clears only the temporary flag of the panel just closed;
                            // a tag outside "1" to "4" clears all four.
                            switch (strIntMessage)
                            {
                                case "1":
                                    Config.intBC_Temp = 0;
                                    break;
                                case "2":
                                    Config.intBR_Temp = 0;
                                    break;
                                case "3":
                                    Config.intAP_Temp = 0;
                                    break;
                                case "4":
                                    Config.intPM_Temp = 0;
                                    break;
                                default:
                                    Config.intBC_Temp = 0;
                                    Config.intBR_Temp = 0;
                                    Config.intAP_Temp = 0;
                                    Config.intPM_Temp = 0;
                                    break;
                            }
                            
                            Application.DoEvents();
                        }
                    }
                }
                
                // Code "0" opens a borderless black form at 30% opacity, owned by this form, over
                // the window. The Activated handler is attached after Show, so it does not run for
                // the activation caused by that first Show call.
                if (strIntMessage == "0")
                {
                    Cover1 = new Form();
                    Cover1.BackColor = Color.Black;
                    Cover1.FormBorderStyle = FormBorderStyle.None;
                    Cover1.Opacity = 0.3;
                    Cover1.Owner = this;
                    Cover1.Show();
                    Cover1.Activated += new EventHandler(Cover_Activated);
                    RedrawCover1();
                }
                else
                {
                    // Code "8" is compared with the raw message, while "0" above is compared with
                    // the mapped code. For these two codes the mapping leaves the text unchanged.
                    if (strMessage == "8")
                    {
                        Cover1.Dispose();
                    }
                }                        

            }
            catch (System.Exception ex)
            {
                BelreRixInterface.clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, BelreRixInterface.clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Returns true when General.CompareVersions, applied to the console version from the
        /// registry and the module's registered version, gives a value that converts to 0 or less.
        /// An intSolution outside the four Click values, or any exception, leaves the result false.
        /// </summary>
        public bool CheckSolutionVersion(int intSolution)
        {
            string strRetrieveVersion = "";
            bool blnReturn = false;
            clsRegistration objReg = null;

            try
            {
                // The console version is read on every call, and each case compares it with one
                // module's version from clsRegistration.
                strRetrieveVersion = registry.getConsoleVersionFromReg;
                objReg = new clsRegistration();
                switch (intSolution)
                {
                    case ((int)Config.SolutionStatus.ClickBC):
                        // The four cases differ only in the bcUI value used to look up the module
                        // version; the comparison result is converted with Convert.ToInt32 before
                        // being tested against zero.
                        if (System.Convert.ToInt32(General.CompareVersions(strRetrieveVersion, objReg.GetSolutionVersionFromRegistry((int)Config.bcUI.BC), 3)) <= 0)
                        {
                            blnReturn = true;
                        }
                        else
                        {
                            blnReturn = false;
                        }
                        break;
                    case ((int)Config.SolutionStatus.ClickBR):
                        if (System.Convert.ToInt32(General.CompareVersions(strRetrieveVersion, objReg.GetSolutionVersionFromRegistry((int)Config.bcUI.BR), 3)) <= 0)
                        {
                            blnReturn = true;
                        }
                        else
                        {
                            blnReturn = false;
                        }
                        break;
                    case ((int)Config.SolutionStatus.ClickAP):
                        if (System.Convert.ToInt32(General.CompareVersions(strRetrieveVersion, objReg.GetSolutionVersionFromRegistry((int)Config.bcUI.AP), 3)) <= 0)
                        {
                            blnReturn = true;
                        }
                        else
                        {
                            blnReturn = false;
                        }
                        break;
                    case ((int)Config.SolutionStatus.ClickPM):
                        if (System.Convert.ToInt32(General.CompareVersions(strRetrieveVersion, objReg.GetSolutionVersionFromRegistry((int)Config.bcUI.PM), 3)) <= 0)
                        {
                            blnReturn = true;
                        }
                        else
                        {
                            blnReturn = false;
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                BelreRixInterface.clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, BelreRixInterface.clsLogToFile.LOGTYPE.bcLogError, true);                
            }
            finally
            {
                objReg = null;
            }
            return blnReturn;
        }

        /// <summary>
        /// Switches the main view to the module code in strMessage. Example: for "2", the version
        /// and registration checks pass, intBR becomes 1 and the days left are read for BR. The
        /// panel tagged "2" is then expanded, with only toolbar "2" shown, or collapsed if it was
        /// open. Finally both trees and both lists are cleared and reloaded for whichever module
        /// flag is still set.
        /// </summary>
        public void SendMessage(string strMessage)
        {
            int intLoop = 0;
            int intTreeView = 0;            
            clsRegistration objReg = null;
            int DaysleftCount = 0;
            int intCheckPM = 0;
            string strCheckVersion = "";
            int intSolution = 0;
            
            try
            {
                objReg = new clsRegistration();
                // A message that is no module number (such as "REFMENU") is 0: no module.
                int.TryParse(strMessage, out intSolution);

                // This value is read only for the upgrade prompt text.
                strCheckVersion = registry.getConsoleVersionFromReg;

                // Codes without a module, such as "0", "8" or "REFMENU", make CheckSolutionVersion
                // return false, but no case below matches them, so they carry on. Only "1" to "4"
                // can show the prompt and return early.
                if (!CheckSolutionVersion(intSolution))
                {                    
                    switch (strMessage)
                    {
                        case "1":
                            MessageBox.Show("Please upgrade the BrowseControl solution to version " + strCheckVersion + Environment.NewLine + "(Similar to the BelreRix Console version).", "BrowseControl", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        case "2":
                            MessageBox.Show("Please upgrade the BrowseReporter solution to version " + strCheckVersion + Environment.NewLine + "(Similar to the BelreRix Console version).", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        case "3":
                            MessageBox.Show("Please upgrade the AccessPatrol solution to version " + strCheckVersion + Environment.NewLine + "(Similar to the BelreRix Console version).", "AccessPatrol", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        case "4":
                            MessageBox.Show("Please upgrade the enPowerManager solution to version " + strCheckVersion + Environment.NewLine + "(Similar to the BelreRix Console version).", "enPowerManager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                    }
                }
                //Check registration data
                
                if (getSolutionIndex(intSolution) != -1)
                {
                    if ((objReg.RegistrationCheck(getSolutionIndex(intSolution)) == 0))
                    {
                        // Rewriting the message to "-1" sends every later switch to its default
                        // branch, so all module flags are cleared. The panel loop then looks for a
                        // panel tagged "-1".
                        strMessage = "-1";
                    }
                } 
                

                // At most one module flag is left at 1. Any code other than "1" to "4", including
                // "0", "8" and "REFMENU", clears all four flags.
                switch (strMessage)
                {
                    case "1":
                        Config.intBC = 1;
                        Config.intBR = 0;
                        Config.intAP = 0;
                        Config.intPM = 0;
                        intCheckPM = (int)Config.bcUI.BC;
                        break;
                    case "2":
                        Config.intBC = 0;
                        Config.intBR = 1;
                        Config.intAP = 0;
                        Config.intPM = 0;
                        intCheckPM = (int)Config.bcUI.BR;
                        break;
                    case "3":
                        Config.intBC = 0;
                        Config.intBR = 0;
                        Config.intAP = 1;
                        Config.intPM = 0;
                        intCheckPM = (int)Config.bcUI.AP;
                        break;
                    case "4":
                        Config.intBC = 0;
                        Config.intBR = 0;
                        Config.intAP = 0;
                        Config.intPM = 1;
                        intCheckPM = (int)Config.bcUI.PM;
                        break;
                    default:
                        Config.intBC = 0;
                        Config.intBR = 0;
                        Config.intAP = 0;
                        Config.intPM = 0;
                        intCheckPM = 4;
                        break;

                }

                // The days-left count decides below whether the matching panel may expand (more
                // than 0) or is forced shut (0 or less).
                DaysleftCount = objReg.getDaysLeft(intCheckPM);
                
                foreach (FlowLayoutPanel pnl in flpMainPanel.Controls)//This statement checks which panel the user has selected and them expands it to make the list view appear**
                {
                    // Tags are compared as strings, so this uses the code after any rewrite to
                    // "-1" above.
                    if (((string)pnl.Tag == strMessage))
                    {

                        if (DaysleftCount > 0)
                        {
                            // Collapsed panels are 29 high, so under 40 means collapsed. When the
                            // days-left check passes, this height test makes each click toggle the
                            // panel.
                            if (pnl.Height < 40)
                            {//Expand panel
                                pnl.AutoSize = true;
                                pnl.FlowDirection = FlowDirection.TopDown;
                                ((PictureBox)pnl.Controls[0].Controls[0].Controls[2]).Image = ImgList.Images[12];
                                pnl.WrapContents = true;
                                SetFlowSolutionPanel(System.Convert.ToInt32(pnl.Tag));//to compress all other panels
                                // The toolbar tagged "5" is left alone. Of the rest, only the one
                                // tagged with this code is made visible, so switching modules
                                // hides the previous module's toolbar.
                                foreach (ToolStrip sts in flpToolStripPanel.Controls)//show tool bar
                                {
                                    //Leave the 5 --> temp panel always show
                                    if ((string)sts.Tag != "5")
                                    {
                                        if ((string)sts.Tag == strMessage)
                                        {
                                            sts.Visible = true;
                                        }
                                        else
                                        {
                                            sts.Visible = false;
                                        }
                                    }
                                }
                                Application.DoEvents();
                            }
                            else
                            {//Compress panel
                                // The collapsed width is taken from the first child, as in
                                // SendMessage_Temp. Index 11 is used for the collapsed image and
                                // index 12 for the expanded one.
                                intLoop = pnl.Controls[0].Width;
                                pnl.AutoSize = false;
                                pnl.Width = intLoop;
                                pnl.FlowDirection = FlowDirection.TopDown;
                                ((PictureBox)pnl.Controls[0].Controls[0].Controls[2]).Image = ImgList.Images[11];
                                pnl.Height = 29;
                                intLoop = 0;
                                // Collapsing hides only the toolbar for this code; other toolbars
                                // keep their current visibility.
                                foreach (ToolStrip sts in flpToolStripPanel.Controls)
                                {
                                    //Leave the 5 --> temp panel always show
                                    if ((string)sts.Tag != "5")
                                    {
                                        if ((string)sts.Tag == strMessage)
                                        {
                                            sts.Visible = false;
                                        }
                                    }
                                }
                                // The headers go back to the generic "Status" layout that
                                // setListView uses by default, but Config.g_Pluggin is not changed
                                // here.
                                lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Text = "Computer";
                                lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Text = "Client Version";
                                lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Text = "IP Address";
                                lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Text = "Status";
                                lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width = 150;
                                lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width = 100;
                                lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width = 150;
                                lvwPC.Columns[(int)Config.bcComputerColIndex.BrowseStatus].Width = lvwPC.Width - (lvwPC.Columns[(int)Config.bcComputerColIndex.Computer].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.Version].Width + lvwPC.Columns[(int)Config.bcComputerColIndex.IPAddress].Width) - 5;
                                lvwUser.Columns[(int)Config.bcUserColIndex.User].Text = "User";
                                lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Text = "Computer";
                                lvwUser.Columns[(int)Config.bcUserColIndex.Status].Text = "Status";
                                lvwUser.Columns[(int)Config.bcUserColIndex.User].Width = 150;
                                lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width = 150;
                                lvwUser.Columns[(int)Config.bcUserColIndex.Status].Width = lvwUser.Width - (lvwUser.Columns[(int)Config.bcUserColIndex.User].Width + lvwUser.Columns[(int)Config.bcUserColIndex.Computer].Width) - 5;

                                // intBC can only be 1 here when this call itself handled code "1",
                                // so ClearListViewColumn runs only when panel "1" is being
                                // collapsed. It must stay before the switch below, which clears
                                // intBC.
                                if (Config.intBC == 1)
                                {
                                    ClearListViewColumn(tabCW.SelectedIndex);
                                }

                                // Clearing the flag of the panel just closed leaves no module
                                // selected, so the tree reload below uses the None choice.
                                switch (strMessage)
                                {
                                    case "1":
                                        Config.intBC = 0;
                                        break;
                                    case "2":
                                        Config.intBR = 0;
                                        break;
                                    case "3":
                                        Config.intAP = 0;
                                        break;
                                    case "4":
                                        Config.intPM = 0;
                                        break;
                                    default:
                                        Config.intBC = 0;
                                        Config.intBR = 0;
                                        Config.intAP = 0;
                                        Config.intPM = 0;
                                        break;
                                }

                                Application.DoEvents();
                            }
                        }
                        else
                        {//Compress panel
                            // With no days left, the panel is collapsed whatever its height and
                            // the toolbars stay as they are. The flag set above for this module is
                            // cleared again, so an expired module never stays selected.
                            intLoop = pnl.Controls[0].Width;
                            pnl.AutoSize = false;
                            pnl.Width = intLoop;
                            pnl.FlowDirection = FlowDirection.TopDown;
                            ((PictureBox)pnl.Controls[0].Controls[0].Controls[2]).Image = ImgList.Images[11];
                            pnl.Height = 29;
                            intLoop = 0;                            
                            // intCheckPM holds the bcUI value chosen above; the default branch
                            // covers the value 4 set for codes without a module.
                            switch (intCheckPM)
                            {
                                case (int)Config.bcUI.AP:
                                    Config.intAP = 0;
                                    break;
                                case (int)Config.bcUI.BC:
                                    Config.intBC = 0;
                                    break;
                                case (int)Config.bcUI.BR:
                                    Config.intBR = 0;
                                    break;
                                case (int)Config.bcUI.PM:
                                    Config.intPM = 0;
                                    break;
                                default:
                                    Config.intBC = 0;
                                    Config.intBR = 0;
                                    Config.intAP = 0;
                                    Config.intPM = 0;
                                    break;
                            }
                        }
                    }
                }
                
                // This is the same overlay handling as in SendMessage_Temp. Here the test uses the
                // message after any rewrite, so a failed registration check cannot trigger it.
                if (strMessage == "0")
                {
                    Cover1 = new Form();
                    Cover1.BackColor = Color.Black;
                    Cover1.FormBorderStyle = FormBorderStyle.None;
                    Cover1.Opacity = 0.3;
                    Cover1.Owner = this;
                    Cover1.Show();
                    Cover1.Activated += new EventHandler(Cover_Activated);
                    RedrawCover1();
                }
                else
                {
                    if (strMessage == "8")
                    {
                        Cover1.Dispose();
                    }
                }

                // REFMENU also took the default branch above, so it rebuilds the menu with all
                // module flags cleared.
                if (strMessage == "REFMENU")
                {
                  SetMenu();
                }

                Application.DoEvents();
                
                StatusDetails(getSolution());
                Application.DoEvents();

                // Because at most one flag is 1 after the steps above, at most one of these
                // assignments fires; if several were set, the last test (PM) would win.
                if (Config.intAP == 1)
                {
                    intTreeView = ((int)Config.bcChoice.AP);
                }
                if (Config.intBC == 1)
                {
                    intTreeView = ((int)Config.bcChoice.BC);
                }
                if (Config.intBR == 1)
                {
                    intTreeView = ((int)Config.bcChoice.BR);
                }
                if (Config.intPM == 1)
                {
                    intTreeView = ((int)Config.bcChoice.PM);
                }
                // With every flag at 0, the trees are loaded with the None choice, which covers
                // collapses, expired modules and non-module codes.
                if (Config.intAP == 0 && Config.intBC == 0 && Config.intBR == 0 && Config.intPM == 0)
                {
                    intTreeView = ((int)Config.bcChoice.None);
                }

                //clear the treeview
                trePC.Nodes.Clear();
                // Both trees and both lists are emptied before reloading, so rows from the
                // previous module do not mix with the new ones.
                treUser.Nodes.Clear();
                lvwPC.Items.Clear();
                lvwUser.Items.Clear();

                //after clearing the treeview, go retrieve the data
                objNode.getTreeDetails(ref trePC, blnTreeSort, (int)Config.bcType.Computer, intTreeView);
                // Both trees are reloaded for the same intTreeView choice, each with its own type
                // value and the shared blnTreeSort setting.
                objNode.getTreeDetailsUser(ref treUser, blnTreeSort, (int)Config.bcType.User, intTreeView);
                
                // Only the visible tab's tree gets a selection, namely its TopNode; for an empty
                // tree that is null and nothing ends up selected.
                if (tabCW.SelectedIndex == ((int)Config.bcType.Computer))
                {
                    trePC.SelectedNode = trePC.TopNode;
                }
                else
                {
                    treUser.SelectedNode = treUser.TopNode;
                }

            }
            catch (System.Exception ex)
            {
                BelreRixInterface.clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, BelreRixInterface.clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objReg = null;
            }
        }

        /// <summary>
        /// Collapses every panel in the main flow except the one tagged intPanelTag, then shows the
        /// list view for that panel. Example: SendMessage expanding "2" calls this with 2, which
        /// shrinks panels "1", "3" and "4" to 29 high and leaves "2" open. A panel with a
        /// non-numeric tag throws, which ends the loop early and skips setListSolutionView.
        /// </summary>
        public void SetFlowSolutionPanel(int intPanelTag)
        {
            int intLoop = 0;
            try
            {
                foreach (FlowLayoutPanel pnl in flpMainPanel.Controls)
                {
                    // Running DoEvents on each pass lets the form repaint between panels as they
                    // collapse.
                    Application.DoEvents();
                    // The null and empty tests come first so that short-circuiting keeps
                    // Convert.ToInt32 away from an empty tag, which would throw. Panels without
                    // children are skipped, since their first child is read below.
                    if ((pnl.Tag != null) && (pnl.Tag.ToString() != "") && (System.Convert.ToInt32(pnl.Tag) != intPanelTag) && (pnl.Controls.Count > 0))
                    {
                        intLoop = pnl.Controls[0].Width;
                        pnl.AutoSize = false;
                        pnl.Width = intLoop;
                        pnl.FlowDirection = FlowDirection.TopDown;
                        // This collapse path also turns wrapping off; the collapse paths in
                        // SendMessage and SendMessage_Temp leave WrapContents as it was.
                        pnl.WrapContents = false;
                        // Installed modules get the regular collapsed image (ImgList index 11);
                        // other panels get the temporary panel's collapsed image (ilsTempPanel
                        // index 0).
                        if (CheckSolutionInstalled(System.Convert.ToInt32(pnl.Tag)))
                        {
                            ((PictureBox)pnl.Controls[0].Controls[0].Controls[2]).Image = ImgList.Images[11];
                        }
                        else
                        {
                            ((PictureBox)pnl.Controls[0].Controls[0].Controls[2]).Image = ilsTempPanel.Images[0];
                        }
                        pnl.Height = 29;
                        intLoop = 0;
                    }
                }
                // A tag of 0 only collapses panels and loads no module list view.
                if (intPanelTag != 0)
                {
                    setListSolutionView(System.Convert.ToInt32(intPanelTag));
                }
            }
            catch (System.Exception ex)
            {
                BelreRixInterface.clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, BelreRixInterface.clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
    } 
} 
