/*
 * Upgrades a Firebird database schema in version steps and provides helpers for category rows,
 * version comparison and file renaming. Each upgrade method opens a connection from cwDB and
 * compares the version from GetCurrentVerion with its target using CompareVersions. It runs SQL
 * only when the stored version is older. It then runs the DDL and procedure text supplied by an
 * upgrade helper object and records the new version last. Every failure is logged and rolls back
 * only the transaction still held at that moment. The category helpers build SQL text by hand,
 * passing each value through EscapeSqlLiteral.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using FirebirdSql.Data.FirebirdClient;
namespace CalnoRa
{
    public partial class clsDataProcess
    {
        public bool UpgradeTo_5_2_0_0()
        {
            String strSQLCommand = "";
            FbTransaction transaction = null;
            FbConnection con = null;
            FbCommand com = null;
            cwDB cwdb;
            int intResult = 0;
            bool bolUpgrade = true;
            Upgrade.clsUpgrade_5_2_0_0 upgrade_5_2_0_0 = new Upgrade.clsUpgrade_5_2_0_0();
            try
            {
                cwdb = new cwDB();
                con = new FbConnection(cwdb.Get_ConnectionString());
                con.Open();
                intResult = CompareVersions(GetCurrentVerion(), "5.2.0.0", 4);
                if (intResult < 0)
                {
                    // The table creation and column changes form a first batch on this
                    // transaction. It is committed before the generator, primary key, trigger and
                    // procedure statements that follow.
                    transaction = con.BeginTransaction();
                    com = new FbCommand();
                    com.Connection = con;
                    com.Transaction = transaction;

                    com.CommandText = upgrade_5_2_0_0.CREATE_TABLE_HTTPS_EXCLUSION_LIST_BC();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.ALTER_GROUP_SETTINGS_TABLE();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.ALTER_SETTINGS_TABLE();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.ALTER_GROUP_SETTINGS_TABLE_CORTANA_SEARCH();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.ALTER_BLOCK_TABLE();
                    com.ExecuteNonQuery();
                    transaction.Commit();
                    // With the field cleared, the catch block no longer rolls anything back. A
                    // failure in the later statements therefore leaves the committed table and
                    // column changes in place.
                    transaction = null;

                    com.CommandText = upgrade_5_2_0_0.CREATE_GENERATOR_HTTPS_EXCLUSION_LIST_BC();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.HTTPS_EXCLUSION_LIST_BC_ADD_PRIMARY_KEY();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.CREATE_TRIGGER_BI_HTTPS_EXCLUSION_LIST_BC();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_CLIENT_SET_SETTINGS();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_GROUP_GET_CLIENTSETTINGS();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_CLIENTSETTINGS_GET_GROUP();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_HTTPS_GET_EXCLUSIONLIST_BC();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_HTTPS_GET_MODE_BC();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_HTTPS_GET_SETTINGS_BC();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_HTTPS_SET_EXCLUSIONLIST_BC();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_HTTPS_SET_MODE_BC();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_HTTPS_SET_SETTINGS_BC();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_HTTPS_ENABLE_EDGE_FILTERING();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.UPDATE_CORTANA_SEARCH();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.UPDATE_GROUP_SETTINGS_TABLE();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.UPDATE_SETTINGS_TABLE();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_UPDATE_OPERATOR_PUT();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_BLOCK_GET_STATUS_AP();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_BLOCK_SET_STATUS_AP();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_BLOCK_GET_ALL_AP();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_0_0.SP_COPY_SET_SETTINGS_BC();
                    com.ExecuteNonQuery();

                    strSQLCommand = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.2.0.0' WHERE SETTINGS_ID=1";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();

                    // The welcome-screen flag and the offline URL tracking flag are set on every
                    // row, because neither statement has a WHERE clause. The patch table is then
                    // emptied completely. The same four closing statements appear in each upgrade
                    // method.
                    strSQLCommand = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();

                    strSQLCommand = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();

                    strSQLCommand = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // The transaction field is non-null only while a batch is open and uncommitted, so
                // rollback is attempted only for that batch.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                // Frame 0 of the exception's stack trace is where it was thrown. GetFileLineNumber
                // gives 0 when no debug symbol information is available.
                var line = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                clsLogToFile.WriteFile("Error on LineNumber: " + line + "; " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // com is still null if the failure happened before the command was created, for
                // example on opening the connection, and an empty command text is logged then.
                clsLogToFile.WriteFile("Error for command: " + (com == null ? "" : com.CommandText), clsLogToFile.LOGTYPE.LogNoHeader, true);
                bolUpgrade = false;
            }
            finally
            {
                // The connection is closed whether or not the upgrade succeeded.
                con.Close();
                con = null;
                com = null;
                cwdb = null;
            }
            return bolUpgrade;
        }
       

        /// <summary>
        /// Changes no schema, only the stored version and the same closing data statements. Like
        /// the other steps, it runs only when the stored version compares lower than its target on
        /// all four parts.
        /// </summary>
        public bool UpgradeTo_5_2_1_0()
        {
            String strSQLCommand = "";
            FbTransaction transaction = null;
            FbConnection con = null;
            FbCommand com = null;
            cwDB cwdb;
            int intResult = 0;
            bool bolUpgrade = true;
            try
            {
                cwdb = new cwDB();
                con = new FbConnection(cwdb.Get_ConnectionString());
                con.Open();
                intResult = CompareVersions(GetCurrentVerion(), "5.2.1.0", 4);
                if (intResult < 0)
                {
                    // All four statements below are issued through this one transaction on the
                    // single connection.
                    transaction = con.BeginTransaction();
                    com = new FbCommand();
                    com.Connection = con;
                    com.Transaction = transaction;
                    strSQLCommand = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.2.1.0' WHERE SETTINGS_ID=1";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();

                    strSQLCommand = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();

                    strSQLCommand = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();

                    strSQLCommand = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                var line = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                clsLogToFile.WriteFile("Error on LineNumber: " + line + "; " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                clsLogToFile.WriteFile("Error for command: " + (com == null ? "" : com.CommandText), clsLogToFile.LOGTYPE.LogNoHeader, true);
                bolUpgrade = false;
            }
            finally
            {
                con.Close();
                con = null;
                com = null;
                cwdb = null;
            }
            return bolUpgrade;
        }
       
        /// <summary>
        /// Runs in separate stages, each on a freshly opened connection with its own transaction.
        /// The stages are an optional trigger drop, null-row deletion and a column add, then index
        /// creation, a data update, a procedure and trigger update, and the device-control changes.
        /// Each stage that commits stays applied even if a later stage throws. The column and index
        /// steps first check whether the object exists, so rerunning them does not add the object
        /// twice.
        /// </summary>
        public bool UpgradeTo_5_2_2_0()
        {
            String strSQLCommand = "";
            FbTransaction transaction = null;
            FbConnection con = null;
            FbCommand com = null;
            cwDB cwdb;
            int intResult = 0;
            bool bolUpgrade = true;
            var upgrade_5_2_2_0 = new Upgrade.clsUpgrade_5_2_2_0();
            try
            {
                cwdb = new cwDB();
                con = new FbConnection(cwdb.Get_ConnectionString());
                con.Open();
                intResult = CompareVersions(GetCurrentVerion(), "5.2.2.0", 4);
                if (intResult < 0)
                {
                    transaction = con.BeginTransaction();
                    com = new FbCommand();
                    com.Connection = con;
                    com.Transaction = transaction;
                    // The trigger count is read from Firebird's RDB$TRIGGERS system table. The
                    // drop and its commit happen only when the count is non-zero. When the count
                    // is zero nothing has been executed, and the connection is closed without a
                    // commit.
                    com.CommandText = "SELECT COUNT(RDB$TRIGGER_NAME) FROM RDB$TRIGGERS WHERE RDB$TRIGGER_NAME = 'USB_FILE_TABLE_REMOVE_APR_ID'";
                    var obj = com.ExecuteScalar();
                    if (Convert.ToInt32(obj) != 0) 
                    {
                        com.CommandText = upgrade_5_2_2_0.strDropTrigger;
                        com.ExecuteNonQuery();
                        clsLogToFile.WriteFile("Triggers removed successfully.", clsLogToFile.LOGTYPE.LogInfo, true);
                        transaction.Commit();
                    }
                    // Closing and disposing the connection and clearing the field means the catch
                    // block will not try to roll back a transaction from a closed connection. The
                    // next stage starts on a new connection from the same connection string.
                    con.Close(); con.Dispose(); transaction = null;
                    con = new FbConnection(cwdb.Get_ConnectionString());
                    con.Open();
                    transaction = con.BeginTransaction();
                    com = new FbCommand();
                    com.Connection = con;
                    com.Transaction = transaction;
                    com.CommandText = upgrade_5_2_2_0.strDeleteNullValues_CUID_USB_FILE_TABLE;
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.strDeleteNullValues_CUID_DEVICE_LOG_TABLE;
                    com.ExecuteNonQuery();
                    clsLogToFile.WriteFile("Removed null values succesfully.", clsLogToFile.LOGTYPE.LogInfo, true);
                    //Add new columns
                    Upgrade.clsVerifyDBChanges objVerifyDBChanges = new Upgrade.clsVerifyDBChanges();
                    // The column is added only when the helper returns the string "0". Any other
                    // returned text is taken to mean the column exists, which only logs a message.
                    if (objVerifyDBChanges.GET_COLUMN_EXISTS("USB_FILE_TABLE", "DEVICE_SNO") == "0")
                    {
                        com.CommandText = upgrade_5_2_2_0.str_ADDCOLUMNDSNO;
                        com.ExecuteNonQuery();
                        clsLogToFile.WriteFile("Added new column in USB table.", clsLogToFile.LOGTYPE.LogInfo, true);
                    }
                    else
                    {
                        clsLogToFile.WriteFile("Column already in USB table.", clsLogToFile.LOGTYPE.LogInfo, true);
                    }
                    // This commit covers both null-value deletions and the optional column add
                    // together.
                    transaction.Commit();
                    con.Close(); con.Dispose(); transaction = null;
                    //Add the indexes
                    con = new FbConnection(cwdb.Get_ConnectionString());
                    con.Open();
                    transaction = con.BeginTransaction();
                    // The command object from the previous stage is reused and only rebound to the
                    // new connection and transaction.
                    com.Connection = con;
                    com.Transaction = transaction;
                    clsLogToFile.WriteFile("Creating Indexes.......", clsLogToFile.LOGTYPE.LogInfo, true);
                    // Each of the five indexes is created only when its existence check returns
                    // "0". A rerun after a partial failure therefore creates just the missing
                    // ones, all committed together at 280.
                    if (objVerifyDBChanges.GET_IDX_EXISTS("USB_FILE_TABLE", "IDX_USB_ID") == "0")
                    {
                        com.CommandText = upgrade_5_2_2_0.strIDX_USB_FILE_ID;
                        com.ExecuteNonQuery();
                    }
                    if (objVerifyDBChanges.GET_IDX_EXISTS("USB_FILE_TABLE", "IDX_USB_CUID") == "0")
                    {
                        com.CommandText = upgrade_5_2_2_0.strIDX_USB_FILE_CUID;
                        com.ExecuteNonQuery();
                    }
                    if (objVerifyDBChanges.GET_IDX_EXISTS("USB_FILE_TABLE", "IDX_USB_DEV_APR") == "0")
                    {
                        com.CommandText = upgrade_5_2_2_0.strIDX_USB_FILE_APRID;
                        com.ExecuteNonQuery();
                    }
                    if (objVerifyDBChanges.GET_IDX_EXISTS("USB_FILE_TABLE", "IDX_USB_DEV_SNO") == "0")
                    {
                        com.CommandText = upgrade_5_2_2_0.strIDX_USB_DEV_SNO;
                        com.ExecuteNonQuery();
                    }
                    if (objVerifyDBChanges.GET_IDX_EXISTS("DEVICE_LOG_TABLE", "IDX_DEVICE_SNO") == "0")
                    {
                        com.CommandText = upgrade_5_2_2_0.strIDX_DEVICE_SNO;
                        com.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    clsLogToFile.WriteFile("Created Indexes successfully.......", clsLogToFile.LOGTYPE.LogInfo, true);

                    con.Close(); con.Dispose(); transaction = null;
                    //Update the USB_FILE_TABLE and DEvice_Log tables
                    con = new FbConnection(cwdb.Get_ConnectionString());
                    con.Open();
                    transaction = con.BeginTransaction();
                    com.Connection = con;
                    com.Transaction = transaction;
                    clsLogToFile.WriteFile("Updating device and USB file tables.......", clsLogToFile.LOGTYPE.LogInfo, true);
                    // The single data-update statement runs in its own transaction, so a failure
                    // here leaves the indexes committed and rolls back only this update.
                    com.CommandText = upgrade_5_2_2_0.str_UpdateUSB_Log_Table;
                    com.ExecuteNonQuery();
                    clsLogToFile.WriteFile("Device and USB file tables successfully.", clsLogToFile.LOGTYPE.LogInfo, true);
                    transaction.Commit();
                    con.Close(); con.Dispose(); transaction = null;

                    con = new FbConnection(cwdb.Get_ConnectionString());
                    con.Open();
                    transaction = con.BeginTransaction();
                    com.Connection = con;
                    com.Transaction = transaction;
                    // The procedure change and the trigger creation share one transaction and are
                    // committed together.
                    clsLogToFile.WriteFile("Updating stored procedure & Triggers  file tables.", clsLogToFile.LOGTYPE.LogInfo, true);
                    com.CommandText = upgrade_5_2_2_0.str_Alter_USB_FILE_PUT_AP;
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.str_CreateTrigger;
                    com.ExecuteNonQuery();
                    clsLogToFile.WriteFile("Stored procedure & Triggers updated sucessfully.", clsLogToFile.LOGTYPE.LogInfo, true);
                    transaction.Commit();
                    con.Close(); con.Dispose(); transaction = null;

                    // This stage commits the device-control table changes, the new selection table
                    // and the added column at 329. The procedure statements that follow come after
                    // that commit.
                    con = new FbConnection(cwdb.Get_ConnectionString());
                    con.Open();
                    transaction = con.BeginTransaction();
                    com.Connection = con;
                    com.Transaction = transaction;

                    //Device Control features

                    com.CommandText = upgrade_5_2_2_0.ALTER_DEVICE_ALLOWEDLIST_TABLE();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.CREATE_DATABASE_SELECTION_TABLE();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_ALTER_TABLE_PROFILE_DETAILS();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_ALTER_TABLE_PROFILE_DETAILS_TABLE_AP();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.ADDCOLUMND_ENABLEMAC;
                    com.ExecuteNonQuery();
                    transaction.Commit();
                    // From here to the end, the catch block has no transaction to roll back. A
                    // failure in the statements below leaves every earlier stage committed.
                    transaction = null;


                    com.CommandText = upgrade_5_2_2_0.SP_ALLOWED_LIST_GET_AP();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_ALLOWED_LIST_PUT_AP();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_DEVICE_GET_LIST_AP();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_DEVICE_IMPORT_LIST_AP();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_RETRIEVE_DEVICE_INFO();
                    com.ExecuteNonQuery();
                    // The insert into the selection table comes after that table's creation was
                    // committed at 329.
                    com.CommandText = upgrade_5_2_2_0.INSERT_DATABASE_SELECTION_TABLE();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_DEVICE_PUT_LIST_AP();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_ALTER_PROCEDURE_PROFILE_DETAILS_PUT_BR();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_ALTER_PROCEDURE_PROFILE_GET_DETAILS_BR();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_ALTER_PROCEDURE_PROFILE_DETAILS_PUT_AP();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_ALTER_PROCEDURE_PROFILE_GET_DETAILS_AP();
                    com.ExecuteNonQuery();
                   
                    com.CommandText = upgrade_5_2_2_0.UPDATE_ENABLEMAC;
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.ALTER_SP_COMPUTER_SET_CONNECT();
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SHOW_MAC_STATUS;
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.ENABLE_MACVERIFY;
                    com.ExecuteNonQuery();
                    com.CommandText = upgrade_5_2_2_0.SP_ALTER_PROCEDURE_KEYWORDS_GET_PCMODE_BR();
                    com.ExecuteNonQuery();

                    strSQLCommand = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='5.2.2.0' WHERE SETTINGS_ID=1";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();

                    strSQLCommand = "UPDATE SETTINGS_TABLE SET SHOW_WELCOME_SCREEN =1;";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();

                    strSQLCommand = "UPDATE GROUP_SETTINGS_TABLE SET OFFLINE_URL_TRACKING =1;";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();

                    strSQLCommand = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    com.CommandText = strSQLCommand;
                    com.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Only the current stage's transaction, if still open, is rolled back. Stages
                // committed earlier are not undone.
                if (transaction != null)
                {
                    transaction.Rollback();
                }
                var line = new System.Diagnostics.StackTrace(ex, true).GetFrame(0).GetFileLineNumber();
                clsLogToFile.WriteFile("Error on LineNumber: " + line + "; " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                clsLogToFile.WriteFile("Error for command: " + (com == null ? "" : com.CommandText), clsLogToFile.LOGTYPE.LogNoHeader, true);
                bolUpgrade = false;
            }
            finally
            {
                // Earlier stage connections were already closed and disposed inline, so this
                // closes only the last one opened.
                con.Close();
                con = null;
                com = null;
                cwdb = null;
            }
            return bolUpgrade;
        }
       
        /// <summary>
        /// Sends one EXECUTE BLOCK statement that inserts the category row only if no row with that
        /// CATEGORY_ID exists. An existing row is left as it is, even if its name or grades differ.
        /// The method returns true whenever the statement ran without an exception, including when
        /// nothing was inserted. It returns false after logging any error.
        /// </summary>
        public bool Fill_Category_RPT_Table(string strCategoryID, string strCategoryName, string defaultGrade, string customGrade)
        {
            cwDB cwdb;
            bool blnDone = false;
            string strSQLquery = "";
            try
            {
                cwdb = new cwDB();

                // The existence check and the insert are done in one statement, so the database
                // performs both in a single call. Each value is quote-doubled: an ID of "it's"
                // becomes the literal 'it''s'.
                strSQLquery = "EXECUTE BLOCK AS BEGIN " + Environment.NewLine +
                              " IF((SELECT COUNT(CATEGORY_ID) FROM CATEGORY_RPT_TABLE WHERE CATEGORY_ID = '" + EscapeSqlLiteral(strCategoryID) + "') = 0) THEN " + Environment.NewLine +
                              "       INSERT INTO CATEGORY_RPT_TABLE(CATEGORY_ID,CATEGORY_NAME,DEFAULT_GRADE,CUSTOM_GRADE)  " + Environment.NewLine +
                              "       VALUES('" + EscapeSqlLiteral(strCategoryID) + "' ,'" + EscapeSqlLiteral(strCategoryName) + "', '"+ EscapeSqlLiteral(defaultGrade)+"','"+EscapeSqlLiteral(customGrade)+ "');" + Environment.NewLine +
                              "END ";
                cwdb.ExecuteQuery(strSQLquery);
                blnDone = true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                cwdb = null;
            }
            return blnDone;
        }

        /// <summary>
        /// Inserts the row without checking for an existing one. Any database error, such as a
        /// rejected insert, is only logged, and the caller receives no result.
        /// </summary>
        private void Fill_Category_Table(string strCategoryID, string strCategoryName)
        {
            cwDB cwdb;
            string strSQLquery = "";
           
            try
            {
                cwdb = new cwDB();
                strSQLquery = "INSERT INTO CATEGORY_TABLE(CATEGORY_ID,CATEGORY_NAME) VALUES('" + EscapeSqlLiteral(strCategoryID) + "' ,'" + EscapeSqlLiteral(strCategoryName) + "' );";
                cwdb.ExecuteQuery(strSQLquery);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                cwdb = null;
            }
        }

        /// <summary>
        /// The existence check matches on the ID and the name together. A row with the same ID but
        /// a different name does not count as existing, so the insert is still attempted. Errors
        /// are only logged.
        /// </summary>
        private void Add_Category_Table(string strCategoryID, string strCategoryName)
        {
            cwDB cwdb;
            string strSQLquery = "";
            int intResult = 0;
            try
            {
                cwdb = new cwDB();

                strSQLquery = "SELECT COUNT(CATEGORY_ID) FROM CATEGORY_TABLE WHERE CATEGORY_ID='" + EscapeSqlLiteral(strCategoryID) + "' AND CATEGORY_NAME='" + EscapeSqlLiteral(strCategoryName) + "'";
                // A null scalar result converts to 0 through Convert.ToInt32, which leads to the
                // insert.
                intResult = Convert.ToInt32(cwdb.ExecuteScalarQuery(strSQLquery));
                if (intResult == 0)
                {
                    strSQLquery = "INSERT INTO CATEGORY_TABLE(CATEGORY_ID,CATEGORY_NAME) VALUES('" + EscapeSqlLiteral(strCategoryID) + "' ,'" + EscapeSqlLiteral(strCategoryName) + "' );";
                    cwdb.ExecuteQuery(strSQLquery);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                cwdb = null;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a SQL string literal. For example,
        /// "a'b" becomes "a''b". A null input returns null, and when that is concatenated into the
        /// query it adds no text, giving the empty literal ''.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the running application's product version string, or an empty string if reading
        /// it throws.
        /// </summary>
        public string getMyVersion()
        {
            string strversion = "";
            try
            {
                strversion = Application.ProductVersion;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return strversion;
        }

        public int CompareVersions(string strVersion, string strToVersion, int intCheckPart)
        {
            int resultvalue, resultrevison, resultbuild;
            Version ver1, ver2;
            try
            {
                ver1 = new Version(strVersion);
                ver2 = new Version(strToVersion);
                resultvalue = ver1.Major.CompareTo(ver2.Major);
                if (intCheckPart == 1 || resultvalue != 0)
                {
                    return resultvalue;
                }
                resultrevison = ver1.Minor.CompareTo(ver2.Minor);
                if (intCheckPart == 2 || resultrevison != 0)
                {
                    return resultrevison;
                }
                resultbuild = ver1.Build.CompareTo(ver2.Build);
                if (intCheckPart == 3 || resultbuild != 0)
                {
                    return resultbuild;
                }
                return ver1.Revision.CompareTo(ver2.Revision);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                return 1;
            }
        }

        /// <summary>
        /// Returns true only when the source file existed and the rename completed. A missing
        /// source gives false with nothing changed, and any exception is logged and also gives
        /// false.
        /// </summary>
        public bool RenameDatabase(string strFile, string strNewFileName)
        {
            bool bolstate = false;
            FileInfo file = null;
            try
            {

                file = new FileInfo(strFile);
                if (file.Exists)
                {
                    // The existing-target check and the delete both use the new name placed under
                    // the application's startup folder.
                    file = new FileInfo(Application.StartupPath + "\\" + strNewFileName);
                    if (file.Exists)
                    {
                        File.Delete(Application.StartupPath + "\\" + strNewFileName);
                    }
                    // The Visual Basic rename does not overwrite an existing target, which is why
                    // any file with the new name was deleted first.
                    FileSystem.Rename(strFile, strNewFileName);
                    bolstate = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                file = null;
            }

            return bolstate;

        }
    }
}
