using System;
using System.Data;
using System.Runtime.InteropServices;
using EvnoLor;

namespace PelmeRix
{
    /// <summary>
    /// The allowed device list of a group: its devices, the list's on/off switch and each
    /// device's active flag. Each method runs one stored procedure and logs its errors.
    /// </summary>
    public class clsAllowedList
    {
        /// <summary>
        /// The devices on the group's allowed list (DEVICELIST_ID, PRODUCT_ID, PRODUCT_DESC,
        /// DEVICE_TYPE, FILTER_STATUS); null when the read fails.
        /// </summary>
        public DataTable GetDeviceList(int intGroupID)
        {
            try
            {
                obviTor objParam = new obviTor();
                objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                return new ExecuteQueries().SearchStoredProcedureDataTable("DEVICE_GET_LIST_AP", objParam);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                return null;
            }
        }

        /// <summary>
        /// Whether the allowed list is switched on for the group (or the computer, object type 1).
        /// </summary>
        public static bool GetEnableAllowedListStatus(int intGroupID, int intComputerID)
        {
            try
            {
                obviTor objParam = new obviTor();
                objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objParam.InsertParam("@COMPUTER_ID", Convert.ToString(intComputerID));
                objParam.InsertParam("@OBJECT_TYPE", intComputerID == 0 ? "0" : "1");
                object objStatus = new ExecuteQueries().ExecuteStoredProcedureScalar("ALLOWED_GET_ENABLE_AP", objParam);
                return objStatus != null && objStatus != DBNull.Value && Convert.ToInt32(objStatus) == 1;
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                return false;
            }
        }

        public void UpdateEnableAllowedList(int intGroupID, int intEnable)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
            objParam.InsertParam("@ENABLE_ALLOWED_STATUS", Convert.ToString(intEnable));
            Run("ALLOWED_LIST_SET_ENABLE_AP", objParam);
        }

        public void RemoveAllowedList(int intDeviceListID, int intGroupID)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam("@DEVICE_LIST_ID", Convert.ToString(intDeviceListID));
            objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
            Run("ALLOWED_LIST_REMOVE_AP", objParam);
        }

        public void UpdateActiveStatus(int intAllowedListID, int intActiveStatus)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam("@ALLOWED_LIST_ID", Convert.ToString(intAllowedListID));
            objParam.InsertParam("@ACTIVE_STATUS", Convert.ToString(intActiveStatus));
            Run("ALLOWED_LIST_SET_ACTIVE_AP", objParam);
        }

        private void Run(string strProcedure, obviTor objParam)
        {
            try
            {
                new ExecuteQueries().ExecuteStoredProcedure(strProcedure, objParam);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
    }
}
