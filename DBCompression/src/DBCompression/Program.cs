using System;
using System.Windows.Forms;
using Encrypt;

namespace DBCompression
{
    static class Program
    {
        /// <summary>
        /// Reads the server's database settings from the registry into config, decrypts the SQL
        /// Server connection value and compresses the database once.
        /// </summary>
        [STAThread]
        static void Main()
        {
            clsRegistry_ objRegistry = new clsRegistry_();
            crypto objCrypto = new crypto();
            try
            {
                clsLogToFile.WriteFile("DBCompression: Started.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                config.dbType = Convert.ToInt32(objRegistry.registryValues(0));
                config.sqlAuth = Convert.ToInt32(objRegistry.registryValues(2));
                config.dbName = Convert.ToString(objRegistry.registryValues(3));
                if (config.dbType == 1)
                {
                    config.connectionString = objCrypto.DecryptString(Convert.ToString(objRegistry.registryValues(1)));
                }
                int intResult = new clsCompression().CompressDatabase();
                clsLogToFile.WriteFile("DBCompression: Finished with status " + intResult + ".", clsLogToFile.LOGTYPE.bcLogInfo, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("DBCompression: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
    }
}
