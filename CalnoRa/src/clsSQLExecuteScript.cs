/*
 * Creates or checks the application's SQL Server database and controls the service that uses it.
 * createDBRequest builds a connection from the registry or from Config command-line fields,
 * compares the stored database version with the product version, and then creates, upgrades or
 * leaves the database as it is. Creation runs processScript, then ReadScript, then ExecuteScript.
 * The embedded script is split into a part run on master without a transaction and a part run in
 * one transaction on the new database, with lines starting with GO as batch breaks. State is
 * shared through static Config fields, so the connection string, auth mode and installer flags
 * must be set before these methods run.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Net.Mail;
using Microsoft.SqlServer.Management.Smo;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading;
using System.Linq.Expressions;
using System.Data.Sql;
using Microsoft.Win32;
using System.Windows.Forms.VisualStyles;
using System.Text.RegularExpressions;
using System.Data.Common;


namespace CalnoRa
{
    /// <summary>
    /// Apart from the GO regex the instance holds no fields, so a new instance works the same as an
    /// existing one, as createDBRequest shows by calling processScript on a fresh object.
    /// </summary>
    class clsSQLExecuteScript
    {        

        /// <summary>
        /// To process SQl script(Create SQL DB, Create SQL DB Schema)     
        /// </summary>
        public bool processScript(SqlConnection connection, bool dbExist)
        {
            // scriptExe stays false unless the whole script runs, including the case where the
            // database already exists.
            bool scriptExe = false;
            // sql1 collects the non-transaction section and sql2 the transaction section.
            // ReadScript fills them and they are emptied again in the finally block.
            StringBuilder sql1 = new StringBuilder();
            StringBuilder sql2 = new StringBuilder();
        
            bool? dbAttach1 = null;
            try
            {
                //// Check whether Database exist, if DB not exists create database and schema
                if (!dbExist)
                {
                    // Runs only when the database is absent. dbAttach1 takes the same value as the
                    // result, so frmSQLinstallMessage.dbAttach is true exactly when the script
                    // ran. When dbExist is true nothing runs, false is returned and dbAttach keeps
                    // its old value.
                    scriptExe = (bool)(ReadScript(connection, sql1, sql2) ? dbAttach1 = true : dbAttach1 = false);
                    frmSQLinstallMessage.dbAttach = Convert.ToBoolean(dbAttach1);
                }
            }
            catch (Exception ex)
            {
                scriptExe = false;
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // The 500 ms pause happens on every path, before compression on success.
                // sqlDBCompress only acts when Config.g_dbType is 1.
                Thread.Sleep(500);
                if (scriptExe)
                {
                    sqlDBCompress();
                }
                Clear(sql1);
                Clear(sql2);
                // The connection is closed here as well, so a failure in ReadScript before
                // ExecuteScript is reached still leaves it closed.
                if (connection.State == ConnectionState.Open) { connection.Close(); }
               
            }
            return scriptExe;
        }

        /// <summary>
        /// To Read the sql script from file     
        /// </summary>
        public bool ReadScript(SqlConnection connection, StringBuilder sql1, StringBuilder sql2)
        {
            bool readScript = false;
            int commandSelection = 0;
            bool statusSQL = true;

            try
            {

                Assembly asm = Assembly.GetExecutingAssembly();
                // The script text comes from the SQLQuery resource compiled into the assembly, not
                // from a file on disk.
                string sqlfile = Properties.Resources.SQLQuery;
                StringBuilder sb = new StringBuilder();
                sb.Append(sqlfile);
                // Splitting on both CRLF and LF accepts either line ending. Split always returns
                // at least one element, even for an empty resource.
                string[] lines = sb.ToString().Split(new string[] { System.Environment.NewLine, "\n" }, StringSplitOptions.None);

                // The connection is opened once here. If it is found closed at any line, reading
                // stops, statusSQL becomes false and the script is not executed.
                if (connection.State == ConnectionState.Closed)
                    connection.Open();
                if (lines.Length > 0)
                {
                    foreach (string lineString in lines)
                    {
                        if (connection.State == ConnectionState.Open)
                        {
                            // A marker line switches the target builder and is appended itself as
                            // an SQL comment. Lines before the first marker are dropped because
                            // commandSelection is still 0. Example: '-- Non transaction section',
                            // 'CREATE DATABASE [{DBNAME}]', 'GO', '-- Transaction section',
                            // 'CREATE TABLE T(...)' puts the first three lines in sql1 and the
                            // last two in sql2.
                            if (lineString.StartsWith("-- Non transaction section")) { commandSelection = 1; }
                            else if (lineString.StartsWith("-- Transaction section")) { commandSelection = 2; }
                            // {DBNAME} becomes Config.g_sqlDBName. Lines are trimmed before being
                            // rejoined with CRLF, so an indented GO still starts a line and is
                            // matched by the multiline ^GO regex.
                            string line = lineString.Replace("{DBNAME}", Config.g_sqlDBName);
                            if (commandSelection == 1) { sql1.Append(line.Trim() + "\r\n"); }
                            else if (commandSelection == 2) { sql2.Append(line.Trim() + "\r\n"); }
                        }
                        else { statusSQL = false; break; }
                    }
                    // Execution happens only if every line was read with the connection open.
                    // Otherwise false is returned without touching the server.
                    readScript = statusSQL ? ExecuteScript(connection, sql1, sql2) : statusSQL;
                }
            }
            catch (Exception ex)
            {
                readScript = false;
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message, clsLogToFile.LOGTYPE.LogError, true);
            }
            return readScript;
        }

        //Regex to remove GO from the statement, GO is used to specifies the end of a batch of SQL statements.
        private Regex regex = new Regex("^GO", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        /// To Execute the sql script from file to create Database and Schema    
        /// </summary>
        private bool ExecuteScript(SqlConnection connection, StringBuilder sql1, StringBuilder sql2)
        {
            bool executeScript = false;
            string[] sqlQuery = null;
            SqlCommand command = null;
            try
            {
                // Pass 0 runs sql1 on the caller's connection and pass 1 runs sql2 on a new
                // connection to the target database. The order matters because the second pass
                // logs in to the database the first pass creates.
                for (int j = 0; j < 2; j++)
                {
                    sqlQuery = null;
                    // Regex.Split removes the GO letters and keeps the text around them:
                    // 'A\r\nGO\r\nB' gives 'A\r\n' and '\r\nB'. A script ending in GO leaves an
                    // empty last piece, which the length check skips.
                    sqlQuery = j == 0 ? this.regex.Split(sql1.ToString().Trim()) : this.regex.Split(sql2.ToString().Trim());
                    if (j == 0) //current sql query command list is master command
                    {
                        clsLogToFile.WriteFile("Initiated Database creation by login to master", clsLogToFile.LOGTYPE.LogInfo, true);
                        // These statements run without a transaction, because SQL Server does not
                        // allow CREATE DATABASE inside one.
                        using (command = connection.CreateCommand())
                        {
                            command.Connection = connection;
                            foreach (string sqlRow in sqlQuery)
                            {
                                if (sqlRow.Length > 0)
                                {
                                    command.CommandText = sqlRow;
                                    command.CommandType = CommandType.Text;
                                    command.ExecuteNonQuery();
                                }
                            }
                        }
                        command = null;
                        // The master connection is closed and sql1 released as soon as its pass
                        // ends, before the longer wait for the new database.
                        connection.Close();
                        Clear(sql1);
                    }
                    else
                    {
                        // This reassigns the local parameter, so from here on the finally block
                        // acts on the new database connection, not on the caller's master
                        // connection. The connection is built only from Config fields.
                        connection = _getDatabaseConnectionString();
                        clsLogToFile.WriteFile("Initiated Schema creation by login to :" + Config.g_sqlDBName, clsLogToFile.LOGTYPE.LogInfo, true);
                        int sleepWaitTime = 0;
                        // Waits 5 s when Config.g_InstallerMsg is 0 and 15 s otherwise before the
                        // first login to the new database. createDBRequest resets that flag only
                        // after this has run, so the caller's value is still in effect here.
                        sleepWaitTime = (Config.g_InstallerMsg == 0) ? 5000 : 15000;
                        Thread.Sleep(sleepWaitTime);
                        // A failed open is retried once after 1 s. A second failure goes to the
                        // outer catch and the method returns false.
                        if (connection.State == ConnectionState.Closed)
                        {
                            try { connection.Open(); }
                            catch (Exception) { connection.Close(); Thread.Sleep(1000); connection.Open(); }
                        }
                        else
                        {
                            try { connection.Close(); Thread.Sleep(500); connection.Open(); }
                            catch (Exception) { connection.Close(); Thread.Sleep(1000); connection.Open(); }
                        }
                        // All schema statements share one transaction and are committed together
                        // only after every piece has run. An exception in any piece skips Commit.
                        SqlTransaction processTrans = connection.BeginTransaction();
                        using (command = connection.CreateCommand())
                        {
                            command.Connection = connection;
                            command.Transaction = processTrans;
                            foreach (string sqlRow in sqlQuery)
                            {
                                if (sqlRow.Length > 0)
                                {
                                    command.CommandText = sqlRow;
                                    command.CommandType = CommandType.Text;
                                    command.ExecuteNonQuery();
                                }
                            }
                            processTrans.Commit();
                        }
                        command = null; processTrans = null;
                        Clear(sql2);
                    }
                }
                // True only after both passes finished and the transaction was committed.
                executeScript = true;
            }
            catch (Exception ex)
            {
                executeScript = false;
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally { ExecuteDBReadWrite(connection); if (connection.State == ConnectionState.Open) { connection.Close(); } }
            return executeScript;

        }

        /// <summary>
        /// Used to reset String builder      
        /// </summary>
        /// <param name="value"></param>
        public static void Clear(System.Text.StringBuilder value)
        {
            // Length is set to 0 before Capacity, because setting Capacity below the current
            // Length throws ArgumentOutOfRangeException. A null builder throws
            // NullReferenceException.
            value.Length = 0;
            value.Capacity = 0;
        }

        /// <summary>
        /// Used to Execute Database into READ_WRITE Mode      
        /// </summary>
        /// <param name="connection"></param>
        private void ExecuteDBReadWrite(SqlConnection connection)
        {
            try
            {
                // Doubling ']' keeps the name inside one bracketed identifier: a]b becomes [a]]b].
                // A null name gives [].
                string sqlAlter = " ALTER DATABASE [" + (Config.g_sqlDBName ?? string.Empty).Replace("]", "]]") + "] SET  READ_WRITE ";
                SqlCommand sqlCmd = new SqlCommand() { Connection = connection, CommandText = sqlAlter, CommandType = System.Data.CommandType.Text };
                // Needs an open connection. Errors are logged and not rethrown, so the caller's
                // result is not changed by a failure here.
                sqlCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message, clsLogToFile.LOGTYPE.LogError, true);
            }
        }


        /// <summary>
        /// To execute SQL script to generate SQL database and SQL schema     
        /// </summary>
        public bool createDBRequest(int intMode)
        {
            // createFlag stays false when intMode is 1 or is any value other than 0.
            bool createFlag = false;
            Encrypt.crypto cryptoToken = new Encrypt.crypto();
            string strConnection = null;
            SqlConnectionStringBuilder connectionStringDB = new SqlConnectionStringBuilder();
            clsDataProcess obj = new clsDataProcess();
            SqlConnection _MasterConnectionString = null;
            clsSQLExecuteScript obj_clsSQLExecuteScript = new clsSQLExecuteScript();
            int sqlCompareStatus = 0;
            try
            {
                // Connection details come from the registry when Config.g_InstallerMsg is 0 and
                // from Config command-line fields when it is 1. For any other value the builder
                // stays empty.
                if (Config.g_InstallerMsg == 0) //if called from BRATENO
                {
                    // The numeric arguments to isdbFBorSQL select which stored value is read. A
                    // result of 1 here leads to SQL login details and anything else leads to
                    // integrated security.
                    if (Convert.ToInt16(registry.isdbFBorSQL("", 4, 1)) == 1)
                    {
                        strConnection = registry.isdbFBorSQL("", 3, 1).ToString();
                        if (!string.IsNullOrEmpty(strConnection))
                        {
                            strConnection = cryptoToken.DecryptString(strConnection);
                            // The decrypted text has the layout written in the command-line branch
                            // below, '|server|login|password|'. Split('|') on '|srv|sa|pw|' gives
                            // '', 'srv', 'sa', 'pw', '', so indexes 1 to 3 are the server, login
                            // and password.
                            connectionStringDB.DataSource = strConnection.Split('|')[1];
                            connectionStringDB.IntegratedSecurity = false;
                            connectionStringDB.UserID = strConnection.Split('|')[2].ToString().Trim();
                            connectionStringDB.Password = strConnection.Split('|')[3].ToString().Trim();
                        }
                    }
                    else
                    {
                        strConnection = registry.isdbFBorSQL("", 3, 0).ToString();
                        if (!string.IsNullOrEmpty(strConnection))
                        {
                            strConnection = cryptoToken.DecryptString(strConnection);
                            connectionStringDB.DataSource = strConnection.Split('|')[1];
                            connectionStringDB.InitialCatalog = registry.isdbFBorSQL("", 8, 1).ToString();
                            connectionStringDB.IntegratedSecurity = true;
                        }
                    }

                }
                else if (Config.g_InstallerMsg == 1)
                {
                    if (Config.g_AuthMode == 1) //sql authentication             
                    {
                        connectionStringDB.DataSource = Config.g_strServerName;
                        connectionStringDB.IntegratedSecurity = false;
                        connectionStringDB.UserID = Config.g_strLogin;
                        connectionStringDB.Password = Config.g_strPW;
                    }
                    else //if command line is with windows authentication
                    {
                        connectionStringDB.DataSource = Config.g_strServerName;
                        connectionStringDB.IntegratedSecurity = true;
                    }
                }

                // intMode 1 only records a connection string for the database named in the
                // registry. Nothing is created or compared, and false is returned.
                if (intMode == 1)
                {
                    connectionStringDB.InitialCatalog = registry.isdbFBorSQL("", 8, 1).ToString();
                    Config.g_setConnectionString = connectionStringDB.ConnectionString;
                }
                else if (intMode == 0)
                {
                    if (Config.g_InstallerMsg == 1) //called from command line
                    {
                        // The value assigned here is read later by serverRestartcommandline to
                        // choose the service account, so it must be set before the restart below.
                        Config.g_SQLauthentication = Config.g_AuthMode; //on 12-Sep-2014 assign Authmode value to SQL authentication value to regiter sql service
                        // Login details are stored in the same '|server|login|password|' layout
                        // that the registry branch and _getmasterConnectionString split on. The
                        // string is encrypted first, and the database name and auth mode are
                        // stored alongside it.
                        string connectionCloud = "|" + Config.g_strServerName.Trim() + "|" + Config.g_strLogin.Trim() + "|" + Config.g_strPW.Trim() + "|";
                        string tempCloudStr = cryptoToken.EncryptString(connectionCloud.Trim());
                        registry.isdbFBorSQL(tempCloudStr, 1, Config.g_SQLauthentication);
                        registry.isdbFBorSQL(Config.g_sqlDBName, 9, Config.g_SQLauthentication);
                        registry.isdbFBorSQL("", 5, Config.g_AuthMode);
                    }
                    // Both connection strings come from one builder. The master string is taken
                    // before InitialCatalog changes to the target database.
                    // Config.g_setConnectionString must be set here because GetSQLDBVersion reads
                    // it.
                    connectionStringDB.InitialCatalog = "master";
                    _MasterConnectionString = new SqlConnection(connectionStringDB.ConnectionString);
                    connectionStringDB.InitialCatalog = Config.g_sqlDBName;
                    Config.g_setConnectionString = connectionStringDB.ConnectionString;

                    // A non-zero g_createSQLStatus forces status 1, so the script runs without
                    // comparing versions. Status 1 means create, -1 means upgrade and 0 means
                    // current; the version compared is the SQL Server database's.
                    sqlCompareStatus = (Config.g_createSQLStatus == 0) ? obj.CompareVersions(GetSQLDBVersion(), Application.ProductVersion.ToString(), 4) : 1;
                    // processScript runs only when the status is 1 and always receives dbExist
                    // false. If it fails, the status stays 1, no later branch matches, and the
                    // final else records the failure.
                    if (sqlCompareStatus == 1 && obj_clsSQLExecuteScript.processScript(_MasterConnectionString, false)) //For empty DB
                    {
                        // On a newly created database the service start type is set to auto and
                        // the service is restarted, except when g_createSQLStatus forced creation.
                        registry.isdbFBorSQL("", 7, 1);
                        if (Config.g_createSQLStatus == 0)
                            serverRestartcommandline(@"sc config miraLix start= auto");
                        createFlag = true;
                        Config.SQLDBVersion = 3;
                    }
                    else if (sqlCompareStatus == -1) //for Older DB
                    {
                        // For an older database, Update(0) performs the upgrade and the flag
                        // becomes true once it returns without throwing.
                        obj.Update(0); //Upgrade part
                        registry.isdbFBorSQL("", 7, 0);
                        createFlag = true;
                        Config.SQLDBVersion = 1;
                    }
                    else if (sqlCompareStatus == 0) //for Latest DB
                    {
                        // A current database needs no work and only the version marker is set.
                        createFlag = true;
                        Config.SQLDBVersion = 0;
                    }
                    else
                    {
                        // Reached for any other status and when creation failed. SQLDBVersion 2
                        // and the registry call record that outcome.
                        registry.isdbFBorSQL("", 7, 2);
                        createFlag = false;
                        Config.SQLDBVersion = 2;
                    }

                }
            }
            catch (Exception ex)
            {
                createFlag = false;
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Both flags are reset on every exit, so each call uses them up. A later call
                // reads the registry unless the caller sets g_InstallerMsg to 1 again.
                Config.g_InstallerMsg = 0;
                Config.g_createSQLStatus = 0;
            }
            return createFlag;
        }


        /// <summary>
        /// The version of the SQL Server database Config.g_setConnectionString names; "" when it
        /// cannot be read (no such database, or no server), which CompareVersions takes as create.
        /// </summary>
        private string GetSQLDBVersion()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(Config.g_setConnectionString))
                using (SqlCommand command = new SqlCommand("SELECT PRESENTVERSION FROM SETTINGS_TABLE WHERE SETTINGS_ID=1", connection))
                {
                    connection.Open();
                    // Convert.ToString turns a null result (no matching row) and DBNull into "",
                    // so a missing version also counts as create.
                    return Convert.ToString(command.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message, clsLogToFile.LOGTYPE.LogError, true);
                return "";
            }
        }

        /// <summary>
        /// To stop BelreRix service     
        /// </summary>
        public bool stopServer()
        {
            // Building the controller does not contact the service. Reading Status does, and
            // throws if the service is not installed, which the catch turns into false.
            ServiceController m_ServiceController = new ServiceController("miraLix");
            bool statusState = true;
            try
            {
                ServiceControllerStatus serviceStatus = m_ServiceController.Status;
                // A running service is stopped and awaited for up to 20*60*1000 = 1,200,000 ms. A
                // timeout throws and gives false. Any state other than Running or StopPending,
                // including Stopped, leaves the service alone and returns true.
                if (serviceStatus == ServiceControllerStatus.Running)
                {
                    m_ServiceController.Stop();
                    m_ServiceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(20 * 60 * 1000)); //20Mins                   
                    clsLogToFile.WriteFile("BelreRix server services has been stopped.", clsLogToFile.LOGTYPE.LogInfo, true);
                }
                else if (m_ServiceController.Status == ServiceControllerStatus.StopPending)
                {
                    clsLogToFile.WriteFile("Service not stopped even after 2mins. m_ServiceController", clsLogToFile.LOGTYPE.LogInfo, true);
                    // While a stop is pending the method waits, then Refresh drops the cached
                    // status so the check below sees the current state. Stop is sent again only if
                    // the service has still not stopped.
                    m_ServiceController.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMilliseconds(20 * 60 * 1000)); //20Mins outer loop                   
                    m_ServiceController.Refresh();
                    if (m_ServiceController.Status != ServiceControllerStatus.Stopped)
                        m_ServiceController.Stop();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                statusState = false;
            }
            return statusState;

        }

        /// <summary>
        /// To get list of SQL instance installed in the Network 
        /// </summary>
        public DataTable enumerateSQLInstance()
        {
            DataTable instances = new DataTable();
            DataTable instancesUpdated = new DataTable();
            DataTable dt1 = new DataTable();
            SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
            instances = null;
            string serverName = null;
            string instanceName = null;
            string instanceCollection = null;

            try
            {
                // Each row carries ServerName and InstanceName, and a default instance has an
                // empty InstanceName.
                instances = instance.GetDataSources();
                instancesUpdated.Columns.Add("Instance");
                for (int i = 0; i < instances.Rows.Count; i++)
                {
                    serverName = instances.Rows[i]["ServerName"].ToString();
                    instanceName = instances.Rows[i]["InstanceName"].ToString();
                    // Example: 'HOST' and 'SQLEXPRESS' give 'HOST\SQLEXPRESS', while 'HOST' and ''
                    // give 'HOST'.
                    instanceCollection = string.IsNullOrEmpty(instanceName) ? serverName : (serverName + "\\" + instanceName);
                    instancesUpdated.Rows.Add(instanceCollection);
                }
                // Config.sqlInstance is refilled in discovery order, duplicates included, before
                // any sorting.
                Config.sqlInstance.Clear();
                for (int j = 0; j < instancesUpdated.Rows.Count; j++)
                {
                    Config.sqlInstance.Add(instancesUpdated.Rows[j]["Instance"].ToString());
                }
                // The returned table is sorted ascending and ToTable(true) keeps only distinct
                // rows, so it can hold fewer rows than Config.sqlInstance.
                instancesUpdated.DefaultView.Sort = "Instance ASC";
                instancesUpdated = instancesUpdated.DefaultView.ToTable(true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            // After an exception, whatever was built so far is returned. If GetDataSources itself
            // failed, that is a table with no columns.
            return instancesUpdated;
        }

        /// <summary>
        /// To get all local SQL instance installed in this machine 
        /// </summary>
        public DataTable getLocalSQLInstance()
        {
            DataTable localInstanceCloud = null;
            try
            {
                // The argument true limits the search to local instances. Null is returned if
                // enumeration throws.
                localInstanceCloud = Microsoft.SqlServer.Management.Smo.SmoApplication.EnumAvailableSqlServers(true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return localInstanceCloud;
        }

        
        /// <summary>
        /// To get encrypted string from registry based on database type     
        /// </summary>
        public string _connectionString()
        {
            RegistryKey localSoftwareKey = null;
            Encrypt.crypto cryptoToken = new Encrypt.crypto();
            string encryptedString = null;
            try
            {
                // The Wow6432Node path is tried first and the native path only when that key is
                // absent.
                localSoftwareKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\miraLix");
                if (localSoftwareKey == null)
                    localSoftwareKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BelreRix\\miraLix");
                // A missing SQLAuthentication value converts to 0 and selects cwSQLWindow, while 1
                // selects cwSQLServer. If neither key exists, using the null key throws, the error
                // is logged and encryptedString stays null.
                encryptedString = (Convert.ToInt32(localSoftwareKey.GetValue("SQLAuthentication")) == 1) ? (String)localSoftwareKey.GetValue("cwSQLServer") : (String)localSoftwareKey.GetValue("cwSQLWindow");
            }
            catch (Exception exp)
            {
                clsLogToFile.WriteFile("isdbFBorSQL: " + exp.Message + Environment.NewLine + exp.Data + Environment.NewLine + exp.StackTrace, clsLogToFile.LOGTYPE.LogNoHeader, true);
            }
            // Decryption runs outside the try, so its exceptions reach the caller.
            return cryptoToken.DecryptString(encryptedString);
        }

        /// <summary>
        /// To get master database connection strings which inclde sql login and password     
        /// </summary>
        public SqlConnection _getmasterConnectionString(string _connectionString)
        {
            SqlConnectionStringBuilder connectionStringDB = new SqlConnectionStringBuilder();
            int connSplit1 = _connectionString.Split('|').Count();

            // More than three pieces means a login and password are present. '|srv|sa|pw|' has
            // five pieces and gives SQL authentication, while '|srv|' has three and gives
            // integrated security. Text without any '|' throws IndexOutOfRangeException at index
            // 1, which is not caught here. Both branches target master.
            if (_connectionString.Split('|').Count() > 3)
            {
                connectionStringDB.DataSource = _connectionString.Split('|')[1].ToString();
                connectionStringDB.InitialCatalog = "master";
                connectionStringDB.IntegratedSecurity = false;
                connectionStringDB.UserID = _connectionString.Split('|')[2].ToString();
                connectionStringDB.Password = _connectionString.Split('|')[3].ToString();
            }
            else
            {
                connectionStringDB.DataSource = _connectionString.Split('|')[1].ToString();
                connectionStringDB.InitialCatalog = "master";
                connectionStringDB.IntegratedSecurity = true ;
            }
            return new SqlConnection(connectionStringDB.ConnectionString);
        }


        /// <summary>
        /// To execute Stroed Procedure based Ntype of database details   
        /// </summary>
        public DataTable getsqlDatabaseDetails(int selType, string location, string dbName)
        {
            cwDB db = new cwDB();
            DataTable _dataTable = new DataTable();
            obviTor clouddataTable = new obviTor();
            // _dataTable starts as null, so a call that throws returns null.
            _dataTable = null;
            try
            {
                clouddataTable.InsertParam("@SELTYPE", selType.ToString());
                clouddataTable.InsertParam("@LOCATION", location);
                clouddataTable.InsertParam("@DBNAME", dbName);
                _dataTable = db.SearchStoredProcedureDataTable("BACKUP_DATABASE", clouddataTable);
                // A table whose first column is captioned ErrorMessage is treated as an error
                // report. Its first row is logged and the table is still returned to the caller.
                if (_dataTable.Rows.Count > 0 && _dataTable.Columns[0].Caption == "ErrorMessage")
                {
                    clsLogToFile.WriteFile("getsqlDatabaseDetails : " + _dataTable.Rows[0]["ErrorMessage"].ToString(), clsLogToFile.LOGTYPE.LogError, true);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + "getsqlDatabaseDetails: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return _dataTable;
        }

        /// <summary>
        /// To Execute Stroed Procedure based Ntype of database details     
        /// </summary>
        public DataTable sqlDBlocation(int selType, string backupPath)
        {
            // Unlike getsqlDatabaseDetails, this starts with an empty table, so a failure returns
            // an empty DataTable rather than null.
            DataTable _dataTable = new DataTable();
            cwDB db = new cwDB();
            try
            {
                obviTor clouddataTable = new obviTor();
                clouddataTable.InsertParam("@SELTYPE", selType.ToString());
                clouddataTable.InsertParam("@BACKUPPATH", backupPath);
                _dataTable = db.SearchStoredProcedureDataTable("BACKUP_DATABASE", clouddataTable);
                if (_dataTable.Rows.Count > 0 && _dataTable.Columns[0].Caption == "ErrorMessage")
                {
                    clsLogToFile.WriteFile("getsqlDatabaseDetails : " + _dataTable.Rows[0]["ErrorMessage"].ToString(), clsLogToFile.LOGTYPE.LogError, true);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + "sqlDBlocation: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            return _dataTable;
        }

        /// <summary>
        /// To Execute SQL server database compressaion    
        /// </summary>
        public void sqlDBCompress()
        {
            cwDB db = new cwDB();
            obviTor clouddataTable = new obviTor();
            DataTable _dataTable = new DataTable();
            try
            {
                // Does nothing unless Config.g_dbType is 1. Errors from the procedure are logged
                // and never reach processScript.
                if (Config.g_dbType == 1)
                {
                    clouddataTable.InsertParam("@SELTYPE", "2"); //SP Type 2 meant for server database compression
                    clouddataTable.InsertParam("@LOCATION", "");
                    clouddataTable.InsertParam("@DBNAME", Config.g_sqlDBName);
                    _dataTable = db.SearchStoredProcedureDataTable("BACKUP_DATABASE", clouddataTable);
                    if (_dataTable.Rows.Count > 0 && _dataTable.Columns[0].Caption == "ErrorMessage")
                    {
                        clsLogToFile.WriteFile("getsqlDatabaseDetails : " + _dataTable.Rows[0]["ErrorMessage"].ToString(), clsLogToFile.LOGTYPE.LogError, true);
                    }
                    else
                    {
                        clsLogToFile.WriteFile("SQL Database compress performed.", clsLogToFile.LOGTYPE.LogInfo, true);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("sqlDBCompress: " + Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// To do CMD prompt execution     
        /// </summary>
        public static void setDelayedStart(string CommandLine)
        {
            // UseShellExecute must be true for the "runas" verb to request elevation. The command
            // is awaited, so what the caller does next sees its effect.
            string SystemPath = Environment.GetFolderPath(Environment.SpecialFolder.System);
            ProcessStartInfo DelayProcess = new ProcessStartInfo()
            {
                Arguments = "/C " + CommandLine,
                UseShellExecute = true,
                Verb = "runas" /*admin*/,
                WorkingDirectory = SystemPath,
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
                FileName = SystemPath + @"\cmd.exe"
            };
            // Process.Start can return null with shell execution, in which case there is nothing
            // to wait for. Declining the elevation prompt makes Process.Start throw
            // Win32Exception, which reaches the caller.
            using (Process commandProcess = Process.Start(DelayProcess))
            {
                if (commandProcess != null)
                    commandProcess.WaitForExit();
            }
        }

        /// <summary>
        /// To quote a value for the command prompt so that it stays one argument     
        /// </summary>
        private static string quoteCommandArgument(string value)
        {
            // Example: a"b becomes "a""b". A null value throws NullReferenceException.
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// To restart BelreRix server in seperate thread       
        /// </summary>
        public void serverRestartcommandline(string commandLine)
        {
            // The form is created on the calling thread and used later only by the worker thread
            // started below.
            frmServerManager objfrmServerManager = new frmServerManager();
            string start_comm = null;
            try
            {
                Thread.Sleep(1000);
                // With g_SQLauthentication 0 and both a login and a password set, the service is
                // configured to run under that account, for example obj= "DOMAIN\svc". In every
                // other case it runs as LocalSystem.
                if (Config.g_SQLauthentication == 0)
                {
                    if (string.IsNullOrEmpty(Config.g_strLogin) || string.IsNullOrEmpty(Config.g_strPW))
                    {
                        start_comm = @"sc config miraLix obj= LocalSystem";
                    }
                    else
                    {
                        start_comm = @"sc config miraLix obj= " + quoteCommandArgument(Config.g_strLogin) + " password= " + quoteCommandArgument(Config.g_strPW) + "";
                    }
                }
                else
                {
                    start_comm = @"sc config miraLix obj= LocalSystem";
                }

                // The account change is started first, then the caller's command 1 s later.
                // Both are awaited, so the restart below begins only after both finish.
                setDelayedStart(start_comm);
                Thread.Sleep(1000);
                setDelayedStart(commandLine);

                // RestartServer runs on a new foreground thread, so this method returns before the
                // restart finishes and the process stays alive until it does.
                new Thread(() =>
                        {
                            objfrmServerManager.RestartServer();
                        }).Start();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }

        }

        /// <summary>
        /// To get SQL database after successfull SQL database and schema creation      
        /// </summary>
        public SqlConnection _getDatabaseConnectionString()
        {
            SqlConnectionStringBuilder connectionStringDB = new SqlConnectionStringBuilder();
            // Built only from Config fields, never from the registry. g_AuthMode 1 gives a SQL
            // login and any other value gives integrated security. The connection is returned
            // closed, and the caller opens and closes it.
            if (Config.g_AuthMode == 1) //sql authentication             
            {
                connectionStringDB.DataSource = Config.g_strServerName;
                connectionStringDB.InitialCatalog = Config.g_sqlDBName;
                connectionStringDB.IntegratedSecurity = false;
                connectionStringDB.UserID = Config.g_strLogin;
                connectionStringDB.Password = Config.g_strPW;
            }
            else //if command line is with windows authentication
            {
                connectionStringDB.DataSource = Config.g_strServerName;
                connectionStringDB.InitialCatalog = Config.g_sqlDBName;
                connectionStringDB.IntegratedSecurity = true;
            }
            return new SqlConnection(connectionStringDB.ConnectionString);
        }
    }
}
