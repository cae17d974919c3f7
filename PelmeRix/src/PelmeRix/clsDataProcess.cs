using System;

namespace PelmeRix
{
    /// <summary>
    /// Builds the messages the AccessPatrol screens send through the console to the server.
    /// </summary>
    public static class clsDataProcess
    {
        /// <summary>
        /// The allowed device list of a group has changed: VT BRIDAVEL VT DAL VT group VT flag VT.
        /// </summary>
        public static string getDALCommandData(string strGroupID, string strFlag)
        {
            return Config.g_Chr + "BRIDAVEL" + Config.g_Chr + "DAL" + Config.g_Chr + strGroupID + Config.g_Chr + strFlag + Config.g_Chr;
        }
    }
}
