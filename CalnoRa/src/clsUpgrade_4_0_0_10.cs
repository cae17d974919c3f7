using System;

namespace CalnoRa
{
    /// <summary>
    /// Statements of the 4.0.0.10 step: the 64-bit client path beside the client path, and the
    /// procedures the console's client-upgrade settings call (009 clsUpgrade).
    /// </summary>
    public class clsUpgrade_4_0_0_10
    {
        public string ADD_CLIENT_PATH_64()
        {
            return " ALTER TABLE SETTINGS_TABLE ADD CLIENT_PATH_64 VARCHAR(2000)";
        }

        public string SETTINGS_GET_CLIENT_INFO()
        {
            return " CREATE OR ALTER PROCEDURE SETTINGS_GET_CLIENT_INFO " + Environment.NewLine +
                   " RETURNS(AUTO_UPGRADE SMALLINT, CLIENT_PATH VARCHAR(1000), REBOOT SMALLINT, CLIENT_PATH_64 VARCHAR(2000)) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   SELECT AUTO_UPGRADE, CLIENT_PATH, REBOOT, CLIENT_PATH_64 FROM SETTINGS_TABLE " + Environment.NewLine +
                   "     INTO :AUTO_UPGRADE, :CLIENT_PATH, :REBOOT, :CLIENT_PATH_64; " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }

        public string SETTINGS_SET_CLIENT_INFO()
        {
            return " CREATE OR ALTER PROCEDURE SETTINGS_SET_CLIENT_INFO(AUTO_UPGRADE SMALLINT, CLIENT_PATH VARCHAR(1000), CLIENT_PATH_64 VARCHAR(2000)) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   UPDATE SETTINGS_TABLE SET AUTO_UPGRADE = :AUTO_UPGRADE, CLIENT_PATH = :CLIENT_PATH, CLIENT_PATH_64 = :CLIENT_PATH_64; " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }

        /// <summary>
        /// Platform 64 sets the 64-bit client path, any other value the client path.
        /// </summary>
        public string SETTINGS_SET_CLIENT_PATH()
        {
            return " CREATE OR ALTER PROCEDURE SETTINGS_SET_CLIENT_PATH(PLATFORM INTEGER, CLIENT_PATH VARCHAR(2000)) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   IF (PLATFORM = 64) THEN " + Environment.NewLine +
                   "     UPDATE SETTINGS_TABLE SET CLIENT_PATH_64 = :CLIENT_PATH; " + Environment.NewLine +
                   "   ELSE " + Environment.NewLine +
                   "     UPDATE SETTINGS_TABLE SET CLIENT_PATH = :CLIENT_PATH; " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }
    }
}
