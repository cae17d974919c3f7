/*
 * Wraps three stored-procedure calls that add a device to a list, remove one, and read a group's
 * allowed list. Each method creates a new query runner in the shared field, fills an obviTor
 * parameter set with string values, and runs its procedure. Any exception is logged to the console
 * with its HRESULT and then swallowed, so callers get a default result instead of an error. The
 * finally block clears the field after every call.
 */
using System;
using System.Runtime.InteropServices;
using System.Data;

namespace PelmeRix {
    public class clsDeviceList {
        
        /// <summary>
        /// Shared by all three methods: each one overwrites it at the start and sets it back to
        /// null in its finally block.
        /// </summary>
        EvnoLor.ExecuteQueries objDB = null;
        
        /// <summary>
        /// Returns the procedure's scalar as an Int32, or 0 if parsing, conversion or the call
        /// throws.
        /// </summary>
        public Int32 InsertDeviceList(string strProductID, string strProductDescription, Int16 intDeviceType, Int16 intIsReceived, string strAccessTime)
        {
            Int32 intResult = 0;
            obviTor objParams = null;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();

                //prepare parameters
                objParams.InsertParam("@GROUP_ID", Convert.ToString(APAddin.intConsoleGroupId));
                objParams.InsertParam("@PRODUCT_ID", strProductID);
                objParams.InsertParam("@PRODUCT_DESC", strProductDescription);
                objParams.InsertParam("@DEVICE_TYPE", "1");
                // Parses strAccessTime with Convert.ToDateTime and turns it back into a string;
                // unparsable text throws FormatException, which the general catch logs before
                // returning 0.
                objParams.InsertParam("@LAST_CONNECTED", Convert.ToString(Convert.ToDateTime(strAccessTime)));

                //call sproc to import the device into the list
                intResult = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("DEVICE_IMPORT_LIST_AP", objParams));
                //push log msg to console
                APAddin.SendLogToConsole("DeviceList inserted:" + strProductID.ToString() + "; " + strProductDescription + "; " + intDeviceType + "; " + intIsReceived + "; " + strAccessTime, 1, true);

            }
            catch (Exception ex)
            {
                // Marshal.GetHRForException puts the exception's HRESULT in front of the message
                // and stack trace.
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return intResult;
        }

        /// <summary>
        /// Returns nothing, so a failed removal is visible only in the console log.
        /// </summary>
        public void RemoveProductID(string strVendorName, int intDeviceListID, int intSelMode, int intGroupID)
        {
            obviTor objParams = null;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();

                //prepare parameters
                objParams.InsertParam("@VENDOR_NAME", strVendorName);
                objParams.InsertParam("@DEVICE_LIST_ID", Convert.ToString(intDeviceListID));
                objParams.InsertParam("@SELMODE", Convert.ToString(intSelMode));
                objParams.InsertParam("@GROUPID", Convert.ToString(intGroupID));
                
                //call sproc to remove the device from the list
                objDB.ExecuteStoredProcedure("DEVICE_LIST_REMOVE_AP", objParams);
                
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        public DataTable GetListDetails(int intGroupID)
        {
            // Starts as an empty table so that a failed call returns an empty DataTable rather
            // than null.
            DataTable rsResult = new DataTable();
            obviTor objParams = null;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();

                //prepare parameters
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                //call sproc to get the allowed list of the group
                rsResult = objDB.SearchStoredProcedureDataTable("ALLOWED_LIST_GET_AP", objParams);

            }
            catch (FormatException ex)
            {
                // The FormatException handler must come before the general Exception handler, or
                // the compiler rejects the more specific catch.
                APAddin.SendLogToConsole("Format Exception :" + Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return rsResult;
        }
    }
}
