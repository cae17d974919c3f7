/*
 * Upgrades a Firebird database in place, one version step at a time, then restarts a Windows
 * service and records the upgrade. Update reads the version stored in
 * SETTINGS_TABLE.PRESENTVERSION, compares it with the program's version, and calls the MajorVer
 * method for the stored version's family. Each MajorVer method runs its steps in order and then
 * calls the next family's method, so one call carries the database through to the newest step.
 * Each UpgradeTo step shown here rereads the stored version and acts only when it equals the
 * step's own predecessor. In one transaction it runs that step's scripts and writes the new
 * version. Errors are logged rather than thrown, so a failed step leaves the version unchanged and
 * every later step finds no match.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using CalnoRa.Upgrade;

namespace CalnoRa
{
    public partial class clsDataProcess
    {
        /// <summary>
        /// Returns the version string stored in the single settings row, or an empty string when
        /// the query fails. Callers compare the result exactly against fixed version strings, so an
        /// empty result matches no upgrade step.
        /// </summary>
        public string GetCurrentVerion()
        {
            string strVer="";
            string strQry = "";
            cwDB objDB = null;
            try
            {
                objDB = new cwDB();
                strQry = "SELECT PRESENTVERSION FROM SETTINGS_TABLE WHERE SETTINGS_ID=1";
                // Convert.ToString turns a null or DBNull scalar into an empty string, so a
                // missing row or NULL column gives "" instead of an exception.
                strVer = Convert.ToString(objDB.ExecuteScalarQuery(strQry));
            }
                catch (Exception ex)
            {
                // The log line joins the exception's HRESULT, its message and its stack trace.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objDB = null;
            }
            return strVer;
        }

        /// <summary>
        /// get database path
        /// </summary>
        public void getOldDBpath()
        {
            // Changes the path only when the file in Config.g_fiOldDBFile does not exist. An
            // existing file keeps its path, and Update checks the result again afterwards.
            try
            {
                if (!Config.g_fiOldDBFile.Exists)
                {
                    // The fixed file name is joined to the configured folder with a backslash. The
                    // FileInfo is rebuilt so that its Exists reflects the new path.
                    Config.g_stroldDB = Config.g_stroldDBPath +"\\"+ "CWNPFB.CWD";
                    Config.g_fiOldDBFile = new FileInfo(Config.g_stroldDB);
                    
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// Update patch history
        /// </summary>
        public void InsertUpgradeDetails(string strUpgradeType, string strPreviousVersion, string strNewVersion, string strClientUpdate, string strConsoleUpdate)
        {
            // Calls PATCH_HISTORY_PUT with the five values, each trimmed. A null argument throws
            // on Trim before the procedure runs; the error is logged and no history row is
            // written.
            cwDB objResource = null;
            obviTor objParam = null;
            try
            {
                objResource = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@UPGRADE_TYPE", strUpgradeType.Trim());
                objParam.InsertParam("@PREVIOUS_VERSION", strPreviousVersion.Trim());
                objParam.InsertParam("@NEW_VERSION", strNewVersion.Trim());
                objParam.InsertParam("@CLIENT_UPDATE", strClientUpdate.Trim());
                objParam.InsertParam("@CONSOLE_UPDATE", strConsoleUpdate.Trim());
                objResource.ExecuteStoredProcedure("PATCH_HISTORY_PUT", objParam);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objResource = null;
                objParam = null;
            }
        }


        /// <summary>
        /// open and get updated database
        /// </summary>
        /// <returns>success -true else false</returns>
        public bool Update(int intUpgradeMode)
        {
            // Returns true only when the stored version differed from the program's, the upgrade
            // reached at least the program's version, and everything after that, including the
            // service restart, finished without an exception. Returns false when the versions are
            // equal, when no database is found, or on any error. intUpgradeMode 1 adds message
            // boxes for a user; other values only log.
            bool flag = false;
            bool status = false;
            int iret = 0;          
            string strCurrentDBVersion = "";
            string strUpgradeVersion = "";
            string strUpdateClient = "0";
            string strUpdateConsole = "0";
        
            try
            {
                // This runs first so that the existence check below sees the rebuilt path.
                // getCurrentDBDetails is tried only when that file is still missing, and its
                // failure ends the upgrade with false.
                getOldDBpath(); 
                if (!Config.g_fiOldDBFile.Exists)
                {
                    status = getCurrentDBDetails();
                    if(!status)
                    {
                        clsLogToFile.WriteFile("Old database not found.", clsLogToFile.LOGTYPE.LogInfo, true);
                        return false;
                    }
                }
                // Pumps pending window messages so a calling form keeps repainting during the
                // database calls.
                Application.DoEvents();
                // The starting version is kept here because the stored version changes as steps
                // run. It is used in the log line and in the patch history row.
                strCurrentDBVersion = GetCurrentVerion();
                strUpgradeVersion = getMyVersion();
                Application.DoEvents();
                // Any non-zero result enters the upgrade branch. Only a zero result from
                // CompareVersions is treated as versions that need no upgrade.
                iret = CompareVersions(GetCurrentVerion(), getMyVersion(), 4);
                if (iret != 0)
                {
                    clsLogToFile.WriteFile("Old database upgrade started for version " + strCurrentDBVersion, clsLogToFile.LOGTYPE.LogInfo, true);
                    // The stored version is read again for each test, and the first family that
                    // matches is the only one called. Example: a stored "4.0.0" contains "4.0.",
                    // so MajorVer_4_0_ runs, and its chain then carries on through every later
                    // family.
                    if (GetCurrentVerion().Contains("4.0."))
                    {
                        this.MajorVer_4_0_();
                    }
                    else if (GetCurrentVerion().Contains("4.1."))
                    {
                        this.MajorVer_4_1_();
                    }
                    else if (GetCurrentVerion().Contains("4.2."))
                    {
                        this.MajorVer_4_2_();
                    }
                    else if (GetCurrentVerion().Contains("4.3."))
                    {
                        this.MajorVer_4_3_();
                    }
                    else if (GetCurrentVerion().Contains("4.4."))
                    {
                        this.MajorVer_4_4_();
                    }
                    else if (GetCurrentVerion().Contains("5.0."))
                    {
                        this.MajorVer_5_0_();
                    }
                    else if (GetCurrentVerion().Contains("5.1"))
                    {
                        this.MajorVer_5_1_();
                    }
                    else if (GetCurrentVerion().Contains("5.2"))
                    {
                        this.MajorVer_5_2_();
                    }
         

                    // A failed step keeps the version it found and every later step then does
                    // nothing, so the upgrade failed when the database is still older than the program.
                    if (CompareVersions(GetCurrentVerion(), strUpgradeVersion, 4) < 0)
                        throw new Exception("Database upgrade stopped at version " + GetCurrentVerion() + ".");
                    // The service is handled only after the version check has passed, so a
                    // database that stopped short of the program's version leaves the service
                    // untouched.
                    clsLogToFile.WriteFile("Database upgraded successfully.", clsLogToFile.LOGTYPE.LogInfo, true);
                    ServiceController objService = new ServiceController();
                    // A service that is not running is left as it is. WaitForStatus throws when
                    // the 60-second timeout passes, and the outer catch then makes Update return
                    // false even though the database was already upgraded.
                    objService.ServiceName = "miraLix";    
                    if (objService.Status == ServiceControllerStatus.Running)
                    {
                        TimeSpan timeout = TimeSpan.FromSeconds(60);
                        objService.Stop();
                        objService.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                        Thread.Sleep(10);
                        objService.Start();
                        objService.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    }
                    // A history row is written only for upgrade type "2". strUpdateClient and
                    // strUpdateConsole are still "0" here, since nothing in this method changes
                    // them.
                    if (Config.g_strUpgradeType.Trim() == "2")//silent upgrade true
                    {
                        InsertUpgradeDetails(Config.g_strUpgradeType.Trim(), strCurrentDBVersion, strUpgradeVersion, strUpdateClient, strUpdateConsole);
                    }
                    if (intUpgradeMode == 1)//from UI
                    {
                        MessageBox.Show("Database upgraded successfully.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK,
                                  MessageBoxIcon.Information);
                    }
                    // flag is set only after the service and history steps, so an exception in
                    // either of them leaves the result false.
                    flag = true;
                    Application.DoEvents();
                }
                else
                {
                    // Reached when CompareVersions returns 0. Nothing is written to the database
                    // and the service is not touched.
                    flag = false;
                    if (intUpgradeMode == 1)//from UI
                    {
                        MessageBox.Show("Database found with the same version!.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    }
                    clsLogToFile.WriteFile("Database found with the same version!.", clsLogToFile.LOGTYPE.LogInfo, true);
                    Application.DoEvents();
                }
               
            }
            catch (Exception ex)
            {
                // Every failure ends here, including the exception thrown when the database is
                // older than the program. The method then returns the false it started with.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return flag;
        }

        #region Major Version wise upgrade
        /// <summary>
        /// Upgrade all 4.0.0. versions
        /// </summary>
        public void MajorVer_4_0_()
        {
            this.UpgradeTo_4_0_0_2();
            this.UpgradeTo_4_0_0_4();
            this.UpgradeTo_4_0_0_5();
            this.UpgradeTo_4_0_0_6();
            this.UpgradeTo_4_0_0_7();
            this.UpgradeTo_4_0_0_8();
            this.UpgradeTo_4_0_0_9();
            this.UpgradeTo_4_0_0_10();           
           
            // Chaining into the next family lets one call from Update carry a 4.0 database through
            // every later version.
            this.MajorVer_4_1_();//upgrade all 4.1.0. versions
            return;
        }

        /// <summary>
        /// Upgrade all 4.1.0. versions
        /// </summary>
        public void MajorVer_4_1_()
        {
            // These steps return nothing. A failure is seen only through the unchanged stored
            // version, which makes each later step skip.
            this.UpgradeTo_4_1_0_0();
            this.UpgradeTo_4_1_0_1();
            this.UpgradeTo_4_1_0_2();
            this.UpgradeTo_4_1_0_3();
            this.UpgradeTo_4_1_0_4();
            this.UpgradeTo_4_1_0_5();
            this.UpgradeTo_4_1_0_6();
            this.UpgradeTo_4_1_0_7();            
           
            this.MajorVer_4_2_();//upgrade all 4.2.0. versions
            return;
        }

        /// <summary>
        /// Upgrade all 4.2.0. versions
        /// </summary>
        public void MajorVer_4_2_()
        {
            this.UpgradeTo_4_2_0_0();
            this.UpgradeTo_4_2_0_1();
            this.UpgradeTo_4_2_0_2();
            this.UpgradeTo_4_2_0_3();
            this.UpgradeTo_4_2_0_4();
            this.UpgradeTo_4_2_0_5();
            this.UpgradeTo_4_2_0_6();
           
            this.MajorVer_4_3_();//upgrade all 4.3.0. versions
            return;
        }
        /// <summary>
        /// Holds the 4.3 steps. Like the other families, it ends by calling the next one.
        /// </summary>
        private void MajorVer_4_3_()
        {
            this.UpgradeTo_4_3_0_0();
            this.UpgradeTo_4_3_1_0();
            this.UpgradeTo_4_3_2_0();
            this.UpgradeTo_4_3_2_1();
            this.UpgradeTo_4_3_2_2();
            this.UpgradeTo_4_3_2_3();
            this.UpgradeTo_4_3_3_0();
            this.UpgradeTo_4_3_3_1();
            this.UpgradeTo_4_3_3_2();
            this.UpgradeTo_4_3_4_0();


            MajorVer_4_4_();//upgrade all 4.4.0. versions
            return;
        }
        /// <summary>
        /// This family's list also contains the step to 5.0.0.0. MajorVer_5_0_ therefore starts at
        /// the step to 5.0.1.0.
        /// </summary>
        private void MajorVer_4_4_() 
        {
            this.UpgradeTo_4_4_0_0();
            this.UpgradeTo_4_4_0_1();
            this.UpgradeTo_4_4_1_0();
            this.UpgradeTo_4_4_2_0();
            this.UpgradeTo_4_4_3_0();
            this.UpgradeTo_4_4_4_0();
            this.UpgradeTo_4_4_5_0();
            this.UpgradeTo_4_4_6_0();
            this.UpgradeTo_4_4_7_0();
            this.UpgradeTo_5_0_0_0();

            this.MajorVer_5_0_();//upgrade all 5.0.0. versions
            return;
        }
        private void MajorVer_5_0_()
        {
            this.UpgradeTo_5_0_1_0();
            this.UpgradeTo_5_0_2_0();
            this.UpgradeTo_5_0_3_0();
            this.UpgradeTo_5_0_4_0();
            this.UpgradeTo_5_0_5_0();
            this.UpgradeTo_5_0_6_0();
            this.UpgradeTo_5_0_7_0();
            if (this.UpgradeTo_5_1_0_0())
            {
                this.MajorVer_5_1_();//upgrade all 5.1.0. versions
            }
            else
            {
                clsLogToFile.WriteFile("Unable to upgrade database to '5.1.0.0'.", clsLogToFile.LOGTYPE.LogError, true);
            }
            return;
        }
        private void MajorVer_5_1_()
        {
            clsVerifyDBChanges objVerify = new clsVerifyDBChanges();
            if (this.UpgradeTo_5_1_1_0())
            {
                if (objVerify.CheckclsUpgrade_5_1_0_0(true) && objVerify.CheckclsUpgrade_5_1_1_0(true))//DB verification successful
                {
                    if (this.UpgradeTo_5_1_2_0())
                    {
                        if (objVerify.CheckclsUpgrade_5_1_2_0(true))//DB verification successful
                        {
                            if (this.UpgradeTo_5_1_3_0())
                            {
                                if (this.UpgradeTo_5_1_4_0())
                                {
                                    if (this.UpgradeTo_5_1_5_0())
                                    {
                                        clsLogToFile.WriteFile("DB upgrade successful for '5.1.5.0'.", clsLogToFile.LOGTYPE.LogWarning, true);
                                        this.MajorVer_5_2_();//upgrade all 5.2.0. versions
                                    }
                                }
                                else
                                {
                                    clsLogToFile.WriteFile("Unable to upgrade database to '5.1.4.0'.", clsLogToFile.LOGTYPE.LogError, true);
                                }
                            }
                            else
                            {
                                clsLogToFile.WriteFile("Unable to upgrade database to '5.1.3.0'.", clsLogToFile.LOGTYPE.LogError, true);
                            }
                        }
                        else
                        {
                            clsLogToFile.WriteFile("DB verification failed for '5.1.2.0'.", clsLogToFile.LOGTYPE.LogWarning, true);
                        }
                    }
                    else
                    {
                        clsLogToFile.WriteFile("Unable to upgrade database to '5.1.2.0'.", clsLogToFile.LOGTYPE.LogError, true);
                    }
                }
                else
                {
                    clsLogToFile.WriteFile("DB verification failed for '5.1.1.0'.", clsLogToFile.LOGTYPE.LogWarning, true);
                }
            }
            else
            {
                clsLogToFile.WriteFile("Unable to upgrade database to '5.1.1.0'.", clsLogToFile.LOGTYPE.LogError, true);
            }
        }
        private void MajorVer_5_2_()
        {
            // Each step runs only if the one before it returned true. After each of the first two
            // steps succeeds, the installation registry values move down one stage.
            if (this.UpgradeTo_5_2_0_0())
            {
                clsLogToFile.WriteFile("DB upgrade successful for '5.2.0.0'.", clsLogToFile.LOGTYPE.LogWarning, true);
                clearInstallationRegistryValues();
                if (this.UpgradeTo_5_2_1_0())
                {
                    clsLogToFile.WriteFile("DB upgrade successful for '5.2.1.0'.", clsLogToFile.LOGTYPE.LogWarning, true);
                    clearInstallationRegistryValues();
                    if (this.UpgradeTo_5_2_2_0())
                    {
                        clsLogToFile.WriteFile("DB upgrade successful for '5.2.2.0'.", clsLogToFile.LOGTYPE.LogWarning, true);
                        // The steps to the program's version, each after the one before succeeded.
                        bool blnDone = this.UpgradeTo_5_2_3_0() && this.UpgradeTo_5_2_4_0() && this.UpgradeTo_5_2_5_0()
                            && this.UpgradeTo_5_2_6_0() && this.UpgradeTo_5_3_0_0() && this.UpgradeTo_5_3_1_0()
                            && this.UpgradeTo_5_3_2_0() && this.UpgradeTo_5_3_3_0() && this.UpgradeTo_5_3_4_0()
                            && this.UpgradeTo_5_4_100_0() && this.UpgradeTo_5_4_200_0();
                    }
                    else
                    {
                        clsLogToFile.WriteFile("Unable to upgrade database to '5.2.2.0'.'.", clsLogToFile.LOGTYPE.LogWarning, true);
                    }
                }
                else
                {
                    clsLogToFile.WriteFile("Unable to upgrade database to '5.2.1.0'.'.", clsLogToFile.LOGTYPE.LogWarning, true);
                }
            }
            else
            {
                clsLogToFile.WriteFile("Unable to upgrade database to '5.2.0.0'.'.", clsLogToFile.LOGTYPE.LogWarning, true);
            }
        }
        /// <summary>
        /// Moves each value under the HKLM CMOD key one stage down: "C1" becomes "B1", "B1" becomes
        /// "A1", and "A1" becomes an empty string. Values holding anything else are left unchanged.
        /// </summary>
        private void clearInstallationRegistryValues() 
        {
            try
            {
                string Val = "";
                // The key is opened for writing. A missing key returns null and nothing is
                // changed, while missing access rights throw and are logged in the catch below.
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\CMOD", true))
                {
                    if (key != null)
                    {
                        // GetValueNames returns an array, and only values are rewritten, never
                        // names. Changing values during the loop therefore does not disturb the
                        // list of names.
                        foreach (string skey in key.GetValueNames())
                        {
                            // Every value is compared as text through ToString, so values of other
                            // registry types are compared in their string form.
                            Val = key.GetValue(skey).ToString();
                            switch (Val)
                            {
                                case "A1":
                                    key.SetValue(skey, "");
                                    break;
                                case "B1":
                                    key.SetValue(skey, "A1");
                                    break;
                                case "C1":
                                    key.SetValue(skey, "B1");
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the upgrade step that called this still counts as
                // successful.
                clsLogToFile.WriteFile("Installation registry clearing failed:" + ex.Message, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        #endregion

        #region Upgrade all major and minor version changes upto '5.1.0.0'

        public void UpgradeTo_4_0_0_2()
        {
            string strQry = "";
            string currentVersion = "";
            FbTransaction objTxn = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objDB = null;
            clsUpgrade_4_0_0_2 update = null;
            try
            {
                objDB = new cwDB();
                update = new clsUpgrade_4_0_0_2();
                currentVersion = GetCurrentVerion();
                // The connection is opened before the version test, so it is opened and then
                // closed even when this step has nothing to do.
                objCon = new FbConnection(objDB.Get_ConnectionString());
                objCon.Open();
                if (currentVersion == "4.0.0")
                {
                    // All statements share this transaction. If any of them throws, the rollback
                    // also undoes the version update, so the database stays at "4.0.0" and the
                    // next step does nothing.
                    objTxn = objCon.BeginTransaction();
                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = objTxn;

                    strQry = update.REGISTRATION_GET_DETAILS();
                    objCmd.CommandText = strQry;
                    // Each script is run with ExecuteNonQuery, and its result is not read.
                    objCmd.ExecuteNonQuery();

                    strQry = update.REGISTRATION_REMOVE();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    // The new version is written inside the same transaction, so it is committed
                    // only together with the scripts.
                    strQry = @"UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.0.0.2' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();
                    // Clears the stored source text of user procedures, where RDB$SYSTEM_FLAG is
                    // NULL or 0. The compiled form in the procedure's BLR stays, so the procedures
                    // still run.
                    strQry = @"UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();
                    // The same for user views. Only rows that have a compiled view definition, a
                    // non-null RDB$VIEW_BLR, lose their source.
                    strQry = @"UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    objTxn.Commit();
                }
            }
            catch (Exception ex)
            {
                // objTxn is null when the failure came before the transaction began, such as on a
                // version mismatch or a failed connection. In that case there is nothing to roll
                // back.
                if (objTxn != null)
                    objTxn.Rollback();
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Runs whether the step worked, failed or was skipped, so the connection opened
                // above is always closed.
                objCon.Close();
                objCon = null;
                objCmd = null;
                objTxn = null;
                objDB = null;
                update = null;
            }
        }

        public void UpgradeTo_4_0_0_4()
        {
            string strQry = "";
            string currentVersion = "";
            FbTransaction objTxn = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objDB = null;
            clsUpgrade_4_0_0_3 update = null;
            try
            {
                objDB = new cwDB();
                update = new clsUpgrade_4_0_0_3();
                currentVersion = GetCurrentVerion();
                objCon = new FbConnection(objDB.Get_ConnectionString());
                objCon.Open();
                if (currentVersion == "4.0.0.2")
                {
                    objTxn = objCon.BeginTransaction();
                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = objTxn;

                    strQry = update.COMPUTER_GET_ONLY();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = update.COMPUTERS_GET_GROUP();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = update.SET_INTERNET_ONOFF();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();


                    strQry = @"UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.0.0.4' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = @"UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();
                    strQry = @"UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    objTxn.Commit();
                }
            }
            catch (Exception ex)
            {
                if (objTxn != null)
                    objTxn.Rollback();
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objCon.Close();
                objCon = null;
                objCmd = null;
                objTxn = null;
                objDB = null;
                update = null;
            }
        }

        public void UpgradeTo_4_0_0_5()
        {
            string strQry = "";
            string currentVersion = "";
            FbTransaction objTxn = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objDB = null;
            clsUpgrade_4_0_0_5 update = null;
            try
            {
                objDB = new cwDB();
                update = new clsUpgrade_4_0_0_5();
                currentVersion = GetCurrentVerion();
                objCon = new FbConnection(objDB.Get_ConnectionString());
                objCon.Open();
                if (currentVersion == "4.0.0.4")
                {
                    objTxn = objCon.BeginTransaction();
                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = objTxn;

                    strQry = update.COMPUTER_FEATURES_GET_ALL();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = update.USER_GET_COMPUTERNAME();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();


                    strQry = update.UPLOAD_GET_COMPUTERS_USER_BR();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = update.GET_COMPUTERS_USER();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = @"UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.0.0.5' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();
                    strQry = @"UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();
                    strQry = @"UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    objTxn.Commit();
                }
            }
            catch (Exception ex)
            {
                if (objTxn != null)
                    objTxn.Rollback();
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objCon.Close();
                objCon = null;
                objCmd = null;
                objTxn = null;
                objDB = null;
                update = null;
            }
        }

        public void UpgradeTo_4_0_0_6()
        {
            string strQry = "";
            string currentVersion = "";
            FbTransaction objTxn = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objDB = null;
            try
            {
                objDB = new cwDB();
                currentVersion = GetCurrentVerion();
                objCon = new FbConnection(objDB.Get_ConnectionString());
                objCon.Open();
                if (currentVersion == "4.0.0.5")
                {
                    objTxn = objCon.BeginTransaction();
                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = objTxn;

                    strQry = @"UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.0.0.6' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    objTxn.Commit();
                }
            }
            catch (Exception ex)
            {
                if (objTxn != null)
                    objTxn.Rollback();
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objCon.Close();
                objCon = null;
                objCmd = null;
                objTxn = null;
                objDB = null;
            }
        }

        public void UpgradeTo_4_0_0_7()
        {
            string strQry = "";
            string currentVersion = "";
            FbTransaction objTxn = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objDB = null;
            clsUpgrade_4_0_0_7 update = null;
            try
            {
                objDB = new cwDB();
                update = new clsUpgrade_4_0_0_7();
                currentVersion = GetCurrentVerion();
                objCon = new FbConnection(objDB.Get_ConnectionString());
                objCon.Open();
                if (currentVersion == "4.0.0.6")
                {
                    objTxn = objCon.BeginTransaction();
                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = objTxn;

                    // The trigger is dropped inside the transaction. A rollback of a later
                    // statement therefore brings the trigger back along with everything else.
                    strQry = @"DROP TRIGGER DELETE_CHILDGROUPS";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = update.DELETE_CHILDGROUPS();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = update.SETTINGS_SET_ADDTOGROUP();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = update.USER_GET_COMPUTERNAME_CW();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = update.REGISTRATION_GET_COUNT();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = @"UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.0.0.7' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    // This step and the next one also clear the source of user triggers, which the
                    // earlier steps leave in place.
                    strQry = @"UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();
                    strQry = @"UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();
                    strQry = @"UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    objTxn.Commit();

                    update.UpdateAddToGroups();
                }
            }
            catch (Exception ex)
            {
                if (objTxn != null)
                    objTxn.Rollback();
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objCon.Close();
                objCon = null;
                objCmd = null;
                objTxn = null;
                objDB = null;
                update = null;
            }
        }
        public void UpgradeTo_4_0_0_8()
        {
            string strQry = "";
            string currentVersion = "";
            FbTransaction objTxn = null;
            FbConnection objCon = null;
            FbCommand objCmd = null;
            cwDB objDB = null;
            clsUpgrade_4_0_0_8 update = null;
            try
            {
                objDB = new cwDB();
                update = new clsUpgrade_4_0_0_8();
                currentVersion = GetCurrentVerion();
                objCon = new FbConnection(objDB.Get_ConnectionString());
                objCon.Open();
                if (currentVersion == "4.0.0.7")
                {
                    objTxn = objCon.BeginTransaction();
                    objCmd = new FbCommand();
                    objCmd.Connection = objCon;
                    objCmd.Transaction = objTxn;

                    strQry = update.CLIENT_GET_COUNT();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    // The drop comes after the first script and before the script named after the
                    // trigger. Both are inside the transaction, so a failure in either rolls back
                    // the drop as well.
                    strQry = @"DROP TRIGGER CLEAR_SOLUTION_SETTINGS";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = update.CLEAR_SOLUTION_SETTINGS();
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    strQry = @"UPDATE SETTINGS_TABLE SET PRESENTVERSION='4.0.0.8' WHERE SETTINGS_ID=1";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();


                    strQry = @"UPDATE RDB$TRIGGERS SET RDB$TRIGGER_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$TRIGGER_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();
                    strQry = @"UPDATE RDB$PROCEDURES SET RDB$PROCEDURE_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$PROCEDURE_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();
                    strQry = @"UPDATE RDB$RELATIONS SET RDB$VIEW_SOURCE = NULL WHERE (RDB$SYSTEM_FLAG IS NULL OR RDB$SYSTEM_FLAG=0) AND RDB$VIEW_BLR IS NOT NULL AND RDB$VIEW_SOURCE IS NOT NULL;";
                    objCmd.CommandText = strQry;
                    objCmd.ExecuteNonQuery();

                    objTxn.Commit();
                }
            }
            catch (Exception ex)
            {
                if (objTxn != null)
                    objTxn.Rollback();
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objCon.Close();
                objCon = null;
                objCmd = null;
                update = null;
                objTxn = null;
                objDB = null;
            }
        }

        #endregion
    }
}
