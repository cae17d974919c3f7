using System;
using System.ServiceProcess;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using System.Data.SqlTypes;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
        #region Upgrade
        public void UpgradeTo_4_2_0_1()
        {
            string sqlStatement = "";
            String sVersion = "";
            FbTransaction dbTransaction = null;
            FbConnection dbCon = null;
            FbCommand dbCommand = null;
            cwDB dbObject;
            try
            {
                dbObject = new cwDB();
                // The version is read before this method's own connection is opened; if that call
                // throws, dbCon is still null and the finally block skips Close.
                sVersion = GetCurrentVerion();
                dbCon = new FbConnection(dbObject.Get_ConnectionString());
                dbCon.Open();
                if (sVersion == "4.2.0.0")
                {
                    // The transaction and command are created only inside the version branch; with
                    // no match both stay null, and the catch and finally blocks allow for that.
                    dbTransaction = dbCon.BeginTransaction();
                    dbCommand = new FbCommand();
                    dbCommand.Connection = dbCon;
                    dbCommand.Transaction = dbTransaction;
                    // If no row has SETTINGS_ID 1, this update changes nothing and raises no
                    // error. The row count from ExecuteNonQuery is not checked, so the stored
                    // version simply stays as it was.
                    sqlStatement = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.2.0.1' WHERE SETTINGS_ID=1";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();
                    // No statement follows the commit inside the try block, so the catch block
                    // never meets an already committed transaction here.
                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                // dbTransaction is null when the failure came before BeginTransaction (reading the
                // version, building the connection or opening it), and then there is nothing to
                // roll back.
                if (dbTransaction != null)
                    dbTransaction.Rollback();
                // The exception is logged with its HResult, message and stack trace and then
                // swallowed, so the method returns normally either way.
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Runs after success, failure and a version mismatch alike, so the connection is
                // closed on every path where it was created.
                if (dbCon != null)
                    dbCon.Close();
                dbCon = null;
                dbCommand = null;
                dbTransaction = null;
                dbObject = null;
            }
        }

        public void UpgradeTo_4_2_0_2()
        {
            string sqlStatement = "";
            String sVersion = "";
            FbTransaction dbTransaction = null;
            FbConnection dbCon = null;
            FbCommand dbCommand = null;
            cwDB dbObject;
            clsUpgrade_4_2_0_2 upgradeClass;
            try
            {
                dbObject = new cwDB();
                upgradeClass = new clsUpgrade_4_2_0_2();
                sVersion = GetCurrentVerion();
                dbCon = new FbConnection(dbObject.Get_ConnectionString());
                dbCon.Open();
                if (sVersion == "4.2.0.1")
                {
                    dbTransaction = dbCon.BeginTransaction();
                    dbCommand = new FbCommand();
                    dbCommand.Connection = dbCon;
                    dbCommand.Transaction = dbTransaction;

                    // Every statement below shares one command and one transaction and runs
                    // strictly in the listed order. The first one that throws skips the rest, and
                    // the catch block rolls back all earlier ones together with the version stamp.
                    sqlStatement = upgradeClass.CREATE_TABLE_PROFILE_URL_TABLE();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.PROFILE_URL_TABLE_ADD_PRIMARY_KEY();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.PROFILE_URL_TABLE_URL_ID_GEN();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.PROFILE_URL_TABLE_URL_ID_GEN_SET();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.BI_PROFILE_URL_TABLE_URL_ID();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.PROFILE_URL_TABLE_ADD_FOREIGN_KEY();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.ALTER_PROFILE_DETAILS_TABLE_SPECIFIC_URL_TYPE();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.VUSER_COUNT_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.SPECIFIC_URLS_GET_PC_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.SPECIFIC_URLS_GET_USER_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.URLS_GET_SPECIFIED_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.PROFILE_URL_PUT_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.PROFILE_URL_GET_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.GROUP_GET_BLACKLIST_URLS_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.PROFILE_URL_REMOVE_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.PROFILE_URL_REMOVE_ALL_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.PROFILE_DETAILS_PUT_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.PROFILE_GET_DETAILS_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.USER_FEATURES_SET_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.USERS_GET_IMPORTED_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.USER_FEATURES_GET_COUNT_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.USERS_GET_OFFCOUNT_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.USER_GET_IMPORTED_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.USER_FEATURES_GET_IMPORTED();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.USERS_GET_ALL();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.CLIENT_GET_COUNT();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.USER_FEATURES_SET_BC();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.BANDWIDTH_GET_USER_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.GROUP_PORT_PUT_DBUPDATER_BC();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.2.0.2' WHERE SETTINGS_ID=1";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    // These three updates clear the stored source text in Firebird's system tables
                    // for every trigger, procedure and view whose system flag is null or 0, that
                    // is, the objects not marked as system objects. The compiled BLR that the
                    // server executes stays in place.
                    sqlStatement = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    // Views are cleared only where RDB$VIEW_BLR is set, so a relation without view
                    // BLR, such as a plain table, is never touched.
                    sqlStatement = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    // This commit makes everything above durable, version stamp included, before
                    // the data updates start.
                    dbTransaction.Commit();
                    dbTransaction = dbCon.BeginTransaction();
                    // The command has to be pointed at the new transaction; otherwise it would
                    // still refer to the one just committed.
                    dbCommand.Transaction = dbTransaction;

                    //Update the Specified URL type for each policy created
                    sqlStatement = "UPDATE PROFILE_DETAILS_TABLE SET SPECIFIC_URL_TYPE=1;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    // Only rows whose PORT_TYPE equals 'HTTPS' get FILTER_TYPE 5; all other rows
                    // keep their value.
                    sqlStatement = "UPDATE GROUP_PORT_TABLE SET FILTER_TYPE=5 WHERE PORT_TYPE='HTTPS';";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    dbTransaction.Commit();
                    // dbTransaction is cleared after the commit so that, if AddPorts throws, the
                    // catch block does not call Rollback on a transaction that is already
                    // committed.
                    dbTransaction = null;

                    // Runs after both commits and outside any transaction of this method. If it
                    // fails, the upgrade and the version stamp stay committed and the failure is
                    // only logged.
                    upgradeClass.AddPorts();
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                    dbTransaction.Rollback();
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                if (dbCon != null)
                    dbCon.Close();
                dbCon = null;
                dbCommand = null;
                dbTransaction = null;
                upgradeClass = null;
                dbObject = null;
            }
        }

        public void UpgradeTo_4_2_0_3()
        {
            string sqlStatement = "";
            String sVersion = "";
            FbTransaction dbTransaction = null;
            FbConnection dbCon = null;
            FbCommand dbCommand = null;
            cwDB dbObject;
            clsUpgrade_4_2_0_3 upgradeClass;
            try
            {
                dbObject = new cwDB();
                upgradeClass = new clsUpgrade_4_2_0_3();
                sVersion = GetCurrentVerion();
                dbCon = new FbConnection(dbObject.Get_ConnectionString());
                dbCon.Open();
                if (sVersion == "4.2.0.2")
                {
                    dbTransaction = dbCon.BeginTransaction();
                    dbCommand = new FbCommand();
                    dbCommand.Connection = dbCon;
                    dbCommand.Transaction = dbTransaction;

                    sqlStatement = upgradeClass.BW_LOG_TABLE_PUT_DETAILS_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.URL_LOG_TABLE_PUT_DETAILS_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.2.0.3' WHERE SETTINGS_ID=1";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    // Because the clearing runs in the same transaction as the statements above,
                    // it also reaches any trigger, procedure or view that those statements create
                    // or alter.
                    sqlStatement = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    // Nothing follows this commit, so dbTransaction is never seen in a committed
                    // state by the catch block.
                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                    dbTransaction.Rollback();
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                if (dbCon != null)
                    dbCon.Close();
                dbCon = null;
                dbCommand = null;
                dbTransaction = null;
                upgradeClass = null;
                dbObject = null;
            }
        }

        public void UpgradeTo_4_2_0_4()
        {
            string sqlStatement = "";
            String sVersion = "";
            FbTransaction dbTransaction = null;
            FbConnection dbCon = null;
            FbCommand dbCommand = null;
            cwDB dbObject;
            clsUpgrade_4_2_0_4 upgradeClass;
            try
            {
                dbObject = new cwDB();
                upgradeClass = new clsUpgrade_4_2_0_4();
                sVersion = GetCurrentVerion();
                dbCon = new FbConnection(dbObject.Get_ConnectionString());
                dbCon.Open();
                if (sVersion == "4.2.0.3")
                {
                    dbTransaction = dbCon.BeginTransaction();
                    dbCommand = new FbCommand();
                    dbCommand.Connection = dbCon;
                    dbCommand.Transaction = dbTransaction;

                    sqlStatement = upgradeClass.PROFILE_URL_GET_COUNT_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.2.0.4' WHERE SETTINGS_ID=1";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    dbTransaction.Commit();
                }
                else if (sVersion == "4.2.0.2")
                {
                    dbTransaction = dbCon.BeginTransaction();
                    dbCommand = new FbCommand();
                    dbCommand.Connection = dbCon;
                    dbCommand.Transaction = dbTransaction;

                    sqlStatement = upgradeClass.BW_LOG_TABLE_PUT_DETAILS_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.URL_LOG_TABLE_PUT_DETAILS_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.PROFILE_URL_GET_COUNT_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.2.0.4' WHERE SETTINGS_ID=1";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                    dbTransaction.Rollback();
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                if (dbCon != null)
                    dbCon.Close();
                dbCon = null;
                dbCommand = null;
                dbTransaction = null;
                upgradeClass = null;
                dbObject = null;
            }
        }
        public void UpgradeTo_4_2_0_5()
        {
            string sqlStatement = "";
            String sVersion = "";
            FbTransaction dbTransaction = null;
            FbConnection dbCon = null;
            FbCommand dbCommand = null;
            cwDB dbObject;
            clsUpgrade_4_2_0_5 upgradeClass;
            try
            {
                dbObject = new cwDB();
                upgradeClass = new clsUpgrade_4_2_0_5();
                sVersion = GetCurrentVerion();
                dbCon = new FbConnection(dbObject.Get_ConnectionString());
                dbCon.Open();
                if (sVersion == "4.2.0.4")
                {
                    dbTransaction = dbCon.BeginTransaction();
                    dbCommand = new FbCommand();
                    dbCommand.Connection = dbCon;
                    dbCommand.Transaction = dbTransaction;

                    sqlStatement = upgradeClass.GROUP_GET_SCHEDULER_BC();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.GROUP_GET_TRACK_SCHEDULER_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.GROUP_GET_UPLOAD_SCHEDULER_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.EMAIL_GET_SCHEDULER_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.EMAIL_GET_SCHEDULER_AP();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.GROUP_DEVICE_SCH_GET_AP();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.GROUP_GET_SHUTDOWN_SCH_PM();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.GROUP_TRACK_SCH_GET_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.SP_GET_ALL_BLACKLIST();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.SP_GET_ALL_WHITELIST();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.BLACKLIST_REMOVE_BC();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.BW_LOG_REMOVE_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.URLS_REMOVE_BR();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = upgradeClass.USERS_GET_ALL();
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.2.0.5' WHERE SETTINGS_ID=1";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    // The clearing runs last in the transaction, so it also reaches any trigger,
                    // procedure or view that the statements above create or alter.
                    sqlStatement = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    sqlStatement = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    dbCommand.CommandText = sqlStatement;
                    dbCommand.ExecuteNonQuery();

                    // Unlike UpgradeTo_4_2_0_2, this method ends with a single commit, and nothing
                    // runs after it inside the try block.
                    dbTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                if (dbTransaction != null)
                    dbTransaction.Rollback();
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // The connection is closed whether the upgrade ran, failed or found another
                // version stored.
                if (dbCon != null)
                    dbCon.Close();
                dbCon = null;
                dbCommand = null;
                dbTransaction = null;
                dbObject = null;
                upgradeClass = null;
            }
        }

        #endregion
    }
}
