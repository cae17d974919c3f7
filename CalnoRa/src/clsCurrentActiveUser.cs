/*
 * Resolves the Windows account behind a process, checks accounts against a domain directory and
 * SQL Server logins, manages one shared SQL connection, and keeps a per-user mode list in an
 * encrypted value read and written through registry.isdbFBorSQL. currentactiveUser chains three
 * helpers: getChildProcessName turns a process id into its performance-counter instance name,
 * getParentProcessID reads that instance's creating process id, and getCurrentUserName asks WMI
 * for that process's owner. registerUserAuthentication and readfromUserAuthentication share the
 * same pipe-delimited "name,mode" string, fetched with code 12 and stored with code 11.
 * SqlOpenorClose keeps its connection in the static sqlConnection between an open call and a later
 * close call.
 */
using System;
using System.Management;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Security.Cryptography;

using System.Data;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Security.Principal;

using System.Drawing.Printing;
using System.Net.NetworkInformation;

using System.DirectoryServices.AccountManagement;

namespace CalnoRa
{
    class clsCurrentActiveUser
    {
        /// <summary>
        /// Shared instance whose DecryptString and EncryptString convert the stored user list to
        /// and from plain text.
        /// </summary>
        public static Encrypt.crypto objcrypto = new Encrypt.crypto();

        /// <summary>
        /// Assigned only by SqlOpenorClose; null means no connection is currently held.
        /// </summary>
        private static SqlConnection sqlConnection = null;

        public static string currentactiveUser(int currentProcessID)
        {
            string currentUserName = null;

            try
            {
                // The order matters: the id becomes an instance name, that name gives the
                // creator's id, and that id gives the owner, so the result is the owner of the
                // parent of currentProcessID, not of currentProcessID itself.
                currentUserName = getCurrentUserName(getParentProcessID(getChildProcessName(currentProcessID)));

                // getCurrentUserName returns an empty string when WMI finds no process or GetOwner
                // fails, so this covers both cases.
                if (string.IsNullOrEmpty(currentUserName))
                {
                    currentUserName = Environment.UserName;
                }

            }
            catch (Exception ex)
            {
                // Any exception in the helper chain, such as the parent process having exited,
                // falls back to the account running this code.
                currentUserName = Environment.UserName;

                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": "
                                                  + ex.Message + System.Environment.NewLine + ex.StackTrace,
                                                  clsLogToFile.LOGTYPE.LogError,
                                                   true);

            }

            
            return (Environment.UserDomainName + "\\" + currentUserName);
            

        }
       

        /// <summary>
        /// Returns the owner's user name for processId via WMI, or an empty string when nothing
        /// matches, GetOwner fails or an exception is logged.
        /// </summary>
        private static string getCurrentUserName(int processId)
        {
            string strCurrentUserName;

            try
            {
                // processId is an int, so the concatenation can only add digits to the query.
                string query = "Select * From Win32_Process Where ProcessID = " + processId;

                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                ManagementObjectCollection moc = searcher.Get();
                foreach (ManagementObject mo in moc)
                {
                    // GetOwner writes its out parameters back into this array, and the first
                    // element receives the user name.
                    string[] o = new string[] { string.Empty };

                    int ret = Convert.ToInt32(mo.InvokeMethod("GetOwner", (object[])o));
                    // A zero return means success; any other value moves on to the next object,
                    // and if none succeeds the method falls through to the empty string.
                    if (ret == 0)
                    {
                        strCurrentUserName = o[0];

                        return strCurrentUserName;
                    }

                }
            }
            catch (Exception ex)
            {
                
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": "
                                                  + ex.Message + Environment.NewLine + ex.StackTrace,
                                                  clsLogToFile.LOGTYPE.LogError,
                                                   true);

            }
            return (string.Empty);
        }

        /// <summary>
        /// Performance counters name processes that share an image name as "name", "name#1",
        /// "name#2" and so on; this walks those names and returns the first whose "ID Process"
        /// value equals pid. Example: with three "svchost" processes, a pid that matches the third
        /// counter gives "svchost#2".
        /// </summary>
        private static string getChildProcessName(int pid)
        {
            String childProcess = null;

            try
            {
                // If pid no longer exists, this throws, the error is logged and null is returned.
                Process parentProcess = Process.GetProcessById(pid);
                String parentProcessName = parentProcess.ProcessName;
                Process[] processes = Process.GetProcessesByName(parentProcessName);
                for (int i = 0; i < processes.Length; i++)
                {
                    childProcess = (i == 0 ? parentProcessName : parentProcessName + "#" + i);
                    PerformanceCounter processIdCounter = new PerformanceCounter("Process", "ID Process", childProcess);
                    // pid is cast to float because NextValue returns a float.
                    if (processIdCounter.NextValue().Equals((float)pid))
                    {
                        return childProcess;
                    }
                }
            }
            catch (Exception ex)
            {
                
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": "
                                                    + ex.Message + Environment.NewLine + ex.StackTrace,
                                                    clsLogToFile.LOGTYPE.LogError,
                                                     true);

            }

            return (childProcess);
        }

        /// <summary>
        /// Has no try block, so a missing counter instance or an exited parent throws to
        /// currentactiveUser, which catches it and falls back to Environment.UserName.
        /// </summary>
        private static int getParentProcessID(string indexedProcessName)
        {
            PerformanceCounter processIdCounter = new PerformanceCounter("Process", "Creating Process ID", indexedProcessName);
            Process parentProcess = Process.GetProcessById((int)processIdCounter.NextValue());
            return parentProcess.Id;
        }

        /// <summary>
        /// Returns 0 when the account is not found or on any error, 1 when the sAMAccountName
        /// exists but the password fails, and 2 when the credentials validate. Unlike
        /// CheckUseronDomain, userName is used as given, with no domain prefix removed.
        /// </summary>
        public static int DoesUserExist(string userName, string strDomain,string strPW) //LDAP
        {
            int intReturn = 0;

            try
            {
                using (PrincipalContext context = new PrincipalContext(ContextType.Domain,strDomain))
                {
                    using(UserPrincipal user = UserPrincipal.FindByIdentity(context, IdentityType.SamAccountName,userName))
                    {
                        if (user != null) 
                        {
                            intReturn = 1;
                            // Credentials are checked only after the account lookup succeeds, so 2
                            // always implies 1.
                            if (context.ValidateCredentials(userName, strPW)) 
                            {
                                intReturn = 2;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                intReturn = 0;

                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": "
                                                   + ex.Message + Environment.NewLine + ex.StackTrace,
                                                   clsLogToFile.LOGTYPE.LogError,
                                                    true);

            }

            return (intReturn);
        }

        /// <summary>
        /// Returns 1 when a matching login exists, 0 when none matches, -1 when the scalar is null,
        /// and 2 when the query throws.
        /// </summary>
        public static int isuserinSQL(string userName) // SQL Username 

        {
            int intReturn = -1;
            int intCount = 0;
            try
            {
                // g_dbType is switched to SQL before cwDB is created, and the finally block resets
                // it whether the query succeeds or throws.
                Config.g_dbType = (int)DB_GENERAL.DBTYPE.DBTYPE_SQL;
                cwDB objDB = new cwDB();

                // The match ignores case because both sides are lowercased, and the name is
                // trimmed first; single quotes are doubled, so "d'art" becomes 'd''art'.
                object oCount = objDB.ExecuteScalarQuery("SELECT COUNT(*) FROM SYSLOGINS WHERE LOWER(NAME) = '" + (userName.ToLower().Trim().Replace("'", "''")) + "'");

                intReturn = oCount == null ? -1 : Convert.ToInt32(oCount) > 0 ? 1 : 0;

                intCount = oCount == null ? 0 : Convert.ToInt32(oCount);

                // The count is logged on every successful query, including a count of zero.
                clsLogToFile.WriteFile("Credentials: " + userName + " Count:" + intCount, clsLogToFile.LOGTYPE.LogInfo, true);
            }
            catch (Exception ex)
            {
                intReturn = 2;

                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": "
                                                    + ex.Message + Environment.NewLine + ex.StackTrace,
                                                     clsLogToFile.LOGTYPE.LogError,
                                                      true);

            }
            finally
            {
                // Resets the global database type from registry.isdbFBorSQL with code 2, whatever
                // value it held before this method ran.
                Config.g_dbType = Convert.ToInt32(registry.isdbFBorSQL("", 2, (int)DB_GENERAL.DBTYPE.DBTYPE_SQL));
            }

            return (intReturn);
        }


        /// <summary>
        /// Builds a connection string for the master database on strServerInstance, using Windows
        /// integrated security and a 10-second connect timeout; returns null after logging if the
        /// builder throws.
        /// </summary>
        public static string createSQLConnectionString(string strServerInstance)
        {
            string strConnection = null;
            try
            {
                SqlConnectionStringBuilder sqlbuilder = new SqlConnectionStringBuilder();
                sqlbuilder.DataSource = strServerInstance;
                sqlbuilder.InitialCatalog = "master";
                sqlbuilder.IntegratedSecurity = true;
                sqlbuilder.ConnectTimeout = Convert.ToInt32(10);

                strConnection = sqlbuilder.ConnectionString;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": "
                                                    + ex.Message + Environment.NewLine + ex.StackTrace,
                                                     clsLogToFile.LOGTYPE.LogError,
                                                      true);

            }
            return (strConnection);
        }


        /// <summary>
        /// Opens a connection when intVal is 1 and closes it for any other value; returns true on
        /// success and false after logging an exception. A close call with nothing open does
        /// nothing and still returns true.
        /// </summary>
        public static bool SqlOpenorClose(int intVal)
        {
            bool bResult = false;          

            // The connection is kept in a static field between the open and close calls.

                    
            try 
            {
                if (intVal == 1)
                {
                    if (sqlConnection != null)
                    {
                        // Closes any earlier connection before it is replaced, so repeated open
                        // calls do not leave it open.
                        sqlConnection.Close();
                    }
                    sqlConnection = new SqlConnection(Config.g_setConnectionString);
                    // If Open throws, sqlConnection already holds the new, unopened object; a
                    // later close call sees its Closed state and only sets it to null.
                    sqlConnection.Open();
                }
                else
                {
                    if (sqlConnection != null)
                    {
                        if (sqlConnection.State != System.Data.ConnectionState.Closed)
                        {
                            sqlConnection.Close();
                        }
                        // Setting the field to null lets the next open call know there is nothing
                        // left to close.
                        sqlConnection = null;
                    }
                }
                bResult = true;
            }
            catch (Exception ex) 
            {
                bResult = false;

                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": "
                                                  + ex.Message + Environment.NewLine + ex.StackTrace,
                                                  clsLogToFile.LOGTYPE.LogError,
                                                   true);

            }

            return bResult;
        }

        /// <summary>
        /// Returns 1 when the sAMAccountName exists on strDomain, and 0 when it does not or on any
        /// error.
        /// </summary>
        public static int CheckUseronDomain(string userName, string strDomain)
        {
            int intRet = 0;
            string strfnUserName = null;
            try
            {
                strfnUserName = userName.IndexOf('\\') > 0 ? userName.Split('\\')[1] : userName;  // In case domain name is attached with username
                using (PrincipalContext context = new PrincipalContext(ContextType.Domain, strDomain))
                {
                    using (UserPrincipal user = UserPrincipal.FindByIdentity(context, IdentityType.SamAccountName, strfnUserName))
                    {
                        if (user != null)
                        {
                            intRet = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                intRet = 0;

                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": "
                                                   + ex.Message + Environment.NewLine + ex.StackTrace,
                                                   clsLogToFile.LOGTYPE.LogError,
                                                    true);

            }
            return intRet;
        }


        /// <summary>
        /// The stored value has the form "|name,mode|name,mode|"; this replaces the mode in the
        /// user's entry or appends a new entry, then writes the whole list back. The read passes
        /// selectedMode as its third argument.
        /// </summary>
        public static void registerUserAuthentication(string _userName, int selectedMode)
        {
            string readValue = null;
            string strfnUserName = null;
            string writeValue = null;
            bool userisThere = false;
            string g_strtemp = null;
            try
            {

                strfnUserName = _userName.IndexOf('\\') > 0 ? _userName.Split('\\')[1] : _userName;  // In case domain name is attached with username

                readValue = clsCurrentActiveUser.objcrypto.DecryptString((string)registry.isdbFBorSQL("", 12, selectedMode));

                if (!string.IsNullOrEmpty(readValue))
                {
                    if (readValue.IndexOf('|') > -1)
                    {
                        foreach (var val in readValue.Split('|'))
                        {
                            if (!string.IsNullOrEmpty(val))
                            {
                                // The trimmed user name is compared with the stored name
                                // case-sensitively.
                                if (strfnUserName.Trim() == val.Split(',')[0].ToString())
                                {
                                    // Example: with "|user1,1|user2,2|" stored, registering user2
                                    // with mode 1 rebuilds it as "|user1,1|user2,1|".
                                    g_strtemp = val.Split(',')[0] + "," + selectedMode.ToString() + "|";
                                    userisThere = true;
                                }
                                else
                                {
                                    g_strtemp = val + "|";
                                }

                                // The first kept entry gets a leading "|" so the rebuilt list
                                // keeps the same framing as the stored one.
                                writeValue = string.IsNullOrEmpty(writeValue) ? "|" + g_strtemp : writeValue + g_strtemp;
                            }
                        }

                        if (!userisThere)
                        {
                            // Example: adding user3 with mode 2 to "|user1,1|" gives
                            // "|user1,1|user3,2|".
                            writeValue = writeValue + strfnUserName + "," + selectedMode.ToString() + "|";
                        }
                    }
                }
                else
                {
                    // With nothing stored yet, the list starts as a single entry such as
                    // "|user3,2|".
                    writeValue = "|" + strfnUserName + "," + selectedMode.ToString() + "|";
                }

                registry.isdbFBorSQL(objcrypto.EncryptString(writeValue), 11, selectedMode);


            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": "
                                                    + ex.Message + Environment.NewLine + ex.StackTrace,
                                                     clsLogToFile.LOGTYPE.LogError,
                                                      true);

            }


        }

        /// <summary>
        /// Returns the mode stored for the user, or DBTYPE_FB when the user is absent, the list is
        /// empty or an error occurs. The read always passes DBTYPE_SQL as its third argument,
        /// unlike registerUserAuthentication.
        /// </summary>
        public static int readfromUserAuthentication(string _userName)
        {
            int intRet = (int)DB_GENERAL.DBTYPE.DBTYPE_FB;
            string readValue = null;
            string strfnUserName = null;
            try
            {
                strfnUserName = _userName.IndexOf('\\') > 0 ? _userName.Split('\\')[1] : _userName;  // In case domain name is attached with username

                readValue = clsCurrentActiveUser.objcrypto.DecryptString((string)registry.isdbFBorSQL("", 12, (int)DB_GENERAL.DBTYPE.DBTYPE_SQL));

                if (!string.IsNullOrEmpty(readValue))
                {
                    if (readValue.IndexOf('|') > -1)
                    {
                        foreach (var val in readValue.Split('|'))
                        {
                            if (!string.IsNullOrEmpty(val))
                            {
                                if (strfnUserName.Trim() == val.Split(',')[0].ToString())
                                {
                                    // Example: the entry "user2,2" gives 2; a value that is not a
                                    // number throws, and the catch block returns DBTYPE_FB.
                                    intRet = Convert.ToInt16(val.Split(',')[1]);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                intRet = (int)DB_GENERAL.DBTYPE.DBTYPE_FB;

                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": "
                                                    + ex.Message + Environment.NewLine + ex.StackTrace,
                                                     clsLogToFile.LOGTYPE.LogError,
                                                      true);

            }
            return (intRet);
        }
    }
}
