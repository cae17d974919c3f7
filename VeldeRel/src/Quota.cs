/*
 * Writes quota settings for a user or group to the database through stored procedures and reads
 * them back, with each method calling its own procedure. Every method builds an obviTor table of
 * name-value rows with all values as text, puts a new ExecuteQueries in the shared objDB field,
 * runs the procedure, and then clears the field in finally. Failures are logged to the console.
 * SetQuotaDetails and SetAdvancedQuotaDetails then rethrow, while the other methods swallow the
 * error and either do nothing or return a default.
 */
using System;
using EvnoLor;
using System.Data;
using System.Globalization;

namespace VeldeRel
{
    /// <summary>
    /// This Class handles all the methods for Quota Management.
    /// </summary>
    public class Quota
    {
        /// <summary>
        /// Set at the start of each method's try block and reset to null in its finally, so it
        /// refers to an ExecuteQueries instance only while a call on this instance is running.
        /// </summary>
        ExecuteQueries objDB;
        /// <summary>
        /// Register the Quota Details.
        /// </summary>
        /// <param name="intGroupID"></param>
        /// <param name="intObjectID"></param>
        /// <param name="intObjectType"></param>
        /// <param name="intMode"></param>
        /// <param name="intQuota"></param>
        /// <param name="intInternetON"></param>
        /// <param name="intTemp_Quota"></param>
        /// <param name="dtTemp_Quota_Date"></param>
        /// <param name="intAdditional"></param>
        public void SetQuotaDetails(int intGroupID, int intObjectID, int intObjectType, int intMode, int intQuota, int intInternetON, int intTemp_Quota,
            DateTime dtTemp_Quota_Date, int intAdditional)
        {
            // Collects the nine arguments as text rows in the order listed here; each int goes
            // through Convert.ToString, so a quota of 500 is sent as "500".
            obviTor dtparam = new obviTor();

            try
            {
              // Created inside the try, so a failure while constructing it is logged and rethrown
              // like any other error.
              objDB = new ExecuteQueries();
              dtparam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
              dtparam.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
              dtparam.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
              dtparam.InsertParam("@MODE", Convert.ToString(intMode));
              dtparam.InsertParam("@QUOTA", Convert.ToString(intQuota));
              dtparam.InsertParam("@INTERNET_ON", Convert.ToString(intInternetON));
              dtparam.InsertParam("@TEMP_QUOTA", Convert.ToString(intTemp_Quota));
              // The date goes out in the sortable ISO 8601 format with the invariant culture, so
              // the text does not depend on the machine's regional settings.
              dtparam.InsertParam("@TEMP_QUOTA_DATE", dtTemp_Quota_Date.ToString("s", CultureInfo.InvariantCulture));
              dtparam.InsertParam("@ADDITIONAL_ADD", Convert.ToString(intAdditional));

              // Runs QUOTA_SET_ALL_BC without reading a result; a failure here or while building
              // the parameters reaches the catch below.
              objDB.ExecuteStoredProcedure("QUOTA_SET_ALL_BC", dtparam);
            }
            catch (Exception catchException)
            {
                // Logs the HResult, message and stack trace to the console and passes the exception
                // on, so the caller does not go on as if the quota were saved.
                BCAddin.SendLogToConsole(catchException.HResult + ": " + catchException.Message + Environment.NewLine + catchException.StackTrace, 0, true);
                throw;
            }
            finally 
            {
             // Runs on success and failure alike, including after the rethrow, so objDB does not
             // keep the ExecuteQueries instance past this call.
             objDB = null;
             dtparam = null;
            }
        }

        /// <summary>
        /// Register the Advanced Quota Details.
        /// </summary>
        /// <param name="intGroupID"></param>
        /// <param name="intObjectID"></param>
        /// <param name="intObjectType"></param>
        /// <param name="intMode"></param>
        /// <param name="strQuotaMessage"></param>
        /// <param name="intQuotaSession"></param>
        /// <param name="intUser_Notification"></param>
        /// <param name="intNotify_Time"></param>
        /// <param name="intInternetActivity"></param>
        public void SetAdvancedQuotaDetails(int intGroupID, int intObjectID, int intObjectType, int intMode, string strQuotaMessage, int intQuotaSession, 
            int intUser_Notification, int intNotify_Time, int intInternetActivity)
        {
            // Same pattern as SetQuotaDetails, except that the message string is added as given,
            // with no conversion.
            obviTor dtparam = new obviTor();

            try
            {
                objDB = new ExecuteQueries();
                dtparam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                dtparam.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                dtparam.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                dtparam.InsertParam("@MODE", Convert.ToString(intMode));
                dtparam.InsertParam("@QUOTA_MESSAGE", strQuotaMessage);
                dtparam.InsertParam("@QUOTA_SESSION", Convert.ToString(intQuotaSession));
                dtparam.InsertParam("@USER_NOTIFICATION", Convert.ToString(intUser_Notification));
                dtparam.InsertParam("@NOTIFY_TIME", Convert.ToString(intNotify_Time));
                dtparam.InsertParam("@INTERNET_ACTIVITY", intInternetActivity.ToString());
                
                // Unlike SetEnableQuota and RemoveTempQuotaDetails, this method rethrows after
                // logging, so the caller learns that the advanced settings were not written.
                objDB.ExecuteStoredProcedure("QUOTA_SET_ADVANCED_BC", dtparam);
            }
            catch (Exception catchException)
            {
                BCAddin.SendLogToConsole(catchException.HResult + ": " + catchException.Message + Environment.NewLine + catchException.StackTrace, 0, true);
                throw;
            }
            finally
            {
                objDB = null;
                dtparam = null;
            }
        }

        /// <summary>
        /// Get the Quota Details for a User or Group.
        /// </summary>
        /// <param name="intObjectID"></param>
        /// <param name="intGroupID"></param>
        /// <param name="intObjectType"></param>
        /// <returns></returns>
        public DataTable getQuotaDetails(int intObjectID, int intGroupID, int intObjectType)
        {
            // Starts as an empty table with no columns and is replaced only when the search
            // returns, so on any failure the caller gets this empty table back rather than null.
            DataTable dt = new DataTable();
            obviTor dtparam = new obviTor();

            try
            {
                objDB = new ExecuteQueries();
                dtparam.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                dtparam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                dtparam.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));

                dt = objDB.SearchStoredProcedureDataTable("QUOTA_GET_ALL_BC", dtparam);
            }
            catch (FormatException catchFormatException)
            {
                // A FormatException is logged the same way as any other error and, like them, is
                // not rethrown.
                BCAddin.SendLogToConsole(catchFormatException.HResult + ": " + catchFormatException.Message + Environment.NewLine + catchFormatException.StackTrace, 0, true);
            }
            catch (Exception catchException)
            {
                BCAddin.SendLogToConsole(catchException.HResult + ": " + catchException.Message + Environment.NewLine + catchException.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                dtparam = null;
            }
            // Reached on success and failure alike, since both catch blocks fall through.
            return dt;
        }

        /// <summary>
        /// Set Quota System On or OFF for User or Group
        /// </summary>
        /// <param name="intObjectID"></param>
        /// <param name="intGroupID"></param>
        /// <param name="intObjectType"></param>
        /// <param name="intSchType"></param>
        /// <param name="intQuotaON"></param>
        /// <param name="intMode"></param>
        public void SetEnableQuota(int intObjectID, int intGroupID, int intObjectType, int intSchType, int intQuotaON, int intMode)
        {
            // Sends the schedule type and on/off flag, together with the object and group
            // identity, to QUOTA_SET_ENABLE_BC.
            obviTor dtparam = new obviTor();

            try
            {
                objDB = new ExecuteQueries();
                dtparam.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                dtparam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                dtparam.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                dtparam.InsertParam("@SCHEDULE_TYPE", Convert.ToString(intSchType));
                dtparam.InsertParam("@QUOTA_ON", Convert.ToString(intQuotaON));
                dtparam.InsertParam("@MODE", Convert.ToString(intMode));

                objDB.ExecuteStoredProcedure("QUOTA_SET_ENABLE_BC", dtparam);
            }
            catch (Exception catchException)
            {
                // Errors are logged and swallowed, so the caller gets no sign that the enable
                // state was not saved.
                BCAddin.SendLogToConsole(catchException.HResult + ": " + catchException.Message + Environment.NewLine + catchException.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                dtparam = null;
            }
        }

        /// <summary>
        /// Gets the Quota Status i.e. whether the Quota is enabled
        /// </summary>
        /// <param name="intObjectId"></param>
        /// <param name="intObjectType"></param>
        /// <param name="intGroupID"></param>
        /// <returns></returns>
        public int getQuotaStatus(int intObjectId, int intObjectType, int intGroupID)
        {
            // Stays 0 unless both the scalar call and the conversion succeed, so 0 comes back both
            // for a stored 0 and for any failure.
            int intScheduletype = 0;
            obviTor dtparam = new obviTor();
            
            try
            {
                objDB = new ExecuteQueries();
                dtparam.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
                dtparam.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                dtparam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                // Convert.ToInt32 turns a null scalar into 0 and a numeric string such as "1" into
                // 1; a value it cannot convert throws and is caught below.
                intScheduletype = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("QUOTA_GET_ENABLE_BC", dtparam));
            }
            catch (Exception catchException)
            {
                BCAddin.SendLogToConsole(catchException.HResult + ": " + catchException.Message + Environment.NewLine + catchException.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                dtparam = null;
            }

            return intScheduletype;
        }

        /// <summary>
        /// Reads one integer from QUOTA_GET_TEMP_QUOTA_BC. It returns 0 for a null result and also
        /// for any error, and the caller cannot tell these apart.
        /// </summary>
        public int getTempQuota(int intObjectId, int intGroupID, int intObjectType)
        {
            int intTempQuota = 0;
            obviTor dtparam = new obviTor();
            try
            {
                objDB = new ExecuteQueries();
                dtparam.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
                dtparam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                dtparam.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));

                intTempQuota = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("QUOTA_GET_TEMP_QUOTA_BC", dtparam));
            }
            catch (Exception catchException)
            {
                BCAddin.SendLogToConsole(catchException.HResult + ": " + catchException.Message + Environment.NewLine + catchException.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                dtparam = null;
            }

            return intTempQuota;
        }

        /// <summary>
        /// Remove the Temp Quota Details.
        /// </summary>
        /// <param name="intGroupID"></param>
        /// <param name="intObjectID"></param>
        /// <param name="intObjectType"></param>
        /// <param name="intMode"></param>
        public void RemoveTempQuotaDetails(int intGroupID, int intObjectID, int intObjectType, int intMode)
        {
            // Passes the same four identifying values the setters use, in the same order, to
            // QUOTA_REMOVE_TEMP_QUOTA_BC.
            obviTor dtparam = new obviTor();

            try
            {
                objDB = new ExecuteQueries();
                dtparam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                dtparam.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                dtparam.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                dtparam.InsertParam("@MODE", Convert.ToString(intMode));

                objDB.ExecuteStoredProcedure("QUOTA_REMOVE_TEMP_QUOTA_BC", dtparam);
            }
            catch (Exception catchException)
            {
                // Logged and not rethrown, so the method returns normally even if the procedure
                // failed.
                BCAddin.SendLogToConsole(catchException.HResult + ": " + catchException.Message + Environment.NewLine + catchException.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                dtparam = null;
            }
        }
    }
}
