/*
 * Builds command strings for a CWPM message set. Each method places a fixed CWPM tag, a
 * three-letter command code and its arguments between copies of the shared Config.g_Chr separator,
 * then returns the text. The shutdown, boot and shutdown-options builders set that separator to
 * character 11. The schedule and lock builders read it as they find it, so their framing depends
 * on what was last stored there.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

namespace MelreTec
{
    //data processing class
    public class clsPMDataProcess 
    {
        public string getShutdownData(string strGroupID, string strSystemID, int intGroupType, int intShutdownType)
        {
            Config.g_Chr = Convert.ToString(Strings.Chr(11));
            string strANSData = "";
            try
            {
                // Example: ("G1","S2",1,2) gives a leading separator, then CWPM, SHT, G1, S2, 1
                // and 2, each followed by a separator. The ints are appended as decimal text.
                strANSData = Config.g_Chr + "CWPM" + Config.g_Chr + "SHT" + Config.g_Chr + strGroupID + Config.g_Chr + strSystemID + Config.g_Chr + intGroupType + Config.g_Chr + intShutdownType + Config.g_Chr;


            }
            catch (Exception ex)
            {
                // On failure the error is logged with its HRESULT and stack trace. The empty
                // string is returned because the assignment never completed.
                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            return strANSData;
        }

        public string getBootData(string strGroupID, string strSystemID, int intGroupType)
        {
            Config.g_Chr = Convert.ToString(Strings.Chr(11));
            string strANSData = "";
            try
            {
                strANSData = Config.g_Chr + "CWPM" + Config.g_Chr + "WOL" + Config.g_Chr + strGroupID + Config.g_Chr + strSystemID + Config.g_Chr + intGroupType + Config.g_Chr;
            }
            catch (Exception ex)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            return strANSData;
        }

        public string getShutdownOptionsData(string strGroupID, string strSystemID, int intGroupType)
        {
            Config.g_Chr = Convert.ToString(Strings.Chr(11));
            string strANSData = "";
            try
            {
                strANSData = Config.g_Chr + "CWPM" + Config.g_Chr + "SHO" + Config.g_Chr + strGroupID + Config.g_Chr + strSystemID + Config.g_Chr + intGroupType + Config.g_Chr;
            }
            catch (Exception ex)
            {

                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            return strANSData;
        }

        public string getAppScheduleData(string intGroupId, short intSystemId)
        {
            string strANSData = "";
            try
            {
                // The system ID passed in is replaced, so the SSH message always carries 0 in that
                // field.
                intSystemId = 0;
                // Config.g_Chr is used here without being set. If no other builder has run first,
                // the separator is whatever Config currently holds.
                strANSData = Config.g_Chr + "CWPM" + Config.g_Chr + "SSH" + Config.g_Chr + intGroupId + Config.g_Chr + intSystemId + Config.g_Chr;
            }
            catch (Exception ex)
            {

                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            return strANSData;
        }

        public string getLockComputerData(string SystemId, int intEnableLock)
        {
            string strANSData = "";
            try
            {
                // The machine's own name is added as the last field, after the lock flag written
                // as decimal text.
                strANSData = Config.g_Chr + "CWPM" + Config.g_Chr + "LCK" + Config.g_Chr + SystemId + Config.g_Chr + Convert.ToString(intEnableLock) + Config.g_Chr + System.Environment.MachineName + Config.g_Chr;
            }
            catch (Exception ex)
            {

                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            return strANSData;
        }
    }
}
