/*
 * Wraps the operator-related stored procedures behind one public method each, so callers pass
 * plain integers and strings and never build commands themselves. Every method follows the same
 * path: it creates a fresh ExecuteQueries and obviTor, adds each value to the obviTor with
 * InsertParam under a fixed "@" name (numbers turned to text with Convert.ToString), then hands
 * the procedure name and the obviTor to one of ExecuteStoredProcedure,
 * ExecuteStoredProcedureScalar, SearchStoredProcedure or SearchStoredProcedureDataTable. No state
 * is shared between calls, so the methods can be called in any order. Failures are written to
 * clsLogToFile; most methods then rethrow, but a few return a default or simply end.
 */
using EvnoLor;
using System;
using System.Data;
using System.Diagnostics;

namespace BelreRix
{
    #region operations
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls, and each call sets up its
    /// own query objects.
    /// </summary>
    public class operations
    {
        #region getUserOperations
        /// <summary>
        /// Reads the operations text for one operator through OPERATOR_GET_OPERATIONS and returns
        /// it as a string.
        /// </summary>
        public string getUserOperations(int UserId)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            // Stays null only if the scalar call throws, and in that case the method rethrows, so
            // callers never receive this null.
            string strOperations = null;

            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(UserId));
                // Convert.ToString turns a null object result into an empty string, so an operator
                // with no row comes back as "" rather than null.
                strOperations = Convert.ToString(objExecuteQueries.ExecuteStoredProcedureScalar("OPERATOR_GET_OPERATIONS", objobviTor));

            }
            catch (Exception ex)
            {
                // The log entry is the HResult, a colon, the message, a line break and the stack
                // trace, written with the error log type; the same format is used in every method
                // below.
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // Rethrowing means the caller sees the failure after it has been logged, and the
                // return below is skipped.
                throw ex;
            }
            finally
            {
                // Clearing the two locals here runs whether the call succeeded or threw; it does
                // not change the value returned.
                objExecuteQueries = null;
                objobviTor = null;
            }
            return strOperations;

        }
        #endregion

        #region AddOperatorGroups
        /// <summary>
        /// Links an operator to a group by running OPERATOR_PUT_GROUP with the two IDs; nothing
        /// here checks whether the link already exists, OperatorGroupExist is a separate call for
        /// that.
        /// </summary>
        public void AddOperatorGroups(int intOperatorID, int intGroupID)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objobviTor.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                // Nothing is returned, so success is known only by the absence of an exception.
                objExecuteQueries.ExecuteStoredProcedure("OPERATOR_PUT_GROUP", objobviTor);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }

        }
        #endregion

        #region UpdateOperatorPermissions
        /// <summary>
        /// Saves the permission string for one operator and one solution number through
        /// OPERATOR_SET_PERMISSIONS.
        /// </summary>
        public void UpdateOperatorPermissions(int intOperatorID, string strOperatorPermissions, int intSolution)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                // The permission text is passed as given, without the Trim used by the
                // default-permission setters further down.
                objobviTor.InsertParam("@OPERATOR_PERMISSIONS", strOperatorPermissions);
                objobviTor.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                objExecuteQueries.ExecuteStoredProcedure("OPERATOR_SET_PERMISSIONS", objobviTor);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }

        }
        #endregion

        #region getOperatorPermission
        /// <summary>
        /// Reads the permission string for an operator and solution pair, the read counterpart of
        /// UpdateOperatorPermissions.
        /// </summary>
        public string getOperatorPermission(int intOperatorID, int intSolution)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            // Starts as an empty string so that a failed call still returns "" rather than null.
            string Operationpermission = "";
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objobviTor.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                // A missing result also becomes "" through Convert.ToString, so callers cannot
                // tell a failure from an empty permission set by the value alone.
                Operationpermission = Convert.ToString(objExecuteQueries.ExecuteStoredProcedureScalar("OPERATOR_GET_PERMISSIONS", objobviTor));
            
            }
            catch (Exception ex)
            {
                // This catch logs and does not rethrow, so the method always returns normally with
                // whatever Operationpermission held.
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            { 
                objExecuteQueries = null;
                objobviTor = null;
            }
            return Operationpermission;
        }
        #endregion

        #region OperatorGroupExist
        /// <summary>
        /// Returns the integer produced by OPERATOR_GET_GROUP for the operator and group pair.
        /// </summary>
        public int OperatorGroupExist(int intOperatorID, int intGroupID)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objobviTor.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                // The return sits inside try, so the finally block still runs before the value
                // reaches the caller; a null result converts to 0.
                return Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("OPERATOR_GET_GROUP", objobviTor));


            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
        }
        #endregion

        #region GetAllOperatorGroups
        /// <summary>
        /// Fetches every group row for one operator through OPERATOR_GET_GROUP_ALL as a DataSet.
        /// </summary>
        public DataSet GetAllOperatorGroups(int intOperatorID)
        {
            DataSet dsConsultions;
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;

            try
            {
                // This empty DataSet is replaced by the search result on the next lines; if the
                // search throws, the exception is rethrown and this object is never returned.
                dsConsultions = new DataSet();
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                dsConsultions = objExecuteQueries.SearchStoredProcedure("OPERATOR_GET_GROUP_ALL", objobviTor);
            }
            catch (System.Exception ex)
            {
                // Uses a literal carriage return and line feed instead of Environment.NewLine; on
                // Windows the log text comes out the same.
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);

                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
            return dsConsultions;
        }
        #endregion

        #region RemoverOperatorGroup
        /// <summary>
        /// Removes one operator and group link through OPERATOR_REMOVE_GROUP, the reverse of
        /// AddOperatorGroups.
        /// </summary>
        public void RemoverOperatorGroup(int intOperatorID, int intGroupID)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objobviTor.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objExecuteQueries.ExecuteStoredProcedure("OPERATOR_REMOVE_GROUP", objobviTor);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
        }
        #endregion

        #region RemoverOperatorGroupAll
        /// <summary>
        /// Runs OPERATOR_REMOVE_GROUP_ALL for one operator, passing one operations string for each
        /// of the five areas CW, AP, BC, BR and PM alongside the operator ID.
        /// </summary>
        public void RemoverOperatorGroupAll(int intOperatorID, string strCWPermissions, string strAPPermissions, string strBCPermissions, string strBRPermissions, string strPMPermissions)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                // These five strings are passed unchanged, so a null or untrimmed value goes to
                // the procedure as it is.
                objobviTor.InsertParam("@OPERATOR_OPERATIONS_CW", strCWPermissions);
                objobviTor.InsertParam("@OPERATOR_OPERATIONS_AP", strAPPermissions);
                objobviTor.InsertParam("@OPERATOR_OPERATIONS_BC", strBCPermissions);
                objobviTor.InsertParam("@OPERATOR_OPERATIONS_BR", strBRPermissions);
                objobviTor.InsertParam("@OPERATOR_OPERATIONS_PM", strPMPermissions);
                objExecuteQueries.ExecuteStoredProcedure("OPERATOR_REMOVE_GROUP_ALL", objobviTor);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
        }
        #endregion

        #region GetAllOperatorPermissions
        /// <summary>
        /// Loads every permission row for one operator from OPERATOR_GET_PERMISSIONS_ALL as a
        /// single DataTable.
        /// </summary>
        public DataTable GetAllOperatorPermissions(int intOperatorID)
        {
            // The empty table created here is replaced by the search result; on failure the method
            // rethrows, so it is never handed back empty.
            DataTable dtPermissions = new DataTable();
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;

            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                dtPermissions = objExecuteQueries.SearchStoredProcedureDataTable("OPERATOR_GET_PERMISSIONS_ALL", objobviTor);
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
            return dtPermissions;
        }
        #endregion

        #region GetOperatorPasswordOptions

        /// <summary>
        /// Reads the password detail rows for an operator from OPERATOR_GET_PWD_DETAILS.
        /// </summary>
        public DataTable GetOperatorPasswordOptions(int intOperatorID)
        {
            // Unlike GetAllOperatorPermissions, this initial empty table is what the caller
            // receives if the search fails, because the catch below does not rethrow.
            DataTable dtoperatorpwdoptions = new DataTable();
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;

            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                dtoperatorpwdoptions = objExecuteQueries.SearchStoredProcedureDataTable("OPERATOR_GET_PWD_DETAILS", objobviTor);
            }
            catch (Exception ex)
            {

                // Logs only; control then falls through to the return, so a failed lookup looks
                // like an operator with no password rows.
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
            return dtoperatorpwdoptions;
        }
        #endregion

        #region UpdateOperatorPasswordOptions
        /// <summary>
        /// Sends a days value and the current local time to OPERATOR_SET_PWD_DETAILS for one
        /// operator.
        /// </summary>
        public void UpdateOperatorPasswordOptions(int intOperatorID, int intDaysMore)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objobviTor.InsertParam("@DAYS_MORE", Convert.ToString(intDaysMore));
                // The time is sent as text in month/day/year order with a 12-hour clock and an
                // AM/PM marker, so 14:05:09 becomes "02:05:09 PM"; anything reading this value has
                // to parse that same layout.
                objobviTor.InsertParam("@LAST_ACCESSED", Microsoft.VisualBasic.Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm:ss tt"));
                objExecuteQueries.ExecuteStoredProcedure("OPERATOR_SET_PWD_DETAILS", objobviTor);

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a caller gets no sign that the password
                // details were not saved.
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
        }
        #endregion

        #region GetOperatorSettings
        /// <summary>
        /// Reads the stored settings rows for an operator from OPERATOR_GET_SETTINGS and rethrows
        /// on failure.
        /// </summary>
        public DataTable GetOperatorSettings(int intOperatorID)
        {
            DataTable dtoperatorsettings = new DataTable();
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;

            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                dtoperatorsettings = objExecuteQueries.SearchStoredProcedureDataTable("OPERATOR_GET_SETTINGS", objobviTor);
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
            return dtoperatorsettings;
        }

        #endregion

        #region UpdateOperatorSettings
        /// <summary>
        /// Saves an operator's height, width, position, mode, panel, solution and window state
        /// through OPERATOR_SET_SETTINGS, each value sent as text.
        /// </summary>
        public void UpdateOperatorSettings(int intOperatorID, int intHeight, int intWidth, int intX, int intY, int intMode, int intPanel, int intSolution, int intWindowState)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                // Every integer goes through Convert.ToString, so negative coordinates such as -8
                // are sent as "-8" without any range check here.
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objobviTor.InsertParam("@HEIGHT", Convert.ToString(intHeight));
                objobviTor.InsertParam("@WIDTH", Convert.ToString(intWidth));
                objobviTor.InsertParam("@X", Convert.ToString(intX));
                objobviTor.InsertParam("@Y", Convert.ToString(intY));
                objobviTor.InsertParam("@MODE", Convert.ToString(intMode));
                objobviTor.InsertParam("@PANEL", Convert.ToString(intPanel));
                objobviTor.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                objobviTor.InsertParam("@WINDOW_STATE", Convert.ToString(intWindowState));
                objExecuteQueries.ExecuteStoredProcedure("OPERATOR_SET_SETTINGS", objobviTor);

            }
            catch (Exception ex)
            {
                // As with the password details, a failure is only logged and the method returns
                // normally.
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);

            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }

        }
        #endregion

        #region OperatorparentGroupExist
        /// <summary>
        /// Returns the integer from OPERATOR_GET_GROUPS_EXIST for the operator and group pair,
        /// following the same pattern as OperatorGroupExist but against a different procedure.
        /// </summary>
        public int OperatorparentGroupExist(int intOperatorID, int intGroupID)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objobviTor.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                // A null result converts to 0; a result that is not a number makes Convert.ToInt32
                // throw, and that is logged and rethrown below.
                return Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("OPERATOR_GET_GROUPS_EXIST", objobviTor));


            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }

            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
        }
        #endregion

        #region UpdateAPDefaultPermission
        /// <summary>
        /// Stores the AP default permission string for an operator through OPERATOR_SET_AP_DEFAULT.
        /// </summary>
        public void UpdateAPDefaultPermission(int intOperatorID, string strAPDefaultPermission)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                // Trim() on a null permission string throws here. The catch below logs it and
                // rethrows, so the caller is told that nothing was saved.
                objobviTor.InsertParam("@OPERATOR_PERMISSIONS_AP", strAPDefaultPermission.Trim());
                objExecuteQueries.ExecuteStoredProcedure("OPERATOR_SET_AP_DEFAULT", objobviTor);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
        }
        #endregion

        #region UpdateBCDefaultPermission
        /// <summary>
        /// Stores the BC default permission string through OPERATOR_SET_BC_DEFAULT, built the same
        /// way as the AP setter.
        /// </summary>
        public void UpdateBCDefaultPermission(int intOperatorID, string strBCDefaultPermission)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                // As with the AP default, a null string fails at Trim() and is logged and rethrown.
                // Surrounding spaces are removed before the value is saved.
                objobviTor.InsertParam("@OPERATOR_PERMISSIONS_BC", strBCDefaultPermission.Trim());
                objExecuteQueries.ExecuteStoredProcedure("OPERATOR_SET_BC_DEFAULT", objobviTor);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
        }
        #endregion

        #region UpdateBRDefaultPermission
        /// <summary>
        /// Stores the BR default permission string through OPERATOR_SET_BR_DEFAULT.
        /// </summary>
        public void UpdateBRDefaultPermission(int intOperatorID, string strBRDefaultPermission)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                // A null string fails at Trim() and the failure is logged and rethrown. Leading and
                // trailing spaces never reach the database.
                objobviTor.InsertParam("@OPERATOR_PERMISSIONS_BR", strBRDefaultPermission.Trim());
                objExecuteQueries.ExecuteStoredProcedure("OPERATOR_SET_BR_DEFAULT", objobviTor);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
        }
        #endregion

        #region UpdatePMDefaultPermission
        /// <summary>
        /// Stores the PM default permission string through OPERATOR_SET_PM_DEFAULT; all four
        /// default setters differ only in parameter name and procedure.
        /// </summary>
        public void UpdatePMDefaultPermission(int intOperatorID, string strPMDefaultPermission)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objobviTor = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objobviTor = new obviTor();
                objobviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                // A null string fails at Trim() and the failure is logged and rethrown. Leading and
                // trailing spaces never reach the database.
                objobviTor.InsertParam("@OPERATOR_PERMISSIONS_PM", strPMDefaultPermission.Trim());
                objExecuteQueries.ExecuteStoredProcedure("OPERATOR_SET_PM_DEFAULT", objobviTor);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objobviTor = null;
            }
        }
        #endregion

    }
    #endregion

}
