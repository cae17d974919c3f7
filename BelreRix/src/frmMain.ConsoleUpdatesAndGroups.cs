/*
 * Handles the main form's console traffic, status-column updates and group tree commands. Socket
 * messages are split by field position with socketConsole.getDataAt, and list and tree changes are
 * sent to the form's thread through Invoke on Config.g_frmMain, using delegate fields that are
 * built at the start of each call and cleared in finally. A blocked-message update can start a
 * background thread that toggles an item's text colour, and that thread stops when
 * Config.blnIsListviewReLoaded is set. Group add and rename commands check operator permissions
 * before they change the tree or list. menuRefresh rebuilds the current tab's tree and status-bar
 * counts from the Config.intAP/intBC/intBR/intPM flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;
using EvnoLor;


namespace BelreRix
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        #region Public method
        /// <summary>
        /// Gets a user's group with a scalar query. Any exception is logged and 0 is returned, so
        /// callers cannot tell a failed lookup from a group ID of 0. A null scalar result also
        /// gives 0, because Convert.ToInt32(null) returns 0.
        /// </summary>
        private static int getGroupIDofUser(int intUserID)
        {
            int intGroupID = 0;
            ExecuteQueries objEQ = null;
            string strSQL = null;
            try
            {

                objEQ = new ExecuteQueries();


                // The ID is an int, so the concatenated value can only be digits and a sign.
                strSQL = "SELECT GROUP_ID FROM USER_TABLE WHERE USER_ID = " + intUserID;

                intGroupID = Convert.ToInt32(objEQ.ExecuteScalarQuery(strSQL));

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objEQ = null;
            }
            return intGroupID;
        }

        /// <summary>
        /// Same lookup as getGroupIDofUser but against COMPUTER_TABLE, with the same rule that
        /// errors are logged and reported as 0.
        /// </summary>
        private static int getGroupIDofComputer(int intcomputerID)
        {
            int intGroupID = 0;
            ExecuteQueries objEQ = null;
            string strSQL = null;
            try
            {

                objEQ = new ExecuteQueries();


                strSQL = "SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = " + intcomputerID;
                intGroupID = Convert.ToInt32(objEQ.ExecuteScalarQuery(strSQL));


            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            finally
            {
                objEQ = null;
            }

            return intGroupID;
        }

        //Display the result from the client on Configurator listview under 'PC Status'
        public void updateConsole(string strData)
        {
            // Sorts one incoming message by its type field and sends a list update to the form's
            // thread. The delegate fields are rebuilt on each call and nulled in finally. Because
            // Invoke is synchronous, each delegate has finished before it is cleared.
            string strResult = null;
            string strCompID = null;
            int intStringID = 0;
            int intXtype;
            string strType = null;
            string strGroupID = null;
            int intUserID;

            try
            {
                // Convert.ToInt32 below parses numbers with the current culture, so the calling
                // thread is pinned to Config.g_cENGLISHCULTURE before any field is read.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;


                delUpdateView = new refreshDelegate(updateView);
                delUpdateViewUser = new refreshDelegate1(updateViewUser);
                delUpdateInternet = new updateDel(updateLvwInternetStat);
                SetImageOnPlugin = new SetImage(SetTickImage);
                delUpdateINC = new updateINC(ProcessINC);

                strType = socketConsole.getDataAt(strData, 2);
                // Field 5 is parsed for every message type, including INC. A message whose field 5
                // is not numeric throws here, is logged, and updates nothing.
                intXtype = Convert.ToInt32(socketConsole.getDataAt(strData, 5));

                // For CON messages, field 3 names the target ("Computer" or "User") and field 4
                // holds the group ID.
                if (strType == "CON")
                {
                    strResult = socketConsole.getDataAt(strData, 3);
                    strGroupID = socketConsole.getDataAt(strData, 4);
                    // This parse runs before the switch. A non-numeric field 4 therefore aborts
                    // even the Computer case, which does not use the value.
                    intStringID = Convert.ToInt32(strGroupID);

                    switch (strResult)
                    {
                        case "Computer":
                            // Each update is sent only when the caller is off the form's thread.
                            // When this runs on the UI thread, InvokeRequired is false and the
                            // branch does nothing.
                            if (Config.g_frmMain != null && strData != "" && Config.g_frmMain.InvokeRequired)
                            {
                                Config.g_frmMain.Invoke(delUpdateView, new object[] { strData });
                            }
                            break;
                        case "User":
                            // User updates also need a non-zero group ID, so a field 4 of "0" is
                            // dropped.
                            if (Config.g_frmMain != null && intStringID != 0 && strData != "" && Config.g_frmMain.InvokeRequired)
                            {
                                Config.g_frmMain.Invoke(delUpdateViewUser, new object[] { intStringID, intXtype, strData });
                            }
                            break;


                    }
                }
                else if (strType == "sta")
                {
                    // For sta messages, field 3 is the object ID and field 4 is the status text.
                    // Field 5 is parsed again and passed where updateLvwInternetStat expects its
                    // group type: 0 selects the PC list and any other value the user list.
                    strGroupID = socketConsole.getDataAt(strData, 3);
                    strResult = socketConsole.getDataAt(strData, 4);
                    intUserID = Convert.ToInt32(socketConsole.getDataAt(strData, 5));

                    intStringID = Convert.ToInt32(strGroupID);
                    if (Config.g_frmMain != null)
                    {
                        // The status text is applied whenever the form exists and the caller is
                        // off its thread, even for ID 0. The tick image below also needs the
                        // plugin panel and a non-zero ID.
                        if (Config.g_frmMain.InvokeRequired)
                            Config.g_frmMain.Invoke(delUpdateInternet, new object[] { intStringID, strResult, intUserID });
                        if (Config.g_frmMain.flpMainPanel != null && intStringID != 0 && Config.g_frmMain.InvokeRequired)
                            Config.g_frmMain.Invoke(SetImageOnPlugin, new object[] { Convert.ToInt32(0), Convert.ToInt32(intStringID), Convert.ToInt32(3), Convert.ToInt32(intUserID), Config.g_frmMain.flpMainPanel });
                    }
                }
                else if (strType == "INC")
                {
                    // INC messages are passed on whole, and ProcessINC parses their fields.
                    if (Config.g_frmMain != null && Config.g_frmMain.InvokeRequired)
                    {
                        Config.g_frmMain.Invoke(delUpdateINC, new object[] { strData });
                    }
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                delUpdateView = null;
                delUpdateViewUser = null;
                delUpdateInternet = null;
                SetImageOnPlugin = null;
                delUpdateINC = null;
            }
        }

        public void updateConsoleAP(string strData)
        {
            // Acts only on "bdl" messages while Config.intAP is 1. Field 3 is the computer ID and
            // field 4 the block message, and both are handed to updateLvwBlockMessage on the
            // form's thread.
            int intObjID;
            string strMessage;
            string strResult = null;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                delUpdateBlockedMessage = new updateBlockedMessage(updateLvwBlockMessage);

                strResult = socketConsole.getDataAt(strData, 2);
                if (strResult == "bdl")
                {
                    if (Config.intAP == 1)
                    {
                        // A non-numeric ID throws here and is logged, and no list update is sent.
                        intObjID = Convert.ToInt32(socketConsole.getDataAt(strData, 3));
                        strMessage = socketConsole.getDataAt(strData, 4);
                        if (Config.g_frmMain != null && Config.g_frmMain.InvokeRequired)
                        {
                            Config.g_frmMain.Invoke(delUpdateBlockedMessage, new object[] { intObjID, strMessage });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                delUpdateBlockedMessage = null;
            }
        }

        /// <summary>For Blinking a particular listview item
        /// </summary>
        /// <param name="itmLvwBlink">itmLvwBlink - Pass the listviewitem which has to be blinked.</param>
        public static void blinkItemForecolor(object itmLvwBlink)
        {
            // Runs on a background thread started by updateLvwBlockMessage. There are at most 61
            // passes (i from 0 to 60) with a 500 ms sleep after each, which is about 30.5 seconds
            // of blinking. Each pass runs setForecolor on the list view's thread, and a true
            // result ends the loop.
            frmMain.setItemForeColor SetColorOfItem = null;
            System.Windows.Forms.ListViewItem itm;
            bool blnDone = false;

            try
            {
                itm = (System.Windows.Forms.ListViewItem)itmLvwBlink;
                SetColorOfItem = new setItemForeColor(setForecolor);
                for (int i = 0; i <= 60; i++)
                {
                    // A reload of the list ends blinking at once. blnDone stays false in that
                    // case, so the blue assignment after the loop still runs.
                    if (Config.blnIsListviewReLoaded)
                        break;
                    // Invoke returns setForecolor's bool boxed as an object, which
                    // Convert.ToBoolean unwraps.
                    blnDone = Convert.ToBoolean(Config.g_frmMain.lvwPC.Invoke(SetColorOfItem, new object[] { itm }));
                    if (blnDone)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(500);
                }

                // If all passes ran without an early stop, the item is left blue rather than in
                // whichever colour the last toggle gave it. The assignment runs on the list view's
                // thread through Invoke.
                if (blnDone == false)
                {
                    Config.g_frmMain.lvwPC.Invoke((System.Windows.Forms.MethodInvoker)delegate { itm.ForeColor = System.Drawing.Color.Blue; });
                }


            }
            catch (Exception ex)
            {

                // Exceptions with this one HRESULT are dropped without logging, and all others are
                // written to the error log.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(ex) != -2146233040)
                {
                    clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                    + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                }

            }
            finally
            {
                itm = null;
                SetColorOfItem = null;

            }
        }

        /// <summary>
        /// Returns true to stop the blinking when the item is selected or its fourth column no
        /// longer holds "(Reboot Required)". Otherwise it toggles the colour and returns false. An
        /// exception, such as a missing fourth subitem, is logged and also returns false, so the
        /// loop keeps going.
        /// </summary>
        private static bool setForecolor(System.Windows.Forms.ListViewItem itmLvwBlink)
        {
            try
            {

                if (itmLvwBlink.Selected)
                {
                    return true;
                }
                if (!itmLvwBlink.SubItems[3].Text.Contains("(Reboot Required)"))
                {
                    return true;
                }

                // Color equality compares the named-colour state as well as the RGB value. The
                // SystemColors.WindowText set by updateLvwBlockMessage therefore matches neither
                // test and falls to the last branch. The sequence goes WindowText, Blue, Black,
                // Blue, and so on.
                if (itmLvwBlink.ForeColor == System.Drawing.Color.Blue)
                {
                    itmLvwBlink.ForeColor = System.Drawing.Color.Black;
                }
                else if (itmLvwBlink.ForeColor == System.Drawing.Color.Black)
                {
                    itmLvwBlink.ForeColor = System.Drawing.Color.Blue;
                }

                else
                {
                    itmLvwBlink.ForeColor = System.Drawing.Color.Blue;
                }


            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                    + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return false;
        }

        /// <summary>
        /// Method to update the listview -- Access Prohibition
        /// </summary>
        /// <param name="intComputerID">Machine ID</param>
        /// <param name="strMessage">Blocked message for the Machine</param>
        private static void updateLvwBlockMessage(int intComputerID, string strMessage)
        {
            // Runs on the form's thread through Invoke. It scans every PC item whose Tag parses to
            // the computer ID and whose ImageIndex is 3, and writes the message into the fourth
            // column. A non-numeric Tag throws, which is logged and ends the scan for the items
            // that remain.
            try
            {
                if (Config.g_frmMain.lvwPC != null)
                {

                    foreach (System.Windows.Forms.ListViewItem itm in Config.g_frmMain.lvwPC.Items)
                    {
                        if (itm.Tag != null)
                        {
                            if (itm.Tag.ToString() != "")
                            {
                                if ((Convert.ToInt32(itm.Tag) == intComputerID && itm.ImageIndex == 3) && itm.SubItems.Count >= 1)
                                {
                                    if (Config.intAP == 1)
                                    {
                                        // Pending window messages are pumped before the column
                                        // text changes.
                                        System.Windows.Forms.Application.DoEvents();
                                        itm.SubItems[3].Text = strMessage;
                                        // Clearing the reload flag lets the blink thread started
                                        // below run. Setting it true elsewhere ends every running
                                        // blink loop.
                                        Config.blnIsListviewReLoaded = false;
                                        // A blue item is reset to the system text colour, so
                                        // setForecolor's first toggle turns it blue again instead
                                        // of black.
                                        if (itm.ForeColor == System.Drawing.Color.Blue)
                                        {
                                            itm.ForeColor = System.Drawing.SystemColors.WindowText;
                                        }
                                        if (strMessage.Contains("(Reboot Required)"))
                                        {
                                            // A new thread starts for each matching item that
                                            // carries the reboot marker. The static objSetColor
                                            // field keeps only the most recently started one.
                                            objSetColor = new System.Threading.Thread(blinkItemForecolor);
                                            objSetColor.Start(itm);
                                        }
                                    }

                                    else
                                    {
                                        // Outside AP mode, the fourth column is cleared instead of
                                        // showing the message.
                                        itm.SubItems[3].Text = "";
                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                    + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Method to update the listview - Technorati/BusinessControl/Program Monitoring
        /// </summary>
        /// <param name="intObjectID">Group or Machine ID</param>
        /// <param name="strMsg">Online Status of the Group or Machine</param>
        /// <param name="intGroupType">Group type - 0 for pc and 1 for user</param>
        private static void updateLvwInternetStat(int intObjectID, string strMsg, int intGroupType)
        {
            // Writes a status string into the PC list (group type 0, fourth column) or the user
            // list (any other type, third column) for items whose Tag matches the ID and whose
            // ImageIndex is 3. With Config.intBC set to 1, the converted message is shown.
            // Otherwise the text comes from objNode or a fixed value, depending on Config.intAP.
            cwGroup objLocalNode = null;

            try
            {
                objLocalNode = new cwGroup();
                // The time conversion runs before the culture is pinned, so it uses whatever
                // culture the thread had on entry.
                strMsg = objLocalNode.CastTimeToLocal(strMsg);
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                if (intGroupType == 0)
                {
                    if ((Config.g_frmMain.lvwPC != null))
                    {

                        foreach (System.Windows.Forms.ListViewItem itm in Config.g_frmMain.lvwPC.Items)
                        {
                            if (itm.Tag != null)
                            {
                                if (itm.Tag.ToString() != "")
                                {
                                    if ((Convert.ToInt32(itm.Tag) == intObjectID && itm.ImageIndex == 3) && itm.SubItems.Count >= 1)
                                    {
                                        // Without BC mode, the incoming message is ignored. The PC
                                        // status or block message is read again through objNode
                                        // for that item's own ID.
                                        if (Config.intBC == 1)
                                        {
                                            itm.SubItems[3].Text = strMsg;
                                        }
                                        else
                                        {
                                            if (Config.intAP == 0)
                                                itm.SubItems[3].Text = objNode.GetPCStatus(Convert.ToInt32(itm.Tag), 1);
                                            else
                                                itm.SubItems[3].Text = objNode.GetDeviceBlockMessage(Convert.ToInt32(itm.Tag), 1);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }

                else
                {
                    if ((Config.g_frmMain.lvwUser != null))
                    {

                        foreach (System.Windows.Forms.ListViewItem itm in Config.g_frmMain.lvwUser.Items)
                        {
                            if (itm.Tag != null)
                            {
                                if (itm.Tag.ToString() != "")
                                {
                                    if ((Convert.ToInt32(itm.Tag) == intObjectID && itm.ImageIndex == 3) && itm.SubItems.Count >= 1)
                                    {
                                        if (Config.intBC == 1)
                                        {
                                            itm.SubItems[2].Text = strMsg;
                                        }
                                        else
                                        {
                                            // In the user list, non-BC mode writes fixed text:
                                            // "Logged In" when AP is off, empty when AP is on.
                                            if (Config.intAP == 0)
                                                itm.SubItems[2].Text = "Logged In";
                                            else
                                                itm.SubItems[2].Text = "";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                    + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objLocalNode = null;
            }
        }
        #endregion

        #region Private method

        /// <summary>
        /// Attaches the small and large image lists to both tree/list pairs. The mode argument does
        /// not change which lists are assigned.
        /// </summary>
        private void SetModeGeneral(int intMode)
        {

            try
            {
                trePC.ImageList = ilsBC;
                lvwPC.SmallImageList = ilsLvwSmall;
                lvwPC.LargeImageList = ilsLvwLarge;

                treUser.ImageList = ilsUserSmall;
                lvwUser.SmallImageList = ilsUserSmall;
                lvwUser.LargeImageList = ilsUserLarge;

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);

            }
        }

        private void frmMain_Resize(object sender, System.EventArgs e)
        {
            try
            {
                // The restore geometry is recorded only in the Normal state, so minimising or
                // maximising keeps the last normal size and position.
                if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
                {
                    m_WndHeight = this.Height;
                    m_WndWidth = this.Width;
                    m_WndTop = this.Top;
                    m_WndLeft = this.Left;

                }

                // With intStatus 0 the policies panel is collapsed and the toggle button sits 32
                // px in from the panel's right edge. Otherwise the button sits just left of
                // tabPolicies. The vertical position is (lvwPC.Height - 22) / 2. For example, a
                // height of 400 gives 189.
                if (intStatus == 0)
                {
                    btnMove.Location = new System.Drawing.Point(pnlMain.Width - 32, System.Convert.ToInt16(((lvwPC.Height) - 22) / 2));
                }
                else
                {
                    btnMove.Location = new System.Drawing.Point((pnlMain.Width - tabPolicies.Width) - 23, (int)System.Convert.ToInt16(((lvwPC.Height) - 22) / 2));
                }
                StatusDetails(getSolution());
                lvwPC.Columns[0].Width = 150;
                lvwPC.Columns[1].Width = 100;
                lvwPC.Columns[2].Width = 150;
                // The first three PC columns take 400 px, and the last one gets the remaining
                // width less 5. An 800 px list gives 800 - 400 - 5 = 395.
                lvwPC.Columns[3].Width = lvwPC.Width - (lvwPC.Columns[0].Width + lvwPC.Columns[1].Width + lvwPC.Columns[2].Width) - 5;

                lvwUser.Columns[0].Width = 150;
                lvwUser.Columns[1].Width = 150;
                // The user list's last column is sized from lvwPC's width and lvwPC's first two
                // columns (250 px). With lvwPC 800 px wide, it becomes 545.
                lvwUser.Columns[2].Width = lvwPC.Width - (lvwPC.Columns[0].Width + lvwPC.Columns[1].Width) - 5;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }


        private void frmMain_Move(object sender, System.EventArgs e)
        {
        }


        private void tabBRConsole_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Toggles the policies panel between 233 px wide with the "Products" tab title and 0 px
        /// wide with an empty title. intStatus and Config.intMovepanel are kept in step, so a later
        /// resize places the button to match.
        /// </summary>
        private void btnMove_Click(object sender, System.EventArgs e)
        {
            try
            {

                if (intStatus == 0)
                {
                    tabPolicies.Width = 233;
                    btnMove.Location = new System.Drawing.Point((pnlMain.Width - tabPolicies.Width) - 22, (int)System.Convert.ToInt16(((lvwPC.Height) - 22) / 2));
                    btnMove.Image = BelreRix.Properties.Resources.close10;
                    intStatus = 1;
                    tabPolicies.TabPages[0].Text = "Products";
                    tabPolicies.BringToFront();
                    tabCW.Refresh();
                    Config.intMovepanel = 1;
                }
                else
                {
                    tabPolicies.Width = 0;
                    btnMove.Location = new System.Drawing.Point(pnlMain.Width - 32, System.Convert.ToInt16(((lvwPC.Height) - 22) / 2));
                    intStatus = 0;
                    tabPolicies.TabPages[0].Text = "";
                    btnMove.Image = BelreRix.Properties.Resources.open10;
                    Config.intMovepanel = 0;

                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion

        #region Control method

        #region Method to Select a view
        /// <summary>
        /// Nodes with ImageIndex 3 or 4 fill the list from their parent's Tag and their own Tag,
        /// into the PC list on tab 0 and the user list on any other tab. Other nodes fill from
        /// their own Tag alone, into whichever list matches the tab's mode. A node with index 3 or
        /// 4 that has no parent throws, and the error is logged.
        /// </summary>
        private void selectedView(System.Windows.Forms.TreeNode selNode)
        {
            try
            {
                if (selNode.ImageIndex == 3 || selNode.ImageIndex == 4)
                {
                    if (tabCW.SelectedIndex == 0)
                    {
                        objNode.FillList(lvwPC, selNode.Parent.Tag.ToString(), selNode.Tag.ToString(), tabCW.SelectedIndex);
                    }
                    else
                    {
                        objNode.FillList(lvwUser, selNode.Parent.Tag.ToString(), selNode.Tag.ToString(), tabCW.SelectedIndex);
                    }
                }
                else
                {
                    // Both mode checks are separate, so if the two mode values were equal, both
                    // lists would be filled.
                    if (tabCW.SelectedIndex == Config.g_intPCMode)
                    {
                        objNode.FillList(lvwPC, selNode.Tag.ToString(), Config.g_intPCMode);
                    }
                    if (tabCW.SelectedIndex == Config.g_intUserMode)
                    {
                        objNode.FillList(lvwUser, selNode.Tag.ToString(), Config.g_intUserMode);
                    }
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Static twin of selectedView that reaches the controls through Config.g_frmMain, so it
        /// can be called without a form instance.
        /// </summary>
        private static void selectedViewLic(System.Windows.Forms.TreeNode selNode)
        {
            try
            {
                if (selNode.ImageIndex == 3 || selNode.ImageIndex == 4)
                {
                    if (Config.g_frmMain.tabCW.SelectedIndex == 0)
                    {
                        objNode.FillList(Config.g_frmMain.lvwPC, selNode.Parent.Tag.ToString(), selNode.Tag.ToString(), Config.g_frmMain.tabCW.SelectedIndex);
                    }
                    else
                    {
                        objNode.FillList(Config.g_frmMain.lvwUser, selNode.Parent.Tag.ToString(), selNode.Tag.ToString(), Config.g_frmMain.tabCW.SelectedIndex);
                    }
                }
                else
                {

                    if (Config.g_frmMain.tabCW.SelectedIndex == Config.g_intPCMode)
                    {
                        objNode.FillList(Config.g_frmMain.lvwPC, selNode.Tag.ToString(), Config.g_intPCMode);
                    }
                    if (Config.g_frmMain.tabCW.SelectedIndex == Config.g_intUserMode)
                    {
                        objNode.FillList(Config.g_frmMain.lvwUser, selNode.Tag.ToString(), Config.g_intUserMode);
                    }
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion



        #region Method to Add new group
        /// <summary>
        /// Inserts a group under a target picked from the active control. In a list, the focused
        /// item must have ImageIndex 1 and a matching tree node. In a tree, the selected node is
        /// used unless it has ImageIndex 3 or 4, and with no selection the root is used.
        /// blnFilllvwUser is false for the whole operation and is set back to true in finally.
        /// </summary>
        private void addNewGroup()
        {
            TreeNode foundNode = null;
            try
            {
                blnFilllvwUser = false;
                // A null ActiveControl throws here, is logged, and adds nothing.
                if (this.ActiveControl.Name == "lvwPC")
                {

                    if (lvwPC.FocusedItem != null && lvwPC.FocusedItem.ImageIndex == 1)
                    {
                        foundNode = GetTreenodeGroup(trePC.Nodes[0], lvwPC.FocusedItem.Tag.ToString());
                        if (foundNode != null)
                        {
                            objNode.insertNewGroup(foundNode, blnTreeSort, tabCW.SelectedIndex);
                            selectedView(foundNode);
                            // After the list is refilled, item 0 is selected and put into label
                            // edit. This throws if the refilled list is empty.
                            lvwPC.Items[0].Selected = true;
                            lvwPC.Items[0].Focused = true;
                            lvwPC.Items[0].BeginEdit();

                            // Both context menus are detached from the list and tree while the new
                            // group's label is being edited.
                            lvwPC.ContextMenuStrip = null;
                            trePC.ContextMenuStrip = null;
                        }
                    }
                }
                else if (this.ActiveControl.Name == "trePC")
                {
                    if (trePC.SelectedNode != null)
                    {
                        if (trePC.SelectedNode.ImageIndex != 3 && trePC.SelectedNode.ImageIndex != 4)
                        {
                            objNode.insertNewGroup(trePC.SelectedNode, blnTreeSort, tabCW.SelectedIndex);
                        }
                    }
                    else
                    {
                        objNode.insertNewGroup(trePC.Nodes[0], blnTreeSort, tabCW.SelectedIndex);
                    }
                }
                else if (this.ActiveControl.Name == "lvwUser")
                {
                    if (lvwUser.FocusedItem != null && lvwUser.FocusedItem.ImageIndex == 1)
                    {
                        foundNode = GetTreenodeGroup(treUser.Nodes[0], lvwUser.FocusedItem.Tag.ToString());
                        if (foundNode != null)
                        {
                            objNode.insertNewGroup(foundNode, blnTreeSort, tabCW.SelectedIndex);

                            selectedView(foundNode);
                            lvwUser.Items[0].Selected = true;
                            lvwUser.Items[0].Focused = true;
                            lvwUser.Items[0].BeginEdit();
                            lvwUser.ContextMenuStrip = null;
                            treUser.ContextMenuStrip = null;
                        }
                    }

                }
                else if (this.ActiveControl.Name == "treUser")
                {
                    if (treUser.SelectedNode != null)
                    {
                        if (treUser.SelectedNode.ImageIndex != 3 && treUser.SelectedNode.ImageIndex != 4)
                        {
                            objNode.insertNewGroup(treUser.SelectedNode, blnTreeSort, tabCW.SelectedIndex);
                        }
                    }
                    else
                    {
                        objNode.insertNewGroup(treUser.Nodes[0], blnTreeSort, tabCW.SelectedIndex);
                    }
                }


                // Sorting and reselection run on a new background thread, with the tree node
                // selected at this point.
                if (tabCW.SelectedIndex == 0)
                {

                    if (trePC.SelectedNode != null)
                    {

                        System.Threading.Thread sortselect = new System.Threading.Thread(sortAndSelect);
                        sortselect.Start(trePC.SelectedNode);

                    }
                }
                else
                {
                    if (treUser.SelectedNode != null)
                    {
                        System.Threading.Thread sortselect = new System.Threading.Thread(sortAndSelectUser);
                        sortselect.Start(treUser.SelectedNode);
                    }
                }

            }
            catch (Exception ex)
            {
                blnFilllvwUser = true;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                blnFilllvwUser = true;
            }
        }


        /// <summary>
        /// Operator ID 0 and operators that are not computer operators go straight to addNewGroup.
        /// A computer operator also needs intCreateGroup to be non-zero and must be in a tree whose
        /// selected node does not have ImageIndex 5 or 6. With a list active, that operator gets no
        /// action. A null selected node throws and is shown in a message box after logging.
        /// </summary>
        private void mnuManageNewGroup_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                {
                    if (OperatorConfig.MainOperations.g_intOperatorType == (int)OperatorType.COMPUTEROPERATOR)
                    {
                        if (OperatorConfig.CWOperations.intCreateGroup == 0)
                            return;

                        if (this.ActiveControl.Name == "trePC")
                        {

                            if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                            {
                                return;

                            }
                            addNewGroup();

                        }
                        else if (this.ActiveControl.Name == "treUser")
                        {
                            if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
                            {
                                return;

                            }
                            addNewGroup();

                        }
                    }
                    else
                    {
                        addNewGroup();
                    }
                }
                else
                {
                    addNewGroup();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }

        #endregion

        #region Method to Edit a Group
        /// <summary>
        /// Uses the same permission gate as adding a group, including intCreateGroup, before it
        /// starts a label edit.
        /// </summary>
        private void mnuManageRename_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                {
                    if (OperatorConfig.MainOperations.g_intOperatorType == (int)OperatorType.COMPUTEROPERATOR)
                    {
                        if (OperatorConfig.CWOperations.intCreateGroup == 0)
                            return;

                        if (this.ActiveControl.Name == "trePC")
                        {

                            if (trePC.SelectedNode.ImageIndex == 5 || trePC.SelectedNode.ImageIndex == 6)
                            {
                                return;

                            }
                            editAGroup();

                        }
                        else if (this.ActiveControl.Name == "treUser")
                        {
                            if (treUser.SelectedNode.ImageIndex == 5 || treUser.SelectedNode.ImageIndex == 6)
                            {
                                return;

                            }
                            editAGroup();

                        }
                    }
                    else
                    {
                        editAGroup();
                    }
                }
                else
                {
                    editAGroup();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                                  + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);

                // Errors with this one HRESULT show a fixed notice and reload the tree through
                // menuRefresh. Other errors show their own message.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(ex) == -2147467262)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    menuRefresh();
                }
                else
                {
                    MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Starts label editing on the focused list item or selected tree node of the active
        /// control. An empty selection does nothing.
        /// </summary>
        private void editAGroup()
        {
            try
            {
                if (this.ActiveControl.Name == "lvwPC")
                {

                    if (lvwPC.FocusedItem != null)
                    {
                        //Avoid multiple Selection in PC Listview
                        AvoidListMultipleSelection();
                        lvwPC.FocusedItem.BeginEdit();
                    }

                }
                else if (this.ActiveControl.Name == "trePC")
                {
                    if (trePC.SelectedNode != null)
                    {
                        trePC.SelectedNode.BeginEdit();
                    }
                }
                else if (this.ActiveControl.Name == "lvwUser")
                {
                    if (lvwUser.FocusedItem != null)
                    {
                        //Avoid multiple Selection in User Listview
                        AvoidListMultipleSelection();
                        lvwUser.FocusedItem.BeginEdit();
                    }
                }
                else if (this.ActiveControl.Name == "treUser")
                {
                    if (treUser.SelectedNode != null)
                    {
                        treUser.SelectedNode.BeginEdit();
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion
        #region Menu method Refresh
        /// <summary>
        /// Maps the solution flags to an index. Each later check overrides the earlier ones, so
        /// intAP=1 together with intPM=1 gives 3. All four at 0 gives -1. A flag holding any other
        /// value, such as intAP=2 with the rest at 0, leaves 0. The method returns true even when
        /// the refresh fails.
        /// </summary>
        public static bool menuRefresh()
        {
            int intSolution = 0;
            try
            {
                if (Config.intAP == 1)
                {
                    intSolution = 0;
                }
                if (Config.intBC == 1)
                {
                    intSolution = 1;
                }
                if (Config.intBR == 1)
                {
                    intSolution = 2;
                }
                if (Config.intPM == 1)
                {
                    intSolution = 3;
                }
                if (Config.intAP == 0 && Config.intBC == 0 && Config.intBR == 0 && Config.intPM == 0)
                {
                    intSolution = -1;
                }
                menuRefresh(true, intSolution);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return true;
        }
        /// <summary>
        /// Rebuilds only the tree for the current tab (0 for PC, 1 for user) by removing its root
        /// node and asking objNode to repopulate it. It then selects the new root and refreshes the
        /// status-bar counts. Other tab indices change nothing. It returns true even after a logged
        /// failure.
        /// </summary>
        public static bool menuRefresh(bool blnSort, int intSolution)
        {
            operations objops = new operations();
            try
            {
                if (Config.g_frmMain.tabCW.SelectedIndex == 1)
                {
                    // An empty tree makes Nodes[0] throw. That is logged, and the tree is left
                    // without a rebuild.
                    Config.g_frmMain.treUser.Nodes[0].Remove();
                    objNode.getTreeDetailsUser(ref Config.g_frmMain.treUser, blnSort, Config.g_frmMain.tabCW.SelectedIndex, intSolution);
                    Config.g_frmMain.treUser.SelectedNode = Config.g_frmMain.treUser.Nodes[0];
                    setStatusBarClientCounts();
                }
                if (Config.g_frmMain.tabCW.SelectedIndex == 0)
                {
                    Config.g_frmMain.trePC.Nodes[0].Remove();
                    objNode.getTreeDetails(ref Config.g_frmMain.trePC, blnSort, Config.g_frmMain.tabCW.SelectedIndex, intSolution);
                    Config.g_frmMain.trePC.SelectedNode = Config.g_frmMain.trePC.Nodes[0];
                    setStatusBarClientCounts();
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                            + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);


            }
            return true;
        }



        /// <summary>
        /// Skipped while the application is exiting. It uses the same flag-to-solution mapping as
        /// menuRefresh and writes the counts from each returned row into the two status labels.
        /// With several rows, the last row's values are the ones shown.
        /// </summary>
        private static void setStatusBarClientCounts()
        {
            int intSolution = 0;
            DataTable DTSystemstable = new DataTable();
            try
            {
                if (!Config.g_blnExit)
                {
                    if (Config.intAP == 1)
                    {
                        intSolution = 0;
                    }
                    if (Config.intBC == 1)
                    {
                        intSolution = 1;
                    }
                    if (Config.intBR == 1)
                    {
                        intSolution = 2;
                    }
                    if (Config.intPM == 1)
                    {
                        intSolution = 3;
                    }
                    if (Config.intAP == 0 && Config.intBC == 0 && Config.intBR == 0 && Config.intPM == 0)
                    {
                        intSolution = -1;
                    }
                    DTSystemstable = socketConsole.getClientCount(intSolution);



                    if (DTSystemstable != null)
                    {
                        for (int cnt = 0; cnt < DTSystemstable.Rows.Count; cnt++)
                        {

                            if (Config.g_frmMain.tabCW.SelectedIndex == 0)
                            {
                                // On the PC tab the counts are copied as they are. A row with
                                // ON_COUNT_PC of "5" shows "  5 Connected".
                                Config.g_frmMain.statusConnectedClients.Text = "  " + DTSystemstable.Rows[cnt]["ON_COUNT_PC"].ToString() + " Connected";
                                Config.g_frmMain.statusDisconnectedClients.Text = "  " + DTSystemstable.Rows[cnt]["OFF_COUNT_PC"].ToString() + " Not Connected";
                                
                            }
                            else
                            {
                                // A DBNull count converts to an empty string, which is shown as 0
                                // active. The inactive count has no such default.
                                if (DTSystemstable.Rows[cnt]["ON_COUNT_USER"].ToString() == "")
                                {
                                    Config.g_frmMain.statusConnectedClients.Text = "  0 Active";
                                }
                                else
                                {
                                    Config.g_frmMain.statusConnectedClients.Text = "  " + DTSystemstable.Rows[cnt]["ON_COUNT_USER"].ToString() + " Active";
                                }
                                Config.g_frmMain.statusDisconnectedClients.Text = "  " + DTSystemstable.Rows[cnt]["OFF_COUNT_USER"].ToString() + " Inactive";
                                
                            }
                        }

                    }

                }

            }

            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                            + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Returns the selected tab of the main form. When the form is null or the read fails, the
        /// result is 0, which cannot be told apart from the first tab.
        /// </summary>
        private static int GetSelectedTabIndex()
        {
            int intIndex = 0;

            try
            {
                if (Config.g_frmMain != null)
                {
                    intIndex = Config.g_frmMain.tabCW.SelectedIndex;
                }
                return intIndex;

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message
                                        + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return intIndex;
        }
        #endregion
        #endregion
    }
}
