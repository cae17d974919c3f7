using FirebirdSql.Data.FirebirdClient;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using System.Security.Principal;
using System.ServiceProcess;
using System.Runtime.InteropServices;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
        public void UpgradeTo_4_2_0_6()
        {
            string sSQL = "";
            string sPresentver = "";
            FbTransaction _Trans = null;
            FbConnection cn = null;
            FbCommand cmd = null;
            cwDB _cwDB;
            clsUpgrade_4_2_0_6 objUpgrade;
            try
            {
                _cwDB = new cwDB();
                objUpgrade = new clsUpgrade_4_2_0_6();
                // The version is read before the connection below is opened. An exception here
                // leaves cn null, which the finally block allows for.
                sPresentver = GetCurrentVerion();
                cn = new FbConnection(_cwDB.Get_ConnectionString());
                cn.Open();
                if (sPresentver == "4.2.0.5")
                {
                    // Every statement up to the commit shares this transaction, so they are stored
                    // together or not at all.
                    _Trans = cn.BeginTransaction();
                    cmd = new FbCommand();
                    cmd.Connection = cn;
                    cmd.Transaction = _Trans;

                    // Each clsUpgrade_4_2_0_6 method supplies the text of one statement, and the
                    // same command is reused by swapping CommandText. The statements run strictly
                    // in this order. If one throws, the rest are skipped and the catch rolls back
                    // everything done so far.
                    sSQL = objUpgrade.COPY_SET_SETTING_AP();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.COPY_SET_SETTING_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.COPY_SET_SETTING_PM();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.OPERATOR_SET_BR_DEFAULT();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.OPERATOR_PUT();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.COMPUTER_GET_CONNECTED();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.BROWSING_WEEKLY_GET_USER_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.HOURLY_BROWSING_GET_SUM_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.HOURLY_BROWSING_GET_USERDATA_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.GET_BROWSING_HOUR_USER();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.GET_BROWSING_USER();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.SITES_VISITED_GET_PCMODE_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.SITES_VISITED_GET_USERMODE_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DOMAIN_VISITED_GET_PCMODE_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DOMAIN_VISTED_GET_USERMODE_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.SPECIFIC_URLS_GET_PC_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.SPECIFIC_URLS_GET_USER_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DOMAIN_SUMMARY_GET_PC_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DOMAIN_SUMMARY_GET_USER_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.BANDWIDTH_GET_PC_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.BANDWIDTH_GET_USER_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.BANDWIDTH_SUM_GET_PC_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.BANDWIDTH_SUM_GET_USER_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DOWNLOAD_FILTER_ADD_CATEGORY_BC();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.FILE_EXT_GET_BC();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DEVICES_ACCESSED_ALL_PCMODE_AP();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DEVICES_ACCESSED_ALL_USER_AP();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DEVICES_ALLOWED_PCMODE_AP();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DEVICES_ALLOWED_USERMODE_AP();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DEVICES_BLOCKED_PCMODE_AP();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DEVICES_BLOCKED_USERMODE_AP();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DEVICES_ALLOW_BLOCK_PCMODE_AP();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.DEVICES_ALLOW_BLOCK_USERMODE_AP();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.REGISTRATION_GET_DETAILS();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.SETTINGS_TABLE_CLIENT_PATCH_PATH();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.SETTINGS_TABLE_CLIENT_PATCH_PATH_DESC();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    // The patch history table, its generator and its before-insert trigger are
                    // created in consecutive steps. A statement that refers to one of these
                    // objects has to run after the step that creates it.
                    sSQL = objUpgrade.PATCH_HISTORY_TABLE();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();
                    

                    sSQL = objUpgrade.PATCH_HISTORY_TABLE_ID_GEN();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.BI_PATCH_HISTORY_TABLE_ID();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.PATCH_HISTORY_TABLE_UPGRADE_TYPE_DESC();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.PATCH_HISTORY_PUT();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.SETTINGS_SET_CLIENT_INFO();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.SETTINGS_GET_CLIENT_INFO();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.GET_COMPUTERS_USER();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    sSQL = objUpgrade.UPLOAD_GET_COMPUTERS_USER_BR();
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    // The version stamp sits inside the transaction, so it is stored only if every
                    // earlier statement succeeded. If the row with SETTINGS_ID 1 is missing, the
                    // update changes zero rows without error, and the next call runs the whole
                    // batch again.
                    sSQL = "UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.2.0.6' WHERE SETTINGS_ID=1";
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    // This writes to the Firebird system table for triggers. Non-system triggers
                    // are those whose RDB$SYSTEM_FLAG is null or 0. It blanks their readable
                    // source, while the compiled BLR is left alone, so the triggers keep running.
                    sSQL = "UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    // The same is done for non-system stored procedures. Their compiled form
                    // remains, and only the readable source text is cleared.
                    sSQL = "UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    // Views are matched only when they have a compiled RDB$VIEW_BLR, so relations
                    // that are plain tables are left untouched.
                    sSQL = "UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    // _Trans is set to null right after the commit so that a later failure does
                    // not make the catch call Rollback on a committed transaction. Detaching the
                    // command lets the next statement run outside it.
                    _Trans.Commit();
                    _Trans = null;
                    cmd.Transaction = null;
                    sSQL = "UPDATE PROFILE_DETAILS_TABLE  SET SORT_BY=1,ORDER_TYPE=1 WHERE PROFILE_ID=1;";
                    cmd.CommandText = sSQL;
                    cmd.ExecuteNonQuery();

                    // This is called without cn or cmd, after the commit. Any exception it throws
                    // reaches the same catch, so only logging happens, and the version stays at
                    // 4.2.0.6.
                    objUpgrade.DOWNLOADFILTER_MODIFICATION(); 
                    
                }
            }
            catch (Exception ex)
            {
                // _Trans is non-null only after the version check passed and the transaction was
                // started, until it is committed.
                if (_Trans != null)
                    _Trans.Rollback();
                // Each log entry has the HRESULT of the exception, a colon, the message, a line
                // break and the stack trace. It is written as an error-type entry.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // cn is still null if cwDB creation, GetCurrentVerion or the connection
                // constructor threw before the assignment. The check skips Close in that case.
                if (cn != null)
                    cn.Close();
                cn = null;
                cmd = null;
                _Trans = null;
                _cwDB = null;
                objUpgrade = null;
            }


        }
    }
}
