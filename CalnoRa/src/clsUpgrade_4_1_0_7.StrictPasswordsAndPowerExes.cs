/*
 * Each method returns the text of one Firebird/InterBase DDL statement (CREATE or ALTER PROCEDURE,
 * TABLE, GENERATOR, TRIGGER or VIEW), built by joining string pieces with Environment.NewLine;
 * nothing is executed here and the methods share no state. The statements cover several areas:
 * strict-password support (password history, expiry checks, per-operator expiry details and a
 * global on/off setting), a per-group list of power-related executables with an override flag,
 * lookups of users that have no computer link, and two email-report lookups. Whoever runs the
 * returned text must respect the database dependencies between statements: POWER_EXE_TABLE before
 * its generator value, trigger, foreign key and procedures; the OVERRIDE_POLICY column before the
 * procedures that read or write it.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_7
    {
        #region 4.1.0.7 SP's
        /// <summary>
        /// Builds a selectable procedure that streams every scheduled email row due at a given time
        /// of day.
        /// </summary>
        public string EMAIL_SCH_GET_AP()
        {
            // Casting both the stored SCH_TIME and the parameter to TIME compares time of day
            // only, so any date part is dropped, and seconds must still match exactly. The FOR
            // SELECT loop calls SUSPEND once per matching row, so a caller reads zero or more
            // rows; with no match it gets an empty result. The @ prefix only affects the first
            // literal, which holds no escapes, so the text is the same without it.
            return @" CREATE PROCEDURE EMAIL_SCH_GET_AP(  " + Environment.NewLine +
                   "   SCH_TIME TIME)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   EMAIL_ADDRESSES VARCHAR(1000) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   PROFILE_ID INTEGER,  " + Environment.NewLine +
                   "   REPORT_FORMAT SMALLINT,  " + Environment.NewLine +
                   "   DAILY_WEEKLY_MONTHLY SMALLINT,  " + Environment.NewLine +
                   "   WEEKDAYS INTEGER  " + Environment.NewLine +
                   "   )  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "       FOR SELECT EST.EMAIL_ADDRESSES,  " + Environment.NewLine +
                   "              EST.PROFILE_ID,  " + Environment.NewLine +
                   "              EST.REPORT_FORMAT,  " + Environment.NewLine +
                   "              EST.DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                   "              EST.WEEKDAYS  " + Environment.NewLine +
                   "       FROM EMAIL_SCHEDULER_TABLE_AP EST WHERE CAST(EST.SCH_TIME AS TIME) = CAST(:SCH_TIME AS TIME)  " + Environment.NewLine +
                   "       INTO :EMAIL_ADDRESSES,  " + Environment.NewLine +
                   "            :PROFILE_ID,  " + Environment.NewLine +
                   "            :REPORT_FORMAT,  " + Environment.NewLine +
                   "            :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
                   "            :WEEKDAYS  " + Environment.NewLine +
                   "       DO  " + Environment.NewLine +
                   "       BEGIN  " + Environment.NewLine +
                   "         SUSPEND;  " + Environment.NewLine +
                   "       END  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a procedure that maps one report profile to its owning operator and that
        /// operator's permissions.
        /// </summary>
        public string PROFILE_GET_OPERATOR_ID_AP()
        {
            // The implicit join keeps only profiles whose OPERATOR_ID exists in OPERATOR_TABLE.
            // OPERATOR_PERMISSIONS is returned under the name OPERATOR_ROLE. This is a singleton
            // SELECT INTO followed by one SUSPEND, so exactly one row comes back; if nothing
            // matches, the SELECT assigns nothing and the outputs stay NULL.
            return @" CREATE PROCEDURE PROFILE_GET_OPERATOR_ID_AP(  " + Environment.NewLine +
                   "   PROFILE_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   OPERATOR_ID INTEGER,  " + Environment.NewLine +
                   "   OPERATOR_ROLE INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " SELECT R.OPERATOR_ID,O.OPERATOR_PERMISSIONS  " + Environment.NewLine +
                   " FROM  " + Environment.NewLine +
                   " REPORT_PROFILE_TABLE_AP R,OPERATOR_TABLE O  " + Environment.NewLine +
                   " WHERE  " + Environment.NewLine +
                   " R.PROFILE_ID=:PROFILE_ID  " + Environment.NewLine +
                   " AND  " + Environment.NewLine +
                   " R.OPERATOR_ID=O.OPERATOR_ID  " + Environment.NewLine +
                   " INTO  " + Environment.NewLine +
                   " :OPERATOR_ID,:OPERATOR_ROLE;  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds the procedure that writes one entry to the password history;
        /// OPERATOR_NEW_PASSWORD_VALID and PREVIOUS_PASSWORD_REMOVE later read these rows.
        /// </summary>
        public string PREVIOUS_PASSWORD_PUT()
        {
            // EXPIRED_DATE is stamped with the server's CURRENT_DATE at insert time, not taken
            // from the caller, and the 364-day checks elsewhere count from this date. No existence
            // check is made, so storing the same password twice for an operator adds two rows.
            return @" CREATE PROCEDURE PREVIOUS_PASSWORD_PUT(  " + Environment.NewLine +
                   "   OPERATOR_ID INTEGER,  " + Environment.NewLine +
                   "   OPERATOR_PASSWORD VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " INSERT INTO PREVIOUS_PASSWORD_TABLE  " + Environment.NewLine +
                   " (OPERATOR_ID,  " + Environment.NewLine +
                   " OPERATOR_PASSWORD,  " + Environment.NewLine +
                   " EXPIRED_DATE  " + Environment.NewLine +
                   " )  " + Environment.NewLine +
                   " VALUES  " + Environment.NewLine +
                   " (  " + Environment.NewLine +
                   " :OPERATOR_ID,  " + Environment.NewLine +
                   " :OPERATOR_PASSWORD,  " + Environment.NewLine +
                   "  CURRENT_DATE  " + Environment.NewLine +
                   " );  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a parameterless procedure that purges old password-history rows.
        /// </summary>
        public string PREVIOUS_PASSWORD_REMOVE()
        {
            // The loop walks every row of PREVIOUS_PASSWORD_TABLE and deletes each one, by its
            // SID, whose age in days is 364 or more. Subtracting two DATE values gives a day
            // count, which is cast to INTEGER. For example, a row stamped 364 days ago gives
            // DATE_LEFT 364 and is deleted, while one stamped 363 days ago gives 363 and is kept.
            // This is the same threshold OPERATOR_NEW_PASSWORD_VALID uses, so a purged row would
            // already have counted as reusable there.
            return @" CREATE PROCEDURE PREVIOUS_PASSWORD_REMOVE  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE DATE_LEFT INTEGER;  " + Environment.NewLine +
                   " DECLARE EXPIRED_DATE DATE;  " + Environment.NewLine +
                   " DECLARE SID INTEGER;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " FOR SELECT SID,EXPIRED_DATE FROM PREVIOUS_PASSWORD_TABLE  " + Environment.NewLine +
                   "     INTO :SID,:EXPIRED_DATE  " + Environment.NewLine +
                   "     DO  " + Environment.NewLine +
                   "     BEGIN  " + Environment.NewLine +
                   "      DATE_LEFT=CAST(CAST(CURRENT_DATE AS DATE) - CAST(EXPIRED_DATE AS DATE) AS INTEGER);  " + Environment.NewLine +
                   "      IF (DATE_LEFT>=364) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "       DELETE FROM PREVIOUS_PASSWORD_TABLE WHERE SID=:SID;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "     END  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a procedure that decides whether a proposed new password may be used, returning
        /// PASSWORD_VALID as 1 (allowed) or 0 (refused).
        /// </summary>
        public string OPERATOR_NEW_PASSWORD_VALID()
        {
            // The checks run in order. If the password equals the operator's current one in
            // OPERATOR_TABLE, the result is 0. Otherwise the history table is searched for the
            // same operator and password. If there is no entry, the result is 1. If there is one,
            // its EXPIRED_DATE decides: an age of 364 days or more gives 1, anything less gives 0.
            // Traces: current password gives 0; a history entry 400 days old gives 1; an entry 100
            // days old gives 0; a password never used gives 1. Matching is plain equality on
            // whatever string the caller passes in.
            return @" CREATE PROCEDURE OPERATOR_NEW_PASSWORD_VALID(  " + Environment.NewLine +
                   "   OPERATOR_ID INTEGER,  " + Environment.NewLine +
                   "   OPERATOR_PASSWORD VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   PASSWORD_VALID SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE EXPIRED_DATE DATE;  " + Environment.NewLine +
                   " DECLARE DATE_DIFFERENCE INTEGER;  " + Environment.NewLine +
                   " DECLARE OPERATOR_EXIST INTEGER;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "    OPERATOR_EXIST=0;  " + Environment.NewLine +
                   "    PASSWORD_VALID=0;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "     SELECT COUNT(OPERATOR_ID) FROM OPERATOR_TABLE WHERE OPERATOR_PASSWORD=:OPERATOR_PASSWORD AND OPERATOR_ID=:OPERATOR_ID INTO :OPERATOR_EXIST;  " + Environment.NewLine +
                   "     IF(OPERATOR_EXIST>=1) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "        PASSWORD_VALID=0;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      ELSE  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "        OPERATOR_EXIST=0;  " + Environment.NewLine +
                   "        SELECT COUNT(OPERATOR_ID) FROM PREVIOUS_PASSWORD_TABLE  " + Environment.NewLine +
                   "        WHERE  " + Environment.NewLine +
                   "        OPERATOR_PASSWORD=:OPERATOR_PASSWORD AND OPERATOR_ID=:OPERATOR_ID INTO :OPERATOR_EXIST;  " + Environment.NewLine +
                   "         IF(OPERATOR_EXIST>=1) THEN  " + Environment.NewLine +
                   "         BEGIN  " + Environment.NewLine +
                   "           SELECT EXPIRED_DATE FROM PREVIOUS_PASSWORD_TABLE WHERE  " + Environment.NewLine +
                   "           OPERATOR_PASSWORD=:OPERATOR_PASSWORD AND OPERATOR_ID=:OPERATOR_ID INTO :EXPIRED_DATE;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "           DATE_DIFFERENCE=CAST( CAST(CURRENT_DATE AS DATE) - CAST(EXPIRED_DATE AS DATE) AS INTEGER);  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "           IF(DATE_DIFFERENCE>=364) THEN  " + Environment.NewLine +
                   "           BEGIN  " + Environment.NewLine +
                   "             PASSWORD_VALID=1;  " + Environment.NewLine +
                   "           END  " + Environment.NewLine +
                   "           ELSE  " + Environment.NewLine +
                   "           BEGIN  " + Environment.NewLine +
                   "             PASSWORD_VALID=0;  " + Environment.NewLine +
                   "           END  " + Environment.NewLine +
                   "          END  " + Environment.NewLine +
                   "      ELSE  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "          PASSWORD_VALID=1;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "    END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "     " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   "END;";
        }

        /// <summary>
        /// Builds a procedure that turns the strict-password option on or off.
        /// </summary>
        public string SETTINGS_SET_ENABLE_STRICT_PWD()
        {
            // The UPDATE has no WHERE clause, so it writes the value into every row of
            // SETTINGS_TABLE. If the table is empty, nothing is written and no error is raised.
            // The value is stored exactly as passed; no range check is made here.
            return " CREATE PROCEDURE SETTINGS_SET_ENABLE_STRICT_PWD(  " + Environment.NewLine +
                   "   ENABLE_STRICT_PASSWORD SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " UPDATE SETTINGS_TABLE SET  ENABLE_STRICT_PASSWORD_OPTION=:ENABLE_STRICT_PASSWORD;  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a procedure that reads back the strict-password option stored by
        /// SETTINGS_SET_ENABLE_STRICT_PWD.
        /// </summary>
        public string SETTINGS_GET_ENABLE_STRICT_PWD()
        {
            // This is a singleton SELECT INTO, so SETTINGS_TABLE is expected to yield one row. If
            // it is empty, the output stays NULL while one row is still returned by SUSPEND.
            return @" CREATE PROCEDURE SETTINGS_GET_ENABLE_STRICT_PWD  " + Environment.NewLine +
                  " RETURNS(  " + Environment.NewLine +
                  "   ENABLE_STRICT_PASSWORD SMALLINT)  " + Environment.NewLine +
                  " AS  " + Environment.NewLine +
                  " BEGIN  " + Environment.NewLine +
                  " SELECT ENABLE_STRICT_PASSWORD_OPTION FROM SETTINGS_TABLE INTO :ENABLE_STRICT_PASSWORD;  " + Environment.NewLine +
                  " SUSPEND;  " + Environment.NewLine +
                  " END;";
        }

        /// <summary>
        /// Builds a procedure that stores one operator's password-expiry counters.
        /// </summary>
        public string OPERATOR_SET_PWD_DETAILS()
        {
            // Only DAYS_MORE and LAST_ACCESSED are written, for the row that matches OPERATOR_ID;
            // the password and CREATED_DATE are left alone. An unknown OPERATOR_ID matches no row,
            // so nothing changes and no error is raised. LAST_ACCESSED is taken from the caller
            // here, whereas SETTINGS_SET_PASSWORD fills it from CURRENT_DATE.
            return " CREATE PROCEDURE OPERATOR_SET_PWD_DETAILS(  " + Environment.NewLine +
                   "   OPERATOR_ID INTEGER,  " + Environment.NewLine +
                   "   DAYS_MORE INTEGER,  " + Environment.NewLine +
                   "   LAST_ACCESSED DATE)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   UPDATE  " + Environment.NewLine +
                   "   OPERATOR_TABLE  " + Environment.NewLine +
                   "   SET  " + Environment.NewLine +
                   "   DAYS_MORE=:DAYS_MORE,  " + Environment.NewLine +
                   "   LAST_ACCESSED=:LAST_ACCESSED  " + Environment.NewLine +
                   "   WHERE  " + Environment.NewLine +
                   "   OPERATOR_ID=:OPERATOR_ID;  " + Environment.NewLine +
                   "  SUSPEND;  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a procedure that returns one operator's password and expiry fields together with
        /// the server's current timestamp.
        /// </summary>
        public string OPERATOR_GET_PWD_DETAILS()
        {
            // CUR_DATE is set before the SELECT, so the caller gets the server clock in the same
            // row as CREATED_DATE, DAYS_MORE and LAST_ACCESSED and can compare them without using
            // the client's clock. For an unknown OPERATOR_ID the SELECT assigns nothing, so the
            // operator fields stay NULL while CUR_DATE is still filled in.
            return @" CREATE PROCEDURE OPERATOR_GET_PWD_DETAILS(  " + Environment.NewLine +
                   "   OPERATOR_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   OPERATOR_PASSWORD VARCHAR(255) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   CREATED_DATE TIMESTAMP,  " + Environment.NewLine +
                   "   DAYS_MORE INTEGER,  " + Environment.NewLine +
                   "   LAST_ACCESSED TIMESTAMP,  " + Environment.NewLine +
                   "   CUR_DATE TIMESTAMP)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   CUR_DATE=CURRENT_TIMESTAMP;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "   SELECT  " + Environment.NewLine +
                   "   OPERATOR_PASSWORD,  " + Environment.NewLine +
                   "   CREATED_DATE,  " + Environment.NewLine +
                   "   DAYS_MORE,  " + Environment.NewLine +
                   "   LAST_ACCESSED  " + Environment.NewLine +
                   "   FROM OPERATOR_TABLE  " + Environment.NewLine +
                   "   WHERE  " + Environment.NewLine +
                   "   OPERATOR_ID=:OPERATOR_ID  " + Environment.NewLine +
                   "   INTO  " + Environment.NewLine +
                   "   :OPERATOR_PASSWORD,  " + Environment.NewLine +
                   "   :CREATED_DATE,  " + Environment.NewLine +
                   "   :DAYS_MORE,  " + Environment.NewLine +
                   "   :LAST_ACCESSED;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds an ALTER of SETTINGS_SET_PASSWORD, so that procedure must already exist in the
        /// database for this statement to succeed.
        /// </summary>
        public string SETTINGS_SET_PASSWORD()
        {
            // The procedure first looks up the operator. When OPID stays NULL (no such operator),
            // it does nothing. Otherwise it saves the new password and resets the expiry window:
            // DAYS_MORE becomes 91, and both LAST_ACCESSED and CREATED_DATE become today. The
            // password parameter here is VARCHAR(256), while the other password procedures in this
            // class take VARCHAR(255). The new password is not written to PREVIOUS_PASSWORD_TABLE
            // here; that is PREVIOUS_PASSWORD_PUT's job.
            return " ALTER PROCEDURE SETTINGS_SET_PASSWORD(  " + Environment.NewLine +
                   "   OPERATOR_ID INTEGER,  " + Environment.NewLine +
                   "   OPERATOR_PASSWORD VARCHAR(256) CHARACTER SET NONE)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE OPID INTEGER;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /* update password settings */  " + Environment.NewLine +
                   "  SELECT OPERATOR_ID FROM OPERATOR_TABLE WHERE OPERATOR_ID = :OPERATOR_ID INTO :OPID;  " + Environment.NewLine +
                   "      IF (OPID IS NOT NULL) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "        UPDATE OPERATOR_TABLE  " + Environment.NewLine +
                   "        SET  " + Environment.NewLine +
                   "        OPERATOR_PASSWORD = :OPERATOR_PASSWORD,  " + Environment.NewLine +
                   "        DAYS_MORE=91,  " + Environment.NewLine +
                   "        LAST_ACCESSED=CURRENT_DATE,  " + Environment.NewLine +
                   "        CREATED_DATE =CURRENT_DATE  " + Environment.NewLine +
                   "        WHERE  " + Environment.NewLine +
                   "        OPERATOR_ID = :OPERATOR_ID;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds the table that lists executables per group, which the POWER_*_PM procedures read
        /// and write.
        /// </summary>
        public string POWER_EXE_TABLE()
        {
            // No key or NOT NULL constraint is declared here: APP_ID is filled by the
            // BI_POWER_EXE_TABLE_APP_ID trigger, and GROUP_ID is tied to GROUP_TABLE later by
            // POWER_EXE_TABLE_ADD_FOREIGN.
            return @" CREATE TABLE POWER_EXE_TABLE (  " + Environment.NewLine +
                   "   APP_ID INTEGER,  " + Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + Environment.NewLine +
                   "   APP_NAME VARCHAR(255),  " + Environment.NewLine +
                  "  APP_DESC VARCHAR(255) COLLATE NONE);";
        }

        /// <summary>
        /// Builds the generator that supplies APP_ID values; it must exist before the trigger that
        /// calls GEN_ID on it is created.
        /// </summary>
        public string POWER_EXE_TABLE_APP_ID_GEN()
        {
            return " CREATE GENERATOR POWER_EXE_TABLE_APP_ID_GEN;";
        }

        /// <summary>
        /// Builds the statement that sets the generator to 0. Because the trigger adds 1 before
        /// using the value, the first inserted row gets APP_ID 1, the next 2, and so on.
        /// </summary>
        public string POWER_EXE_TABLE_APP_ID_GEN_SET()
        {
            return " SET GENERATOR POWER_EXE_TABLE_APP_ID_GEN TO 0;";
        }

        /// <summary>
        /// Builds a before-insert trigger that numbers new POWER_EXE_TABLE rows.
        /// </summary>
        public string BI_POWER_EXE_TABLE_APP_ID()
        {
            // An APP_ID is generated only when the insert leaves it NULL, so an explicit APP_ID is
            // kept as given. POWER_PUT_EXE_PM omits APP_ID and so always gets a generated value.
            // Unlike most statements here, this text has no trailing semicolon.
            return " CREATE TRIGGER BI_POWER_EXE_TABLE_APP_ID FOR POWER_EXE_TABLE  " + Environment.NewLine +
                   " ACTIVE BEFORE INSERT POSITION 0  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   IF (NEW.APP_ID IS NULL) THEN  " + Environment.NewLine +
                   "       NEW.APP_ID = GEN_ID(POWER_EXE_TABLE_APP_ID_GEN, 1);  " + Environment.NewLine +
                   " END";
        }

        /// <summary>
        /// Builds the foreign key from POWER_EXE_TABLE.GROUP_ID to GROUP_TABLE.GROUP_ID.
        /// </summary>
        public string POWER_EXE_TABLE_ADD_FOREIGN()
        {
            // ON DELETE CASCADE means deleting a group also deletes all of its executable rows.
            // Adding the constraint fails if any existing row's GROUP_ID has no matching group.
            return @" ALTER TABLE POWER_EXE_TABLE ADD CONSTRAINT FK_POWER_EXE_TABLE FOREIGN KEY (GROUP_ID) REFERENCES GROUP_TABLE(GROUP_ID) ON DELETE CASCADE;";
        }

        /// <summary>
        /// Builds the ALTER that adds the OVERRIDE_POLICY flag; the column must exist before the
        /// two override procedures that reference it are created.
        /// </summary>
        public string POWER_POLICY_TABLE_ADD_OVERRIDE_POLICY()
        {
            return " ALTER TABLE POWER_POLICY_TABLE ADD OVERRIDE_POLICY SMALLINT DEFAULT 0;";
        }

        /// <summary>
        /// Builds a procedure that reads one group's override flag.
        /// </summary>
        public string POWER_GET_OVERRIDE_POLICY_PM()
        {
            // This is a singleton SELECT, so GROUP_ID is expected to select at most one
            // POWER_POLICY_TABLE row. If no row matches, OVERRIDE_POWER_POLICY comes back NULL
            // rather than the column default of 0.
            return " CREATE PROCEDURE POWER_GET_OVERRIDE_POLICY_PM(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   OVERRIDE_POWER_POLICY SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " SELECT OVERRIDE_POLICY FROM POWER_POLICY_TABLE  WHERE GROUP_ID=:GROUP_ID INTO :OVERRIDE_POWER_POLICY;  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a procedure that writes one group's override flag.
        /// </summary>
        public string POWER_SET_OVERRIDE_POLICY_PM()
        {
            // The UPDATE touches only existing rows for GROUP_ID. If the group has no
            // POWER_POLICY_TABLE row, nothing is inserted and no error is raised.
            return " CREATE PROCEDURE POWER_SET_OVERRIDE_POLICY_PM(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + Environment.NewLine +
                   "   OVERRIDE_POWER_POLICY SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " UPDATE  POWER_POLICY_TABLE SET OVERRIDE_POLICY =:OVERRIDE_POWER_POLICY WHERE GROUP_ID=:GROUP_ID;  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a selectable procedure that lists every executable stored for a group.
        /// </summary>
        public string POWER_GET_EXES_PM()
        {
            // There is one SUSPEND per matching row, so a group with no entries gives an empty
            // result. The rows come in no defined order.
            return " CREATE PROCEDURE POWER_GET_EXES_PM(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   APP_ID INTEGER,  " + Environment.NewLine +
                   "   APP_NAME VARCHAR(255) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   APP_DESC VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "  FOR SELECT APP_ID,APP_NAME,APP_DESC FROM POWER_EXE_TABLE WHERE GROUP_ID=:GROUP_ID  " + Environment.NewLine +
                   "  INTO  " + Environment.NewLine +
                   "  :APP_ID,  " + Environment.NewLine +
                   "  :APP_NAME,  " + Environment.NewLine +
                   "  :APP_DESC  " + Environment.NewLine +
                   "   DO  " + Environment.NewLine +
                   "   BEGIN  " + Environment.NewLine +
                   "     SUSPEND;  " + Environment.NewLine +
                   "   END  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a procedure that adds an executable to a group unless the same name is already
        /// listed for that group.
        /// </summary>
        public string POWER_PUT_EXE_PM()
        {
            // The duplicate test compares names in uppercase, so adding "NOTEPAD.EXE" when
            // "notepad.exe" is already listed for that group gives APP_COUNT 1, inserts nothing
            // and returns RET_VAL 0. When the name is new, the row is inserted without an APP_ID,
            // so the trigger assigns one, and that ID is then read back into RET_VAL by exact name
            // and group. In short, RET_VAL 0 means nothing was added, and any other value is the
            // new row's APP_ID.
            return " CREATE PROCEDURE POWER_PUT_EXE_PM(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + Environment.NewLine +
                   "   APP_NAME VARCHAR(255) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   APP_DESC VARCHAR(255) CHARACTER SET NONE)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   RET_VAL SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE APP_COUNT INTEGER;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /* INSERTS A NEW APPLICATION DETAILS */  " + Environment.NewLine +
                   " RET_VAL=0;  " + Environment.NewLine +
                   " SELECT COUNT(APP_ID) FROM POWER_EXE_TABLE WHERE UPPER(APP_NAME)=UPPER(:APP_NAME) AND GROUP_ID=:GROUP_ID INTO :APP_COUNT;  " + Environment.NewLine +
                   " IF (APP_COUNT=0) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "  INSERT INTO  POWER_EXE_TABLE  " + Environment.NewLine +
                   "       (GROUP_ID,APP_NAME,APP_DESC)  " + Environment.NewLine +
                   "       VALUES  " + Environment.NewLine +
                   "       (:GROUP_ID,:APP_NAME,:APP_DESC);  " + Environment.NewLine +
                   " SELECT APP_ID FROM POWER_EXE_TABLE WHERE APP_NAME=:APP_NAME AND GROUP_ID=:GROUP_ID INTO :RET_VAL;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a procedure that deletes one executable entry by its ID.
        /// </summary>
        public string POWER_REMOVE_EXE_PM()
        {
            // RET_VAL is 1 whenever APP_ID is not NULL, whether or not a row was actually deleted;
            // only a NULL APP_ID returns 0.
            return " CREATE PROCEDURE POWER_REMOVE_EXE_PM(  " + Environment.NewLine +
                   "   APP_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   RET_VAL INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " RET_VAL=0;  " + Environment.NewLine +
                   " /* DELETE AN APPLICATION FROM POWER_EXE_TABLE*/  " + Environment.NewLine +
                   " IF (APP_ID IS NOT NULL) THEN  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   DELETE FROM POWER_EXE_TABLE  " + Environment.NewLine +
                   "   WHERE APP_ID = :APP_ID;  " + Environment.NewLine +
                   "    RET_VAL=1;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a selectable procedure that lists users with no link in COMPUTER_USER_TABLE.
        /// </summary>
        public string USERS_GET_IMPORTED_BC()
        {
            // The LEFT OUTER JOIN followed by WHERE CUT.USER_ID IS NULL keeps only USER_TABLE rows
            // that have no computer link. GROUP_ID does not filter the users. It only feeds the
            // GROUPNAME subquery, which returns that group's name when its GROUP_TYPE is 1 and
            // NULL otherwise, so every returned row carries the same GROUPNAME. DISTINCT removes
            // repeated user rows.
            return " CREATE PROCEDURE USERS_GET_IMPORTED_BC(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   USER_ID INTEGER,  " + Environment.NewLine +
                   "   USER_NAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   USER_KEY VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   GROUPNAME VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   LOGIN_COUNT INTEGER,  " + Environment.NewLine +
                   "   LOGIN_DESCRIPTION VARCHAR(100) CHARACTER SET NONE)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " FOR SELECT  " + Environment.NewLine +
                   " DISTINCT UT.USER_ID,  " + Environment.NewLine +
                   " UT.USER_NAME,  " + Environment.NewLine +
                   " UT.USER_KEY,  " + Environment.NewLine +
                   " (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine +
                   " UT.LOGIN_COUNT,  " + Environment.NewLine +
                   " UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
                   " FROM   USER_TABLE UT  " + Environment.NewLine +
                   " LEFT OUTER JOIN  " + Environment.NewLine +
                   "  COMPUTER_USER_TABLE CUT  " + Environment.NewLine +
                   " ON (UT.USER_ID = CUT.USER_ID)  " + Environment.NewLine +
                   " WHERE CUT.USER_ID IS NULL  " + Environment.NewLine +
                   " INTO  " + Environment.NewLine +
                   " USER_ID,  " + Environment.NewLine +
                   " USER_NAME,  " + Environment.NewLine +
                   " USER_KEY,  " + Environment.NewLine +
                   " GROUPNAME,  " + Environment.NewLine +
                   " LOGIN_COUNT,  " + Environment.NewLine +
                   " LOGIN_DESCRIPTION  " + Environment.NewLine +
                   " DO  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a selectable procedure that returns each user's group and LOGIN_COUNT, using the
        /// same no-computer-link filter as USERS_GET_IMPORTED_BC.
        /// </summary>
        public string USERS_GET_OFFCOUNT_BC()
        {
            // Each user with no COMPUTER_USER_TABLE row yields one row of USER_ID, GROUP_ID and
            // LOGIN_COUNT taken from USER_TABLE; users linked to any computer are left out.
            return " CREATE PROCEDURE USERS_GET_OFFCOUNT_BC  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   USER_ID INTEGER,  " + Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + Environment.NewLine +
                   "   LOGIN_COUNT INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " FOR SELECT  " + Environment.NewLine +
                   " DISTINCT UT.USER_ID,  " + Environment.NewLine +
                   " UT.GROUP_ID,  " + Environment.NewLine +
                   " UT.LOGIN_COUNT  " + Environment.NewLine +
                   " FROM   USER_TABLE UT  " + Environment.NewLine +
                   " LEFT OUTER JOIN  " + Environment.NewLine +
                   "  COMPUTER_USER_TABLE CUT  " + Environment.NewLine +
                   " ON (UT.USER_ID = CUT.USER_ID)  " + Environment.NewLine +
                   " WHERE CUT.USER_ID IS NULL  " + Environment.NewLine +
                   " INTO  " + Environment.NewLine +
                   " USER_ID,  " + Environment.NewLine +
                   " GROUP_ID,  " + Environment.NewLine +
                   " LOGIN_COUNT  " + Environment.NewLine +
                   " DO  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Builds a view of distinct user IDs where both the user and at least one of that user's
        /// computers have EBC set to 1.
        /// </summary>
        public string VUSER_COUNT_BC()
        {
            // The implicit joins link USER_FEATURES to COMPUTER_USER_TABLE by user and
            // COMPUTER_FEATURES to it by computer. A user linked to two qualifying computers would
            // match twice, so DISTINCT keeps one row per user, and a row count on the view gives
            // the number of such users.
            return " CREATE VIEW VUSER_COUNT_BC(  " + Environment.NewLine +
                   "   USER_ID)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " SELECT DISTINCT UF.USER_ID FROM USER_FEATURES UF,  " + Environment.NewLine +
                   "     COMPUTER_USER_TABLE CUT ,  " + Environment.NewLine +
                   "   COMPUTER_FEATURES CF  " + Environment.NewLine +
                   "   WHERE  " + Environment.NewLine +
                   "   UF.EBC=1  " + Environment.NewLine +
                   "   AND  " + Environment.NewLine +
                   "   CF.EBC=1  " + Environment.NewLine +
                   "   AND  " + Environment.NewLine +
                   "   UF.USER_ID =CUT.USER_ID  " + Environment.NewLine +
                   "   AND  " + Environment.NewLine +
                  "  CF.COMPUTER_ID= CUT.COMPUTER_ID;";
        }
        #endregion
    }
}
