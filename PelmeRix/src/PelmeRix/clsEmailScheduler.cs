/*
 * Runs stored procedures for profile names, email settings and email schedules. Each method
 * creates a fresh EvnoLor.ExecuteQueries, fills an obviTor with named parameters passed as
 * strings, runs one procedure, and drops both objects in its finally block. The three read methods
 * catch every exception, log it through APAddin.SendLogToConsole, and return an empty table. The
 * three write methods catch only FormatException, so other failures from the database layer reach
 * the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics; 

namespace PelmeRix
{
  public  class clsEmailScheduler
    {
        /// <summary>
        /// Reassigned at the start of every method and set to null in finally, so it holds an
        /// instance only while a call is running.
        /// </summary>
        private EvnoLor.ExecuteQueries objDB;
        /// <summary>
        /// Keeps the last table built by GetEmailSettings or GetEmailScheduler, since nothing
        /// clears it after the return.
        /// </summary>
        private DataTable dt;

        #region Export Import of Profiles
        public DataTable GetProfileNames(int intOperatorId)
        {
            // Starts as an empty table, so a failed query still returns a non-null result with no
            // rows or columns.
            DataTable dtable = new DataTable();
            obviTor dTablePar;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                dTablePar = new obviTor(); 
                dTablePar.InsertParam("@OPERATOR_ID", Convert.ToString(Config.g_intUserID));
                // Replaces the empty table only if the call returns normally; an exception leaves
                // dtable as created above.
                dtable = objDB.SearchStoredProcedureDataTable("PROFILES_GET_NAMES_AP", dTablePar);

            }
            catch (System.FormatException ex)
            {
                // The exception's HRESULT is joined in as a decimal integer, followed by the
                // message and stack trace, to form one log entry.
                string strConvert = "Format Exception: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                APAddin.SendLogToConsole(strConvert, 0, true);
            }
            catch (Exception ex)
            {
                string strConvert = "GetProfileNames: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                APAddin.SendLogToConsole(strConvert, 0, true);
            }
            finally
            {
                // These run on success and failure alike, so no database object outlives the call.
                objDB = null;
                dTablePar = null; 
            }
            return dtable;

        }
        #endregion //Export Import Profiles
        public DataTable GetEmailSettings()
        {
            // dt is reset before the query, so a failure returns an empty table rather than the
            // previous call's result.
            dt = new DataTable();
            obviTor dTablePar;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                dTablePar = new obviTor(); 
                // No parameters are added, so the procedure runs with an empty collection.
                dt = objDB.SearchStoredProcedureDataTable("EMAIL_GET_SETTINGS_AP", dTablePar);
            }
            catch (System.FormatException ex)
            {
                string strConvert = "Format Exception: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                APAddin.SendLogToConsole(strConvert, 0, true);

            }
            catch (Exception ex)
            {
                string strConvert = System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                APAddin.SendLogToConsole(strConvert, 0, true);
            }
            finally
            {
                objDB = null;
                dTablePar = null; 
            }
            return dt;

        }
        public DataTable GetEmailScheduler(int intEmailSchedulerId, int intOperatorId)
        {
            dt = new DataTable();
            obviTor dTablePar;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                dTablePar = new obviTor();
                // Both ids go in as strings, the form every InsertParam call in this class uses.
                dTablePar.InsertParam("@EMAIL_SCH_ID", Convert.ToString(intEmailSchedulerId));
                dTablePar.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorId));
                dt = objDB.SearchStoredProcedureDataTable("EMAIL_GET_SCHEDULER_AP", dTablePar);

            }
            catch (System.FormatException ex)
            {
                string strConvert = "Format Exception: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                APAddin.SendLogToConsole(strConvert, 0, true);

            }
            catch (Exception ex)
            {
                string strConvert = System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                APAddin.SendLogToConsole(strConvert, 0, true);
            }
            finally
            {
                objDB = null;
                dTablePar = null;
            }
            return dt;
        }

        /// <summary>
        /// Each argument is sent as-is or as its string form. No value is checked, trimmed or
        /// encrypted here before the procedure runs.
        /// </summary>
        public void InsertEmailSettings(string strDisplayName, string strEMail, string strEmailPassword, string strSMTPServer, int intPort, Int16 intAuthentication, string strAUserName, string strAPassword, Int16 intSMTPAuthentication, int intTransferEncoding, int intLogonSetting)
        {
            obviTor dTablePar;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                dTablePar = new obviTor(); 
                dTablePar.InsertParam("@DISPLAY_NAME", strDisplayName);
                dTablePar.InsertParam("@EMAIL_ADDRESS", strEMail);
                dTablePar.InsertParam("@EMAIL_PWD", strEmailPassword);
                dTablePar.InsertParam("@SMTP_SERVER", strSMTPServer);
                dTablePar.InsertParam("@PORT", Convert.ToString(intPort));
                dTablePar.InsertParam("@AUTHENTICATE", Convert.ToString(intAuthentication));
                dTablePar.InsertParam("@AUTH_USERNAME", strAUserName);
                dTablePar.InsertParam("@AUTH_PWD", strAPassword);
                dTablePar.InsertParam("@SMTP_AUTH", Convert.ToString(intSMTPAuthentication));
                dTablePar.InsertParam("@TRANSFER_ENCODING", Convert.ToString(intTransferEncoding));
                dTablePar.InsertParam("@LOGON_SETTING", Convert.ToString(intLogonSetting));

                // Runs without reading a result. Only a FormatException is caught and logged; any
                // other exception propagates after finally runs.
                objDB.ExecuteStoredProcedure("EMAIL_SET_SETTINGS_AP", dTablePar);
            }
            catch (System.FormatException ex)
            {
                string strConvert = System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                APAddin.SendLogToConsole(strConvert, 0, true);
            }
            finally
            {
                objDB = null;
                dTablePar = null; 
            }
        }
        public void deleteSchedules()
        {
            obviTor dTablePar;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                dTablePar = new obviTor();
                dTablePar.InsertParam("@OPERATOR_ID", Convert.ToString(Config.g_intUserID));
                // Sends only Config.g_intUserID; which rows the procedure changes is decided on
                // the database side.
                objDB.ExecuteStoredProcedure("EMAIL_SCHEDULER_REMOVE_AP", dTablePar);
            }
            catch (System.FormatException ex)
            {
                string strConvert = System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                APAddin.SendLogToConsole(strConvert, 0, true);

            }
            finally
            {
                objDB = null;
                dTablePar = null;
            }
        }
        /// <summary>
        /// Returns the id read back from the procedure, or the id passed in if a FormatException
        /// stops the call before that assignment.
        /// </summary>
        public int InsertEmailScheduler(int intSchedulerId, string strEmailAddress, int intProfileId, Int16 intReportFormat, Int16 intDailyWeekly, Int32 intWeekMonNo, string strSCHTime)
        {
            obviTor dTablePar;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                dTablePar = new obviTor();
                dTablePar.InsertParam("@EMAIL_SCHEDULER_ID", Convert.ToString(intSchedulerId));
                dTablePar.InsertParam("@EMAIL_ADDRESSES", Convert.ToString(strEmailAddress));
                dTablePar.InsertParam("@PROFILE_ID", Convert.ToString(intProfileId));
                dTablePar.InsertParam("@REPORT_FORMAT", Convert.ToString(intReportFormat));
                dTablePar.InsertParam("@DAILY_WEEKLY_MONTHLY", Convert.ToString(intDailyWeekly));
                dTablePar.InsertParam("@WEEKDAYS", Convert.ToString(intWeekMonNo));
                // Convert.ToDateTime parses strSCHTime under the thread's current culture, and
                // Convert.ToString writes it back the same way. A time-only input such as "14:30"
                // gets today's date, so the value sent carries both date and time. An unparseable
                // string throws FormatException here, which is caught below, and the procedure
                // never runs.
                dTablePar.InsertParam("@SCH_TIME", Convert.ToString(System.Convert.ToDateTime(strSCHTime)));
                // Convert.ToInt32 turns a null scalar into 0, and that 0 then becomes the return
                // value.
                intSchedulerId = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("EMAIL_PUT_SCHEDULER_AP", dTablePar));

            }
            catch (System.FormatException ex)
            {
                string strConvert = System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace;
                APAddin.SendLogToConsole(strConvert, 0, true);
            }
            finally
            {
                objDB = null;
                dTablePar = null; 
            }
            // Example: intSchedulerId 5 with an unparseable strSCHTime logs the error and returns
            // 5 unchanged.
            return intSchedulerId;
        }
    }
}
