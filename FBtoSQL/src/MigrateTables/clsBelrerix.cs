/*
 * Copies settings, registration, schedule, feature and operator rows from a Firebird database into
 * SQL Server, and builds Firebird helpers that map source ids to target ids.
 * InsertBelrerixGeneralTables runs reader/writer pairs in a fixed order. A reader runs with
 * Config.g_isdbFBorSQL at 0 and loads rows through GeneralMethods into a DataTable. Its writer
 * sets the flag to Config.g_intDataBaseType, writes mostly through ExecuteParameterizedQuery and
 * resets the flag to 0 in finally. Create_MigrationTable rebuilds MIGRATIONTABLE and four
 * procedures that join through its SQL_ columns. Errors are logged and swallowed, except a failed
 * table rebuild, which ends the process.
 */
using obviTor = DBCompression.obviTor;
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;

namespace FBtoSQL.MigrateTables
{
    /// <summary>
    /// Holds no fields. Every method builds its own GeneralMethods instance, so the only state
    /// shared between steps is the static Config fields. The main one is Config.g_isdbFBorSQL,
    /// which the methods below switch between 0 for reads and Config.g_intDataBaseType for writes.
    /// </summary>
    public class clsBelrerix
    {
        #region General Tables Insertion
        /// <summary>
        /// TO insert all General tables
        /// </summary>
        public void InsertBelrerixGeneralTables()
        {
            // This local instance is used here only to push progress text. Each called method
            // creates its own GeneralMethods for its database work.
            GeneralMethods objGen = new GeneralMethods();
            // The first step publishes its name through Config.g_cSTRTABLES. Every later step
            // announces itself with UpdateUI_Text just before it runs.
            Config.g_cSTRTABLES = "REGISTRATION_TABLE";
            // Each table step catches and logs its own exceptions, so a failure inside one table
            // does not stop the later steps.
            REGISTRATION_TABLE();
            objGen.UpdateUI_Text("Migrating SETTINGS_TABLE....    ");
            // SETTINGS_TABLE is written with an UPDATE, not an INSERT, so it changes nothing
            // unless the target table already holds rows.
            SETTINGS_TABLE();
            objGen.UpdateUI_Text("Migrating DB_SCHEDULE....    ");
            DB_SCHEDULE();
            objGen.UpdateUI_Text("Migrating COMPUTER_FEATURES_TABLE....    ");
            // This step updates target rows found through COMPUTER_TABLE by computer name. It has
            // an effect only for computers already present in the target.
            COMPUTER_FEATURES_TABLE();
            objGen.UpdateUI_Text("Migrating OPERATOR_TABLE....    ");
            // Must run before OPERATOR_GROUP_TABLE. Operators are inserted without their source
            // OPERATOR_ID, and the group step finds each operator's new id by looking its name up
            // in the target OPERATOR_TABLE.
            OPERATOR_TABLE();
            objGen.UpdateUI_Text("Migrating OPERATOR_GROUP_TABLE....    ");
            // Depends on the rows written by OPERATOR_TABLE just above. An operator missing from
            // the target makes its id lookup throw, which ends this step for all remaining
            // memberships.
            OPERATOR_GROUP_TABLE();
            objGen.UpdateUI_Text("Migrating SERVICE_SETTINGS_TABLE....    ");
            // Like SETTINGS_TABLE, this step updates an existing target row and inserts nothing.
            SERVICE_SETTINGS_TABLE();
        }
        /// <summary>
        /// To insert rows in COMPUTER_FEATURES_TABLE
        /// </summary>
        private void COMPUTER_FEATURES_TABLE()
        {
            // Reads run with the shared flag at 0. The paired writer switches the flag to the
            // target type, and its finally puts it back to 0.
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dtCOMPUTER_FEATURES_TABLE = null;
            string SelectQry = "";

            try
            {
                // The inner join keeps only feature rows whose COMPUTER_ID has a COMPUTER_TABLE
                // row. It also brings in COMPUTER_NAME, because the target row is matched by name,
                // not by the source id.
                SelectQry = " SELECT CF.COMPUTER_ID,CT.COMPUTER_NAME,CF.EBC,CF.EBR,CF.EAP,CF.EPM," +
                            "  CF.INC_AP,CF.INC_BC,CF.INC_BR,CF.INC_PM " +
                            "  FROM COMPUTER_FEATURES " +
                            "  CF " +
                            "  INNER JOIN COMPUTER_TABLE CT ON CT.COMPUTER_ID = CF.COMPUTER_ID;";

                dtCOMPUTER_FEATURES_TABLE = new DataTable();
                dtCOMPUTER_FEATURES_TABLE = objGen.ExecuteQueryDataTable(SelectQry);

                // Not reached when the query throws: the catch below logs the error and the target
                // is left untouched. An empty result does reach the writer, whose loop then does
                // nothing.
                InsertCOMPUTER_FEATURES_TABLE(dtCOMPUTER_FEATURES_TABLE);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }
        /// <summary>
        /// To update rows in COMPUTER_FEATURES_TABLE
        /// </summary>
        private void InsertCOMPUTER_FEATURES_TABLE(DataTable dt)
        {
            // From here until the finally resets it, the flag holds the target type. This includes
            // the Get_ConnectionString call made inside ExecuteParameterizedQuery for each row.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();

            string ExecuteQry = "";
            string COMPUTER_NAME = "";
            string EBC = "";
            string EBR = "";
            string EAP = "";
            string EPM = "";
            string INC_AP = "";
            string INC_BC = "";
            string INC_BR = "";
            string INC_PM = "";

            try
            {
                // Issues one UPDATE per source row, each on its own connection. A table with zero
                // rows makes no calls.
                for (int i = 0; i < dt.Rows.Count; i++)
                {

                    // A NULL DataRow value comes back from ToString() as an empty string. For that
                    // reason every column, the computer name included, goes through
                    // CheckStringIsEmpty with "0" as the fallback argument.
                    COMPUTER_NAME = objGen.CheckStringIsEmpty(dt.Rows[i]["COMPUTER_NAME"].ToString(), "0");
                    EBC = objGen.CheckStringIsEmpty(dt.Rows[i]["EBC"].ToString(), "0");
                    EBR = objGen.CheckStringIsEmpty(dt.Rows[i]["EBR"].ToString(), "0");
                    EAP = objGen.CheckStringIsEmpty(dt.Rows[i]["EAP"].ToString(), "0");
                    EPM = objGen.CheckStringIsEmpty(dt.Rows[i]["EPM"].ToString(), "0");
                    INC_AP = objGen.CheckStringIsEmpty(dt.Rows[i]["INC_AP"].ToString(), "0");
                    INC_BC = objGen.CheckStringIsEmpty(dt.Rows[i]["INC_BC"].ToString(), "0");
                    INC_BR = objGen.CheckStringIsEmpty(dt.Rows[i]["INC_BR"].ToString(), "0");
                    INC_PM = objGen.CheckStringIsEmpty(dt.Rows[i]["INC_PM"].ToString(), "0");

                    // Target computers are found by name with UPPER on both sides, so "PC-01" and
                    // "pc-01" match. If no target computer has the name, the subquery yields NULL,
                    // the WHERE matches nothing and the row is skipped without an error. If two
                    // target computers share the name, SQL Server rejects the subquery with an
                    // error.
                    ExecuteQry = "UPDATE COMPUTER_FEATURES SET EBC=@p0,EBR=@p1,EAP=@p2,EPM=@p3, " +
                                " INC_AP =@p4,INC_BC=@p5,INC_BR=@p6,INC_PM=@p7" +
                                " WHERE COMPUTER_ID = (SELECT COMPUTER_ID FROM COMPUTER_TABLE WHERE " +
                                " UPPER(COMPUTER_NAME)=UPPER(@p8))";
                    // The nine values bind to @p0..@p8 in argument order, so COMPUTER_NAME, passed
                    // last, fills @p8. An exception here is caught outside the loop, so the
                    // remaining rows are not updated.
                    ExecuteParameterizedQuery(ExecuteQry, EBC, EBR, EAP, EPM, INC_AP, INC_BC, INC_BR, INC_PM, COMPUTER_NAME);

                }

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
            finally
            {
                // Resetting in finally leaves the flag at 0 even after a failure. OPERATOR_TABLE
                // and OPERATOR_GROUP_TABLE rely on this, since they read without setting the flag
                // themselves.
                Config.g_isdbFBorSQL = 0;
            }
        }
        /// <summary>
        /// To insert rows in REGISTRATION_TABLE
        /// </summary>
        private void REGISTRATION_TABLE()
        {
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dtREGISTRATION_TABLE = null;
            string SelectQry = "";

            try
            {
                // Reads every registration row, CLIENT_LOGO included. The logo is not part of the
                // INSERT; updateBRLogo writes it afterwards as binary, and only for some rows.
                SelectQry = " SELECT REG_ID,TITLE,FORENAME,MIDDLENAME,LASTNAME,ORGANIZATION," +
                    "  ADDRESS,ADDRESS1,CITY,PROVINCE,COUNTRY,ZIPCODE,TELEPHONE,FAX," +
                    "  EMAILID,URL,STOP_DATE,NO_OF_LICENCES,ACTIVATION_CODE,LAST_ACCESSED, DAYS_MORE," +
                    "  SOLUTION,VERSION,MODE_OF_LICENCE,CLIENT_LOGO," +
                    "  MAINTENANCE_PERIOD_REMAINING,MAINTENANCE_STATUS,MAINTENANCE_APPLIED_DATE,MAINTENANCE_STOP_DATE " +
                    "  FROM REGISTRATION_TABLE;";

                dtREGISTRATION_TABLE = new DataTable();
                dtREGISTRATION_TABLE = objGen.ExecuteQueryDataTable(SelectQry);

                // A failed SELECT skips the writer entirely. In that case the target's
                // REGISTRATION_TABLE is not cleared, because the DELETE lives in the writer.
                InsertREGISTRATION_TABLE(dtREGISTRATION_TABLE);

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }
        /// <summary>
        /// To insert rows in REGISTRATION_TABLE
        /// </summary>
        private void InsertREGISTRATION_TABLE(DataTable dt)
        {
            // The obviTor instance is created here and again for each row, but it is not otherwise
            // used in the code shown.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            obviTor objCw = new obviTor();
            GeneralMethods objGen = new GeneralMethods();
            MemoryStream stream = new MemoryStream();

            string ExecuteQry = "";
            string REG_ID = "";
            string TITLE = "";
            string FORENAME = "";
            string MIDDLENAME = "";
            string LASTNAME = "";
            string ORGANIZATION = "";
            string ADDRESS = "";
            string ADDRESS1 = "";
            string CITY = "";
            string PROVINCE = "";
            string COUNTRY = "";
            string ZIPCODE = "";
            string TELEPHONE = "";
            string FAX = "";
            string EMAILID = "";
            string URL = "";
            string STOP_DATE = "";
            string NO_OF_LICENCES = "";
            string ACTIVATION_CODE = "";
            string LAST_ACCESSED = "";
            string DAYS_MORE = "";
            string SOLUTION = "";
            string VERSION = "";
            string MODE_OF_LICENCE = "";

            string MAINTENANCE_PERIOD_REMAINING = "";
            string MAINTENANCE_STATUS = "";
            string MAINTENANCE_APPLIED_DATE = "";
            string MAINTENANCE_STOP_DATE = "";

            try
            {
                //To Delete REGISTRATION_TABLE
                ExecuteQry = "DELETE FROM REGISTRATION_TABLE";
                // Clearing the target first keeps a rerun from stacking duplicate registrations.
                // The DELETE runs before the loop, so if every insert later fails, the target is
                // left empty.
                objGen.ExecuteQuery(ExecuteQry);

                // Each row has its own try, so a row that fails (a date the server cannot convert,
                // a logo that cannot be cast) is logged and the loop moves on. In the other
                // looping writers of this class, one failure ends the loop.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    try
                    {
                        objCw = new obviTor();
                        DataTable dtm_ClientLogo = new DataTable();

                        #region variable initialization
                        REG_ID = dt.Rows[i]["REG_ID"].ToString();
                        // Fallbacks differ by column. TITLE, ZIPCODE, TELEPHONE and FAX fall back
                        // to "0", while the name, organization, address, email and URL columns
                        // fall back to an empty string.
                        TITLE = objGen.CheckStringIsEmpty(dt.Rows[i]["TITLE"].ToString(), "0");
                        FORENAME = objGen.CheckStringIsEmpty(dt.Rows[i]["FORENAME"].ToString(), "");
                        MIDDLENAME = objGen.CheckStringIsEmpty(dt.Rows[i]["MIDDLENAME"].ToString(), "");
                        LASTNAME = objGen.CheckStringIsEmpty(dt.Rows[i]["LASTNAME"].ToString(), "");
                        ORGANIZATION = objGen.CheckStringIsEmpty(dt.Rows[i]["ORGANIZATION"].ToString(), "");
                        ADDRESS = objGen.CheckStringIsEmpty(dt.Rows[i]["ADDRESS"].ToString(), "");
                        ADDRESS1 = objGen.CheckStringIsEmpty(dt.Rows[i]["ADDRESS1"].ToString(), "");
                        CITY = objGen.CheckStringIsEmpty(dt.Rows[i]["CITY"].ToString(), "");
                        PROVINCE = objGen.CheckStringIsEmpty(dt.Rows[i]["PROVINCE"].ToString(), "");
                        COUNTRY = objGen.CheckStringIsEmpty(dt.Rows[i]["COUNTRY"].ToString(), "");
                        ZIPCODE = objGen.CheckStringIsEmpty(dt.Rows[i]["ZIPCODE"].ToString(), "0");
                        TELEPHONE = objGen.CheckStringIsEmpty(dt.Rows[i]["TELEPHONE"].ToString(), "0");
                        FAX = objGen.CheckStringIsEmpty(dt.Rows[i]["FAX"].ToString(), "0");
                        EMAILID = objGen.CheckStringIsEmpty(dt.Rows[i]["EMAILID"].ToString(), "");
                        URL = objGen.CheckStringIsEmpty(dt.Rows[i]["URL"].ToString(), "");
                        // Date columns go through getDateTime instead of CheckStringIsEmpty. Its
                        // result is inserted as text for STOP_DATE and converted with style 101
                        // for the two maintenance dates.
                        STOP_DATE = objGen.getDateTime(dt.Rows[i]["STOP_DATE"].ToString());
                        // These columns are copied as read, with no fallback. A NULL therefore
                        // reaches the INSERT as an empty string, and SQL Server's implicit
                        // conversion to the column type decides what is stored or whether the row
                        // fails.
                        NO_OF_LICENCES = dt.Rows[i]["NO_OF_LICENCES"].ToString();
                        ACTIVATION_CODE = dt.Rows[i]["ACTIVATION_CODE"].ToString();
                        LAST_ACCESSED = dt.Rows[i]["LAST_ACCESSED"].ToString();
                        DAYS_MORE = objGen.CheckStringIsEmpty(dt.Rows[i]["DAYS_MORE"].ToString(), "0");
                        SOLUTION = dt.Rows[i]["SOLUTION"].ToString();                        
                        VERSION = dt.Rows[i]["VERSION"].ToString();
                        MODE_OF_LICENCE = objGen.CheckStringIsEmpty(dt.Rows[i]["MODE_OF_LICENCE"].ToString(), "0");

                        MAINTENANCE_PERIOD_REMAINING = objGen.CheckStringIsEmpty(dt.Rows[i]["MAINTENANCE_PERIOD_REMAINING"].ToString(), "0");
                        MAINTENANCE_STATUS = objGen.CheckStringIsEmpty(dt.Rows[i]["MAINTENANCE_STATUS"].ToString(), "0");
                        MAINTENANCE_APPLIED_DATE = objGen.getDateTime(dt.Rows[i]["MAINTENANCE_APPLIED_DATE"].ToString());
                        MAINTENANCE_STOP_DATE = objGen.getDateTime(dt.Rows[i]["MAINTENANCE_STOP_DATE"].ToString());
                        #endregion


                        // Twenty-seven placeholders, @p0 to @p26, one per listed column. Style 101
                        // reads the two maintenance dates as mm/dd/yyyy, so day-first text that is
                        // still valid is read month first. Text that cannot be read that way fails
                        // the INSERT for this row only.
                        ExecuteQry = "INSERT INTO REGISTRATION_TABLE(TITLE,FORENAME,MIDDLENAME,LASTNAME,ORGANIZATION,ADDRESS,ADDRESS1, " +
                                " CITY,PROVINCE,COUNTRY,ZIPCODE,TELEPHONE,FAX,EMAILID,URL,STOP_DATE,NO_OF_LICENCES, " +
                                " ACTIVATION_CODE,LAST_ACCESSED,DAYS_MORE,SOLUTION,VERSION,MODE_OF_LICENCE, " +
                                " MAINTENANCE_PERIOD_REMAINING,MAINTENANCE_STATUS,MAINTENANCE_APPLIED_DATE, " +
                                " MAINTENANCE_STOP_DATE) VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6," +
                                " @p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16, " +
                                " @p17,@p18,@p19,@p20,@p21,@p22,@p23," +
                                " @p24,Convert(datetime,@p25,101),Convert(datetime,@p26,101))";
                        // Argument order must follow the column list exactly, because values bind
                        // by position to @p0, @p1 and so on.
                        ExecuteParameterizedQuery(ExecuteQry, TITLE, FORENAME, MIDDLENAME, LASTNAME, ORGANIZATION, ADDRESS, ADDRESS1,
                                CITY, PROVINCE, COUNTRY, ZIPCODE, TELEPHONE, FAX, EMAILID, URL, STOP_DATE, NO_OF_LICENCES,
                                ACTIVATION_CODE, LAST_ACCESSED, DAYS_MORE, SOLUTION, VERSION, MODE_OF_LICENCE, MAINTENANCE_PERIOD_REMAINING,
                                MAINTENANCE_STATUS, MAINTENANCE_APPLIED_DATE, MAINTENANCE_STOP_DATE);
                        // Compared as raw text with no fallback, so only the exact string "2"
                        // triggers the logo copy. It runs after the INSERT, so the row it updates
                        // already exists.
                        if (SOLUTION == "2")
                        {
                            // The raw column object is passed without a cast; updateBRLogo does
                            // the conversion to byte[].
                            updateBRLogo(dt.Rows[i]["CLIENT_LOGO"]);
                        }
                    }
                    catch (Exception ex)
                    {
                        objGen.LogException(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Reached only when the DELETE itself fails, since row errors are caught inside
                // the loop.
                objGen.LogException(ex);
            }
            finally
            {
                // Runs even when the DELETE throws, returning the flag to 0 for the next reader.
                Config.g_isdbFBorSQL = 0;
            }
        }
        /// <summary>
        /// To update CLIENT_LOGO in REGISTRATION_TABLE
        /// </summary>
        /// <param name="BRLogo">Logo image bytes</param>
        private void updateBRLogo(Object BRLogo)
        {
            // Writes one binary value with its own SqlCommand and SqlConnection instead of
            // ExecuteParameterizedQuery. That helper binds only strings, and the logo has to be
            // sent as VarBinary.
            byte[] response = null;
            SqlCommand cmd = new SqlCommand();
            GeneralMethods objGen = new GeneralMethods();
            SqlConnection conn = new SqlConnection(objGen.Get_ConnectionString());

            try
            {
                
                // A DBNull logo fails this cast with InvalidCastException. The catch logs it and
                // nothing is updated, so CLIENT_LOGO stays as the INSERT left it, since the INSERT
                // does not set it.
                response = response = (byte[])BRLogo;
                conn.Open();
                cmd.Connection = conn;
                // The statement has no WHERE clause, so it writes the logo to every row present in
                // REGISTRATION_TABLE at that moment. After the earlier DELETE, that means the rows
                // inserted so far in this run.
                cmd.CommandText = "UPDATE REGISTRATION_TABLE SET CLIENT_LOGO=@CLIENT_LOGO";
                // Binding the array as VarBinary sends the bytes unchanged. No size is set, so the
                // parameter length follows the array length.
                cmd.Parameters.Add("@CLIENT_LOGO", SqlDbType.VarBinary).Value = response;
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();


            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
            finally
            {
                // Close and Dispose run even after a failed Open or a failed cast, so the
                // connection is released on every path.
                conn.Close();
                conn.Dispose();
            }
        }
        /// <summary>
        /// To execute a query with positional parameters @p0, @p1, ...
        /// </summary>
        private void ExecuteParameterizedQuery(string query, params string[] values)
        {
            // Each call opens and disposes its own connection, so there is no transaction and each
            // statement is committed on its own. There is no catch here: errors rise to the
            // caller's handler, which decides whether one row or the rest of a loop is lost.
            GeneralMethods objGen = new GeneralMethods();
            // The using blocks close the connection and dispose the command even when
            // ExecuteNonQuery throws, so a failing row does not leave a connection open while the
            // caller moves on.
            using (SqlConnection conn = new SqlConnection(objGen.Get_ConnectionString()))
            using (SqlCommand cmd = new SqlCommand(query, conn))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    // Placeholder names come from the argument index. For values ("a", "b") the
                    // command carries @p0 = "a" and @p1 = "b". AddWithValue with a string types
                    // each parameter as NVarChar, so numeric and date columns rely on SQL Server
                    // converting the text. A placeholder in the query with no matching value makes
                    // SQL Server reject the command.
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                }
                cmd.CommandType = CommandType.Text;
                conn.Open();
                // The affected-row count is discarded, so an UPDATE that matches no row looks the
                // same to the caller as one that changed rows.
                cmd.ExecuteNonQuery();
            }
        }
        /// <summary>
        /// To insert rows in DB_SCHEDULE
        /// </summary>
        private void DB_SCHEDULE()
        {
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dtDB_SCHEDULE = null;
            string SelectQry = "";

            try
            {
                // Reads only the four schedule value columns; no key column is read or written.
                SelectQry = "SELECT DB_SCH_TYPE, DB_SCH_DAYS, DB_SCH_ONTIME, DB_SCH_STATUS FROM DB_SCHEDULE ;";
                dtDB_SCHEDULE = new DataTable();
                dtDB_SCHEDULE = objGen.ExecuteQueryDataTable(SelectQry);

                // Called only when the SELECT succeeded. A failed read leaves the target's
                // DB_SCHEDULE unchanged.
                Insert_DB_SCHEDULE(dtDB_SCHEDULE);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }
        /// <summary>
        /// To insert rows in DB_SCHEDULE
        /// </summary>
        private void Insert_DB_SCHEDULE(DataTable dt)
        {
            // The flag holds the target type for the whole loop and is reset in finally, even if
            // an insert throws.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();

            string ExecuteQry = "";
            string DB_SCH_TYPE = "";
            string DB_SCH_DAYS = "";
            string DB_SCH_ONTIME = "";
            string DB_SCH_STATUS = "";

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Every schedule value, the on-time value included, is passed with "0" as the
                    // fallback argument.
                    DB_SCH_TYPE = objGen.CheckStringIsEmpty(dt.Rows[i]["DB_SCH_TYPE"].ToString(), "0");
                    DB_SCH_DAYS = objGen.CheckStringIsEmpty(dt.Rows[i]["DB_SCH_DAYS"].ToString(), "0");
                    DB_SCH_ONTIME = objGen.CheckStringIsEmpty(dt.Rows[i]["DB_SCH_ONTIME"].ToString(), "0");
                    DB_SCH_STATUS = objGen.CheckStringIsEmpty(dt.Rows[i]["DB_SCH_STATUS"].ToString(), "0");


                    // Unlike the registration writer, nothing is deleted first. Rows are added to
                    // whatever DB_SCHEDULE already holds in the target.
                    ExecuteQry = " INSERT INTO DB_SCHEDULE(DB_SCH_TYPE,DB_SCH_DAYS,DB_SCH_ONTIME,DB_SCH_STATUS) " +
                                " VALUES (@p0,@p1,@p2,@p3)";
                    // An exception from any row is caught outside the loop, so later schedule rows
                    // are not inserted.
                    ExecuteParameterizedQuery(ExecuteQry, DB_SCH_TYPE, DB_SCH_DAYS, DB_SCH_ONTIME, DB_SCH_STATUS);

                }

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
            finally
            {
                Config.g_isdbFBorSQL = 0;
            }
        }

        #endregion      

        #region Insert Operator tables
        /// <summary>
        /// To Create Migration Table in FB 
        /// </summary>
        public void Create_MigrationTable()
        {
            // Unlike the table steps, this method reports status through the two Config fields
            // rather than UpdateUI_Text. It sets g_isdbFBorSQL to 0 because all of its statements
            // are Firebird DDL.
            Config.g_blnUpdateText = true;
            Config.g_cSTRTABLES = "Creating Migration table....";
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            string ExecuteQry = "";

            try
            {
                // The four procedures are dropped first because Firebird records their dependency
                // on MIGRATIONTABLE and refuses to drop a table that a stored procedure still
                // uses. DROPSPFROMFB logs its own failures, so a failed drop does not reach the
                // exit path below.
                DROPSPFROMFB("SET_PROFILE_OBJECT_MIGRATION");
                DROPSPFROMFB("SET_PROFILE_DETAILS_MIGRATION");
                DROPSPFROMFB("SET_ALERT_DETAILS_MIGRATION");
                DROPSPFROMFB("SET_ALERT_OBJECT_MIGRATION");

                
                // Firebird PSQL cannot run DDL directly, so the block checks rdb$relations and
                // issues DROP TABLE through EXECUTE STATEMENT. On a first run, with no table yet,
                // the block does nothing.
                ExecuteQry = "EXECUTE BLOCK AS BEGIN " + Environment.NewLine +
              " IF (EXISTS(SELECT 1 FROM rdb$relations WHERE rdb$relation_name = 'MIGRATIONTABLE')) " + Environment.NewLine +
              " THEN BEGIN " + Environment.NewLine +
              "     EXECUTE STATEMENT 'DROP TABLE MIGRATIONTABLE;';" + Environment.NewLine +
              " END " + Environment.NewLine +
              "END";
                objGen.ExecuteQuery(ExecuteQry);

                // Columns come in FB_ and SQL_ pairs for CUID, computer, user and group ids and
                // group types, plus the computer, user and group names. The procedures created
                // next join source ids against the FB_ columns and return the matching SQL_
                // values.
                ExecuteQry = "CREATE TABLE MIGRATIONTABLE " +
                             "(FB_CUID BIGINT," +
                             "FB_COMPUTER_ID BIGINT, " +
                             "FB_USER_ID BIGINT," +
                             "COMPUTER_NAME VARCHAR(2000), " +
                             " USER_NAME VARCHAR(2000), " +
                             " SQL_CUID BIGINT, " +
                             "SQL_COMPUTER_ID BIGINT, " +
                             "SQL_USER_ID BIGINT," +
                             "FB_COMPUTER_GROUP_ID BIGINT, " +
                             "FB_USER_GROUP_ID BIGINT, " +
                             "  FB_GROUP_TYPE BIGINT, " +
                             "SQL_GROUP_ID BIGINT," +
                             "SQL_GROUP_TYPE BIGINT," +
                             "SQL_COMPUTER_GROUP_ID BIGINT, " +
                             "SQL_USER_GROUP_ID BIGINT, " +
                             " GROUP_NAME VARCHAR(500), " +
                             "FB_GROUP_ID BIGINT);";
                // A failure here, or in the drop block above, is the kind that reaches the catch
                // and ends the process.
                objGen.ExecuteQuery(ExecuteQry);

                // Created only after the table, since Firebird checks that MIGRATIONTABLE exists
                // when it compiles a procedure that selects from it. Each CREATE logs its own
                // error, so a procedure that fails to compile leaves the run going without it.
                CREATE_SET_PROFILE_OBJECT_MIGRATION();
                CREATE_SET_PROFILE_DETAILS_MIGRATION();
                CREATE_SET_ALERT_DETAILS_MIGRATION();
                CREATE_SET_ALERT_OBJECT_MIGRATION();


            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
                // The dialog blocks until the user closes it, and only then does the exit below
                // run.
                MessageBox.Show("Unable to create migration table in firebird database. Please contact belrerix technical support.", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Environment.Exit(0) ends the whole process with exit code 0, so the caller never
                // regains control after a failed table rebuild.
                System.Environment.Exit(0);
            }

        }
        /// <summary>
        /// To insert rows in OPERATOR_TABLE
        /// </summary>
        private void OPERATOR_TABLE()
        {
            // This reader never sets Config.g_isdbFBorSQL. It relies on the previous writer's
            // finally, or the previous reader, having left the flag at 0.
            GeneralMethods objGen = new GeneralMethods();
            DataTable dtOPERATOR_TABLE = null;
            string SelectQry = "";

            try
            {
                // The two literals join into the quoted identifier "OPTED_ COLUMNS", and the AS
                // alias lets the row be read as OPTED_COLUMNS. The target column it feeds is
                // spelled OPTED__COLUMNS in the INSERT below. OPERATOR_ID is not selected, because
                // operators are re-keyed in the target.
                SelectQry = "SELECT OPERATOR_NAME,OPERATOR_DESCRIPTION,OPERATOR_PASSWORD,OPERATOR_PERMISSIONS, " +
                            "  WINDOW_LEFT,WINDOW_TOP,WINDOW_WIDTH,WINDOW_HEIGHT,TREEVIEW_WIDTH,ALIAS_WIDTH, " +
                            "  COMPUTER_WIDTH,IP_WIDTH,CONNECTION_WIDTH,STATUS_WIDTH,LOGIN_WIDTH,LAST_WINDOW_STATE, \"OPTED_" +
                            " COLUMNS\" AS OPTED_COLUMNS,SORT_COULMN,LIST_SORT_ORDER,LIST_VIEW_TYPE,TREE_SORT,SELECTED_TREENODE, " +
                            "  OPERATOR_OPERATIONS,SELECTED_LANGUAGE,OPERATOR_OPERATIONS_CW,OPERATOR_OPERATIONS_AP, " +
                            "  OPERATOR_OPERATIONS_BC,OPERATOR_OPERATIONS_BR,OPERATOR_OPERATIONS_PM, " +
                            "  HEIGHT,WIDTH,X,Y,MODE,PANEL,SOLUTION,WINDOW_STATE,CREATED_DATE,DAYS_MORE, " +
                            "  LAST_ACCESSED FROM OPERATOR_TABLE ;";

                dtOPERATOR_TABLE = new DataTable();
                dtOPERATOR_TABLE = objGen.ExecuteQueryDataTable(SelectQry);
                Insert_OPERATOR_TABLE(dtOPERATOR_TABLE);

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }
        /// <summary>
        /// To insert rows in OPERATOR_TABLE
        /// </summary>
        private void Insert_OPERATOR_TABLE(DataTable dt)
        {
            // Switches to the target type for the inserts. The finally below returns the flag to
            // 0, which the next reader, OPERATOR_GROUP_TABLE, depends on.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();

            string ExecuteQry = "";
            string OPERATOR_NAME = "";
            string OPERATOR_DESCRIPTION = "";
            string OPERATOR_PASSWORD = "";
            string OPERATOR_PERMISSIONS = "";
            string WINDOW_LEFT = "";
            string WINDOW_TOP = "";
            string WINDOW_WIDTH = "";
            string WINDOW_HEIGHT = "";
            string TREEVIEW_WIDTH = "";
            string ALIAS_WIDTH = "";
            string COMPUTER_WIDTH = "";
            string IP_WIDTH = "";
            string CONNECTION_WIDTH = "";
            string STATUS_WIDTH = "";
            string LOGIN_WIDTH = "";
            string LAST_WINDOW_STATE = "";
            string OPTED_COLUMNS = "";
            string SORT_COULMN = "";
            string LIST_SORT_ORDER = "";
            string LIST_VIEW_TYPE = "";
            string TREE_SORT = "";
            string SELECTED_TREENODE = "";
            string OPERATOR_OPERATIONS = "";
            string SELECTED_LANGUAGE = "";
            string OPERATOR_OPERATIONS_CW = "";
            string OPERATOR_OPERATIONS_AP = "";
            string OPERATOR_OPERATIONS_BC = "";
            string OPERATOR_OPERATIONS_BR = "";
            string OPERATOR_OPERATIONS_PM = "";
            string HEIGHT = "";
            string WIDTH = "";
            string X = "";
            string Y = "";
            string MODE = "";            
            string PANEL = "";
            string SOLUTION = "";
            string WINDOW_STATE = "";
            string CREATED_DATE = "";
            string DAYS_MORE = "";
            string LAST_ACCESSED = "";

            try
            {
                
                // An error on any row leaves the loop through the outer catch. Operators after it
                // are not copied, and their group memberships later fail to resolve.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The three text columns fall back to a single space instead of "0". Every
                    // other column except the two dates falls back to "0".
                    OPERATOR_NAME = objGen.CheckStringIsEmpty(dt.Rows[i]["OPERATOR_NAME"].ToString(), " ");
                    OPERATOR_DESCRIPTION = objGen.CheckStringIsEmpty(dt.Rows[i]["OPERATOR_DESCRIPTION"].ToString(), " ");
                    OPERATOR_PASSWORD = objGen.CheckStringIsEmpty(dt.Rows[i]["OPERATOR_PASSWORD"].ToString(), " ");
                    OPERATOR_PERMISSIONS = objGen.CheckStringIsEmpty(dt.Rows[i]["OPERATOR_PERMISSIONS"].ToString(), "0");
                    WINDOW_LEFT = objGen.CheckStringIsEmpty(dt.Rows[i]["WINDOW_LEFT"].ToString(), "0");
                    WINDOW_TOP = objGen.CheckStringIsEmpty(dt.Rows[i]["WINDOW_TOP"].ToString(), "0");
                    WINDOW_WIDTH = objGen.CheckStringIsEmpty(dt.Rows[i]["WINDOW_WIDTH"].ToString(), "0");
                    WINDOW_HEIGHT = objGen.CheckStringIsEmpty(dt.Rows[i]["WINDOW_HEIGHT"].ToString(), "0");
                    TREEVIEW_WIDTH = objGen.CheckStringIsEmpty(dt.Rows[i]["TREEVIEW_WIDTH"].ToString(), "0");
                    ALIAS_WIDTH = objGen.CheckStringIsEmpty(dt.Rows[i]["ALIAS_WIDTH"].ToString(), "0");
                    COMPUTER_WIDTH = objGen.CheckStringIsEmpty(dt.Rows[i]["COMPUTER_WIDTH"].ToString(), "0");
                    IP_WIDTH = objGen.CheckStringIsEmpty(dt.Rows[i]["IP_WIDTH"].ToString(), "0");
                    CONNECTION_WIDTH = objGen.CheckStringIsEmpty(dt.Rows[i]["CONNECTION_WIDTH"].ToString(), "0");
                    STATUS_WIDTH = objGen.CheckStringIsEmpty(dt.Rows[i]["STATUS_WIDTH"].ToString(), "0");
                    LOGIN_WIDTH = objGen.CheckStringIsEmpty(dt.Rows[i]["LOGIN_WIDTH"].ToString(), "0");
                    LAST_WINDOW_STATE = objGen.CheckStringIsEmpty(dt.Rows[i]["LAST_WINDOW_STATE"].ToString(), "0");
                    OPTED_COLUMNS = objGen.CheckStringIsEmpty(dt.Rows[i]["OPTED_COLUMNS"].ToString(), "0");
                    SORT_COULMN = objGen.CheckStringIsEmpty(dt.Rows[i]["SORT_COULMN"].ToString(), "0");
                    LIST_SORT_ORDER = objGen.CheckStringIsEmpty(dt.Rows[i]["LIST_SORT_ORDER"].ToString(), "0");
                    LIST_VIEW_TYPE = objGen.CheckStringIsEmpty(dt.Rows[i]["LIST_VIEW_TYPE"].ToString(), "0");
                    TREE_SORT = objGen.CheckStringIsEmpty(dt.Rows[i]["TREE_SORT"].ToString(), "0");
                    SELECTED_TREENODE = objGen.CheckStringIsEmpty(dt.Rows[i]["SELECTED_TREENODE"].ToString(), "0");
                    OPERATOR_OPERATIONS = objGen.CheckStringIsEmpty(dt.Rows[i]["OPERATOR_OPERATIONS"].ToString(), "0");
                    SELECTED_LANGUAGE = objGen.CheckStringIsEmpty(dt.Rows[i]["SELECTED_LANGUAGE"].ToString(), "0");
                    OPERATOR_OPERATIONS_CW = objGen.CheckStringIsEmpty(dt.Rows[i]["OPERATOR_OPERATIONS_CW"].ToString(), "0");
                    OPERATOR_OPERATIONS_AP = objGen.CheckStringIsEmpty(dt.Rows[i]["OPERATOR_OPERATIONS_AP"].ToString(), "0");
                    OPERATOR_OPERATIONS_BC = objGen.CheckStringIsEmpty(dt.Rows[i]["OPERATOR_OPERATIONS_BC"].ToString(), "0");
                    OPERATOR_OPERATIONS_BR = objGen.CheckStringIsEmpty(dt.Rows[i]["OPERATOR_OPERATIONS_BR"].ToString(), "0");
                    OPERATOR_OPERATIONS_PM = objGen.CheckStringIsEmpty(dt.Rows[i]["OPERATOR_OPERATIONS_PM"].ToString(), "0");
                    HEIGHT = objGen.CheckStringIsEmpty(dt.Rows[i]["HEIGHT"].ToString(), "0");
                    WIDTH = objGen.CheckStringIsEmpty(dt.Rows[i]["WIDTH"].ToString(), "0");
                    X = objGen.CheckStringIsEmpty(dt.Rows[i]["X"].ToString(), "0");
                    Y = objGen.CheckStringIsEmpty(dt.Rows[i]["Y"].ToString(), "0");
                    MODE = objGen.CheckStringIsEmpty(dt.Rows[i]["MODE"].ToString(), "0");                    
                    PANEL = objGen.CheckStringIsEmpty(dt.Rows[i]["PANEL"].ToString(), "0");
                    SOLUTION = objGen.CheckStringIsEmpty(dt.Rows[i]["SOLUTION"].ToString(), "0");
                    WINDOW_STATE = objGen.CheckStringIsEmpty(dt.Rows[i]["WINDOW_STATE"].ToString(), "0");
                    // CREATED_DATE and LAST_ACCESSED take the text getDateTime returns and are
                    // inserted as NVarChar, relying on SQL Server's implicit conversion to the
                    // column type.
                    CREATED_DATE = objGen.getDateTime(dt.Rows[i]["CREATED_DATE"].ToString());
                    DAYS_MORE = objGen.CheckStringIsEmpty(dt.Rows[i]["DAYS_MORE"].ToString(), "0");
                    LAST_ACCESSED = objGen.getDateTime(dt.Rows[i]["LAST_ACCESSED"].ToString());

                    // No OPERATOR_ID is listed, so the id column is left to the target table's
                    // definition; this is why the group writer later finds operators by name. The
                    // forty columns match @p0 to @p39 in order.
                    ExecuteQry = "INSERT INTO [dbo].[OPERATOR_TABLE] ([OPERATOR_NAME] " +
                                ",[OPERATOR_DESCRIPTION],[OPERATOR_PASSWORD] " +
                                ",[OPERATOR_PERMISSIONS],[WINDOW_LEFT],[WINDOW_TOP] " +
                                ",[WINDOW_WIDTH],[WINDOW_HEIGHT] ,[TREEVIEW_WIDTH] " +
                                ",[ALIAS_WIDTH],[COMPUTER_WIDTH] ,[IP_WIDTH] " +
                                ",[CONNECTION_WIDTH],[STATUS_WIDTH],[LOGIN_WIDTH] " +
                                ",[LAST_WINDOW_STATE],[OPTED__COLUMNS] ,[SORT_COULMN] " +
                                ",[LIST_SORT_ORDER],[LIST_VIEW_TYPE] ,[TREE_SORT] " +
                                ",[SELECTED_TREENODE],[OPERATOR_OPERATIONS] ,[SELECTED_LANGUAGE] " +
                                ",[OPERATOR_OPERATIONS_CW] ,[OPERATOR_OPERATIONS_AP] " +
                                ",[OPERATOR_OPERATIONS_BC] " +
                                ",[OPERATOR_OPERATIONS_BR],[OPERATOR_OPERATIONS_PM] ,[HEIGHT] ,[WIDTH] ,[X] ,[Y] " +
                                ",[MODE] ,[PANEL] ,[SOLUTION] " +
                                ",[WINDOW_STATE] ,[CREATED_DATE] ,[DAYS_MORE] ,[LAST_ACCESSED]) " +
                                "VALUES(@p0,@p1,@p2," +
                                "@p3,@p4,@p5,@p6,@p7,@p8,@p9," +
                                "@p10,@p11,@p12,@p13,@p14,@p15,@p16," +
                                "@p17,@p18,@p19,@p20,@p21,@p22,@p23," +
                                "@p24,@p25,@p26,@p27," +
                                "@p28,@p29,@p30,@p31,@p32,@p33,@p34,@p35," +
                                " @p36,@p37,@p38,@p39)";
                    ExecuteParameterizedQuery(ExecuteQry, OPERATOR_NAME, OPERATOR_DESCRIPTION, OPERATOR_PASSWORD,
                                OPERATOR_PERMISSIONS, WINDOW_LEFT, WINDOW_TOP, WINDOW_WIDTH, WINDOW_HEIGHT, TREEVIEW_WIDTH, ALIAS_WIDTH,
                                COMPUTER_WIDTH, IP_WIDTH, CONNECTION_WIDTH, STATUS_WIDTH, LOGIN_WIDTH, LAST_WINDOW_STATE, OPTED_COLUMNS,
                                SORT_COULMN, LIST_SORT_ORDER, LIST_VIEW_TYPE, TREE_SORT, SELECTED_TREENODE, OPERATOR_OPERATIONS, SELECTED_LANGUAGE,
                                OPERATOR_OPERATIONS_CW, OPERATOR_OPERATIONS_AP, OPERATOR_OPERATIONS_BC, OPERATOR_OPERATIONS_BR,
                                OPERATOR_OPERATIONS_PM, HEIGHT, WIDTH, X, Y, MODE, PANEL, SOLUTION,
                                WINDOW_STATE, CREATED_DATE, DAYS_MORE, LAST_ACCESSED);
                }
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
            finally
            {
                Config.g_isdbFBorSQL = 0;
            }
        }
        /// <summary>
        /// To insert rows in OPERATOR_GROUP_TABLE
        /// </summary>
        private void OPERATOR_GROUP_TABLE()
        {
            // Like OPERATOR_TABLE, this reader does not touch the flag. It reads with whatever
            // value the previous step's finally left, which is 0.
            GeneralMethods objGen = new GeneralMethods();
            DataTable dtOPERATOR_GROUP_TABLE = null;
            string SelectQry = "";

            try
            {
                // Inner joins drop memberships whose operator or group row is missing in the
                // source. They supply the operator name and the group name and type that the
                // writer uses to find target ids.
                SelectQry = " SELECT OGT.OPERATOR_ID,OT.OPERATOR_NAME, OGT.GROUP_ID, GT.GROUP_NAME, GT.GROUP_TYPE " +
                            " FROM OPERATOR_GROUP_TABLE OGT " +
                            " INNER JOIN OPERATOR_TABLE OT ON OT.OPERATOR_ID = OGT.OPERATOR_ID " +
                            " INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = OGT.GROUP_ID;";

                dtOPERATOR_GROUP_TABLE = new DataTable();
                dtOPERATOR_GROUP_TABLE = objGen.ExecuteQueryDataTable(SelectQry);
                Insert_OPERATOR_GROUP_TABLE(dtOPERATOR_GROUP_TABLE);

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }
        /// <summary>
        /// To insert rows in OPERATOR_GROUP_TABLE
        /// </summary>
        private void Insert_OPERATOR_GROUP_TABLE(DataTable dt)
        {
            // The lookups below run through objGen.ExecuteQueryDataTable while the flag holds the
            // target type, so they query the side that OPERATOR_TABLE just filled.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string ExecuteQry = "";
            string OPERATOR_ID = "";
            string GROUP_ID = "";

            try
            {
                // Each membership costs two lookups and one insert, each on its own connection.
                for (int i = 0; i < dt.Rows.Count; i++)
                {   
                    //Get Operator ID
                    ExecuteQry = "SELECT OPERATOR_ID FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME) " +
                                    "=UPPER('" + objGen.checkForSingleQuotes(dt.Rows[i]["OPERATOR_NAME"].ToString()) + "')";
                    // Rows[0][0] takes the first matching operator. A name with no match in the
                    // target throws IndexOutOfRangeException, which ends the loop through the
                    // outer catch. When several operators share a name ignoring case, the first
                    // row returned is used.
                    OPERATOR_ID = objGen.ExecuteQueryDataTable(ExecuteQry).Rows[0][0].ToString();

                    //Get Group ID
                    GROUP_ID = objGen.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());

                    // GROUP_ID comes from GetGroupID, called with the group's name and type, so a
                    // group is matched by both fields rather than by its source id.
                    ExecuteQry = " INSERT INTO OPERATOR_GROUP_TABLE(OPERATOR_ID,GROUP_ID) VALUES (@p0,@p1)";
                    ExecuteParameterizedQuery(ExecuteQry, OPERATOR_ID, GROUP_ID);
                }

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
            finally
            {
                Config.g_isdbFBorSQL = 0;
            }
        }
        #endregion

        #region Insert General tables
        /// <summary>
        /// To insert rows in SETTINGS_TABLE
        /// </summary>
        private void SETTINGS_TABLE()
        {
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dtSETTINGS_TABLE = null;
            string SelectQry = "";

            try
            {
                // Reads the whole settings row set, though the writer uses only the first row.
                SelectQry = "SELECT SETTINGS_ID,PRESENTVERSION,MIN_VERSION,MAX_VERSION,CLIENT_PORT,CONSOLE_PORT, " +
                            "  SERVER,UPDATEBCPATH,UPDATEUSERNAME,UPDATEPWD,ENABLE_UPDATE,ADDTOGROUP,ADDTOGROUPUSER,APP_MOD,APP_SERVER_MOD,ENABLE_SECURITY," +
                            "ENABLE_UPLOAD_URLS, " +
                            "  ENABLE_EXCLUDE_LST,AUTO_UPGRADE,CLIENT_PATH,REBOOT,CLIENT_PATH_64,ENABLE_STRICT_PASSWORD_OPTION,ENABLE_URL_TRACKING,ENABLE_BW_TRACKING,CLIENT_PATCH_PATH, " +
                            "  UPLOAD_FREQUENCY,ENABLE_RESTART_CLIENT,DAILY_WEEKLY,START_TIME,ENABLE_PROXY_SETTINGS,PROXY_IP,PROXY_PORT,ENABLE_BACKUP_SCH, " +
                            "  BACKUP_DAILY_WEEKLY_MONTHLY,  BACKUP_WEEKDAYS_MONTHS,BACKUP_START_TIME,BACKUP_LAST_SCH_TIME,SHOW_WELCOME_SCREEN,ENABLE_CATEGORY_FILTERING," +
                            "ENABLE_PROXY_SETTINGS_BR,PROXY_IP_BR,PROXY_PORT_BR, " +
                            "  UPLOAD_MODE,BYPASS_ENABLE,UPLOAD_PORT,CHECK_VERSION_UPDATE,BACKUP_PATH,SHOW_MAINTENANCE_WINDOW,ENABLE_APP_TRACKING,ENABLE_APP_EXCLUDE_LIST,ENABLE_UPLOAD_APPLICATIONS, " +
                            "  ENHANCED_CATEGORY_LOOKUP,ENABLE_AUTO_LIC,HTTPS_PORT,ENABLE_MACID_VERIFICATION,ENABLE_DUP_CHECKING,HTTPS_FILTER_MODE,SAFE_SEARCH,ENABLE_LSP,DELETE_SAVED_FILES_DAYS, " +
                            "  BWTRIMBYVALUE,ENABLE_SCHEDULE_RESTART, PERIODIC_SCHEDULE_RESTART, ENABLE_USERMODE_AP,EMAIL_TRACE, AP_EMAIL_TRACE,EMAIL_ALERT_TRACE,USER_ACTIVITY_TRACE,TROUBLESHOOT, WEBSERVICE_PORT, GROUP_FILTER_SETTING,ENABLE_WS_UPLOAD FROM SETTINGS_TABLE ;";
                dtSETTINGS_TABLE = new DataTable();
                dtSETTINGS_TABLE = objGen.ExecuteQueryDataTable(SelectQry);
                // Called only when the SELECT succeeded. A read failure leaves the target settings
                // unchanged.
                Insert_SETTINGS_TABLE(dtSETTINGS_TABLE);

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }
        /// <summary>
        /// To update SETTINGS_TABLE
        /// </summary>
        private void Insert_SETTINGS_TABLE(DataTable dt)
        {
            // The flag holds the target type for the single UPDATE and is reset to 0 in finally.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();

            string ExecuteQry = "";

            try
            {
                // The UPDATE has no WHERE clause, so every row in the target SETTINGS_TABLE
                // receives the same source values. The SET order differs from the SELECT order,
                // and the arguments below follow the SET order.
                ExecuteQry = " UPDATE [dbo].[SETTINGS_TABLE] " +
                        "SET [PRESENTVERSION] = @p0,[MIN_VERSION] = @p1,[MAX_VERSION] = @p2,[CLIENT_PORT] = @p3,[CONSOLE_PORT] = @p4" +
                        ",[SERVER] = @p5, [UPDATEBCPATH] = @p6,[UPDATEUSERNAME] = @p7,[UPDATEPWD] = @p8, [ENABLE_UPDATE] = @p9" +
                        ",[ADDTOGROUP] = @p10,[ADDTOGROUPUSER] = @p11, [APP_MOD] = @p12,[APP_SERVER_MOD] =@p13" +
                        ",[ENABLE_SECURITY] = @p14, [ENABLE_UPLOAD_URLS] = @p15,[ENABLE_EXCLUDE_LST] = @p16" +
                        ", [AUTO_UPGRADE] = @p17,[CLIENT_PATH] = @p18,[REBOOT] = @p19" +
                        ", [CLIENT_PATH_64] = @p20,[ENABLE_STRICT_PASSWORD_OPTION] = @p21, [ENABLE_URL_TRACKING] = @p22" +
                        ", [ENABLE_BW_TRACKING] = @p23, [CLIENT_PATCH_PATH] = @p24,[UPLOAD_FREQUENCY] = @p25" +
                        ", [ENABLE_RESTART_CLIENT] = @p26,[DAILY_WEEKLY] = @p27, [START_TIME] = @p28" +
                        ",[ENABLE_PROXY_SETTINGS] = @p29, [PROXY_IP] = @p30,[PROXY_PORT] = @p31" +
                        ", [ENABLE_BACKUP_SCH] = @p32,[BACKUP_DAILY_WEEKLY_MONTHLY] =@p33, [BACKUP_WEEKDAYS_MONTHS] = @p34" +
                        ",[BACKUP_START_TIME] = @p35, [BACKUP_LAST_SCH_TIME] = @p36, [SHOW_WELCOME_SCREEN] = @p37" +
                        ", [ENABLE_CATEGORY_FILTERING] = @p38,[ENABLE_PROXY_SETTINGS_BR] = @p39, [PROXY_IP_BR] = @p40,[PROXY_PORT_BR] = @p41" +
                        ", [UPLOAD_MODE] = @p42, [BYPASS_ENABLE] = @p43,[UPLOAD_PORT] = @p44, [ENABLE_APP_TRACKING] = @p45" +
                        ",[ENABLE_APP_EXCLUDE_LIST] = @p46, [ENABLE_UPLOAD_APPLICATIONS] = @p47, [CHECK_VERSION_UPDATE] = @p48" +
                        ", [BACKUP_PATH] = @p49, [SHOW_MAINTENANCE_WINDOW] = @p50, [ENHANCED_CATEGORY_LOOKUP] = @p51,[ENABLE_AUTO_LIC] = @p52" +
                        ", [HTTPS_PORT] = @p53,[HTTPS_FILTER_MODE] = @p54, [SAFE_SEARCH] = @p55,[ENABLE_LSP] = @p56" +
                        ", [DELETE_SAVED_FILES_DAYS] = @p57, [ENABLE_MACID_VERIFICATION] = @p58, [ENABLE_DUP_CHECKING]= @p59" +
                        ", [BWTRIMBYVALUE]=@p60, [ENABLE_SCHEDULE_RESTART] = @p61, [PERIODIC_SCHEDULE_RESTART] = @p62, [ENABLE_USERMODE_AP]= @p63, [EMAIL_TRACE]= @p64" +
                        ",[AP_EMAIL_TRACE]= @p65, [EMAIL_ALERT_TRACE]= @p66, [USER_ACTIVITY_TRACE]= @p67, [TROUBLESHOOT]= @p68,[WEBSERVICE_PORT]= @p69" +
                        ", [GROUP_FILTER_SETTING]=@p70, [ENABLE_WS_UPLOAD]= @p71";
                // Values bind in SET order, @p0 to @p71, from dt.Rows[0] only. @p0 to @p18 are
                // copied as read; most later columns go through CheckStringIsEmpty, mostly with
                // "0". The exceptions are UPLOAD_FREQUENCY and BWTRIMBYVALUE with "5", UPLOAD_PORT
                // with "8992", PERIODIC_SCHEDULE_RESTART with "8", WEBSERVICE_PORT with "443", and
                // the four trace columns with "1". An empty BACKUP_LAST_SCH_TIME becomes
                // DateTime.Today.ToString(), today at midnight in the current culture's format,
                // before getDateTime converts it.
                ExecuteParameterizedQuery(ExecuteQry,
                        dt.Rows[0]["PRESENTVERSION"].ToString(), dt.Rows[0]["MIN_VERSION"].ToString(), dt.Rows[0]["MAX_VERSION"].ToString(), dt.Rows[0]["CLIENT_PORT"].ToString(), dt.Rows[0]["CONSOLE_PORT"].ToString(),
                        dt.Rows[0]["SERVER"].ToString(), dt.Rows[0]["UPDATEBCPATH"].ToString(), dt.Rows[0]["UPDATEUSERNAME"].ToString(), dt.Rows[0]["UPDATEPWD"].ToString(), dt.Rows[0]["ENABLE_UPDATE"].ToString(),
                        dt.Rows[0]["ADDTOGROUP"].ToString(), dt.Rows[0]["ADDTOGROUPUSER"].ToString(), dt.Rows[0]["APP_MOD"].ToString(), dt.Rows[0]["APP_SERVER_MOD"].ToString(),
                        dt.Rows[0]["ENABLE_SECURITY"].ToString(), dt.Rows[0]["ENABLE_UPLOAD_URLS"].ToString(), dt.Rows[0]["ENABLE_EXCLUDE_LST"].ToString(),
                        dt.Rows[0]["AUTO_UPGRADE"].ToString(), dt.Rows[0]["CLIENT_PATH"].ToString(), objGen.CheckStringIsEmpty(dt.Rows[0]["REBOOT"].ToString(), "0"),
                        dt.Rows[0]["CLIENT_PATH_64"].ToString(), objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_STRICT_PASSWORD_OPTION"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_URL_TRACKING"].ToString(), "0"),
                        objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_BW_TRACKING"].ToString(), "0"), dt.Rows[0]["CLIENT_PATCH_PATH"].ToString(), objGen.CheckStringIsEmpty(dt.Rows[0]["UPLOAD_FREQUENCY"].ToString(), "5"),
                        objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_RESTART_CLIENT"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["DAILY_WEEKLY"].ToString(), "0"), dt.Rows[0]["START_TIME"].ToString(),
                        objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_PROXY_SETTINGS"].ToString(), "0"), dt.Rows[0]["PROXY_IP"].ToString(), objGen.CheckStringIsEmpty(dt.Rows[0]["PROXY_PORT"].ToString(), "0"),
                        objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_BACKUP_SCH"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["BACKUP_DAILY_WEEKLY_MONTHLY"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["BACKUP_WEEKDAYS_MONTHS"].ToString(), "0"),
                        dt.Rows[0]["BACKUP_START_TIME"].ToString(), objGen.getDateTime(objGen.CheckStringIsEmpty(dt.Rows[0]["BACKUP_LAST_SCH_TIME"].ToString(), (DateTime.Today.ToString()))), objGen.CheckStringIsEmpty(dt.Rows[0]["SHOW_WELCOME_SCREEN"].ToString(), "0"),
                        objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_CATEGORY_FILTERING"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_PROXY_SETTINGS_BR"].ToString(), "0"), dt.Rows[0]["PROXY_IP_BR"].ToString(), objGen.CheckStringIsEmpty(dt.Rows[0]["PROXY_PORT_BR"].ToString(), "0"),
                        objGen.CheckStringIsEmpty(dt.Rows[0]["UPLOAD_MODE"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["BYPASS_ENABLE"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["UPLOAD_PORT"].ToString(), "8992"), objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_APP_TRACKING"].ToString(), "0"),
                        objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_APP_EXCLUDE_LIST"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_UPLOAD_APPLICATIONS"].ToString(), "0"), dt.Rows[0]["CHECK_VERSION_UPDATE"].ToString(),
                        dt.Rows[0]["BACKUP_PATH"].ToString(), objGen.CheckStringIsEmpty(dt.Rows[0]["SHOW_MAINTENANCE_WINDOW"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["ENHANCED_CATEGORY_LOOKUP"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_AUTO_LIC"].ToString(), "0"),
                        dt.Rows[0]["HTTPS_PORT"].ToString(), objGen.CheckStringIsEmpty(dt.Rows[0]["HTTPS_FILTER_MODE"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["SAFE_SEARCH"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_LSP"].ToString(), "0"),
                        objGen.CheckStringIsEmpty(dt.Rows[0]["DELETE_SAVED_FILES_DAYS"].ToString(), "0"), dt.Rows[0]["ENABLE_MACID_VERIFICATION"].ToString(), objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_DUP_CHECKING"].ToString(), "0"),
                        objGen.CheckStringIsEmpty(dt.Rows[0]["BWTRIMBYVALUE"].ToString(), "5"), objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_SCHEDULE_RESTART"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["PERIODIC_SCHEDULE_RESTART"].ToString(), "8"), objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_USERMODE_AP"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["EMAIL_TRACE"].ToString(), "1"),
                        objGen.CheckStringIsEmpty(dt.Rows[0]["AP_EMAIL_TRACE"].ToString(), "1"), objGen.CheckStringIsEmpty(dt.Rows[0]["EMAIL_ALERT_TRACE"].ToString(), "1"), objGen.CheckStringIsEmpty(dt.Rows[0]["USER_ACTIVITY_TRACE"].ToString(), "1"), objGen.CheckStringIsEmpty(dt.Rows[0]["TROUBLESHOOT"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["WEBSERVICE_PORT"].ToString(), "443"),
                        objGen.CheckStringIsEmpty(dt.Rows[0]["GROUP_FILTER_SETTING"].ToString(), "0"), objGen.CheckStringIsEmpty(dt.Rows[0]["ENABLE_WS_UPLOAD"].ToString(), "0"));
            }
            catch (Exception ex)
            {
                // Also receives the IndexOutOfRangeException raised when the source table is
                // empty, leaving the target settings as they were.
                objGen.LogException(ex);
            }
            finally
            {
                Config.g_isdbFBorSQL = 0;
            }
        }

        /// <summary>
        /// To insert rows in SERVICE_SETTINGS_TABLE
        /// </summary>
        private void SERVICE_SETTINGS_TABLE()
        {
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dtSERVICE_SETTINGS_TABLE = null;
            string SelectQry = "";

            try
            {
                // Reads every row, but the writer uses only the first.
                SelectQry = " SELECT SETTINGS_ID,AUTO_DELAY_MODE,FIRST_FAILURE,SECOND_FAILURE,SUBSEQUENT_FAILURE FROM " +
                            " SERVICE_SETTINGS_TABLE ;";

                dtSERVICE_SETTINGS_TABLE = new DataTable();
                dtSERVICE_SETTINGS_TABLE = objGen.ExecuteQueryDataTable(SelectQry);

                // Called only when the SELECT succeeded. A read failure leaves the target row
                // unchanged.
                Insert_SERVICE_SETTINGS_TABLE(dtSERVICE_SETTINGS_TABLE);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }
        /// <summary>
        /// To update SERVICE_SETTINGS_TABLE
        /// </summary>
        private void Insert_SERVICE_SETTINGS_TABLE(DataTable dt)
        {
            // The flag holds the target type for the single keyed UPDATE and is reset in finally.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();

            string ExecuteQry = "";
            string SETTINGS_ID = "";
            string AUTO_DELAY_MODE = "";
            string FIRST_FAILURE = "";
            string SECOND_FAILURE = "";
            string SUBSEQUENT_FAILURE = "";

            try
            {
                // Only the first source row is used; an empty table throws here and is logged.
                // SETTINGS_ID, the key in the WHERE clause, falls back to "1", so a NULL source id
                // updates the target row whose id is 1.
                SETTINGS_ID = objGen.CheckStringIsEmpty(dt.Rows[0]["SETTINGS_ID"].ToString(), "1");
                AUTO_DELAY_MODE = objGen.CheckStringIsEmpty(dt.Rows[0]["AUTO_DELAY_MODE"].ToString(), "0");
                FIRST_FAILURE = objGen.CheckStringIsEmpty(dt.Rows[0]["FIRST_FAILURE"].ToString(), "0");
                SECOND_FAILURE = objGen.CheckStringIsEmpty(dt.Rows[0]["SECOND_FAILURE"].ToString(), "0");
                SUBSEQUENT_FAILURE = objGen.CheckStringIsEmpty(dt.Rows[0]["SUBSEQUENT_FAILURE"].ToString(), "0");

                // Unlike the settings writer, this UPDATE is keyed. A source id with no target row
                // changes nothing and raises no error.
                ExecuteQry = " UPDATE [dbo].[SERVICE_SETTINGS_TABLE] " +
                            " SET [AUTO_DELAY_MODE] = @p0, [FIRST_FAILURE]= @p1, [SECOND_FAILURE] = @p2" +
                            ", [SUBSEQUENT_FAILURE] = @p3 WHERE [SETTINGS_ID] = @p4";

                // SETTINGS_ID is passed last so that it fills @p4, even though it was read first.
                ExecuteParameterizedQuery(ExecuteQry, AUTO_DELAY_MODE, FIRST_FAILURE, SECOND_FAILURE, SUBSEQUENT_FAILURE, SETTINGS_ID);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
            finally
            {
                Config.g_isdbFBorSQL = 0;
            }
        }
        #endregion

        #region Migration Queries

        /// <summary>
        /// To drop a procedure from firebird
        /// </summary>
        /// <param name="SPName">Procedure name</param>
        public void DROPSPFROMFB(string SPName)
        {
            // The name is matched as stored in RDB$PROCEDURES, where Firebird keeps unquoted names
            // in upper case, so callers pass upper-case names as the four calls above do. A
            // missing procedure is not an error: the block just skips the drop.
            GeneralMethods objGen = new GeneralMethods();
            try
            {
                string SQL = " EXECUTE BLOCK AS BEGIN " +
                " if (exists(select 1 from RDB$PROCEDURES where rdb$Procedure_name = '" + SPName + "')) then " +
                " execute statement 'drop procedure " + SPName + " ;'; END;";

                objGen.ExecuteQuery(SQL);
            }
            catch (Exception ex)
            {
                // Failures are only logged and the caller carries on. A procedure left in place
                // makes the matching CREATE later fail, and that failure is logged in turn.
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// To create SET_PROFILE_DETAILS_MIGRATION procedure in firebird
        /// </summary>
        public void CREATE_SET_PROFILE_DETAILS_MIGRATION()
        {
            // Worked case for the procedure below: profile object 5 of type 2 has detail ids 7 and
            // 9, and MIGRATIONTABLE maps computers 7 and 9 to SQL_COMPUTER_ID 42 and 43. It
            // returns (5, 42) and (5, 43). A detail id with no mapping row drops out in the inner
            // join.
            GeneralMethods objGen = new GeneralMethods();
            try
            {

                // Returns one row per pair of profile object and mapped target id. SETVAL 0 reads
                // PROFILE_OBJECT_TABLE with its detail and report tables, SETVAL 1 reads the _AP
                // versions, and any other value returns nothing, since both branches are plain
                // IFs. Detail OBJECT_IDs map to SQL_USER_ID for OBJECT_TYPE 1 and groups of
                // GROUP_TYPE 0, and to SQL_COMPUTER_ID for OBJECT_TYPE 2 and other groups. The
                // result is returned as SQL_CUID.
                string SQL = " CREATE PROCEDURE SET_PROFILE_DETAILS_MIGRATION( " + Environment.NewLine +
              "   SETVAL SMALLINT) " + Environment.NewLine +
              " RETURNS( " + Environment.NewLine +
              "   PROFILE_OBJECT_ID INTEGER, " + Environment.NewLine +
              "   SQL_CUID INTEGER) " + Environment.NewLine +
              " AS " + Environment.NewLine +
              " DECLARE VARIABLE STR VARCHAR(1000); " + Environment.NewLine +
              " DECLARE VARIABLE PROFILE_ID INTEGER; " + Environment.NewLine +
              " DECLARE VARIABLE OBJECT_TYPE INTEGER; " + Environment.NewLine +
              " DECLARE VARIABLE GROUP_ID INTEGER; " + Environment.NewLine +
              " DECLARE VARIABLE GROUP_TYPE INTEGER; " + Environment.NewLine +
              " DECLARE VARIABLE COMP_USER_ID INTEGER; " + Environment.NewLine +
              " DECLARE VARIABLE REPORT_PROFILE_NAME VARCHAR(100); " + Environment.NewLine +
              " DECLARE VARIABLE PROFILE_OBJECT_ID_ INTEGER; " + Environment.NewLine +
              " DECLARE VARIABLE OBJECT_ID_ INTEGER; " + Environment.NewLine +
              " DECLARE VARIABLE OBJECT_ID INTEGER; " + Environment.NewLine +
              " BEGIN   " + Environment.NewLine +
              "  IF (SETVAL=0) THEN   --//BR  " + Environment.NewLine +
              "  BEGIN  " + Environment.NewLine +
              "   FOR SELECT POT.PROFILE_OBJECT_ID, POT.OBJECT_ID, POT.PROFILE_ID, POT.OBJECT_TYPE    " + Environment.NewLine +
              "   FROM PROFILE_OBJECT_TABLE POT INTO :PROFILE_OBJECT_ID, :OBJECT_ID_,:PROFILE_ID,:OBJECT_TYPE    " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   IF(OBJECT_TYPE=0) THEN   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   FOR SELECT GT.GROUP_ID,GT.GROUP_TYPE FROM GROUP_TABLE GT WHERE GT.GROUP_ID=:OBJECT_ID_   " + Environment.NewLine +
              "   INTO :GROUP_ID, :GROUP_TYPE   " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   IF (GROUP_TYPE=0) THEN   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   FOR SELECT DISTINCT(POT.OBJECT_ID), MT.SQL_USER_ID FROM   " + Environment.NewLine +
              "   PROFILE_OBJECT_DETAIL_TABLE PODT   " + Environment.NewLine +
              "   JOIN PROFILE_OBJECT_TABLE POT ON POT.OBJECT_ID=:OBJECT_ID_   " + Environment.NewLine +
              "   JOIN GROUP_TABLE GT ON GT.GROUP_ID=:GROUP_ID    " + Environment.NewLine +
              "   JOIN REPORT_PROFILE_TABLE RPT ON RPT.PROFILE_ID=:PROFILE_ID   " + Environment.NewLine +
              "   AND PODT.PROFILE_OBJECT_ID=:PROFILE_OBJECT_ID   " + Environment.NewLine +
              "   JOIN MIGRATIONTABLE MT ON MT.FB_USER_ID= PODT.OBJECT_ID   " + Environment.NewLine +
              "    INTO :OBJECT_ID, :SQL_CUID   " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   SUSPEND;   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   ELSE   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   FOR SELECT DISTINCT(POT.OBJECT_ID), MT.SQL_COMPUTER_ID    " + Environment.NewLine +
              "   FROM PROFILE_OBJECT_DETAIL_TABLE PODT   " + Environment.NewLine +
              "   JOIN PROFILE_OBJECT_TABLE POT ON POT.OBJECT_ID=:OBJECT_ID_   " + Environment.NewLine +
              "   JOIN GROUP_TABLE GT ON GT.GROUP_ID=:GROUP_ID    " + Environment.NewLine +
              "   JOIN REPORT_PROFILE_TABLE RPT ON RPT.PROFILE_ID=:PROFILE_ID   " + Environment.NewLine +
              "   AND PODT.PROFILE_OBJECT_ID=:PROFILE_OBJECT_ID    " + Environment.NewLine +
              "   JOIN MIGRATIONTABLE MT ON MT.FB_COMPUTER_ID= PODT.OBJECT_ID   " + Environment.NewLine +
              "    INTO :OBJECT_ID, :SQL_CUID   " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   SUSPEND;   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   IF(OBJECT_TYPE=1) THEN   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   FOR SELECT DISTINCT(POT.OBJECT_ID), MT.SQL_USER_ID    " + Environment.NewLine +
              "   FROM PROFILE_OBJECT_DETAIL_TABLE PODT   " + Environment.NewLine +
              "   --JOIN USER_TABLE UT ON UT.USER_ID=PODT.OBJECT_ID   " + Environment.NewLine +
              "   JOIN PROFILE_OBJECT_TABLE POT ON POT.OBJECT_ID=:OBJECT_ID_   " + Environment.NewLine +
              "   JOIN REPORT_PROFILE_TABLE RPT ON RPT.PROFILE_ID=:PROFILE_ID   " + Environment.NewLine +
              "   JOIN MIGRATIONTABLE MT ON MT.FB_USER_ID= PODT.OBJECT_ID   " + Environment.NewLine +
              "   AND PODT.PROFILE_OBJECT_ID=:PROFILE_OBJECT_ID   " + Environment.NewLine +
              "    INTO :OBJECT_ID, :SQL_CUID   " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   SUSPEND;   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   IF(OBJECT_TYPE=2) THEN   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   FOR SELECT DISTINCT(POT.OBJECT_ID), MT.SQL_COMPUTER_ID     " + Environment.NewLine +
              "   FROM PROFILE_OBJECT_DETAIL_TABLE PODT   " + Environment.NewLine +
              "   --JOIN COMPUTER_TABLE CT ON CT.COMPUTER_ID=PODT.OBJECT_ID    " + Environment.NewLine +
              "   JOIN PROFILE_OBJECT_TABLE POT ON POT.OBJECT_ID=:OBJECT_ID_   " + Environment.NewLine +
              "   JOIN REPORT_PROFILE_TABLE RPT ON RPT.PROFILE_ID=:PROFILE_ID   " + Environment.NewLine +
              "   JOIN MIGRATIONTABLE MT ON MT.FB_COMPUTER_ID= PODT.OBJECT_ID   " + Environment.NewLine +
              "   AND PODT.PROFILE_OBJECT_ID=:PROFILE_OBJECT_ID   " + Environment.NewLine +
              "     INTO :OBJECT_ID,  :SQL_CUID    " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   SUSPEND;   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "  END   " + Environment.NewLine +
              "  IF (SETVAL=1) THEN     --//AP  " + Environment.NewLine +
              "  BEGIN  " + Environment.NewLine +
              "  FOR SELECT POT.PROFILE_OBJECT_ID, POT.OBJECT_ID, POT.PROFILE_ID, POT.OBJECT_TYPE    " + Environment.NewLine +
              "   FROM PROFILE_OBJECT_TABLE_AP POT INTO :PROFILE_OBJECT_ID, :OBJECT_ID_,:PROFILE_ID,:OBJECT_TYPE    " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   IF(OBJECT_TYPE=0) THEN   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   FOR SELECT GT.GROUP_ID,GT.GROUP_TYPE FROM GROUP_TABLE GT WHERE GT.GROUP_ID=:OBJECT_ID_   " + Environment.NewLine +
              "   INTO :GROUP_ID, :GROUP_TYPE   " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   IF (GROUP_TYPE=0) THEN   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   FOR SELECT DISTINCT(POT.OBJECT_ID), MT.SQL_USER_ID   " + Environment.NewLine +
              "   FROM PROFILE_OBJECT_DETAIL_TABLE_AP PODT   " + Environment.NewLine +
              "   --JOIN USER_TABLE UT ON UT.USER_ID=PODT.OBJECT_ID   " + Environment.NewLine +
              "   JOIN PROFILE_OBJECT_TABLE_AP POT ON POT.OBJECT_ID=:OBJECT_ID_  " + Environment.NewLine +
              "   --JOIN GROUP_TABLE GT ON GT.GROUP_ID=:GROUP_ID    " + Environment.NewLine +
              "   JOIN REPORT_PROFILE_TABLE_AP RPT ON RPT.PROFILE_ID=:PROFILE_ID   " + Environment.NewLine +
              "   AND PODT.PROFILE_OBJECT_ID=:PROFILE_OBJECT_ID   " + Environment.NewLine +
              "   JOIN MIGRATIONTABLE MT ON MT.FB_USER_ID= PODT.OBJECT_ID   " + Environment.NewLine +
              "    INTO :OBJECT_ID,  :SQL_CUID   " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   SUSPEND;   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   ELSE   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   FOR SELECT DISTINCT(POT.OBJECT_ID), MT.SQL_COMPUTER_ID    " + Environment.NewLine +
              "   FROM PROFILE_OBJECT_DETAIL_TABLE_AP PODT   " + Environment.NewLine +
              "   --JOIN COMPUTER_TABLE CT ON CT.COMPUTER_ID=PODT.OBJECT_ID    " + Environment.NewLine +
              "   JOIN PROFILE_OBJECT_TABLE_AP POT ON POT.OBJECT_ID=:OBJECT_ID_   " + Environment.NewLine +
              "   JOIN GROUP_TABLE GT ON GT.GROUP_ID=:GROUP_ID    " + Environment.NewLine +
              "   JOIN REPORT_PROFILE_TABLE_AP RPT ON RPT.PROFILE_ID=:PROFILE_ID   " + Environment.NewLine +
              "   AND PODT.PROFILE_OBJECT_ID=:PROFILE_OBJECT_ID    " + Environment.NewLine +
              "   JOIN MIGRATIONTABLE MT ON MT.FB_COMPUTER_ID= PODT.OBJECT_ID   " + Environment.NewLine +
              "    INTO :OBJECT_ID, :SQL_CUID   " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   SUSPEND;   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   IF(OBJECT_TYPE=1) THEN   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   FOR SELECT DISTINCT(POT.OBJECT_ID), MT.SQL_USER_ID    " + Environment.NewLine +
              "   FROM PROFILE_OBJECT_DETAIL_TABLE_AP PODT   " + Environment.NewLine +
              "   --JOIN USER_TABLE UT ON UT.USER_ID=PODT.OBJECT_ID   " + Environment.NewLine +
              "   JOIN PROFILE_OBJECT_TABLE_AP POT ON POT.OBJECT_ID=:OBJECT_ID_  " + Environment.NewLine +
              "   JOIN REPORT_PROFILE_TABLE_AP RPT ON RPT.PROFILE_ID=:PROFILE_ID   " + Environment.NewLine +
              "   JOIN MIGRATIONTABLE MT ON MT.FB_USER_ID= PODT.OBJECT_ID   " + Environment.NewLine +
              "   AND PODT.PROFILE_OBJECT_ID=:PROFILE_OBJECT_ID  " + Environment.NewLine +
              "    INTO :OBJECT_ID,  :SQL_CUID   " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   SUSPEND;   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   IF(OBJECT_TYPE=2) THEN   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   FOR SELECT DISTINCT(POT.OBJECT_ID), MT.SQL_COMPUTER_ID    " + Environment.NewLine +
              "    FROM PROFILE_OBJECT_DETAIL_TABLE_AP PODT   " + Environment.NewLine +
              "    --JOIN COMPUTER_TABLE CT ON CT.COMPUTER_ID=PODT.OBJECT_ID    " + Environment.NewLine +
              "   JOIN PROFILE_OBJECT_TABLE_AP POT ON POT.OBJECT_ID=:OBJECT_ID_   " + Environment.NewLine +
              "   JOIN REPORT_PROFILE_TABLE_AP RPT ON RPT.PROFILE_ID=:PROFILE_ID   " + Environment.NewLine +
              "   JOIN MIGRATIONTABLE MT ON MT.FB_COMPUTER_ID= PODT.OBJECT_ID   " + Environment.NewLine +
              "   AND PODT.PROFILE_OBJECT_ID=:PROFILE_OBJECT_ID  " + Environment.NewLine +
              "     INTO :OBJECT_ID, :SQL_CUID    " + Environment.NewLine +
              "   DO   " + Environment.NewLine +
              "   BEGIN   " + Environment.NewLine +
              "   SUSPEND;   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "   END   " + Environment.NewLine +
              "  END  " + Environment.NewLine +
              "   END;";

                // Sent as one statement. If a procedure of this name still exists, or a table it
                // names is missing, Firebird rejects it and the error is only logged. The
                // report-profile join needs a row for the object's PROFILE_ID, so objects with a
                // missing profile yield nothing.
                objGen.ExecuteQuery(SQL);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }
        /// <summary>
        /// To create SET_PROFILE_OBJECT_MIGRATION procedure in firebird
        /// </summary>
        public void CREATE_SET_PROFILE_OBJECT_MIGRATION()
        {
            // Worked case for the procedure below: an object of type 1 with OBJECT_ID 7, and a
            // MIGRATIONTABLE row mapping FB_COMPUTER_ID 7 to SQL_COMPUTER_ID 42, yields
            // (PROFILE_OBJECT_ID, 42, PROFILE_NAME, 1). With no mapping row, the object yields no
            // row at all.
            GeneralMethods objGen = new GeneralMethods();
            try
            {
                // Returns one row per profile object and mapped id, with the mapped id in the
                // GROUP_ID output whatever the object type. SETVAL 0 reads PROFILE_OBJECT_TABLE
                // with REPORT_PROFILE_TABLE; any other value takes the ELSE branch and reads the
                // _AP tables. OBJECT_TYPE 0 maps the group by FB_GROUP_ID and FB_GROUP_TYPE to
                // SQL_GROUP_ID, type 1 maps FB_COMPUTER_ID to SQL_COMPUTER_ID, and type 2 maps
                // FB_USER_ID to SQL_USER_ID. In the ELSE branch, groups are mapped only when
                // GROUP_TYPE is 0.
                string SQL = " CREATE PROCEDURE SET_PROFILE_OBJECT_MIGRATION( SETVAL SMALLINT) " + Environment.NewLine +
                " RETURNS( PROFILE_OBJECT_ID INTEGER, GROUP_ID INTEGER, PROFILE_NAME VARCHAR(1000), OBJECT_TYPE INTEGER) " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " DECLARE VARIABLE STR VARCHAR(1000); " + Environment.NewLine +
                " DECLARE VARIABLE PROFILE_ID_ INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE OBJECT_TYPE_ INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE GROUP_ID_ INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE GROUP_TYPE INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE COMP_USER_ID INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE REPORT_PROFILE_NAME VARCHAR(100); " + Environment.NewLine +
                " DECLARE VARIABLE PROFILE_OBJECT_ID_ INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE OBJECT_ID_ INTEGER; " + Environment.NewLine +
                " BEGIN      " + Environment.NewLine +
                "     IF (SETVAL=0) THEN   --//BR     " + Environment.NewLine +
                " \t  BEGIN     " + Environment.NewLine +
                " \t   FOR SELECT POT.PROFILE_OBJECT_ID, POT.OBJECT_ID, RPT.PROFILE_NAME, POT.OBJECT_TYPE       " + Environment.NewLine +
                " \t   FROM PROFILE_OBJECT_TABLE POT JOIN REPORT_PROFILE_TABLE RPT ON RPT.PROFILE_ID=POT.PROFILE_ID  " + Environment.NewLine +
                " \t\tINTO :PROFILE_OBJECT_ID, :OBJECT_ID_,:PROFILE_NAME,:OBJECT_TYPE       " + Environment.NewLine +
                " \t   DO      " + Environment.NewLine +
                " \t\t BEGIN      " + Environment.NewLine +
                "           IF(OBJECT_TYPE=0) THEN      " + Environment.NewLine +
                "             BEGIN      " + Environment.NewLine +
                "                FOR SELECT GT.GROUP_ID,GT.GROUP_TYPE FROM GROUP_TABLE GT WHERE GT.GROUP_ID=:OBJECT_ID_   " + Environment.NewLine +
                "                INTO :GROUP_ID_, :GROUP_TYPE      " + Environment.NewLine +
                "                  DO      " + Environment.NewLine +
                "                    BEGIN      " + Environment.NewLine +
                "                        FOR SELECT DISTINCT(MT.SQL_GROUP_ID) FROM  MIGRATIONTABLE MT  " + Environment.NewLine +
                "                        WHERE MT.FB_GROUP_ID=:GROUP_ID_ AND MT.FB_GROUP_TYPE =:GROUP_TYPE    " + Environment.NewLine +
                "                        INTO :GROUP_ID    " + Environment.NewLine +
                "                          DO      " + Environment.NewLine +
                "                            BEGIN      " + Environment.NewLine +
                "                              SUSPEND;      " + Environment.NewLine +
                "                            END  " + Environment.NewLine +
                "                    END      " + Environment.NewLine +
                "              END    " + Environment.NewLine +
                " \t\t\t IF(OBJECT_TYPE=1) THEN      " + Environment.NewLine +
                " \t\t\t\tBEGIN      " + Environment.NewLine +
                " \t\t\t\t   FOR SELECT DISTINCT(MT.SQL_COMPUTER_ID) FROM MIGRATIONTABLE MT WHERE MT.FB_COMPUTER_ID=:OBJECT_ID_      " + Environment.NewLine +
                " \t\t\t\t   INTO :GROUP_ID    " + Environment.NewLine +
                " \t\t\t\t   DO      " + Environment.NewLine +
                " \t\t\t\t\t BEGIN      " + Environment.NewLine +
                " \t\t\t\t\t  SUSPEND;      " + Environment.NewLine +
                " \t\t\t\t\t END      " + Environment.NewLine +
                " \t\t\t\tEND     " + Environment.NewLine +
                " \t\t\t " + Environment.NewLine +
                " \t\t    IF(OBJECT_TYPE=2) THEN      " + Environment.NewLine +
                " \t\t\t   BEGIN      " + Environment.NewLine +
                " \t\t\t\t FOR SELECT DISTINCT(MT.SQL_USER_ID) FROM MIGRATIONTABLE MT WHERE MT.FB_USER_ID=:OBJECT_ID_      " + Environment.NewLine +
                " \t\t\t\t INTO :GROUP_ID    " + Environment.NewLine +
                " \t\t\t\t DO      " + Environment.NewLine +
                " \t\t\t\t   BEGIN      " + Environment.NewLine +
                " \t\t\t\t\t   SUSPEND;      " + Environment.NewLine +
                " \t\t\t\t   END      " + Environment.NewLine +
                " \t\t\t   END     " + Environment.NewLine +
                " \t\t END      " + Environment.NewLine +
                " \t   END     " + Environment.NewLine +
                "      ELSE                --//AP  " + Environment.NewLine +
                " \t   BEGIN   " + Environment.NewLine +
                " \t\t  FOR SELECT POT.PROFILE_OBJECT_ID, POT.OBJECT_ID, RPT.PROFILE_NAME, POT.OBJECT_TYPE       " + Environment.NewLine +
                " \t\t FROM PROFILE_OBJECT_TABLE_AP POT JOIN REPORT_PROFILE_TABLE_AP RPT ON RPT.PROFILE_ID=POT.PROFILE_ID  " + Environment.NewLine +
                " \t\t INTO :PROFILE_OBJECT_ID, :OBJECT_ID_,:PROFILE_NAME, :OBJECT_TYPE       " + Environment.NewLine +
                " \t   DO      " + Environment.NewLine +
                " \t\t BEGIN      " + Environment.NewLine +
                " \t\t\t IF(OBJECT_TYPE=0) THEN      " + Environment.NewLine +
                " \t\t\t   BEGIN      " + Environment.NewLine +
                " \t\t\t\t FOR SELECT GT.GROUP_ID,GT.GROUP_TYPE FROM GROUP_TABLE GT WHERE GT.GROUP_ID=:OBJECT_ID_      " + Environment.NewLine +
                " \t\t\t\t INTO :GROUP_ID_, :GROUP_TYPE      " + Environment.NewLine +
                " \t\t\t\t DO      " + Environment.NewLine +
                " \t\t\t\t\tBEGIN      " + Environment.NewLine +
                " \t\t\t\t\t   IF (GROUP_TYPE=0) THEN      " + Environment.NewLine +
                " \t\t\t\t\t\t  BEGIN      " + Environment.NewLine +
                " \t\t\t\t\t\t\t  FOR SELECT DISTINCT(MT.SQL_GROUP_ID) FROM  MIGRATIONTABLE MT  " + Environment.NewLine +
                " \t\t\t\t\t\t\t  WHERE MT.FB_GROUP_ID=:GROUP_ID_ AND MT.FB_GROUP_TYPE =:GROUP_TYPE     " + Environment.NewLine +
                " \t\t\t\t\t\t\t  INTO :GROUP_ID    " + Environment.NewLine +
                " \t\t\t\t\t\t\t   DO      " + Environment.NewLine +
                " \t\t\t\t\t\t\t\t BEGIN      " + Environment.NewLine +
                " \t\t\t\t\t\t\t\t\tSUSPEND;      " + Environment.NewLine +
                " \t\t\t\t\t\t\t\t END      " + Environment.NewLine +
                " \t\t\t\t\t\t   END      " + Environment.NewLine +
                " \t\t\t\t\tEND      " + Environment.NewLine +
                " \t\t\t   END      " + Environment.NewLine +
                " \t\t   IF(OBJECT_TYPE=1) THEN      " + Environment.NewLine +
                " \t\t\t   BEGIN      " + Environment.NewLine +
                " \t\t\t\t FOR SELECT DISTINCT(MT.SQL_COMPUTER_ID) FROM MIGRATIONTABLE MT WHERE MT.FB_COMPUTER_ID=:OBJECT_ID_      " + Environment.NewLine +
                " \t\t\t\t INTO :GROUP_ID    " + Environment.NewLine +
                " \t\t\t\t   DO      " + Environment.NewLine +
                " \t\t\t\t\t BEGIN      " + Environment.NewLine +
                " \t\t\t\t\t  SUSPEND;      " + Environment.NewLine +
                " \t\t\t\t\t END      " + Environment.NewLine +
                " \t\t\t   END     " + Environment.NewLine +
                " \t\t   IF(OBJECT_TYPE=2) THEN      " + Environment.NewLine +
                " \t\t\t BEGIN      " + Environment.NewLine +
                " \t\t\t   FOR SELECT DISTINCT(MT.SQL_USER_ID) FROM MIGRATIONTABLE MT WHERE MT.FB_USER_ID=:OBJECT_ID_      " + Environment.NewLine +
                " \t\t\t   INTO :GROUP_ID    " + Environment.NewLine +
                " \t\t\t   DO      " + Environment.NewLine +
                " \t\t\t\t BEGIN      " + Environment.NewLine +
                " \t\t\t\t   SUSPEND;      " + Environment.NewLine +
                " \t\t\t\t END      " + Environment.NewLine +
                " \t\t\t END     " + Environment.NewLine +
                " \t\t END     " + Environment.NewLine +
                " \t   END   " + Environment.NewLine +
                "      END; ";

                // A compile error is logged and swallowed, so Create_MigrationTable continues with
                // the next procedure.
                objGen.ExecuteQuery(SQL);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }
        /// <summary>
        /// To create SET_ALERT_OBJECT_MIGRATION procedure in firebird
        /// </summary>
        public void CREATE_SET_ALERT_OBJECT_MIGRATION()
        {
            // Worked case for the procedure below: a type 0 alert object on group 3 of type 1,
            // under an alert with ALERT_MODE 0, yields nothing because the GROUP_TABLE filter
            // fails. With ALERT_MODE 1, it yields the SQL_GROUP_ID mapped from group 3 and type 1.
            GeneralMethods objGen = new GeneralMethods();
            try
            {
                // Takes no input and returns one row per alert object and mapped id, carrying
                // FEATURE_ID, ALERT_NAME, OBJECT_TYPE and MODULE_TYPE through unchanged. Objects
                // come from OBJECT_TABLE joined to ALERT_MAIN_TABLE on ALERT_ID = PROF_ID. For
                // OBJECT_TYPE 0, the group must also have GROUP_TYPE equal to the alert's
                // ALERT_MODE before it maps to SQL_GROUP_ID. Type 1 maps to SQL_COMPUTER_ID and
                // type 2 to SQL_USER_ID, each written into the OBJECT_ID output.
                string SQL = " CREATE PROCEDURE SET_ALERT_OBJECT_MIGRATION " + Environment.NewLine +
                " RETURNS( FEATURE_ID INTEGER,ALERT_NAME VARCHAR(1000), OBJECT_ID INTEGER, " + Environment.NewLine +
                "   OBJECT_TYPE INTEGER, MODULE_TYPE VARCHAR(100)) " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " DECLARE VARIABLE STR VARCHAR(1000); " + Environment.NewLine +
                " DECLARE VARIABLE PROFILE_ID_ INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE OBJECT_TYPE_ INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE GROUP_ID_ INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE GROUP_TYPE INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE COMP_USER_ID INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE REPORT_PROFILE_NAME VARCHAR(100); " + Environment.NewLine +
                " DECLARE VARIABLE PROFILE_OBJECT_ID_ INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE OBJECT_ID_ INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE ALERT_MODE SMALLINT; " + Environment.NewLine +
                " BEGIN       " + Environment.NewLine +
                "    FOR SELECT OT.FEATURE_ID, AMT.ALERT_NAME, OT.OBJECT_ID, OT.OBJECT_TYPE, OT.MODULE_TYPE, AMT.ALERT_MODE       " + Environment.NewLine +
                "    FROM OBJECT_TABLE OT JOIN ALERT_MAIN_TABLE AMT ON AMT.ALERT_ID=OT.PROF_ID  " + Environment.NewLine +
                "    INTO :FEATURE_ID, :ALERT_NAME, :OBJECT_ID_,:OBJECT_TYPE,:MODULE_TYPE, :ALERT_MODE      " + Environment.NewLine +
                "      DO       " + Environment.NewLine +
                " \t\t  BEGIN       " + Environment.NewLine +
                " \t\t\tIF(OBJECT_TYPE=0) THEN       " + Environment.NewLine +
                " \t\t\t  BEGIN       " + Environment.NewLine +
                " \t\t\t\tFOR SELECT GT.GROUP_ID,GT.GROUP_TYPE FROM GROUP_TABLE GT WHERE GT.GROUP_ID=:OBJECT_ID_ AND GT.GROUP_TYPE=:ALERT_MODE      " + Environment.NewLine +
                " \t\t\t\tINTO :GROUP_ID_, :GROUP_TYPE       " + Environment.NewLine +
                " \t\t\t\t DO       " + Environment.NewLine +
                " \t\t\t\t   BEGIN              \t " + Environment.NewLine +
                " \t\t\t\t\t\tFOR SELECT DISTINCT(MT.SQL_GROUP_ID) FROM  MIGRATIONTABLE MT  " + Environment.NewLine +
                " \t\t\t\t\t\tWHERE MT.FB_GROUP_ID=:GROUP_ID_  AND MT.FB_GROUP_TYPE = :GROUP_TYPE       " + Environment.NewLine +
                " \t\t\t\t\t\tINTO :OBJECT_ID     " + Environment.NewLine +
                " \t\t\t\t\t\tDO       " + Environment.NewLine +
                " \t\t\t\t\t\t  BEGIN       " + Environment.NewLine +
                " \t\t\t\t\t\t\t  SUSPEND;       " + Environment.NewLine +
                " \t\t\t\t\t\t  END        \t\t " + Environment.NewLine +
                " \t\t\t\t   END       " + Environment.NewLine +
                " \t\t\t  END       " + Environment.NewLine +
                " \t\t\tIF(OBJECT_TYPE=1) THEN       " + Environment.NewLine +
                " \t\t\t  BEGIN       " + Environment.NewLine +
                " \t\t\t\tFOR SELECT DISTINCT(MT.SQL_COMPUTER_ID) FROM MIGRATIONTABLE MT WHERE MT.FB_COMPUTER_ID=:OBJECT_ID_       " + Environment.NewLine +
                " \t\t\t\tINTO :OBJECT_ID     " + Environment.NewLine +
                " \t\t\t\t  DO       " + Environment.NewLine +
                " \t\t\t\t\tBEGIN       " + Environment.NewLine +
                " \t\t\t\t\t  SUSPEND;       " + Environment.NewLine +
                " \t\t\t\t\tEND       " + Environment.NewLine +
                " \t\t\t  END      " + Environment.NewLine +
                " \t\t\tIF(OBJECT_TYPE=2) THEN       " + Environment.NewLine +
                " \t\t\t  BEGIN       " + Environment.NewLine +
                " \t\t\t\tFOR SELECT DISTINCT(MT.SQL_USER_ID) FROM MIGRATIONTABLE MT WHERE MT.FB_USER_ID=:OBJECT_ID_       " + Environment.NewLine +
                " \t\t\t\tINTO :OBJECT_ID    " + Environment.NewLine +
                " \t\t\t\tDO       " + Environment.NewLine +
                " \t\t\t\t  BEGIN       " + Environment.NewLine +
                " \t\t\t\t\t  SUSPEND;       " + Environment.NewLine +
                " \t\t\t\t  END       " + Environment.NewLine +
                " \t\t\t  END      " + Environment.NewLine +
                " \t\t\tEND       " + Environment.NewLine +
                " \t\t  END; ";

                // Like the other CREATE calls, a failure here is only logged.
                objGen.ExecuteQuery(SQL);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }

        /// <summary>
        /// Creates the Firebird procedure SET_ALERT_DETAILS_MIGRATION, which pairs each alert
        /// feature in OBJECT_TABLE with the target ids of its detail objects.
        /// </summary>
        public void CREATE_SET_ALERT_DETAILS_MIGRATION()
        {
            // Worked case for the procedure below: feature 12 of type 1 has detail ids 7 and 9,
            // but only user 7 is mapped, to SQL_USER_ID 42. It returns the single row (12, 42),
            // because unmapped ids drop out in the inner join.
            GeneralMethods objGen = new GeneralMethods();
            try
            {
                // For every OBJECT_TABLE row, the detail rows are the OBJECT_DT_TABLE rows with
                // the same FEATURE_ID. Their OBJECT_ID is mapped through MIGRATIONTABLE and
                // returned as SQL_CUID beside FEATURE_ID. Groups of GROUP_TYPE 0 and OBJECT_TYPE 1
                // map to SQL_USER_ID; other groups and OBJECT_TYPE 2 map to SQL_COMPUTER_ID. There
                // is no SETVAL input, so there is a single set of alert tables. DISTINCT removes
                // repeats caused by the joins.
                string SQL = " CREATE PROCEDURE SET_ALERT_DETAILS_MIGRATION " + Environment.NewLine +
                " RETURNS( " + Environment.NewLine +
                "   FEATURE_ID INTEGER, " + Environment.NewLine +
                "   SQL_CUID INTEGER) " + Environment.NewLine +
                " AS " + Environment.NewLine +
                " DECLARE VARIABLE STR VARCHAR(1000); " + Environment.NewLine +
                " DECLARE VARIABLE PROFILE_ID INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE OBJECT_TYPE INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE GROUP_ID INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE GROUP_TYPE INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE COMP_USER_ID INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE REPORT_PROFILE_NAME VARCHAR(100); " + Environment.NewLine +
                " DECLARE VARIABLE PROFILE_OBJECT_ID_ INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE OBJECT_ID_ INTEGER; " + Environment.NewLine +
                " DECLARE VARIABLE OBJECT_ID INTEGER; " + Environment.NewLine +
                " BEGIN    " + Environment.NewLine +
                "    FOR SELECT OT.FEATURE_ID, OT.OBJECT_ID,OT.OBJECT_TYPE   " + Environment.NewLine +
                "    FROM OBJECT_TABLE OT INTO :FEATURE_ID, OBJECT_ID_, OBJECT_TYPE       " + Environment.NewLine +
                "    DO    " + Environment.NewLine +
                "    BEGIN    " + Environment.NewLine +
                "    IF(OBJECT_TYPE=0) THEN    " + Environment.NewLine +
                "    BEGIN    " + Environment.NewLine +
                "    FOR SELECT GT.GROUP_ID,GT.GROUP_TYPE FROM GROUP_TABLE GT WHERE GT.GROUP_ID=:OBJECT_ID_    " + Environment.NewLine +
                "    INTO :GROUP_ID, :GROUP_TYPE    " + Environment.NewLine +
                "    DO    " + Environment.NewLine +
                "    BEGIN    " + Environment.NewLine +
                "    IF (GROUP_TYPE=0) THEN    " + Environment.NewLine +
                "    BEGIN    " + Environment.NewLine +
                "    FOR SELECT DISTINCT(ODT.OBJECT_ID), MT.SQL_USER_ID FROM OBJECT_DT_TABLE ODT     " + Environment.NewLine +
                "    JOIN OBJECT_TABLE OT ON OT.OBJECT_ID=:OBJECT_ID_ " + Environment.NewLine +
                "    AND ODT.FEATURE_ID=:FEATURE_ID    " + Environment.NewLine +
                "    JOIN MIGRATIONTABLE MT ON MT.FB_USER_ID= ODT.OBJECT_ID    " + Environment.NewLine +
                "     INTO :OBJECT_ID, :SQL_CUID    " + Environment.NewLine +
                "    DO    " + Environment.NewLine +
                "    BEGIN    " + Environment.NewLine +
                "    SUSPEND;    " + Environment.NewLine +
                "    END    " + Environment.NewLine +
                "    END    " + Environment.NewLine +
                "    ELSE    " + Environment.NewLine +
                "    BEGIN    " + Environment.NewLine +
                "    FOR SELECT DISTINCT(ODT.OBJECT_ID), MT.SQL_COMPUTER_ID FROM OBJECT_DT_TABLE ODT   " + Environment.NewLine +
                "    JOIN OBJECT_TABLE OT ON OT.OBJECT_ID=:OBJECT_ID_     " + Environment.NewLine +
                "    AND ODT.FEATURE_ID=:FEATURE_ID     " + Environment.NewLine +
                "    JOIN MIGRATIONTABLE MT ON MT.FB_COMPUTER_ID= ODT.OBJECT_ID    " + Environment.NewLine +
                "     INTO :OBJECT_ID, :SQL_CUID    " + Environment.NewLine +
                "    DO    " + Environment.NewLine +
                "    BEGIN    " + Environment.NewLine +
                "    SUSPEND;    " + Environment.NewLine +
                "    END    " + Environment.NewLine +
                "    END    " + Environment.NewLine +
                "    END    " + Environment.NewLine +
                "    END    " + Environment.NewLine +
                "    IF(OBJECT_TYPE=1) THEN    " + Environment.NewLine +
                "    BEGIN    " + Environment.NewLine +
                "    FOR SELECT DISTINCT(ODT.OBJECT_ID), MT.SQL_USER_ID FROM OBJECT_DT_TABLE ODT " + Environment.NewLine +
                "    JOIN OBJECT_TABLE OT ON OT.OBJECT_ID=:OBJECT_ID_   " + Environment.NewLine +
                "    JOIN MIGRATIONTABLE MT ON MT.FB_USER_ID= ODT.OBJECT_ID    " + Environment.NewLine +
                "     AND ODT.FEATURE_ID=:FEATURE_ID    " + Environment.NewLine +
                "     INTO :OBJECT_ID, :SQL_CUID    " + Environment.NewLine +
                "    DO    " + Environment.NewLine +
                "    BEGIN    " + Environment.NewLine +
                "    SUSPEND;    " + Environment.NewLine +
                "    END    " + Environment.NewLine +
                "    END    " + Environment.NewLine +
                "    IF(OBJECT_TYPE=2) THEN    " + Environment.NewLine +
                "    BEGIN    " + Environment.NewLine +
                "    FOR SELECT DISTINCT(ODT.OBJECT_ID), MT.SQL_COMPUTER_ID FROM OBJECT_DT_TABLE ODT  " + Environment.NewLine +
                "    JOIN OBJECT_TABLE OT ON OT.OBJECT_ID=:OBJECT_ID_     " + Environment.NewLine +
                "    JOIN MIGRATIONTABLE MT ON MT.FB_COMPUTER_ID= ODT.OBJECT_ID    " + Environment.NewLine +
                "     AND ODT.FEATURE_ID=:FEATURE_ID    " + Environment.NewLine +
                "      INTO :OBJECT_ID,  :SQL_CUID     " + Environment.NewLine +
                "    DO    " + Environment.NewLine +
                "    BEGIN    " + Environment.NewLine +
                "    SUSPEND;    " + Environment.NewLine +
                "    END    " + Environment.NewLine +
                "    END    " + Environment.NewLine +
                "    END    " + Environment.NewLine +
                "    END;";


                // A failure is only logged, so Create_MigrationTable continues without this
                // procedure.
                objGen.ExecuteQuery(SQL);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }
        #endregion        
    }
}
