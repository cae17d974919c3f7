using System;
using FirebirdSql.Data.FirebirdClient;
using System.Runtime.InteropServices;
using System.Data.Odbc;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net.Sockets;
using System.Security.Cryptography;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
        public void UpgradeTo_4_1_0_4()
        {
            string cQuery = "";
            string strVerion = "";

            FbTransaction MyTrans = null;
            FbConnection conn = null;
            FbCommand MyCommand = null;
            cwDB Basedb;

            try
            {
                Basedb = new cwDB();
                strVerion = GetCurrentVerion();

                conn = new FbConnection(Basedb.Get_ConnectionString());
                conn.Open();

                if (strVerion == "4.1.0.3")
                {
                    // The command is bound to this transaction, so every statement it runs is
                    // committed or rolled back together.
                    MyTrans = conn.BeginTransaction();
                    MyCommand = new FbCommand();
                    MyCommand.Connection = conn;
                    MyCommand.Transaction = MyTrans;

                    // If no row has SETTINGS_ID 1, the UPDATE changes zero rows without raising an
                    // error, the commit still happens, and the version never advances.
                    cQuery = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.1.0.4' WHERE SETTINGS_ID=1";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();
                    
                    MyTrans.Commit();

                }

            }
            catch (Exception e)
            {
                // MyTrans is non-null only after BeginTransaction has run, so a failure while
                // opening the connection or reading the version skips the rollback. The exception
                // is not rethrown, so the caller cannot tell success from failure except by
                // reading the version row.
                if (MyTrans != null)
                    MyTrans.Rollback();
                // The log entry starts with the HRESULT mapped from the exception, followed by the
                // message and the stack trace.
                clsLogToFile.WriteFile(Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // conn is still null if building the connection string or the FbConnection object
                // threw.
                if (conn != null)
                    conn.Close();
                conn = null;
                MyCommand = null;
                MyTrans = null;
                Basedb = null;
            }
        }
 
        public void UpgradeTo_4_1_0_5()
        {
            string cQuery = "";
            string strVerion = "";

            FbTransaction MyTrans = null;
            FbConnection conn = null;
            FbCommand MyCommand = null;
            cwDB Basedb;
            clsUpgrade_4_1_0_5 clsUpgrade;

            try
            {
                Basedb = new cwDB();
                // The helper is created before the version check, so it is built even when the
                // step is skipped.
                clsUpgrade = new clsUpgrade_4_1_0_5();
                strVerion = GetCurrentVerion();

                conn = new FbConnection(Basedb.Get_ConnectionString());
                conn.Open();

                if (strVerion == "4.1.0.4")
                {
                    MyTrans = conn.BeginTransaction();
                    MyCommand = new FbCommand();
                    MyCommand.Connection = conn;
                    MyCommand.Transaction = MyTrans;


                    // Every statement reuses the same command and runs inside MyTrans. The first
                    // statement that throws jumps to the catch block, which undoes every statement
                    // already run in this list.
                    cQuery = clsUpgrade.USERS_GET_ALL();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.COMPUTER_GET_ONLY();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.COMPUTERS_GET_GROUP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();


                    // The table statement runs before the three DEVICE_LOG_TABLE statements that
                    // follow it; keep that order when adding statements for this table.
                    cQuery = clsUpgrade.CREATE_TABLE_DEVICE_LOG_TABLE();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICE_LOG_TABLE_DEVICE_SNO_GEN();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.BI_DEVICE_LOG_TABLE_DEVICE_SNO();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICE_LOG_TABLE_CONSTRAINT_FK_DEVICE_LOG_TABLE();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    // Statements run in exactly the order listed here. A statement that refers to
                    // an object created further down the list would fail and roll back the whole
                    // step.
                    cQuery = clsUpgrade.DEVICES_ACCESSED_ALL_PCMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_ACCESSED_ALL_USER_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_ALLOWED_PCMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_ALLOWED_USERMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_BLOCKED_PCMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_BLOCKED_USERMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_ALLOW_BLOCK_PCMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_ALLOW_BLOCK_USERMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.TOPTEN_ACTIVE_COMPUTERS_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICE_LOG_GET_DATE_RANGE();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.PCUSER_GET_ID_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.PCUSER_GET_OPERATOR_GROUP_ID_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.PCUSER_GROUP_GET_ID_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICE_LOG_PUT_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.IND_DEVICE_APR_ID();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICE_LOG_REMOVE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.OPERATOR_REMOVE_GROUP_ALL();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.OPERATOR_PUT();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICE_BLOCK_GET_BLOCK_MSG_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICE_PUT_LIST_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.OPERATOR_SET_AP_DEFAULT();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();


                    cQuery = clsUpgrade.GROUP_SETTINGS_TABLE_ENABLE_DEVICE_REPORT();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.GROUP_GET_ENABLE_DEVICE_REPORT();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.GROUP_SET_ENABLE_DEVICE_REPORT();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();


                    // In Firebird, DROP TRIGGER throws if GROUP_PUT_SETTINGS does not exist, which
                    // rolls back the whole step. The drop runs before the helper text of the same
                    // name.
                    cQuery = "DROP TRIGGER GROUP_PUT_SETTINGS";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.GROUP_PUT_SETTINGS();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.GROUP_TABLE_SET_SETTINGS();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.COMPUTER_SET_CONNECT();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();


                    // CLEAR_SOLUTION_SETTINGS follows the same drop-then-helper pattern, so it
                    // also rolls back the step if the trigger is missing.
                    cQuery = "DROP TRIGGER CLEAR_SOLUTION_SETTINGS";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.CLEAR_SOLUTION_SETTINGS();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                                                          
                    cQuery = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.1.0.5' WHERE SETTINGS_ID=1";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    // These three updates on Firebird system tables set the stored source text to
                    // NULL, only for user objects (RDB$SYSTEM_FLAG null or 0). They cover
                    // triggers, stored procedures and, through the RDB$VIEW_BLR test, only those
                    // relations that are views. The compiled BLR is kept, so the objects still
                    // run, but their SQL definitions can no longer be read back from the metadata.
                    // Because these updates come after the object statements, the objects created
                    // above are included.
                    cQuery = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    // All schema changes, the new version and the cleared source text become
                    // durable together here.
                    MyTrans.Commit();

                    cQuery = "UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_REPORT=1;";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // A failure before the commit rolls back every statement, including the version
                // update.
                if (MyTrans != null)
                    MyTrans.Rollback();
                clsLogToFile.WriteFile(Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Runs on every path, including the skipped-version path where only the connection
                // was opened.
                if (conn != null)
                    conn.Close();
                conn = null;
                MyCommand = null;
                MyTrans = null;
                clsUpgrade = null;
                Basedb = null;
            }
        }

        public void UpgradeTo_4_1_0_6()
        {
            string cQuery = "";
            string strVerion = "";

            FbTransaction MyTrans = null;
            FbConnection conn = null;
            FbCommand MyCommand = null;
            cwDB Basedb;
            clsUpgrade_4_1_0_6 clsUpgrade;

            try
            {
                Basedb = new cwDB();
                clsUpgrade = new clsUpgrade_4_1_0_6();
                strVerion = GetCurrentVerion();

                conn = new FbConnection(Basedb.Get_ConnectionString());
                conn.Open();

                if (strVerion == "4.1.0.5")
                {
                    MyTrans = conn.BeginTransaction();
                    MyCommand = new FbCommand();
                    MyCommand.Connection = conn;
                    MyCommand.Transaction = MyTrans;

                    // The CREATE and ALTER statements come first, ahead of the statements named
                    // after POWER_POLICY_TABLE and the procedures named for power policy that
                    // follow.
                    cQuery = clsUpgrade.CREATE_TABLE_POWER_POLICY_TABLE();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.ALTER_TABLE_GROUP_SHUTDOWN_DETAILS();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.POWER_POLICY_TAB_POWER_ID_GEN1();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.BI_POWER_POLICY_TABLE_POWER_ID();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.POWER_POLICY_TABLE_CONSTRAINT_FK_POWER_POLICY_TABLE();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.OPERATOR_SET_PM_DEFAULT();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.POWER_POLICY_GET_TABLE();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.POWER_POLICY_SET_TABLE();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.GROUP_SET_POWER_POLICY_PM();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.GROUP_GET_POWER_POLICY_PM();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICE_PUT_LIST_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.OPERATOR_PUT();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.POWER_POLICY_PUT_GROUP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.POWER_POLICY_REMOVE_GROUP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = "DROP TRIGGER CLEAR_SOLUTION_SETTINGS";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.CLEAR_SOLUTION_SETTINGS();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = "DROP TRIGGER GROUP_PUT_SETTINGS";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.GROUP_PUT_SETTINGS();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_ACCESSED_ALL_PCMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_ACCESSED_ALL_USER_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_ALLOWED_PCMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_ALLOWED_USERMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_BLOCKED_PCMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICES_BLOCKED_USERMODE_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = clsUpgrade.DEVICE_GET_COMPUTER_ID_AP();
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();


                    cQuery = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.1.0.6' WHERE SETTINGS_ID=1";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    // These updates run again after the objects created or redefined in this step,
                    // so that those objects also lose their stored source text.
                    cQuery = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    cQuery = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    MyTrans.Commit();
                    // Clearing MyTrans after the commit stops the catch block from calling
                    // Rollback on a transaction that has already committed if one of the later
                    // statements fails.
                    MyTrans = null;

                    cQuery = "UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_POWER_POLICY=0;";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    // Adds one POWER_POLICY_TABLE row for each GROUP_TABLE row with GROUP_TYPE 0,
                    // supplying only GROUP_ID. With three such groups, three rows are inserted. A
                    // second run would insert another set, which the version check prevents.
                    cQuery = "INSERT INTO POWER_POLICY_TABLE(GROUP_ID) SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_TYPE=0;";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();

                    // Sets ENABLE_ALLOWED_LIST to 1 on every group settings row; there is no
                    // filter.
                    cQuery = "UPDATE GROUP_SETTINGS_TABLE SET ENABLE_ALLOWED_LIST=1;";
                    MyCommand.CommandText = cQuery;
                    MyCommand.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // Before the commit MyTrans is set, so every statement rolls back. After the
                // commit it is null, so a failure in the seeding statements is only logged and any
                // rows already changed stay changed.
                if (MyTrans != null)
                    MyTrans.Rollback();
                clsLogToFile.WriteFile(Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Closes the connection opened at the start, whether the step ran, was skipped or
                // failed.
                if (conn != null)
                    conn.Close();
                conn = null;
                MyCommand = null;
                MyTrans = null;
                clsUpgrade = null;
                Basedb = null;
            }
        }
    }

}
