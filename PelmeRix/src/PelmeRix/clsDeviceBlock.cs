/*
 * Reads and writes a device's block state by passing an object ID, an object type and a column
 * name or message to stored procedures through ExecuteQueries. Each method builds a new obviTor
 * parameter set, runs one procedure, and clears its references in finally. The read method logs
 * and rethrows any failure. The two update methods log only a FormatException and let other
 * exceptions reach the caller.
 */
using System;
using EvnoLor;

namespace PelmeRix
{
    /// <summary>
    /// Device Blocking class used to Block/Unblock Door/Reader/Relay/Input
    /// </summary>
    public class clsDeviceBlock
    {
        /// <summary>
        /// All three methods share this field. Each call assigns a new ExecuteQueries to it and
        /// sets it back to null in finally, so overlapping calls on one instance overwrite each
        /// other's reference.
        /// </summary>
        ExecuteQueries objDB = null;

        /// <summary>
        /// Get block status for relay/reader/input/door is blocked or not.
        /// </summary>
        public int GetDeviceBlockStatus(int intObjectID, int intObjectType, string strColumnName)
        {
            int intBlockStatus = 0;
            obviTor P_DstblDeviceBlock = null;
            try
            {
                objDB = new ExecuteQueries();
                P_DstblDeviceBlock = new obviTor();
                // Integer IDs and types are sent as decimal strings, so object ID 42 becomes "42".
                // The column name picks which block column the procedure reads.
                P_DstblDeviceBlock.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                P_DstblDeviceBlock.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                P_DstblDeviceBlock.InsertParam("@COLUMN_NAME", strColumnName);
                // A null scalar converts to 0 through Convert.ToInt32, which is the same value
                // intBlockStatus starts with.
                intBlockStatus = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("BLOCK_GET_STATUS_AP", P_DstblDeviceBlock));
            }
            catch (Exception ex)
            {
                // Any exception is logged as "HRESULT: message" plus the stack trace, and is then
                // passed on to the caller, so a failed read is not taken as a stored status of 0.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw;
            }
            finally
            {
                objDB = null;
                P_DstblDeviceBlock = null;
            }
            return intBlockStatus;
        }

        /// <summary>
        /// Update device block status
        /// </summary>
        public int UpdateDeviceBlockStatus(int intObjectID, int intObjectType, string strColumnName, int intBlockStatus)
        {
            int intRetValue = 0;
            obviTor P_DstblDeviceBlock = null;
            try
            {
                objDB = new ExecuteQueries();
                P_DstblDeviceBlock = new obviTor();
                // The parameters match those of the read method, plus the new status, which is
                // also sent as a decimal string.
                P_DstblDeviceBlock.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                P_DstblDeviceBlock.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                P_DstblDeviceBlock.InsertParam("@COLUMN_NAME", strColumnName);
                P_DstblDeviceBlock.InsertParam("@BLOCK_STATUS", Convert.ToString(intBlockStatus));
                // A non-numeric scalar raises FormatException, which is caught below and leaves
                // intRetValue at 0.
                intRetValue = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("BLOCK_SET_STATUS_AP", P_DstblDeviceBlock));
            }
            catch (FormatException ex)
            {
                // Only FormatException is handled here. Any other exception, such as a database
                // error, passes to the caller without being logged by this method.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                P_DstblDeviceBlock = null;
            }
            return intRetValue;
        }

        /// <summary>
        /// Update Block message
        /// </summary>
        public int UpdateDeviceBlockMessage(int intObjectID, int intObjectType, string strBlockMessage)
        {
            int intRetValue = 0;
            obviTor P_DstblDeviceBlock = null;
            try
            {
                objDB = new ExecuteQueries();
                P_DstblDeviceBlock = new obviTor();
                P_DstblDeviceBlock.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                P_DstblDeviceBlock.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                P_DstblDeviceBlock.InsertParam("@BLOCK_MESSAGE", strBlockMessage);
                // Runs without reading a result and passes no column name, so the message is set
                // for the object ID and type alone.
                objDB.ExecuteStoredProcedure("DEVICE_BLOCK_SET_STATUS_AP", P_DstblDeviceBlock);
            }
            catch (FormatException ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                P_DstblDeviceBlock = null;
            }
            // Always 0, since intRetValue is never reassigned. Callers can see completion only as
            // the absence of an exception.
            return intRetValue;
        }
    }
}
