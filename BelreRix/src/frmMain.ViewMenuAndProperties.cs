/*
 * Closes the main console form and handles its View, Manage and Help menu commands. On close it
 * sends a close message over the console socket and sets the exit flag. It then saves the window
 * layout, either to the current operator's record or to the registry, and removes Console.xml.
 * Most menu handlers pass the work to helpers that read whichever of lvwPC, trePC, lvwUser or
 * treUser is the ActiveControl, and use the item's ImageIndex to tell a group from a system.
 * Dialogs live in static Config fields, so other code can reach the open instance. Errors are
 * logged through clsLogToFile with HRESULT, message and stack trace.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.ServiceProcess;
using System.Management;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using System.Security.Principal;
using System.DirectoryServices;
using FirebirdSql.Data.FirebirdClient;
using CSharpCustomTabControl;
using System.Security.Cryptography;
using System.Linq.Expressions;
using System.Deployment.Application;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Security.Permissions;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
namespace BelreRix
{
    public partial class frmMain : Form
    {

        /// <summary>
        /// Shutdown runs in a fixed order: close message, exit flag, saving settings, closeAll,
        /// then deleting Console.xml. All of it sits in one try block, so an exception at any step
        /// skips every step after it, and the error is only logged.
        /// </summary>
        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                // Pause briefly before shutdown, then tell the console socket that this console is
                // closing. The message is framed by Config.g_Chr on both sides and between fields,
                // so the sequence is separator, "GALTEREN", separator, "UCL", separator.
                Thread.Sleep(10);
                //send close message
                String strCommand = Config.g_Chr + "GALTEREN" + Config.g_Chr + "UCL" + Config.g_Chr;
                socketConsole.Send(Config.g_sktConsole, strCommand);

                // The exit flag is raised after the close message is sent and before any settings
                // are saved.
                Config.g_blnExit = true;

                // A nonzero operator ID means someone is signed in, so the layout goes to that
                // operator's record. An ID of 0 falls back to the registry.
                if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                {
                    SetOperatorSettings();
                }
                else
                {
                    SetRegistrySettings();
                }
                closeAll();
                // The XML file next to the executable is removed on every normal close, but only
                // if it exists.
                if (File.Exists(Application.StartupPath + "\\Console.xml"))
                {
                    File.Delete(Application.StartupPath + "\\Console.xml");
                }


            }
            catch (Exception ex)
            {
                // Nothing is rethrown or shown to the user here, because the form is already
                // closed when this handler runs.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

        }

        /// <summary>
        /// Gathers the current size, position, selected tab, move-panel flag, right-hand panel code
        /// and window state. It writes them in a single UpdateOperatorSettings call for the
        /// operator in OperatorConfig.MainOperations.g_intOperatorID. Failures are logged and
        /// nothing is written.
        /// </summary>
        private void SetOperatorSettings()
        {
            int height = 0;
            int Width = 0;
            int locationX = 0;
            int locationY = 0;
            int tabIndex = 0;
            int showMovePanel = 0;
            int rightMenu = 0;
            int maximisedSize = 0;
            operations objOperations;
            try
            {
                objOperations = new operations();
                // Height, Width and Location are already integers, so Convert.ToInt32 leaves the
                // values as they are. The local named Width hides the form property, which is why
                // the form's value is read through this.Width.
                height = Convert.ToInt32(Height);
                Width = Convert.ToInt32(this.Width);
                locationX = Convert.ToInt32(Location.X);
                locationY = Convert.ToInt32(Location.Y);
                // Only two codes are stored: 0 for the first tab and 1 for any other tab.
                if ((tabCW.SelectedIndex == 0))
                {
                    tabIndex = 0; //Computer Tab
                }
                else
                {
                    tabIndex = 1; //User Tab
                }
                showMovePanel = Convert.ToInt32(Config.intMovepanel);

                // The panel flags are tested in the order BC, BR, AP, PM, and the first one equal
                // to 1 wins. For example, with intBR = 1 and intPM = 1 the stored code is 2. These
                // codes (1 to 4, 0 for none) differ from the indexes that mnuManageRefresh_Click
                // builds from the same flags.
                if (Config.intBC == 1)
                {
                    rightMenu = 1; //Console Action
                }
                else if (Config.intBR == 1)
                {
                    rightMenu = 2; //Client Action
                }
                else if (Config.intAP == 1)
                {
                    rightMenu = 3; //Client Properties
                }
                else if (Config.intPM == 1)
                {
                    rightMenu = 4; //Push Messages
                }
                else
                {
                    rightMenu = 0; //None
                }
                // FormWindowState has exactly three values, so one of these branches always sets
                // the code: 0 normal, 1 maximized, 2 minimized.
                if (WindowState == FormWindowState.Normal)
                {
                    maximisedSize = 0;//Normal
                }
                else if (WindowState == FormWindowState.Maximized)
                {
                    maximisedSize = 1; //Maximized
                }
                else if (WindowState == FormWindowState.Minimized)
                {
                    maximisedSize = 2; //Minimized
                }

                // While an install message is pending, the real layout is overridden. The panel
                // code becomes Config.intInstallSolution, the window is saved as maximized and the
                // move panel as shown. Size and position are still the real ones. For example, a
                // normal 800x600 window showing panel 1, with intInstallSolution = 2, is saved as
                // panel 2, state 1, height 600, width 800.
                if (Config.intInstallMessage == 1)
                {
                    rightMenu = Config.intInstallSolution;
                    maximisedSize = 1;
                    showMovePanel = 1;
                }

                // Arguments are positional, so their order must match what UpdateOperatorSettings
                // expects: operator, height, width, x, y, tab, move panel, right menu, window
                // state.
                objOperations.UpdateOperatorSettings(OperatorConfig.MainOperations.g_intOperatorID, height, Width,
                    locationX, locationY, tabIndex, showMovePanel, rightMenu, maximisedSize);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objOperations = null;
            }
        }
        #region Menu Options


        /// <summary>
        /// Exceptions from getClients are normally handled inside it, so this outer handler is a
        /// second layer that logs and shows the message.
        /// </summary>
        private void RedirectClientsMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                getClients();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Creates a new frmGetClients on every call, stores it in Config.frmClients and shows it
        /// modally. The field keeps pointing to that form after it closes.
        /// </summary>
        public void getClients()
        {
            try
            {
                Config.frmClients = new frmGetClients();
                Config.frmClients.ShowDialog();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }



        /// <summary>
        /// Every view handler keeps two menus in step, the mnuView* items and the matching mnuList*
        /// items. It clears the other six checks, checks the chosen pair and applies the same View
        /// to both list views. Exactly one pair stays checked, as long as all four handlers keep
        /// this pattern.
        /// </summary>
        private void mnuViewLarge_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            mnuViewSmall.Checked = false;
            mnuListSmall.Checked = false;
            mnuViewList.Checked = false;
            mnuListList.Checked = false;
            mnuViewDetails.Checked = false;
            mnuListDetails.Checked = false;
            mnuViewLarge.Checked = true;
            mnuListLarge.Checked = true;
            lvwPC.View = View.LargeIcon;
            lvwUser.View = View.LargeIcon;
        }

        /// <summary>
        /// Turns the active right-hand panel into an index for menuRefresh. The item is disabled
        /// while the refresh runs so a second click can't start another.
        /// </summary>
        private void mnuManageRefresh_Click(object sender, System.EventArgs e)
        {
            int intIndexTab = 0;
            try
            {
                mnuManageRefresh.Enabled = false;
                // These are separate ifs, not else-ifs, so the last flag set to 1 wins. For
                // example, intAP = 1 together with intPM = 1 gives 3. The order here (AP 0, BC 1,
                // BR 2, PM 3) differs from the codes saved in SetOperatorSettings.
                if (Config.intAP == 1)
                {
                    intIndexTab = 0;
                }
                if (Config.intBC == 1)
                {
                    intIndexTab = 1;
                }
                if (Config.intBR == 1)
                {
                    intIndexTab = 2;
                }
                if (Config.intPM == 1)
                {
                    intIndexTab = 3;
                }
                // When no panel flag is set, -1 is passed, which means no panel. The & operator
                // evaluates all four comparisons.
                if ((Config.intAP == 0 & Config.intBC == 0 & Config.intBR == 0 & Config.intPM == 0))
                {
                    intIndexTab = -1;
                }
                if (menuRefresh(true, intIndexTab))
                {
                    mnuManageRefresh.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The finally block turns the item back on whatever menuRefresh returned and even
                // if it threw.
                mnuManageRefresh.Enabled = true;
            }
        }


        private void mnuViewSmall_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            mnuViewLarge.Checked = false;
            mnuListLarge.Checked = false;
            mnuViewList.Checked = false;
            mnuListList.Checked = false;
            mnuViewDetails.Checked = false;
            mnuListDetails.Checked = false;
            mnuViewSmall.Checked = true;
            mnuListSmall.Checked = true;
            lvwPC.View = View.SmallIcon;
            lvwUser.View = View.SmallIcon;
        }


        private void mnuViewList_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            mnuViewSmall.Checked = false;
            mnuListSmall.Checked = false;
            mnuViewDetails.Checked = false;
            mnuListDetails.Checked = false;
            mnuViewLarge.Checked = false;
            mnuListLarge.Checked = false;
            mnuViewList.Checked = true;
            mnuListList.Checked = true;
            lvwPC.View = View.List;
            lvwUser.View = View.List;
        }

        private void mnuViewDetails_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            mnuViewSmall.Checked = false;
            mnuListSmall.Checked = false;
            mnuViewLarge.Checked = false;
            mnuListLarge.Checked = false;
            mnuViewList.Checked = false;
            mnuListList.Checked = false;
            mnuViewDetails.Checked = true;
            mnuListDetails.Checked = true;
            lvwPC.View = View.Details;
            lvwUser.View = View.Details;
        }

        /// <summary>
        /// Exceptions from getFind are normally handled inside it, so this outer handler is a
        /// second layer.
        /// </summary>
        private void mnuFind_Click(object sender, System.EventArgs e)
        {
            try
            {
                getFind();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Allows only one Find window at a time. While Config.g_frmFind holds a form, calling this
        /// does nothing, and it does not bring the existing window to the front.
        /// </summary>
        public void getFind()
        {
            try
            {
                if (Config.g_frmFind == null)
                {
                    Config.g_frmFind = new frmFind();
                    Config.g_frmFind.Owner = this;
                    // The Find window opens 120 px right of and 150 px below the main form's
                    // top-left corner.
                    var x = Config.g_frmFind.Owner.Location.X + 120;
                    var y = Config.g_frmFind.Owner.Location.Y + 150;
                    // The offset position is clamped so the window stays on the primary screen.
                    // For example, with the owner at x = 1800, a 1920 px wide screen and a 400 px
                    // wide Find form, x = 1920 is reduced to 1520. With the owner at x = -200, x =
                    // -80 is raised to 0. The y value is clamped the same way against the screen
                    // height.
                    x = (x < 0 ? 0 : (x > (Screen.PrimaryScreen.Bounds.Width - Config.g_frmFind.Width) ? (Screen.PrimaryScreen.Bounds.Width - Config.g_frmFind.Width) : x));
                    y = (y < 0 ? 0 : (y > (Screen.PrimaryScreen.Bounds.Height - Config.g_frmFind.Height) ? (Screen.PrimaryScreen.Bounds.Height - Config.g_frmFind.Height) : y));

                    Config.g_frmFind.Location = new Point(x, y);


                    // Show(this) opens the window modelessly and owned by the main form. Owned
                    // windows stay above their owner and close with it.
                    Config.g_frmFind.Show(this);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Opens Properties for the current selection. A failure with this specific HRESULT is
        /// taken to mean the item no longer exists: the user is told, and the console is refreshed.
        /// Any other failure shows its message.
        /// </summary>
        private void mnuManageProperties_Click(object sender, System.EventArgs e)
        {
            try
            {
                getProperties();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                if (Marshal.GetHRForException(ex) == -2147467262)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    menuRefresh();
                }
                else
                {

                    MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Sends the Properties request according to which control has focus. In list views a
        /// focused item is needed; AvoidListMultipleSelection runs first, then ImageIndex 1 opens
        /// group properties and 3 or 4 opens system properties. In trees, ImageIndex 0 or 1 counts
        /// as a group. Any other control or image index does nothing. Errors are only logged, so
        /// the caller's catch sees none of them.
        /// </summary>
        private void getProperties()
        {
            try
            {
                if (ActiveControl.Name == "lvwPC")
                {
                    if ((lvwPC.FocusedItem != null))
                    {
                        AvoidListMultipleSelection();
                        if ((lvwPC.FocusedItem.ImageIndex == 1))
                        {
                            showGroupSystem(true, false);
                        }
                        else if ((lvwPC.FocusedItem.ImageIndex == 3 | lvwPC.FocusedItem.ImageIndex == 4))
                        {
                            showGroupSystem(false, false);
                        }
                    }
                }
                else if (ActiveControl.Name == "trePC")
                {
                    // SelectedNode is not checked for null. With no node selected, this line
                    // throws and the catch below logs it.
                    if ((trePC.SelectedNode.ImageIndex == 0 | trePC.SelectedNode.ImageIndex == 1))
                    {
                        showGroupSystem(true, true);
                    }
                    else if ((trePC.SelectedNode.ImageIndex == 3 | trePC.SelectedNode.ImageIndex == 4))
                    {
                        showGroupSystem(false, true);
                    }
                }
                else if (ActiveControl.Name == "lvwUser")
                {
                    if ((lvwUser.FocusedItem != null))
                    {
                        AvoidListMultipleSelection();
                        if ((lvwUser.FocusedItem.ImageIndex == 1))
                        {
                            showGroupSystem(true, false);
                        }
                        else if ((lvwUser.FocusedItem.ImageIndex == 3 | lvwUser.FocusedItem.ImageIndex == 4))
                        {
                            showGroupSystem(false, false);
                        }
                    }
                }
                else if (ActiveControl.Name == "treUser")
                {
                    if ((treUser.SelectedNode.ImageIndex == 0 | treUser.SelectedNode.ImageIndex == 1))
                    {
                        showGroupSystem(true, true);
                    }
                    else if ((treUser.SelectedNode.ImageIndex == 3 | treUser.SelectedNode.ImageIndex == 4))
                    {
                        showGroupSystem(false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Fills and shows frmProperties. GroupShow chooses the group layout or the system layout.
        /// controlTreeview chooses whether text and tag come from the tree or the list. The
        /// selected tab chooses the computer controls or the user controls. The tag identifies the
        /// item when objNode is queried.
        /// </summary>
        private void showGroupSystem(bool GroupShow, bool controlTreeview)
        {
            DataTable dtChild = new DataTable();
            try
            {

                // A new properties form is made on each call. The finally block clears
                // Config.g_frmProp once the modal dialog returns or an error occurs.
                Config.g_frmProp = new frmProperties();


                String strGroup = null;
                String strTag = null;
                if (tabCW.SelectedIndex == 0)
                {
                    if (controlTreeview)
                    {
                        strGroup = trePC.SelectedNode.Text;
                        strTag = trePC.SelectedNode.Tag.ToString();
                    }
                    else
                    {
                        strGroup = lvwPC.FocusedItem.Text;
                        strTag = lvwPC.FocusedItem.Tag.ToString();
                    }
                }
                else
                {
                    if (controlTreeview)
                    {
                        strGroup = treUser.SelectedNode.Text;
                        strTag = treUser.SelectedNode.Tag.ToString();
                    }
                    else
                    {
                        strGroup = lvwUser.FocusedItem.Text;
                        strTag = lvwUser.FocusedItem.Tag.ToString();
                    }
                }
                if (GroupShow)
                {
                    Config.g_frmProp.GroupName = strGroup;
                    // For a group, the number of its children is looked up by tag for the current
                    // tab and stored as text.
                    Config.g_frmProp.childSystemno = objNode.GetChildItemCount(strTag, tabCW.SelectedIndex).ToString();
                    Config.g_frmProp.TagName = strTag;
                    Config.g_frmProp.GroupToShow(true);
                    Config.g_frmProp.ShowDialog();
                }
                else
                {
                    Config.g_frmProp.GroupToShow(false);
                    int i = 0;
                    // On the user tab the record comes from GetOneUser with user column names. On
                    // the computer tab it comes from GetOneSystem with computer column names.
                    if ((tabCW.SelectedIndex == 1))
                    {
                        dtChild = objNode.GetOneUser(strTag, -1);
                        if ((dtChild != null))
                        {
                            // Each row overwrites the same properties, so with several rows the
                            // last row's values are shown. With zero rows, or a null table, the
                            // dialog opens without any of these values set.
                            for (i = 0; i <= dtChild.Rows.Count - 1; i++)
                            {
                                Config.g_frmProp.SystemAlias = dtChild.Rows[i]["USER_NAME"].ToString();
                                Config.g_frmProp.SystemName = dtChild.Rows[i]["COMPUTER_NAMES"].ToString();
                                // On the user tab the system tag is the tree or list tag itself.
                                // On the computer tab it is taken from the COMPUTER_ID column
                                // below.
                                Config.g_frmProp.SystemTag = strTag;
                                Config.g_frmProp.GroupNameVal = dtChild.Rows[i]["GROUPNAME"].ToString();
                                Config.g_frmProp.IPaddress = dtChild.Rows[i]["IPADDRESSES"].ToString();
                                Config.g_frmProp.ConnectionStat = dtChild.Rows[i]["LOGIN_DESCRIPTION"].ToString();
                            }
                        }
                    }
                    else
                    {
                        dtChild = objNode.GetOneSystem(strTag);
                        if ((dtChild != null))
                        {
                            for (i = 0; i <= dtChild.Rows.Count - 1; i++)
                            {
                                Config.g_frmProp.SystemAlias = dtChild.Rows[i]["ALIAS"].ToString();
                                Config.g_frmProp.SystemName = dtChild.Rows[i]["COMPUTER_NAME"].ToString();
                                Config.g_frmProp.SystemTag = dtChild.Rows[i]["COMPUTER_ID"].ToString();
                                Config.g_frmProp.GroupNameVal = dtChild.Rows[i]["GROUPNAME"].ToString();
                                Config.g_frmProp.IPaddress = dtChild.Rows[i]["IP_ADDRESS"].ToString();
                                Config.g_frmProp.ConnectionStat = dtChild.Rows[i]["CONNECTIONSTATUS"].ToString();
                            }
                        }
                    }
                    Config.g_frmProp.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                Config.g_frmProp = null;
            }
        }

        /// <summary>
        /// Static, so other forms can call it; it always works on Config.g_frmMain. It applies a
        /// trimmed new name to the focused list item or the selected tree node, then mirrors the
        /// change in the other view. If the ActiveControl is not one of the current tab's list or
        /// tree, nothing changes.
        /// </summary>
        public static void editItemName(string strName)
        {
            try
            {
                if (Config.g_frmMain.tabCW.SelectedIndex == 0)
                {
                    if (Config.g_frmMain.ActiveControl.Name == "lvwPC")
                    {
                        // A missing focused item or a name that is blank after trimming leaves
                        // everything unchanged.
                        if ((Config.g_frmMain.lvwPC.FocusedItem != null && strName.Trim() != ""))
                        {
                            Config.g_frmMain.lvwPC.FocusedItem.Text = strName.Trim();
                            // The matching tree node is found by tag, starting at the root node. A
                            // system item (3 or 4) is matched only against system nodes, and
                            // anything else only against group nodes.
                            if ((Config.g_frmMain.lvwPC.FocusedItem.ImageIndex == 3 | Config.g_frmMain.lvwPC.FocusedItem.ImageIndex == 4))
                            {
                                // tree
                                TreeSystemEdit(Config.g_frmMain.trePC.Nodes[0], strName.Trim(), Config.g_frmMain.lvwPC.FocusedItem.Tag.ToString());
                            }
                            else
                            {
                                // tree
                                TreeGroupEdit(Config.g_frmMain.trePC.Nodes[0], strName.Trim(), Config.g_frmMain.lvwPC.FocusedItem.Tag.ToString());
                            }
                        }
                    }
                    else if (Config.g_frmMain.ActiveControl.Name == "trePC")
                    {
                        // Renaming a group node has no blank check, so a name of only spaces
                        // leaves the node with empty text.
                        if ((Config.g_frmMain.trePC.SelectedNode.ImageIndex == 1 | Config.g_frmMain.trePC.SelectedNode.ImageIndex == 0))
                        {
                            Config.g_frmMain.trePC.SelectedNode.Text = strName.Trim();
                        }
                        else if ((Config.g_frmMain.trePC.SelectedNode.ImageIndex == 3 | Config.g_frmMain.trePC.SelectedNode.ImageIndex == 4) && strName.Trim() != "")
                        {
                            Config.g_frmMain.trePC.SelectedNode.Text = strName.Trim();
                            // SubItems[0] is the item's own text. Every item currently in lvwPC
                            // therefore gets the new name, not only one matching item.
                            foreach (ListViewItem item in Config.g_frmMain.lvwPC.Items)
                            {
                                if ((item.SubItems.Count > 0))
                                {
                                    item.SubItems[0].Text = strName.Trim();
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (Config.g_frmMain.ActiveControl.Name == "lvwUser")
                    {
                        // This is the same rule as on the computer tab: a blank or missing target
                        // leaves the user view unchanged.
                        if ((Config.g_frmMain.lvwUser.FocusedItem != null && strName.Trim() != ""))
                        {
                            Config.g_frmMain.lvwUser.FocusedItem.Text = strName.Trim();
                            if ((Config.g_frmMain.lvwUser.FocusedItem.ImageIndex == 3 | Config.g_frmMain.lvwUser.FocusedItem.ImageIndex == 4))
                            {
                                // tree
                                TreeSystemEdit(Config.g_frmMain.treUser.Nodes[0], strName.Trim(), Config.g_frmMain.lvwUser.FocusedItem.Tag.ToString());
                            }
                            else
                            {
                                // tree
                                TreeGroupEdit(Config.g_frmMain.treUser.Nodes[0], strName.Trim(), Config.g_frmMain.lvwUser.FocusedItem.Tag.ToString());
                            }
                        }
                    }
                    else if (Config.g_frmMain.ActiveControl.Name == "treUser")
                    {
                        // As on the computer tab, renaming a user-tab group node applies the
                        // trimmed name without a blank check.
                        if ((Config.g_frmMain.treUser.SelectedNode.ImageIndex == 1 | Config.g_frmMain.treUser.SelectedNode.ImageIndex == 0))
                        {
                            Config.g_frmMain.treUser.SelectedNode.Text = strName.Trim();
                        }
                        else if ((Config.g_frmMain.treUser.SelectedNode.ImageIndex == 3 | Config.g_frmMain.treUser.SelectedNode.ImageIndex == 4))
                        {
                            // A system node in the user tree keeps its name when the new name is
                            // blank. Otherwise the new text is copied to every item in lvwUser, as
                            // on the computer tab.
                            if ((strName.Trim() != ""))
                            {
                                Config.g_frmMain.treUser.SelectedNode.Text = strName.Trim();
                                foreach (ListViewItem item in Config.g_frmMain.lvwUser.Items)
                                {
                                    if ((item.SubItems.Count > 0))
                                    {
                                        item.SubItems[0].Text = strName.Trim();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Depth-first search that renames group nodes (ImageIndex 0 or 1) whose tag equals
        /// tagname. return only ends the current call, so the parent's loop goes on to the
        /// remaining siblings. A matched node's children are not searched, but other matching group
        /// nodes elsewhere are also renamed. An empty tag or name makes the call do nothing.
        /// </summary>
        private static void TreeGroupEdit(TreeNode curNode, string name, string tagname)
        {
            if (tagname != "")
            {
                if (name != "")
                {
                    try
                    {
                        // A node with a null Tag throws here. The exception is logged, and the
                        // rest of that node's subtree is skipped. The caller's loop carries on,
                        // because each recursive call catches its own errors.
                        if ((curNode.Tag.ToString() == tagname))
                        {
                            if (curNode.ImageIndex == 0 | curNode.ImageIndex == 1)
                            {
                                curNode.Text = name;
                                return;
                            }
                        }
                        // A node whose tag matches but which is not a group is still searched
                        // below.
                        foreach (TreeNode tn in curNode.Nodes)
                            TreeGroupEdit(tn, name, tagname);
                    }
                    catch (Exception ex)
                    {
                        clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                    }
                }
            }
        }
        /// <summary>
        /// Same search as TreeGroupEdit, but only nodes with ImageIndex 3 or 4 are renamed. The
        /// same rules hold for return, null tags and empty arguments.
        /// </summary>
        private static void TreeSystemEdit(TreeNode curNode, string name, string tagname)
        {
            if (tagname != "")
            {
                if (name != "")
                {
                    try
                    {
                        if ((curNode.Tag.ToString() == tagname))
                        {
                            if (curNode.ImageIndex == 3 | curNode.ImageIndex == 4)
                            {
                                curNode.Text = name;
                                return;
                            }
                        }
                        foreach (TreeNode tn in curNode.Nodes)
                            TreeSystemEdit(tn, name, tagname);
                    }
                    catch (Exception ex)
                    {
                        clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                    }
                }
            }
        }


        /// <summary>
        /// Behaves the same as mnuManageProperties_Click, including the refresh after the
        /// removed-item HRESULT.
        /// </summary>
        private void mnuProperties_Click(object sender, System.EventArgs e)
        {
            try
            {
                getProperties();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                if (Marshal.GetHRForException(ex) == -2147467262)
                {
                    MessageBox.Show("The group/computer you are trying to access is removed. Press OK to refresh the console.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    menuRefresh();
                }
                else
                {
                    MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Opens the move dialog with its caption and heading set for the current tab. menuRefresh
        /// runs after the dialog closes, whatever the user chose, so the views show any moves.
        /// Config.g_frmMoveComp is cleared afterwards.
        /// </summary>
        private void mnuMoveComputersUsers_Click(object sender, System.EventArgs e)
        {
            try
            {
                Config.g_frmMoveComp = new frmMoveComputers();
                Config.g_frmMoveComp.Text = mnuMoveComputersUsers.Text;
                if ((tabCW.SelectedIndex == 0))
                {
                    Config.g_frmMoveComp.lblApp.Text = "Move Computers to alternate group";
                    Config.g_frmMoveComp.lblSource.Text = "Source";
                }
                else
                {
                    Config.g_frmMoveComp.lblApp.Text = "Move Users to alternate group";
                    Config.g_frmMoveComp.lblSource.Text = "Source";
                }
                Config.g_frmMoveComp.ShowDialog();
                menuRefresh();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                Config.g_frmMoveComp = null;
            }
        }
        private void mnuGSI_Click(object sender, System.EventArgs e)
        {
            try
            {
                sendCommanddataGSI();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // Unlike the other handlers, the message box here shows the HRESULT in front of
                // the message.
                MessageBox.Show(Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Sends a data request for a single system. The tag and tab index are passed to
        /// socketConsole.getGSIData, and the result is sent on Config.g_sktConsole. Only items with
        /// ImageIndex 3 or 4 are sent; groups and other images are ignored. On tab 0 only lvwPC and
        /// trePC count, and on any other tab only lvwUser and treUser.
        /// </summary>
        private void sendCommanddataGSI()
        {
            try
            {
                if (tabCW.SelectedIndex == 0)
                {
                    if (ActiveControl.Name == "lvwPC")
                    {
                        if ((lvwPC.FocusedItem != null))
                        {
                            // In list views a focused item must exist, and multiple selection is
                            // reduced before the tag is read.
                            AvoidListMultipleSelection();
                            if ((lvwPC.FocusedItem.ImageIndex == 3 | lvwPC.FocusedItem.ImageIndex == 4))
                            {
                                socketConsole.Send(Config.g_sktConsole, socketConsole.getGSIData(lvwPC.FocusedItem.Tag.ToString(), tabCW.SelectedIndex));
                            }
                        }
                    }
                    else if (ActiveControl.Name == "trePC")
                    {
                        if ((trePC.SelectedNode.ImageIndex == 3 | trePC.SelectedNode.ImageIndex == 4))
                        {
                            socketConsole.Send(Config.g_sktConsole, socketConsole.getGSIData(trePC.SelectedNode.Tag.ToString(), tabCW.SelectedIndex));
                        }
                    }
                }
                else if (ActiveControl.Name == "lvwUser")
                {
                    if ((lvwUser.FocusedItem != null))
                    {
                        AvoidListMultipleSelection();
                        if ((lvwUser.FocusedItem.ImageIndex == 3 | lvwUser.FocusedItem.ImageIndex == 4))
                        {
                            socketConsole.Send(Config.g_sktConsole, socketConsole.getGSIData(lvwUser.FocusedItem.Tag.ToString(), tabCW.SelectedIndex));
                        }
                    }
                }
                else if (ActiveControl.Name == "treUser")
                {
                    if ((treUser.SelectedNode.ImageIndex == 3 | treUser.SelectedNode.ImageIndex == 4))
                    {
                        socketConsole.Send(Config.g_sktConsole, socketConsole.getGSIData(treUser.SelectedNode.Tag.ToString(), tabCW.SelectedIndex));
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }


        /// <summary>
        /// Runs a four-step wizard: frmRemoteFirst, frmInstSecond, frmInstThird, frmInstLast. The
        /// shared server and password values are cleared first so nothing is left from an earlier
        /// run. Each form is created only when its Config field is null, so going back shows the
        /// same instance. After a modal close, a WinForms form is hidden rather than disposed, so
        /// values typed earlier stay in it.
        /// </summary>
        public void getRemoteInstall()
        {
            try
            {
                Config.g_strServer = "";
                Config.g_strPass = "";
                Config.g_strOldClientPass = "";
                do
                {
                    if (Config.g_frmFirst == null)
                    {
                        Config.g_frmFirst = new frmRemoteFirst();
                    }
                    // Anything other than OK on the first form ends the wizard at once through the
                    // else branch.
                    if (Config.g_frmFirst.ShowDialog() == DialogResult.OK)
                    {
                        while (true)
                        {
                            if (Config.g_frmSecond == null)
                            {
                                Config.g_frmSecond = new frmInstSecond();
                            }

                            if (Config.g_frmSecond.ShowDialog() == DialogResult.OK)
                            {
                                while (true)
                                {
                                    if (Config.g_frmThird == null)
                                    {
                                        Config.g_frmThird = new frmInstThird();

                                    }
                                    if (Config.g_frmThird.ShowDialog() == DialogResult.OK)
                                    {
                                        if (Config.g_frmLast == null)
                                        {
                                            Config.g_frmLast = new frmInstLast();
                                        }
                                        // The last form returning Retry shows the third form
                                        // again. OK or any other result leaves the innermost loop.
                                        if (Config.g_frmLast.ShowDialog() != DialogResult.OK && Config.g_frmThird != null && Config.g_frmLast.DialogResult == DialogResult.Retry)
                                        {
                                            continue;
                                        }
                                    }
                                    break;
                                }
                                // The third form returning Retry goes back to the second form. For
                                // example: third Retry, then break, then continue, and the second
                                // form is shown again.
                                if (Config.g_frmSecond != null && Config.g_frmThird.DialogResult == DialogResult.Retry)
                                    continue;
                            }
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                } while (Config.g_frmSecond != null && Config.g_frmSecond.DialogResult == DialogResult.Retry);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                // All wizard forms are released whether the wizard finished, was cancelled or
                // failed. The next run then starts with new forms.
                if (Config.g_frmFirst != null)
                {
                    Config.g_frmFirst.Close();
                    Config.g_frmFirst = null;
                }
                if (Config.g_frmSecond != null)
                {

                    Config.g_frmSecond = null;
                }
                if (Config.g_frmThird != null)
                {
                    Config.g_frmThird.Close();
                    Config.g_frmThird = null;
                }
                if (Config.g_frmLast != null)
                {
                    Config.g_frmLast.Close();
                    Config.g_frmLast = null;
                }
            }
        }
        /// <summary>
        /// Exceptions from getRemoteInstall are normally handled inside it, so this outer handler
        /// is a second layer that also shows the message.
        /// </summary>
        private void InstallClientRemotelytoolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                getRemoteInstall();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show( ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A new About form is made each time and shown modally, and Config.g_frmAbt is cleared
        /// when it closes.
        /// </summary>
        private void mnuHelpAbout_Click(object sender, System.EventArgs e)
        {
            try
            {
                Config.g_frmAbt = new frmAbout();
                Config.g_frmAbt.ShowDialog();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Config.g_frmAbt = null;
            }
        }


        #endregion
    }
}
