/*
 * Reads and writes application settings under one vendor key in HKEY_LOCAL_MACHINE and logs
 * through clsLogToFile. registryValues reads one of four fixed values and uses the Wow6432Node
 * path whenever the process is 64-bit. setRegistryValue first calls setRegistryPath, which uses
 * that path if the key exists there, and then writes the value. The write path is kept per
 * instance in g_strRegistryPath. A failed read is logged and returns null, and a failed write is
 * logged and rethrown.
 */
using System;
using System.Security.AccessControl;
using Microsoft.Win32;

namespace DBCompression
{
    internal class clsRegistry_
    {
        private static string strRegPath = "SOFTWARE\\BelreRix\\miraLix";
        private static string str64bitRegPath = "SOFTWARE\\Wow6432Node\\BelreRix\\miraLix";
        /// <summary>
        /// Stays empty until setRegistryPath runs; setRegistryValue refreshes it before every
        /// write.
        /// </summary>
        private string g_strRegistryPath = "";

        /// <summary>
        /// setVal picks the value: 0 reads DBType, 1 reads a value chosen by SQLAuthentication, 2
        /// reads SQLAuthentication and 3 reads SQLDBName. Any other number, a missing key or an
        /// error returns null.
        /// </summary>
        public object registryValues(int setVal)
        {

            RegistryKey objSubKey = null;
            object regKeyValue = null;
            try
            {
                // A process with 8-byte pointers is 64-bit, and it reads the Wow6432Node path,
                // which is where 32-bit entries appear to a 64-bit process.
                objSubKey = (IntPtr.Size == 8) ?
                  Registry.LocalMachine.OpenSubKey(str64bitRegPath) :
                  Registry.LocalMachine.OpenSubKey(strRegPath);

                if (objSubKey != null)
                {
                    switch (setVal)
                    {
                        case 0:
                            regKeyValue = objSubKey.GetValue("DBType");
                            break;
                        case 1:
                            {
                                // Convert.ToInt16 turns a missing value into 0. So an absent value
                                // or 0 reads cwSQLWindow, and any other number reads cwSQLServer.
                                string v_strTemp = Convert.ToInt16(objSubKey.GetValue("SQLAuthentication")) == 0 ? "cwSQLWindow" : "cwSQLServer";
                                regKeyValue = objSubKey.GetValue(v_strTemp);
                                break;
                            }
                        case 2:
                            regKeyValue = objSubKey.GetValue("SQLAuthentication");
                            break;
                        case 3:
                            regKeyValue = objSubKey.GetValue("SQLDBName");
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                // The error is logged at info level with a timestamp, and the caller only sees
                // null.
                clsLogToFile.WriteFile("DBCompression::" + ex.Message, clsLogToFile.LOGTYPE.bcLogInfo, true);
            }
            return regKeyValue;
        }

        /// <summary>
        /// Returns true on success. Any failure is logged with its HRESULT and rethrown, so false
        /// never reaches the caller.
        /// </summary>
        public bool setRegistryValue(string strKey, string strValue)
        {
            bool blnRetVal = false;
            RegistryKey objSubKey;
            string strRegistryPath = g_strRegistryPath;
            clsLogToFile.WriteFile("DBCompression: DEBUG: Updating registry value, regpath: " + strRegistryPath + ", Key: " + strKey + ", Value:" + strValue, clsLogToFile.LOGTYPE.bcLogInfo, true);

            try
            {
                this.setRegistryPath();
                strRegistryPath = g_strRegistryPath;
                // The key is opened writable. If it is absent it is created, and the value is
                // written as a string either way.
                objSubKey = Registry.LocalMachine.OpenSubKey(strRegistryPath, true);
                if (objSubKey == null)
                {
                    objSubKey = Registry.LocalMachine.CreateSubKey(strRegistryPath);
                    objSubKey.SetValue(strKey, strValue);
                }
                else
                {
                    objSubKey.SetValue(strKey, strValue);
                }
                blnRetVal = true;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("DBCompression: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objSubKey = null;
            }

            return blnRetVal;
        }

        #region REGISTRY PATH for 64 bit machine
        //sets the reg path based on 64 bit machine
        public void setRegistryPath()
        {
            try
            {
                RegistryKey objSubKey;
                objSubKey = Registry.LocalMachine.OpenSubKey(str64bitRegPath);
                // Unlike registryValues, the choice here depends on whether the Wow6432Node key
                // exists, not on the process's bitness.
                g_strRegistryPath = (objSubKey != null) ? str64bitRegPath : strRegPath;
                clsLogToFile.WriteFile("DBCompression: Registry Path :" + g_strRegistryPath.ToString(), clsLogToFile.LOGTYPE.bcLogInfo, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("DBCompression: SetRegistryPath: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ", Message: " + ex.Message + "," + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
        }
        #endregion
    }
}
