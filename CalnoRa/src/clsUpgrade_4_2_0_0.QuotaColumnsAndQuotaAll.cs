/*
 * Builds, as plain strings, the Firebird SQL that adds five columns to INTERNET_TABLE, attaches
 * descriptions to three of them, and creates two stored procedures: one reads the quota settings
 * that apply to a group, computer or user, and one writes them. No method here opens a connection
 * or runs anything; each only returns text, so whatever executes it controls the order and the
 * transaction. The procedures select or update TEMP_QUOTA, TEMP_QUOTA_DATE, QUOTA_ON,
 * USER_NOTIFICATION and NOTIFY_TIME, and Firebird checks column references when a procedure is
 * created, so the column statements have to be executed before the two CREATE PROCEDURE texts. In
 * both procedures an INTERNET_TABLE row is keyed by OBJECT_ID plus OBJECT_TYPE, where type 1 pairs
 * with COMPUTER_TABLE, type 2 with USER_TABLE, and the getter uses type 0 for a group's own row.
 * The procedure bodies are joined from fragments that each end in spaces and Environment.NewLine,
 * so keywords from neighbouring fragments never run together.
 */
using System;
using System.Windows;
using System.Data.Odbc;
using FirebirdSql.Data.FirebirdClient;
using System.Data.OleDb;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        //ALTER INTERNET_TABLE ADD QUOTA_ON
        public string ALTER_INTERNET_TABLE_QUOTA_ON()
        {
            // QUOTA_ON is a SMALLINT flag with default 0, so new rows that omit it store 0. The
            // getter procedure returns it, but the setter procedure in this file never writes it.
            return "ALTER TABLE INTERNET_TABLE ADD QUOTA_ON SMALLINT DEFAULT 0;";
        }

        //ALTER INTERNET_TABLE ADD TEMP_QUOTA
        public string ALTER_INTERNET_TABLE_TEMP_QUOTA()
        {
            // TEMP_QUOTA holds the extra quota that the setter procedure accumulates. It defaults
            // to 0. The setter counts the stored value only while TEMP_QUOTA_DATE equals
            // CURRENT_DATE, so an old value is ignored rather than carried over.
            return "ALTER TABLE INTERNET_TABLE ADD TEMP_QUOTA INTEGER DEFAULT 0;";
        }

        //INTERNET_TABLE TEMP_QUOTA DESCRIPTION
        public string INTERNET_TABLE_TEMP_QUOTA_DESC()
        {
            // COMMENT ON COLUMN only stores a description in the column's metadata and changes no
            // rows. The column has to exist already, so this has to run after the TEMP_QUOTA ALTER
            // statement.
            return " COMMENT ON COLUMN INTERNET_TABLE.TEMP_QUOTA IS 'Additional quota value';";
        }

        //ALTER INTERNET_TABLE ADD USER_NOTIFICATION
        public string ALTER_INTERNET_TABLE_USER_NOTIFICATION()
        {
            // USER_NOTIFICATION defaults to 1, unlike the QUOTA_ON flag, which defaults to 0. The
            // getter returns it, and the setter procedure never changes it.
            return "ALTER TABLE INTERNET_TABLE ADD USER_NOTIFICATION SMALLINT DEFAULT 1;";
        }

        //INTERNET_TABLE USER_NOTIFICATION DESCRIPTION
        public string INTERNET_TABLE_USER_NOTIFICATION_DESC()
        {
            // This depends on the USER_NOTIFICATION column created by the statement above, so it
            // has to run after it. It writes metadata only.
            return " COMMENT ON COLUMN INTERNET_TABLE.USER_NOTIFICATION IS 'User notification status';";
        }

        //ALTER INTERNET_TABLE ADD TEMP_QUOTA_DATE
        public string ALTER_INTERNET_TABLE_TEMP_QUOTA_DATE()
        {
            // TEMP_QUOTA_DATE has no DEFAULT, so a row that never had it set holds NULL. In the
            // setter, TEMP_QUOTA_DATE=CURRENT_DATE is never true for NULL, so such a row adds 0 to
            // the running temporary quota. The setter stores its TEMP_QUOTA_DATE parameter here,
            // not CURRENT_DATE. If a caller passes yesterday's date, the next call treats the
            // stored TEMP_QUOTA as stale and starts again from 0.
            return "ALTER TABLE INTERNET_TABLE ADD TEMP_QUOTA_DATE DATE;";
        }

        //ALTER INTERNET_TABLE ADD NOTIFY_TIME
        public string ALTER_INTERNET_TABLE_NOTIFY_TIME() {
            // NOTIFY_TIME is an INTEGER with default 600. Only the getter procedure reads it, and
            // nothing in this file writes it.
            return "ALTER TABLE INTERNET_TABLE ADD NOTIFY_TIME INTEGER DEFAULT 600;";
        }

        //INTERNET_TABLE NOTIFY_TIME DESCRIPTION
        public string INTERNET_TABLE_NOTIFY_TIME_DESC()
        {
            // This needs the NOTIFY_TIME column from the statement above to exist first. It
            // changes no data.
            return " COMMENT ON COLUMN INTERNET_TABLE.NOTIFY_TIME IS 'Notification time';";
        }

        //procedure QUOTA_GET_ALL_BC
        public string QUOTA_GET_ALL_BC() {
            // Returns one row per call, because the body ends in a single SUSPEND. With OBJECT_ID
            // 0 it reads the row OBJECT_ID=GROUP_ID, type 0. Otherwise GROUP_ID is ignored. Type 1
            // reads ENABLE_COMPUTER_SETTINGS and type 2 reads ENABLE_USER_SETTINGS. A value of 1
            // reads the object's own row. Any other value, NULL included, replaces OBJECT_ID with
            // the owner's GROUP_ID and reads the type 0 row. For example, user 5 with flag 0 and
            // GROUP_ID 3 gets row 3, type 0. For another type, or when no row matches, the outputs
            // stay NULL.
            return " CREATE PROCEDURE QUOTA_GET_ALL_BC(  " + System.Environment.NewLine +
                "   OBJECT_ID INTEGER,  " + System.Environment.NewLine +
                "   GROUP_ID INTEGER,  " + System.Environment.NewLine +
                "   OBJECT_TYPE SMALLINT)  " + System.Environment.NewLine +
                " RETURNS(  " + System.Environment.NewLine +
                "   QUOTA INTEGER,  " + System.Environment.NewLine +
                "   QUOTA_MESSAGE VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                "   SCHEDULE_TYPE SMALLINT,  " + System.Environment.NewLine +
                "   QUOTA_SESSION INTEGER,  " + System.Environment.NewLine +
                "   INTERNET_ON SMALLINT,  " + System.Environment.NewLine +
                "   QUOTA_ON SMALLINT,  " + System.Environment.NewLine +
                "   USER_NOTIFICATION SMALLINT,  " + System.Environment.NewLine +
                "   TEMP_QUOTA INTEGER,  " + System.Environment.NewLine +
                "   NOTIFY_TIME INTEGER)  " + System.Environment.NewLine +
                " AS  " + System.Environment.NewLine +
                " DECLARE VARIABLE INTGROUP INTEGER;  " + System.Environment.NewLine +
                " DECLARE VARIABLE SETTINGS SMALLINT;  " + System.Environment.NewLine +
                " BEGIN  " + System.Environment.NewLine +

                "  IF(OBJECT_ID=0)THEN  " + System.Environment.NewLine +
                "      /* FOR THE GROUP ITS OWN SETTINGS*/  " + System.Environment.NewLine +
                "       BEGIN  " + System.Environment.NewLine +
                "        OBJECT_TYPE=0;  " + System.Environment.NewLine +
                "        SELECT QUOTA,QUOTA_MESSAGE,SCHEDULE_TYPE,QUOTA_SESSION,INTERNET_ON,QUOTA_ON,USER_NOTIFICATION,TEMP_QUOTA,NOTIFY_TIME FROM INTERNET_TABLE  " + System.Environment.NewLine +
                "        WHERE  " + System.Environment.NewLine +
                "        OBJECT_ID = :GROUP_ID  " + System.Environment.NewLine +
                "        AND OBJECT_TYPE=:OBJECT_TYPE INTO :QUOTA,:QUOTA_MESSAGE,:SCHEDULE_TYPE,:QUOTA_SESSION,:INTERNET_ON,:QUOTA_ON,:USER_NOTIFICATION,:TEMP_QUOTA,:NOTIFY_TIME;  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                "    ELSE  " + System.Environment.NewLine +
                "    BEGIN  " + System.Environment.NewLine +
                "    IF (OBJECT_TYPE=1) THEN  " + System.Environment.NewLine +
                "          /* COMPUTER MODE */  " + System.Environment.NewLine +
                "    BEGIN  " + System.Environment.NewLine +
                "          SELECT ENABLE_COMPUTER_SETTINGS FROM COMPUTER_TABLE WHERE COMPUTER_ID=:OBJECT_ID INTO :SETTINGS;  " + System.Environment.NewLine +
                "          IF(SETTINGS=1) THEN  " + System.Environment.NewLine +
                "            BEGIN  " + System.Environment.NewLine +
                "            SELECT QUOTA,QUOTA_MESSAGE,SCHEDULE_TYPE,QUOTA_SESSION,INTERNET_ON,QUOTA_ON,USER_NOTIFICATION,TEMP_QUOTA,NOTIFY_TIME FROM INTERNET_TABLE  " + System.Environment.NewLine +
                "            WHERE  " + System.Environment.NewLine +
                "            OBJECT_ID = :OBJECT_ID  " + System.Environment.NewLine +
                "            AND OBJECT_TYPE=:OBJECT_TYPE INTO :QUOTA,:QUOTA_MESSAGE,:SCHEDULE_TYPE,:QUOTA_SESSION,:INTERNET_ON,:QUOTA_ON,:USER_NOTIFICATION,:TEMP_QUOTA,:NOTIFY_TIME;  " + System.Environment.NewLine +
                "            END  " + System.Environment.NewLine +
                "           ELSE  " + System.Environment.NewLine +
                "            /* SELECTS GROUPS SETTINGS FOR COMPUTER */  " + System.Environment.NewLine +
                "            BEGIN  " + System.Environment.NewLine +
                "            SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID=:OBJECT_ID INTO OBJECT_ID;  " + System.Environment.NewLine +
                "            OBJECT_TYPE=0;  " + System.Environment.NewLine +
                "            SELECT QUOTA,QUOTA_MESSAGE,SCHEDULE_TYPE,QUOTA_SESSION,INTERNET_ON,QUOTA_ON,USER_NOTIFICATION,TEMP_QUOTA,NOTIFY_TIME FROM INTERNET_TABLE  " + System.Environment.NewLine +
                "            WHERE  " + System.Environment.NewLine +
                "            OBJECT_ID = :OBJECT_ID  " + System.Environment.NewLine +
                "            AND OBJECT_TYPE=:OBJECT_TYPE INTO :QUOTA,:QUOTA_MESSAGE,:SCHEDULE_TYPE,:QUOTA_SESSION,:INTERNET_ON,:QUOTA_ON,:USER_NOTIFICATION,:TEMP_QUOTA,:NOTIFY_TIME;  " + System.Environment.NewLine +
                "            END  " + System.Environment.NewLine +
                "     END  " + System.Environment.NewLine +
                "      ELSE IF (OBJECT_TYPE=2) THEN  " + System.Environment.NewLine +
                "       /* USER MODE */  " + System.Environment.NewLine +
                "      BEGIN  " + System.Environment.NewLine +
                "          SELECT ENABLE_USER_SETTINGS FROM USER_TABLE WHERE USER_ID=:OBJECT_ID INTO :SETTINGS;  " + System.Environment.NewLine +
                "          IF(SETTINGS=1) THEN  " + System.Environment.NewLine +
                "            BEGIN  " + System.Environment.NewLine +
                "             SELECT QUOTA,QUOTA_MESSAGE,SCHEDULE_TYPE,QUOTA_SESSION,INTERNET_ON,QUOTA_ON,USER_NOTIFICATION,TEMP_QUOTA,NOTIFY_TIME FROM INTERNET_TABLE  " + System.Environment.NewLine +
                "            WHERE  " + System.Environment.NewLine +
                "            OBJECT_ID = :OBJECT_ID  " + System.Environment.NewLine +
                "            AND OBJECT_TYPE=:OBJECT_TYPE INTO :QUOTA,:QUOTA_MESSAGE,:SCHEDULE_TYPE,:QUOTA_SESSION,:INTERNET_ON,:QUOTA_ON,:USER_NOTIFICATION,:TEMP_QUOTA,:NOTIFY_TIME;  " + System.Environment.NewLine +
                "            END  " + System.Environment.NewLine +
                "          ELSE  " + System.Environment.NewLine +
                "            /* SELECTS GROUPS SETTINGS FOR COMPUTER */  " + System.Environment.NewLine +
                "            BEGIN  " + System.Environment.NewLine +
                "           SELECT GROUP_ID FROM USER_TABLE WHERE USER_ID=:OBJECT_ID INTO OBJECT_ID;  " + System.Environment.NewLine +
                "            OBJECT_TYPE=0;  " + System.Environment.NewLine +
                "            SELECT QUOTA,QUOTA_MESSAGE,SCHEDULE_TYPE,QUOTA_SESSION,INTERNET_ON,QUOTA_ON,USER_NOTIFICATION,TEMP_QUOTA,NOTIFY_TIME FROM INTERNET_TABLE  " + System.Environment.NewLine +
                "            WHERE  " + System.Environment.NewLine +
                "            OBJECT_ID = :OBJECT_ID  " + System.Environment.NewLine +
                "            AND OBJECT_TYPE=:OBJECT_TYPE INTO :QUOTA,:QUOTA_MESSAGE,:SCHEDULE_TYPE,:QUOTA_SESSION,:INTERNET_ON,:QUOTA_ON,:USER_NOTIFICATION,:TEMP_QUOTA,:NOTIFY_TIME;  " + System.Environment.NewLine +
                "           END  " + System.Environment.NewLine +
                "       END  " + System.Environment.NewLine +
                " END  " + System.Environment.NewLine +
                "   SUSPEND;  " + System.Environment.NewLine +
                " END;";   
        }
        

        //procedure QUOTA_SET_ALL_BC
  
        public string QUOTA_SET_ALL_BC(){
                    // The parameter order starts with GROUP_ID, unlike the getter. For each row it
                    // touches, the stored TEMP_QUOTA counts only if dated CURRENT_DATE.
                    // ADDITIONAL_ADD=1 adds the input and keeps QUOTA: 30 stored today plus 20
                    // gives 50, or 20 if it was dated yesterday. Any other value overwrites QUOTA
                    // and zeroes TEMP_QUOTA. QUOTA_SESSION becomes 60 once it is at least QUOTA,
                    // so 150 against 120 becomes 60. OBJECT_ID 0 updates the group row with the
                    // passed type, sets ENABLE_GROUP_SETTINGS=1, and for MODE 0 or 1 clears the
                    // member flags and repeats this for each member. Otherwise it updates the
                    // object's row, clears the group flag and flags every member of that group.
                    // Missing rows aren't inserted.
                    return " CREATE PROCEDURE QUOTA_SET_ALL_BC(  "+System.Environment.NewLine+
                        "   GROUP_ID INTEGER,  "+System.Environment.NewLine+
                        "   OBJECT_ID INTEGER,  "+System.Environment.NewLine+
                        "   OBJECT_TYPE SMALLINT,  "+System.Environment.NewLine+
                        "   MODE SMALLINT,  "+System.Environment.NewLine+
                        "   QUOTA INTEGER,  "+System.Environment.NewLine+
                        "   INTERNET_ON SMALLINT,  "+System.Environment.NewLine+
                        "   TEMP_QUOTA INTEGER,  "+System.Environment.NewLine+
                        "   TEMP_QUOTA_DATE DATE,  "+System.Environment.NewLine+
                        "   ADDITIONAL_ADD SMALLINT)  "+System.Environment.NewLine+
                        " AS  "+System.Environment.NewLine+
                        " DECLARE VARIABLE INTGROUP INTEGER;  "+System.Environment.NewLine+
                        " DECLARE VARIABLE PC_USER_ID INTEGER;  "+System.Environment.NewLine+
                        " DECLARE VARIABLE CUR_TEMP_QUOTA INTEGER;  "+System.Environment.NewLine+
                        " DECLARE VARIABLE NEW_TEMP_QUOTA INTEGER;  "+System.Environment.NewLine+
                        " DECLARE VARIABLE CUR_QUOTA INTEGER;  "+System.Environment.NewLine+
                        " DECLARE VARIABLE QUOTA_SESSION INTEGER;  "+System.Environment.NewLine+
                        " BEGIN  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "   IF (OBJECT_ID=0) THEN  "+System.Environment.NewLine+
                        "   BEGIN  "+System.Environment.NewLine+
                        "   /*UPDATE INTERNET_TABLE SET PREV_SCHEDULE_TYPE=SCHEDULE_TYPE WHERE OBJECT_ID=:GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;*/  "+System.Environment.NewLine+
                        "   CUR_TEMP_QUOTA=0;  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "   SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :CUR_TEMP_QUOTA;  "+System.Environment.NewLine+
                        "   NEW_TEMP_QUOTA=:TEMP_QUOTA+CUR_TEMP_QUOTA;  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "   IF(ADDITIONAL_ADD=1) THEN  "+System.Environment.NewLine+
                        "   BEGIN  "+System.Environment.NewLine+
                        "   UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "      SET  "+System.Environment.NewLine+
                        "      INTERNET_ON=:INTERNET_ON,  "+System.Environment.NewLine+
                        "      TEMP_QUOTA=:NEW_TEMP_QUOTA,  "+System.Environment.NewLine+
                        "      TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  "+System.Environment.NewLine+
                        "      WHERE  "+System.Environment.NewLine+
                        "      OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  "+System.Environment.NewLine+
                        "   END  "+System.Environment.NewLine+
                        "   ELSE  "+System.Environment.NewLine+
                        "   BEGIN  "+System.Environment.NewLine+
                        "      NEW_TEMP_QUOTA=0;  "+System.Environment.NewLine+
                        "      UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "      SET  "+System.Environment.NewLine+
                        "      QUOTA=:QUOTA,  "+System.Environment.NewLine+
                        "      INTERNET_ON=:INTERNET_ON,  "+System.Environment.NewLine+
                        "      TEMP_QUOTA=:NEW_TEMP_QUOTA,  "+System.Environment.NewLine+
                        "      TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  "+System.Environment.NewLine+
                        "      WHERE  "+System.Environment.NewLine+
                        "      OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  "+System.Environment.NewLine+
                        "   END  "+System.Environment.NewLine+
                        "   QUOTA_SESSION=0;  "+System.Environment.NewLine+
                        "   CUR_QUOTA=0;  "+System.Environment.NewLine+
                        "   SELECT QUOTA,QUOTA_SESSION FROM INTERNET_TABLE WHERE OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE  INTO :CUR_QUOTA,:QUOTA_SESSION;  "+System.Environment.NewLine+
                        "   /*Update the Quota_Session value to default , if it is greater than or equal to Quota*/  "+System.Environment.NewLine+
                        "   IF(QUOTA_SESSION>=CUR_QUOTA) THEN  "+System.Environment.NewLine+
                        "   BEGIN  "+System.Environment.NewLine+
                        "      UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "      SET  "+System.Environment.NewLine+
                        "      QUOTA_SESSION=60  "+System.Environment.NewLine+
                        "      WHERE  "+System.Environment.NewLine+
                        "      OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  "+System.Environment.NewLine+
                        "   END  "+System.Environment.NewLine+
                        "      UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:GROUP_ID;  "+System.Environment.NewLine+
                        "      IF(MODE=0) THEN  "+System.Environment.NewLine+
                        "        /*PC MODE*/  "+System.Environment.NewLine+
                        "         BEGIN  "+System.Environment.NewLine+
                        "            UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 0  "+System.Environment.NewLine+
                        "            WHERE (GROUP_ID = :GROUP_ID);  "+System.Environment.NewLine+
                        "            /*Update all Computers with these values*/  "+System.Environment.NewLine+
                        "            FOR SELECT COMPUTER_ID  "+System.Environment.NewLine+
                        "            FROM COMPUTER_TABLE  "+System.Environment.NewLine+
                        "            WHERE GROUP_ID = :GROUP_ID  "+System.Environment.NewLine+
                        "            INTO :PC_USER_ID  "+System.Environment.NewLine+
                        "            DO  "+System.Environment.NewLine+
                        "            BEGIN  "+System.Environment.NewLine+
                        "             CUR_TEMP_QUOTA=0;  "+System.Environment.NewLine+
                        "             NEW_TEMP_QUOTA=0;  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "             SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1 AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :CUR_TEMP_QUOTA;  "+System.Environment.NewLine+
                        "             NEW_TEMP_QUOTA=:TEMP_QUOTA+CUR_TEMP_QUOTA;  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "             IF(ADDITIONAL_ADD=1) THEN  "+System.Environment.NewLine+
                        "             BEGIN  "+System.Environment.NewLine+
                        "               UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "               SET  "+System.Environment.NewLine+
                        "               INTERNET_ON=:INTERNET_ON,  "+System.Environment.NewLine+
                        "               TEMP_QUOTA=:NEW_TEMP_QUOTA,  "+System.Environment.NewLine+
                        "               TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  "+System.Environment.NewLine+
                        "               WHERE  "+System.Environment.NewLine+
                        "               OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1;  "+System.Environment.NewLine+
                        "             END  "+System.Environment.NewLine+
                        "             ELSE  "+System.Environment.NewLine+
                        "             BEGIN  "+System.Environment.NewLine+
                        "               NEW_TEMP_QUOTA=0;  "+System.Environment.NewLine+
                        "               UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "               SET  "+System.Environment.NewLine+
                        "               QUOTA=:QUOTA,  "+System.Environment.NewLine+
                        "               INTERNET_ON=:INTERNET_ON,  "+System.Environment.NewLine+
                        "               TEMP_QUOTA=:NEW_TEMP_QUOTA,  "+System.Environment.NewLine+
                        "               TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  "+System.Environment.NewLine+
                        "             WHERE  "+System.Environment.NewLine+
                        "               OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1;  "+System.Environment.NewLine+
                        "             END  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "             QUOTA_SESSION=0;  "+System.Environment.NewLine+
                        "             CUR_QUOTA=0;  "+System.Environment.NewLine+
                        "             SELECT QUOTA,QUOTA_SESSION FROM INTERNET_TABLE WHERE OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1  INTO :CUR_QUOTA,:QUOTA_SESSION;  "+System.Environment.NewLine+
                        "             /*Update the Quota_Session value to default , if it is greater than or equal to Quota*/  "+System.Environment.NewLine+
                        "             IF(QUOTA_SESSION>=CUR_QUOTA) THEN  "+System.Environment.NewLine+
                        "             BEGIN  "+System.Environment.NewLine+
                        "              UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "              SET  "+System.Environment.NewLine+
                        "              QUOTA_SESSION=60  "+System.Environment.NewLine+
                        "              WHERE  "+System.Environment.NewLine+
                        "              OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1;  "+System.Environment.NewLine+
                        "             END  "+System.Environment.NewLine+
                        "            /*SUSPEND;*/  "+System.Environment.NewLine+
                        "           END  "+System.Environment.NewLine+
                        "        END  "+System.Environment.NewLine+
                        "        ELSE IF (MODE=1) THEN  "+System.Environment.NewLine+
                        "      /*USER MODE*/  "+System.Environment.NewLine+
                        "        BEGIN  "+System.Environment.NewLine+
                        "           UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 0  "+System.Environment.NewLine+
                        "           WHERE (GROUP_ID = :GROUP_ID);  "+System.Environment.NewLine+
                        "           /*Update all Users with these values*/  "+System.Environment.NewLine+
                        "            FOR SELECT USER_ID  "+System.Environment.NewLine+
                        "           FROM USER_TABLE  "+System.Environment.NewLine+
                        "           WHERE GROUP_ID = :GROUP_ID  "+System.Environment.NewLine+
                        "           INTO :PC_USER_ID  "+System.Environment.NewLine+
                        "           DO  "+System.Environment.NewLine+
                        "             BEGIN  "+System.Environment.NewLine+
                        "             CUR_TEMP_QUOTA=0;  "+System.Environment.NewLine+
                        "             NEW_TEMP_QUOTA=0;  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "             SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2 AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :CUR_TEMP_QUOTA;  "+System.Environment.NewLine+
                        "             NEW_TEMP_QUOTA=:TEMP_QUOTA+CUR_TEMP_QUOTA;  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "             IF(ADDITIONAL_ADD=1) THEN  "+System.Environment.NewLine+
                        "             BEGIN  "+System.Environment.NewLine+
                        "               UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "               SET  "+System.Environment.NewLine+
                        "               INTERNET_ON=:INTERNET_ON,  "+System.Environment.NewLine+
                        "               TEMP_QUOTA=:NEW_TEMP_QUOTA,  "+System.Environment.NewLine+
                        "               TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  "+System.Environment.NewLine+
                        "               WHERE  "+System.Environment.NewLine+
                        "               OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2;  "+System.Environment.NewLine+
                        "             END  "+System.Environment.NewLine+
                        "             ELSE  "+System.Environment.NewLine+
                        "             BEGIN  "+System.Environment.NewLine+
                        "               NEW_TEMP_QUOTA=0;  "+System.Environment.NewLine+
                        "               UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "               SET  "+System.Environment.NewLine+
                        "               QUOTA=:QUOTA,  "+System.Environment.NewLine+
                        "               INTERNET_ON=:INTERNET_ON,  "+System.Environment.NewLine+
                        "               TEMP_QUOTA=:NEW_TEMP_QUOTA,  "+System.Environment.NewLine+
                        "               TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  "+System.Environment.NewLine+
                        "               WHERE  "+System.Environment.NewLine+
                        "               OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2;  "+System.Environment.NewLine+
                        "             END  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "             QUOTA_SESSION=0;  "+System.Environment.NewLine+
                        "             CUR_QUOTA=0;  "+System.Environment.NewLine+
                        "             SELECT QUOTA,QUOTA_SESSION FROM INTERNET_TABLE WHERE OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2  INTO :CUR_QUOTA,:QUOTA_SESSION;  "+System.Environment.NewLine+
                        "             /*Update the Quota_Session value to default , if it is greater than or equal to Quota*/  "+System.Environment.NewLine+
                        "             IF(QUOTA_SESSION>=CUR_QUOTA) THEN  "+System.Environment.NewLine+
                        "             BEGIN  "+System.Environment.NewLine+
                        "               UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "               SET  "+System.Environment.NewLine+
                        "               QUOTA_SESSION=60  "+System.Environment.NewLine+
                        "               WHERE  "+System.Environment.NewLine+
                        "               OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2;  "+System.Environment.NewLine+
                        "             END  "+System.Environment.NewLine+
                        "         /* SUSPEND;*/  "+System.Environment.NewLine+
                        "          END  "+System.Environment.NewLine+
                        "        END  "+System.Environment.NewLine+
                        " END  "+System.Environment.NewLine+
                        " ELSE  "+System.Environment.NewLine+
                        " BEGIN  "+System.Environment.NewLine+
                        " /*OBJECT_ID>0*/  "+System.Environment.NewLine+
                        "   CUR_TEMP_QUOTA=0;  "+System.Environment.NewLine+
                        "   NEW_TEMP_QUOTA=0;  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "   SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :CUR_TEMP_QUOTA;  "+System.Environment.NewLine+
                        "   NEW_TEMP_QUOTA=:TEMP_QUOTA+CUR_TEMP_QUOTA;  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "   IF(ADDITIONAL_ADD=1) THEN  "+System.Environment.NewLine+
                        "   BEGIN  "+System.Environment.NewLine+
                        "     UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "      SET  "+System.Environment.NewLine+
                        "      INTERNET_ON=:INTERNET_ON,  "+System.Environment.NewLine+
                        "      TEMP_QUOTA=:NEW_TEMP_QUOTA,  "+System.Environment.NewLine+
                        "      TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  "+System.Environment.NewLine+
                        "      WHERE  "+System.Environment.NewLine+
                        "      OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  "+System.Environment.NewLine+
                        "   END  "+System.Environment.NewLine+
                        "   ELSE  "+System.Environment.NewLine+
                        "   BEGIN  "+System.Environment.NewLine+
                        "      NEW_TEMP_QUOTA=0;  "+System.Environment.NewLine+
                        "      UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "      SET  "+System.Environment.NewLine+
                        "      QUOTA=:QUOTA,  "+System.Environment.NewLine+
                        "      INTERNET_ON=:INTERNET_ON,  "+System.Environment.NewLine+
                        "      TEMP_QUOTA=:NEW_TEMP_QUOTA,  "+System.Environment.NewLine+
                        "      TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  "+System.Environment.NewLine+
                        "      WHERE  "+System.Environment.NewLine+
                        "      OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  "+System.Environment.NewLine+
                        "   END  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "   QUOTA_SESSION=0;  "+System.Environment.NewLine+
                        "   CUR_QUOTA=0;  "+System.Environment.NewLine+
                        "   SELECT QUOTA,QUOTA_SESSION FROM INTERNET_TABLE WHERE OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE  INTO :CUR_QUOTA,:QUOTA_SESSION;  "+System.Environment.NewLine+
                        "   /*Update the Quota_Session value to default , if it is greater than or equal to Quota*/  "+System.Environment.NewLine+
                        "  IF(QUOTA_SESSION>=CUR_QUOTA) THEN  "+System.Environment.NewLine+
                        "  BEGIN  "+System.Environment.NewLine+
                        "      UPDATE INTERNET_TABLE  "+System.Environment.NewLine+
                        "      SET  "+System.Environment.NewLine+
                        "      QUOTA_SESSION=60  "+System.Environment.NewLine+
                        "      WHERE  "+System.Environment.NewLine+
                        "      OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  "+System.Environment.NewLine+
                        "  END  "+System.Environment.NewLine+
                        "     /* UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:OBJECT_ID;*/  "+System.Environment.NewLine+
                        "       IF(OBJECT_TYPE=1) THEN  "+System.Environment.NewLine+
                        "         BEGIN  "+System.Environment.NewLine+
                        "          INTGROUP=0;  "+System.Environment.NewLine+
                        "          SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :OBJECT_ID INTO :INTGROUP;  "+System.Environment.NewLine+
                        "          IF (INTGROUP IS NOT NULL ) THEN  "+System.Environment.NewLine+
                        "          BEGIN  "+System.Environment.NewLine+
                        "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "           UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 1  "+System.Environment.NewLine+
                        "           WHERE (GROUP_ID = :INTGROUP);  "+System.Environment.NewLine+
                        "          END  "+System.Environment.NewLine+
                        "        END  "+System.Environment.NewLine+
                        "        ELSE IF (OBJECT_TYPE=2) THEN  "+System.Environment.NewLine+
                        "        BEGIN  "+System.Environment.NewLine+
                        "          INTGROUP=0;  "+System.Environment.NewLine+
                        "          SELECT GROUP_ID FROM USER_TABLE WHERE USER_ID= :OBJECT_ID INTO :INTGROUP;  "+System.Environment.NewLine+
                        "          IF (INTGROUP IS NOT NULL ) THEN  "+System.Environment.NewLine+
                        "          BEGIN  "+System.Environment.NewLine+
                        "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  "+System.Environment.NewLine+
                        "   "+System.Environment.NewLine+
                        "           UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 1  "+System.Environment.NewLine+
                        "           WHERE (GROUP_ID = :INTGROUP);  "+System.Environment.NewLine+
                        "          END  "+System.Environment.NewLine+
                        "         END  "+System.Environment.NewLine+
                        " END  "+System.Environment.NewLine+
                        " SUSPEND;  "+System.Environment.NewLine+
                        " END;";
        }
    }
}
