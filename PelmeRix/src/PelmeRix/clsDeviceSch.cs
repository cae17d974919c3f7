/// <summary>
/// Functions to add/modify/remove device schedule
/// </summary>
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EvnoLor;
using System.Data;

namespace PelmeRix
{
    /// <summary>
    /// Each public method opens its own ExecuteQueries, runs one stored procedure and logs errors
    /// to the console instead of returning them.
    /// </summary>
    public class clsDeviceSch
    {
        /// <summary>
        /// This field is shared by all methods and is set to null after each call, so concurrent
        /// calls on one instance would overwrite each other's connection object.
        /// </summary>
        ExecuteQueries objDB;
        #region Save/Update/Remove Group Device Scheduler
        /// <summary>
        /// Insert Group Device Scheduler
        /// </summary>
        /// <param name="intGroupID">Group id of device whose schedule is to be updated</param>
        /// <param name="intDayWeekMonth">Daily/Weekly/Monthly Flag</param>
        /// <param name="intWeekdays">These are weekdays selected in schedule. If Daily flag is selected all days will be stored else weekdays</param>
        /// <param name="intDeviceType">Device Type</param>
        /// <param name="intBlockType">This Flag will be used for Block/unblock door access into device</param>
        /// <param name="strStartTime">Block/unblock start time of device</param>
        /// <param name="strStopTime">Block/unblock stop time of device</param>
        /// <returns>It contains inserted record group schedule id, retunted from Stored Procedure</returns>
        public int InsertDeviceScheduler(int intGroupID,int intDayWeekMonth,int intWeekdays, int intDeviceType,
                                         int intBlockType, string strStartTime, string strStopTime)
        {
            // The method returns 0 whenever the procedure is not reached or a format error is
            // caught.
            int intRetVal = 0;
            try
            {
                objDB = new ExecuteQueries();

                obviTor objParam = new obviTor();
                objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));        // nvarchar
                objParam.InsertParam("@DAILY_WEEKLY_MONTHLY", Convert.ToString(intDayWeekMonth));   // nvarchar
                objParam.InsertParam("@WEEKDAYS", Convert.ToString(intWeekdays));   // nvarchar
                objParam.InsertParam("@DEVICE_TYPE", Convert.ToString(intDeviceType));         // nvarchar
                objParam.InsertParam("@BLOCK_TYPE", Convert.ToString(intBlockType));       // nvarchar
                // Only the short time text of the parsed value is sent, so any date part in
                // strStartTime is dropped. Its format follows the current culture, for example
                // "2:30 PM" under en-US. A string that does not parse throws FormatException,
                // which the catch below logs, and the method then returns 0.
                objParam.InsertParam("@START_TIME", Convert.ToString(Convert.ToDateTime(strStartTime).ToShortTimeString()));         // nvarchar
                objParam.InsertParam("@STOP_TIME", Convert.ToString(Convert.ToDateTime(strStopTime).ToShortTimeString()));           // nvarchar
                
                // The scalar result is taken as the new schedule id. It stays 0 when parsing
                // fails, so callers can treat 0 as "nothing inserted".
                intRetVal = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_DEVICE_SCH_PUT_AP", objParam));
            }
            catch (FormatException ex)
            {
                APAddin.SendLogToConsole((Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace), 0, true);
            }
            finally
            {
                // This only drops the reference and does not close or dispose anything.
                objDB = null;
            }

            return intRetVal;
        }


        /// <summary>
        /// Update Group Device Scheduler
        /// </summary>
        /// <param name="intGroupSchedulerID">Unique Group schedule id of the record to update</param>
        /// <param name="intGroupID">Group id of device whose schedule is to be updated</param>
        /// <param name="intDayWeekMonth">Daily/Weekly/Monthly Flag</param>
        /// <param name="intWeekdays">These are weekdays selected in schedule. If Daily flag is selected all days will be stored else weekdays</param>
        /// <param name="intDeviceType">Device Type</param>
        /// <param name="intBlockType">This Flag will be used for Block/unblock door access into device</param>
        /// <param name="strStartTime">Block/unblock start time of device</param>
        /// <param name="strStopTime">Block/unblock stop time of device</param>
        /// <returns>It contains the updated record group schedule id</returns>
        public int UpdateDeviceScheduler(int intGroupSchedulerID, int intGroupID, int intDayWeekMonth, int intWeekdays,
                                         int intDeviceType, int intBlockType, string strStartTime, string strStopTime)
        {
            // The method returns 0 when a format error stops the call.
            int intRetVal = 0;
           
                try
                {
                    objDB = new ExecuteQueries();

                    obviTor objParam = new obviTor();
                    objParam.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intGroupSchedulerID));    // nvarchar
                    objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));    // nvarchar
                    objParam.InsertParam("@DAILY_WEEKLY_MONTHLY", Convert.ToString(intDayWeekMonth));   // nvarchar
                    objParam.InsertParam("@WEEKDAYS", Convert.ToString(intWeekdays));   // nvarchar
                    objParam.InsertParam("@DEVICE_TYPE", Convert.ToString(intDeviceType));     // nvarchar
                    objParam.InsertParam("@BLOCK_TYPE", Convert.ToString(intBlockType));       // nvarchar
                    // Unlike the insert, the full date-and-time text of the parsed value is sent
                    // here, in current-culture format, so the stored text keeps the date part.
                    objParam.InsertParam("@START_TIME", Convert.ToString(Convert.ToDateTime(strStartTime)));         // nvarchar
                    objParam.InsertParam("@STOP_TIME", Convert.ToString(Convert.ToDateTime(strStopTime)));           // nvarchar
                    
                    intRetVal = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_DEVICE_SCH_SET_AP", objParam));
                }
                catch (FormatException ex)
                {
                    APAddin.SendLogToConsole((Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace), 0, true);
                }
                finally
                {
                    objDB = null;
                }
           
            return intRetVal;
        }

        /// <summary>
        /// Remove Group Device Schedule
        /// </summary>
        /// <param name="intGroupSchedulerID">Unique Group schedule id to remove particular record</param>
        /// <returns>True if any row was removed</returns>
        public bool RemoveDeviceScheduler(int intGroupSchedulerID)
        {
            bool blnRetVal = false;
            int noOfRowsAffected = 0;
            obviTor obviTor;
            try
            {
                objDB = new ExecuteQueries();
                obviTor = new obviTor();
                obviTor.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intGroupSchedulerID));
                // The scalar result is read as a count of affected rows. A null or DBNull scalar
                // converts to 0 and so reports false.
                noOfRowsAffected = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_DEVICE_SCH_REMOVE_AP", obviTor));
                if (noOfRowsAffected > 0)
                    blnRetVal = true;
                else
                    blnRetVal = false;
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole((Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace), 0, true);
            }
            finally
            {
                objDB = null;
                obviTor = null;
            }
            return blnRetVal;

        }
        #endregion

        #region Get Group Device Scheduler 
        /// <summary>
        /// Get Device Schedular Details
        /// </summary>
        /// <param name="intGroupID">Group Id</param>
        /// <returns>Device Schedular details</returns>
        public DataTable GetDeviceSchedulerDetails(int intGroupID)
        {           
            DataTable objData = new DataTable();
            obviTor obviTor;
            
                try
                {
                    objDB = new ExecuteQueries();
                    obviTor = new obviTor();
                    obviTor.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                    // On failure the empty table created above is returned, never null, so callers
                    // can bind it without a null check.
                    objData = objDB.SearchStoredProcedureDataTable("GROUP_DEVICE_SCH_GET_AP", obviTor);
                    
                }
                catch (FormatException ex)
                {
                    APAddin.SendLogToConsole(("Format Exception: " + Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace), 0, true);
                }

                catch (Exception ex)
                {
                    APAddin.SendLogToConsole((Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace), 0, true);
                }
                finally
                {
                    objDB = null;
                    obviTor = null;
                }
            
            return objData;
        }
        #endregion

        #region Set/Get Device Scheduler Flag
        /// <summary>
        /// Used to enable/disable device schedular flag in device table
        /// </summary>
        /// <param name="intGroupID">Group id of device whose flag is to be implemented</param>
        /// <param name="intEnable">Enable-1/Disable-0 flag of device schudular</param>
        public void EnableDeviceScheduler(int intGroupID, int intEnable)
        {
            obviTor obviTor;
            try
            {
                objDB = new ExecuteQueries();
                obviTor = new obviTor();
                obviTor.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                // The value is passed through unchecked, so values other than 1 and 0 reach the
                // procedure unchanged.
                obviTor.InsertParam("@ENABLE_DEVICE_SCH", Convert.ToString(intEnable));
                objDB.ExecuteStoredProcedure("DEVICE_SCH_SET_ENABLE_AP", obviTor);
            }
            catch (FormatException ex)
            {
                APAddin.SendLogToConsole((Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace), 0, true);
            }
            finally
            {
                objDB = null;
                obviTor = null;
            }
           
        }

        /// <summary>
        /// Used to retreive device schedular flag
        /// </summary>
        /// <param name="intGroupID">Group id of device whose flag is to be implemented</param>
        /// <returns>Enable-True/Disable-False flag of device schudular</returns>
        public bool GetEnableDeviceScheduler (int intGroupID)
        {
            bool blnRetVal=false;
            int intEnable=0;
            obviTor obviTor;
            try
            {
                objDB = new ExecuteQueries();
                obviTor = new obviTor();
                obviTor.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                obviTor.InsertParam("@COMPUTER_ID", "0");
                obviTor.InsertParam("@OBJECT_TYPE", "0");
                // Only the value 1 means enabled. Any other number, including 0 and a null scalar,
                // gives false.
                intEnable= Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("DEVICE_SCH_GET_ENABLE_AP", obviTor));
                if (intEnable == 1)
                    blnRetVal = true;
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole((Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace), 0, true);
            }
            finally
            {
                objDB = null;
                obviTor = null;
            }

            return blnRetVal;

        }

        #endregion
      
    }

}
