/*
 * Builds the console add-in's command surface for internet-control settings and answers its
 * clicks. InitializeAddin stores the host reference, then hands the host a side panel of menu
 * items from CreatePanel and a toolbar from CreateToolStrip through AddCommandsInfo. The host
 * pushes the current tree selection and operator details into static fields through FromConsole,
 * and the click handlers read those fields at click time to decide whether a group or a single
 * system is targeted. Handlers then open a modal settings dialog or write through schSettings, and
 * report back through SendMessageToConsole and SendLogToConsole. Category-filter licence state
 * comes from decrypted stored-procedure results and lives in Config.g_blnCategoryFilterLicense.
 */
using System;
using System.Reflection;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using BelreRix;

namespace VeldeRel
{
    /// <summary>
    /// Implements the host's add-in interface. Selection context and the host reference are static,
    /// so the static helpers and every instance see the same values. Menu items whose checks,
    /// images, colour or enabled state change after the panel is built are kept as instance fields.
    /// Logging and console messages go through objInterfaceApplication, so InitializeAddin has to
    /// run before any handler, and before any error path that logs.
    /// </summary>
    public class BCAddin : BelreRix.InterfaceAddinNew
    {
        #region Fields (61)

        #region 60 Public Fields (61)

        /// <summary>
        /// Host reference assigned in InitializeAddin. SendMessageToConsole and SendLogToConsole
        /// call straight through it, so any log or message sent before it is set throws a
        /// NullReferenceException. That includes the logging inside catch blocks.
        /// </summary>
        public static BelreRix.InterfaceApplication objInterfaceApplication;
        /// <summary>
        /// Handlers read this only when a system is selected (image index 3 or 4). Group type 0
        /// becomes object type 1, group type 1 becomes object type 2, and any other value leaves
        /// object type 0.
        /// </summary>
        public static int intConsoleGroupType;
        /// <summary>
        /// Group id that internetON, ClearrInternetSettings, setInternetSettings, the URL filter
        /// dialog and the client settings dialog use for a group-level selection.
        /// </summary>
        public static int intConsoleGroupId;
        /// <summary>
        /// Used as the target id when a system is selected. mnuInternet_Click,
        /// mnuInternetScheduler_Click, mnuTimer_Click and mnuQuota_Click also pass it as the group
        /// id when a group is selected.
        /// </summary>
        public static int intConsoleObjectId;
        /// <summary>
        /// Image index of the selected tree node, which drives every branch in the handlers. Values
        /// 0, 1 and 2 take the group path and 3 and 4 take the system path. setInternetSettings
        /// accepts only 0 and 1. Any other value makes internetON and sendCommanddataGSI do
        /// nothing.
        /// </summary>
        public static int intConsoleImageIndex;
        /// <summary>
        /// Display name of the selection. It appears in log lines, in the confirmation prompts and
        /// in the group-name box of the URL filter dialog, and it is passed into getScheduleData.
        /// </summary>
        public static String strConsoleObjectName;
        /// <summary>
        /// When a system is selected, the scheduler, timer, quota and Internet handlers pass this
        /// as the group id to SetONOFFMenuItems.
        /// </summary>
        public static int intConsoleParentId;
        public static String strConsoleParentName;
        public static TreeView trePCTreeView;
        public static TreeView treUserTreeView;
        /// <summary>
        /// Operator id and role copied from FromConsole. Of the four permission strings the host
        /// passes in, only the first is kept, in strBCPermissions.
        /// </summary>
        public static Int32 intBCOperatorId;
        public static Int32 intBCOperatorRole;
        public static String strBCPermissions;
        #endregion 60 Public Fields

        #region 1 Private Fields (7)

        Thread objThread;
        /// <summary>
        /// InitializeAddin sets this to "1" and passes it to AddCommandsInfo along with the panel
        /// and the toolbar.
        /// </summary>
        private string strFlowPanelTag = "";
        /// <summary>
        /// Static and shared by getContentFilterDaysLeft, getDaysLeft and RegistrationCheck. Each
        /// of them assigns a new ExecuteQueries here before querying and sets the field back to
        /// null in its finally block.
        /// </summary>
        static EvnoLor.ExecuteQueries objDB = null;
        /// <summary>
        /// Reads schedule, internet and quota status, and writes internet on/off, child propagation
        /// and clearing. The instance lives as long as this add-in object.
        /// </summary>
        schSettings objSHset = new schSettings();
        /// <summary>
        /// Separate static query object, used by ContentFilterSubscriptionExist alone, which
        /// creates it and nulls it the same way.
        /// </summary>
        static EvnoLor.ExecuteQueries objDb = null;

        /// <summary>
        /// These items are fields because their state changes after CreatePanel adds them to the
        /// strip. The other menu items are locals in CreatePanel and are never touched again.
        /// </summary>
        private ToolStripMenuItem mnuInternet = new ToolStripMenuItem();
        private ToolStripMenuItem mnuInternetScheduler = new ToolStripMenuItem();
        private ToolStripMenuItem mnuTimer = new ToolStripMenuItem();
        private ToolStripMenuItem mnuQuota = new ToolStripMenuItem();
        private ToolStripMenuItem mnuClearInternetSettings = new ToolStripMenuItem();
        private ToolStripMenuItem mnuON = new ToolStripMenuItem();
        private ToolStripMenuItem mnuOFF = new ToolStripMenuItem();
        private ToolStripMenuItem mnuCategoryFilter = new ToolStripMenuItem();
        private ToolStripMenuItem mnuHTTPS = new ToolStripMenuItem();

        #endregion 1 Private Fields

        #endregion Fields

        #region Methods (78)

        #region 58 Public Methods (58)

        /// <summary>
        /// Copies the host's selection and operator context into the static fields, then refreshes
        /// Config.g_strServer from the registry. Handlers read these statics only when clicked, so
        /// they act on the last selection pushed here. The BR, AP and PM permission arguments are
        /// accepted but not stored.
        /// </summary>
        public void FromConsole(int intGroupType, int intGroupId, int intObjectId, int intImageIndex, String strObjectName, int intParentId, String strParentName, TreeView trePCView, TreeView treUserView, Int32 intOperatorID, Int32 intOperatorRole,String strBCOperatorPermissions,String strBROperatorPermissions,String strAPOperatorPermissions,String strPMOperatorPermissions)
        {
            // A failure here is logged and not rethrown. Any fields assigned before the failing
            // statement keep their new values, including the server name read from the registry at
            // the end.
            try
            {
                intConsoleGroupType = intGroupType;
                intConsoleGroupId = intGroupId;
                intConsoleObjectId = intObjectId;
                intConsoleImageIndex = intImageIndex;
                strConsoleObjectName = strObjectName;
                intConsoleParentId = intParentId;
                strConsoleParentName = strParentName;
                trePCTreeView = trePCView;
                treUserTreeView = treUserView;
                intBCOperatorId = intOperatorID; 
                intBCOperatorRole = intOperatorRole;
                strBCPermissions = strBCOperatorPermissions;
                //Global Config Settings
                Config.g_strServer = registry.serverName;
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
        }
        
        /// <summary>
        /// Stores the host's culture in Config for other code to use. Any exception is logged and
        /// swallowed.
        /// </summary>
        public void LocalCultureInfo(System.Globalization.CultureInfo g_LocalCulture)
        {
            try
            {
                Config.g_cLOCALCULTURE = g_LocalCulture;
            }
            catch (Exception exp) 
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Reacts to two host signals, compared after trimming. "CFL" turns the category-filter
        /// licence flag on and colours the menu item black. "CFE" turns it off and greys the item.
        /// Any other text changes nothing. A null string throws on Trim, and that is logged.
        /// </summary>
        public void ConsoleData(String strData)
        {
            try
            {
                if (strData.Trim() == "CFL")
                {
                    Config.g_blnCategoryFilterLicense = true;
                    mnuCategoryFilter.ForeColor = System.Drawing.Color.Black;
                }
                else if (strData.Trim() == "CFE")
                {
                    Config.g_blnCategoryFilterLicense = false;
                    mnuCategoryFilter.ForeColor = System.Drawing.Color.DarkGray;
                }
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Greys the Category Filtering item without touching Config.g_blnCategoryFilterLicense.
        /// The next click on the item re-reads the licence from the database anyway, so the colour
        /// can change back.
        /// </summary>
        public void DisableCategoryFilterMenu()
        {
            try
            {
                mnuCategoryFilter.ForeColor = System.Drawing.Color.DarkGray;
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Writes the internet on/off status for the current selection, then pushes schedule data
        /// to the console and logs the change. Example: OnOff false, image index 4 and group type 1
        /// give status 0 and object type 2. That leads to InternetOnOff(objectId, 0, 2) and then
        /// getScheduleData("0", objectId, 1, 2, name, 0).
        /// </summary>
        private void internetON(Boolean OnOff)
        {
            int intObjectType = 0;
            int intstatus = 0;
            if (OnOff)
                intstatus = 1;
            else
                intstatus = 0;

            try
            {
                // The object type is derived only for a system selection. A group selection keeps
                // type 0, and that 0 is what the group branch below passes on.
                if ((intConsoleImageIndex == 3) || (intConsoleImageIndex == 4))
                {
                    if (intConsoleGroupType == 0)
                        intObjectType = 1;
                    else if (intConsoleGroupType == 1)
                        intObjectType = 2;
                }
                else
                    intObjectType = 0;

                // A group selection writes by intConsoleGroupId and sends the id as the group
                // argument with "0" as the system argument. The system branch below swaps the two.
                if ((intConsoleImageIndex == 0) || (intConsoleImageIndex == 1) || (intConsoleImageIndex == 2))
                {
                    // The schedule data for the console is built only after the new status has
                    // been written.
                    objSHset.InternetOnOff(Convert.ToInt32(intConsoleGroupId), intstatus, intObjectType);
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(Convert.ToString(intConsoleGroupId), "0", intConsoleGroupType, intObjectType, strConsoleObjectName, 0));
                    if (intstatus == 1)
                        BCAddin.SendLogToConsole("UTY: Internet on for group: " + strConsoleObjectName, 1, true);
                    else
                        BCAddin.SendLogToConsole("UTY: Internet off for group: " + strConsoleObjectName, 1, true);
                }
                else if ((intConsoleImageIndex == 3) || (intConsoleImageIndex == 4))
                {
                    objSHset.InternetOnOff(Convert.ToInt32(intConsoleObjectId), intstatus, intObjectType);
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData("0", Convert.ToString(intConsoleObjectId), intConsoleGroupType, intObjectType, strConsoleObjectName, 0));
                    if (intstatus == 1)
                        BCAddin.SendLogToConsole("UTY: Internet on for system: " + strConsoleObjectName, 1, true);
                    else
                        BCAddin.SendLogToConsole("UTY: Internet off for system: " + strConsoleObjectName, 1, true);
                }
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                // Rethrown after logging, so mnuON_Click or mnuOFF_Click logs the same exception a
                // second time and then rethrows it as well.
                throw exp;
            }
        }

        /// <summary>
        /// Sends GSI data for the selected system to the console. A group selection, image index 0
        /// to 2, sends nothing.
        /// </summary>
        private void sendCommanddataGSI()
        {
            try
            {
                if ((intConsoleImageIndex == 3) || (intConsoleImageIndex == 4))
                {
                    BCAddin.SendMessageToConsole(BCDataProcess.getGSIData(Convert.ToString(intConsoleObjectId)));
                }
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
        }

        /// <summary>
        /// Builds the toolbar the host shows next to the panel. It has nine image-only buttons with
        /// separators between them. Each button reuses the click handler and image index of the
        /// matching panel menu item, so both routes open the same dialog. If building fails, the
        /// error is logged and the strip built so far is returned, or null if the failure came
        /// before the strip was created.
        /// </summary>
        public ToolStrip CreateToolStrip()
        {
            frmMain obfrmMain;
            ToolStrip objCWToolStrip = null;
            ToolStripButton btnSet;

            try
            {
                // A form instance is created only to borrow its ImageList1 for the button images.
                obfrmMain = new frmMain();

                objCWToolStrip = new ToolStrip();
                objCWToolStrip.Name = "tlsBC";
                // Tag "1" matches the tag InitializeAddin passes to AddCommandsInfo.
                objCWToolStrip.Tag = "1";
                //Internet Scheduler
                btnSet = new ToolStripButton();
                btnSet.ToolTipText = "Internet Scheduler";
                btnSet.Name = "tlsbtnInternetScheduler";
                // Index 7 is the same image as the panel's Internet Scheduler item.
                btnSet.Image = obfrmMain.ImageList1.Images[7];
                btnSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnSet.Click += new EventHandler(this.mnuInternetScheduler_Click);
                objCWToolStrip.Items.Add(btnSet);
                objCWToolStrip.Items.Add(new ToolStripSeparator());
                //Timer
                btnSet = new ToolStripButton();
                btnSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnSet.Image = obfrmMain.ImageList1.Images[5];
                btnSet.ToolTipText = "Timer";
                btnSet.Name = "tlsbtnTimer";
                btnSet.Click += new EventHandler(this.mnuTimer_Click);
                objCWToolStrip.Items.Add(btnSet);
                objCWToolStrip.Items.Add(new ToolStripSeparator());
                //URL Filter
                btnSet = new ToolStripButton();
                btnSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnSet.Image = obfrmMain.ImageList1.Images[8];
                btnSet.ToolTipText = "URL Filter";
                btnSet.Name = "tlsURLFilter";
                btnSet.Click += new EventHandler(this.mnuURLFilter_Click);
                objCWToolStrip.Items.Add(btnSet);
                objCWToolStrip.Items.Add(new ToolStripSeparator());
                //Download Filter
                btnSet = new ToolStripButton();
                btnSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnSet.Image = obfrmMain.ImageList1.Images[18];
                btnSet.ToolTipText = "Download Filter";
                btnSet.Name = "tlsDownloadFilter";
                btnSet.Click += new EventHandler(this.mnuDownloadFilter_Click);
                objCWToolStrip.Items.Add(btnSet);
                objCWToolStrip.Items.Add(new ToolStripSeparator());
                
                //Bypass Application
                btnSet = new ToolStripButton();
                btnSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnSet.Image = obfrmMain.ImageList1.Images[17];
                btnSet.ToolTipText = "Bypass Application";
                btnSet.Name = "tlsbtnBypassApplication";
                btnSet.Click += new EventHandler(this.mnuBypassApplication_Click);
                objCWToolStrip.Items.Add(btnSet);
                objCWToolStrip.Items.Add(new ToolStripSeparator());
                //App Blocker
                btnSet = new ToolStripButton();
                btnSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnSet.Image = obfrmMain.ImageList1.Images[0];
                btnSet.Name = "tlsbtnAppBlocker";
                btnSet.ToolTipText = "App Blocker";
                btnSet.Click += new EventHandler(this.mnuAppBlocker_Click); ;
                objCWToolStrip.Items.Add(btnSet);
                objCWToolStrip.Items.Add(new ToolStripSeparator());
                //App Blocker scheduler
                btnSet = new ToolStripButton();
                btnSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnSet.Image = obfrmMain.ImageList1.Images[1];
                btnSet.Name = "tlsbtnAppBlockerScheduler";
                btnSet.ToolTipText = "App Blocker Scheduler";
                btnSet.Click += new EventHandler(this.mnuAppBlockerScheduler_Click); ;
                objCWToolStrip.Items.Add(btnSet);
                objCWToolStrip.Items.Add(new ToolStripSeparator());
                //Port Filter
                btnSet = new ToolStripButton();
                btnSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnSet.Image = obfrmMain.ImageList1.Images[11];
                btnSet.Name = "tlsbtnBlockPorts";
                btnSet.ToolTipText = "Block Ports";
                btnSet.Click += new EventHandler(this.mnuBlockPorts_Click); ;
                objCWToolStrip.Items.Add(btnSet);
                objCWToolStrip.Items.Add(new ToolStripSeparator());
                //Copy Group Settings
                btnSet = new ToolStripButton();
                btnSet.DisplayStyle = ToolStripItemDisplayStyle.Image;
                btnSet.Image = obfrmMain.ImageList1.Images[4];
                btnSet.Name = "tlsbtnCopyGroupSettings";
                btnSet.ToolTipText = "Copy Group Settings";
                btnSet.Click += new EventHandler(this.mnuCopyGroupSettings_Click); ;
                objCWToolStrip.Items.Add(btnSet);

                //Set padding to situate icon towards center
                objCWToolStrip.Padding = new Padding(70, 0, 0, 0); 

                //ToolStrip backcolor
                objCWToolStrip.BackColor = SystemColors.ControlLightLight;
               
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
            // Returned outside the try, so the caller receives a strip even when only some buttons
            // were added.
            return objCWToolStrip;
        }
        
        /// <summary>
        /// Reads the remaining content-filter days from CF_REGISTRATION_GET_DETAILS, which takes no
        /// parameters. Only the first row's DAYS_MORE is used, decrypted and converted to an int.
        /// No rows, a null table, a failed decryption or non-numeric text all give 0, and failures
        /// are logged. CreatePanel and mnuCategoryFilter_Click treat a result above 0, together
        /// with an active flag of "1", as a valid licence.
        /// </summary>
        public static Int32 getContentFilterDaysLeft()
        {
            Int32 intValue = 0;
            DataTable dtbl = new DataTable();
            obviTor objobviTor = null;
            bcCrypto objCrypto = null;
            try
            {

                objDB = new EvnoLor.ExecuteQueries();
                objCrypto = new bcCrypto();
                objobviTor = new obviTor();
                // The call may return null, so the row check guards both null and empty results.
                dtbl = objDB.SearchStoredProcedureDataTable("CF_REGISTRATION_GET_DETAILS", objobviTor);
                if (dtbl != null && dtbl.Rows.Count > 0)
                {
                    intValue = Convert.ToInt32(objCrypto.DecryptString(dtbl.Rows[0]["DAYS_MORE"].ToString()));
                }
            }

            catch (Exception exp)
            {

                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
            finally
            {
                // The shared static query object is cleared even when the query failed.
                objDB = null;
                objobviTor = null;
                objCrypto = null;
            }

            return intValue;
        }
        /*********** Create Panel *****************/
        /// <summary>
        /// Method for creating a panel and returning it to the core process
        /// </summary>
        /// <returns>Flow panel</returns>
        public FlowLayoutPanel CreatePanel()
        {
            // The form instance only provides ImageList1, so that the ImageIndex values below
            // resolve.
            frmMain objMain = new frmMain();

            // The licence is settled before the menu is built so the Category Filtering colour
            // matches it. Example: 12 days left with an active flag of "1" gives true and black.
            // 12 days with a flag of "0", or 0 days with any flag, gives false and dark grey.
            if (getContentFilterDaysLeft() > 0 && registry.GetCFActive() == "1")
            {
                Config.g_blnCategoryFilterLicense = true;
            }
            else
            {
                Config.g_blnCategoryFilterLicense = false;
            }


            // Vertical stack layout puts the items one under another, and overflow moves items
            // that do not fit into an overflow drop-down.
            MenuStrip objstrpFunctionBC = new MenuStrip();
            objstrpFunctionBC.Name = "mnuItemStripBC";
            objstrpFunctionBC.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            objstrpFunctionBC.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            objstrpFunctionBC.BackColor = System.Drawing.Color.Transparent;
            // Every ImageIndex below refers to this list. Without it the indexes would show no
            // image.
            objstrpFunctionBC.ImageList = objMain.ImageList1;

            // Create and image/text menu item.
            mnuInternet.Text = "Internet";
            mnuInternet.Name = "mnuInternet";
            mnuInternet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Image 6 is the Internet item's default. SetONOFFMenuItems switches it to 20 when the
            // status is on.
            mnuInternet.ImageIndex = 6;
            mnuInternet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft; ;
            mnuInternet.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuInternet.Click += new EventHandler(this.mnuInternet_Click);
            objstrpFunctionBC.Items.Add(mnuInternet);

            // mnuInternet is a field, so calling CreatePanel again on the same instance finds ON
            // and OFF already present, and this check keeps them from being added twice.
            if (mnuInternet.DropDownItems.Count < 1)
            {
                //Create ON menu
                mnuON.Text = "ON";
                mnuON.Name = "mnuON";
                mnuON.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuON.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mnuON.Click += new EventHandler(this.mnuON_Click);
                mnuInternet.DropDownItems.Add(mnuON);

                //Create OFF menu

                mnuOFF.Text = "OFF";
                mnuOFF.Name = "mnuOFF";
                mnuOFF.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                mnuOFF.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mnuOFF.Click += new EventHandler(this.mnuOFF_Click);
                mnuInternet.DropDownItems.Add(mnuOFF);
            }

            // A field because mnuSet_Click toggles its Enabled state and SetONOFFMenuItems changes
            // its image.
            mnuInternetScheduler.Text = "Internet Scheduler";
            mnuInternetScheduler.Name = "mnuInternetScheduler";
            mnuInternetScheduler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuInternetScheduler.ImageIndex = 7;
            mnuInternetScheduler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuInternetScheduler.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuInternetScheduler.Click += new EventHandler(this.mnuInternetScheduler_Click);
            objstrpFunctionBC.Items.Add(mnuInternetScheduler);

            mnuTimer.Text = "Timer";
            mnuTimer.Name = "mnuTimer";
            mnuTimer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuTimer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuTimer.ImageIndex = 5;
            mnuTimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuTimer.Click += new EventHandler(this.mnuTimer_Click);
            objstrpFunctionBC.Items.Add(mnuTimer);

            mnuQuota.Text = "Internet Quota Limit";
            mnuQuota.Name = "mnuQuota";
            mnuQuota.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuQuota.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Image 25 is the quota item's default. SetONOFFMenuItems switches it to 20 when quota
            // status is 1.
            mnuQuota.ImageIndex = 25;
            mnuQuota.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuQuota.Click += new EventHandler(this.mnuQuota_Click);
            objstrpFunctionBC.Items.Add(mnuQuota);

            //Add a separator
            objstrpFunctionBC.Items.Add(new ToolStripSeparator());

            // Items created as locals like this one are never changed after the panel is built,
            // unlike the field-backed items above.
            ToolStripMenuItem mnuURLFilter = new ToolStripMenuItem();
            mnuURLFilter.Text = "URL Filter";
            mnuURLFilter.Name = "mnuURLFilter";
            mnuURLFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuURLFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuURLFilter.ImageIndex = 8;
            mnuURLFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuURLFilter.Click += new EventHandler(this.mnuURLFilter_Click);
            objstrpFunctionBC.Items.Add(mnuURLFilter);

            ToolStripMenuItem mnuSafeSearch = new ToolStripMenuItem();
            mnuSafeSearch.Text = "Safe Search";
            mnuSafeSearch.Name = "mnuSafeSearch";
            mnuSafeSearch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuSafeSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // Uses the same image index, 8, as the URL Filter item.
            mnuSafeSearch.ImageIndex = 8;
            mnuSafeSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuSafeSearch.Click += new EventHandler(this.mnuSafeSearch_Click);
            objstrpFunctionBC.Items.Add(mnuSafeSearch);

            mnuCategoryFilter.Text = "Category Filtering";
            mnuCategoryFilter.Name = "mnuCategoryFilter";
            mnuCategoryFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuCategoryFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuCategoryFilter.ImageIndex = 26;
            // Colour only. The click handler re-checks the licence itself, so a grey item can
            // still be clicked and will show a dialog.
            if (Config.g_blnCategoryFilterLicense == true)
                mnuCategoryFilter.ForeColor = System.Drawing.Color.Black;
            else
                mnuCategoryFilter.ForeColor = System.Drawing.Color.DarkGray;

            mnuCategoryFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuCategoryFilter.Click += new EventHandler(this.mnuCategoryFilter_Click);
            objstrpFunctionBC.Items.Add(mnuCategoryFilter);

            mnuHTTPS.Text = "HTTPS Settings";
            mnuHTTPS.Name = "mnuHTTPS";
            mnuHTTPS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuHTTPS.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuHTTPS.ImageIndex = 28;
            mnuHTTPS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuHTTPS.Click += new EventHandler(this.mnuHTTPS_Click);
            objstrpFunctionBC.Items.Add(mnuHTTPS);
            

            objstrpFunctionBC.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem mnuDownloadFilter = new ToolStripMenuItem();
            mnuDownloadFilter.Text = "Download Filter";
            mnuDownloadFilter.Name = "mnuDownloadFilter";
            mnuDownloadFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuDownloadFilter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuDownloadFilter.ImageIndex = 18;
            mnuDownloadFilter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuDownloadFilter.Click += new EventHandler(this.mnuDownloadFilter_Click);
            objstrpFunctionBC.Items.Add(mnuDownloadFilter);

            ToolStripMenuItem mnuBypassApplication = new ToolStripMenuItem();
            mnuBypassApplication.Text = "Bypass Application";
            mnuBypassApplication.Name = "mnuBypassApplication";
            mnuBypassApplication.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuBypassApplication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuBypassApplication.ImageIndex = 17;
            mnuBypassApplication.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuBypassApplication.Click += new EventHandler(this.mnuBypassApplication_Click);
            objstrpFunctionBC.Items.Add(mnuBypassApplication);

            objstrpFunctionBC.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem mnuAlertMessage = new ToolStripMenuItem();
            mnuAlertMessage.Text = "Display Warning Message";
            mnuAlertMessage.Name = "mnuDisplayWarningMessage";
            mnuAlertMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuAlertMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuAlertMessage.ImageIndex = 13;
            mnuAlertMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuAlertMessage.Click += new EventHandler(this.mnuDisplayWarningMessage_Click);
            objstrpFunctionBC.Items.Add(mnuAlertMessage);

            objstrpFunctionBC.Items.Add(new ToolStripSeparator());

            //App Blocker
            ToolStripMenuItem mnuAppBlocker = new ToolStripMenuItem();
            mnuAppBlocker.Text = "App Blocker";
            mnuAppBlocker.Name = "mnuAppBlocker";
            mnuAppBlocker.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuAppBlocker.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuAppBlocker.ImageIndex = 0;
            mnuAppBlocker.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuAppBlocker.Click += new EventHandler(this.mnuAppBlocker_Click);
            objstrpFunctionBC.Items.Add(mnuAppBlocker);

            //App Blocker scheduler
            ToolStripMenuItem mnuAppBlockerScheduler = new ToolStripMenuItem();
            mnuAppBlockerScheduler.Text = "App Blocker Scheduler";
            mnuAppBlockerScheduler.Name = "mnuAppBlockerScheduler";
            mnuAppBlockerScheduler.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuAppBlockerScheduler.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuAppBlockerScheduler.ImageIndex = 1;
            mnuAppBlockerScheduler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuAppBlockerScheduler.Click += new EventHandler(this.mnuAppBlockerScheduler_Click);
            objstrpFunctionBC.Items.Add(mnuAppBlockerScheduler);

            objstrpFunctionBC.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem mnuBlockPorts = new ToolStripMenuItem();
            mnuBlockPorts.Text = "Port Filter";
            mnuBlockPorts.Name = "mnuBlockPorts";
            mnuBlockPorts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuBlockPorts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuBlockPorts.ImageIndex = 11;
            mnuBlockPorts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuBlockPorts.Click += new EventHandler(this.mnuBlockPorts_Click);
            objstrpFunctionBC.Items.Add(mnuBlockPorts);

            objstrpFunctionBC.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem mnuCopyGroupSettings = new ToolStripMenuItem();
            mnuCopyGroupSettings.Text = "Copy Group Settings";
            mnuCopyGroupSettings.Name = "mnuCopyGroupSettings";
            mnuCopyGroupSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuCopyGroupSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuCopyGroupSettings.ImageIndex = 4;
            mnuCopyGroupSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuCopyGroupSettings.Click += new EventHandler(this.mnuCopyGroupSettings_Click);
            objstrpFunctionBC.Items.Add(mnuCopyGroupSettings);

            objstrpFunctionBC.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem mnuApplyInternetSettings = new ToolStripMenuItem();
            mnuApplyInternetSettings.Text = "Apply Internet Settings to Clients";
            mnuApplyInternetSettings.Name = "mnuApplyInternetSettingsToClients";
            mnuApplyInternetSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuApplyInternetSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuApplyInternetSettings.ImageIndex = 2;
            mnuApplyInternetSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuApplyInternetSettings.Click += new EventHandler(this.mnuApplyInternetSettingsToClients_Click);
            objstrpFunctionBC.Items.Add(mnuApplyInternetSettings);

            mnuClearInternetSettings.Text = "Clear Internet Settings";
            mnuClearInternetSettings.Name = "mnuClearInternetSettings";
            mnuClearInternetSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuClearInternetSettings.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuClearInternetSettings.ImageIndex = 3;
            mnuClearInternetSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuClearInternetSettings.Click += new EventHandler(this.mnuClearInternetSettings_Click);
            objstrpFunctionBC.Items.Add(mnuClearInternetSettings);

            objstrpFunctionBC.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem mnuOffline = new ToolStripMenuItem();
            mnuOffline.Text = "BrowseControl Client Settings           ";
            mnuOffline.Name = "mnuOfflineSettings";
            mnuOffline.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuOffline.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuOffline.ImageIndex = 21;
            mnuOffline.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuOffline.Click += new EventHandler(this.mnuOfflineSettings_Click);
            objstrpFunctionBC.Items.Add(mnuOffline);

            objstrpFunctionBC.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem mnuMode = new ToolStripMenuItem();
            mnuMode.Text = "Mode";
            mnuMode.Name = "mnuMode";
            mnuMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuMode.ImageIndex = 19;
            mnuMode.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuMode.Click += new EventHandler(this.mnuMode_Click);
            objstrpFunctionBC.Items.Add(mnuMode);

            objstrpFunctionBC.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem mnuHelp = new ToolStripMenuItem();
            mnuHelp.Text = "Help                                                    ";
            mnuHelp.Name = "mnuHelp";
            mnuHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            mnuHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuHelp.ImageIndex = 9;
            mnuHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            mnuHelp.Click += new EventHandler(this.mnuHelp_Click);
            objstrpFunctionBC.Items.Add(mnuHelp);

            // Opens the ON/OFF drop-down to the left of the Internet item.
            mnuInternet.DropDownDirection = ToolStripDropDownDirection.Left;

            // Header row with three columns: the icon, the title menu, and an image. Size 218 by
            // 29 is fixed and 4 pixels of padding is kept on every side.
            System.Windows.Forms.TableLayoutPanel _tlpMaster = new System.Windows.Forms.TableLayoutPanel();
            _tlpMaster.Size = new System.Drawing.Size(218, 29);
            _tlpMaster.Name = "tpanelHeaderBC";
            _tlpMaster.BackgroundImage = VeldeRel.Properties.Resources.th4;
            _tlpMaster.Padding = new System.Windows.Forms.Padding(4);            
            _tlpMaster.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _tlpMaster.RowCount = 1;
            _tlpMaster.ColumnCount = 3;
            _tlpMaster.Margin = new System.Windows.Forms.Padding(0);
            _tlpMaster.BackColor = Color.Transparent;

            
            // The icon, the title menu and the image on the right are all wired to mnu_Click, so a
            // click anywhere in the header runs the registration check.
            System.Windows.Forms.PictureBox _picBC1 = new System.Windows.Forms.PictureBox();
            _picBC1.Name = "pboxIconnBC";
            _picBC1.Size = new Size(16, 16);
            _picBC1.SizeMode = PictureBoxSizeMode.CenterImage;
            _picBC1.BackColor = Color.Transparent;
            _picBC1.Image = VeldeRel.Properties.Resources.bc16_2;
            _picBC1.Click += new System.EventHandler(this.mnu_Click);
            _picBC1.Cursor = Cursors.Hand;
            _tlpMaster.Controls.Add(_picBC1, 0, 0); 

            // A separate menu strip with a single text item serves as the bold clickable title,
            // drawn with a custom renderer.
            MenuStrip _mnuBC = new MenuStrip();
            _mnuBC.Name = "mnuHeaderStripBC";            
            
            _mnuBC.Items.Add("BrowseControl");
            _mnuBC.Items[0].TextAlign = ContentAlignment.TopLeft;
            _mnuBC.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _mnuBC.BackColor = System.Drawing.Color.Transparent;
            _mnuBC.Cursor = Cursors.Hand;            
            _mnuBC.Renderer = new MyRendererBC();

            _tlpMaster.Controls.Add(_mnuBC, 1, 0);

            System.Windows.Forms.PictureBox _picBC = new System.Windows.Forms.PictureBox();
            _picBC.Name = "pboxUpDownBC";
            _picBC.BackColor = Color.Transparent;
            // Image 23 from the same list supplies the right-hand header image.
            _picBC.Image = objMain.ImageList1.Images[23];
            _picBC.Click += new System.EventHandler(this.mnu_Click);
            _tlpMaster.Controls.Add(_picBC, 2, 0);

            // The percentages add up to 100. With 218 pixels less 8 of padding, that gives about
            // 24 pixels for each side column and about 162 for the title.
            _tlpMaster.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.50F));
            _tlpMaster.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 77.00F));
            _tlpMaster.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 11.50F));
            
            // Holds the function menu under the header. AutoSize lets it grow with the items, and
            // its Paint handler draws the border.
            FlowLayoutPanel objBottomFlowPanel = new FlowLayoutPanel();
            objBottomFlowPanel.Name = "InnerFlowLayoutPanel1";
            objBottomFlowPanel.FlowDirection = FlowDirection.TopDown;
            objBottomFlowPanel.Controls.Add(objstrpFunctionBC);
            objBottomFlowPanel.AutoSize = true;
            objBottomFlowPanel.Margin = new System.Windows.Forms.Padding(0);
            objBottomFlowPanel.Paint += new PaintEventHandler(panel1_Paint);

            // Outer panel returned to the host, stacking the header above the menu from top to
            // bottom.
            FlowLayoutPanel objFlowPanel = new FlowLayoutPanel();
            objFlowPanel.Name = "flpBC";
            objFlowPanel.FlowDirection = FlowDirection.TopDown;
            objFlowPanel.Margin = new System.Windows.Forms.Padding(0);
            objFlowPanel.Controls.Add(_tlpMaster);
            
            objFlowPanel.Controls.Add(objBottomFlowPanel);
            // The menu stays under the header (a wrap put it beside, outside the console's slot).
            objFlowPanel.WrapContents = false;
            objFlowPanel.AutoSize = true;
            
            // The title strip's click handler is attached last, after the strip has been placed in
            // the header table.
            _mnuBC.Click += new System.EventHandler(this.mnu_Click);
            return objFlowPanel;

        }

        /***********Event Handler For HTTPS settings click *****************/

        /// <summary>
        /// Event Handler For HTTPS settings menu click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void mnuHTTPS_Click(object sender, System.EventArgs e)
        {
            // The form is created before the try, so an exception thrown by its constructor is not
            // logged here and goes to the caller.
            frmHTTPSSettings HTTPSSettingsForm = new frmHTTPSSettings();
            try
            {
                HTTPSSettingsForm.ShowDialog();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
        }
        
        public int getDaysLeft(int intSolution)
        {
            int daysLeft = 0;
            obviTor objobviTor;
            DataTable dtbl = new DataTable();
            bcCrypto objCrypto = null;
            try
            {
                objCrypto = new bcCrypto();
                objDB = new EvnoLor.ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                dtbl = objDB.SearchStoredProcedureDataTable("REGISTRATION_GET", objobviTor);
                if (dtbl != null)
                {
                    for (int cnt = 0; cnt < dtbl.Rows.Count; cnt++)
                    {
                        daysLeft = System.Convert.ToInt32(objCrypto.DecryptString(dtbl.Rows[cnt]["DAYS_MORE"].ToString()));
                    }
                }
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objobviTor = null;
                objCrypto = null;
            }
            return daysLeft;
        }
        
        /// <summary>
        /// Runs when the header is clicked. It tells the host "1", resolves this machine's name and
        /// first address, and reads the days left for solution 1. Then it decides whether to warn
        /// about expiry or about a missing server install. Every failure, including DNS errors and
        /// an empty address list, is logged and swallowed.
        /// </summary>
        private void mnu_Click(Object sender, System.EventArgs e)
        {
            int daysLeft = 0;
            frmExpireMessage objfrmExpireMessage;
            String strMachineName = "";
            String strIPString = "";
            System.Net.IPHostEntry iphost = null;
            System.Net.IPAddress ipaddress = null;

            try
            {
                // Sent before any check, so the host receives it even when the later steps fail.
                objInterfaceApplication.SendMessage("1");
                
                strMachineName = System.Net.Dns.GetHostName();
                iphost = System.Net.Dns.Resolve(strMachineName);
                // The first resolved address is the only one compared with the configured server
                // name.
                ipaddress = iphost.AddressList[0];

                strIPString = ipaddress.ToString();

                objfrmExpireMessage = new frmExpireMessage();
                // Read once before the branches, because both the local-server branch and the
                // registered branch compare it with 0.
                daysLeft = getDaysLeft(1);

                // The configured server counts as local when it matches the machine name or its
                // first IP, or when it is the text "LOOPBACK". Each comparison is trimmed and
                // upper-cased. Example: a configured "host1" matches a machine name of "HOST1 ". A
                // local server with 0 or fewer days shows the expiry dialog.
                if (registry.serverName.ToUpper().Trim() == strMachineName.ToUpper().Trim() || registry.serverName.ToUpper().Trim() == strIPString.ToUpper().Trim() || registry.serverName.ToUpper().Trim() == "LOOPBACK")
                {
                    if (daysLeft <= 0)
                        objfrmExpireMessage.ShowDialog();
                    
                }
                else if (RegistrationCheck(1) == 0)
                {

                    MessageBox.Show("Please install the BrowseControl Solution at the server side too, to operate on this console", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);

                }
                else
                {

                    if (daysLeft <= 0)
                        objfrmExpireMessage.ShowDialog();

                }
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);

            }
            finally
            {
                iphost = null;
                ipaddress = null;
                objfrmExpireMessage = null;

            }
        }

        /// <summary>
        /// Returns the scalar from REGISTRATION_GET_SOLUTION_EXIST, converted to Int32. A null
        /// scalar converts to 0. A failed call or a failed conversion is logged and also returns 0,
        /// so callers cannot tell an error apart from "not registered".
        /// </summary>
        public Int32 RegistrationCheck(int intSolution)
        {
            obviTor objobviTor;
            Int32 exists = 0;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                exists = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("REGISTRATION_GET_SOLUTION_EXIST", objobviTor));
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objobviTor = null;
            }
            return exists;
        }


        /// <summary>
        /// Opens the ON/OFF drop-down and syncs its checks with the stored state. Example: system
        /// 42 under parent 7 with group type 0 calls SetONOFFMenuItems(7, 42, 1). A group selection
        /// with object id 9 calls SetONOFFMenuItems(9, 0, 0).
        /// </summary>
        private void mnuInternet_Click(object sender, System.EventArgs e)
        {
            int intGroupId, intObjectId;
            int intObjectType = 0;
            try
            {
                if (mnuInternet.DropDownItems.Count < 1)
                {
                    mnuInternet.ShowDropDown();
                }
                else
                {
                    mnuInternet.ShowDropDown();
                }

                if ((intConsoleImageIndex == 3) || (intConsoleImageIndex == 4))
                {
                    if (intConsoleGroupType == 0)
                        intObjectType = 1;
                    else if (intConsoleGroupType == 1)
                        intObjectType = 2;
                    intGroupId = intConsoleParentId;
                    intObjectId = intConsoleObjectId;
                }
                else
                {
                    intObjectType = 0;
                    intGroupId = intConsoleObjectId;
                    intObjectId = 0;
                }

                if (intConsoleGroupType == 0)
                {
                    SetONOFFMenuItems(intGroupId, intObjectId, intObjectType);
                }
                else
                {
                    SetONOFFMenuItems(intGroupId, intObjectId, intObjectType);
                }
                // The drop-down is shown again after SetONOFFMenuItems has updated the checks and
                // images.
                mnuInternet.ShowDropDown();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                // Rethrown after logging, so the exception goes back into the WinForms click
                // dispatch.
                throw exp;
            }
        }

        /***********Event Handler For Offline settings click *****************/

        /// <summary>
        /// Evenet handler for offline settings menu click
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void mnuOfflineSettings_Click(Object sender, System.EventArgs e)
        {
            // The form receives the selected group id before it is shown modally.
            frmBCClientSettings objBCClientSettings;
            try
            {
                objBCClientSettings = new frmBCClientSettings();
                objBCClientSettings.intGroupId = intConsoleGroupId;
                objBCClientSettings.ShowDialog();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
            finally
            {
                objBCClientSettings = null;
            }

        }


        /***********Event Handler For Settings click *****************/

        private void mnuSet_Click(Object sender, System.EventArgs e)
        {
            // Disables the Internet Scheduler item while a system (image index 3 or 4) is selected
            // and enables it for anything else.
            try
            {
                if ((intConsoleImageIndex == 3) || (intConsoleImageIndex == 4))
                {
                    mnuInternetScheduler.Enabled = false;
                }
                else
                {
                    mnuInternetScheduler.Enabled = true;
                }
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
        }

        private void mnuMode_Click(Object sender, System.EventArgs e)
        {
            frmMode obfrmMode;
            try
            {
                obfrmMode = new frmMode();
                // Modal, so the handler blocks until the dialog closes. Errors are logged and then
                // rethrown.
                obfrmMode.ShowDialog();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
            finally
            {
                obfrmMode = null;
            }
        }

        private void mnuHelp_Click(Object sender, System.EventArgs e)
        {
            System.Diagnostics.Process obProcess;
            try
            {
                // The UTY entry is logged before the launch, so the click is recorded even if
                // starting the viewer fails.
                BCAddin.SendLogToConsole("UTY: Browse control help link clicked.", 1, true);
                obProcess = new System.Diagnostics.Process();
                // Shell execute lets the operating system choose the handler for the address
                // instead of running a program directly.
                obProcess.StartInfo.UseShellExecute = true;
                obProcess.StartInfo.FileName = "http://userguide.example/downloads/BrowseControlUserGuide.pdf";
                // Mono's shell-execute starts no opener for an address: the desktop's opener is named.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    obProcess.StartInfo.Arguments = obProcess.StartInfo.FileName;
                    obProcess.StartInfo.FileName = "xdg-open";
                }
                obProcess.Start();
            }
            catch (Exception exp)
            {
                // This log line carries the HRESULT, a fixed file label and the message, without
                // the stack trace the other handlers include.
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": BCUserGuide.pdf - " + exp.Message, 0, true);
            }
            finally
            {
                obProcess = null;
            }
        }

        /// <summary>
        /// Opens the scheduler modally, then refreshes the Internet-related menu checks and images
        /// for the selection. The ids are worked out before the dialog opens, and are not passed to
        /// it.
        /// </summary>
        private void mnuInternetScheduler_Click(Object sender, System.EventArgs e)
        {
            frmScheduler obfrmScheduler;
            int intGroupId, intObjectId;
            int intObjectType = 0;
            try
            {
                if ((intConsoleImageIndex == 3) || (intConsoleImageIndex == 4))
                {
                    if (intConsoleGroupType == 0)
                        intObjectType = 1;
                    else if (intConsoleGroupType == 1)
                        intObjectType = 2;

                    intGroupId = intConsoleParentId;
                    intObjectId = intConsoleObjectId;
                }
                else
                {
                    intObjectType = 0;
                    intGroupId = intConsoleObjectId;
                    intObjectId = 0;
                }

                obfrmScheduler = new frmScheduler();
                obfrmScheduler.ShowDialog();
                // Runs only after the dialog closes, so any schedule saved there is reflected in
                // the menu images.
                SetONOFFMenuItems(intGroupId, intObjectId, intObjectType);
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
            finally
            {
                obfrmScheduler = null;
            }
        }


        /// <summary>
        /// Method to set on/off menu items as per the groupid is selected
        /// </summary>
        /// <param name="intGroupid">Groupid</param>
        public void SetONOFFMenuItems(int intGroupid, int intObjectid, int intObjectType)
        {
            // Shows which mode is active for a target. getSchedule returns 0 for no change, 1 for
            // manual on/off and quota, 2 for the scheduler, and 3 or 4 for the timer. Image 20
            // goes on the one active item, and the others are reset to 6, 7, 5 and 25. Any other
            // schedule value leaves the menu untouched.
            int intValue;
            // Holds the internet status from getInternetStatus.
            int intStatus;
            // Holds the quota status from getQuotaStatus. It differs from intStatus only in letter
            // case, so keep the two apart when editing.
            int intstatus = 0;

            try
            {
                // getSchedule and the status readers take (object, type, group), while this method
                // takes (group, object, type).
                intValue = objSHset.getSchedule(intObjectid, intObjectType, intGroupid);

                if (intValue != 0)
                {
                    if (intValue == 1)
                    {
                        intStatus = objSHset.getInternetStatus(intObjectid, intObjectType, intGroupid);
                        intstatus = objSHset.getQuotaStatus(intObjectid, intObjectType, intGroupid);

                        // With quota status 0, the manual status decides. 0 checks OFF and keeps
                        // the Internet image at 6. Any non-zero value checks ON and sets image 20.
                        // A quota status other than 0 or 1 changes nothing.
                        if (intstatus == 0)
                        {
                            if (intStatus == 0)
                            {
                                mnuON.Checked = false;
                                mnuOFF.Checked = true;
                                mnuInternet.ImageIndex = 6;
                                mnuInternetScheduler.ImageIndex = 7;
                                mnuTimer.ImageIndex = 5;
                                mnuQuota.ImageIndex = 25;
                            }
                            else
                            {
                                mnuON.Checked = true;
                                mnuOFF.Checked = false;
                                mnuInternet.ImageIndex = 20;
                                mnuInternetScheduler.ImageIndex = 7;
                                mnuTimer.ImageIndex = 5;
                                mnuQuota.ImageIndex = 25;
                            }
                        }
                        else if (intstatus == 1)
                        {
                            // Quota status 1 clears both checks and marks the quota item with
                            // image 20.
                            mnuON.Checked = false;
                            mnuOFF.Checked = false;
                            mnuInternet.ImageIndex = 6;
                            mnuInternetScheduler.ImageIndex = 7;
                            mnuTimer.ImageIndex = 5;
                            mnuQuota.ImageIndex = 20;
                        }
                    }
                    else if (intValue == 2)
                    {
                        mnuON.Checked = false;
                        mnuOFF.Checked = false;
                        mnuInternet.ImageIndex = 6;
                        mnuInternetScheduler.ImageIndex = 20;
                        mnuTimer.ImageIndex = 5;
                        mnuQuota.ImageIndex = 25;
                    }
                    else if ((intValue == 3) || (intValue == 4))
                    {
                        mnuON.Checked = false;
                        mnuOFF.Checked = false;
                        mnuInternet.ImageIndex = 6;
                        mnuInternetScheduler.ImageIndex = 7;
                        mnuTimer.ImageIndex = 20;
                        mnuQuota.ImageIndex = 25;
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                // Rethrown after logging, so the calling handler logs it again.
                // mnuInternetScheduler_Click and mnuQuota_Click then swallow it, while
                // mnuInternet_Click and mnuTimer_Click rethrow it.
                throw ex;
            }
        }
        /***********Event Handler For On Click Item *****************/

        private void mnuON_Click(Object sender, System.EventArgs e)
        {
            try
            {
                // internetON writes the status and informs the console. The scheduler and timer
                // images are then reset to their defaults, 7 and 5. The ON/OFF checks and the
                // Internet image are not set here. They are refreshed the next time the Internet
                // item is clicked.
                internetON(true);
                mnuInternetScheduler.ImageIndex = 7;
                mnuTimer.ImageIndex = 5;
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
        }


        /***********Event Handler For Off Click Item *****************/

        private void mnuOFF_Click(Object sender, System.EventArgs e)
        {
            try
            {
                // Same as the ON handler, but with status 0.
                internetON(false);
                mnuInternetScheduler.ImageIndex = 7;
                mnuTimer.ImageIndex = 5;
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
        }

        /// <summary>
        /// Same pattern as the scheduler handler, but opens the timer dialog and then refreshes the
        /// menu. Unlike the scheduler and quota handlers, it rethrows after logging.
        /// </summary>
        private void mnuTimer_Click(Object sender, System.EventArgs e)
        {
            frmTimer obfrmTimer;
            int intGroupId, intObjectId;
            int intObjectType = 0;

            try
            {
                if ((intConsoleImageIndex == 3) || (intConsoleImageIndex == 4))
                {
                    if (intConsoleGroupType == 0)
                        intObjectType = 1;
                    else if (intConsoleGroupType == 1)
                        intObjectType = 2;

                    intGroupId = intConsoleParentId;
                    intObjectId = intConsoleObjectId;
                }
                else
                {
                    intObjectType = 0;
                    intGroupId = intConsoleObjectId;
                    intObjectId = 0;
                }

                obfrmTimer = new frmTimer();
                obfrmTimer.ShowDialog();
                SetONOFFMenuItems(intGroupId, intObjectId, intObjectType);
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
            finally
            {
                obfrmTimer = null;
            }
        }

        /// <summary>
        /// Opens the quota dialog and then refreshes the menu images. Errors, including any
        /// rethrown by SetONOFFMenuItems, are logged and swallowed.
        /// </summary>
        private void mnuQuota_Click(Object sender, System.EventArgs e)
        {
            frmQuota obFrmQuota;
            int intGroupId, intObjectId;
            int intObjectType = 0;
            try
            {
                if ((intConsoleImageIndex == 3) || (intConsoleImageIndex == 4))
                {
                    if (intConsoleGroupType == 0)
                        intObjectType = 1;
                    else if (intConsoleGroupType == 1)
                        intObjectType = 2;

                    intGroupId = intConsoleParentId;
                    intObjectId = intConsoleObjectId;
                }
                else
                {
                    intObjectType = 0;
                    intGroupId = intConsoleObjectId;
                    intObjectId = 0;
                }
                obFrmQuota = new frmQuota();
                obFrmQuota.ShowDialog();
                SetONOFFMenuItems(intGroupId, intObjectId, intObjectType);
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
            finally
            {
                obFrmQuota = null;
            }
        }

        /// <summary>
        /// Check if Content filtering subscription exist
        /// </summary>
        public Boolean ContentFilterSubscriptionExist()
        {
            // Asks CF_SUBSCRIPTION_EXIST whether a category-filter subscription exists. RETVAL is
            // read from every row of the first table, so the last row decides. 1 gives true, and 0
            // or any other number gives false. A null result set or a missing column throws inside
            // the try, and that is logged and returns false.
            bool blnFlag = false;
            obviTor objData = null;
            Int32 intResult = 0;
            DataSet ds = null;
            try
            {
                objDb = new EvnoLor.ExecuteQueries();
                objData = new obviTor();
                ds = objDb.SearchStoredProcedure("CF_SUBSCRIPTION_EXIST", objData);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    intResult = Convert.ToInt32(dr["RETVAL"]);
                }

                if (intResult == 0)
                    blnFlag = false;
                else if (intResult == 1)
                    blnFlag = true;
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
            finally
            {
                objDb = null;
                objData = null;
                ds = null;
            }
            return blnFlag;
        }

        /// <summary>
        /// Category Filter
        /// </summary>
        private void mnuCategoryFilter_Click(Object sender, System.EventArgs e)
        {
            // Re-checks the licence on every click with the same rule CreatePanel uses, so an
            // expiry after the panel was built takes effect here. Without a licence, the item is
            // greyed and either the expired-subscription dialog or the contact-info dialog opens,
            // depending on whether a subscription record exists. With a licence, the filter dialog
            // opens.
            frmCategoryExpiredMsg objfrmCategoryExpiredMsg = null;
            frmCFContactInfo objfrmContactInfo = null;
            try
            {
                
                if (getContentFilterDaysLeft() > 0 && registry.GetCFActive() == "1")
                {
                    Config.g_blnCategoryFilterLicense = true;
                }
                else
                {
                    Config.g_blnCategoryFilterLicense = false;
                }
                
                if (Config.g_blnCategoryFilterLicense == false)
                {
                    // A subscription that exists but is no longer licensed leads to the expiry
                    // message. No subscription at all leads to the contact form.
                    if (ContentFilterSubscriptionExist())
                    {
                        mnuCategoryFilter.ForeColor = System.Drawing.Color.DarkGray;
                        objfrmCategoryExpiredMsg = new frmCategoryExpiredMsg();
                        objfrmCategoryExpiredMsg.ShowDialog();
                    }
                    else
                    {
                        mnuCategoryFilter.ForeColor = System.Drawing.Color.DarkGray;
                        objfrmContactInfo = new frmCFContactInfo();
                        objfrmContactInfo.ShowDialog();
                    }
                    
                }
                else
                {
                    mnuCategoryFilter.ForeColor = System.Drawing.Color.Black;
                    // The form is kept in Config.g_frmCategoryFilter and, unlike the URL filter
                    // form, is not cleared after the dialog closes.
                    Config.g_frmCategoryFilter = new frmCategoryFilter();
                    Config.g_frmCategoryFilter.Owner = null;
                    Config.g_frmCategoryFilter.ShowDialog();
                }
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);                
            }
            finally
            {
                objfrmCategoryExpiredMsg = null;
                objfrmContactInfo = null;
            }
        }
        

        /// <summary>
        /// Fills the URL filter form with the selected group id and name and turns its custom flag
        /// off. It loads the categories before showing the form modally. The form is reachable
        /// through Config.g_frmURLFilter only while this handler runs, because the finally block
        /// clears it.
        /// </summary>
        private void mnuURLFilter_Click(Object sender, System.EventArgs e)
        {
            try
            {
                Config.g_frmURLFilter = new frmURLfilter();
                Config.g_frmURLFilter.m_intURLGroup = intConsoleGroupId;
                Config.g_frmURLFilter.txtGroupName.Text = strConsoleObjectName;
                Config.g_frmURLFilter.blnCustom = false;
                // Called after the group id and the flag have been set, and before ShowDialog.
                Config.g_frmURLFilter.g_FillCategory();
                Config.g_frmURLFilter.Owner = null;
                Config.g_frmURLFilter.ShowDialog();
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                Config.g_frmURLFilter = null;
            }
        }

        /***********Event Handler For Safe Search Click Item *****************/



        private void mnuSafeSearch_Click(Object sender, System.EventArgs e)
        {
            // Errors from the Safe Search dialog are logged and swallowed, so a failure does not
            // reach the host's click dispatch.
            frmSafeSearch objfrmSafesearch = null;
            try
            {
                objfrmSafesearch = new frmSafeSearch();
                objfrmSafesearch.ShowDialog();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
            finally
            {
                objfrmSafesearch = null;
            }
        }

        /***********Event Handler For Download Filter Click Item *****************/
        private void mnuDownloadFilter_Click(Object sender, System.EventArgs e)
        {
            frmDownloadFilter obfrmDownloadFilter;
            try
            {
                // Opens the download filter dialog modally. Errors are logged, then rethrown.
                obfrmDownloadFilter = new frmDownloadFilter();
                obfrmDownloadFilter.ShowDialog();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
            finally
            {
                obfrmDownloadFilter = null;
            }
        }

        /***********Event Handler For Bypass Application Click Item *****************/
        private void mnuBypassApplication_Click(Object sender, System.EventArgs e)
        {
            frmBypassApplication obfrmBypassApplication;
            try
            {
                // The bypass application dialog opens modally, the same way from the panel and
                // from the toolbar.
                obfrmBypassApplication = new frmBypassApplication();
                obfrmBypassApplication.ShowDialog();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
            finally
            {
                obfrmBypassApplication = null;
            }
        }

        /***********Event Handler For Alert Message Click Item *****************/



        private void mnuDisplayWarningMessage_Click(Object sender, System.EventArgs e)
        {
            frmDisplayWarningMessage obfrmDisplayWarningMessage;
            try
            {
                // Opens the warning-message dialog modally. It has no toolbar button, so it can
                // only be reached from the panel.
                obfrmDisplayWarningMessage = new frmDisplayWarningMessage();
                obfrmDisplayWarningMessage.ShowDialog();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
            finally
            {
                obfrmDisplayWarningMessage = null;
            }
        }

        /***********Event Handler For Block Ports Click Item *****************/


        private void mnuBlockPorts_Click(Object sender, System.EventArgs e)
        {
            frmBlockPorts obfrmBlockPorts;
            try
            {
                // Shared by the panel's Port Filter item and the toolbar's Block Ports button.
                obfrmBlockPorts = new frmBlockPorts();
                obfrmBlockPorts.ShowDialog();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
            finally
            {
                obfrmBlockPorts = null;
            }
        }

        /***********Event Handler For App Blocker Scheduler Click Item *****************/


        private void mnuAppBlockerScheduler_Click(Object sender, System.EventArgs e)
        {
            frmAppBlockScheduler objfrmAppBlockScheduler;
            try
            {
                // Opens the app blocker scheduler modally. Errors are logged, then rethrown.
                objfrmAppBlockScheduler = new frmAppBlockScheduler();
                objfrmAppBlockScheduler.ShowDialog();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
            finally
            {
                objfrmAppBlockScheduler = null;
            }
        }

        /***********Event Handler For App Blocker Click Item *****************/


        private void mnuAppBlocker_Click(Object sender, System.EventArgs e)
        {
            frmAppBlocker obfrmAppBlocker;
            try
            {
                // Opens the app blocker dialog modally. Errors are logged, then rethrown.
                obfrmAppBlocker = new frmAppBlocker();
                obfrmAppBlocker.ShowDialog();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
            finally
            {
                obfrmAppBlocker = null;
            }
        }


        /***********Event Handler For Copy Group Settings Click Item *****************/

        private void mnuCopyGroupSettings_Click(Object sender, System.EventArgs e)
        {
            frmCopy objfrmCopy;
            try
            {
                // Opens the copy dialog with no selection data passed to it.
                objfrmCopy = new frmCopy();
                objfrmCopy.ShowDialog();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
            finally
            {
                objfrmCopy = null;
            }
        }

        /***********Event Handler For Apply Internet Settings To Clients Click Item *****************/

        private void mnuApplyInternetSettingsToClients_Click(Object sender, System.EventArgs e)
        {
            // Asks for confirmation, naming the selection, and only Yes goes on.
            // setInternetSettings acts only for image index 0 or 1, so confirming on any other
            // selection writes and logs nothing.
            try
            {
                DialogResult result;
                result = MessageBox.Show("Are you sure you want to apply the internet settings to all the clients of '" + strConsoleObjectName + "' ?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                    setInternetSettings();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
        }


        /***********Event Handler For Clear Internet Settings Click Item *****************/

        private void mnuClearInternetSettings_Click(Object sender, System.EventArgs e)
        {
            // Asks for confirmation, naming the selection, and clears its internet settings only
            // after Yes.
            try
            {
                DialogResult result;
                result = MessageBox.Show("Are you sure you want to clear the internet settings of '" + strConsoleObjectName + "' ?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result == DialogResult.Yes)
                    ClearrInternetSettings();
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
        }

        /* To set internet settings for childs of selected server */
        private void setInternetSettings()
        {
            // Pushes the selected group's internet settings down to its children, then sends the
            // group's schedule data to the console with object type 0 and logs it. Image index 2
            // is left out here, although internetON and ClearrInternetSettings treat it as a
            // group.
            try
            {
                /* If selected entry is class and all child system (order matters newly created childed first) and child class*/
                if (intConsoleImageIndex == 0 || intConsoleImageIndex == 1)
                {
                    objSHset.setInternetSettingsToChilds(Convert.ToInt32(intConsoleGroupId), Convert.ToInt32(intConsoleGroupType));
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(intConsoleGroupId.ToString(), "0", intConsoleGroupType, 0, strConsoleObjectName, 0));
                    BCAddin.SendLogToConsole("UTY: Internet settings are applied to: " + strConsoleObjectName, 1, true);
                }
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
        }

        /* To clear internet settings for selected server */
        private void ClearrInternetSettings()
        {
            // Clears the stored internet settings for the selection. A group (image index 0 to 2)
            // clears by group id with object id 0, and a system (3 or 4) by object id with group
            // id 0. clearInternetSettings receives the group type, while getScheduleData receives
            // the derived object type.
            int intObjectType = 0;
            try
            {
                if ((intConsoleImageIndex == 3) || (intConsoleImageIndex == 4))
                {
                    if (intConsoleGroupType == 0)
                        intObjectType = 1;
                    else if (intConsoleGroupType == 1)
                        intObjectType = 2;
                }
                else
                    intObjectType = 0;


                if (intConsoleImageIndex == 0 || intConsoleImageIndex == 1 || intConsoleImageIndex == 2)
                {
                    objSHset.clearInternetSettings(intConsoleGroupId, 0, intConsoleGroupType);
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(intConsoleGroupId.ToString(), "0", intConsoleGroupType, intObjectType, strConsoleObjectName, 0));
                }
                else if ((intConsoleImageIndex == 3) || (intConsoleImageIndex == 4))
                {
                    objSHset.clearInternetSettings(0, intConsoleObjectId, intConsoleGroupType);
                    BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData("0", Convert.ToString(intConsoleObjectId), intConsoleGroupType, intObjectType, strConsoleObjectName, 0));
                }
                // This log line sits outside both branches, so it is written even when the image
                // index matches neither branch.
                BCAddin.SendLogToConsole("UTY: Internet settings are cleared for: " + strConsoleObjectName, 1, true);
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
        }

        /*********************************** SERVER - CONSOLE MESSAGE COMUNICATION ***********************************/

        /// <summary>
        /// Method for sending the Browse control messages to the console
        /// </summary>
        /// <param name="strMessage">Message to send</param>
        /// <returns>{True|False}</returns>
        public static bool SendMessageToConsole(String strMessage)
        {
            // Every outgoing message is first logged as a DEBUG line of type 1, then forwarded to
            // the host. The method returns true whatever the host did. A null message throws on
            // ToString before anything is sent.
            BCAddin.SendLogToConsole("DEBUG: Send to console(BC): " + strMessage.ToString(), 1, true);
            objInterfaceApplication.SendToConsole(strMessage);
            return true;
        }

        public static bool SendLogToConsole(String strLog, int intLogType = 0, bool bLogTime = true)
        {
            // Forwards the line to the host. Error paths in this class pass type 0, and UTY and
            // DEBUG lines pass type 1. The return value is a constant true.
            objInterfaceApplication.SendLogToConsole(strLog, intLogType, bLogTime);
            return true;
        }

        /// <summary>
        /// Logs an operator's button click on a screen to the console as a utility entry.
        /// </summary>
        public static bool LogUTY(String strScreen, String strButton)
        {
            // Example: LogUTY("Timer", "Save") logs "UTY: Save clicked in Timer" as type 1 with a
            // timestamp.
            return SendLogToConsole("UTY: " + strButton + " clicked in " + strScreen, 1, true);
        }

        /// <summary>
        /// Right-pads a string with spaces to a fixed width. Example: width 8 and "abc" give "abc"
        /// followed by 5 spaces. When the width equals the length, nothing is added.
        /// </summary>
        private string SetWidth(int intWidth, string strString)
        {
            string strReturnValue = "";
            try
            {
                strReturnValue = strString;
                string strSpace = "";
                // When the string is longer than the width, PadLeft receives a negative count and
                // throws ArgumentOutOfRangeException, which is logged and rethrown.
                strReturnValue = strReturnValue + strSpace.PadLeft((intWidth - strReturnValue.Length));
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
            return strReturnValue;
        }

        public void InitializeAddin(ref BelreRix.InterfaceApplication refInterfaceApplication, long lSession, bool bFirstLoad)
        {
            try
            {
                // Stored first, because CreatePanel, CreateToolStrip and any error logging all go
                // through this reference.
                objInterfaceApplication = refInterfaceApplication;
                Assembly asmThis = Assembly.GetExecutingAssembly();
                strFlowPanelTag = "1";
                // C# evaluates arguments left to right, so the panel is built and its licence
                // query runs before the toolbar is built.
                refInterfaceApplication.AddCommandsInfo(CreatePanel(), CreateToolStrip(), strFlowPanelTag);
            }
            catch (Exception exp)
            {
                BCAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                // Rethrown so the host sees that the add-in failed to load.
                throw exp;
            }
        }

        public void UnInitializeAddin(long lSession)
        {
            // Shows a message box naming the method and nothing more.
            MessageBox.Show("UnInitializeAddin", "BrowseControl Solution");
        }
        
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // Draws a solid light sky blue border around the rectangle being repainted in the
            // panel that holds the function menu.
            ControlPaint.DrawBorder(e.Graphics, e.ClipRectangle,
                            Color.LightSkyBlue, ButtonBorderStyle.Solid);
        }

        
        #endregion 58 Public Methods


        #endregion Methods
    }

}
