/*
 * Finds the Firebird database file by reading aliases.conf under the Firebird path from the
 * registry and stores it in the Config globals. The other methods save settings, read counts or
 * remove report types through cwDB stored procedure calls, with parameters collected in an
 * obviTor. Two helpers run Firebird EXECUTE BLOCK statements that insert a category id only when
 * it is absent. Each method makes its own cwDB and catches every exception, logging it through
 * clsLogToFile instead of throwing. The only state left behind by a call is the Config fields
 * written by getCurrentDBDetails.
 */
using System;
using System.IO;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
        /// <summary>
        /// Gets the current database path from the Firebird aliases file.
        /// </summary>
        /// <returns>True if success else False</returns>
        public bool getCurrentDBDetails()
        {
            // isSuccess becomes true only when a matching alias line is found, its path is not
            // blank and the file it names exists; every other outcome, including a logged
            // exception, returns false.
            bool isSuccess = false;

            string strFirebirdPath = "";
            string strAliasesFilePath = null;
            FileInfo fiAliasesFile = null;
            StreamReader srStreamReader = null;
            string strLineData = null;
            string strAliasPath = null;
            // strAliasPath starts as empty, not null, so when no line matches, Split on "" yields
            // one element and the Length > 1 test rejects it.
            strAliasPath = "";

            try
            {
                strFirebirdPath = registry.FirebirdPath;

                // If FirebirdPath is null, Trim throws NullReferenceException; the catch logs it
                // and the method returns false.
                if (strFirebirdPath.Trim() != "")
                {
                    strAliasesFilePath = strFirebirdPath + @"\aliases.conf";
                    fiAliasesFile = new FileInfo(strAliasesFilePath);
                    if (fiAliasesFile.Exists)
                    {
                        srStreamReader = new StreamReader(strAliasesFilePath);
                        // The match is a case-sensitive substring test that stops at the first
                        // hit, so a line written as "CWNPFB = path" with spaces before the equals
                        // sign does not match.
                        do
                        {
                            strLineData = srStreamReader.ReadLine();
                            if (strLineData != null && strLineData.IndexOf("CWNPFB=") != -1)
                            {
                                strAliasPath = Microsoft.VisualBasic.Strings.Trim(strLineData);
                                break;
                            }
                        } while (strLineData != null);

                        // The reader is closed before parsing so the aliases file is not held open
                        // while the database path is checked.
                        srStreamReader.Close();
                        srStreamReader = null;

                        if (strAliasPath != null)
                        {
                            string[] staliasPath = null;
                            // For example, "CWNPFB=C:\Data\db.fdb" splits into "CWNPFB" and
                            // "C:\Data\db.fdb", and element 1 is the path; a path that itself
                            // contains '=' is cut at that character, because only element 1 is
                            // kept.
                            staliasPath = strAliasPath.Split('=');
                            if (staliasPath.Length > 1)
                            {
                                strAliasPath = Microsoft.VisualBasic.Strings.Trim(staliasPath[1]);
                                if (!string.IsNullOrEmpty(Microsoft.VisualBasic.Strings.Trim(strAliasPath)))
                                {
                                    FileInfo fi = new FileInfo(strAliasPath);

                                    if (fi.Exists)
                                    {
                                        // Both globals are set only here, on success, so a failed
                                        // lookup leaves any earlier values unchanged.
                                        Config.g_stroldDB = strAliasPath;
                                        Config.g_fiOldDBFile = new FileInfo(Config.g_stroldDB);
                                        isSuccess = true;
                                    }
                                    fi = null;
                                }
                            }
                        }

                        fiAliasesFile = null;
                    }
                    else
                    {
                        fiAliasesFile = null;
                        isSuccess = false;
                    }
                }
                else
                {
                    isSuccess = false;
                }

            }
            catch (Exception ex)
            {
                // GetHRForException puts the exception's HRESULT as an integer before the message
                // and stack trace in the log entry.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }

            return isSuccess;
        }


        /// <summary>
        /// Saves the reboot setting in the database.
        /// </summary>
        public void setRebootSettings(int intReboot)
        {
            cwDB oDatabase = null;
            obviTor theDataTable = null;
            try
            {
                oDatabase = new cwDB();
                theDataTable = new obviTor();
                // The flag is passed as its string form, for example 1 becomes "1", and the scalar
                // result of the call is discarded.
                theDataTable.InsertParam("@REBOOT", Convert.ToString(intReboot));
                oDatabase.ExecuteStoredProcedureScalar("SETTINGS_SET_REBOOT", theDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                oDatabase = null;
                theDataTable = null;
            }
        }

        /// <summary>
        /// Gets the total number of computers.
        /// </summary>
        /// <returns>Returns the computer count</returns>
        public int getComputerCount()
        {
            int intCount = 0;
            cwDB oDataBase = null;
            try
            {
                oDataBase = new cwDB();
                obviTor theDataTable = new obviTor();
                // Convert.ToInt32 turns a null scalar into 0 but throws InvalidCastException on
                // DBNull; that exception is logged and the method returns 0, so 0 can mean either
                // no computers or a failure.
                intCount = Convert.ToInt32(oDataBase.ExecuteStoredProcedureScalar("COMPUTER_GET_COUNT", theDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                oDataBase = null;
            }

            return intCount;
        }

        /// <summary>
        /// Stores the auto-upgrade flag and the three client paths in one SETTINGS_SET_CLIENT_INFO
        /// call; the paths are passed unchanged, with no check for null or empty.
        /// </summary>
        public void setUpgradeClientSettings(int intAutoUpgrade, string strClientFilePath, string strClientFilePath64, string strClientPatchPath)
        {
            cwDB oDatabase = null;
            obviTor theDataTable = null;
            try
            {
                oDatabase = new cwDB();
                theDataTable = new obviTor();
                theDataTable.InsertParam("@AUTO_UPGRADE", Convert.ToString(intAutoUpgrade));
                theDataTable.InsertParam("@CLIENT_PATH", strClientFilePath);
                theDataTable.InsertParam("@CLIENT_PATH_64", strClientFilePath64);
                theDataTable.InsertParam("@CLIENT_PATCH_PATH", strClientPatchPath);
                oDatabase.ExecuteStoredProcedureScalar("SETTINGS_SET_CLIENT_INFO", theDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                oDatabase = null;
                theDataTable = null;
            }
        }

        /// <summary>
        /// Adds the category to SPECIFIC_CATEGORY_TABLE_BR if it is not there yet
        /// </summary>
        private void Fill_Specific_Category_table(string strCategoryID)
        {
            cwDB oDatabase = null;
            string strSQL = "";
            long lngCategoryID;
            // Non-numeric input such as "12a" returns without logging; input that parses is
            // reformatted, so " 007" becomes 7, and only the formatted number is placed in the SQL
            // text.
            if (!long.TryParse(strCategoryID, out lngCategoryID))
            {
                return;
            }
            try
            {
                oDatabase = new cwDB();

                // The count check and the insert run in one EXECUTE BLOCK, so the row is inserted
                // only when the count is 0, and calling twice with the same id leaves a single
                // row; the value is inserted as a quoted string literal.
                strSQL = "EXECUTE BLOCK AS BEGIN " + Environment.NewLine +
                        " IF((SELECT COUNT(CATEGORY_ID) FROM SPECIFIC_CATEGORY_TABLE_BR WHERE CATEGORY_ID = " + lngCategoryID.ToString() + ") = 0) THEN " + Environment.NewLine +
                        " INSERT INTO SPECIFIC_CATEGORY_TABLE_BR(CATEGORY_ID) VALUES('" + lngCategoryID.ToString() + "');" + Environment.NewLine +
                        " END;";
                oDatabase.ExecuteQuery(strSQL);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // The finally block only drops the reference; no close or dispose is called here.
                oDatabase = null;
            }
        }

        /// <summary>
        /// Adds the category to DRILL_DOWN_DEFAULT if it is not there yet
        /// </summary>
        private void Fill_Drill_Down_Default(string strCategoryID)
        {
            cwDB oDatabase = null;
            string strSQL = "";
            long lngCategoryID;
            // The same parse rule as Fill_Specific_Category_table applies: unparsable ids return
            // silently, and parsed ids are reformatted before they are used.
            if (!long.TryParse(strCategoryID, out lngCategoryID))
            {
                return;
            }
            try
            {
                oDatabase = new cwDB();

                // Same pattern as the category helper, keyed on DEFAULT_IDS: the insert runs only
                // when no row already equals the number.
                strSQL = "EXECUTE BLOCK AS BEGIN " + Environment.NewLine +
                        " IF((SELECT COUNT(DEFAULT_IDS) FROM DRILL_DOWN_DEFAULT WHERE DEFAULT_IDS = " + lngCategoryID.ToString() + ") = 0) THEN " + Environment.NewLine +
                        "INSERT INTO DRILL_DOWN_DEFAULT(DEFAULT_IDS) VALUES('" + lngCategoryID.ToString() + "');" + Environment.NewLine +
                        "END; ";
                oDatabase.ExecuteQuery(strSQL);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                oDatabase = null;
            }
        }

        /// <summary>
        /// Removes the redundant report types from the database.
        /// </summary>
        public void rmv_Redundat_Report_Type()
        {
            cwDB oDatabase = null;
            obviTor theDataTable = null;
            try
            {
                oDatabase = new cwDB();
                theDataTable = new obviTor();
                // @INTVAL is always sent as "0", and this call uses ExecuteStoredProcedure rather
                // than the scalar form, so nothing is read back.
                theDataTable.InsertParam("@INTVAL", Convert.ToString(0));
                oDatabase.ExecuteStoredProcedure("REMOVE_REDUNDANT_REPORTTYPE", theDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                oDatabase = null;
                theDataTable = null;
            }
        }

    }
}
