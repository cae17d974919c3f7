using System;
using System.Threading;
using System.Windows.Forms;
using FBtoSQL.MigrateTables;
using SyveLor;

namespace FBtoSQL
{
    /// <summary>
    /// Sets the migration options in Config and runs the MigrateTables steps on a worker thread,
    /// showing Config.g_cSTRTABLES; Stop ends the run before the next step.
    /// </summary>
    public partial class frmMigrate : Form
    {
        private Thread thrdMigrate = null;

        public frmMigrate()
        {
            InitializeComponent();
        }

        private void frmMigrate_Load(object sender, EventArgs e)
        {
            GeneralMethods objGen = new GeneralMethods();
            clsLogToFile.logOpen();
            GeneralMethods.setRegistryPath();
            objGen.GetSQLConnectionStringFromRegistry();
            objGen.getCurrentDBDetails();
            cboDataBaseType.SelectedIndex = Config.g_intDataBaseType;
            dtpStartDate.Value = Config.g_dtpStartDate;
            dtpEndDate.Value = Config.g_dtpEndDate;
            tmrStatus.Start();
        }

        private void btnMigrate_Click(object sender, EventArgs e)
        {
            Config.g_blnMigrateAPTrackingData = chkAPTrackingData.Checked;
            Config.g_blnMigrateBRTrackingData = chkBRTrackingData.Checked;
            Config.g_blnURL = chkBRTrackingData.Checked && chkURL.Checked;
            Config.g_blnURLBandwidth = chkBRTrackingData.Checked && chkURLBandwidth.Checked;
            Config.blnMigrateLogTables = chkAPTrackingData.Checked || chkBRTrackingData.Checked;
            Config.g_dtpStartDate = dtpStartDate.Value;
            Config.g_dtpEndDate = dtpEndDate.Value;
            Config.g_intDataBaseType = cboDataBaseType.SelectedIndex;

            clsDBActivty objDBActivity = new clsDBActivty();
            if (!objDBActivity.CheckDataPresentInFBDB())
            {
                new GeneralMethods().UpdateUI_Text("The Firebird database holds no data to migrate.");
                return;
            }
            if (!objDBActivity.WarnDB_Migration(Config.blnMigrateLogTables))
            {
                return;
            }
            Config.g_blnContinueMigrate = true;
            Config.g_blnResult = true;
            btnMigrate.Enabled = false;
            btnStop.Enabled = true;
            thrdMigrate = new Thread(new ThreadStart(MigrateTables));
            thrdMigrate.IsBackground = true;
            thrdMigrate.Start();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            Config.g_blnContinueMigrate = false;
            new GeneralMethods().UpdateUI_Text("Stopping the migration after the current table....");
        }

        private void tmrStatus_Tick(object sender, EventArgs e)
        {
            lblStatus.Text = Config.g_cSTRTABLES;
            Config.g_blnUpdateText = false;
            if (thrdMigrate != null && !thrdMigrate.IsAlive)
            {
                thrdMigrate = null;
                btnMigrate.Enabled = true;
                btnStop.Enabled = false;
            }
        }

        /// <summary>
        /// The migration steps in the order the classes rely on: groups before the computers and
        /// users that join them and the group tables that name them, then the settings tables.
        /// </summary>
        internal Action[] MigrationSteps()
        {
            clsBelrerix objBelrerix = new clsBelrerix();
            clsGroupTable objGroup = new clsGroupTable();
            clsComputersUsers objComputersUsers = new clsComputersUsers();
            return new Action[]
            {
                () => objGroup.InsertIntoGroupTable(),
                () => objComputersUsers.InsertIntoComputerTable(),
                () => objComputersUsers.updateGroupID(),
                objComputersUsers.UpdateTriggerTables,
                () => objComputersUsers.InsertIntoUserTable(),
                () => objComputersUsers.updateUserGroupID(),
                objComputersUsers.UpdateUserTriggerTables,
                () => objComputersUsers.InsertIntoComputerUserTable(),
                objComputersUsers.UpdateUserLoginStatus,
                objGroup.UpdateTriggerTables,
                objGroup.InsertGroupTables,
                objBelrerix.InsertBelrerixGeneralTables,
                new clsBrowseControl().InsertDetails,
                new clsPowerManager().InsertDetails,
                () => { if (Config.blnMigrateLogTables) new TrackingDataMigration().Migrate_BR_TrackingData(); }
            };
        }

        /// <summary>
        /// The Firebird id map first, then the steps while the run goes on.
        /// </summary>
        private void MigrateTables()
        {
            GeneralMethods objGen = new GeneralMethods();
            new clsBelrerix().Create_MigrationTable();
            if (Config.g_blnContinueMigrate && !TargetReady())
            {
                return;
            }
            foreach (Action objStep in MigrationSteps())
            {
                if (!Config.g_blnContinueMigrate || !Config.g_blnResult)
                {
                    break;
                }
                objStep();
            }
            if (!Config.g_blnContinueMigrate)
            {
                objGen.UpdateUI_Text("Migration stopped.");
            }
            else if (Config.g_blnResult)
            {
                clsDBActivty.modifyDBType(Config.g_intDataBaseType);
                objGen.UpdateUI_Text("Migration completed.");
            }
            clsLogToFile.WriteFile(Config.g_cSTRTABLES, clsLogToFile.LOGTYPE.LogInfo, true);
            clsLogToFile.logClose();
        }

        /// <summary>
        /// The target must be reachable and empty before the first row is written to it; a
        /// target with data is recreated by the Server Manager when the user agrees.
        /// </summary>
        private bool TargetReady()
        {
            GeneralMethods objGen = new GeneralMethods();
            clsDBActivty objDBActivity = new clsDBActivty();
            if (!clsDBActivty.checkSQLDBExists())
            {
                objGen.UpdateUI_Text("Unable to connect to the SQL Server database.");
                clsLogToFile.WriteFile(Config.g_cSTRTABLES, clsLogToFile.LOGTYPE.LogError, true);
                return false;
            }
            if (objDBActivity.CheckDataPresentInSQLDB())
            {
                if (MessageBox.Show("The SQL Server database already holds data. Do you want to recreate it?", "BelreRix", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes && objDBActivity.Drop_SQLDB())
                {
                    objDBActivity.Recreate_SQLDB();
                }
                objGen.UpdateUI_Text("Migrate again once the SQL Server database is empty.");
                return false;
            }
            return true;
        }
    }
}
