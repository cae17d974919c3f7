using System;

namespace CalnoRa.Upgrade
{
    /// <summary>
    /// Statements of the 5.0.2.0 step (clsDataProcess.UpgradeTo_5_0_2_0): the idle shutdown
    /// time of the shutdown schedules, the IP bypass list, the upload port, new URL categories,
    /// and the procedures that the power manager, the server and the console call for them.
    /// </summary>
    public class clsUpgrade_5_0_2_0
    {
        public string CREATESHUTDOWNIDLECOLUMN()
        {
            return " ALTER TABLE GROUP_SHT_SCHEDULER_TABLE ADD SCH_IDLETIME INTEGER DEFAULT 0";
        }

        public string CREATE_BYPASSIP_TABLE()
        {
            return " CREATE TABLE BYPASS_IP_TABLE ( " + Environment.NewLine +
                   "   BYPASS_IP_ID INTEGER NOT NULL PRIMARY KEY, " + Environment.NewLine +
                   "   IP_ADDRESS VARCHAR(64))";
        }

        public string CREATE_BYPASSENABLE_COLUMN()
        {
            return " ALTER TABLE SETTINGS_TABLE ADD BYPASS_ENABLE SMALLINT DEFAULT 0";
        }

        public string CREATE_COLUMN_UPLOADPORT()
        {
            return " ALTER TABLE SETTINGS_TABLE ADD UPLOAD_PORT INTEGER";
        }

        public string CREATE_BYPASSIP_GENERATOR()
        {
            return " CREATE GENERATOR BYPASS_IP_TABLE_GEN";
        }

        public string CREATE_BYPASSIP_TRIGGER()
        {
            return " CREATE TRIGGER BYPASS_IP_TABLE_BI FOR BYPASS_IP_TABLE " + Environment.NewLine +
                   " ACTIVE BEFORE INSERT POSITION 0 " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   IF (NEW.BYPASS_IP_ID IS NULL) THEN " + Environment.NewLine +
                   "     NEW.BYPASS_IP_ID = GEN_ID(BYPASS_IP_TABLE_GEN, 1); " + Environment.NewLine +
                   " END";
        }

        public string UPDATEDEFAULTIDLEVALUE()
        {
            return " UPDATE GROUP_SHT_SCHEDULER_TABLE SET SCH_IDLETIME = 0";
        }

        public string UPDATEDEFAULTVALUE_IPBYPASS()
        {
            return " UPDATE SETTINGS_TABLE SET BYPASS_ENABLE = 0";
        }

        /// <summary>
        /// The upload port starts one above the console port.
        /// </summary>
        public string UPDATEDEAFULTVALUE_UPLOADPORT()
        {
            return " UPDATE SETTINGS_TABLE SET UPLOAD_PORT = CONSOLE_PORT + 1 WHERE UPLOAD_PORT IS NULL";
        }

        public string ALTERSP_GROUP_PUT_SHUTDOWN_SCH_PM()
        {
            return " ALTER PROCEDURE GROUP_PUT_SHUTDOWN_SCH_PM( " + Environment.NewLine +
                   "   GROUP_ID INTEGER, DAILY_WEEKLY SMALLINT, WEEKDAYS SMALLINT, SCH_TYPE SMALLINT, " + Environment.NewLine +
                   "   SCH_TIME VARCHAR(25), SCH_IDLESHUT INTEGER) " + Environment.NewLine +
                   " RETURNS(GROUP_SCHEDULER_ID INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   GROUP_SCHEDULER_ID = GEN_ID(GROUP_SHT_SCHEDULER_GEN, 1); " + Environment.NewLine +
                   "   INSERT INTO GROUP_SHT_SCHEDULER_TABLE (GROUP_SCHEDULER_ID, GROUP_ID, DAILY_WEEKLY, WEEKDAYS, SCH_TYPE, SCH_TIME, SCH_IDLETIME) " + Environment.NewLine +
                   "   VALUES (:GROUP_SCHEDULER_ID, :GROUP_ID, :DAILY_WEEKLY, :WEEKDAYS, :SCH_TYPE, :SCH_TIME, :SCH_IDLESHUT); " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }

        public string ALTERSP_GROUP_SET_SHUTDOWN_SCH_PM()
        {
            return " ALTER PROCEDURE GROUP_SET_SHUTDOWN_SCH_PM( " + Environment.NewLine +
                   "   GROUP_SCHEDULER_ID INTEGER, DAILY_WEEKLY SMALLINT, WEEKDAYS SMALLINT, SCH_TYPE SMALLINT, " + Environment.NewLine +
                   "   SCH_TIME VARCHAR(25), SCH_IDLESHUT INTEGER) " + Environment.NewLine +
                   " RETURNS(RESULT_ID INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   UPDATE GROUP_SHT_SCHEDULER_TABLE SET DAILY_WEEKLY = :DAILY_WEEKLY, WEEKDAYS = :WEEKDAYS, " + Environment.NewLine +
                   "     SCH_TYPE = :SCH_TYPE, SCH_TIME = :SCH_TIME, SCH_IDLETIME = :SCH_IDLESHUT " + Environment.NewLine +
                   "   WHERE GROUP_SCHEDULER_ID = :GROUP_SCHEDULER_ID; " + Environment.NewLine +
                   "   RESULT_ID = ROW_COUNT; " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }

        public string ALTERSP_GROUP_GET_SHUTDOWN_SCH_PM()
        {
            return " ALTER PROCEDURE GROUP_GET_SHUTDOWN_SCH_PM(GROUP_ID INTEGER) " + Environment.NewLine +
                   " RETURNS(GROUP_SCHEDULER_ID INTEGER, DAILY_WEEKLY SMALLINT, WEEKDAYS SMALLINT, " + Environment.NewLine +
                   "   SCH_TYPE SMALLINT, SCH_TIME TIMESTAMP, SCH_IDLETIME INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " DECLARE VARIABLE TEMP_SCH_TIME_STRING VARCHAR(25); " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   FOR SELECT GROUP_SCHEDULER_ID, DAILY_WEEKLY, WEEKDAYS, SCH_TYPE, CAST(SCH_TIME AS TIME), SCH_IDLETIME " + Environment.NewLine +
                   "     FROM GROUP_SHT_SCHEDULER_TABLE WHERE GROUP_ID = :GROUP_ID " + Environment.NewLine +
                   "     INTO :GROUP_SCHEDULER_ID, :DAILY_WEEKLY, :WEEKDAYS, :SCH_TYPE, :TEMP_SCH_TIME_STRING, :SCH_IDLETIME " + Environment.NewLine +
                   "   DO " + Environment.NewLine +
                   "   BEGIN " + Environment.NewLine +
                   "     SCH_TIME = CAST('1970-1-1 ' || :TEMP_SCH_TIME_STRING AS TIMESTAMP); " + Environment.NewLine +
                   "     SUSPEND; " + Environment.NewLine +
                   "   END " + Environment.NewLine +
                   " END";
        }

        /// <summary>
        /// The schedules of every group that fall on the given time, with the group's shutdown
        /// switch, as the server's power manager reads them.
        /// </summary>
        public string ALTERSP_SHUTDOWN_GET_SCHEDULER_PM()
        {
            return " ALTER PROCEDURE SHUTDOWN_GET_SCHEDULER_PM(SCH_TIME VARCHAR(25)) " + Environment.NewLine +
                   " RETURNS(GROUP_ID INTEGER, DAILY_WEEKLY SMALLINT, WEEKDAYS SMALLINT, SCHEDULER_TYPE SMALLINT, " + Environment.NewLine +
                   "   ENABLE_SHT_SCH SMALLINT, SCH_IDLETIME INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   FOR SELECT GST.GROUP_ID, GST.DAILY_WEEKLY, GST.WEEKDAYS, GST.SCH_TYPE, GSD.ENABLE_SHT_SCH, GST.SCH_IDLETIME " + Environment.NewLine +
                   "     FROM GROUP_SHT_SCHEDULER_TABLE GST LEFT JOIN GROUP_SHUTDOWN_DETAILS GSD ON GSD.GROUP_ID = GST.GROUP_ID " + Environment.NewLine +
                   "     WHERE CAST(GST.SCH_TIME AS TIME) = CAST(:SCH_TIME AS TIME) " + Environment.NewLine +
                   "     INTO :GROUP_ID, :DAILY_WEEKLY, :WEEKDAYS, :SCHEDULER_TYPE, :ENABLE_SHT_SCH, :SCH_IDLETIME " + Environment.NewLine +
                   "   DO SUSPEND; " + Environment.NewLine +
                   " END";
        }

        /// <summary>
        /// Copies one group's shutdown schedules, with their idle time, to another group.
        /// </summary>
        public string ALTERSP_COPY_SET_SETTING_PM()
        {
            return new CalnoRa.clsUpgrade_4_2_0_6().COPY_SET_SETTING_PM().Replace("CREATE PROCEDURE COPY_SET_SETTING_PM", "CREATE OR ALTER PROCEDURE COPY_SET_SETTING_PM");
        }

        private string InsertCategory(int intCategoryID, string strCategoryName)
        {
            return " INSERT INTO CATEGORY_TABLE (CATEGORY_ID, CATEGORY_NAME) " +
                   " SELECT " + intCategoryID + ", '" + strCategoryName.Replace("'", "''") + "' FROM RDB$DATABASE " +
                   " WHERE NOT EXISTS (SELECT 1 FROM CATEGORY_TABLE WHERE CATEGORY_ID = " + intCategoryID + ")";
        }

        public string INSERT_CATEGORIES_ADS() { return InsertCategory(2, "Ads"); }
        public string INSERT_CATEGORIES_CDN() { return InsertCategory(10, "CDN"); }
        public string INSERT_CATEGORIES_EMPTYSITE() { return InsertCategory(18, "Empty site"); }
        public string INSERT_CATEGORIES_ERROR_SITES() { return InsertCategory(20, "Error site can't be accessed"); }
        public string INSERT_CATEGORIES_DNSERROR() { return InsertCategory(21, "DNS error site can't be resolved"); }
        public string INSERT_CATEGORIES_LINKFARM() { return InsertCategory(39, "Link farm"); }
        public string INSERT_CATEGORIES_GENERAL_NOTPORN() { return InsertCategory(49, "General - not porn"); }
        public string INSERT_CATEGORIES_SAFE() { return InsertCategory(61, "Safe"); }
        public string INSERT_CATEGORIES_SITEUNDERCONSTRUCTION() { return InsertCategory(73, "Site under construction or not available"); }
        public string INSERT_CATEGORIES_URLSHORTNER() { return InsertCategory(75, "URL shortner"); }
        public string INSERT_CATEGORIES_LOCALIP() { return InsertCategory(90, "Local IP"); }
        public string INSERT_CATEGORIES_ISP() { return InsertCategory(97, "ISP"); }
        public string INSERT_CATEGORIES_TRACKER() { return InsertCategory(98, "Tracker"); }
        public string INSERT_CATEGORIES_IMAGES_CDN() { return InsertCategory(124, "Images CDN"); }
        public string INSERT_CATEGORIES_IMAGESCDN_UNKNOWN() { return InsertCategory(125, "Images CDN Unknown"); }
        public string INSERT_CATEGORIES_USERGENERATED() { return InsertCategory(130, "User generated content"); }
        public string INSERT_CATEGORIES_API() { return InsertCategory(144, "API"); }

        public string SPBYPASS_IP_GET_ENABLE_VALUE()
        {
            return " CREATE OR ALTER PROCEDURE BYPASS_IP_GET_ENABLE_VALUE " + Environment.NewLine +
                   " RETURNS(BYPASS_ENABLE SMALLINT) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   SELECT BYPASS_ENABLE FROM SETTINGS_TABLE WHERE SETTINGS_ID = 1 INTO :BYPASS_ENABLE; " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }

        public string SPBYPASS_IP_GET_IPADDRESS()
        {
            return " CREATE OR ALTER PROCEDURE BYPASS_IP_GET_IPADDRESS " + Environment.NewLine +
                   " RETURNS(IP_ADDRESS VARCHAR(64)) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   FOR SELECT IP_ADDRESS FROM BYPASS_IP_TABLE ORDER BY BYPASS_IP_ID INTO :IP_ADDRESS DO SUSPEND; " + Environment.NewLine +
                   " END";
        }

        public string SPBYPASS_IP_SET_ENABLE_VALUE()
        {
            return " CREATE OR ALTER PROCEDURE BYPASS_IP_SET_ENABLE_VALUE(BYPASS_ENABLE SMALLINT) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   UPDATE SETTINGS_TABLE SET BYPASS_ENABLE = :BYPASS_ENABLE; " + Environment.NewLine +
                   " END";
        }

        public string SPBYPASS_IP_SET_IPADDRESS()
        {
            return " CREATE OR ALTER PROCEDURE BYPASS_IP_SET_IPADDRESS(IP_ADDRESS VARCHAR(64)) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   IF (NOT EXISTS(SELECT 1 FROM BYPASS_IP_TABLE WHERE IP_ADDRESS = :IP_ADDRESS)) THEN " + Environment.NewLine +
                   "     INSERT INTO BYPASS_IP_TABLE (IP_ADDRESS) VALUES (:IP_ADDRESS); " + Environment.NewLine +
                   " END";
        }

        public string SPBYPASS_IP_DELETE_IPADDRESS()
        {
            return " CREATE OR ALTER PROCEDURE BYPASS_IP_DELETE_IPADDRESS(IP_ADDRESS VARCHAR(64)) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   DELETE FROM BYPASS_IP_TABLE WHERE IP_ADDRESS = :IP_ADDRESS; " + Environment.NewLine +
                   " END";
        }

        public string SP_SETTIGNS_GET_SERVER_PORTS()
        {
            return " CREATE OR ALTER PROCEDURE SETTINGS_GET_SERVERPORTS " + Environment.NewLine +
                   " RETURNS(CLIENT_PORT INTEGER, CONSOLE_PORT INTEGER, UPLOAD_PORT INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   SELECT CLIENT_PORT, CONSOLE_PORT, UPLOAD_PORT FROM SETTINGS_TABLE WHERE SETTINGS_ID = 1 " + Environment.NewLine +
                   "     INTO :CLIENT_PORT, :CONSOLE_PORT, :UPLOAD_PORT; " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }

        public string SP_SETTINGS_PORTS_SET()
        {
            return " CREATE OR ALTER PROCEDURE SETTINGS_PORTS_SET(CLIENT_PORT INTEGER, CONSOLE_PORT INTEGER, UPLOAD_PORT INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   UPDATE SETTINGS_TABLE SET CLIENT_PORT = :CLIENT_PORT, CONSOLE_PORT = :CONSOLE_PORT, UPLOAD_PORT = :UPLOAD_PORT; " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }

        public string SP_SETTINGS_PORTS_GET()
        {
            return " CREATE OR ALTER PROCEDURE SETTINGS_PORTS_GET " + Environment.NewLine +
                   " RETURNS(CLIENT_PORT INTEGER, CONSOLE_PORT INTEGER, UPLOAD_PORT INTEGER) " + Environment.NewLine +
                   " AS " + Environment.NewLine +
                   " BEGIN " + Environment.NewLine +
                   "   SELECT CLIENT_PORT, CONSOLE_PORT, UPLOAD_PORT FROM SETTINGS_TABLE " + Environment.NewLine +
                   "     INTO :CLIENT_PORT, :CONSOLE_PORT, :UPLOAD_PORT; " + Environment.NewLine +
                   "   SUSPEND; " + Environment.NewLine +
                   " END";
        }
    }
}
