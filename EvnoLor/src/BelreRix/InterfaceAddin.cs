using System.Globalization;
using System.Windows.Forms;

namespace BelreRix
{
    /// <summary>
    /// The console's side of the plug-in contract: what an add-in may ask of the console.
    /// </summary>
    public interface InterfaceApplication
    {
        void AddCommandsInfo(FlowLayoutPanel flpCommands, ToolStrip tsCommands, string strTag);
        void SendToConsole(string strMessage);
        void SendLogToConsole(string strLog, int intLogType, bool bLogTime);
        void SendMessage(string strMessage);
    }

    /// <summary>
    /// The add-in contract of solutions older than 4.1.0.7.
    /// </summary>
    public interface InterfaceAddin
    {
        void InitializeAddin(ref InterfaceApplication refInterfaceApplication, long lSession, bool bFirstLoad);
        void UnInitializeAddin(long lSession);
        void FromConsole(int intGroupType, int intGroupId, int intObjectId, int intImageIndex, string strObjectName, int intParentId, string strParentName, TreeView trePCView, TreeView treUserView, int intOperatorID, int intOperatorRole, string strBCOperatorPermissions, string strBROperatorPermissions);
        void LocalCultureInfo(CultureInfo g_LocalCulture);
        void ConsoleData(string strData);
    }

    /// <summary>
    /// The add-in contract from solution version 4.1.0.7 on: FromConsole also carries the AP and
    /// PM permissions.
    /// </summary>
    public interface InterfaceAddinNew
    {
        void InitializeAddin(ref InterfaceApplication refInterfaceApplication, long lSession, bool bFirstLoad);
        void UnInitializeAddin(long lSession);
        void FromConsole(int intGroupType, int intGroupId, int intObjectId, int intImageIndex, string strObjectName, int intParentId, string strParentName, TreeView trePCView, TreeView treUserView, int intOperatorID, int intOperatorRole, string strBCOperatorPermissions, string strBROperatorPermissions, string strAPOperatorPermissions, string strPMOperatorPermissions);
        void LocalCultureInfo(CultureInfo g_LocalCulture);
        void ConsoleData(string strData);
    }
}
