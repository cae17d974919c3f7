using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvnoLor;

namespace MelreTec
{
    /// <summary>
    /// Add-in entry class that the console host loads from Addins\ZensaVia.dll. The static fields
    /// hold the node the operator last selected; the menu opens the power scheduler and sends the
    /// power commands for that node through the console to the server.
    /// </summary>
    public class PMAddin : BelreRix.InterfaceAddin, BelreRix.InterfaceAddinNew
    {
        public static BelreRix.InterfaceApplication objInterfaceApplication;
        public static int intConsoleGroupType;
        public static int intConsoleGroupId;
        public static int intConsoleObjectId;
        public static int intConsoleImageIndex;
        public static String strConsoleObjectName;

        #region Contract

        public void InitializeAddin(ref BelreRix.InterfaceApplication refInterfaceApplication, long lSession, bool bFirstLoad)
        {
            try
            {
                objInterfaceApplication = refInterfaceApplication;
                refInterfaceApplication.AddCommandsInfo(CreatePanel(), CreateToolStrip(), "4");
            }
            catch (Exception exp)
            {
                PMAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exp) + ": " + exp.Message + Environment.NewLine + exp.StackTrace, 0, true);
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

        public void FromConsole(int intGroupType, int intGroupId, int intObjectId, int intImageIndex, String strObjectName, int intParentId, String strParentName, TreeView trePCView, TreeView treUserView, Int32 intOperatorID, Int32 intOperatorRole, String strBCOperatorPermissions, String strBROperatorPermissions, String strAPOperatorPermissions, String strPMOperatorPermissions)
        {
            intConsoleGroupType = intGroupType;
            intConsoleGroupId = intGroupId;
            intConsoleObjectId = intObjectId;
            intConsoleImageIndex = intImageIndex;
            strConsoleObjectName = strObjectName;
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
        /// The computer the command is for: the selected PC (images 3 and 4), or 0 for the whole
        /// group.
        /// </summary>
        private static string SystemId()
        {
            return intConsoleImageIndex == 3 || intConsoleImageIndex == 4 ? intConsoleObjectId.ToString() : "0";
        }

        private void AddScreens(ToolStrip objStrip, bool blnText)
        {
            clsPMDataProcess objData = new clsPMDataProcess();
            AddItem(objStrip, blnText, "Power Scheduler", "mnuPowerScheduler", delegate
            {
                frmPowerScheduler frmScheduler = new frmPowerScheduler();
                frmScheduler.intGroupId = intConsoleGroupId;
                frmScheduler.ShowDialog();
                frmScheduler.Dispose();
            });
            AddItem(objStrip, blnText, "Shutdown", "mnuShutdown", delegate
            {
                if (MessageBox.Show("Shut down " + strConsoleObjectName + "?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    SendMessageToConsole(objData.getShutdownData(intConsoleGroupId.ToString(), SystemId(), intConsoleGroupType, 1));
            });
            AddItem(objStrip, blnText, "Wake-on-LAN", "mnuWakeOnLAN", delegate
            {
                SendMessageToConsole(objData.getBootData(intConsoleGroupId.ToString(), SystemId(), intConsoleGroupType));
            });
            AddItem(objStrip, blnText, "Shutdown Options", "mnuShutdownOptions", delegate
            {
                SendMessageToConsole(objData.getShutdownOptionsData(intConsoleGroupId.ToString(), SystemId(), intConsoleGroupType));
            });
            // The panel's one lock item: the console sets its text from the computer's stored
            // lock state (SetTickImage), and it locks or unlocks by that text.
            AddItem(objStrip, blnText, "Lock Computer", "mnuLock", delegate (object sender, EventArgs e)
            {
                SendMessageToConsole(objData.getLockComputerData(SystemId(), ((ToolStripItem)sender).Text == "Unlock Computer" ? 0 : 1));
            });
            if (!blnText)
                AddItem(objStrip, blnText, "Unlock Computer", "mnuUnlock", delegate
                {
                    SendMessageToConsole(objData.getLockComputerData(SystemId(), 0));
                });
            AddItem(objStrip, blnText, "Copy Settings", "mnuCopySettings", delegate
            {
                using (frmCopySettings frmCopy = new frmCopySettings())
                    frmCopy.ShowDialog();
            });
        }

        private void AddItem(ToolStrip objStrip, bool blnText, string strText, string strName, EventHandler handler)
        {
            BelreRix.AddinCommands.AddItem(objStrip, blnText, strText, strName, handler, objInterfaceApplication);
        }

        public ToolStrip CreateToolStrip()
        {
            return BelreRix.AddinCommands.CreateToolStrip("PM", "4", AddScreens);
        }

        public FlowLayoutPanel CreatePanel()
        {
            Label lblPM = new Label();
            lblPM.Name = "lblPM";
            lblPM.Text = "PowerManager";
            lblPM.AutoSize = true;
            return BelreRix.AddinCommands.CreatePanel("PM", "4", lblPM, AddScreens);
        }

        #endregion

        #region Console messages

        public static bool SendMessageToConsole(String strMessage)
        {
            PMAddin.SendLogToConsole("DEBUG: Send to console(PM): " + strMessage, 1, true);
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

    /// <summary>
    /// Copies the power schedules (setting 2 of COPY_SET_SETTING_PM) of the selected group to
    /// another group of the same type.
    /// </summary>
    public class frmCopySettings : Form
    {
        public ComboBox cboDestination = new ComboBox();
        public Button btnCopy = new Button();

        public frmCopySettings()
        {
            Label lblTo = new Label();
            lblTo.Text = "Copy the power schedules of " + PMAddin.strConsoleObjectName + " to:";
            lblTo.Location = new Point(12, 15);
            lblTo.AutoSize = true;
            cboDestination.Name = "cboDestination";
            cboDestination.DropDownStyle = ComboBoxStyle.DropDownList;
            cboDestination.Location = new Point(12, 40);
            cboDestination.Width = 300;
            btnCopy.Name = "btnCopy";
            btnCopy.Text = "&Copy";
            btnCopy.Location = new Point(237, 75);
            btnCopy.Click += new EventHandler(btnCopy_Click);
            Controls.Add(lblTo);
            Controls.Add(cboDestination);
            Controls.Add(btnCopy);
            Name = "frmCopySettings";
            Text = "Copy Settings";
            ClientSize = new Size(325, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += delegate
            {
                obviTor objInput = new obviTor();
                objInput.InsertParam("@GROUP_TYPE", Convert.ToString(PMAddin.intConsoleGroupType));
                DataTable dtGroups = new ExecuteQueries().SearchStoredProcedureDataTable("GROUP_GET_ALL", objInput);
                foreach (DataRow dr in dtGroups.Rows)
                    if (Convert.ToInt32(dr["GROUP_ID"]) != PMAddin.intConsoleGroupId)
                        cboDestination.Items.Add(new GroupItem(Convert.ToInt32(dr["GROUP_ID"]), Convert.ToString(dr["GROUP_NAME"])));
                if (cboDestination.Items.Count > 0)
                    cboDestination.SelectedIndex = 0;
            };
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            GroupItem objTo = cboDestination.SelectedItem as GroupItem;
            if (objTo == null)
                return;
            if (new clsSettings().CopySetting(2, PMAddin.intConsoleGroupId, objTo.Id, PMAddin.intConsoleGroupType))
            {
                PMAddin.SendMessageToConsole(new clsPMDataProcess().getAppScheduleData(objTo.Id.ToString(), 0));
                MessageBox.Show("The settings are copied.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            Close();
        }

        private class GroupItem
        {
            public readonly int Id;
            private readonly string m_strName;

            public GroupItem(int intId, string strName)
            {
                Id = intId;
                m_strName = strName;
            }

            public override string ToString()
            {
                return m_strName;
            }
        }
    }
}
