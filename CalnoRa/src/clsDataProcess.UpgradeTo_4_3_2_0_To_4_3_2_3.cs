using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Runtime.InteropServices;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
        public void UpgradeTo_4_3_2_0()
        {
            string mySqlString = "";
            string szPresentVersion = "";
            FbTransaction myTransaction = null;
            FbConnection myConn = null;
            FbCommand dbCmd = null;

            cwDB myDb;
            clsUpgrade_4_3_2_0 myUpgrade = null;

            try
            {                
                // cwDB only supplies the connection string; each upgrade method opens its own
                // connection, so no connection or transaction is shared between steps.
                myDb = new cwDB();
                myUpgrade = new clsUpgrade_4_3_2_0();
                szPresentVersion = GetCurrentVerion();
                myConn = new FbConnection(myDb.Get_ConnectionString());

                myConn.Open();

                if (szPresentVersion == "4.3.1.0")
                {
                    // Every statement up to the Commit runs on this transaction, and Firebird DDL
                    // is transactional. A failure in any of them therefore undoes all of them,
                    // including the version bump, and leaves the database at 4.3.1.0.
                    myTransaction = myConn.BeginTransaction();
                    // One command object is reused for every statement: only CommandText changes
                    // between calls, and the row counts returned by ExecuteNonQuery are ignored.
                    dbCmd = new FbCommand();
                    dbCmd.Connection = myConn;
                    dbCmd.Transaction = myTransaction;

                    #region PATCH_HISTORY_TABLE Updates...
                    // Each script string comes from clsUpgrade_4_3_2_0 and runs in the order
                    // written, so reordering these calls changes the order in which the database
                    // sees them.
                    mySqlString = myUpgrade.PATCH_HISTORY_TABLE_ADD_INSTALLED_DATE();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.PATCH_HISTORY_TABLE_ADD_CLIENT_UPDATE();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.PATCH_HISTORY_TABLE_DESC_CLIENT_UPDATE();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.PATCH_HISTORY_TABLE_ADD_CONSOLE_UPDATE();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.PATCH_HISTORY_TABLE_DESC_CONSOLE_UPDATE();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.PATCH_HISTORY_PUT();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.PATCH_HISTORY_GET_UPDATE();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.PATCH_HISTORY_GET_CON_UPDATE();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region OPERATOR_TABLE Updates...
                    mySqlString = myUpgrade.OPERATOR_PUT();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region INTERNET_ACTIVE_TABLE Updates...
                    mySqlString = myUpgrade.INTERNET_ACTIVE_GET_SCH_BC();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region COMPUTER_PATCH_TABLE Creation...
                    mySqlString = myUpgrade.COMPUTER_PATCH_TABLE();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.COMPUTER_PATCH_TABLE_ID_GEN();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.BI_COMPUTER_PATCH_TABLE_PID();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.COMPUTER_PATCH_TABLE_ADD_FOREIGN_KEY_COMPUTER_ID();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.COMPUTER_PATCH_TABLE_DESC_SENT_COUNT();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.COMPUTER_PATCH_PUT_DETAILS();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.COMPUTER_PATCH_GET_COUNT();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region CLEAR_SOLUTION_SETTINGS...
                    // Firebird raises an error for DROP TRIGGER on a trigger that does not exist.
                    // That error lands in the catch and rolls back every earlier statement of this
                    // transaction. The drop must come before the recreate script so the trigger
                    // name is free.
                    mySqlString = "DROP TRIGGER CLEAR_SOLUTION_SETTINGS";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.CLEAR_SOLUTION_SETTINGS();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region GROUP_PUT_SETTINGS...
                    // Same drop-then-recreate pattern as above; if this trigger is missing,
                    // everything from the patch-history scripts onward is rolled back.
                    mySqlString = "DROP TRIGGER GROUP_PUT_SETTINGS";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.GROUP_PUT_SETTINGS();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region SETTINGS_TABLE...
                    // The version is written inside the transaction, so the bump is committed only
                    // if every schema script above and the three source-clearing statements below
                    // also succeed.
                    mySqlString = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.3.2.0' WHERE SETTINGS_ID=1";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region FIREBIRD_RDB_OPTIMIZATION
                    // Clears the stored source text of non-system triggers, where a system flag of
                    // null or 0 marks a user object; Firebird runs them from their compiled BLR,
                    // which stays. The next two statements do the same for stored procedures and
                    // for relations that carry view BLR, that is, views.
                    mySqlString = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    // Commits the schema changes and the version bump together; myTransaction is
                    // then nulled so the catch will not try to roll back a finished transaction.
                    myTransaction.Commit();
                    myTransaction = null;


                    #region PATCH_HISTORY_TABLE Reset...
                    mySqlString = "DELETE FROM PATCH_HISTORY_TABLE;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region UNMANAGED_TABLE...
                    // There is no WHERE clause, so the four flag columns are set to 0 on every row
                    // of UNMANAGED_TABLE.
                    mySqlString = "UPDATE UNMANAGED_TABLE SET EAP=0,EBC=0,EBR=0,EPM=0;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion
                }
            }
            catch (Exception Ex)
            {
                // Only a transaction that was started and not yet committed is rolled back. When the version does not
                // match, no transaction is ever begun.
                if (myTransaction != null)
                    myTransaction.Rollback();
                // The log entry is the exception's HRESULT from Marshal.GetHRForException, a
                // colon, the message, a CRLF and the stack trace. The exception is not rethrown,
                // so the caller cannot tell from the return whether the step ran, failed or was
                // skipped.
                clsLogToFile.WriteFile(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Runs on every path, including the version-mismatch path where no statement was
                // executed.
                myConn.Close();
                myConn = null;
                dbCmd = null;
                myTransaction = null;
                myDb = null;
                myUpgrade = null;
            }
        }
        public void UpgradeTo_4_3_2_1()
        {
            string mySqlString = "";
            string szPresentVersion = "";
            FbTransaction myTransaction = null;
            FbConnection myConn = null;
            FbCommand dbCmd = null;
            cwDB myDb;
            clsUpgrade_4_3_2_1 myUpgrade = null;

            try
            {
                myUpgrade = new clsUpgrade_4_3_2_1();

                myDb = new cwDB();
                szPresentVersion = GetCurrentVerion();
                myConn = new FbConnection(myDb.Get_ConnectionString());

                myConn.Open();

                if (szPresentVersion == "4.3.2.0")
                {
                    myTransaction = myConn.BeginTransaction();
                    dbCmd = new FbCommand();
                    dbCmd.Connection = myConn;
                    dbCmd.Transaction = myTransaction;

                    #region TIMER_SET_BC Updates...
                    // The four routine scripts in this group and the next three regions run before
                    // the GROUP_SETTINGS_TABLE and BYPASS_COMMON_TABLE scripts, all within the
                    // same transaction.
                    mySqlString = myUpgrade.TIMER_SET_BC();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region QUOTA_SET_ALL_BC Updates...
                    mySqlString = myUpgrade.QUOTA_SET_ALL_BC();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region QUOTA_SET_ENABLE_BC Updates...
                    mySqlString = myUpgrade.QUOTA_SET_ENABLE_BC();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region QUOTA_SET_ADVANCED_BC Updates...
                    mySqlString = myUpgrade.QUOTA_SET_ADVANCED_BC();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region GROUP_SETTINGS_TABLE Updates...
                    // These two scripts come from the upgrade object; the
                    // ENABLE_BYPASS_COMMON_APPS column they name is the one set to 1 for every
                    // group after the commit.
                    mySqlString = myUpgrade.GROUP_SETTINGS_TABLE_ADD_ENABLE_BYPASS_COMMON_APPS();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.GROUP_SETTINGS_TABLE_DESC_ENABLE_BYPASS_COMMON_APPS();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region BYPASS_COMMON_TABLE Creation...
                    // BYPASS_COMMON_TABLE is the table that receives three rows after the commit;
                    // its scripts and the routines after it run in this order inside the
                    // transaction.
                    mySqlString = myUpgrade.BYPASS_COMMON_TABLE();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.BYPASS_COMMON_TABLE_ID_GEN();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.BI_BYPASS_COMMON_TABLE_BID();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                        
                    mySqlString = myUpgrade.BYPASS_GET_ENABLE_COMMON_BC();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.BYPASS_SET_ENABLE_COMMON_BC();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.GROUP_BYPASS_GET_EXE_NAMES_BC();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.BYPASS_GET_EXE_NAME_EXIST_BC();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region CLEAR_SOLUTION_SETTINGS...
                    // A missing trigger makes this drop throw. That rolls back the whole
                    // transaction, including the GROUP_SETTINGS_TABLE and BYPASS_COMMON_TABLE
                    // changes above.
                    mySqlString = "DROP TRIGGER CLEAR_SOLUTION_SETTINGS";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.CLEAR_SOLUTION_SETTINGS();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region GROUP_PUT_SETTINGS...
                    mySqlString = "DROP TRIGGER GROUP_PUT_SETTINGS";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = myUpgrade.GROUP_PUT_SETTINGS();
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region SETTINGS_TABLE...
                    mySqlString = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.3.2.1' WHERE SETTINGS_ID=1";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region FIREBIRD_RDB_OPTIMIZATION
                    // The source-clearing statements repeat in every step. Recreating triggers and
                    // routines above makes Firebird store their source text again, so clearing it
                    // only once would not cover them.
                    mySqlString = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    // After this commit, the added columns and the new table are committed, and
                    // the statements below run against them.
                    myTransaction.Commit();
                    myTransaction = null;

                    #region CATEGORY_TABLE Insert & Update...
                    // Each call passes a code string and a display name. If one throws, the catch
                    // sees myTransaction as null, so the committed upgrade stays and the remaining
                    // calls and statements are skipped.
                    this.Add_Category_Table("109", "Illegal");
                    this.Add_Category_Table("110", "Recreation");
                    this.Add_Category_Table("111", "Bookmarks");
                    #endregion

                    #region COMPUTER_PATCH_TABLE Reset...
                    mySqlString = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region GROUP_SETTINGS_TABLE Update...
                    // Turns ENABLE_BYPASS_COMMON_APPS on for every group row, because there is no
                    // WHERE clause.
                    mySqlString = "UPDATE GROUP_SETTINGS_TABLE SET ENABLE_BYPASS_COMMON_APPS=1;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    // Each insert supplies only EXE_NAME and EXE_DESC and gives no id value; the
                    // two rows that follow use the same column list.
                    mySqlString = "INSERT INTO BYPASS_COMMON_TABLE(EXE_NAME,EXE_DESC) VALUES ('Outlook.exe','Microsoft Outlook');";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = "INSERT INTO BYPASS_COMMON_TABLE(EXE_NAME,EXE_DESC) VALUES ('Outlook.exe.mui','Microsoft Outlook');";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = "INSERT INTO BYPASS_COMMON_TABLE(EXE_NAME,EXE_DESC) VALUES ('IntegratedOffice.exe','Microsoft Office Click-to-Run');";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion
                }
            }
            catch (Exception Ex)
            {
                if (myTransaction != null)
                    myTransaction.Rollback();
                clsLogToFile.WriteFile(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                myConn.Close();
                myConn = null;
                dbCmd = null;
                myTransaction = null;
                myDb = null;
                myUpgrade = null;
            }
        }
        public void UpgradeTo_4_3_2_2()
        {
            string mySqlString = "";
            string szPresentVersion = "";
            FbTransaction myTransaction = null;
            FbConnection myConn = null;
            FbCommand dbCmd = null;
            cwDB myDb;            

            try
            {                
                myDb = new cwDB();
                szPresentVersion = GetCurrentVerion();
                myConn = new FbConnection(myDb.Get_ConnectionString());

                myConn.Open();

                if (szPresentVersion == "4.3.2.1")
                {
                    myTransaction = myConn.BeginTransaction();
                    dbCmd = new FbCommand();
                    dbCmd.Connection = myConn;
                    dbCmd.Transaction = myTransaction;

                    #region SETTINGS_TABLE...
                    // With no schema changes, the bump, plus the source clearing, is all this
                    // transaction protects; a failure in the clearing leaves the version at
                    // 4.3.2.1.
                    mySqlString = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.3.2.2' WHERE SETTINGS_ID=1";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region FIREBIRD_RDB_OPTIMIZATION
                    mySqlString = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    myTransaction.Commit();
                    myTransaction = null;

                    #region CATEGORY_TABLE Insert & Update...
                    // Codes continue from 111, the last code UpgradeTo_4_3_2_1 added. The calls
                    // run in order after the commit, so one that throws skips the rest and the
                    // COMPUTER_PATCH_TABLE reset below.
                    this.Add_Category_Table("112", "Money spam");
                    this.Add_Category_Table("113", "Directories");
                    this.Add_Category_Table("114", "Site/Graphic design");
                    this.Add_Category_Table("115", "Weather");
                    this.Add_Category_Table("116", "Knowledge");
                    this.Add_Category_Table("117", "KidsEntertainment");
                    this.Add_Category_Table("118", "Nature");
                    this.Add_Category_Table("119", "Diet");
                    this.Add_Category_Table("120", "Anorexy");
                    this.Add_Category_Table("121", "SelfHelp");
                    this.Add_Category_Table("122", "Relationships");
                    this.Add_Category_Table("123", "Paranormal");
                    this.Add_Category_Table("124", "Images CDN");
                    this.Add_Category_Table("125", "Images CDN Unknown");
                    #endregion

                    #region COMPUTER_PATCH_TABLE Reset...
                    // Same reset as in the previous step, run after the category inserts.
                    mySqlString = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion
                }
            }
            catch (Exception Ex)
            {
                // myTransaction is null once the commit has run, so only failures before the
                // commit roll anything back.
                if (myTransaction != null)
                    myTransaction.Rollback();
                clsLogToFile.WriteFile(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                myConn.Close();
                myConn = null;
                dbCmd = null;
                myTransaction = null;
                myDb = null;
            }
        }
        public void UpgradeTo_4_3_2_3()
        {
            string mySqlString = "";
            string szPresentVersion = "";
            FbTransaction myTransaction = null;
            FbConnection myConn = null;
            FbCommand dbCmd = null;
            cwDB myDb;

            try
            {
                myDb = new cwDB();
                szPresentVersion = GetCurrentVerion();
                myConn = new FbConnection(myDb.Get_ConnectionString());

                myConn.Open();

                // => No Changes To Version 4.3.2.3
                if (szPresentVersion == "4.3.2.2")
                {
                    // Only the bump and the three source-clearing statements run on this
                    // transaction; the reset below runs after the commit.
                    myTransaction = myConn.BeginTransaction();
                    dbCmd = new FbCommand();
                    dbCmd.Connection = myConn;
                    dbCmd.Transaction = myTransaction;

                    #region SETTINGS_TABLE...
                    // Writes the version string that ends this chain of four methods.
                    mySqlString = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.3.2.3' WHERE SETTINGS_ID=1";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    #region FIREBIRD_RDB_OPTIMIZATION
                    mySqlString = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();

                    mySqlString = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion

                    myTransaction.Commit();
                    myTransaction = null;

                    #region COMPUTER_PATCH_TABLE Reset...
                    mySqlString = "DELETE FROM COMPUTER_PATCH_TABLE;";
                    dbCmd.CommandText = mySqlString;
                    dbCmd.ExecuteNonQuery();
                    #endregion
                }
            }
            catch (Exception Ex)
            {
                if (myTransaction != null)
                    myTransaction.Rollback();
                clsLogToFile.WriteFile(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // The connection is closed whether the version matched, the steps succeeded or an
                // exception was logged.
                myConn.Close();
                myConn = null;
                dbCmd = null;
                myTransaction = null;
                myDb = null;
            }
        }
    }
}
