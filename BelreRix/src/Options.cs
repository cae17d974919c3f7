/*
 * Reads and writes application and operator settings by calling stored procedures through EvnoLor.
 * The settings cover group lists, application mode, window layout, passwords, restart and backup
 * schedules, the welcome screen, update checks, the maintenance window and MAC verification. Each
 * method creates its own ExecuteQueries and obviTor, adds named parameters as strings, runs one
 * procedure and returns a DataTable, a DataSet, a converted scalar or nothing. Password values are
 * encrypted with Config.g_objCrypto before they are sent, and getPassword decrypts the stored
 * value, which checkPassword then compares. Several methods take the operator from
 * OperatorConfig.MainOperations.g_intOperatorID, so that value must be set before they are called;
 * errors are always logged, but only some methods rethrow them.
 */
using EvnoLor;
using System;
using System.Collections.Generic;
using System.Data;

namespace BelreRix
{
    /// <summary>
    /// Has no fields, so an instance holds no state and each method call is independent of the
    /// others; any order of calls works as far as this class is concerned.
    /// </summary>
    public class Options
    {
        /// <summary>
        /// Get Groups List
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable getGroups(int intGroupType)
        {
            // Starts as an empty table, but the catch below always rethrows, so a caller never
            // receives this empty table after a failure; on success it is replaced by the
            // procedure's result.
            DataTable objResult = new DataTable();
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // The group type is sent as its decimal string, for example 3 becomes "3"; every
                // parameter in this class reaches obviTor as a string.
                objParam.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
                objResult = objSearch.SearchStoredProcedureDataTable("GROUP_GET_ALL", objParam);
                objSearch = null;
                objParam = null;
            }
            catch (Exception ex)
            {
                // The log entry has the form "HRESULT: message", then a new line and the stack
                // trace; the HRESULT comes from Marshal.GetHRForException for the caught
                // exception.
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                    ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                // The entry is logged with the bcLogError type before the exception is rethrown,
                // so the caller still sees the failure after it has been recorded.
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            return objResult;
        }

        /// <summary>
        /// Verify if admin/normal mode
        /// </summary>
        public Int16 getAppMode()
        {
            // Assigned only inside the try, which the compiler accepts because the catch always
            // rethrows, so the return is reached only after a successful assignment.
            Int16 intResult;
            try
            {
                
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // Convert.ToInt16 turns a null scalar into 0, throws InvalidCastException for
                // DBNull and throws OverflowException outside -32768 to 32767; any of these is
                // logged and rethrown.
                intResult = Convert.ToInt16(objSearch.ExecuteStoredProcedureScalar("SETTINGS_GET_MODE_BC", objParam));
                objSearch = null;
                objParam = null;
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                   ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            return intResult;

        }

        /// <summary>
        /// Get group settings
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable getConn()
        {
            DataTable objResult = new DataTable();
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // The empty obviTor is still passed, because the search call takes a parameter set
                // even when the procedure needs no arguments.
                objResult = objSearch.SearchStoredProcedureDataTable("SETTINGS_GET_GROUP", objParam);
                objSearch = null;
                objParam = null;
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                     ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            return objResult;
        }

        /// <summary>
        /// Save Group Subscriptions
        /// </summary>
        public void UpdateGroupSettings(int intAddGroup, int intAddGroupUser)
        {
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // Both values go to one procedure call, so they are saved together under
                // @ADDTOGROUP and @ADDTOGROUPUSER.
                objParam.InsertParam("@ADDTOGROUP", Convert.ToString(intAddGroup));
                objParam.InsertParam("@ADDTOGROUPUSER", Convert.ToString(intAddGroupUser));
                objSearch.ExecuteStoredProcedure("SETTINGS_SET_GROUPS", objParam);
                objSearch = null;
                objParam = null;
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                       ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
        }

        /// <summary>
        /// Retrieve Group ID
        /// </summary>
        /// <returns>Int32</returns>
        public Int32 getGroupId(string strGroupName, int intGroupType)
        {
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // Convert.ToString returns a string argument unchanged, so a null group name is
                // passed on as null.
                objParam.InsertParam("@GROUP_NAME", Convert.ToString(strGroupName));
                objParam.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
                // The method returns straight from inside the try. A null scalar converts to 0,
                // while DBNull or text that is not a number throws, and that exception is logged
                // and rethrown.
                return Convert.ToInt32(objSearch.ExecuteStoredProcedureScalar("GROUP_GET_GROUPID", objParam));
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                      ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
        }

        /// <summary>
        /// Retrieve User Password
        /// </summary>
        /// <returns>String</returns>
        public String getPassword(int intOpId)
        {
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                objParam.InsertParam("@OPERATOR_ID", Convert.ToString(intOpId));
                // Convert.ToString turns both a null scalar and DBNull into "", so an operator
                // without a stored password yields an empty string here.
                string strPass = Convert.ToString(objSearch.ExecuteStoredProcedureScalar("OPERATOR_GET_PASSWORD", objParam));
                // Decryption is skipped for an empty value, so "" is returned as it is and is
                // never passed to DecryptString.
                if (strPass != "")
                    strPass = Config.g_objCrypto.DecryptString(strPass);
                // The returned value is the decrypted plain text; checkPassword relies on this
                // when it compares it with user input.
                return strPass;
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
        }

        /// <summary>
        /// Retrieve config settings
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable getOpSettings(int intOpId)
        {
            DataTable objResult = new DataTable();
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // Only the operator ID is sent; the returned table holds whatever columns
                // OPERATOR_GET_DETAILS returns for that operator.
                objParam.InsertParam("@OPERATOR_ID", Convert.ToString(intOpId));
                objResult = objSearch.SearchStoredProcedureDataTable("OPERATOR_GET_DETAILS", objParam);
                objSearch = null;
                objParam = null;
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            return objResult;
        }

        /// <summary>
        /// Save User settings
        /// </summary>
        public void updateOpSettings(int intOpId, int intWndLeft, int intWndTop, int intWndWidth, int intWndHeight,
                                     int intTreewidth, int intCmpWidth, int g_cINTIPWIDTH, int intConWidth, int intLstWndState,
                                     int intLstView, int intSelNode, short intListSortOrder, short intTreeSort)
        {
            try
            {
                // Fourteen values are sent, each as a decimal string under a fixed parameter name;
                // note that the argument g_cINTIPWIDTH is stored as @IP_WIDTH, and the two short
                // sort values are converted the same way as the int values.
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                objParam.InsertParam("@OPERATOR_ID", Convert.ToString(intOpId));
                objParam.InsertParam("@WINDOW_LEFT", Convert.ToString(intWndLeft));
                objParam.InsertParam("@WINDOW_TOP", Convert.ToString(intWndTop));
                objParam.InsertParam("@WINDOW_WIDTH", Convert.ToString(intWndWidth));
                objParam.InsertParam("@WINDOW_HEIGHT", Convert.ToString(intWndHeight));
                objParam.InsertParam("@TREEVIEW_WIDTH", Convert.ToString(intTreewidth));
                objParam.InsertParam("@COMPUTER_WIDTH", Convert.ToString(intCmpWidth));
                objParam.InsertParam("@IP_WIDTH", Convert.ToString(g_cINTIPWIDTH));
                objParam.InsertParam("@CONNECTION_WIDTH", Convert.ToString(intConWidth));
                objParam.InsertParam("@LAST_WINDOW_STATE", Convert.ToString(intLstWndState));
                objParam.InsertParam("@LIST_VIEW_TYPE", Convert.ToString(intLstView));
                objParam.InsertParam("@SELECTED_TREENODE", Convert.ToString(intSelNode));
                objParam.InsertParam("@LIST_SORT_ORDER", Convert.ToString(intListSortOrder));
                objParam.InsertParam("@TREE_SORT", Convert.ToString(intTreeSort));
                // One procedure call writes the whole layout at once; if it throws, the failure is
                // logged and rethrown.
                objSearch.ExecuteStoredProcedure("OPERATOR_SET_ALL", objParam);
                objSearch = null;
                objParam = null;
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
        }

        /// <summary>
        /// Update Client's User Password
        /// </summary>
        public void updatePassword(string strNewPass)
        {
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // The operator is always the one in OperatorConfig.MainOperations.g_intOperatorID,
                // so only the current operator's password can be changed through this method.
                objParam.InsertParam("@OPERATOR_ID", Convert.ToString(OperatorConfig.MainOperations.g_intOperatorID));
                // Only the encrypted form of the new password is sent, so the plain text never
                // reaches the stored procedure.
                objParam.InsertParam("@OPERATOR_PASSWORD", Convert.ToString(Config.g_objCrypto.EncryptString(strNewPass)));
                objSearch.ExecuteStoredProcedure("SETTINGS_SET_PASSWORD", objParam);
                objSearch = null;
                objParam = null;
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
        }

        /// <summary>
        /// Retrieve strict password option
        /// </summary>
        public Int16 getEnableStricterPasswordOption()
        {
            // Stays 0 if the read fails, because the catch logs without rethrowing, so a caller
            // can't tell a failed read from a stored value of 0.
            Int16 intEnabled = 0;
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // A null scalar converts to 0, while DBNull or a value outside the Int16 range
                // throws, and the catch below handles it.
                intEnabled = Convert.ToInt16(objSearch.ExecuteStoredProcedureScalar("SETTINGS_GET_ENABLE_STRICT_PWD", objParam));
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return intEnabled;
        }

        /// <summary>
        ///  Turn Enable strict password option in Settings
        /// </summary>
        public void UpdateEnableStricterPassword(Int16 intEnableStrictPasswordOption)
        {
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // The Int16 flag is sent as its decimal string, for example 1 becomes "1".
                objParam.InsertParam("@ENABLE_STRICT_PASSWORD", Convert.ToString(intEnableStrictPasswordOption));
                objSearch.ExecuteStoredProcedure("SETTINGS_SET_ENABLE_STRICT_PWD", objParam);
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                // The exception is not rethrown, so a failed save returns normally and the caller
                // gets no sign of the failure apart from the log.
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Validate if operator new password is valid.
        /// </summary>
        public bool IsOperatorPasswordValid(string strPassword)
        {
            // Starts false so that any exception, which is logged but not rethrown, makes the
            // method report an invalid password.
            bool blnResult = false;
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                objParam.InsertParam("@OPERATOR_ID", Convert.ToString(OperatorConfig.MainOperations.g_intOperatorID));
                // The candidate password is encrypted before it is sent, so
                // OPERATOR_NEW_PASSWORD_VALID receives only the encrypted form and checks it for
                // the current global operator.
                objParam.InsertParam("@OPERATOR_PASSWORD", Convert.ToString(Config.g_objCrypto.EncryptString(strPassword)));
                int intValidPassword = Convert.ToInt32(objSearch.ExecuteStoredProcedureScalar("OPERATOR_NEW_PASSWORD_VALID", objParam));
                // Only a scalar of exactly 1 counts as valid; 0, 2, a null scalar (which converts
                // to 0) or any other value returns false.
                if (intValidPassword == 1)
                {
                    blnResult = true;
                }
                else
                {
                    blnResult = false;
                }
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                // When the check fails with an exception, it is logged and the method returns
                // false, the same result as a rejected password.
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return blnResult;
        }

        /// <summary>
        /// Validate if operator new password is valid.
        /// </summary>
        public bool IsOperatorPasswordUpdateValid(int intOperatorID, string strPassword)
        {
            // Works the same way as IsOperatorPasswordValid, except that the operator comes from
            // intOperatorID and not from the global current operator.
            bool blnResult = false;
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                objParam.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objParam.InsertParam("@OPERATOR_PASSWORD", Convert.ToString(Config.g_objCrypto.EncryptString(strPassword)));
                int intValidPassword = Convert.ToInt32(objSearch.ExecuteStoredProcedureScalar("OPERATOR_NEW_PASSWORD_VALID", objParam));
                // For example, a scalar of 1 gives true, and a scalar of 0 or -1 gives false.
                if (intValidPassword == 1)
                {
                    blnResult = true;
                }
                else
                {
                    blnResult = false;
                }
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return blnResult;
        }

        /// <summary>
        /// save previous password for future matching.
        /// </summary>
        public void SavePreviousPasswords(int intOperatorID, string strOperatorPassword)
        {
            try
            {
                // Records the password in encrypted form through PREVIOUS_PASSWORD_PUT; the
                // operator sent is the global current operator from OperatorConfig.MainOperations.
                EvnoLor.ExecuteQueries objSearch = new EvnoLor.ExecuteQueries();
                obviTor objParam = new obviTor();
                objParam.InsertParam("@OPERATOR_ID", Convert.ToString(OperatorConfig.MainOperations.g_intOperatorID));
                // The password is encrypted here, so the stored history holds the same encrypted
                // form that the password validation methods send.
                objParam.InsertParam("@OPERATOR_PASSWORD", Convert.ToString(Config.g_objCrypto.EncryptString(strOperatorPassword)));
                objSearch.ExecuteStoredProcedure("PREVIOUS_PASSWORD_PUT", objParam);
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                // Logged without rethrowing, so a failed history write does not stop the caller's
                // password change.
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// save previous password for future matching.
        /// </summary>
        public void SavePreviousPasswordsOnUpdate(int intOperatorID, string strOperatorPassword)
        {
            try
            {
                EvnoLor.ExecuteQueries objSearch = new EvnoLor.ExecuteQueries();
                obviTor objParam = new obviTor();
                // Unlike SavePreviousPasswords, the operator comes from intOperatorID, so this
                // variant can record history for an operator other than the one signed in.
                objParam.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objParam.InsertParam("@OPERATOR_PASSWORD", Convert.ToString(Config.g_objCrypto.EncryptString(strOperatorPassword)));
                objSearch.ExecuteStoredProcedure("PREVIOUS_PASSWORD_PUT", objParam);
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                // As in the other history method, the failure is logged only and not rethrown.
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Verify current password
        /// </summary>
        /// <returns>True if valid</returns>
        public bool checkPassword(string strPassword)
        {
            bool blnCorrect = false;
            try
            {
                // Fetches and decrypts the stored password of the global current operator through
                // getPassword; any exception from it is rethrown by the catch below.
                string strCurrentPassword = getPassword(OperatorConfig.MainOperations.g_intOperatorID);
                // String == compares ordinally and is case-sensitive. An empty stored password
                // never matches, so an operator with no password and an empty input still gets
                // false.
                if (strCurrentPassword != "" && strCurrentPassword == strPassword)
                {
                    blnCorrect = true;
                }
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                    ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
                // This check rethrows, unlike the password validation methods, so callers must
                // handle database or decryption failures.
                throw ex;
            }
            return blnCorrect;
        }

        /// <summary>
        /// Get client restart options.
        /// </summary>
        public DataSet GetClientRestartOptions()
        {
            DataSet objRes = null;
            try
            {
                // Set to an empty DataSet before the query, so a FormatException caught below
                // returns this empty set and not null.
                objRes = new DataSet();
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();

                // Only FormatException is caught, so any other exception from the query leaves the
                // method without being logged.
                objRes = objSearch.SearchStoredProcedure("SETTINGS_GET_RESTART_OPTIONS", objParam);
                objSearch = null;
                objParam = null;
            }
            catch (FormatException fex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(fex) +
                        ": " + fex.Message + Environment.NewLine + fex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return objRes;
        }

        /// <summary>
        /// Update Restart Options
        /// </summary>
        public void UpdateRestartOptions(int intRestartService, int intDailyWeekly, string strStart_Time)
        {
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                objParam.InsertParam("@RESTART_SERVICE", Convert.ToString(intRestartService));
                objParam.InsertParam("@DAILY_WEEKLY", Convert.ToString(intDailyWeekly));
                // The start time text is parsed with Convert.ToDateTime and sent as a DateTime
                // string in the current culture; a time-only text such as "14:30" becomes today's
                // date at 14:30:00, and a null string becomes DateTime.MinValue.
                objParam.InsertParam("@START_TIME", Convert.ToString(Convert.ToDateTime(strStart_Time)));
                // If parsing fails, the FormatException is raised before this call, so nothing is
                // saved; the catch logs it and does not rethrow.
                objSearch.ExecuteStoredProcedure("SETTINGS_SET_RESTART_OPTIONS", objParam);
                objSearch = null;
                objParam = null;
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                // Any failure, including an unparseable start time, is logged and swallowed, so
                // the caller can't see from the return that the restart options were not saved.
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Get Backup Scheduler Option Deatails.
        /// </summary>
        public DataSet GetBackupSchedulerDetails()
        {
            DataSet objRes = null;
            try
            {
                // Works like GetClientRestartOptions: the empty DataSet is returned after a
                // FormatException, and other exceptions are neither caught nor logged.
                objRes = new DataSet();
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();

                objRes = objSearch.SearchStoredProcedure("SETTINGS_GET_BACKUP_SCH", objParam);
                objSearch = null;
                objParam = null;
            }
            catch (FormatException fex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(fex) +
                        ": " + fex.Message + Environment.NewLine + fex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return objRes;
        }

        /// <summary>
        /// Update Backup Scheduler options
        /// </summary>
        public void UpdateBackupSchedulerDetails(int intEnableScheduler, int intDailyWeeklyMonthly, int intWeekdays_Months, string strStart_Time, string backup_path)
        {
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // The three numeric options are sent as decimal strings; what the codes mean is
                // decided by SETTINGS_SET_BACKUP_SCH.
                objParam.InsertParam("@ENABLE_SCH", Convert.ToString(intEnableScheduler));
                objParam.InsertParam("@DAILY_WEEKLY_MONTHLY", Convert.ToString(intDailyWeeklyMonthly));
                objParam.InsertParam("@WEEKDAYS_MONTHS", Convert.ToString(intWeekdays_Months));
                // Parsed and formatted the same way as the restart start time, so a bad time text
                // throws FormatException here and the procedure is never called.
                objParam.InsertParam("@START_TIME", Convert.ToString(Convert.ToDateTime(strStart_Time)));
                // The backup path is passed as given, without conversion, so a null path reaches
                // obviTor as null.
                objParam.InsertParam("@BACKUP_PATH", backup_path);
                objSearch.ExecuteStoredProcedure("SETTINGS_SET_BACKUP_SCH", objParam);
                objSearch = null;
                objParam = null;
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                // Failures are logged only, so a rejected schedule returns silently to the caller.
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Get Welcome Screen Status
        /// </summary>
        public int GetWelcomeScreenStatus()
        {
            // Stays 0 if the read throws, since the catch does not rethrow, so a failure reads the
            // same as a stored 0.
            int intShowWelcomeScreen = 0;
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                intShowWelcomeScreen = Convert.ToInt32(objSearch.ExecuteStoredProcedureScalar("SETTINGS_GET_SHOW_WELCOME", objParam));
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return intShowWelcomeScreen;
        }

        /// <summary>
        /// Set if to show welcome screen on main console startup
        /// </summary>
        public void SetWelcomeScreenStatus(int intShowWelcomeScreen)
        {
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                objParam.InsertParam("@SHOW_WELCOME_SCREEN", Convert.ToString(intShowWelcomeScreen));
                // The flag is written as its decimal string; a failure is logged and not rethrown.
                objSearch.ExecuteStoredProcedure("SETTINGS_SET_SHOW_WELCOME", objParam);
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Function to get the setting to check for updates.
        /// </summary>
        public int getCheckUpdateStatus()
        {
            // The parameter set and query object are created outside the try, so an exception from
            // their constructors is not logged here and goes straight to the caller.
            obviTor objParam = new obviTor();
            EvnoLor.ExecuteQueries objSearch = new EvnoLor.ExecuteQueries();
            int intValue = 0;

            try
            {
                // A null scalar converts to 0, and a failed conversion or query also leaves
                // intValue at 0 after logging.
                intValue = Convert.ToInt32(objSearch.ExecuteStoredProcedureScalar("SETTINGS_GET_CHECK_UPDATE", objParam));
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " +
                        ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return intValue;
        }

        /// <summary>
        /// Function to set the new setting to check for updates
        /// </summary>
        public void setCheckUpdateStatus(int intCheckUpdate)
        {
            obviTor objParam = new obviTor();
            EvnoLor.ExecuteQueries objSearch = new EvnoLor.ExecuteQueries();

            try
            {
                // int.ToString gives the same decimal text as the Convert.ToString calls used
                // elsewhere, for example 1 becomes "1".
                objParam.InsertParam("@CHECK_VERSION_UPDATE", intCheckUpdate.ToString());
                objSearch.ExecuteStoredProcedure("SETTINGS_SET_CHECK_UPDATE", objParam);
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " +
                        ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Function to get the value of the checkbox showMaintenanceWindow
        /// </summary>
        public int getShowMaintenanceWindow()
        {
            obviTor objParam = new obviTor();
            EvnoLor.ExecuteQueries objSearch = new EvnoLor.ExecuteQueries();
            int intValue = 0;

            try
            {
                // Returns 0 both when the stored value is 0 and when the read fails, because the
                // exception is logged but not rethrown.
                intValue = Convert.ToInt32(objSearch.ExecuteStoredProcedureScalar("SETTINGS_GET_MAINTENANCE_WINDOW", objParam));
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " +
                        ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return intValue;
        }

        /// <summary>
        /// Function to set the checkbox to show maintenance window
        /// </summary>
        public void setShowMaintenanceWindow(int intShowMaintenanceWindow)
        {
            obviTor objParam = new obviTor();
            EvnoLor.ExecuteQueries objSearch = new EvnoLor.ExecuteQueries();

            try
            {
                // The value is sent under the parameter name @CHECK_VERSION_UPDATE, the same name
                // setCheckUpdateStatus uses, but to SETTINGS_SET_MAINTENANCE_WINDOW.
                objParam.InsertParam("@CHECK_VERSION_UPDATE", intShowMaintenanceWindow.ToString());
                objSearch.ExecuteStoredProcedure("SETTINGS_SET_MAINTENANCE_WINDOW", objParam);
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " +
                        ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Function to change the setting of the checkbox to Enable MAC
        /// </summary>
        public void Enable_MAC(int intEnableMac)
        {
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // The flag is sent as its decimal string to ENABLE_MACVERIFY.
                objParam.InsertParam("@ENABLEMAC", Convert.ToString(intEnableMac));
                objSearch.ExecuteStoredProcedure("ENABLE_MACVERIFY", objParam);
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
                // Unlike most setters in this class, this one rethrows, so the caller must handle
                // a failed save of the MAC setting.
                throw ex;
            }
        }

        /// <summary>
        /// Function to check if MAC blocking is enabled or disabled
        /// </summary>
        public int Show_MAC_Status()
        {
            int intCount = 0;
            try
            {
                ExecuteQueries objSearch = new ExecuteQueries();
                obviTor objParam = new obviTor();
                // The scalar from SHOW_MAC_STATUS is returned as an int; a null scalar gives 0,
                // and DBNull or text that is not a number throws into the catch.
                intCount = Convert.ToInt32(objSearch.ExecuteStoredProcedureScalar("SHOW_MAC_STATUS", objParam));
            }
            catch (Exception ex)
            {
                string message = (System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                        ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                clsLogToFile.WriteFile(message, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            // Returns 0 when the query fails, since the exception is only logged, so a caller
            // can't tell a failed read from a stored value of 0.
            return intCount;
        }
    }
}
