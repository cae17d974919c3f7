using System;

namespace CalnoRa
{
    public partial class clsDataProcess
    {

        public void UpgradeTo_4_0_0_9()
        {
            string query = "";
            string presentUpgradeVersion = "";
            FirebirdSql.Data.FirebirdClient.FbTransaction transaction = null;
            FirebirdSql.Data.FirebirdClient.FbConnection con = null;
            FirebirdSql.Data.FirebirdClient.FbCommand cmd = null;
            cwDB db;
            try
            {
                db = new cwDB();
                // Read before the connection is opened; this value alone decides whether anything
                // below runs at all.
                presentUpgradeVersion = GetCurrentVerion();
                con = new FirebirdSql.Data.FirebirdClient.FbConnection(db.Get_ConnectionString());
                con.Open();
                if (presentUpgradeVersion == "4.0.0.8")
                {
                    // The transaction is created only inside this branch, so the catch below can
                    // tell from a null value that there is nothing to roll back.
                    transaction = con.BeginTransaction();
                    cmd = new FirebirdSql.Data.FirebirdClient.FbCommand();
                    cmd.Connection = con;
                    cmd.Transaction = transaction;
                    // Only the row with SETTINGS_ID 1 holds the version. If that row is missing,
                    // the update touches zero rows without an error, the result of ExecuteNonQuery
                    // is not checked, the version stays put, and every later upgrade method also
                    // finds no match.
                    query = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.0.0.9' WHERE SETTINGS_ID=1";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // Undoes everything run in this method's transaction, including the version
                // update, so the stored version still names the old release and a later call
                // retries the whole step from the start.
                if (transaction != null)
                    transaction.Rollback();
                // The failure is logged and swallowed: the method returns normally, so a caller
                // cannot tell a failed upgrade from one skipped because the version did not match.
                // The log entry starts with the exception's HRESULT, then the message and, on the
                // next line, the stack trace.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Closes the connection opened above, whether the upgrade ran, was skipped or
                // failed; the nulling that follows only drops local references.
                con.Close();
                con = null;
                cmd = null;
                transaction = null;
                db = null;
            }
        }

        public void UpgradeTo_4_0_0_10()
        {
            string query = "";
            string presentUpgradeVersion = "";
            FirebirdSql.Data.FirebirdClient.FbTransaction transaction = null;
            FirebirdSql.Data.FirebirdClient.FbConnection con = null;
            FirebirdSql.Data.FirebirdClient.FbCommand cmd = null;
            cwDB db;
            clsUpgrade_4_0_0_10 objupgrade_4_0_0_10=null;
            try
            {
                db = new cwDB();
                objupgrade_4_0_0_10 = new clsUpgrade_4_0_0_10();
                presentUpgradeVersion = GetCurrentVerion();
                con = new FirebirdSql.Data.FirebirdClient.FbConnection(db.Get_ConnectionString());
                con.Open();
                if (presentUpgradeVersion == "4.0.0.9")
                {
                    transaction = con.BeginTransaction();
                    cmd = new FirebirdSql.Data.FirebirdClient.FbCommand();
                    cmd.Connection = con;
                    cmd.Transaction = transaction;
                    // One command object is reused: each step swaps CommandText and executes it
                    // inside the same transaction, so statements run strictly in the order
                    // written. A statement that depends on an object created by an earlier one
                    // must stay after it.
                    query = objupgrade_4_0_0_10.ADD_CLIENT_PATH_64();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_0_0_10.SETTINGS_GET_CLIENT_INFO();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_0_0_10.SETTINGS_SET_CLIENT_INFO();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_0_0_10.SETTINGS_SET_CLIENT_PATH();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    // The version bump is inside the transaction and before the commit, so it
                    // becomes visible only together with the schema statements; if any later
                    // statement fails, the bump is rolled back too.
                    query = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.0.0.10' WHERE SETTINGS_ID=1";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    // Sets RDB$PROCEDURE_SOURCE to NULL for every non-system stored procedure
                    // (system flag null or 0); system objects are left alone. Firebird runs
                    // procedures from their compiled BLR, so they keep working, but their source
                    // text can no longer be read back from the database. Procedures created
                    // earlier in this transaction are covered because this runs after them.
                    query = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    // The RDB$VIEW_BLR IS NOT NULL test limits this to views, since ordinary
                    // tables in RDB$RELATIONS have no view BLR; their stored definition text is
                    // cleared the same way as procedure source.
                    query = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    // One commit makes the schema statements, the version update and the source
                    // clearing durable together.
                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                con.Close();
                con = null;
                cmd = null;
                objupgrade_4_0_0_10 = null;
                transaction = null;
                db = null;
            }
        }

        public void UpgradeTo_4_1_0_0()
        {
            string query = "";
            string presentUpgradeVersion = "";
            FirebirdSql.Data.FirebirdClient.FbTransaction transaction = null;
            FirebirdSql.Data.FirebirdClient.FbConnection con = null;
            FirebirdSql.Data.FirebirdClient.FbCommand cmd = null;
            cwDB db;
            clsUpgrade_4_1_0_0 objupgrade_4_1_0_0 = null;
            try
            {
                db = new cwDB();
                objupgrade_4_1_0_0 = new clsUpgrade_4_1_0_0();
                presentUpgradeVersion = GetCurrentVerion();
                con = new FirebirdSql.Data.FirebirdClient.FbConnection(db.Get_ConnectionString());
                con.Open();
                if (presentUpgradeVersion == "4.0.0.10")
                {
                    transaction = con.BeginTransaction();
                    cmd = new FirebirdSql.Data.FirebirdClient.FbCommand();
                    cmd.Connection = con;
                    cmd.Transaction = transaction;
                    // Each clsUpgrade_4_1_0_0 method supplies one SQL text that is executed as its
                    // own command in the order below.
                    query = objupgrade_4_1_0_0.CREATE_TABLE_DEVICE_BLOCK_TABLE();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.DEV_BL_TAB_DEVICE_BLOCK_ID_GEN();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.GROUP_SETTINGS_TABLE_ENABLE_ALLOWED_LIST();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.GROUP_SETTINGS_TABLE_ENABLE_DEVICE_SCH();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.ALTER_DEVICE_ALLOWEDLIST_TABLE();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.BI_DEV_BLK_TAB_DEVICE_BLOCK_ID();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.DEVICE_GET_LIST_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.ALLOWED_LIST_SET_ENABLE_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.ALLOWED_LIST_REMOVE_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.ALLOWED_LIST_SET_ACTIVE_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.ALLOWED_GET_ENABLE_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.ALLOWED_LIST_PUT_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.DEVICE_PUT_LIST_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.DEVICE_LIST_REMOVE_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.ALLOWED_LIST_GET_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.GROUP_DEVICE_SCH_PUT_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.GROUP_DEVICE_SCH_SET_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.GROUP_DEVICE_SCH_REMOVE_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.GROUP_DEVICE_SCH_GET_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.DEVICE_SCH_SET_ENABLE_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.DEVICE_SCH_GET_ENABLE_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.BLOCK_SET_STATUS_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.BLOCK_GET_STATUS_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.DEVICE_BLOCK_SET_STATUS_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.DEVICE_BLOCK_GET_BLOCK_MSG_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.ALLOWED_LIST_GET_COUNT_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.DEVICE_SCH_GET_COUNT_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.ITEM_DRAG_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.REGISTRATION_SET_DETAILS();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.BLOCK_GET_ALL_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.GROUP_SET_BLOCK_OFFLINE_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.GROUP_GET_BLOCK_OFFLINE_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.UPLOAD_SET_STATUS_BR();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.REGISTRATION_PUT_DETAILS();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    // The drop runs before the text from GROUP_PUT_SETTINGS() in the same
                    // transaction. Firebird raises an error when no trigger of that name exists,
                    // which sends control to the catch and rolls back the whole upgrade, so the
                    // database must already contain that trigger at this point.
                    query = "DROP TRIGGER GROUP_PUT_SETTINGS";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.GROUP_PUT_SETTINGS();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.DEVICE_BLOCK_TABLE_PUT_COMP_ID();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.DEVICE_BLOCK_TABLE_REM_COMP_ID();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.BLOCK_TABLE_PUT_COMP_ID();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.BLOCK_TABLE_REM_COMP_ID();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.BLOCK_TABLE_PUT_GROUP_ID();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_0.BLOCK_TABLE_REM_GROUP_ID();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    // The version is written after all schema statements but before the source
                    // clearing; since everything shares one transaction, either all of it is
                    // committed or none.
                    query = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.1.0.0' WHERE SETTINGS_ID=1";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    // Unlike UpgradeTo_4_0_0_10, this step also clears RDB$TRIGGER_SOURCE of user
                    // triggers, including any created earlier in this transaction; triggers still
                    // fire from their compiled BLR.
                    query = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    query = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    query = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                con.Close();
                con = null;
                cmd = null;
                objupgrade_4_1_0_0 = null;
                transaction = null;
                db = null;
            }
        }
        public void UpgradeTo_4_1_0_1()
        {
            string query = "";
            string presentUpgradeVersion = "";
            FirebirdSql.Data.FirebirdClient.FbTransaction transaction = null;
            FirebirdSql.Data.FirebirdClient.FbConnection con = null;
            FirebirdSql.Data.FirebirdClient.FbCommand cmd = null;
            cwDB db;
            clsUpgrade_4_1_0_1 objupgrade_4_1_0_1 = null;
            try
            {
                db = new cwDB();
                objupgrade_4_1_0_1 = new clsUpgrade_4_1_0_1();
                presentUpgradeVersion = GetCurrentVerion();
                con = new FirebirdSql.Data.FirebirdClient.FbConnection(db.Get_ConnectionString());
                con.Open();
                if (presentUpgradeVersion == "4.1.0.0")
                {
                    transaction = con.BeginTransaction();
                    cmd = new FirebirdSql.Data.FirebirdClient.FbCommand();
                    cmd.Connection = con;
                    cmd.Transaction = transaction;
                    query = objupgrade_4_1_0_1.USER_PUT_DETAILS();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_1.USERS_GET_ALL();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_1.CLIENT_GET_COUNT();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_1.REGISTRATION_PUT_DETAILS();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_1.REGISTRATION_SET_USER_FEATURES();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_1.REGISTRATION_SET_DETAILS();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_1.USER_FEATURES_GET_IMPORTED();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_1.USER_GET_IMPORTED();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_1.REGISTRATION_GET_NO_OF_LICENCES();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_1.USER_FEATURES_SET_BC();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    query = objupgrade_4_1_0_1.USER_FEATURES_GET_COUNT_BC();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.1.0.1' WHERE SETTINGS_ID=1";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    query = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    query = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                con.Close();
                con = null;
                cmd = null;
                objupgrade_4_1_0_1 = null;
                transaction = null;
                db = null;
            }
        }
        public void UpgradeTo_4_1_0_2()
        {
            string query = "";
            string presentUpgradeVersion = "";
            FirebirdSql.Data.FirebirdClient.FbTransaction transaction = null;
            FirebirdSql.Data.FirebirdClient.FbConnection con = null;
            FirebirdSql.Data.FirebirdClient.FbCommand cmd = null;
            cwDB db;
            clsUpgrade_4_1_0_2 objupgrade_4_1_0_2 = null;
            try
            {
                db = new cwDB();
                objupgrade_4_1_0_2 = new clsUpgrade_4_1_0_2();
                presentUpgradeVersion = GetCurrentVerion();
                con = new FirebirdSql.Data.FirebirdClient.FbConnection(db.Get_ConnectionString());
                con.Open();
                if (presentUpgradeVersion == "4.1.0.1")
                {
                    transaction = con.BeginTransaction();
                    cmd = new FirebirdSql.Data.FirebirdClient.FbCommand();
                    cmd.Connection = con;
                    cmd.Transaction = transaction;
                    query = objupgrade_4_1_0_2.CLIENT_GET_COUNT();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_2.USERS_GET_ALL();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_2.COMPUTER_FEATURES_GET_INC_AP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_2.COPY_SET_SETTING_BC();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_2.INTERNETSETTINGS_SET_CHILDS_BC();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.1.0.2' WHERE SETTINGS_ID=1";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    transaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                con.Close();
                con = null;
                cmd = null;
                transaction = null;
                objupgrade_4_1_0_2 = null;
                db = null;
            }
        }

        public void UpgradeTo_4_1_0_3()
        {
            string query = "";
            string presentUpgradeVersion = "";
            FirebirdSql.Data.FirebirdClient.FbTransaction transaction = null;
            FirebirdSql.Data.FirebirdClient.FbConnection con = null;
            FirebirdSql.Data.FirebirdClient.FbCommand cmd = null;
            cwDB db;
            clsUpgrade_4_1_0_3 objupgrade_4_1_0_3 = null;
            try
            {
                db = new cwDB();
                objupgrade_4_1_0_3 = new clsUpgrade_4_1_0_3();
                presentUpgradeVersion = GetCurrentVerion();
                con = new FirebirdSql.Data.FirebirdClient.FbConnection(db.Get_ConnectionString());
                con.Open();
                // Reached only once UpgradeTo_4_1_0_2 has committed 4.1.0.2.
                if (presentUpgradeVersion == "4.1.0.2")
                {
                    transaction = con.BeginTransaction();
                    cmd = new FirebirdSql.Data.FirebirdClient.FbCommand();
                    cmd.Connection = con;
                    cmd.Transaction = transaction;
                    query = objupgrade_4_1_0_3.GROUP_SETTINGS_TABLE_FIRST_FAILURE();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.GROUP_SETTINGS_TABLE_SECOND_FAILURE();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.GROUP_SETTINGS_TABLE_SUBSEQUENT_FAILURE();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.COMPUTER_GET_CONNECTED_ALL();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.REGISTRATION_SET_DAYS_MORE();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.TOPTEN_COMPUTER_GET_BR();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.TOPTEN_USER_GET_BR();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.GET_CHILDRENS();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.GROUP_GET_ALL_OPERATOR();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.GET_COMPUTERS_PC_OPERATOR();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.GET_COMPUTERS_USER_OPERATOR();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.PROFILE_GET_OPERATOR_ID_BR();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.GROUP_GET_CLIENTSETTINGS();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.CLIENT_SET_SETTINGS();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.CLIENTSETTINGS_GET_GROUP();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.PCUSER_OPERATOR_GET_ID();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.PCUSER_GET_OPERATOR_GROUP_ID();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    // Same drop-then-replace pattern as in UpgradeTo_4_1_0_0: the trigger must
                    // exist here, or the whole first transaction rolls back.
                    query = "DROP TRIGGER GROUP_PUT_SETTINGS";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = objupgrade_4_1_0_3.GROUP_PUT_SETTINGS();
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    query = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.1.0.3' WHERE SETTINGS_ID=1";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    query = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    query = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    query = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();

                    transaction.Commit();
                    // The reused command is pointed at the new transaction because the one it held
                    // has just been committed.
                    transaction = con.BeginTransaction();
                    cmd.Transaction = transaction;
                    query = "UPDATE GROUP_SETTINGS_TABLE SET FIRST_FAILURE=1, SECOND_FAILURE=1, SUBSEQUENT_FAILURE=1;";
                    cmd.CommandText = query;
                    cmd.ExecuteNonQuery();
                    // Makes the failure-column values durable; after this point neither
                    // transaction has anything left to roll back.
                    transaction.Commit();

                }
            }
            catch (Exception ex)
            {
                if (transaction != null)
                    transaction.Rollback();
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                con.Close();
                con = null;
                cmd = null;
                transaction = null;
                objupgrade_4_1_0_3 = null;
                db = null;
            }
        }

       
    }
}
