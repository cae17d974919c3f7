/*
 * Reads and writes a group's offline and client settings by calling named stored procedures,
 * passing the group ID and each setting value as string parameters. Each method puts a new query
 * object in the shared objDB field and builds a parameter object, makes one call, and clears both
 * references in its finally block. The two readers log a failure and return the empty DataTable
 * created at their start. The two writers log a failure and then rethrow it.
 */
using System;
using EvnoLor;

namespace VeldeRel
{

    /// <summary>
    /// Reads and saves the offline settings and the client settings
    /// of a group through stored procedures.
    /// </summary>
    public class clsOffline
    {
        /// <summary>
        /// Every method reassigns this at its start and sets it to null in finally, so no reference
        /// survives from one call to the next.
        /// </summary>
        ExecuteQueries objDB;

        public System.Data.DataTable GetOfflineSettings(int intGroupID)
        {
            // Created first so that, if the query throws, the caller gets an empty table rather
            // than null.
            System.Data.DataTable objDT = new System.Data.DataTable();
            obviTor objParams;
            try
            {
                objDB = new ExecuteQueries();
                objParams = new obviTor();
                // The ID is sent as text, so 42 goes to the procedure as "42".
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objDT = objDB.SearchStoredProcedureDataTable("GROUP_GET_OFFLINE_SETTINGS_BC", objParams);
            }
            catch (Exception ex)
            {
                // Joins the exception's HRESULT, message and stack trace into one log string, then
                // the exception is swallowed and execution falls through to the return.
                BCAddin.SendLogToConsole(string.Concat(
                    System.Runtime.InteropServices.Marshal.GetHRForException(ex),
                    ": ",
                    ex.Message,
                    Environment.NewLine,
                    ex.StackTrace), 0, true);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }

            // This is the procedure's result, or the empty table from the start if the call
            // failed.
            return objDT;
        }

        public System.Data.DataTable GetBCClientSettings(int intGroupID)
        {
            System.Data.DataTable objDT = new System.Data.DataTable();
            obviTor objParams;
            try
            {
                objDB = new ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objDT = objDB.SearchStoredProcedureDataTable("GROUP_GET_CLIENT_SETTINGS_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(
                    System.Runtime.InteropServices.Marshal.GetHRForException(ex),
                    ": ",
                    ex.Message,
                    Environment.NewLine,
                    ex.StackTrace), 0, true);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }

            return objDT;
        }

        /// <summary>
        /// The three int values are passed through unchanged as text, so the stored procedure alone
        /// decides what each value means.
        /// </summary>
        public void UpdateOfflineSettings(int intGroupID, int intOfflineInternrt, int intOfflineURLFilter, int intOfflineAppBlocker)
        {
            obviTor objParams;
            try
            {
                objDB = new ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objParams.InsertParam("@OFFLINE_INTERNET", Convert.ToString(intOfflineInternrt));
                objParams.InsertParam("@OFFLINE_URL_FILTER", Convert.ToString(intOfflineURLFilter));
                objParams.InsertParam("@OFFLINE_APP_BLOCKER", Convert.ToString(intOfflineAppBlocker));
                // No result set is read back here, so the non-query call is used.
                objDB.ExecuteStoredProcedure("GROUP_SET_OFFLINE_SETTINGS_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(
                    System.Runtime.InteropServices.Marshal.GetHRForException(ex),
                    ": ",
                    ex.Message,
                    Environment.NewLine,
                    ex.StackTrace), 0, true);
                // The exception is rethrown after logging, so the caller learns that the save
                // failed, unlike in the two readers.
                throw ex;
            }
            finally
            {
                // This runs both after a successful call and on the rethrow path.
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Uses the same steps as UpdateOfflineSettings, but the third setting sent is the
        /// blocked-URL log flag instead of the URL filter.
        /// </summary>
        public void UpdateBCClientSettings(int intGroupID, int intOfflineInternrt, int intOfflineAppBlocker, int intEnableBlockedURL)
        {
            obviTor objParams;
            try
            {
                objDB = new ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objParams.InsertParam("@OFFLINE_INTERNET", Convert.ToString(intOfflineInternrt));
                objParams.InsertParam("@OFFLINE_APP_BLOCKER", Convert.ToString(intOfflineAppBlocker));
                // For an int, ToString and Convert.ToString produce the same text, so the mixed
                // styles send identical values.
                objParams.InsertParam("@ENABLE_BLOCKED_URL_LOG", intEnableBlockedURL.ToString());
                objDB.ExecuteStoredProcedure("GROUP_SET_CLIENT_SETTINGS_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(string.Concat(
                    System.Runtime.InteropServices.Marshal.GetHRForException(ex),
                    ": ",
                    ex.Message,
                    Environment.NewLine,
                    ex.StackTrace), 0, true);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }
    }
}
