using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalreLix
{
    /// <summary>
    /// Add-in entry class that the console host loads from Addins\VelleRia.dll. The static fields
    /// hold the node the operator last selected, so every screen acts on that node.
    /// </summary>
    public class BRAddin : BelreRix.InterfaceAddin, BelreRix.InterfaceAddinNew
    {
        #region Enums

        /// <summary>
        /// Log types the console's SendLogToConsole takes: 0 is an error, 1 an information line.
        /// </summary>
        public enum LogFlag
        {
            LOG_ERROR = 0,
            LOG_INFORMATION = 1
        }

        public enum LogTypes
        {
            Error = 0
        }

        /// <summary>
        /// Message levels the upload status screen logs with; plain ints, as SendLogToConsole
        /// takes them.
        /// </summary>
        public static class LogMessageType
        {
            public const int MSG_Info = 1;
            public const int MSG_Warning = 2;
        }

        /// <summary>
        /// The console's group types: a PC group fills the PC table, any other the user table.
        /// </summary>
        public enum GroupType
        {
            GROUP_IS_PC = 0,
            GROUP_IS_USER = 1,
            GROUP_IS_OPERATOR = 2
        }

        /// <summary>
        /// Operator roles: a partner (role 1) sees only the groups it is allowed to access.
        /// </summary>
        public enum Role
        {
            ROLE_IS_PARTNER = 1
        }

        /// <summary>
        /// Positions in the operator's BR permission string, one digit each.
        /// </summary>
        public enum Permission
        {
            REPORTER_PROFILE = 0
        }

        /// <summary>
        /// REGISTRATION_GET_SOLUTION_EXIST returns 1 for a registered solution.
        /// </summary>
        public enum RegistrationStatus
        {
            REGISTRATION_OK = 1
        }

        /// <summary>
        /// Solution numbers as the registration table holds them (0 AP, 1 BC, 2 BR, 3 PM): the
        /// blocked URLs come from the BrowseControl solution.
        /// </summary>
        public enum enmSolutions
        {
            URLALERT = 1,
            BROWSEREPORTER = 2
        }

        #endregion

        #region Fields

        public static BelreRix.InterfaceApplication objInterfaceApplication;
        public static int intConsoleGroupType;
        public static int intConsoleGroupId;
        public static int intConsoleObjectId;
        public static int intConsoleImageIndex;
        public static String strConsoleObjectName;
        public static int intConsoleParentId;
        public static String strConsoleParentName;
        public static TreeView trePCTreeView;
        public static TreeView treUserTreeView;
        public static Int32 intBROperatorId;
        public static Int32 intBROperatorRole;
        public static String strBRPermissions = "";

        /// <summary>
        /// Passed to the host with the panel and the toolstrip; the same value as the toolstrip Tag.
        /// </summary>
        private string strFlowPanelTag = "";

        #endregion

        #region Contract

        public void InitializeAddin(ref BelreRix.InterfaceApplication refInterfaceApplication, long lSession, bool bFirstLoad)
        {
            try
            {
                objInterfaceApplication = refInterfaceApplication;
                strFlowPanelTag = "2";
                refInterfaceApplication.AddCommandsInfo(CreatePanel(), CreateToolStrip(), strFlowPanelTag);
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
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
        /// Called by the host whenever the operator selects a tree node. Only the BrowseReporter
        /// permission string is kept.
        /// </summary>
        public void FromConsole(int intGroupType, int intGroupId, int intObjectId, int intImageIndex, String strObjectName, int intParentId, String strParentName, TreeView trePCView, TreeView treUserView, Int32 intOperatorID, Int32 intOperatorRole, String strBCOperatorPermissions, String strBROperatorPermissions, String strAPOperatorPermissions, String strPMOperatorPermissions)
        {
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
                intBROperatorId = intOperatorID;
                intBROperatorRole = intOperatorRole;
                strBRPermissions = strBROperatorPermissions ?? "";
                Config.g_blnModePC = intGroupType == (int)GroupType.GROUP_IS_PC;
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
        }

        public void LocalCultureInfo(System.Globalization.CultureInfo g_LocalCulture)
        {
            Config.g_cLOCALCULTURE = g_LocalCulture;
        }

        /// <summary>
        /// The console hands on the upload window notices of the other consoles: "UOP" when one
        /// opens its upload window, "UCL" when it closes it. frmUploadStatus reads the state on
        /// load. A client's upload progress (upl) comes as computer ID, status and a count: the
        /// open upload window shows the status on the computer's row.
        /// </summary>
        public void ConsoleData(String strData)
        {
            int intComputerID;
            try
            {
                string[] strFields = strData.Split(Convert.ToChar(Config.g_Chr));
                if (strFields.Length > 3 && int.TryParse(strFields[1], out intComputerID) && Config.g_frmUploadStatus != null)
                {
                    Config.g_frmUploadStatus.ShowUploadStatus(intComputerID, strFields[2]);
                }
                else if (strFields.Length > 2 && strFields[2] == "UOP")
                {
                    Config.isUploadWndOpen = true;
                    Config.UploadWndStatusRequestMode = "GOT";
                }
                else if (strFields.Length > 2 && strFields[2] == "UCL")
                {
                    Config.isUploadWndOpen = false;
                    Config.UploadWndStatusRequestMode = "NR";
                }
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
        }

        #endregion

        #region Menu

        /// <summary>
        /// One entry per screen, in the order the panel and the toolstrip show them.
        /// </summary>
        private void AddScreens(ToolStrip objStrip, bool blnText)
        {
            AddItem(objStrip, blnText, "Report Options", "mnuReportOptions", delegate { new frmReportOptions().ShowDialog(); });
            AddItem(objStrip, blnText, "Add Custom Logo", "mnuCustomizedLogo", delegate { AddCustomLogo(); });
            AddItem(objStrip, blnText, "Tracking Scheduler", "mnuTrackingScheduler", delegate { new frmURLScheduler().ShowDialog(); });
            AddItem(objStrip, blnText, "Upload Status", "mnuUploadStatus", delegate
            {
                Config.g_frmUploadStatus = new frmUploadStatus();
                Config.isUploadWndOpen = true;
                Config.g_frmUploadStatus.ShowDialog();
            });
            AddItem(objStrip, blnText, "Email Configuration", "mnuEmailConfiguration", delegate { new frmEmailConfiguration().ShowDialog(); });
            AddItem(objStrip, blnText, "Copy Settings", "mnuCopySettings", delegate
            {
                Config.g_frmC = new frmCopySettings();
                Config.g_frmC.ShowDialog();
            });
            AddItem(objStrip, blnText, "Grade Setup", "mnuSetGrade", delegate { new frmsetGrade().ShowDialog(); });
        }

        /// <summary>
        /// The picture chosen is stored as the logo that the reports print in their header.
        /// </summary>
        private void AddCustomLogo()
        {
            using (OpenFileDialog ofdLogo = new OpenFileDialog())
            {
                ofdLogo.Filter = "Image Files (*.bmp;*.jpg;*.jpeg;*.gif;*.png)|*.bmp;*.jpg;*.jpeg;*.gif;*.png";
                ofdLogo.Title = "Select a Logo";
                if (ofdLogo.ShowDialog() == DialogResult.OK && Config.g_ReportOptions.SaveImage(System.IO.File.ReadAllBytes(ofdLogo.FileName)) == 1)
                    MessageBox.Show("The logo has been saved.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void AddItem(ToolStrip objStrip, bool blnText, string strText, string strName, EventHandler handler)
        {
            BelreRix.AddinCommands.AddItem(objStrip, blnText, strText, strName, handler, objInterfaceApplication);
        }

        public ToolStrip CreateToolStrip()
        {
            return BelreRix.AddinCommands.CreateToolStrip("BR", "2", AddScreens);
        }

        /// <summary>
        /// The BrowseReporter title shows the days left of the registration when it is clicked; the
        /// menu below opens the screens.
        /// </summary>
        public FlowLayoutPanel CreatePanel()
        {
            LinkLabel lnkBR = new LinkLabel();
            lnkBR.Name = "lnkBR";
            lnkBR.Text = "BrowseReporter";
            lnkBR.AutoSize = true;
            lnkBR.LinkClicked += new LinkLabelLinkClickedEventHandler(this.mnu_Click);
            FlowLayoutPanel objFlowPanel = BelreRix.AddinCommands.CreatePanel("BR", "2", lnkBR, AddScreens);
            objFlowPanel.Controls[1].Controls["mnuItemStripBR"].Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            return objFlowPanel;
        }

        /// <summary>
        /// The registration of the BrowseReporter solution: with no days left the operator is told
        /// that it has expired.
        /// </summary>
        private void mnu_Click(Object sender, EventArgs e)
        {
            try
            {
                objInterfaceApplication.SendMessage("2");
                if (Config.g_ReportOptions.getDaysLeft((int)enmSolutions.BROWSEREPORTER) <= 0)
                    MessageBox.Show("The BrowseReporter solution has expired. Please register it to go on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exp)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
            }
        }

        #endregion

        #region Console messages

        public static bool SendMessageToConsole(String strMessage)
        {
            BRAddin.SendLogToConsole("DEBUG: Send to console(BR): " + strMessage, 1, true);
            objInterfaceApplication.SendToConsole(strMessage);
            return true;
        }

        /// <summary>
        /// Without a type the line is logged as an error, with the time.
        /// </summary>
        public static bool SendLogToConsole(String strLog, int intLogType = (int)LogFlag.LOG_ERROR, bool bLogTime = true)
        {
            objInterfaceApplication.SendLogToConsole(strLog, intLogType, bLogTime);
            return true;
        }

        /// <summary>
        /// Usage line: which screen was used, and for what.
        /// </summary>
        public static void LogUTY(String strScreen, String strAction)
        {
            SendLogToConsole("UTY: " + strScreen + ": " + strAction, (int)LogFlag.LOG_INFORMATION, true);
        }

        #endregion
    }
}
