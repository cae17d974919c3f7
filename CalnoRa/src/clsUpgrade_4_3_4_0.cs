/*
 * Holds one schema-upgrade step as SQL text. It adds backup-scheduling columns to SETTINGS_TABLE,
 * creates stored procedures that read and write those columns, and creates a procedure that seeds
 * a 'Zipped Files' download category with archive extensions. All methods but one only return a
 * statement string, and running it is left to the caller. The column ALTERs must run before the
 * procedures that name those columns are created. DOWNLOADFILTER_MODIFICATION is the one method
 * that touches the database: it calls the seeding procedure by name, so it works only after the
 * text from DOWNLOAD_FILTER_ADD_ZIP_CAT_BC has been executed.
 */
using System;

namespace CalnoRa
{
    /// <summary>
    /// The class has no fields, and every method builds its result fresh on each call, so any
    /// instance gives the same output and instances can be created as needed.
    /// </summary>
    public class clsUpgrade_4_3_4_0
    {
        /// <summary>
        /// Returns the DDL that creates the seeding procedure; it does not create it. The procedure
        /// first counts categories whose upper-cased name contains 'ZIPPED FILES' anywhere, because
        /// LIKE is wrapped in '%' on both sides. A name such as 'Old Zipped Files' therefore also
        /// counts and skips all inserts. Only when the count is 0 does it insert the category and
        /// then look up its CATEGORY_ID by exact case-insensitive match. That lookup finds exactly
        /// the new row, since no name containing the text existed before. The insert supplies only
        /// CATEGORY_NAME, so the ID must come from the table itself. The procedure then adds 21
        /// extension rows, from '.7z' to '.zip', each linked to that ID. Running it a second time
        /// finds the category and changes nothing.
        /// </summary>
        public string DOWNLOAD_FILTER_ADD_ZIP_CAT_BC() => 
            " CREATE PROCEDURE DOWNLOAD_FILTER_ADD_ZIP_CAT_BC  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_COUNT INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_NAME VARCHAR(40);  " + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_ID INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE GROUP_ID INTEGER;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " /*Category='Zipped Files'*/  " + Environment.NewLine +
            "   CATEGORY_ID=0;  " + Environment.NewLine +
            "   CATEGORY_COUNT=0;  " + Environment.NewLine +
            "   CATEGORY_NAME='Zipped Files';  " + Environment.NewLine +
            "   SELECT COUNT(CATEGORY_ID) FROM FILE_CATEGORY_TABLE WHERE UPPER(CATEGORY_NAME) LIKE '%' || UPPER(:CATEGORY_NAME) || '%' INTO :CATEGORY_COUNT;  " + Environment.NewLine +
            "        IF (CATEGORY_COUNT=0) THEN  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "        /*INSERT 'Zipped Files' CATEGORY INTO FILE CATEGORY TABLE*/  " + Environment.NewLine +
            "          " + Environment.NewLine +
            "          INSERT INTO FILE_CATEGORY_TABLE (CATEGORY_NAME)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          (:CATEGORY_NAME);  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "          SELECT CATEGORY_ID FROM FILE_CATEGORY_TABLE WHERE UPPER(CATEGORY_NAME)=UPPER(:CATEGORY_NAME) INTO :CATEGORY_ID;  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "         /*INSERT THE FILE TYPES OF ZIPPED FILES CATEGORY*/  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "          INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.7z',:CATEGORY_ID);  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "  \t\t INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.arj',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.cfs',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.cpt',:CATEGORY_ID);  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "  \t\tINSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.dgca',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.dmg',:CATEGORY_ID);  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.egg',:CATEGORY_ID);  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "  \t\tINSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.gca',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.kgb',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.lha',:CATEGORY_ID);  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "  \t\tINSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.lzx',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "          INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.mpq',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.pea',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.qda',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.rar',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.rzip',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.sqx',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.uda',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.uharc',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.xar',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "           INSERT INTO FILE_EXT_TABLE  " + Environment.NewLine +
            "          (FILE_EXT_NAME,CATEGORY_ID)  " + Environment.NewLine +
            "          VALUES  " + Environment.NewLine +
            "          ('.zip',:CATEGORY_ID);  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            " SUSPEND;  " + Environment.NewLine +
            " END";

        /// <summary>
        /// Runs the seeding procedure created from DOWNLOAD_FILTER_ADD_ZIP_CAT_BC, so that
        /// procedure must already exist in the database. Any exception is logged and swallowed, so
        /// the caller cannot tell from this method whether the seeding ran.
        /// </summary>
        public void DOWNLOADFILTER_MODIFICATION()
        {
            cwDB clsCWDB = null;
            obviTor dtProc = null;

            try
            {
                clsCWDB = new cwDB();
                dtProc = new obviTor();
                // Passes the procedure by name together with the freshly created obviTor instance;
                // nothing from the call is read back here.
                clsCWDB.ExecuteStoredProcedure("DOWNLOAD_FILTER_ADD_ZIP_CAT_BC", dtProc);
            }
            catch (Exception ex)
            {
                // The log line begins with the exception's HRESULT from Marshal.GetHRForException,
                // followed by the message and stack trace, and is written with the LogError type.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": "
                        + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                clsCWDB = null;
                dtProc = null;
            }
        }


        /// <summary>
        /// Adds the schedule on/off flag as a SMALLINT defaulting to 0. SETTINGS_GET_BACKUP_SCH
        /// returns it as ENABLE_SCH, and SETTINGS_SET_BACKUP_SCH writes it.
        /// </summary>
        public string SETTINGS_TABLE_ADD_ENABLE_BACKUP_SCH()
        {
            return "ALTER TABLE SETTINGS_TABLE ADD ENABLE_BACKUP_SCH SMALLINT DEFAULT 0;";
        }

        /// <summary>
        /// Adds the schedule period code with default 0. Zero lies outside the 1 to 3 codes
        /// documented by SETTINGS_TABLE_TABLE_DESC_BACKUP_DAILY_WEEKLY_MONTHLY.
        /// </summary>
        public string SETTINGS_TABLE_ADD_BACKUP_DAILY_WEEKLY_MONTHLY()
        {
            return "ALTER TABLE SETTINGS_TABLE ADD BACKUP_DAILY_WEEKLY_MONTHLY INTEGER DEFAULT 0;";
        }

        /// <summary>
        /// Attaches a database-side description to BACKUP_DAILY_WEEKLY_MONTHLY, so it can only run
        /// after SETTINGS_TABLE_ADD_BACKUP_DAILY_WEEKLY_MONTHLY has added that column.
        /// </summary>
        public string SETTINGS_TABLE_TABLE_DESC_BACKUP_DAILY_WEEKLY_MONTHLY()
        {
            return " COMMENT ON COLUMN SETTINGS_TABLE.BACKUP_DAILY_WEEKLY_MONTHLY IS '1=Daily, 2=Weekly, 3=Monthly';";
        }

        /// <summary>
        /// Adds the weekday/month selector with no default, so rows that exist when this runs hold
        /// NULL in it until SETTINGS_SET_BACKUP_SCH writes a value.
        /// </summary>
        public string SETTINGS_TABLE_ADD_BACKUP_WEEKDAYS_MONTHS()
        {
            return "ALTER TABLE SETTINGS_TABLE ADD BACKUP_WEEKDAYS_MONTHS INTEGER;";
        }

        /// <summary>
        /// Adds the start time as a TIME column, which stores a time of day with no date part.
        /// SETTINGS_GET_BACKUP_SCH pads it into a full TIMESTAMP when reading it back.
        /// </summary>
        public string SETTINGS_TABLE_ADD_BACKUP_START_TIME()
        {
            return "ALTER TABLE SETTINGS_TABLE ADD BACKUP_START_TIME TIME;";
        }

        /// <summary>
        /// Adds the last-run column as a full TIMESTAMP. It is written only by
        /// SETTINGS_SET_BACKUP_LAST_SCH and read by SETTINGS_GET_BACKUP_SCH.
        /// </summary>
        public string SETTINGS_TABLE_ADD_BACKUP_LAST_SCH_TIME()
        {
            return "ALTER TABLE SETTINGS_TABLE ADD BACKUP_LAST_SCH_TIME TIMESTAMP;";
        }

        /// <summary>
        /// Returns DDL for a selectable procedure that yields one row with the five schedule
        /// settings. Integer variables are assigned string literals that the database converts, and
        /// concatenating them builds TEMP_DATE as '1970-1-1'. The TIME column is read into a
        /// VARCHAR and appended after a space, for example '1970-1-1 ' followed by the time's text.
        /// Casting that text gives START_TIME as a TIMESTAMP on 1 January 1970, so only its time
        /// part carries meaning. If BACKUP_START_TIME is NULL, the concatenation is NULL and so is
        /// START_TIME. The SELECT has no WHERE and fills variables directly, so SETTINGS_TABLE is
        /// expected to hold a single row.
        /// </summary>
        public string SETTINGS_GET_BACKUP_SCH()
        {
            return " CREATE PROCEDURE SETTINGS_GET_BACKUP_SCH  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   ENABLE_SCH SMALLINT,  " + Environment.NewLine +
                "   DAILY_WEEKLY_MONTHLY INTEGER,  " + Environment.NewLine +
                "   WEEKDAYS_MONTHS INTEGER,  " + Environment.NewLine +
                "   START_TIME TIMESTAMP,  " + Environment.NewLine +
                "   LAST_SCH_TIME TIMESTAMP)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " DECLARE VARIABLE STARTDAY INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE STARTMONTH INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE STARTYEAR INTEGER;  " + Environment.NewLine +
                " DECLARE VARIABLE TEMP_DATE VARCHAR(25);  " + Environment.NewLine +
                " DECLARE VARIABLE TEMP_START_TIME VARCHAR(25);  " + Environment.NewLine +
                " DECLARE VARIABLE TEMP_START_TIME_STRING VARCHAR(25);  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "     STARTDAY='1';  " + Environment.NewLine +
                "     STARTMONTH='1';  " + Environment.NewLine +
                "     STARTYEAR='1970';  " + Environment.NewLine +
                "     TEMP_DATE=STARTYEAR||'-'||STARTMONTH||'-'||STARTDAY;  " + Environment.NewLine +
                "       " + Environment.NewLine +
                "     SELECT   ENABLE_BACKUP_SCH,  " + Environment.NewLine +
                "              BACKUP_DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                "              BACKUP_WEEKDAYS_MONTHS,  " + Environment.NewLine +
                "              BACKUP_START_TIME,  " + Environment.NewLine +
                "              BACKUP_LAST_SCH_TIME   " + Environment.NewLine +
                "     FROM SETTINGS_TABLE  " + Environment.NewLine +
                "     INTO   " + Environment.NewLine +
                "         :ENABLE_SCH,  " + Environment.NewLine +
                "         :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                "         :WEEKDAYS_MONTHS,  " + Environment.NewLine +
                "         :TEMP_START_TIME_STRING,  " + Environment.NewLine +
                "         :LAST_SCH_TIME;  " + Environment.NewLine +
                "                " + Environment.NewLine +
                "     TEMP_START_TIME=TEMP_DATE||' '|| :TEMP_START_TIME_STRING;  " + Environment.NewLine +
                "     START_TIME=CAST(TEMP_START_TIME AS TIMESTAMP);  " + Environment.NewLine +
                "   SUSPEND;         " + Environment.NewLine +
                " END";
        }

        /// <summary>
        /// Returns DDL for a procedure that stores the schedule in a single UPDATE. The UPDATE has
        /// no WHERE clause, so every row of SETTINGS_TABLE receives the same values. START_TIME is
        /// taken as a TIME, unlike the TIMESTAMP the getter returns, so a caller passes only the
        /// time of day. BACKUP_LAST_SCH_TIME is left untouched here; it is written by
        /// SETTINGS_SET_BACKUP_LAST_SCH, so changing the schedule does not reset the record of the
        /// last run.
        /// </summary>
        public string SETTINGS_SET_BACKUP_SCH()
        {
            return " CREATE PROCEDURE SETTINGS_SET_BACKUP_SCH(  " + Environment.NewLine +
                "   ENABLE_SCH SMALLINT,  " + Environment.NewLine +
                "   DAILY_WEEKLY_MONTHLY INTEGER,  " + Environment.NewLine +
                "   WEEKDAYS_MONTHS INTEGER,  " + Environment.NewLine +
                "   START_TIME TIME  " + Environment.NewLine +
                "   )  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "  UPDATE SETTINGS_TABLE   " + Environment.NewLine +
                "  SET  " + Environment.NewLine +
                "  ENABLE_BACKUP_SCH=:ENABLE_SCH,  " + Environment.NewLine +
                "  BACKUP_DAILY_WEEKLY_MONTHLY=:DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                "  BACKUP_WEEKDAYS_MONTHS=:WEEKDAYS_MONTHS,  " + Environment.NewLine +
                "  BACKUP_START_TIME=:START_TIME;  " + Environment.NewLine +
                " SUSPEND;  " + Environment.NewLine +
                " END";
        }

        /// <summary>
        /// Returns DDL for a procedure that records when a scheduled backup last ran. Like the
        /// schedule setter, its UPDATE has no WHERE, so it writes the given timestamp into every
        /// row. It is kept separate from SETTINGS_SET_BACKUP_SCH so the two values can be written
        /// at different times.
        /// </summary>
        public string SETTINGS_SET_BACKUP_LAST_SCH()
        {
            return " CREATE PROCEDURE SETTINGS_SET_BACKUP_LAST_SCH(  " + Environment.NewLine +
                "   LAST_SCH_TIME TIMESTAMP  " + Environment.NewLine +
                "   )  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "  UPDATE SETTINGS_TABLE   " + Environment.NewLine +
                "  SET  " + Environment.NewLine +
                "  BACKUP_LAST_SCH_TIME=:LAST_SCH_TIME;  " + Environment.NewLine +
                "  SUSPEND;  " + Environment.NewLine +
                " END";
        }

        /// <summary>
        /// Returns DDL for a procedure whose single output, START_TIME, is read from
        /// BACKUP_START_TIME, not from BACKUP_LAST_SCH_TIME. The TIME value goes straight into a
        /// TIMESTAMP output, so any date part is whatever the database's TIME-to-TIMESTAMP
        /// conversion supplies. This differs from the fixed 1970-01-01 date that
        /// SETTINGS_GET_BACKUP_SCH builds explicitly.
        /// </summary>
        public string SETTINGS_GET_NEXT_BCK_LAST_SCH()
        {
            return " CREATE PROCEDURE SETTINGS_GET_NEXT_BCK_LAST_SCH  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                " START_TIME TIMESTAMP  " + Environment.NewLine +
                " )  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "  SELECT BACKUP_START_TIME FROM SETTINGS_TABLE INTO :START_TIME;  " + Environment.NewLine +
                "  SUSPEND;  " + Environment.NewLine +
                " END";
        }



    }
}
