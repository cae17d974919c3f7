/*
 * Upgrades the existing database in place from this form. The update button, or DBUpgrade through
 * the form's Invoke, calls Update in mode 1 and then exits the application. Update reads the
 * database's version and the program's version through a clsDataProcess. When they differ, it runs
 * a fixed chain of version steps, starting at the stage chosen from the current version, and
 * advances the progress bar after each step. Errors are logged to file rather than passed to the
 * caller, and the returned bool tells whether an upgrade finished in mode 1.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CalnoRa
{
	public partial class frmCWDBupdater : System.Windows.Forms.Form
	{
        /// <summary>
        /// Runs the update and then exits the application.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		public void btnUpdate_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				// Mode 1 fills the bar and shows the result message boxes. The application exits
				// whatever Update returns, because Update logs its own exceptions and never
				// rethrows them.
				this.Update(1);
                System.Windows.Forms.Application.Exit();
			}
			catch (Exception ex)
	        {
	            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
	        }
		}
        /// <summary>
        /// Has the same signature as btnUpdate_Click, so an instance can wrap that handler for
        /// Control.Invoke.
        /// </summary>
        public delegate void Upgrade(object sender, EventArgs e);
        public Upgrade objUpgrade;

        /// <summary>
        /// Control.Invoke runs btnUpdate_Click on the thread that owns the form's handle and blocks
        /// until it returns, so this can be called from another thread. When
        /// Config.g_frmCWDBupdater is null, nothing runs.
        /// </summary>
        public void DBUpgrade()
        {
            object sender;
            EventArgs e;
            try
            {
                sender = new object();
                e = new EventArgs();
                // The field keeps the most recently built delegate; each call replaces it.
                objUpgrade = new Upgrade(btnUpdate_Click);
                // Invoke object control
                if (Config.g_frmCWDBupdater != null)
                    Config.g_frmCWDBupdater.Invoke(objUpgrade, new object[] { sender, e });
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                sender = null;
                e = null;
            }
        }


        /// <summary>
        /// Function will perform update of the existing database
        /// </summary>
        /// <param name="intUpgradeMode"></param>
        /// <returns></returns>
        public bool Update(int intUpgradeMode)
        {
            // Stays false on every path except a finished upgrade in mode 1; an exception after it
            // is set also leaves it true.
            bool blnMsg = false;
            bool blnCopied;
            int intVersion = 0;
            clsDataProcess objProcess = null;
            string strOldServerVersion = "";
            string strnewServerVersion = "";
            // Neither client version is changed later; both reach InsertUpgradeDetails as "0".
            string strnewClientVersion = "0";
            string strOldClientVersion = "0";
            try
            {
                pbrUpdate.Minimum = 0;
                pbrUpdate.Value = 0;
                pbrUpdate.Visible = true;
                // Both buttons stay disabled while the upgrade runs, so the clicks that DoEvents
                // processes cannot start a second Update or close the form midway.
                btnUpdate.Enabled = false;
                btnExit.Enabled = false;
                objProcess = new clsDataProcess();
                objProcess.getOldDBpath();

                // When the file is missing, getCurrentDBDetails is tried instead. A false result
                // stops the run: Final hides the bar, closes the form and exits the application,
                // and Update returns false.
                if (!Config.g_fiOldDBFile.Exists)
                {
                    blnCopied = objProcess.getCurrentDBDetails();
                    if (!blnCopied)
                    {
                        clsLogToFile.WriteFile("Old database not found.", clsLogToFile.LOGTYPE.LogInfo, true);
                        this.Final();
                        return false;
                    }
                }

                pbrUpdate.Value += 1;
                // The work runs on the UI thread, so DoEvents lets the form repaint the progress
                // bar between steps.
                System.Windows.Forms.Application.DoEvents();

                strOldServerVersion = objProcess.GetCurrentVerion();
                strnewServerVersion = objProcess.getMyVersion();

                pbrUpdate.Value += 1;
                System.Windows.Forms.Application.DoEvents();
                // A zero result means the two versions match in all four parts. Any other result,
                // including a database newer than the program, takes the upgrade branch.
                intVersion = objProcess.CompareVersions(objProcess.GetCurrentVerion(), objProcess.getMyVersion(), 4);

				if (intVersion != 0)
				{
					clsLogToFile.WriteFile("Old database upgrade started...", clsLogToFile.LOGTYPE.LogInfo, true);
                    pbrUpdate.Value += 1;
	         		// Each block below runs only when its stage is not below the start stage, so
	         		// the chain begins at the matched version and then falls through every later
	         		// block in order. A version matching none of these strings keeps stage 0, so
	         		// every step runs and the maximum keeps its earlier value.
	         		string tmpStrVersion = objProcess.GetCurrentVerion();
	         		// stage of the upgrade chain to start from
	         		int intStartStage = 0;
            		// set progress bar maximum value according to current version
            		if (tmpStrVersion.Contains("4.0."))
            		{
            			// For example, from 4.0 the bar already holds 3 before the chain. Stages 0
            			// to 5 then add 8, 8, 7, 10, 10 and 6, and the steps below run for every
            			// stage and add 20, which totals exactly 72.
            			pbrUpdate.Maximum = 72;
            		}
            		else if (tmpStrVersion.Contains("4.1."))
            		{
            			pbrUpdate.Maximum = 60;
            			intStartStage = 1;
            		}
            		else if (tmpStrVersion.Contains("4.2."))
            		{
            			pbrUpdate.Maximum = 53;
            			intStartStage = 2;
            		}
            		else if (tmpStrVersion.Contains("4.3."))
            		{
            			pbrUpdate.Maximum = 47;
            			intStartStage = 3;
            		}
            		else if (tmpStrVersion.Contains("4.4."))
            		{
            			pbrUpdate.Maximum = 37;
            			intStartStage = 4;
            		}
            		else if (tmpStrVersion.Contains("5.0."))
            		{
            			pbrUpdate.Maximum = 30;
            			intStartStage = 5;
            		}
            		else if (tmpStrVersion.Contains("5.1."))
            		{
            			pbrUpdate.Maximum = 28;
            			// Both 5.0 and 5.1 start at stage 5, so they run the same steps.
            			intStartStage = 5;
            		}
            		else if (tmpStrVersion.Contains("5.2."))
            		{
            			pbrUpdate.Maximum = 27;
            			intStartStage = 6;
            		}
            		
				{//Upgrade old database from 4.0.0.0
					if (intStartStage <= 0)
					{
            		objProcess.UpgradeTo_4_0_0_2();
            			pbrUpdate.Value += 1;
            		objProcess.UpgradeTo_4_0_0_4();
            			pbrUpdate.Value += 1;
            		objProcess.UpgradeTo_4_0_0_5();
            			pbrUpdate.Value += 1;
            		objProcess.UpgradeTo_4_0_0_6();
            			pbrUpdate.Value += 1;
            		objProcess.UpgradeTo_4_0_0_7();
            			pbrUpdate.Value += 1;
            		objProcess.UpgradeTo_4_0_0_8();
            			pbrUpdate.Value += 1;
            		objProcess.UpgradeTo_4_0_0_9();
            			pbrUpdate.Value += 1;
            		objProcess.UpgradeTo_4_0_0_10();
            			pbrUpdate.Value += 1;
					}//if the current version is 4.0.x
					if (intStartStage <= 1)
					{//Upgrade old database from 4.1.0.0
			        objProcess.UpgradeTo_4_1_0_0();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_1_0_1();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_1_0_2();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_1_0_3();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_1_0_4();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_1_0_5();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_1_0_6();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_1_0_7();
			            pbrUpdate.Value += 1;
					}
					if (intStartStage <= 2)
					{//Upgrade old database from 4.2.0.0
			        objProcess.UpgradeTo_4_2_0_0();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_2_0_1();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_2_0_2();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_2_0_3();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_2_0_4();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_2_0_5();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_2_0_6();
			            pbrUpdate.Value += 1;
					}
					if (intStartStage <= 3)
					{//Upgrade old database from 4.3.0.0
			        objProcess.UpgradeTo_4_3_0_0();
			            pbrUpdate.Value += 1;
			        objProcess.UpgradeTo_4_3_1_0();
			            pbrUpdate.Value += 1;		
			        objProcess.UpgradeTo_4_3_2_0();
				        pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_3_2_1();
				        pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_3_2_2();
				        pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_3_2_3();
				        pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_3_3_0();
				        pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_3_3_1();
				        pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_3_3_2();
				        pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_3_4_0();
				        pbrUpdate.Value += 1;
					}
					if (intStartStage <= 4)
					{//Upgrade to version 4.4.0.0
				    objProcess.UpgradeTo_4_4_0_0();
					    pbrUpdate.Value += 1;
					objProcess.UpgradeTo_4_4_0_1();
					    pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_4_1_0();
					    pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_4_2_0();
					    pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_4_3_0();
					    pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_4_4_0();
					    pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_4_5_0();
					    pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_4_6_0();
					    pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_4_4_7_0();
					    pbrUpdate.Value += 1;
					objProcess.UpgradeTo_5_0_0_0();
						pbrUpdate.Value += 1;
					}
					if (intStartStage <= 5)
					{ //if the current version is 5.0.x or 5.1.x
					    objProcess.UpgradeTo_5_0_1_0();
					        pbrUpdate.Value += 1;
					    objProcess.UpgradeTo_5_0_2_0();
					        pbrUpdate.Value += 1;
					    objProcess.UpgradeTo_5_0_3_0();
					        pbrUpdate.Value += 1;
					    objProcess.UpgradeTo_5_0_4_0();
					        pbrUpdate.Value += 1;
					    objProcess.UpgradeTo_5_0_5_0();
					        pbrUpdate.Value += 1;
					    objProcess.UpgradeTo_5_0_6_0();
					        pbrUpdate.Value += 1;
					}
					{//if the current version is 5.2.x
					    // This block has no stage test, so it runs for every start stage,
					    // including 5.2.
					    objProcess.UpgradeTo_5_1_0_0();
					        pbrUpdate.Value += 1;
					    objProcess.UpgradeTo_5_1_1_0();
					        pbrUpdate.Value += 1;
					    objProcess.UpgradeTo_5_1_2_0();
					        pbrUpdate.Value += 1;
					    objProcess.UpgradeTo_5_1_3_0();
					        pbrUpdate.Value += 1;
					    objProcess.UpgradeTo_5_1_4_0();
					        pbrUpdate.Value += 1;
					    objProcess.UpgradeTo_5_1_5_0();
					        pbrUpdate.Value += 1;
					}
				    objProcess.UpgradeTo_5_2_0_0();
				    	pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_5_2_1_0();
				    	pbrUpdate.Value += 1;
				    objProcess.UpgradeTo_5_2_2_0();
				    	pbrUpdate.Value += 1;
				    // The steps to the program's version; each acts only on the version before it.
				    foreach (Func<bool> fnStep in new Func<bool>[] { objProcess.UpgradeTo_5_2_3_0, objProcess.UpgradeTo_5_2_4_0,
				        objProcess.UpgradeTo_5_2_5_0, objProcess.UpgradeTo_5_2_6_0, objProcess.UpgradeTo_5_3_0_0,
				        objProcess.UpgradeTo_5_3_1_0, objProcess.UpgradeTo_5_3_2_0, objProcess.UpgradeTo_5_3_3_0,
				        objProcess.UpgradeTo_5_3_4_0, objProcess.UpgradeTo_5_4_100_0, objProcess.UpgradeTo_5_4_200_0 })
				    {
				        // The steps run in array order, which is the order of versions the chain
				        // depends on.
				        fnStep();
				        pbrUpdate.Value += 1;
				    }
				}//upgrading from 4.0.0.0 code ends here
					// A failed step keeps the version it found and every later step then does nothing,
					// so the upgrade failed when the database is still older than the program.
					if (objProcess.CompareVersions(objProcess.GetCurrentVerion(), strnewServerVersion, 4) < 0)
						throw new Exception("Database upgrade stopped at version " + objProcess.GetCurrentVerion() + ".");
					// This is reached only when the version check above does not throw. A thrown
					// exception goes to the catch below, which leaves the result false.
					clsLogToFile.WriteFile("Database upgraded successfully.", clsLogToFile.LOGTYPE.LogInfo, true);
                    // The upgrade is recorded only when the upgrade type is "2"; surrounding
                    // spaces are ignored.
                    if (Config.g_strUpgradeType.Trim() == "2")//Upgrade update for Subscriber
                    {
                        objProcess.InsertUpgradeDetails(Config.g_strUpgradeType.Trim(), strOldServerVersion, strnewServerVersion, strnewClientVersion, strOldClientVersion);
                    }
	                if (intUpgradeMode == 1)
					{
                        blnMsg = true;
						// The bar is filled outright, whatever count the steps reached, before the
						// half-second pause.
						pbrUpdate.Value = pbrUpdate.Maximum;
						System.Threading.Thread.Sleep(500);
						if(pbrUpdate.Value == pbrUpdate.Maximum) 
						{//If we upgrading from subscriber only show's the message box for locally.
							// Only execute mode 1 shows the success box; in other modes, success
							// is only logged.
							if (Config.g_intExecuteMode == 1)
								System.Windows.Forms.MessageBox.Show("Database upgraded successfully.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
						}//If pbrUpdate progress bar value
					}//if upgradeMode
	                System.Windows.Forms.Application.DoEvents();
				}//if intversion!= 0
				else
				{
				    // Matching versions return false, so callers cannot tell this case from a
				    // failure by the result alone.
				    blnMsg = false;
				    // This adds one more to the two made before the comparison.
				    pbrUpdate.Value += 1;
					if (intUpgradeMode == 1)
					{
						pbrUpdate.Value = pbrUpdate.Maximum;
						System.Windows.Forms.MessageBox.Show("Database found with the same version!.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					clsLogToFile.WriteFile("Database found with the same version!.", clsLogToFile.LOGTYPE.LogInfo, true);
	                System.Windows.Forms.Application.DoEvents();
				}//else part of intVersion!=0
			} //Try
			catch (Exception ex)
	        {
	            clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
	        }
			finally 
			{
				// The clsDataProcess is dropped on every path, including after an exception.
				objProcess = null;
			}
        	return blnMsg;
        }
        
        /// <summary>
        /// The designer wires this to the form's Load event; it does nothing, so no work starts
        /// until Update is called.
        /// </summary>
        private void frmCWDBupdater_Load(object sender, System.EventArgs e)
        {
        }
    }
}
