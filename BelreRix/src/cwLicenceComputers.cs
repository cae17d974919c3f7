/*
 * Wraps each licensing and feature query against the database in one method. Each method fills a
 * parameter collection with string values, runs a named stored procedure through ExecuteQueries,
 * and returns the scalar as an int or bool, returns a DataTable, or returns nothing. Each call
 * builds its own ExecuteQueries and parameter object, so the methods can be called in any order
 * and share no query objects; the only shared member is the dt field that the table getters reuse.
 * Nearly every method catches every exception, writes it to the error log through clsLogToFile,
 * and returns its default (0, false or an empty DataTable), so a failure looks the same as an
 * empty result; getComputerFeatureCount is the one method that rethrows after logging. Licence
 * totals read from registration data are passed through Config.g_objCrypto.DecryptString before
 * they are converted to numbers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EvnoLor; 

namespace BelreRix
{
    /// <summary>
    /// An instance carries no state besides dt, so one instance can serve any mix of the calls
    /// below.
    /// </summary>
    public class cwLicenceComputers
    {
        /// <summary>
        /// Holds the table from the most recent DataTable getter. Each getter points it at a fresh
        /// empty table before querying, so a later call does not clear a table a caller already
        /// holds, but the field itself then refers to the newer one.
        /// </summary>
        DataTable dt = new DataTable();

        /// <summary>
        /// To get count of used licence
        /// </summary>
        /// <param name="intSolution">solution</param>
        /// <returns>returns count</returns>
        public int GetUsedLicenceCount(int intSolution)
        {
            // The count stays 0 when the query fails, and Convert.ToInt32 on a null scalar also
            // gives 0, so a caller cannot tell "no licences in use" from a failed query.
            int intCount = 0;
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // The solution number is sent as its decimal string, so 3 becomes "3"; every int
                // parameter in this class is passed the same way.
                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                // A DBNull scalar makes Convert.ToInt32 throw InvalidCastException. The catch
                // below logs it and the method returns 0.
                intCount = Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("COMPUTER_FEATURES_GET_COUNT", objDataTable));
            }
            catch (Exception ex)
            {
                // The exception is logged with its HResult, message and stack trace and is not
                // rethrown, so a database error does not reach the caller.
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return intCount;
        }

        /// <summary>
        /// To add unmanaged computer
        /// </summary>
        /// <param name="strComputerName">computer name</param>
        /// <param name="intAP">application control</param>
        /// <param name="inBC">block control</param>
        /// <param name="intBR">base rules</param>
        /// <param name="intPM">power management</param>
        public void AddUnmanagedComputer(string strComputerName, int intAP, int inBC, int intBR, int intPM)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // Convert.ToString on a string returns the same reference, and a null name stays
                // null.
                objDataTable.InsertParam("@COMPUTER_NAME", Convert.ToString(strComputerName));
                // The flags go out in the order AP, BC, BR, PM to follow this method's signature,
                // which differs from the BC, BR, AP, PM order of AddComputerFeatures and
                // UpdateComputerFeatures. Callers using positional arguments must follow each
                // signature separately.
                objDataTable.InsertParam("@EAP", Convert.ToString(intAP));
                objDataTable.InsertParam("@EBC", Convert.ToString(inBC));
                objDataTable.InsertParam("@EBR", Convert.ToString(intBR));
                objDataTable.InsertParam("@EPM", Convert.ToString(intPM));
                // Nothing is returned and errors are only logged, so the caller gets no sign of
                // whether the row was written.
                objExecuteQueries.ExecuteStoredProcedure("UNMANAGED_PUT", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
        }

        /// <summary>
        /// To get managed computers 
        /// </summary>
        /// <returns>returns datatable listing data</returns>
        public DataTable getManagedComputers()
        {
            // The field is reset before the query, so if the procedure call throws, the caller
            // gets an empty table with no columns instead of data left from an earlier call.
            dt = new DataTable();
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // No parameters are added; the procedure runs with an empty parameter collection.
                dt = objExecuteQueries.SearchStoredProcedureDataTable("COMPUTER_GET_NAMES", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            // Returns whatever the executor produced. If the executor returned null, null comes
            // back, because the empty table was already replaced.
            return dt;
        }

        /// <summary>
        /// To get computer features
        /// </summary>
        /// <returns>returns datatable listing data</returns>
        public DataTable getComputerFeatures()
        {
            dt = new DataTable();
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // The keyword is upper-cased with the current culture before it is sent, so
                // "pc-01" goes out as "PC-01". If Config.Search_keyword is null, ToString throws,
                // the catch logs it, and the empty table from above is returned.
                objDataTable.InsertParam("@SEARCH_KEYWORD", Config.Search_keyword.ToString().ToUpper());
                dt = objExecuteQueries.SearchStoredProcedureDataTable("COMPUTER_FEATURES_GET_ALL", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return dt;
        }

        /// <summary>
        /// To check computer exist
        /// </summary>
        /// <param name="strComputerName">computer name</param>
        /// <returns>return validation</returns>
        public bool CheckComputerExist(string strComputerName)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            bool blnReturnValue = false;
            // Holds the raw scalar until it is mapped to the bool below.
            int intReturnValue = 0;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@COMPUTER_NAME", Convert.ToString(strComputerName));
                // A null scalar converts to 0 and counts as not present; a DBNull scalar throws,
                // is logged, and also gives false.
                intReturnValue = Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("COMPUTER_GET_EXISTS", objDataTable));
                // Only an exact 1 counts as present. A result of 2 or more, for example from
                // duplicate names, also yields false.
                if (intReturnValue == 1)
                {
                    blnReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return blnReturnValue;
        }

        /// <summary>
        /// To updating computer features
        /// </summary>
        /// <param name="intComputerID">computer id</param>
        /// <param name="intBC">block control value</param>
        /// <param name="intBR">base rule value</param>
        /// <param name="intAP">application control</param>
        /// <param name="intPM">power management</param>
        public void UpdateComputerFeatures(int intComputerID, int intBC, int intBR,
             int intAP, int intPM)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // The values go out in the order BC, BR, AP, PM. AddComputerFeatures sends the
                // same five values under the same names; the two methods differ only in the
                // procedure they call, COMPUTER_FEATURES_SET_ALL here and
                // COMPUTER_FEATURES_PUT_ALL there.
                objDataTable.InsertParam("@COMPUTER_ID", Convert.ToString(intComputerID));
                objDataTable.InsertParam("@BC", Convert.ToString(intBC));
                objDataTable.InsertParam("@BR", Convert.ToString(intBR));
                objDataTable.InsertParam("@AP", Convert.ToString(intAP));
                objDataTable.InsertParam("@PM", Convert.ToString(intPM));
                // Errors are swallowed after logging, so an update that fails leaves the caller
                // unaware.
                objExecuteQueries.ExecuteStoredProcedure("COMPUTER_FEATURES_SET_ALL", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
        }

        /// <summary>
        /// To update user features table on remove
        /// </summary>
        /// <param name="intSolution">solution</param>
        public void UpdateUserFeaturesOnRemove(int intSolution)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // Only the solution number is sent, with no user or computer ID, so the
                // procedure's effect is scoped by solution alone.
                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                objExecuteQueries.ExecuteStoredProcedure("USER_FEATURES_REMOVE", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
        }

        /// <summary>
        /// To add computer features
        /// </summary>
        /// <param name="intComputerID">computer id</param>
        /// <param name="intBC">block control</param>
        /// <param name="intBR">base rule</param>
        /// <param name="intAP">application control</param>
        /// <param name="intPM">power management</param>
        public void AddComputerFeatures(int intComputerID, int intBC, int intBR,
             int intAP, int intPM)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // The parameter names and order match UpdateComputerFeatures exactly; only the
                // procedure name differs.
                objDataTable.InsertParam("@COMPUTER_ID", Convert.ToString(intComputerID));
                objDataTable.InsertParam("@BC", Convert.ToString(intBC));
                objDataTable.InsertParam("@BR", Convert.ToString(intBR));
                objDataTable.InsertParam("@AP", Convert.ToString(intAP));
                objDataTable.InsertParam("@PM", Convert.ToString(intPM));
                objExecuteQueries.ExecuteStoredProcedure("COMPUTER_FEATURES_PUT_ALL", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
        }

        /// <summary>
        /// To get number of licences registered
        /// </summary>
        /// <returns>returns number of licenses registered</returns>
        public int GetNoOfLicences(int intSolution)
        {
            int intLicenceCount = 0;
            // The value starts empty so that a null table, or one with no rows, falls through to
            // the zero branch below.
            string strCount = "";
            DataTable dtRead = new DataTable();
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                // The same procedure feeds GetModeOfLicence.
                dtRead = objExecuteQueries.SearchStoredProcedureDataTable("REGISTRATION_GET", objDataTable);
                // A null result skips the loop and leaves strCount empty, which gives 0.
                if (dtRead != null)
                {
                    // Each row overwrites strCount, so with several registration rows only the
                    // last row's NO_OF_LICENCES is used. For example, rows whose values decrypt to
                    // 5 and 10 yield 10. GetModeOfLicence reads the same procedure but takes the
                    // first row.
                    for (int i = 0; i < dtRead.Rows.Count; i++)
                    {
                        // A DBNull cell becomes an empty string here, which the check below treats
                        // as zero licences.
                        strCount = dtRead.Rows[i]["NO_OF_LICENCES"].ToString();
                    }
                }
                if (strCount != "")
                {
                    // The stored value is decrypted first and the plain text is then parsed. If
                    // the decrypted text is not a valid int, FormatException is raised, logged by
                    // the catch, and the method returns 0.
                    intLicenceCount = Convert.ToInt32(Config.g_objCrypto.DecryptString(strCount));
                }
                else
                {
                    intLicenceCount = 0;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            // Returns 0 when there are no rows, when the value is empty, or when fetching,
            // decrypting or parsing fails.
            return intLicenceCount;
        }

        /// <summary>
        /// To get Number of Terminal server licences registered
        /// </summary>
        /// <returns>returns number of license registered</returns>
        public int GetNoOfTSLicences(int intSolution)
        {
            int intLicenceCount = 0;
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                // Runs the same procedure with the same parameter as GetUsedTerminalLicCount, so
                // both methods return the same number for a given solution. The value is not
                // decrypted, unlike GetNoOfLicences.
                intLicenceCount = Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("USER_FEATURES_GET_COUNT", objDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return intLicenceCount;
        }

        /// <summary>
        /// To get mode of license
        /// </summary>
        /// <param name="intSolution">solution</param>
        /// <returns>return mode of licence</returns>
        public int GetModeOfLicence(int intSolution)
        {
            int intCount = 0;
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                // If the executor returns null, reading Rows throws NullReferenceException, which
                // the catch turns into a result of 0.
                DataTable dtGet = objExecuteQueries.SearchStoredProcedureDataTable("REGISTRATION_GET", objDataTable);
                if (dtGet.Rows.Count > 0)
                {
                    // Only the first row is read, and the mode is used as stored, without the
                    // decryption applied to NO_OF_LICENCES from the same procedure. An empty or
                    // DBNull cell gives 0. A non-numeric value throws, is logged, and also ends at
                    // 0.
                    intCount = dtGet.Rows[0]["MODE_OF_LICENCE"].ToString() != "" ? Convert.ToInt32(dtGet.Rows[0]["MODE_OF_LICENCE"]) : 0;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return intCount;
        }

        /// <summary>
        /// To Get user features
        /// </summary>
        /// <returns>returns datatable listing data</returns>
        public DataTable getUserFeatures()
        {
            // Reset as in getManagedComputers, so a failed query yields an empty table rather than
            // an earlier result.
            dt = new DataTable();
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // Called with an empty parameter collection; no filter is applied from this side.
                dt = objExecuteQueries.SearchStoredProcedureDataTable("USER_FEATURES_GET_ALL", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return dt;
        }

        /// <summary>
        /// To get Imported user features
        /// </summary>
        /// <returns>returns datatable listing data</returns>
        public DataTable getImportedUserFeatures()
        {
            // Reset before the query for the same reason as the other table getters.
            dt = new DataTable();
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // Called with no parameters; the choice of rows is left entirely to the procedure.
                dt = objExecuteQueries.SearchStoredProcedureDataTable("USER_FEATURES_GET_IMPORTED", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return dt;
        }

        /// <summary>
        /// To Get user features by id
        /// </summary>
        /// <param name="intUserID">userid</param>
        /// <returns>returns datatable listing data</returns>
        public DataTable getUserFeaturesByID(int intUserID)
        {
            dt = new DataTable();
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // The user ID is sent as its decimal string. The table comes back as the procedure
                // shapes it and is not checked here for a single row.
                objDataTable.InsertParam("@USER_ID", Convert.ToString(intUserID));
                dt = objExecuteQueries.SearchStoredProcedureDataTable("USER_FEATURES_GET_VALUES", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return dt;
        }

        /// <summary>
        /// To get count of used terminal user licences
        /// </summary>
        /// <param name="intSolution">solution</param>
        /// <returns>returns count</returns>
        public int GetUsedTerminalLicCount(int intSolution)
        {
            // Returns 0 on failure or on a null scalar, just like GetNoOfTSLicences, which calls
            // the same procedure.
            int intCount = 0;
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                // Produces the same result as GetNoOfTSLicences for the same solution number.
                intCount = Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("USER_FEATURES_GET_COUNT", objDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return intCount;
        }

        /// <summary>
        /// To Get used BC TS licence count when restriction type is not null
        /// </summary>
        /// <returns>Returns count</returns>
        public int GetUsedBCTSLicCountWithoutImported()
        {
            int intCount = 0;
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // No solution parameter is sent, unlike GetUsedTerminalLicCount, so the count here
                // is not narrowed by solution.
                intCount = Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("USER_FEATURES_GET_COUNT_BC", objDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return intCount;
        }

        /// <summary>
        /// To Get used BR count when restriction type is not null
        /// </summary>
        /// <returns>Returns count</returns>
        public int GetUsedBRTSLicCountWithoutImported()
        {
            int intCount = 0;
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // Like the BC count above, this sends no parameters and returns 0 when the query
                // fails.
                intCount = Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("USER_FEATURES_GET_COUNT_BR", objDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return intCount;
        }

        /// <summary>
        /// To update user features
        /// </summary>
        /// <param name="intUserID">userid</param>
        /// <param name="intBC">block control value</param>
        /// <param name="intBR">base rule value</param>
        /// <param name="intAP">application control</param>
        /// <param name="intPM">power management</param>
        public void UpdateUserFeatures(int intUserID, int intBC, int intBR,
             int intAP, int intPM)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // The order BC, BR, AP, PM matches the computer feature methods, with a user ID in
                // place of a computer ID.
                objDataTable.InsertParam("@USER_ID", Convert.ToString(intUserID));
                objDataTable.InsertParam("@BC", Convert.ToString(intBC));
                objDataTable.InsertParam("@BR", Convert.ToString(intBR));
                objDataTable.InsertParam("@AP", Convert.ToString(intAP));
                objDataTable.InsertParam("@PM", Convert.ToString(intPM));
                objExecuteQueries.ExecuteStoredProcedure("USER_FEATURES_SET_ALL", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
        }

        /// <summary>
        /// To update user features
        /// </summary>
        /// <param name="intUserID">userid</param>
        /// <param name="intBC">block control value</param>
        /// <param name="intLicenseCount">License_No</param>
        /// <param name="intLicenseMode">License_Mode</param>
        public void UpdateUserFeatures_BC(int intUserID, int intBC, int intLicenseCount, int intLicenseMode)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@USER_ID", Convert.ToString(intUserID));
                objDataTable.InsertParam("@BC", Convert.ToString(intBC));
                // The licence count and mode are sent alongside the BC value in one call. They are
                // passed exactly as given, with no encryption or range check here.
                objDataTable.InsertParam("@LICENSE_COUNT", Convert.ToString(intLicenseCount));
                objDataTable.InsertParam("@LICENSE_MODE", Convert.ToString(intLicenseMode));
                // A failure is logged and swallowed, so the caller cannot tell whether the BC
                // value was stored.
                objExecuteQueries.ExecuteStoredProcedure("USER_FEATURES_SET_BC", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
        }

        /// <summary>
        /// To Update User features
        /// </summary>
        /// <param name="intUserID">userid</param>
        /// <param name="intBR">base rule value</param>
        /// <param name="intLicenseCount">License_No</param>
        /// <param name="intLicenseMode">License_Mode</param>
        public void UpdateUserFeatures_BR(int intUserID, int intBR, int intLicenseCount, int intLicenseMode)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@USER_ID", Convert.ToString(intUserID));
                // Mirrors UpdateUserFeatures_BC with the BR value in place of BC, and sends the
                // same licence count and mode parameters.
                objDataTable.InsertParam("@BR", Convert.ToString(intBR));
                objDataTable.InsertParam("@LICENSE_COUNT", Convert.ToString(intLicenseCount));
                objDataTable.InsertParam("@LICENSE_MODE", Convert.ToString(intLicenseMode));
                objExecuteQueries.ExecuteStoredProcedure("USER_FEATURES_SET_BR", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
        }

        /// <summary>
        /// To check terminal user exist
        /// </summary>
        /// <param name="intUserID">userid</param>
        /// <param name="intSolution">solution</param>
        /// <returns>returns integer value</returns>
        public int CheckTerminalUser(int intUserID, int intSolution)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            int intChecking = 0;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@USER_ID", Convert.ToString(intUserID));
                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                // The raw count is returned without being mapped to a bool, unlike
                // CheckComputerExist, so a count of 2 comes back as 2 and 0 also stands for a
                // failed query.
                intChecking = Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("USER_FEATURES_GET_USER_COUNT", objDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return intChecking;
        }

        /// <summary>
        /// To get unmanaged PCs with features
        /// </summary>
        /// <returns>returns datatable listing data</returns>
        public DataTable getUnamanagedPCFeatures()
        {
            // Reset so that a failing procedure leaves the caller with an empty table.
            dt = new DataTable();
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // Called with no parameters; the procedure decides which unmanaged rows and
                // feature columns are returned.
                dt = objExecuteQueries.SearchStoredProcedureDataTable("UNMANAGED_GET_ALL", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return dt;
        }

        /// <summary>
        /// To get computer features count 
        /// </summary>
        /// <param name="intComputerType">computer type</param>
        /// <param name="intSolution">solution</param>
        /// <returns>returns computer features count</returns>
        public int getComputerFeatureCount(int intComputerType, int intSolution)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            int intCount = 0;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // The computer type and the solution are both sent as decimal strings and together
                // narrow the count.
                objDataTable.InsertParam("@COMPUTER_TYPE", Convert.ToString(intComputerType));
                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                intCount = Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("COMPUTER_FEATURES_GET_COUNT_PC", objDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // This is the only method that rethrows after logging, so callers must handle the
                // exception; no count is returned in that case.
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return intCount;
        }

        /// <summary>
        /// To get licence count
        /// </summary>
        /// <param name="intSolution">solution</param>
        /// <returns> returns count</returns>
        public int getLicenceCount(int intSolution)
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            // Starts empty so that a missing scalar skips decryption.
            string strCount = "";
            int intCount = 0;            
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                // Convert.ToString turns a null or DBNull scalar into an empty string, which skips
                // decryption and leaves the count at 0.
                strCount = Convert.ToString(objExecuteQueries.ExecuteStoredProcedureScalar("REGISTRATION_GET_LICENCE_COUNT", objDataTable));               
                if (strCount != "")
                {
                    // The value is decrypted before it is parsed, as in GetNoOfLicences, but here
                    // it comes from a single scalar instead of a scan of registration rows.
                    // Decrypted text that is not a valid int is logged and gives 0.
                    intCount = Convert.ToInt32(Config.g_objCrypto.DecryptString(strCount));
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return intCount;
        }

        /// <summary>
        /// To Get computer features by id
        /// </summary>
        /// <param name="strComputerID">computerid</param>
        /// <returns>returns datatable listing data</returns>
        public DataTable getComputerFeatures(string strComputerID)
        {
            // Reset before the query, so a failure returns an empty table; this overload is the
            // by-ID companion of the keyword search above.
            dt = new DataTable();
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // The ID string is passed exactly as the caller gave it, without the
                // Convert.ToString step used for int IDs elsewhere.
                objDataTable.InsertParam("@COMPUTER_ID", strComputerID);
                dt = objExecuteQueries.SearchStoredProcedureDataTable("COMPUTER_FEATURES_GET_VALUES", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return dt;
        }

        /// <summary>
        /// To check Imported user exist in user features
        /// </summary>
        public bool CheckImportedUserExist()
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            bool blnReturnValue = false;
            int intReturnValue = 0;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // Sends no parameters. Only a scalar of exactly 1 gives true; 0, any other number,
                // null or a failed query all give false.
                intReturnValue = Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("USER_GET_IMPORTED", objDataTable));
                if (intReturnValue == 1)
                {
                    blnReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return blnReturnValue;
        }

        /// <summary>
        /// To check Imported user exist in user features BR
        /// </summary>
        public bool CheckImportedUserExist_BR()
        {
            ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            bool blnReturnValue = false;
            int intReturnValue = 0;
            try
            {
                objExecuteQueries = new ExecuteQueries();
                objDataTable = new obviTor();
                // Follows the same rule as CheckImportedUserExist: only an exact 1 from
                // USER_GET_IMPORTED_BR returns true.
                intReturnValue = Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("USER_GET_IMPORTED_BR", objDataTable));
                if (intReturnValue == 1)
                {
                    blnReturnValue = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return blnReturnValue;
        }

    }
}
