/*
 * Reads and writes per-group client settings, the client password, executable entries, group
 * block-list links and the application mode through named stored procedures. Every method builds a
 * fresh obviTor holding string parameters, hands it with a procedure name to a fresh
 * ExecuteQueries and converts the result. No state is kept between calls. Exceptions are logged
 * through clsLogToFile and swallowed, so callers get a default (an empty table, 0 or false) that
 * looks the same as a real empty or zero result.
 */
using System;
using EvnoLor;
using System.Data;
using System.Windows.Forms;



namespace BelreRix
{
    public class cwClient
    {
        /// <summary>
        /// Returns the rows of GROUP_GET_CLIENTSETTINGS for one group.
        /// </summary>
        public DataTable getClientSettings(int intGroupIdVal)
        {
            obviTor clsDataTable = null;
            ExecuteQueries clsEquery = null;
            // Created up front so a failed query returns an empty table instead of null, because
            // the assignment in the try block never runs.
            DataTable dtDataTable = new DataTable(); ;
            try
            {
                clsEquery = new ExecuteQueries();
                clsDataTable = new obviTor();

                // Parameters travel as strings, so group 7 is sent as "7".
                clsDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupIdVal));

                dtDataTable = clsEquery.SearchStoredProcedureDataTable("GROUP_GET_CLIENTSETTINGS", clsDataTable);
            }
            catch (Exception ex)
            {
                // Logs the HRESULT, a colon, the message, a newline and the stack trace, then lets
                // the method return its default value.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                // Clearing the locals only drops the references; it releases nothing else.
                clsEquery = null;
                clsDataTable = null;
            }
            return dtDataTable;
        }

        /// <summary>
        /// Sends all twelve values to CLIENT_SET_SETTINGS in one call. Nothing is returned, so a
        /// failure is visible only in the log.
        /// </summary>
        public void updateClientSettings(int intGroupIdVal, int intRun, int intSystray,
                                        int intSetIntOn, int intEnableApp, int intProtect, int intFirstfailure, int intSecondFailure, int intSubsequentFailure, int intQuicSetting, int intEnable_LSP, int intDisablecortanaSearch)
        {
            ExecuteQueries clsEquery = null;
            obviTor clsDataTable = null;
            try
            {
                clsEquery = new ExecuteQueries();
                clsDataTable = new obviTor();
                clsDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupIdVal));
                clsDataTable.InsertParam("@RUN_STARTUP", Convert.ToString(intRun));
                clsDataTable.InsertParam("@SHOW_SYSTEM_TRAY", Convert.ToString(intSystray));
                clsDataTable.InsertParam("@INTERNET_NO_SERVER", Convert.ToString(intSetIntOn));
                clsDataTable.InsertParam("@APPBLOCKER_NO_SERVER", Convert.ToString(intEnableApp));
                clsDataTable.InsertParam("@PROTECT_CLIENT", Convert.ToString(intProtect));

                clsDataTable.InsertParam("@FIRST_FAILURE", Convert.ToString(intFirstfailure));
                clsDataTable.InsertParam("@SECOND_FAILURE", Convert.ToString(intSecondFailure));
                clsDataTable.InsertParam("@SUBSEQUENT_FAILURE", Convert.ToString(intSubsequentFailure));

                // The argument named for QUIC is sent as @DISABLE_UDP_TRAFFIC; keep this mapping
                // when renaming either side.
                clsDataTable.InsertParam("@DISABLE_UDP_TRAFFIC", intQuicSetting.ToString());

                clsDataTable.InsertParam("@ENABLE_LSP", intEnable_LSP.ToString());
                clsDataTable.InsertParam("@DISABLE_CORTANA_SEARCH", intDisablecortanaSearch.ToString());

                clsEquery.ExecuteStoredProcedure("CLIENT_SET_SETTINGS", clsDataTable);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                clsEquery = null;
                clsDataTable = null;
            }
        }


        /// <summary>
        /// Returns the scalar from CLIENT_SET_PASSWORD as an int, or 0 if anything throws. A DBNull
        /// result makes Convert.ToInt32 throw, so that case also ends up as a logged 0.
        /// </summary>
        public int updateClientPassword(int intGroupIdVal, string strPassword)
        {
            ExecuteQueries clsEquery = null;
            obviTor clsDataTable = null;
            int intClientPassTag = 0;
            try
            {
                clsEquery = new ExecuteQueries();
                clsDataTable = new obviTor();
                clsDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupIdVal));
                // Convert.ToString hands a string back unchanged, so a null password is passed on
                // as null.
                clsDataTable.InsertParam("@CLIENT_PASSWORD", Convert.ToString(strPassword));
                intClientPassTag = Convert.ToInt32(clsEquery.ExecuteStoredProcedureScalar("CLIENT_SET_PASSWORD", clsDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                clsEquery = null;
                clsDataTable = null;
            }
            return intClientPassTag;
        }

        /// <summary>
        /// Adds an executable with its category and description and returns the procedure's scalar,
        /// or 0 on failure.
        /// </summary>
        public int InsertEXE(string strExeName, string strDesc, int intCat)
        {
            ExecuteQueries clsEquery = null;
            obviTor clsDataTable = null;
            int intExeTag = 0;
            try
            {

                clsDataTable = new obviTor();
                clsEquery = new ExecuteQueries();
                clsDataTable.InsertParam("@EXE_CATEGORY_ID", Convert.ToString(intCat));
                clsDataTable.InsertParam("@EXE_NAME", strExeName);
                clsDataTable.InsertParam("@EXE_DESC", strDesc);
                intExeTag = Convert.ToInt32(clsEquery.ExecuteStoredProcedureScalar("EXE_TABLE_PUT_BC", clsDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                clsEquery = null;
                clsDataTable = null;
            }
            return intExeTag;
        }
        /// <summary>
        /// Links an executable ID to a group. It reports true only when the scalar is above zero,
        /// so a result of 0, a negative result or an exception all give false.
        /// </summary>
        public bool insertBlockedList(int intEXEID, int intGroupIdval)
        {
            bool blnSucceeded = false;
            int intExeTag;
            ExecuteQueries clsEquery = null;
            // Left unassigned here; the finally block only assigns it, so this compiles even if
            // construction throws.
            obviTor clsDataTable;
            try
            {
                clsEquery = new ExecuteQueries();
                clsDataTable = new obviTor();

                clsDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupIdval));
                clsDataTable.InsertParam("@EXE_ID", Convert.ToString(intEXEID));

                intExeTag = Convert.ToInt32(clsEquery.ExecuteStoredProcedureScalar("GROUP_EXE_PUT_BC", clsDataTable));

                if (intExeTag > 0)
                {
                    blnSucceeded = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                clsEquery = null;
                clsDataTable = null;
            }
            return blnSucceeded;
        }
        /// <summary>
        /// Loads every executable for the group and category, then scans for an exact name match
        /// and returns that row's EXE_ID, or 0 when there is no match. For rows "a.exe" with ID 3
        /// and "b.exe" with ID 9, "b.exe" gives 9 but "B.EXE" gives 0, because string == is ordinal
        /// and case-sensitive.
        /// </summary>
        public int CheckExeExists(int intGroupTag, int intCat, string exeName)
        {

            ExecuteQueries clsEquery = null;
            obviTor clsDataTable = null;
            DataTable tblData = new DataTable();
            int exeExists = 0;
            try
            {
                clsDataTable = new obviTor();
                clsEquery = new ExecuteQueries();
                clsDataTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                clsDataTable.InsertParam("@EXE_CATEGORY_ID", Convert.ToString(intCat));
                tblData = clsEquery.SearchStoredProcedureDataTable("EXE_TABLE_GET_BC", clsDataTable);

                for (int i = 0; i < tblData.Rows.Count; i++)
                {
                    // A DBNull name reads as an empty string, so a null exeName never matches.
                    if (tblData.Rows[i]["EXE_NAME"].ToString() == exeName)
                    {
                        // Only the first match is used. A non-numeric EXE_ID throws a
                        // FormatException, which is logged, and the method returns 0.
                        exeExists = Convert.ToInt32(tblData.Rows[i]["EXE_ID"].ToString());
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);

            }
            finally
            {
                clsEquery = null;
                clsDataTable = null;
            }
            return exeExists;
        }


        /// <summary>
        /// Reads the mode scalar and narrows it to short. It returns 0 on any failure, including an
        /// OverflowException for values outside -32768 to 32767.
        /// </summary>
        public short getAppMode()
        {
            short appMode = 0;
            obviTor clsDataTable;
            ExecuteQueries clsExecuteQueries = null;
            try
            {
                clsExecuteQueries = new ExecuteQueries();
                // An obviTor with no parameters is still passed, since the execute call takes one.
                clsDataTable = new obviTor();


                appMode = Convert.ToInt16(clsExecuteQueries.ExecuteStoredProcedureScalar("SETTINGS_GET_MODE_BC", clsDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                clsExecuteQueries = null;
                clsDataTable = null;
            }
            return appMode;
        }
    }
}
