using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelmeRix
{
    /// <summary>
    /// Add-in entry class that the console host loads from Addins\CalsaRix.dll. The static fields
    /// hold the node the operator last selected, so every screen acts on that node.
    /// </summary>
    public class APAddin : BelreRix.InterfaceAddin, BelreRix.InterfaceAddinNew
    {
        #region Fields

        public static BelreRix.InterfaceApplication objInterfaceApplication;
        public static int intConsoleGroupType;
        public static int intConsoleGroupId;
        public static int intConsoleObjectId;
        public static int intConsoleImageIndex;
        public static String strConsoleObjectName;
        public static Int32 intAPOperatorId;
        public static Int32 intAPOperatorRole;
        public static String strAPPermissions = "";

        #endregion

        #region Contract

        public void InitializeAddin(ref BelreRix.InterfaceApplication refInterfaceApplication, long lSession, bool bFirstLoad)
        {
            try
            {
                objInterfaceApplication = refInterfaceApplication;
                refInterfaceApplication.AddCommandsInfo(CreatePanel(), CreateToolStrip(), "3");
            }
            catch (Exception exp)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
                throw exp;
            }
        }

        public void UnInitializeAddin(long lSession)
        {
        }

        public void FromConsole(int intGroupType, int intGroupId, int intObjectId, int intImageIndex, String strObjectName, int intParentId, String strParentName, TreeView trePCView, TreeView treUserView, Int32 intOperatorID, Int32 intOperatorRole, String strBCOperatorPermissions, String strBROperatorPermissions)
        {
            FromConsole(intGroupType, intGroupId, intObjectId, intImageIndex, strObjectName, intParentId, strParentName, trePCView, treUserView, intOperatorID, intOperatorRole, strBCOperatorPermissions, strBROperatorPermissions, "", "");
        }

        /// <summary>
        /// Called by the host whenever the operator selects a tree node. Only the AccessPatrol
        /// permission string is kept.
        /// </summary>
        public void FromConsole(int intGroupType, int intGroupId, int intObjectId, int intImageIndex, String strObjectName, int intParentId, String strParentName, TreeView trePCView, TreeView treUserView, Int32 intOperatorID, Int32 intOperatorRole, String strBCOperatorPermissions, String strBROperatorPermissions, String strAPOperatorPermissions, String strPMOperatorPermissions)
        {
            intConsoleGroupType = intGroupType;
            intConsoleGroupId = intGroupId;
            intConsoleObjectId = intObjectId;
            intConsoleImageIndex = intImageIndex;
            strConsoleObjectName = strObjectName;
            intAPOperatorId = intOperatorID;
            intAPOperatorRole = intOperatorRole;
            strAPPermissions = strAPOperatorPermissions ?? "";
            Config.g_blnModePC = intGroupType == 0;
        }

        public void LocalCultureInfo(System.Globalization.CultureInfo g_LocalCulture)
        {
            Config.g_cLOCALCULTURE = g_LocalCulture;
        }

        public void ConsoleData(String strData)
        {
        }

        #endregion

        #region Menu

        /// <summary>
        /// One entry per screen, in the order the panel and the toolstrip show them. Available
        /// Devices is opened from the allowed list, whose list it adds to.
        /// </summary>
        private void AddScreens(ToolStrip objStrip, bool blnText)
        {
            AddItem(objStrip, blnText, "Device Permissions", "mnuDevicePermissions", delegate
            {
                ShowScreen(Config.g_frmDevicePermissions = new frmDevicePermissions());
                Config.g_frmDevicePermissions = null;
            });
            AddItem(objStrip, blnText, "Allowed List", "mnuAllowedList", delegate
            {
                Config.g_frmAllowedList = new frmAllowedList();
                Config.g_frmAllowedList.m_intGroupComp = intConsoleGroupId;
                Config.g_frmAllowedList.blnIsComputer = Dialogs.ObjectType() == 1;
                ShowScreen(Config.g_frmAllowedList);
            });
            AddItem(objStrip, blnText, "Device Scheduler", "mnuDeviceScheduler", delegate { ShowScreen(Config.g_frmDeviceScheduler = new frmDeviceScheduler()); });
            AddItem(objStrip, blnText, "Client Settings", "mnuClientSettings", delegate { ShowScreen(Config.g_frmAPClientSettings = new frmAPClientSettings()); });
            AddItem(objStrip, blnText, "Report Options", "mnuReportOptions", delegate { ShowScreen(Config.g_frmAPReportOptions = new frmAPReportOptions()); });
            AddItem(objStrip, blnText, "Email Reports", "mnuEmailReports", delegate { ShowScreen(Config.g_frmmAPEmailReports = new frmAPEmailReports()); });
        }

        private static void ShowScreen(Form frmScreen)
        {
            frmScreen.ShowDialog();
            frmScreen.Dispose();
        }

        private void AddItem(ToolStrip objStrip, bool blnText, string strText, string strName, EventHandler handler)
        {
            BelreRix.AddinCommands.AddItem(objStrip, blnText, strText, strName, handler, objInterfaceApplication);
        }

        public ToolStrip CreateToolStrip()
        {
            return BelreRix.AddinCommands.CreateToolStrip("AP", "3", AddScreens);
        }

        public FlowLayoutPanel CreatePanel()
        {
            Label lblAP = new Label();
            lblAP.Name = "lblAP";
            lblAP.Text = "AccessPatrol";
            lblAP.AutoSize = true;
            return BelreRix.AddinCommands.CreatePanel("AP", "3", lblAP, AddScreens);
        }

        #endregion

        #region Console messages

        public static bool SendMessageToConsole(String strMessage)
        {
            APAddin.SendLogToConsole("DEBUG: Send to console(AP): " + strMessage, 1, true);
            objInterfaceApplication.SendToConsole(strMessage);
            return true;
        }

        public static bool SendLogToConsole(String strLog, int intLogType = 0, bool bLogTime = true)
        {
            objInterfaceApplication.SendLogToConsole(strLog, intLogType, bLogTime);
            return true;
        }

        #endregion
    }
}
