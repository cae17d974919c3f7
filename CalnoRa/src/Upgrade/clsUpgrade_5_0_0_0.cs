/*
 * Builds the SQL text for a database schema upgrade and returns it as strings. It does not run
 * anything itself. The statements are in the Firebird procedural dialect, using generators,
 * SUSPEND, RECREATE PROCEDURE and :name parameters. They add a mail server type to the email
 * settings, add an upload mode to the report settings, and create a DB_SCHEDULE table with its id
 * generator, trigger and procedures. Further procedures cover log purging, computer and operator
 * lookups, operator insertion and report profile names. The methods share no state, but the SQL
 * depends on itself: a column or table must exist before the statement that adds a key, trigger or
 * procedure referring to it, and the generator must exist before the trigger that calls it.
 */
using System;

namespace CalnoRa.Upgrade
{
    /// <summary>
    /// Has no fields, so each method builds and returns a new string. Any ordering comes only from
    /// the database objects the statements create or reference.
    /// </summary>
    public class clsUpgrade_5_0_0_0
    {
        #region OUTLOOK INTEGRATION
        #region Create And Update QUERIES

        /// <summary>
        /// Adds SERVER_TYPE to EMAIL_SETTINGS_TABLE with 'SMTP' as the column default.
        /// EMAIL_SET_SETTINGS_BR and EMAIL_GET_SETTINGS_BR read and write this column, so this
        /// statement has to run before they are altered.
        /// </summary>
        public string CREATE_SERVERTYPECOLUMN()
        {
            string sCreate = "ALTER TABLE EMAIL_SETTINGS_TABLE ADD SERVER_TYPE VARCHAR(5) DEFAULT 'SMTP'; ";
            return sCreate;
        }

        /// <summary>
        /// Has no WHERE clause, so every row of EMAIL_SETTINGS_TABLE gets 'SMTP', including rows
        /// that existed before the column was added.
        /// </summary>
        public string UPDATE_SERVERTYPECOLUMN()
        {
            string sCreate = "UPDATE EMAIL_SETTINGS_TABLE SET SERVER_TYPE ='SMTP' ";
            return sCreate;

        }

        #endregion

        #region SET AND GET STORED PROCEDURES

        //Stored procedure to save new email settings.
        public string SPALTER_EMAIL_SET_SETTINGS_BR()
        {
            // SERVER_TYPE is the last parameter and defaults to 'SMTP', so a caller passing only
            // the first eleven arguments still stores 'SMTP'. The UPDATE touches only the row with
            // SETTINGS_ID = 1. If that row is absent, nothing is written and no error is raised.
            string sproc = " ALTER PROCEDURE EMAIL_SET_SETTINGS_BR( " +
              " DISPLAY_NAME VARCHAR(100)," +
              "EMAIL_ADDRESS VARCHAR(100), " +
              "EMAIL_PWD VARCHAR(100)," +
              "SMTP_SERVER VARCHAR(255)," +
              "PORT INTEGER," +
              "AUTHENTICATE SMALLINT," +
              "AUTH_USERNAME VARCHAR(100), " +
              " AUTH_PWD VARCHAR(100),"+
              "SMTP_AUTH SMALLINT,"+
              "TRANSFER_ENCODING SMALLINT,"+
              "LOGON_SETTING SMALLINT,"+
			  "SERVER_TYPE VARCHAR(5) DEFAULT 'SMTP'"+") "+

            " AS" +
            " BEGIN " +
            " UPDATE EMAIL_SETTINGS_TABLE SET DISPLAY_NAME = :DISPLAY_NAME, EMAIL_ADDRESS = :EMAIL_ADDRESS, EMAIL_PWD = :EMAIL_PWD, " +
            " SMTP_SERVER = :SMTP_SERVER, PORT = :PORT, AUTHENTICATE = :AUTHENTICATE,AUTH_USERNAME = :AUTH_USERNAME, " +
            " AUTH_PWD = :AUTH_PWD, "+
            " SMTP_AUTH=:SMTP_AUTH, TRANSFER_ENCODING=:TRANSFER_ENCODING, LOGON_SETTING=:LOGON_SETTING , "+
			" SERVER_TYPE = :SERVER_TYPE"
			+" WHERE SETTINGS_ID = 1; SUSPEND; END;";
            return sproc;
        }

        //Stored procedure to get email settings from email settings table.
        public string SPALTER_EMAIL_GET_SETTINGS_BR()
        {
            // Reads the single settings row with SETTINGS_ID = 1 into the output parameters and
            // suspends once. If that row is missing, the outputs are never assigned and the one
            // returned row is all nulls. SERVER_TYPE is declared VARCHAR(5), the same width as the
            // column added by CREATE_SERVERTYPECOLUMN.
            string sproc = " ALTER PROCEDURE EMAIL_GET_SETTINGS_BR RETURNS( " +
            " DISPLAY_NAME VARCHAR(100),EMAIL_ADDRESS VARCHAR(100),EMAIL_PWD VARCHAR(100),SMTP_SERVER VARCHAR(100), " +
            " PORT INTEGER,AUTHENTICATE SMALLINT,AUTH_USERNAME VARCHAR(50),AUTH_PWD VARCHAR(20),EMAIL_BODY VARCHAR(500), "+
            " SMTP_AUTH SMALLINT,TRANSFER_ENCODING SMALLINT,LOGON_SETTING SMALLINT,SERVER_TYPE VARCHAR(5)) " +
            " AS  " +
            " BEGIN  "+
            " SELECT DISPLAY_NAME, EMAIL_ADDRESS, EMAIL_PWD, SMTP_SERVER, PORT, AUTHENTICATE, AUTH_USERNAME, " +
            " AUTH_PWD,EMAIL_BODY,SMTP_AUTH,TRANSFER_ENCODING,LOGON_SETTING,SERVER_TYPE FROM EMAIL_SETTINGS_TABLE  "+ 
            " WHERE SETTINGS_ID = 1 INTO :DISPLAY_NAME,:EMAIL_ADDRESS, :EMAIL_PWD, :SMTP_SERVER, :PORT, :AUTHENTICATE, :AUTH_USERNAME,  " +
             " :AUTH_PWD,:EMAIL_BODY,:SMTP_AUTH,:TRANSFER_ENCODING,:LOGON_SETTING,:SERVER_TYPE;  " +
            " SUSPEND; " +
             " END; ";
            return sproc;
        }
        #endregion

        #endregion
        #region QUERIES

        /// <summary>
        /// Adds UPLOAD_MODE to SETTINGS_TABLE with a default of 1. SETTINGS_GET_REPORT_OPTIONS and
        /// SETTINGS_SET_ENABLE_URL_UPLOAD both reference it, so this must run before them.
        /// </summary>
        public string CREATE_UPLOADMODECOLUMN()
        {
            string sCreate = "ALTER TABLE SETTINGS_TABLE " +
                            " ADD UPLOAD_MODE SMALLINT DEFAULT '1' ;";
            return sCreate;
        }
        public string UPDATE_UPLOADMODECOLUMN()
        {
            // Sets UPLOAD_MODE to 1 on every row of SETTINGS_TABLE, including rows that existed
            // before the column was added.
            string sCreate = "UPDATE  SETTINGS_TABLE SET UPLOAD_MODE = 1 ";
            return sCreate;
        }

        #region STORED PROCEDURES

        //Stored procedure to get report settings from settings table.
        public string SPSET_UPLOADMODE()
        {
            // Redefines SETTINGS_GET_REPORT_OPTIONS so it also returns UPLOAD_MODE. All five
            // outputs are set to 0 before the SELECT. If SETTINGS_TABLE has no rows, the singleton
            // SELECT assigns nothing and the caller gets one row of zeros, for example UPLOAD_MODE
            // = 0 rather than null.
            string sproc = " ALTER PROCEDURE SETTINGS_GET_REPORT_OPTIONS RETURNS(" +
            " URL_TRACKING SMALLINT, BW_TRACKING SMALLINT," +
            "UPLOAD_FREQUENCY INTEGER, CATEGORY_FILTERING SMALLINT," +
            "UPLOAD_MODE SMALLINT)" +
            " AS " +
           "BEGIN " +
            "URL_TRACKING=0; BW_TRACKING=0; UPLOAD_FREQUENCY=0;CATEGORY_FILTERING=0;"+
            "UPLOAD_MODE = 0; "+
            "SELECT ENABLE_URL_TRACKING,ENABLE_BW_TRACKING,UPLOAD_FREQUENCY,ENABLE_CATEGORY_FILTERING,UPLOAD_MODE " +
            " FROM SETTINGS_TABLE " +
            " INTO :URL_TRACKING,:BW_TRACKING, :UPLOAD_FREQUENCY, :CATEGORY_FILTERING,:UPLOAD_MODE;" +
            " SUSPEND;" +
            " END;";
            return sproc;
        }
        public string SPSET_URLUPLOADMODE()
        {
            // Creates a new procedure rather than altering one. It writes the given value into
            // UPLOAD_MODE on every row of SETTINGS_TABLE, since there is no WHERE clause. The
            // value is read back through SETTINGS_GET_REPORT_OPTIONS.
            string sproc = " CREATE PROCEDURE SETTINGS_SET_ENABLE_URL_UPLOAD(ENABLE_UPLOAD SMALLINT) AS " +
            " BEGIN " +
            " UPDATE SETTINGS_TABLE SET UPLOAD_MODE = :ENABLE_UPLOAD; " +
            " SUSPEND; END;";
            return sproc;
        }

        #endregion

        #endregion
        #region QUERIES
        public string CREATE_DB_SCHTABLE()
        {
            // DB_SCH_ID is NOT NULL because SP_SCHTABLE_ADDPK later makes it the primary key.
            // DB_SCH_DAYS and DB_SCH_STATUS default to 0. START_DEL_URL reads DAYS, STATUS and
            // ONTIME from this table.
            string sCreate = " CREATE TABLE DB_SCHEDULE" +
                            " (DB_SCH_ID BIGINT NOT NULL,DB_SCH_TYPE VARCHAR(200),DB_SCH_DAYS BIGINT DEFAULT '0'," +
                            "DB_SCH_ONTIME VARCHAR(50)," +
                            " DB_SCH_STATUS SMALLINT DEFAULT '0'); ";
            return sCreate;
        }

        public string SP_SCHTABLE_ADDPK()
        {
            // Needs DB_SCHEDULE to exist first. It relies on DB_SCH_ID already being declared NOT
            // NULL.
            string sCreate = " ALTER TABLE DB_SCHEDULE" +
                            " ADD PRIMARY KEY (DB_SCH_ID); ";
            return sCreate;
        }

        public string SP_SCHTABLE_AUTOID()
        {
            // A newly created generator starts at 0, so the first GEN_ID(..., 1) in the trigger
            // yields 1. Ids produced this way therefore never equal 0, the value SET_DB_SCH and
            // GET_DB_SCH treat specially. The generator must exist before TRIGGER_SCHTABLE runs.
            string sCreate = " CREATE GENERATOR DB_SCHEDULE_DB_SCH_ID_GEN; ";
            return sCreate;
        }

        public string TRIGGER_SCHTABLE()
        {
            // Assigns the next generator value only when the inserted row has no DB_SCH_ID, so an
            // explicit id is kept. SET_DB_SCH never supplies the column on insert, so its rows
            // always get generated ids: the first is 1, the next 2.
            string sCreate = " CREATE TRIGGER BI_DB_SCHEDULE_DB_SCH_ID FOR DB_SCHEDULE ACTIVE BEFORE INSERT POSITION 0 " +
                            " AS BEGIN IF (NEW.DB_SCH_ID IS NULL) THEN " +
                            " NEW.DB_SCH_ID = GEN_ID(DB_SCHEDULE_DB_SCH_ID_GEN, 1); END;";
            return sCreate;
        }
        #region STORED PROCEDURES

        public string SPSET_DB_SCHEDULE()
        {
            // Combines insert and update in one procedure. SCH_ID = 0, the default, inserts a new
            // row and the trigger assigns the id. Any other id updates the matching row, and an id
            // with no row changes nothing. For example, SET_DB_SCH(0, 'Daily', 30, '00:00', 1)
            // adds a row, and repeating the call with SCH_ID 1 rewrites that row.
            string sproc = " CREATE PROCEDURE SET_DB_SCH" +
                            "(SCH_ID BIGINT DEFAULT '0'," +
                            "SCH_TYPE VARCHAR(200) DEFAULT 'None'," +
                            "SCH_DAYS BIGINT DEFAULT '0'," +
                            "SCH_ONTIME VARCHAR(50) DEFAULT '00:00', " +
                            "SCH_STATUS SMALLINT DEFAULT '0') " +
                            " AS" +
                            " BEGIN" +
                            " IF(SCH_ID = 0) THEN" +
                            " BEGIN "+
                            " INSERT INTO DB_SCHEDULE (DB_SCH_TYPE,DB_SCH_DAYS,DB_SCH_ONTIME,DB_SCH_STATUS)" +
                            " VALUES(:SCH_TYPE,:SCH_DAYS,:SCH_ONTIME,:SCH_STATUS); " +
                            " END ELSE BEGIN " +
                            " UPDATE DB_SCHEDULE " +
                            " SET DB_SCH_TYPE = :SCH_TYPE," +
                            " DB_SCH_DAYS=:SCH_DAYS, DB_SCH_ONTIME= :SCH_ONTIME, " +
                            " DB_SCH_STATUS = :SCH_STATUS" +
                            " WHERE DB_SCH_ID = :SCH_ID; END" +
                            " SUSPEND; END;";
                return sproc;
            
        }

        /// <summary>
        /// Returns the text of GET_DB_SCH. An id of 0 streams every schedule row; any other id
        /// returns at most one row. An unknown nonzero id returns a single row of nulls.
        /// </summary>
        public string SPGET_DB_DSCHEDULE()
        {
            // The FOR SELECT branch suspends once per table row, so the caller reads the result
            // with SELECT ... FROM GET_DB_SCH(0) rather than EXECUTE PROCEDURE.
            string sproc = " CREATE PROCEDURE GET_DB_SCH(DB_SCH_ID BIGINT DEFAULT '0')" +
                            " RETURNS(SCH_ID BIGINT,SCH_TYPE VARCHAR(200),SCH_DAYS BIGINT, SCH_ONTIME VARCHAR(50), SCH_STATUS SMALLINT)" +
                            " AS" +
                            " BEGIN " +
                            " IF(DB_SCH_ID = 0) THEN " +
                            " BEGIN " +
                            " FOR SELECT DB_SCHEDULE.DB_SCH_ID,DB_SCHEDULE.DB_SCH_TYPE,DB_SCHEDULE.DB_SCH_DAYS, " +
                            " DB_SCHEDULE.DB_SCH_ONTIME, DB_SCHEDULE.DB_SCH_STATUS FROM DB_SCHEDULE " +
                            " INTO :SCH_ID,:SCH_TYPE,:SCH_DAYS,:SCH_ONTIME,:SCH_STATUS " +
                            " DO BEGIN SUSPEND; END " +
                            "  END " +
                            " ELSE " +
                            " BEGIN " +
                            " SELECT DB_SCHEDULE.DB_SCH_ID,DB_SCHEDULE.DB_SCH_TYPE,DB_SCHEDULE.DB_SCH_DAYS, " +
                            " DB_SCHEDULE.DB_SCH_ONTIME, DB_SCHEDULE.DB_SCH_STATUS " +
                            " FROM DB_SCHEDULE WHERE DB_SCHEDULE.DB_SCH_ID = :DB_SCH_ID " +
                            " INTO :SCH_ID,:SCH_TYPE,:SCH_DAYS,:SCH_ONTIME,:SCH_STATUS ; " +
                            " SUSPEND; " +
                            " END " +
                            " END; ";
            return sproc;
        }
          


        public string SPSTART_URL_DELETE()
        {
            // Looks for a schedule with DB_SCH_STATUS = 1 whose DB_SCH_ONTIME exactly equals the
            // SCH_TIME string. DELFROMDAY starts at 0, so with no match, or with a matching row
            // holding 0 days, nothing is deleted and RETVAL is -2. Otherwise rows in both
            // URL_LOG_TABLE and BW_LOG_TABLE are removed when their visit date is on or before the
            // current date minus that many days, and RETVAL is 1. For example, with 30 days, a row
            // visited 30 days ago is deleted and one visited 29 days ago is kept.
            string sproc = " CREATE PROCEDURE START_DEL_URL(SCH_TIME VARCHAR(20) DEFAULT '') " + Environment.NewLine +
                            " RETURNS(RETVAL INTEGER) AS " + Environment.NewLine +
                            " DECLARE VARIABLE DELFROMDAY BIGINT DEFAULT '0'; " + Environment.NewLine +
                            " BEGIN   " + Environment.NewLine +
                            " SELECT DB_SCHEDULE.DB_SCH_DAYS FROM DB_SCHEDULE    " + Environment.NewLine +
                            " WHERE DB_SCHEDULE.DB_SCH_STATUS = 1 AND DB_SCHEDULE.DB_SCH_ONTIME = :SCH_TIME  " + Environment.NewLine +
                            " INTO :DELFROMDAY;   " + Environment.NewLine +
                            " IF(DELFROMDAY <> 0) THEN  " + Environment.NewLine +
                            " BEGIN  " + Environment.NewLine +
                            " DELETE FROM URL_LOG_TABLE  " + Environment.NewLine +
                            " WHERE CAST(URL_LOG_TABLE.VISITED_TIME  AS DATE) <= DATEADD( -:DELFROMDAY DAY TO CURRENT_DATE); " + Environment.NewLine +
                            " DELETE FROM BW_LOG_TABLE  " + Environment.NewLine +
                            " WHERE  CAST(BW_LOG_TABLE.VISITED_TIME AS DATE) <= DATEADD(- :DELFROMDAY DAY TO CURRENT_DATE);  " + Environment.NewLine +
                            " RETVAL = 1; " + Environment.NewLine +
                            " END   " + Environment.NewLine +
                            " ELSE  " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " RETVAL = -2; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " SUSPEND; " + Environment.NewLine +
                            " END; ";
            return sproc;
            
        }

        #endregion

        # endregion
        #region STORED PROCEDURES

        public string SPUPLOAD_GET_COMPUTER_BY_BYID()
        {
            // RECREATE either creates the procedure or replaces it. It joins the computer with its
            // REPORTER_TABLE row of OBJECT_TYPE 1 and returns one row for the given COMPUTERID. If
            // no row matches, the suspended row holds nulls.
            string sproc = " RECREATE PROCEDURE UPLOAD_GET_COMPUTERS_BR_BYID(COMPUTERID BIGINT) RETURNS ( " +
                          " COMPUTER_ID INTEGER, COMPUTER_NAME VARCHAR(70),CONNECTION_STATUS SMALLINT, " +
                          " UPLOAD_MESSAGE VARCHAR(255), LAST_UPLOAD_TIME TIMESTAMP) " +
                          " AS " +
                            " BEGIN " +
                            "  SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME,CT.CONNECTION_STATUS, " +
                            " RT.UPLOAD_MESSAGE,RT.LAST_UPLOADED_TIME FROM COMPUTER_TABLE CT,REPORTER_TABLE RT " +
                            " WHERE RT.OBJECT_TYPE=1 " +
                            " AND " +
                              " RT.OBJECT_ID = CT.COMPUTER_ID   AND CT.COMPUTER_ID = :COMPUTERID " +
                            " INTO :COMPUTER_ID, :COMPUTER_NAME, :CONNECTION_STATUS, " +
                            " :UPLOAD_MESSAGE, :LAST_UPLOAD_TIME; " +
                            " SUSPEND;  END";

            return sproc;
        }

        # endregion
        #region STORED PROCEDURES

        public string SPUPDATE_OPERATOR_PUT()
        {
            // Inserts only when no operator name matches case-insensitively, because both sides go
            // through UPPER. For example, 'admin' is rejected when 'Admin' exists, and RET_VAL is
            // then 0. An existing operator is never updated. On insert, RET_VAL is 1 and the five
            // OPERATOR_OPERATIONS_* columns start as the fixed strings of '0' characters set
            // below. CREATED_DATE and LAST_ACCESSED get CURRENT_DATE, and DAYS_MORE gets 91.
            string sproc = " ALTER PROCEDURE OPERATOR_PUT("+
            " OPERATOR_NAME VARCHAR(90),OPERATOR_DESCRIPTION VARCHAR(50),OPERATOR_PASSWORD VARCHAR(256)," + Environment.NewLine +
			" OPERATOR_PERMISSIONS INTEGER,OPERATOR_OPERATIONS VARCHAR(256),TREEVIEW_WIDTH INTEGER,ALIAS_WIDTH INTEGER,COMPUTER_WIDTH INTEGER, " + Environment.NewLine +
            " IP_WIDTH INTEGER,  CONNECTION_WIDTH INTEGER,STATUS_WIDTH INTEGER)  "+
            " RETURNS  ( RET_VAL INTEGER )  " +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE OPCOUNT INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255);  " + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255);  " + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255);  " + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255);  " + Environment.NewLine +
            " DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255);  " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " OPERATOR_OPERATIONS_CW ='00000000';  " + Environment.NewLine +
            " OPERATOR_OPERATIONS_AP ='000000000';  " + Environment.NewLine +
            " OPERATOR_OPERATIONS_BC ='000000000000000000000000'; " + Environment.NewLine +
            " OPERATOR_OPERATIONS_BR ='0000000000000000000';  " + Environment.NewLine +
            " OPERATOR_OPERATIONS_PM ='000000';  " + Environment.NewLine +
            " SELECT COUNT(OPERATOR_ID) FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME) INTO :OPCOUNT;  " + Environment.NewLine +
            " IF (OPCOUNT=0) THEN " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " INSERT INTO OPERATOR_TABLE ( OPERATOR_NAME,OPERATOR_DESCRIPTION,OPERATOR_PASSWORD,OPERATOR_PERMISSIONS,OPERATOR_OPERATIONS,  " + Environment.NewLine +
            " TREEVIEW_WIDTH, ALIAS_WIDTH,COMPUTER_WIDTH,IP_WIDTH,CONNECTION_WIDTH,STATUS_WIDTH,OPERATOR_OPERATIONS_CW,OPERATOR_OPERATIONS_AP,  " + Environment.NewLine +
            " OPERATOR_OPERATIONS_BC,OPERATOR_OPERATIONS_BR,OPERATOR_OPERATIONS_PM,CREATED_DATE,DAYS_MORE,LAST_ACCESSED )  " + Environment.NewLine +
            " VALUES ( :OPERATOR_NAME,:OPERATOR_DESCRIPTION,:OPERATOR_PASSWORD,:OPERATOR_PERMISSIONS,:OPERATOR_OPERATIONS,:TREEVIEW_WIDTH,  " + Environment.NewLine +
            " :ALIAS_WIDTH, :COMPUTER_WIDTH,:IP_WIDTH,:CONNECTION_WIDTH,:STATUS_WIDTH,:OPERATOR_OPERATIONS_CW,:OPERATOR_OPERATIONS_AP,:OPERATOR_OPERATIONS_BC, " + Environment.NewLine +
            " :OPERATOR_OPERATIONS_BR, :OPERATOR_OPERATIONS_PM,CURRENT_DATE,91,CURRENT_DATE );  " + Environment.NewLine +
            " RET_VAL=1; " + Environment.NewLine +
            " END " + Environment.NewLine +
            " ELSE   " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " RET_VAL=0; " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " SUSPEND; " + Environment.NewLine +
            " END ";
            return sproc;

        }

        #endregion
        #region STORED PROCEDURES

        public string SPGET_COMPUTERS_MANUPL()
        {
            // Streams one row per computer in the group that has CONNECTION_STATUS = 1 and a
            // COMPUTER_FEATURES row with EBR = 1. Because this is an inner join, a computer with
            // no COMPUTER_FEATURES row is never listed.
            string sproc = " CREATE PROCEDURE GET_COMPUTERS_MANUPL(GROUP_ID BIGINT) " + Environment.NewLine +
                           " RETURNS(COMPUTER_ID BIGINT,COMPUTER_NAME VARCHAR(200)) " + Environment.NewLine +
                           " AS  BEGIN " + Environment.NewLine +
                           " FOR SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME FROM  COMPUTER_TABLE CT, COMPUTER_FEATURES CF " + Environment.NewLine +
                           " WHERE GROUP_ID=:GROUP_ID AND CONNECTION_STATUS=1 AND CT.COMPUTER_ID=CF.COMPUTER_ID  AND " + Environment.NewLine +
                           " CF.EBR=1 INTO :COMPUTER_ID,:COMPUTER_NAME  DO  BEGIN  SUSPEND; " + Environment.NewLine +
                           " END END ";
            return sproc;

        }

        /// <summary>
        /// Returns the text of GET_COMPUTER_OPRT_MANUPL. It lists computers only when the operator
        /// is linked to the requested GROUP_ID and their OPERATOR_PERMISSIONS equals OPERATOR_ROLE;
        /// otherwise it returns no rows.
        /// </summary>
        public string SPGET_COMPUTERS_OPRT_MANUPL()
        {
            // GROUP_EXIST is set to 0 before the count, and COUNT always yields a row, so the IF
            // test works on a defined value. The computer filter is the same as in
            // GET_COMPUTERS_MANUPL, only qualified with table aliases.
            string sproc = " CREATE PROCEDURE GET_COMPUTER_OPRT_MANUPL(GROUP_ID BIGINT,OPERATOR_ID BIGINT,OPERATOR_ROLE BIGINT) " + Environment.NewLine +
                           " RETURNS(COMPUTER_ID BIGINT,COMPUTER_NAME VARCHAR(70)) " +
                            " AS " +
                            " DECLARE VARIABLE GROUP_EXIST BIGINT; " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " GROUP_EXIST=0;" +
                            " SELECT COUNT(OGT.GROUP_ID) FROM OPERATOR_GROUP_TABLE OGT, OPERATOR_TABLE OT " + Environment.NewLine +
                            " WHERE OGT.OPERATOR_ID = OT.OPERATOR_ID AND OGT.OPERATOR_ID =:OPERATOR_ID  AND OT.OPERATOR_PERMISSIONS = :OPERATOR_ROLE " + Environment.NewLine +
                            " AND OGT.GROUP_ID = :GROUP_ID " + Environment.NewLine +
                            " INTO :GROUP_EXIST; " + Environment.NewLine +
                            " IF(GROUP_EXIST >0) THEN " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " FOR SELECT CT.COMPUTER_ID,CT.COMPUTER_NAME FROM COMPUTER_TABLE CT, COMPUTER_FEATURES CF  " + Environment.NewLine +
                            " WHERE CT.GROUP_ID=:GROUP_ID AND CT.CONNECTION_STATUS=1 AND CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1  " + Environment.NewLine +
                            " INTO :COMPUTER_ID,:COMPUTER_NAME " + Environment.NewLine +
                            " DO " + Environment.NewLine +
                            " BEGIN SUSPEND; END END " + Environment.NewLine +
                            " END; ";
            return sproc;

        }

        public string SPCHECK_PROFILENAME_EXIST()
        {
            // VAR starts at 0 and stays 0 when no profile name matches, ignoring case. Otherwise
            // it holds the matching PROFILE_ID. For example, with a profile 'Weekly' stored under
            // id 7, passing 'weekly' returns 7.
            string sproc = " CREATE PROCEDURE PROFILE_NAME_EXIST( PROF_NAME VARCHAR(100)) " + Environment.NewLine +
                            " RETURNS(VAR BIGINT) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " VAR = 0; " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " SELECT PROFILE_ID FROM REPORT_PROFILE_TABLE WHERE  " + Environment.NewLine +
                            " UPPER(PROFILE_NAME) =UPPER( :PROF_NAME) " + Environment.NewLine +
                            " INTO :VAR; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " SUSPEND; " + Environment.NewLine +
                            " END;";
            return sproc;

        }

        public string SPPUT_PROFILENAME()
        {
            // Renames the profile whose PROFILE_ID equals PROF_ID, and an unknown id changes
            // nothing. It does not check that the new name is unused; PROFILE_NAME_EXIST can be
            // called first for that.
            string sproc = " CREATE PROCEDURE PROFILE_PUT_PROFILENAME(PROF_ID BIGINT ," + Environment.NewLine +
                            " PROF_NAME VARCHAR(100)) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " UPDATE REPORT_PROFILE_TABLE SET PROFILE_NAME =:PROF_NAME " + Environment.NewLine +
                            " WHERE  PROFILE_ID  =:PROF_ID  ; " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " SUSPEND; " + Environment.NewLine +
                            " END; ";
            return sproc;

        }
        #endregion
    }
}
