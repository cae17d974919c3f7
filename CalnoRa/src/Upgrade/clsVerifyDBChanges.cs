/*
 * Runs three database upgrade routines against a Firebird database, each named for a version, by
 * executing SQL text supplied by the matching clsUpgrade_* class. Steps whose target already
 * exists are skipped. Small helpers count matching rows in the Firebird system tables (procedures,
 * primary-key constraints, fields, relations, indices) or in CATEGORY_TABLE and return that count
 * as a string, which the upgrade routines compare with "0" to decide whether to create something.
 * Each upgrade routine opens its own FbConnection and runs its table and column changes in one
 * transaction. It commits, then runs procedure and data statements on the same command. An
 * exception is logged, rolls back only what was not yet committed, and makes the routine return
 * false; the helpers run their queries through cwDB, not through that connection.
 */
using System;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;



namespace CalnoRa.Upgrade
{
    /// <summary>
    /// Holds no fields: every method builds its own cwDB or FbConnection, so an instance carries no
    /// state between calls. The upgrade methods depend only on the check helpers declared below in
    /// this same class.
    /// </summary>
    public class clsVerifyDBChanges
    {

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each single quote, so a
        /// name that contains a quote cannot end the literal early.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Example: O'Brien becomes O''Brien, which Firebird reads back as O'Brien. A null
            // value returns null, and concatenating null into the query adds nothing, so the
            // comparison becomes = ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the number of stored procedures with exactly this name, as text: "1" when the
        /// procedure is present and "0" when absent. Callers test only for "0". The name is
        /// compared with what the catalogue stores, so procedures created with unquoted names must
        /// be passed in upper case.
        /// </summary>
        public string GETSP_EXISTS(string strProcedureName)
        {
            // Stays empty if the query throws, so a failed lookup returns "" rather than "0".
            // Callers that compare with "0" then treat the procedure as present and skip creating
            // it.
            string strReturn = "";
            string sqlQuery = "";
            cwDB objcwDB;

            // The cwDB is built inside the try here, so a failure while constructing it is logged
            // and "" is returned instead of the exception reaching the caller.
            try
            {
                objcwDB = new cwDB();

                // COUNT over the name column counts only non-null names, which for a name match is
                // the same as counting rows. The procedure name is escaped before being placed
                // between the quotes.
                sqlQuery = @"SELECT COUNT(RDB$PROCEDURES.RDB$PROCEDURE_NAME) FROM RDB$PROCEDURES where RDB$PROCEDURES.RDB$PROCEDURE_NAME =  '" + EscapeSqlText(strProcedureName) + "'";
                // Convert.ToString turns the scalar count into its text form; for example, a count
                // of 1 becomes "1", which fails the == "0" test in the callers.
                strReturn = Convert.ToString(objcwDB.ExecuteScalarQuery(sqlQuery));

            }
            catch (Exception ex)
            {
                // Logs the HRESULT obtained from Marshal.GetHRForException, the message and the
                // stack trace through clsLogToFile as an error. The exception is not rethrown, so
                // control falls through to return the current result.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Only drops the local reference; nothing is closed or disposed here.
                objcwDB = null;
            }
            // The result is "0", a positive count, or "" after a logged failure.
            return strReturn;
        }

        /// <summary>
        /// Counts the PRIMARY KEY constraints recorded for the given table name in
        /// rdb$relation_constraints and returns that count as text. A table can hold at most one
        /// primary key, so the result is "0" or "1", or "" after a failure.
        /// </summary>
        public string GETPK_EXISTS(string strTableName)
        {
            // As in GETSP_EXISTS, this empty default is what the method returns when the query
            // throws.
            string strReturn = "";
            string sqlQuery = "";
            cwDB objcwDB;
            try
            {
                objcwDB = new cwDB();
                // Both the constraint type and the relation name are compared as literal text, so
                // the table name must match the stored form, which is upper case for unquoted
                // names.
                sqlQuery = @" SELECT COUNT(*) FROM rdb$relation_constraints WHERE rdb$relation_constraints.RDB$CONSTRAINT_TYPE ='PRIMARY KEY' AND rdb$relation_constraints.RDB$RELATION_NAME = '" + EscapeSqlText(strTableName) + "'";
                // The scalar is converted with Convert.ToString, so a table with a primary key
                // yields "1".
                strReturn = Convert.ToString(objcwDB.ExecuteScalarQuery(sqlQuery));


            }
            catch (Exception ex)
            {
                // Logged and swallowed; the caller receives "".
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objcwDB = null;
            }
            // No caller in this class acts on a positive result; the value is returned as text.
            return strReturn;
        }


        /// <summary>
        /// Counts columns named strColumnName in table strTableName in RDB$RELATION_FIELDS. It runs
        /// the same query as GET_COLUMN_EXISTS but returns "" instead of "0" when the query fails.
        /// The upgrade routines use this variant, so a failed check makes them skip adding the
        /// column rather than try to add it.
        /// </summary>
        public string CHECK_UPDATE_COLUMNVALUES(String strTableName,String strColumnName)
        {
            // Constructed before the try, so an exception thrown by the cwDB constructor is not
            // logged here and propagates to the caller.
            cwDB objDataProc = new cwDB();
            String sqlQuery = string.Empty;
            // Left empty on failure, which is what gives this helper its "" result when the query
            // throws.
            string strResult=string.Empty;
            try
            {

                    // Both names are escaped separately before being placed in their quoted
                    // literals; for example, ("SETTINGS_TABLE", "BACKUP_PATH") produces two quoted
                    // literals that must both match.
                    sqlQuery = "" +
                        "SELECT COUNT(*) from RDB$RELATION_FIELDS rf WHERE  rf.RDB$RELATION_NAME = '" + EscapeSqlText(strTableName) + "' and rf.RDB$FIELD_NAME = '"+ EscapeSqlText(strColumnName) + "' ";
                    // A count of 0 means the column is absent; one table cannot hold two fields of
                    // the same name, so present gives "1".
                    strResult = Convert.ToString(objDataProc.ExecuteScalarQuery(sqlQuery));
                

            }
            catch (Exception ex)
            {
                // Logged and swallowed; strResult is not reset, so the caller receives "".
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objDataProc = null;
            }
            // The result is "0", "1", or "" after a logged failure.
            return strResult;
        }



        /// <summary>
        /// Counts rows in CATEGORY_TABLE whose CATEGORY_ID equals the given id, which is compared
        /// as a quoted literal. For example, "48" becomes '48'. Used by CheckclsUpgrade_5_1_0_0 to
        /// insert a category row only when its id is not yet there.
        /// </summary>
        public string GETID_CAT_EXISTS(string id)
        {
            // Built before the try, so a constructor failure propagates to the caller instead of
            // producing "0".
            cwDB objDataProc = new cwDB();
            String sqlQuery = string.Empty;
            // Starts at "0" and is set back to "0" in the catch, so a failed lookup reports the
            // category as missing and the caller goes on to run the insert.
            string strResult = "0";
            try
            {

                sqlQuery = "" +
                    "SELECT COUNT(*) from CATEGORY_TABLE WHERE  CATEGORY_ID = '" + EscapeSqlText(id) + "'";
                // On success this holds the count as text, for example "1" for an id already
                // present.
                strResult = Convert.ToString(objDataProc.ExecuteScalarQuery(sqlQuery));


            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // Forcing "0" here is what makes this helper differ from GETSP_EXISTS: failure
                // means "absent" rather than "present".
                strResult = "0";
            }
            finally
            {
                objDataProc = null;
            }
            // The result is "0" after any logged failure, otherwise the count as text.
            return strResult;
        }

        /// <summary>
        /// Counts entries in rdb$relations with the given name. That catalogue lists both tables
        /// and views, so a view with this name also yields "1". The name must match the stored
        /// form.
        /// </summary>
        public string GET_TABLE_EXISTS(string strTableName)
        {
            // Constructed outside the try like the other "0"-default helpers; constructor failures
            // reach the caller.
            cwDB objDataProc = new cwDB();
            String sqlQuery = string.Empty;
            // Defaults to "0" and is reset to "0" on failure, so callers try to create the table
            // whenever the check cannot be completed.
            string strResult = "0";
            try
            {

                // Only the table name is inserted into the query, escaped so a quote in it stays
                // inside the literal.
                sqlQuery = "" +
                    "select COUNT(*) from rdb$relations where rdb$relation_name = '" + EscapeSqlText(strTableName) + "'";
                // Convert.ToString gives, for example, "1" when the relation exists.
                strResult = Convert.ToString(objDataProc.ExecuteScalarQuery(sqlQuery));


            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // A failed check is reported as "0", meaning "not found".
                strResult = "0";
            }
            finally
            {
                objDataProc = null;
            }
            // The result is "0" or the count as text.
            return strResult;
        }

        /// <summary>
        /// Counts columns named strColumnName in table strTableName, returning "0" both when the
        /// column is absent and when the query fails. The query is the same one as in
        /// CHECK_UPDATE_COLUMNVALUES; only the failure result differs, so choose between the two by
        /// what a failed check should do.
        /// </summary>
        public string GET_COLUMN_EXISTS(String strTableName,String strColumnName)
        {
            cwDB objDataProc = new cwDB();
            String sqlQuery = string.Empty;
            // Initialised and reset to "0", unlike CHECK_UPDATE_COLUMNVALUES, which returns "".
            string strResult = "0";
            try
            {

                // Table and field names are escaped and compared as literals, so both must be in
                // their stored upper-case form for unquoted identifiers.
                sqlQuery = "" +
                    "select COUNT(*) from RDB$RELATION_FIELDS rf where rf.RDB$RELATION_NAME = '"+ EscapeSqlText(strTableName) + "' and rf.RDB$FIELD_NAME = '" + EscapeSqlText(strColumnName) + "'";
                // The count arrives as a scalar and is returned as text, for example "1".
                strResult = Convert.ToString(objDataProc.ExecuteScalarQuery(sqlQuery));


            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // Reports failure as absence.
                strResult = "0";
            }
            finally
            {
                objDataProc = null;
            }
            // The result is "0" or the count as text.
            return strResult;
        }


        /// <summary>
        /// Counts indices whose table and index names both match. An index with that name on a
        /// different table counts as 0. Returns "0" on failure.
        /// </summary>
        public string GET_IDX_EXISTS(String strTableName, String strIndexName)
        {
            cwDB objDataProc = new cwDB();
            String sqlQuery = string.Empty;
            // The same "0"-on-failure rule as the other lookup helpers below
            // CHECK_UPDATE_COLUMNVALUES.
            string strResult = "0";
            try
            {

                // Two escaped literals: relation name and index name. A mismatch in either gives a
                // count of 0.
                sqlQuery = "" +
                    "SELECT COUNT(*) FROM RDB$INDICES ri WHERE RI.RDB$RELATION_NAME='" + EscapeSqlText(strTableName) + "' AND ri.RDB$INDEX_NAME ='" + EscapeSqlText(strIndexName)+ "'";
                strResult = Convert.ToString(objDataProc.ExecuteScalarQuery(sqlQuery));


            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // Failure yields "0", so a caller would treat the index as missing.
                strResult = "0";
            }
            finally
            {
                objDataProc = null;
            }
            // The result is "0" or the count as text.
            return strResult;
        }


        /// <summary>
        /// blnValue is both the gate and the result. With true, every step runs, and the method
        /// returns true on success or false after any exception. With false, only the connection
        /// and transaction are opened and the connection closed, and false is returned. So a caller
        /// must pass true to get any work done.
        /// </summary>
        public bool CheckclsUpgrade_5_1_0_0(bool blnValue)
        {
            // The clsUpgrade_5_1_0_0 instance only supplies SQL text; all execution happens on
            // objFbCommand below.
            clsUpgrade_5_1_0_0 objclsUpgrade_5_1_0_0;
            // These start as null so the catch and finally blocks can tell which of them were
            // actually created before a failure.
            FbConnection objSQLCon = null;
            FbCommand objFbCommand = null;
            cwDB objcwDB;
            FbTransaction objFireTrans = null;
            try
            {
                objclsUpgrade_5_1_0_0 = new clsUpgrade_5_1_0_0();
                // This cwDB is used only to read the connection string; the check helpers create
                // their own cwDB instances.
                objcwDB = new cwDB();

                // A connection of its own, separate from whatever the check helpers use, so the
                // helpers' queries do not run inside this transaction.
                objSQLCon = new FbConnection(objcwDB.Get_ConnectionString());
                objSQLCon.Open();
                // The transaction is started before any statement runs. It covers only the table
                // and column changes up to the Commit below.
                objFireTrans = objSQLCon.BeginTransaction();
                objFbCommand = new FbCommand();
                objFbCommand.Connection = objSQLCon;
                // Binding the command to both the connection and the transaction means every
                // ExecuteNonQuery until the Commit belongs to this transaction.
                objFbCommand.Transaction = objFireTrans;

                // When blnValue is false, everything below is skipped and the method returns
                // false.
                if (blnValue)
                {

                                        // ALTER REGISTRATION_TABLE 
                    if (CHECK_UPDATE_COLUMNVALUES("REGISTRATION_TABLE", "MAINTENANCE_PERIOD_REMAINING") == "0")
                    {
                        // Each column is added only when the check reports "0". If the check
                        // itself fails it returns "", and the column step is skipped.
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ADD_COLUMN_MAINTENANCE_PERIOD_TO_REGISTRATION_TABLE();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (CHECK_UPDATE_COLUMNVALUES("REGISTRATION_TABLE", "MAINTENANCE_STATUS") == "0")
                    {
                        // Same pattern: a second column on REGISTRATION_TABLE, added only when
                        // absent.
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ADD_COLUMN_MAINTENANCE_STATUS_TO_REGISTRATION_TABLE();
                        objFbCommand.ExecuteNonQuery();
                    }
                    // ALTER SETTINGS_TABLE 
                    if (CHECK_UPDATE_COLUMNVALUES("SETTINGS_TABLE", "BACKUP_PATH") == "0")
                    {
                        // The settings table change is guarded by the presence of BACKUP_PATH
                        // alone.
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_TABLE_SETTINGS_TABLE();
                        objFbCommand.ExecuteNonQuery();
                    }

                    // Runs with no existence check. An exception here goes to the catch, which
                    // rolls back the column changes above and returns false.
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CHECK_APP_LOG_TABLE_EXISTS();
                    objFbCommand.ExecuteNonQuery();
                    // create if not exist EX_APP_TABLE
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CHECK_EX_APP_TABLE_EXISTS();
                    // Also unconditional; it runs in the same transaction before the APP_LOG_TABLE
                    // column checks that follow.
                    objFbCommand.ExecuteNonQuery();
                    // alter if column not exist
                    #region Alter App log table
                    if (CHECK_UPDATE_COLUMNVALUES("APP_LOG_TABLE", "APP_DESC") == "0")
                    {
                        // The four APP_LOG_TABLE columns are checked and added one by one, so a
                        // database that already has some of them gets only the missing ones.
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ADD_COLUMN_APP_DESC_TO_APP_LOG_TABLE();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (CHECK_UPDATE_COLUMNVALUES("APP_LOG_TABLE", "APP_DATE") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ADD_COLUMN_APP_DATE_TO_APP_LOG_TABLE();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (CHECK_UPDATE_COLUMNVALUES("APP_LOG_TABLE", "APP_HOUR") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ADD_COLUMN_APP_HOUR_TO_APP_LOG_TABLE();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (CHECK_UPDATE_COLUMNVALUES("APP_LOG_TABLE", "ISALIVE") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ADD_COLUMN_ISALIVE_TO_APP_LOG_TABLE();
                        // Last statement inside the transaction; everything after the Commit runs
                        // without objFireTrans being held.
                        objFbCommand.ExecuteNonQuery();
                    }



                #endregion

                // transaction control for trigger
                // Procedure statements cannot be used.



               
                    objFireTrans.Commit();
                    // Nulling the reference is what tells the catch that nothing is left to roll
                    // back. Keep it paired with the Commit, or a later failure would call Rollback
                    // on a committed transaction.
                    objFireTrans = null;


                    // SP of App log table
                    if (GETSP_EXISTS("PUT_APP_LOG_TABLE_CURR") == "0")
                    {
                        // The procedures are created only when GETSP_EXISTS returns "0". That
                        // helper returns "" on failure, so a failed check leaves the procedure
                        // uncreated.
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_PUT_APP_LOG_TABLE_CURR();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("APP_LOG_PUT") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_APP_LOG_PUT();
                        objFbCommand.ExecuteNonQuery();
                    }
                    // Runs on every call with no existence check; its SQL must succeed against a
                    // database that already has the procedure, or the rest of the upgrade is
                    // skipped.
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_APP_LOG_REMOVE_BR();
                    objFbCommand.ExecuteNonQuery();


                    if (GETSP_EXISTS("DEL_APP_CURR_LOGS") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_DEL_APP_CURR_LOG();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("GET_DISTINCT_APP_LOG_CURR_DATE") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_GET_DISTINCT_APP_LOG();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("MOVE_APP_CURR_TO_APP_TABLE") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_MOVE_APP_CURR_TO_APP_TABLE();
                        objFbCommand.ExecuteNonQuery();
                    }
                    // These four statements run every time the method runs with blnValue true,
                    // whatever procedures already exist.
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_GET_MAINTENANCE_PERIOD();
                    objFbCommand.ExecuteNonQuery();
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_GET_MAINTENANCE_REMAINING();
                    objFbCommand.ExecuteNonQuery();
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_UPDATE_MAINTENANCE_PERIOD();
                    objFbCommand.ExecuteNonQuery();
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_GET_MAINTENANCE_DETAILS_ALL();
                    objFbCommand.ExecuteNonQuery();
                    // maintenace window sp
                    if (GETSP_EXISTS("SETTINGS_GET_MAINTENANCE_WINDOW") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_GET_MAINTENANCE_WINDOW();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("SETTINGS_SET_MAINTENANCE_WINDOW") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_SET_MAINTENANCE_WINDOW();
                        objFbCommand.ExecuteNonQuery();
                    }
                    // maintenace details sp
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_REGISTRATION_GET_DETAILS_ALL();
                    // These three registration statements are unconditional and run one after
                    // another; any one failing skips all later steps.
                    objFbCommand.ExecuteNonQuery();
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_REGISTRATION_PUT_DETAILS();
                    objFbCommand.ExecuteNonQuery();
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.SP_REGISTRATION_SET_DETAILS();
                    objFbCommand.ExecuteNonQuery();
                    // alter sp for column additional
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_GET_REGISTRATION_DETAILS();
                    // Statements that alter existing procedures are issued without a GETSP_EXISTS
                    // check.
                    objFbCommand.ExecuteNonQuery();
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_REMOVE_APP_EXLUDE_LIST();
                    objFbCommand.ExecuteNonQuery();

                #region apps active tracking

                // Each app-tracking procedure is guarded by its own name, so a partly upgraded
                // database receives only the missing ones.
                if (GETSP_EXISTS("GROUP_GET_BLACKLIST_APPS_BR") == "0")
                    {

                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_GROUP_GET_BLACKLIST_APPS_BR();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("PROFILE_APP_GET_COUNT_BR") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_PROFILE_APP_GET_COUNT_BR();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("PROFILE_APP_REMOVE_ALL_BR") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_PROFILE_APP_REMOVE_ALL_BR();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("PROFILE_APP_PUT_BR") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_PROFILE_APP_PUT_BR();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("PROFILE_APP_GET_BR") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_PROFILE_APP_GET_BR();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("APPS_GET_SPECIFIED_BR") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_APPS_GET_SPECIFIED_BR();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("SPECIFIC_APPS_GET_PC_BR") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_SPECIFIC_APPS_GET_PC_BR();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("SPECIFIC_APPS_GET_USER_BR") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_SPECIFIC_APPS_GET_USER_BR();
                        objFbCommand.ExecuteNonQuery();
                    }

                    if (GETSP_EXISTS("APPL_ACTIVETIME_GET_PCMODE_BR") == "0")
                    {
                        // Note the name pairing: the existence check uses
                        // APPL_ACTIVETIME_GET_PCMODE_BR while the SQL comes from the method
                        // spelled CREATE_SP_APPL_ACTIVETIM_GET_PCMODE_BR.
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_APPL_ACTIVETIM_GET_PCMODE_BR();
                        objFbCommand.ExecuteNonQuery();
                    }
                    if (GETSP_EXISTS("APPL_ACTIVETIME_GET_USERMODE_BR") == "0")
                    {
                        objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_APPL_ACTIVETIME_GET_USERMODE_BR();
                        objFbCommand.ExecuteNonQuery();
                    }


                    //ALTER
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_APP_SUMMARY_GET_PC_BR();
                    // Both summary procedures are altered on every run, after the creation steps
                    // above.
                    objFbCommand.ExecuteNonQuery();
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_APP_SUMMARY_GET_USER_BR();
                    objFbCommand.ExecuteNonQuery();
                    #endregion

                // These statements, including a second ALTER_SP_GET_REGISTRATION_DETAILS, run on
                // every call and in this order.
                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.APP_LOG_GET_DATE_RANGE_BR();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_GET_REGISTRATION_DETAILS();
                objFbCommand.ExecuteNonQuery();
                // A data UPDATE issued after the Commit. It is not covered by objFireTrans, so the
                // catch does not undo it.
                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.UPDATE_COLUMN_SHOW_MAINTENANCE_WINDOW();
                objFbCommand.ExecuteNonQuery();

                #region Changes in requested sequence

                // Executed strictly one after another. A failure in any of these skips everything
                // after it, including the graph procedures and the category inserts.
                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_SETTINGS_SET_ENABLE_APP_UPLOAD();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_SETTINGS_GET_BACKUP_SCH();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_SETTINGS_SET_BACKUP_SCH();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_SP_SET_BACKUP_PATH();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_COMPUTER_FEATURES_GET_ALL();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_POWER_POLICY_GET_TABLE();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_POWER_POLICY_SET_TABLE();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_GROUP_TRACK_SCH_PUT_BR();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_GROUP_GET_TRACK_SCHEDULER_BR();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.ALTER_SP_COPY_GROUP_SETTINGS_BR();
                objFbCommand.ExecuteNonQuery();
                // Another unconditional UPDATE, the last step of this region.
                objFbCommand.CommandText = objclsUpgrade_5_1_0_0.UPDATE_COLUMN_ENABLE_UPLOAD_APPLICATIONS();
                objFbCommand.ExecuteNonQuery();
                #endregion

                // The two graph procedures are created only when GETSP_EXISTS reports "0".
                if (GETSP_EXISTS("GRAPH_APPL_GET_PCMODE_BR") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_GRAPH_APPL_GET_PCMODE_BR();
                    objFbCommand.ExecuteNonQuery();
                }
                if (GETSP_EXISTS("GRAPH_APPL_GET_USERMODE_BR") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.CREATE_GRAPH_APPL_GET_USERMODE_BR();
                    objFbCommand.ExecuteNonQuery();
                }
                  
                //INSERT CATEGORIES_TABLE
                if (GETID_CAT_EXISTS("48") == "0")
                {
                    // Category ids are passed as text and matched as quoted literals. Because
                    // GETID_CAT_EXISTS reports "0" on failure, a failed lookup leads to the insert
                    // being attempted.
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.INSERT_CATEGORIES_INTERNALCATEGORY();
                    objFbCommand.ExecuteNonQuery();
                }
                if (GETID_CAT_EXISTS("143") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.INSERT_CATEGORIES_CONSUMERREVIEWS();
                    objFbCommand.ExecuteNonQuery();
                }

                if (GETID_CAT_EXISTS("145") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.INSERT_CATEGORIES_LEGALMOVIES();
                    objFbCommand.ExecuteNonQuery();
                }
               

                if (GETID_CAT_EXISTS("146") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.INSERT_CATEGORIES_LEGALSONGS();
                    objFbCommand.ExecuteNonQuery();
                }
                

                if (GETID_CAT_EXISTS("147") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.INSERT_CATEGORIES_BITCOIN();
                    // Each insert is independent; skipping one because its id exists does not
                    // affect the others.
                    objFbCommand.ExecuteNonQuery();
                }
                

                if (GETID_CAT_EXISTS("148") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.INSERT_CATEGORIES_VICTIMHELP();
                    objFbCommand.ExecuteNonQuery();
                }
                if (GETID_CAT_EXISTS("149") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.INSERT_CATEGORIES_REWARDS();
                    objFbCommand.ExecuteNonQuery();
                }
                if (GETID_CAT_EXISTS("150") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.INSERT_CATEGORIES_PHOTOGRAPHY();
                    objFbCommand.ExecuteNonQuery();
                }
                if (GETID_CAT_EXISTS("246") == "0")
                {
                    // The two rows with ids 246 and 247 are checked and inserted like the rest.
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.INSERT_CATEGORIES_LEVEL_ERROR();
                    objFbCommand.ExecuteNonQuery();
                }
                if (GETID_CAT_EXISTS("247") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_0_0.INSERT_CATEGORIES_LEVEL_CONTENT();
                    objFbCommand.ExecuteNonQuery();
                }

                }//if (blnValue) ends

        }
            catch (Exception ex)
            {
                // Column changes not yet committed are rolled back here, and the procedure
                // statements after the commit are not undone.
                clsLogToFile.WriteFile("CheckClsUpgrade_5.1.0.0. :" + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // After the Commit this reference is already null, so only failures before the
                // Commit reach Rollback.
                if (objFireTrans != null)
                {
                    objFireTrans.Rollback();
                    objFireTrans = null;
                }
                // The result becomes false whatever the caller passed, so callers can use the
                // return value to tell that some step failed.
                blnValue = false;

            }
            finally
            {
                // Runs on success and on failure. If Open itself threw, objSQLCon is still
                // non-null and Close is still called.
                if (objSQLCon != null)
                {
                    objSQLCon.Close();
                }
            }
            // True only when the caller passed true and no exception occurred.
            return blnValue;
        }//public bool CheckclsUpgrade_5_1_0_0() ends



  

    /// <summary>
    /// Unlike CheckclsUpgrade_5_1_0_0, blnValue does not gate the work: the steps always run. On
    /// success the input value is returned unchanged, so passing false yields false even when every
    /// step succeeded. On any exception the result is false.
    /// </summary>
    public bool CheckclsUpgrade_5_1_1_0(bool blnValue)
    {
        clsUpgrade_5_1_1_0 objclsUpgrade_5_1_1_0;
        FbConnection objSQLCon = null;
        FbTransaction objFireTrans = null;
        FbCommand objFbCommand = null;
        try
        {
            objclsUpgrade_5_1_1_0 = new clsUpgrade_5_1_1_0();
            // Declared inside the try here, so a cwDB constructor failure is logged and turned
            // into a false result.
            cwDB objcwDB = new cwDB();

            // A dedicated connection again, separate from the one used by
            // CHECK_UPDATE_COLUMNVALUES.
            objSQLCon = new FbConnection(objcwDB.Get_ConnectionString());
            objSQLCon.Open();
            objFbCommand = new FbCommand();
            objFbCommand.Connection = objSQLCon;
            // The transaction is started after the command is created and attached before the
            // first ExecuteNonQuery, which is the order that matters.
            objFireTrans = objSQLCon.BeginTransaction();
            objFbCommand.Transaction = objFireTrans;

           
            // The only schema change in this routine: the settings column is added when the check
            // reports "0", and skipped when it reports "1" or fails with "".
            if (CHECK_UPDATE_COLUMNVALUES("SETTINGS_TABLE", "ENHANCED_CATEGORY_LOOKUP") == "0")
            {
                objFbCommand.CommandText = objclsUpgrade_5_1_1_0.CREATE_ENHANCED_CATEGORY_LOOKUP_COLUMN();
                objFbCommand.ExecuteNonQuery();
            }

                // Commit and null the reference together, so the catch does not roll back
                // committed work.
                objFireTrans.Commit();
                objFireTrans = null;

                // Both procedure statements run on every call with no existence check, after the
                // column is committed.
                objFbCommand.CommandText = objclsUpgrade_5_1_1_0.SP_ENHANCED_CATEGORY_LOOKUP_GET_BC();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_1_0.SP_ENHANCED_CATEGORY_LOOKUP_PUT_BC();
                objFbCommand.ExecuteNonQuery();



            }
            catch (Exception ex)
            {
                // The log prefix names this routine so its failures can be told apart from the
                // other two in the log.
                clsLogToFile.WriteFile("CheckClsUpgrade_5.1.1.0. :" + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                if (objFireTrans != null)
                {
                    objFireTrans.Rollback();
                    objFireTrans = null;
                }
                // Any failure forces a false result regardless of the input.
                blnValue = false;
            }
            finally
            {
                if (objSQLCon != null)
                {
                    objSQLCon.Close();
                }
            }
            // Returns the caller's value on success, false on failure.
            return blnValue;
        }//public bool CheckClsUpgrade_5_1_1_0() ends
    /// <summary>
    /// Like CheckclsUpgrade_5_1_1_0, this runs regardless of blnValue and returns it unchanged on
    /// success. It applies table and column changes in a transaction, commits, runs a long list of
    /// procedure and update statements, and then fills the category report table row by row through
    /// clsDataProcess.
    /// </summary>
    public bool CheckclsUpgrade_5_1_2_0(bool blnValue)
    {
            // The upgrade object, the command and the cwDB are created before the try, so a
            // constructor failure here propagates to the caller unlogged.
            clsUpgrade_5_1_2_0 objclsUpgrade_5_1_2_0 = new clsUpgrade_5_1_2_0();
            FbConnection objSQLCon = null;
            FbTransaction objFireTrans = null;
            FbCommand objFbCommand = new FbCommand();
            cwDB objcwDB = new cwDB();
            // Receives each Fill_Category_RPT_Table result in turn; every call overwrites it, and
            // the method's return value comes from blnValue.
            Boolean blnWorkDone = false;
            try
            {             
                    

                // Opening the connection inside the try means a connection failure is logged and
                // returns false.
                objSQLCon = new FbConnection(objcwDB.Get_ConnectionString());
                objSQLCon.Open();
                // Everything up to the Commit is rolled back together if any step throws.
                objFireTrans = objSQLCon.BeginTransaction();

                objFbCommand.Connection = objSQLCon;
                objFbCommand.Transaction = objFireTrans;

                // Column additions are each guarded by CHECK_UPDATE_COLUMNVALUES, so an existing
                // column, or a failed check returning "", skips that step.
                if (CHECK_UPDATE_COLUMNVALUES("INTERNET_TABLE", "INTERNET_ACTIVITY") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_2_0.ALTER_INTERNET_TABLE();
                    objFbCommand.ExecuteNonQuery();
                }
            if (CHECK_UPDATE_COLUMNVALUES("GROUP_SETTINGS_TABLE", "ENABLE_BLOCKED_URL_LOG") == "0")
            {
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.ALTER_GROUP_SETTINGS_TABLE();              
                objFbCommand.ExecuteNonQuery();
            }

                if (CHECK_UPDATE_COLUMNVALUES("URL_LOG_TABLE", "KEYWORD") == "0")
            {
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.ADD_COLUMN_KEYWORD_TO_URL_LOG_TABLE();
                objFbCommand.ExecuteNonQuery();
            }

               if (CHECK_UPDATE_COLUMNVALUES("ALERT_MAIN_TABLE", "ALERT_TYPE") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_2_0.ALTER_TABLE_ALERT_SETTINGS();
                    objFbCommand.ExecuteNonQuery();
                }
                // Tables are created only when GET_TABLE_EXISTS returns "0". Because that helper
                // also returns "0" on failure, a failed check leads to the create statement being
                // run.
                if (GET_TABLE_EXISTS("CATEGORY_RPT_TABLE") == "0")
                {
                    objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_CATEGORY_RPT_TABLE();
                    objFbCommand.ExecuteNonQuery();
                }
                // This check has an empty body, so its result changes nothing.
                if (GETPK_EXISTS("CATEGORY_ID") == "0")
                {

                }
                // Checked by relation name; rdb$relations also lists views, so a view named
                // URL_SET_GRADE would also suppress this step.
                if (GET_TABLE_EXISTS("URL_SET_GRADE") == "0")
                {
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_URL_SET_GRADE();
                objFbCommand.ExecuteNonQuery();
            }
                // The same guard for TEMPEMPLOYEERPT; the create runs inside the transaction.
                if (GET_TABLE_EXISTS("TEMPEMPLOYEERPT") == "0")
                {                   
                    objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_CREATE_TEMPEMPLOYEERPT();
                    objFbCommand.ExecuteNonQuery();
                }
                    

                // After this point nothing is rolled back on failure; the procedure statements
                // below each take effect as they run.
                objFireTrans.Commit();
                objFireTrans = null;
                #region sp

                // Every statement in this region runs on each call without an existence check, in
                // the order listed. An exception stops the sequence at that point and returns
                // false.
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_CREATE_CATEGORY_LIST_VIEW();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_CREATE_URL_CAT_LIST();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_CREATE_EMPLOYEE_PROD_PCMODE_BR();
                    objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_CREATE_EMPLOYEE_PROD_USERMODE_BR();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_TOPN_EMPLOYEEURL_PCMODE_BR();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_TOPN_EMPLOYEEURL_USERMODE_BR();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_TOPN_EMPLOYEE_PROD_PCMODE_BR();
                    objFbCommand.ExecuteNonQuery();
                  

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_TOPN_EMPLOYEE_PROD_USERMODE_BR();
                objFbCommand.ExecuteNonQuery();

                // The quota and client-settings procedures follow the keyword and social
                // procedures; their order is only the order of execution, with no checks between
                // them.
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_QUOTA_SET_ADVANCED_BC();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_QUOTA_GET_ALL_BC();
                    objFbCommand.ExecuteNonQuery();

               
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_PROCEDURE_KEYWORDS_BYHITS_GET_PCMODE();
                    objFbCommand.ExecuteNonQuery();
                

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_PROCEDURE_KEYWORDS_BYHITS_GET_USERMODE();
                objFbCommand.ExecuteNonQuery();

              
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_PROCEDURE_KEYWORDS_GET_PCMODE();
                    objFbCommand.ExecuteNonQuery();
                

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_PROCEDURE_KEYWORDS_GET_USERMODE();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_PROCEDURE_SOCIAL_GET_PCMODE_BR();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_PROCEDURE_SOCIAL_GET_USERMODE_BR();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_GROUP_GET_CLIENT_SETTINGS_BC();
                  objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_GROUP_GET_OFFLINE_SETTINGS_BC();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_GROUP_SET_CLIENT_SETTINGS_BC();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALTER_PROCEDURE_URL_LOG_TABLE_PUT_DETAILS_BR();
                objFbCommand.ExecuteNonQuery();
                // A data UPDATE placed among the procedure statements, so it runs after the commit
                // and is not rolled back if a later statement fails.
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.UPDATE_ALERT_MAIN_TABLE();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALERT_GET_CATEGORY_NAMES();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALTER_ALERT_SET_SUBDETAILS();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALERT_TYPE_GET_NAMES();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALTER_ALERT_GET_URL_COUNT();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALTER_ALERT_SET_MAIN_DETAILS();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_CREATE_ALERT_GET_DETAILS_NAME();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALTER_ALERT_GET_DETAILS();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALERT_GET_PUT_EMAIL_STATUS();
                objFbCommand.ExecuteNonQuery();
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALERT_PUT_EMAIL_STATUS();
                objFbCommand.ExecuteNonQuery();
                #endregion
                // Another data update, issued before the CommandType lines below.
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_UPDATE_REPORT_PROFILE_NAMES();
                objFbCommand.ExecuteNonQuery();

                // CommandType is set to Text before each of these, so the returned strings are
                // sent as SQL statements rather than as procedure names.
                objFbCommand.CommandType = System.Data.CommandType.Text;
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALTER_SITE_VISITED_BR_PC();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandType = System.Data.CommandType.Text;
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALTER_SITE_VISITED_BR_USER();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandType = System.Data.CommandType.Text;
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.GROUP_BYPASS_GET_EXE_NAMES_BC();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandType = System.Data.CommandType.Text;
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALTER_GET_APPCOUNT();
                objFbCommand.ExecuteNonQuery();

                objFbCommand.CommandType = System.Data.CommandType.Text;
                objFbCommand.CommandText = objclsUpgrade_5_1_2_0.SP_ALTER_URLS_GET_SPECIFIED_BR();
                objFbCommand.ExecuteNonQuery();

                // clsDataProcess receives neither objSQLCon nor the transaction here, so these
                // rows are written through its own data access, after the schema steps above have
                // run.
                clsDataProcess objclsDataProcess = new clsDataProcess();
                // Each call passes an id, a category name and two further values as strings,
                // exactly as listed. The calls run in id order, and if one throws, the remaining
                // rows are not filled.
                blnWorkDone=  objclsDataProcess.Fill_Category_RPT_Table("1", "Abortion and pregnancy", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("2", "Ads", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("3", "Adult", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("4", "Adult dating", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("5", "Alcohol", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("6", "Astrology", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("7", "Blogs and Forums", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("8", "Books or comics", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("9", "Business and services", "1", "1");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("10", "CDN", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("11", "Chats", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("12", "Classifieds", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("13", "Clothing and fashion", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("14", "Cooking and food", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("15", "Dating", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("16", "Drugs", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("17", "Education", "1", "1");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("18", "Empty site", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("19", "Entertainment", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("20", "Error site can’t be accessed", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("21", "DNS error site can’t be resolved", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("22", "File hosting", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("23", "Finance and real estate", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("24", "Gambling", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("25", "Games and toys", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("26", "General", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("27", "Government", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("28", "Hacking", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("29", "Hate", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("30", "Hobbies", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("31", "Home improvement", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("32", "Humor", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("33", "Hunting and fishing", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("34", "Image and video hosting", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("35", "Jobs", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("36", "Kids safe", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("37", "Legal", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("38", "Life style and beauty", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("39", "Link farm", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("40", "Local", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("41", "Medical", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("42", "Military", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("43", "Mixed adult", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("44", "Mobile", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("45", "Models", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("46", "Music", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("47", "News and magazines", "3", "3");
                // This entry's id, 48, is also one of the ids inserted into CATEGORY_TABLE by
                // CheckclsUpgrade_5_1_0_0.
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("48", "General – not porn","2","2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("49", "Not safe", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("50", "Online drugs", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("51", "Online marketing", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("52", "Online video or audio", "3","3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("53", "Pets and aninals", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("54", "Phishing", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("55", "Politics", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("56", "Porn", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("57", "Portals", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("58", "Profanity", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("59", "Proxy", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("60", "Religion", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("61", "Safe", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("62", "Science", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("63", "Search engines", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("64", "Sects", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("65", "Semi nude and pin up", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("66", "Sex education and sexuality", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("67", "Shopping", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("68", "Social networks", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("69", "Spam or scam", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("70", "Sports", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("71", "Suicide", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("72", "Technology and computers", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("73", "Site under construction or not available", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("74", "Unknown", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("75", "URL shortner", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("76", "Vacation and travel", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("77", "Vehicles", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("78", "Violence", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("79", "Virus infected", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("80", "Warez", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("81", "Weapons", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("82", "Web hosting", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("83", "Web mail", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("84", "Reference", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("85", "Community and society", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("86", "Software", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("87", "Philosophy and psychology", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("88", "History", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("89", "Nonsense and time waste", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("90", "Local IP", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("91", "Swimsuits and underwear", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("92", "Arts", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("93", "Actors and models", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("94", "Login page", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("95", "Surveys and polls", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("96", "Tobacco", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("97", "ISP", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("98", "Tracker", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("99", "Bypass protection", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("100", "Search block", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("101", "Image block", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("102", "Desktop themes", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("103", "Depress domain", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("104", "Depress page", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("105", "Parenting and family", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("106", "School cheats", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("107", "Celebrity gossip", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("108", "How to", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("109", "Illegal", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("110", "Recreation", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("111", "Bookmarks", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("112", "Money spam", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("113", "Directories", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("114", "Site_Graphic design", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("115", "Weather", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("116", "Knowledge", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("117", "KidsEntertainment", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("118", "Nature", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("119", "Diet", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("120", "Anorexy", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("121", "SelfHelp", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("122", "Relationships", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("123", "Paranormal", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("124", "Images CDN", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("125", "Images CDN Unknown", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("126", "LGBT", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("127", "Marketing or Ads", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("128", "Magazines", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("129", "Forums", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("130", "User generated content", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("131", "Tele Communications", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("132", "Gender specific", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("133", "Annoyances", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("134", "Crime", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("135", "Person", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("136", "Grief", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("137", "Retirement", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("138", "Other drugs", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("139", "Pharmacy", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("140", "Songs download", "3", "3");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("141", "Lookup", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("142", "Movies", "3", "3");
                // The ids are not contiguous here: the list jumps from 142 to 144, then from 150
                // to 246.
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("144", "API", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("145", "Legal movies", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("146", "Legal songs", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("147", "Bitcoin", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("148", "Victim", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("149", "Rewards", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("150", "Photography", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("246", "Upper level-error", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("247", "Upper level-content", "2", "2");
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("248", "Not html", "2", "2");
                // The final row; after it the method leaves the try and returns blnValue.
                blnWorkDone = objclsDataProcess.Fill_Category_RPT_Table("253", "HostExt white list", "2", "2");



            }
            catch (Exception ex)
            {
                // The log prefix names this routine, so its errors can be found among those of the
                // other upgrade methods.
                clsLogToFile.WriteFile("CheckClsUpgrade_5.1.2.0. :" + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // Non-null only when the failure happened before the Commit; then the table and
                // column changes are undone.
                if (objFireTrans != null)
                {
                    objFireTrans.Rollback();
                    objFireTrans = null;
                }
                // Any exception, including one from a category fill, makes the method return
                // false.
                blnValue = false;
            }
            finally
            {
                // Closes the connection on every exit path that got as far as creating it.
                if (objSQLCon != null)
                {
                    objSQLCon.Close();
                }
            }
            // Returns the caller's value when every step succeeded, otherwise false.
            return blnValue;
        }//public bool CheckClsUpgrade_5_1_2_0() ends


    }
}
