/*
 * Builds the Firebird SQL text for one database upgrade step as plain strings, joined line by line
 * with Environment.NewLine. The class keeps no fields or state, so each call only returns text.
 * Four ALTER statements redefine the procedures that set internet timers, quota amounts, quota on
 * or off, and quota notification details for a group or one member; Firebird requires those
 * procedures to exist already. The remaining statements add a shared bypass-application list: a
 * flag column with its description, a table, a generator and an ID trigger, and procedures to
 * read, set, merge and check names. Two triggers are recreated so the new flag is copied to new
 * groups and reset when a licence row is removed.
 */
using System;
using System.Collections.Generic;

namespace CalnoRa
{
	/// <summary>
	/// Each method returns the text of one Firebird DDL or DML statement for this upgrade step and
	/// runs nothing itself. The caller must run them in dependency order. The
	/// ENABLE_BYPASS_COMMON_APPS column must exist before GROUP_PUT_SETTINGS,
	/// CLEAR_SOLUTION_SETTINGS and the bypass procedures are created. BYPASS_COMMON_TABLE and its
	/// generator must exist before the BID trigger.
	/// </summary>
	public class clsUpgrade_4_3_2_1
	{

        /// <summary>
        /// Returns the ALTER statement for the procedure that puts a group or a member on a timed
        /// internet schedule.
        /// </summary>
        public string TIMER_SET_BC()
        {
            // Redefines TIMER_SET_BC, which starts an internet timer: SCHEDULE_TYPE 3,
            // TIMER_STARTTIME now, and the given type and period. It also turns quota off and sets
            // TEMP_QUOTA to 0. With OBJECT_ID 0 it acts on the group. The current SCHEDULE_TYPE is
            // first copied to PREV_SCHEDULE_TYPE, and this copy must come before the update that
            // overwrites it, or the earlier schedule is lost. The group flag is then set to 1 and
            // every member's own settings flag is set to 0, for computers when OBJECT_TYPE is 1
            // and for users when it is 2. With a nonzero OBJECT_ID only that row changes. Its
            // group's flag is set to 0 and the member's own flag to 1, so the member's settings
            // take precedence. INTGROUP is set to 0 before each lookup. If no row matches,
            // Firebird leaves it at 0, which is not NULL, so the two updates still run, using
            // group 0.
            return @" ALTER PROCEDURE TIMER_SET_BC(  " + Environment.NewLine +
            "   GROUP_ID INTEGER,  " + Environment.NewLine +
            "   OBJECT_ID INTEGER,  " + Environment.NewLine +
            "   OBJECT_TYPE SMALLINT,  " + Environment.NewLine +
            "   TIMER_TYPE INTEGER,  " + Environment.NewLine +
            "   TIMER_PERIOD TIMESTAMP)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE INTGROUP INTEGER;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " /*keeps previops schedule*/  " + Environment.NewLine +
            " IF (OBJECT_ID=0) THEN  " + Environment.NewLine +
            "    BEGIN  " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE SET PREV_SCHEDULE_TYPE=SCHEDULE_TYPE WHERE OBJECT_ID=:GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      SCHEDULE_TYPE = 3,  " + Environment.NewLine +
            "      TIMER_STARTTIME=current_timestamp,  " + Environment.NewLine +
            "      TIMER_TYPE = :TIMER_TYPE,  " + Environment.NewLine +
            "      TIMER_PERIOD = :TIMER_PERIOD,  " + Environment.NewLine +
            "      QUOTA_ON=0,  " + Environment.NewLine +
            "      TEMP_QUOTA=0  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:GROUP_ID;  "+Environment.NewLine+
            "      /* disabling computers scheduler settings */  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "         IF(OBJECT_TYPE=1) THEN  " + Environment.NewLine +
            "           BEGIN  " + Environment.NewLine +
            "             UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
            "             WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "          ELSE IF (OBJECT_TYPE=2) THEN  " + Environment.NewLine +
            "            BEGIN  " + Environment.NewLine +
            "              UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 0  " + Environment.NewLine +
            "              WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "            END  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            " ELSE  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE SET PREV_SCHEDULE_TYPE=SCHEDULE_TYPE WHERE OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      SCHEDULE_TYPE = 3,  " + Environment.NewLine +
            "      TIMER_STARTTIME=current_timestamp,  " + Environment.NewLine +
            "      TIMER_TYPE = :TIMER_TYPE,  " + Environment.NewLine +
            "      TIMER_PERIOD = :TIMER_PERIOD,  " + Environment.NewLine +
            "      QUOTA_ON=0,  " + Environment.NewLine +
            "      TEMP_QUOTA=0  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      /*UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:OBJECT_ID;  " + Environment.NewLine +
            "      SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "      IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "       BEGIN  " + Environment.NewLine +
            "         UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "       END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       IF(OBJECT_TYPE=1) THEN  " + Environment.NewLine +
            "           BEGIN  " + Environment.NewLine +
            "             UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 1  " + Environment.NewLine +
            "             WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "          ELSE IF (OBJECT_TYPE=2) THEN  " + Environment.NewLine +
            "            BEGIN  " + Environment.NewLine +
            "              UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 1  " + Environment.NewLine +
            "              WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "            END*/  " + Environment.NewLine +
            "              " + Environment.NewLine +
            "        IF(OBJECT_TYPE=1) THEN  " + Environment.NewLine +
            "         BEGIN  " + Environment.NewLine +
            "          INTGROUP=0;  " + Environment.NewLine +
            "          SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "          IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "           UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 1  " + Environment.NewLine +
            "           WHERE (COMPUTER_ID = :OBJECT_ID);  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "        ELSE IF (OBJECT_TYPE=2) THEN  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "          INTGROUP=0;  " + Environment.NewLine +
            "          SELECT GROUP_ID FROM USER_TABLE WHERE USER_ID= :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "          IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "           UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 1  " + Environment.NewLine +
            "           WHERE (USER_ID = :OBJECT_ID);  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "         END  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            " END";
        }

        /// <summary>
        /// Returns the ALTER statement for the procedure that sets daily and temporary internet
        /// quota for a group or a single member.
        /// </summary>
        public string QUOTA_SET_ALL_BC()
        {
            // Redefines QUOTA_SET_ALL_BC. With ADDITIONAL_ADD 1, TEMP_QUOTA is added to the row's
            // stored temporary quota, but only when that row's TEMP_QUOTA_DATE is today; otherwise
            // the stored amount counts as 0, and QUOTA is left unchanged. For example, adding 20
            // to 30 stored today gives 50, while 30 stored yesterday gives 20. Any other
            // ADDITIONAL_ADD replaces QUOTA and sets TEMP_QUOTA to 0. After each row is written,
            // its QUOTA_SESSION is reset to 60 when it is not below QUOTA, so quota 45 with
            // session 50 becomes 60. The group path repeats this for the group row and each member
            // chosen by MODE.
            return @" ALTER PROCEDURE QUOTA_SET_ALL_BC(  " + Environment.NewLine +
            "   GROUP_ID INTEGER,  " + Environment.NewLine +
            "   OBJECT_ID INTEGER,  " + Environment.NewLine +
            "   OBJECT_TYPE SMALLINT,  " + Environment.NewLine +
            "   MODE SMALLINT,  " + Environment.NewLine +
            "   QUOTA INTEGER,  " + Environment.NewLine +
            "   INTERNET_ON SMALLINT,  " + Environment.NewLine +
            "   TEMP_QUOTA INTEGER,  " + Environment.NewLine +
            "   TEMP_QUOTA_DATE DATE,  " + Environment.NewLine +
            "   ADDITIONAL_ADD SMALLINT)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE INTGROUP INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE PC_USER_ID INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE CUR_TEMP_QUOTA INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE NEW_TEMP_QUOTA INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE CUR_QUOTA INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE QUOTA_SESSION INTEGER;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   IF (OBJECT_ID=0) THEN  " + Environment.NewLine +
            "   BEGIN  " + Environment.NewLine +
            "   /*UPDATE INTERNET_TABLE SET PREV_SCHEDULE_TYPE=SCHEDULE_TYPE WHERE OBJECT_ID=:GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;*/  " + Environment.NewLine +
            "   CUR_TEMP_QUOTA=0;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :CUR_TEMP_QUOTA;  " + Environment.NewLine +
            "   NEW_TEMP_QUOTA=:TEMP_QUOTA+CUR_TEMP_QUOTA;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   IF(ADDITIONAL_ADD=1) THEN  " + Environment.NewLine +
            "   BEGIN  " + Environment.NewLine +
            "   UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      INTERNET_ON=:INTERNET_ON,  " + Environment.NewLine +
            "      TEMP_QUOTA=:NEW_TEMP_QUOTA,  " + Environment.NewLine +
            "      TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "   END  " + Environment.NewLine +
            "   ELSE  " + Environment.NewLine +
            "   BEGIN  " + Environment.NewLine +
            "      NEW_TEMP_QUOTA=0;  " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      QUOTA=:QUOTA,  " + Environment.NewLine +
            "      INTERNET_ON=:INTERNET_ON,  " + Environment.NewLine +
            "      TEMP_QUOTA=:NEW_TEMP_QUOTA,  " + Environment.NewLine +
            "      TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "   END  " + Environment.NewLine +
            "   QUOTA_SESSION=0;  " + Environment.NewLine +
            "   CUR_QUOTA=0;  " + Environment.NewLine +
            "   SELECT QUOTA,QUOTA_SESSION FROM INTERNET_TABLE WHERE OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE  INTO :CUR_QUOTA,:QUOTA_SESSION;  " + Environment.NewLine +
            "   /*Update the Quota_Session value to default , if it is greater than or equal to Quota*/  " + Environment.NewLine +
            "   IF(QUOTA_SESSION>=CUR_QUOTA) THEN  " + Environment.NewLine +
            "   BEGIN  " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      QUOTA_SESSION=60  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "   END  " + Environment.NewLine +
            "      UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:GROUP_ID;  "+Environment.NewLine+
            "      IF(MODE=0) THEN  " + Environment.NewLine +
            "        /*PC MODE*/  " + Environment.NewLine +
            "         BEGIN  " + Environment.NewLine +
            "            UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
            "            WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "            /*Update all Computers with these values*/  " + Environment.NewLine +
            "            FOR SELECT COMPUTER_ID  " + Environment.NewLine +
            "            FROM COMPUTER_TABLE  " + Environment.NewLine +
            "            WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
            "            INTO :PC_USER_ID  " + Environment.NewLine +
            "            DO  " + Environment.NewLine +
            "            BEGIN  " + Environment.NewLine +
            "             CUR_TEMP_QUOTA=0;  " + Environment.NewLine +
            "             NEW_TEMP_QUOTA=0;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "             SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1 AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :CUR_TEMP_QUOTA;  " + Environment.NewLine +
            "             NEW_TEMP_QUOTA=:TEMP_QUOTA+CUR_TEMP_QUOTA;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "             IF(ADDITIONAL_ADD=1) THEN  " + Environment.NewLine +
            "             BEGIN  " + Environment.NewLine +
            "               UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "               SET  " + Environment.NewLine +
            "               INTERNET_ON=:INTERNET_ON,  " + Environment.NewLine +
            "               TEMP_QUOTA=:NEW_TEMP_QUOTA,  " + Environment.NewLine +
            "               TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  " + Environment.NewLine +
            "               WHERE  " + Environment.NewLine +
            "               OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1;  " + Environment.NewLine +
            "             END  " + Environment.NewLine +
            "             ELSE  " + Environment.NewLine +
            "             BEGIN  " + Environment.NewLine +
            "               NEW_TEMP_QUOTA=0;  " + Environment.NewLine +
            "               UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "               SET  " + Environment.NewLine +
            "               QUOTA=:QUOTA,  " + Environment.NewLine +
            "               INTERNET_ON=:INTERNET_ON,  " + Environment.NewLine +
            "               TEMP_QUOTA=:NEW_TEMP_QUOTA,  " + Environment.NewLine +
            "               TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  " + Environment.NewLine +
            "             WHERE  " + Environment.NewLine +
            "               OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1;  " + Environment.NewLine +
            "             END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "             QUOTA_SESSION=0;  " + Environment.NewLine +
            "             CUR_QUOTA=0;  " + Environment.NewLine +
            "             SELECT QUOTA,QUOTA_SESSION FROM INTERNET_TABLE WHERE OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1  INTO :CUR_QUOTA,:QUOTA_SESSION;  " + Environment.NewLine +
            "             /*Update the Quota_Session value to default , if it is greater than or equal to Quota*/  " + Environment.NewLine +
            "             IF(QUOTA_SESSION>=CUR_QUOTA) THEN  " + Environment.NewLine +
            "             BEGIN  " + Environment.NewLine +
            "              UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "              SET  " + Environment.NewLine +
            "              QUOTA_SESSION=60  " + Environment.NewLine +
            "              WHERE  " + Environment.NewLine +
            "              OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1;  " + Environment.NewLine +
            "             END  " + Environment.NewLine +
            "            /*SUSPEND;*/  " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "        ELSE IF (MODE=1) THEN  " + Environment.NewLine +
            "      /*USER MODE*/  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "           UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 0  " + Environment.NewLine +
            "           WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "           /*Update all Users with these values*/  " + Environment.NewLine +
            "            FOR SELECT USER_ID  " + Environment.NewLine +
            "           FROM USER_TABLE  " + Environment.NewLine +
            "           WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
            "           INTO :PC_USER_ID  " + Environment.NewLine +
            "           DO  " + Environment.NewLine +
            "             BEGIN  " + Environment.NewLine +
            "             CUR_TEMP_QUOTA=0;  " + Environment.NewLine +
            "             NEW_TEMP_QUOTA=0;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "             SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2 AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :CUR_TEMP_QUOTA;  " + Environment.NewLine +
            "             NEW_TEMP_QUOTA=:TEMP_QUOTA+CUR_TEMP_QUOTA;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "             IF(ADDITIONAL_ADD=1) THEN  " + Environment.NewLine +
            "             BEGIN  " + Environment.NewLine +
            "               UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "               SET  " + Environment.NewLine +
            "               INTERNET_ON=:INTERNET_ON,  " + Environment.NewLine +
            "               TEMP_QUOTA=:NEW_TEMP_QUOTA,  " + Environment.NewLine +
            "               TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  " + Environment.NewLine +
            "               WHERE  " + Environment.NewLine +
            "               OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2;  " + Environment.NewLine +
            "             END  " + Environment.NewLine +
            "             ELSE  " + Environment.NewLine +
            "             BEGIN  " + Environment.NewLine +
            "               NEW_TEMP_QUOTA=0;  " + Environment.NewLine +
            "               UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "               SET  " + Environment.NewLine +
            "               QUOTA=:QUOTA,  " + Environment.NewLine +
            "               INTERNET_ON=:INTERNET_ON,  " + Environment.NewLine +
            "               TEMP_QUOTA=:NEW_TEMP_QUOTA,  " + Environment.NewLine +
            "               TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  " + Environment.NewLine +
            "               WHERE  " + Environment.NewLine +
            "               OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2;  " + Environment.NewLine +
            "             END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "             QUOTA_SESSION=0;  " + Environment.NewLine +
            "             CUR_QUOTA=0;  " + Environment.NewLine +
            "             SELECT QUOTA,QUOTA_SESSION FROM INTERNET_TABLE WHERE OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2  INTO :CUR_QUOTA,:QUOTA_SESSION;  " + Environment.NewLine +
            "             /*Update the Quota_Session value to default , if it is greater than or equal to Quota*/  " + Environment.NewLine +
            "             IF(QUOTA_SESSION>=CUR_QUOTA) THEN  " + Environment.NewLine +
            "             BEGIN  " + Environment.NewLine +
            "               UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "               SET  " + Environment.NewLine +
            "               QUOTA_SESSION=60  " + Environment.NewLine +
            "               WHERE  " + Environment.NewLine +
            "               OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2;  " + Environment.NewLine +
            "             END  " + Environment.NewLine +
            "         /* SUSPEND;*/  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " ELSE  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " /*OBJECT_ID>0*/  " + Environment.NewLine +
            "   CUR_TEMP_QUOTA=0;  " + Environment.NewLine +
            "   NEW_TEMP_QUOTA=0;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   SELECT TEMP_QUOTA FROM INTERNET_TABLE WHERE OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE AND TEMP_QUOTA_DATE=CURRENT_DATE INTO :CUR_TEMP_QUOTA;  " + Environment.NewLine +
            "   NEW_TEMP_QUOTA=:TEMP_QUOTA+CUR_TEMP_QUOTA;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   IF(ADDITIONAL_ADD=1) THEN  " + Environment.NewLine +
            "   BEGIN  " + Environment.NewLine +
            "     UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      INTERNET_ON=:INTERNET_ON,  " + Environment.NewLine +
            "      TEMP_QUOTA=:NEW_TEMP_QUOTA,  " + Environment.NewLine +
            "      TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "   END  " + Environment.NewLine +
            "   ELSE  " + Environment.NewLine +
            "   BEGIN  " + Environment.NewLine +
            "      NEW_TEMP_QUOTA=0;  " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      QUOTA=:QUOTA,  " + Environment.NewLine +
            "      INTERNET_ON=:INTERNET_ON,  " + Environment.NewLine +
            "      TEMP_QUOTA=:NEW_TEMP_QUOTA,  " + Environment.NewLine +
            "      TEMP_QUOTA_DATE=:TEMP_QUOTA_DATE  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "   END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "   QUOTA_SESSION=0;  " + Environment.NewLine +
            "   CUR_QUOTA=0;  " + Environment.NewLine +
            "   SELECT QUOTA,QUOTA_SESSION FROM INTERNET_TABLE WHERE OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE  INTO :CUR_QUOTA,:QUOTA_SESSION;  " + Environment.NewLine +
            "   /*Update the Quota_Session value to default , if it is greater than or equal to Quota*/  " + Environment.NewLine +
            "  IF(QUOTA_SESSION>=CUR_QUOTA) THEN  " + Environment.NewLine +
            "  BEGIN  " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      QUOTA_SESSION=60  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "  END  " + Environment.NewLine +
            "     /* UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:OBJECT_ID;*/  " + Environment.NewLine +
            "       IF(OBJECT_TYPE=1) THEN  " + Environment.NewLine +
            "         BEGIN  " + Environment.NewLine +
            "          INTGROUP=0;  " + Environment.NewLine +
            "          SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "          IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "           UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 1  " + Environment.NewLine +
            "           WHERE (COMPUTER_ID = :OBJECT_ID);  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "        ELSE IF (OBJECT_TYPE=2) THEN  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "          INTGROUP=0;  " + Environment.NewLine +
            "          SELECT GROUP_ID FROM USER_TABLE WHERE USER_ID= :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "          IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "           UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 1  " + Environment.NewLine +
            "           WHERE (USER_ID= :OBJECT_ID);  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "         END  " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " SUSPEND;  " + Environment.NewLine +
            " END";
        }
        /// <summary>
        /// Returns the ALTER statement for the procedure that switches quota mode on or off.
        /// </summary>
        public string QUOTA_SET_ENABLE_BC()
        {
            // Redefines QUOTA_SET_ENABLE_BC. Every row it touches gets SCHEDULE_TYPE 1. QUOTA_ON=1
            // keeps the stored QUOTA and TEMP_QUOTA. Any other value sets both to 0. The group
            // path (OBJECT_ID 0) saves SCHEDULE_TYPE into PREV_SCHEDULE_TYPE before overwriting
            // it. It marks the group's settings as active and the members' own settings as
            // inactive, then loops over members chosen by MODE: 0 for computers, 1 for users. The
            // single-member path updates one row and makes that member's settings take precedence
            // over its group's. It does not save PREV_SCHEDULE_TYPE.
            return @" ALTER PROCEDURE QUOTA_SET_ENABLE_BC(  " + Environment.NewLine +
            "   OBJECT_ID INTEGER,  " + Environment.NewLine +
            "   GROUP_ID INTEGER,  " + Environment.NewLine +
            "   OBJECT_TYPE INTEGER,  " + Environment.NewLine +
            "   SCHEDULE_TYPE SMALLINT,  " + Environment.NewLine +
            "   QUOTA_ON SMALLINT,  " + Environment.NewLine +
            "   MODE SMALLINT)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE CUR_SCHEDULE_TYPE SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE PREV_SCHEDULE_TYPE INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE ID INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE INTGROUP INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE PC_USER_ID INTEGER;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " IF (OBJECT_ID=0) THEN  " + Environment.NewLine +
            "    BEGIN  " + Environment.NewLine +
            "    UPDATE INTERNET_TABLE SET PREV_SCHEDULE_TYPE=SCHEDULE_TYPE WHERE OBJECT_ID=:GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            " IF(QUOTA_ON=1) THEN  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      SCHEDULE_TYPE = 1,  " + Environment.NewLine +
            "      QUOTA_ON=:QUOTA_ON  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID = :GROUP_ID  " + Environment.NewLine +
            "      AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " ELSE  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "  UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      SCHEDULE_TYPE = 1,  " + Environment.NewLine +
            "      QUOTA=0,  " + Environment.NewLine +
            "      TEMP_QUOTA=0,  " + Environment.NewLine +
            "      QUOTA_ON=:QUOTA_ON  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID = :GROUP_ID  " + Environment.NewLine +
            "      AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            " END  " + Environment.NewLine +
            "      UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:GROUP_ID;  " + Environment.NewLine +
            "         IF(MODE=0) THEN  " + Environment.NewLine +
            "           BEGIN  " + Environment.NewLine +
            "             /* disabling computers enable settings */  " + Environment.NewLine +
            "             UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
            "             WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "              FOR SELECT COMPUTER_ID  " + Environment.NewLine +
            "              FROM COMPUTER_TABLE  " + Environment.NewLine +
            "              WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
            "              INTO :PC_USER_ID  " + Environment.NewLine +
            "              DO  " + Environment.NewLine +
            "              BEGIN  " + Environment.NewLine +
            "                   IF(QUOTA_ON=1) THEN  " + Environment.NewLine +
            "                   BEGIN  " + Environment.NewLine +
            "                    UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "                    SET  " + Environment.NewLine +
            "                    SCHEDULE_TYPE = 1,  " + Environment.NewLine +
            "                    QUOTA_ON=:QUOTA_ON  " + Environment.NewLine +
            "                    WHERE  " + Environment.NewLine +
            "                    OBJECT_ID = :PC_USER_ID  " + Environment.NewLine +
            "                    AND OBJECT_TYPE=1;  " + Environment.NewLine +
            "                   END  " + Environment.NewLine +
            "                   ELSE  " + Environment.NewLine +
            "                   BEGIN  " + Environment.NewLine +
            "                    UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "                    SET  " + Environment.NewLine +
            "                    SCHEDULE_TYPE = 1,  " + Environment.NewLine +
            "                    QUOTA=0,  " + Environment.NewLine +
            "                    TEMP_QUOTA=0,  " + Environment.NewLine +
            "                    QUOTA_ON=:QUOTA_ON  " + Environment.NewLine +
            "                    WHERE  " + Environment.NewLine +
            "                    OBJECT_ID = :PC_USER_ID  " + Environment.NewLine +
            "                    AND OBJECT_TYPE=1;  " + Environment.NewLine +
            "                   END  " + Environment.NewLine +
            "              END  " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "          ELSE IF (MODE=1) THEN  " + Environment.NewLine +
            "            BEGIN  " + Environment.NewLine +
            "              /* disabling users enable settings */  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "              UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 0  " + Environment.NewLine +
            "              WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "              FOR SELECT USER_ID  " + Environment.NewLine +
            "              FROM USER_TABLE  " + Environment.NewLine +
            "              WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
            "              INTO :PC_USER_ID  " + Environment.NewLine +
            "              DO  " + Environment.NewLine +
            "              BEGIN  " + Environment.NewLine +
            "                    IF(QUOTA_ON=1) THEN  " + Environment.NewLine +
            "                    BEGIN  " + Environment.NewLine +
            "                     UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "                     SET  " + Environment.NewLine +
            "                     SCHEDULE_TYPE = 1,  " + Environment.NewLine +
            "                     QUOTA_ON=:QUOTA_ON  " + Environment.NewLine +
            "                     WHERE  " + Environment.NewLine +
            "                     OBJECT_ID = :PC_USER_ID  " + Environment.NewLine +
            "                     AND OBJECT_TYPE=2;  " + Environment.NewLine +
            "                   END  " + Environment.NewLine +
            "                   ELSE  " + Environment.NewLine +
            "                   BEGIN  " + Environment.NewLine +
            "                     UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "                     SET  " + Environment.NewLine +
            "                     SCHEDULE_TYPE = 1,  " + Environment.NewLine +
            "                     QUOTA=0,  " + Environment.NewLine +
            "                     TEMP_QUOTA=0,  " + Environment.NewLine +
            "                     QUOTA_ON=:QUOTA_ON  " + Environment.NewLine +
            "                     WHERE  " + Environment.NewLine +
            "                     OBJECT_ID = :PC_USER_ID  " + Environment.NewLine +
            "                     AND OBJECT_TYPE=2;  " + Environment.NewLine +
            "                   END  " + Environment.NewLine +
            "              END  " + Environment.NewLine +
            "            END  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            " ELSE  " + Environment.NewLine +
            "  BEGIN  " + Environment.NewLine +
            "     IF(QUOTA_ON=1) THEN  " + Environment.NewLine +
            "    BEGIN  " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      SCHEDULE_TYPE = 1,  " + Environment.NewLine +
            "      QUOTA_ON=:QUOTA_ON  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
            "      AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "    END  " + Environment.NewLine +
            "    ELSE  " + Environment.NewLine +
            "    BEGIN  " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      SCHEDULE_TYPE = 1,  " + Environment.NewLine +
            "      QUOTA=0,  " + Environment.NewLine +
            "      TEMP_QUOTA=0,  " + Environment.NewLine +
            "      QUOTA_ON=:QUOTA_ON  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID = :OBJECT_ID  " + Environment.NewLine +
            "      AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "    END  " + Environment.NewLine +
            "      /*UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:OBJECT_ID;*/  " + Environment.NewLine +
            "       IF(OBJECT_TYPE=1) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           INTGROUP=0;  " + Environment.NewLine +
            "           SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "           IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "           BEGIN  " + Environment.NewLine +
            "             UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "             UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 1  " + Environment.NewLine +
            "             WHERE (COMPUTER_ID = :OBJECT_ID);  " + Environment.NewLine +
            "           END  " + Environment.NewLine +
            "         END  " + Environment.NewLine +
            "         ELSE IF (OBJECT_TYPE=2) THEN  " + Environment.NewLine +
            "            BEGIN  " + Environment.NewLine +
            "             INTGROUP=0;  " + Environment.NewLine +
            "             SELECT GROUP_ID FROM USER_TABLE WHERE USER_ID = :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "            IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "             BEGIN  " + Environment.NewLine +
            "              UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "              UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 1  " + Environment.NewLine +
            "              WHERE (USER_ID = :OBJECT_ID);  " + Environment.NewLine +
            "             END  " + Environment.NewLine +
            "            END  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            " SUSPEND;  " + Environment.NewLine +
            "END";        
        }
        /// <summary>
        /// Returns the ALTER statement for the procedure that sets quota notification details.
        /// </summary>
        public string QUOTA_SET_ADVANCED_BC()
        {
            // Redefines QUOTA_SET_ADVANCED_BC, which writes the quota message, session length,
            // notification flag and notify time. The group path copies them to the group row and
            // to every member chosen by MODE. The trailing OBJECT_TYPE block sits outside the
            // IF/ELSE, so it runs on group calls too, with OBJECT_ID 0 as the lookup key.
            return @" ALTER PROCEDURE QUOTA_SET_ADVANCED_BC(  " + Environment.NewLine +
            "   GROUP_ID INTEGER,  " + Environment.NewLine +
            "   OBJECT_ID INTEGER,  " + Environment.NewLine +
            "   OBJECT_TYPE SMALLINT,  " + Environment.NewLine +
            "   MODE SMALLINT,  " + Environment.NewLine +
            "   QUOTA_MESSAGE VARCHAR(150),  " + Environment.NewLine +
            "   QUOTA_SESSION INTEGER,  " + Environment.NewLine +
            "   USER_NOTIFICATION SMALLINT,  " + Environment.NewLine +
            "   NOTIFY_TIME INTEGER)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE INTGROUP INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE PC_USER_ID INTEGER;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " IF (OBJECT_ID=0) THEN  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "  /*UPDATE INTERNET_TABLE SET PREV_SCHEDULE_TYPE=SCHEDULE_TYPE WHERE OBJECT_ID=:GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;*/  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      QUOTA_MESSAGE=:QUOTA_MESSAGE,  " + Environment.NewLine +
            "      QUOTA_SESSION=:QUOTA_SESSION,  " + Environment.NewLine +
            "      USER_NOTIFICATION=:USER_NOTIFICATION,  " + Environment.NewLine +
            "      NOTIFY_TIME=:NOTIFY_TIME  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:GROUP_ID;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      IF(MODE=0) THEN  " + Environment.NewLine +
            "      /*PC MODE*/  " + Environment.NewLine +
            "         BEGIN  " + Environment.NewLine +
            "          UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
            "          WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "          /*Update all Computers with these values*/  " + Environment.NewLine +
            "          FOR SELECT COMPUTER_ID  " + Environment.NewLine +
            "          FROM COMPUTER_TABLE  " + Environment.NewLine +
            "          WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
            "          INTO :PC_USER_ID  " + Environment.NewLine +
            "          DO  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "          " + Environment.NewLine +
            "           UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "            SET  " + Environment.NewLine +
            "              QUOTA_MESSAGE=:QUOTA_MESSAGE,  " + Environment.NewLine +
            "              QUOTA_SESSION=:QUOTA_SESSION,  " + Environment.NewLine +
            "              USER_NOTIFICATION=:USER_NOTIFICATION,  " + Environment.NewLine +
            "              NOTIFY_TIME=:NOTIFY_TIME  " + Environment.NewLine +
            "            WHERE  " + Environment.NewLine +
            "              OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1;  " + Environment.NewLine +
            "          " + Environment.NewLine +
            "              " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "      ELSE IF (MODE=1) THEN  " + Environment.NewLine +
            "      /*USER MODE*/  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "         UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 0  " + Environment.NewLine +
            "         WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "          /*Update all Users with these values*/  " + Environment.NewLine +
            "           FOR SELECT USER_ID  " + Environment.NewLine +
            "          FROM USER_TABLE  " + Environment.NewLine +
            "          WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
            "          INTO :PC_USER_ID  " + Environment.NewLine +
            "          DO  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "          UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "            SET  " + Environment.NewLine +
            "              QUOTA_MESSAGE=:QUOTA_MESSAGE,  " + Environment.NewLine +
            "              QUOTA_SESSION=:QUOTA_SESSION,  " + Environment.NewLine +
            "              USER_NOTIFICATION=:USER_NOTIFICATION,  " + Environment.NewLine +
            "              NOTIFY_TIME=:NOTIFY_TIME  " + Environment.NewLine +
            "            WHERE  " + Environment.NewLine +
            "              OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2;  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " ELSE  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "  UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      QUOTA_MESSAGE=:QUOTA_MESSAGE,  " + Environment.NewLine +
            "      QUOTA_SESSION=:QUOTA_SESSION,  " + Environment.NewLine +
            "      USER_NOTIFICATION=:USER_NOTIFICATION,  " + Environment.NewLine +
            "      NOTIFY_TIME=:NOTIFY_TIME  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            " END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "     /* UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:OBJECT_ID;*/  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       IF(OBJECT_TYPE=1) THEN  " + Environment.NewLine +
            "         BEGIN  " + Environment.NewLine +
            "          INTGROUP=0;  " + Environment.NewLine +
            "          SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "          IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "           UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 1  " + Environment.NewLine +
            "           WHERE (COMPUTER_ID = :OBJECT_ID);  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "        ELSE IF (OBJECT_TYPE=2) THEN  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "          INTGROUP=0;  " + Environment.NewLine +
            "          SELECT GROUP_ID FROM USER_TABLE WHERE USER_ID= :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "          IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "           UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 1  " + Environment.NewLine +
            "           WHERE (USER_ID = :OBJECT_ID);  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "         END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            " SUSPEND;  " + Environment.NewLine +
            " END";
        }
        /*
         * ADDING NEW GROUP_SETTINGS TABLE COLUMN-->ENABLE_BYPASS_COMMON_APPS
         */
        public string GROUP_SETTINGS_TABLE_ADD_ENABLE_BYPASS_COMMON_APPS()
        {
            // In Firebird, existing rows read the DEFAULT 1 for the new column, so common bypass
            // apps start enabled for every group.
            return @"ALTER TABLE GROUP_SETTINGS_TABLE ADD ENABLE_BYPASS_COMMON_APPS SMALLINT DEFAULT 1;";
        }
        
        /// <summary>
        /// Returns the statement that documents the meaning of ENABLE_BYPASS_COMMON_APPS.
        /// </summary>
        public string GROUP_SETTINGS_TABLE_DESC_ENABLE_BYPASS_COMMON_APPS()
        {
            // Stores the column description in the system table. Only the first literal is
            // verbatim. The second is a regular C# string, so the \r\n becomes a real line break
            // in the stored text.
            return " COMMENT ON COLUMN GROUP_SETTINGS_TABLE.ENABLE_BYPASS_COMMON_APPS IS '1-Enabled\r\n2-Disabled';";
        }
        /*
         * ADDING NEW BYPASS_COMMON TABLE -->BYPASS_COMMON_TABLE
         
         * COLUMNS--> BID, EXE_NAME,EXE_DESC
         */
        public string BYPASS_COMMON_TABLE()
        {
            // Shared list of executables, not tied to any group. It is merged into a group's
            // bypass list only when that group's ENABLE_BYPASS_COMMON_APPS is 1. BID has no
            // constraint, and EXE_NAME is limited to 100 characters to match the procedure
            // parameters.
            return @" CREATE TABLE BYPASS_COMMON_TABLE (  " + Environment.NewLine +
                "   BID INTEGER,  " + Environment.NewLine +
                "   EXE_NAME VARCHAR(100),  " + Environment.NewLine +
                "  EXE_DESC VARCHAR(200));";
        }
        /// <summary>
        /// Returns the CREATE statement for the generator used by the BID trigger.
        /// </summary>
        public string BYPASS_COMMON_TABLE_ID_GEN()
        {
            // Supplies BID values for BYPASS_COMMON_TABLE. It must be created before the trigger
            // that calls it.
            return @"CREATE GENERATOR BYPASS_COMMON_TABLE_BID_GEN;";
        }
        /// <summary>
        /// Returns the CREATE statement for the BID trigger on BYPASS_COMMON_TABLE.
        /// </summary>
        public string BI_BYPASS_COMMON_TABLE_BID()
        {
            // Fills BID from the generator only when an insert leaves it NULL, so an explicitly
            // supplied BID is kept as given. The generator it calls must already exist when this
            // trigger is created.
            return @" CREATE TRIGGER BI_BYPASS_COMMON_TABLE_BID FOR BYPASS_COMMON_TABLE  " + Environment.NewLine +
                    " ACTIVE BEFORE INSERT  " + Environment.NewLine +
                    " POSITION 0  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "   IF (NEW.BID IS NULL) THEN  " + Environment.NewLine +
                    "       NEW.BID = GEN_ID(BYPASS_COMMON_TABLE_BID_GEN, 1);  " + Environment.NewLine +
                    " END;";
        }
        /// <summary>
        /// Returns the CREATE statement for reading a group's common-bypass flag.
        /// </summary>
        public string BYPASS_GET_ENABLE_COMMON_BC()
        {
            // A selectable procedure that returns one row per settings row for the group. A group
            // without a settings row returns no rows, not a default.
            return @" CREATE PROCEDURE BYPASS_GET_ENABLE_COMMON_BC(  " + Environment.NewLine +
                "   GROUP_ID INTEGER)  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   ENABLE_COMMON_APP SMALLINT)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " FOR SELECT  " + Environment.NewLine +
                "       ENABLE_BYPASS_COMMON_APPS  " + Environment.NewLine +
                "       FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
                "       INTO  " + Environment.NewLine +
                "             :ENABLE_COMMON_APP  " + Environment.NewLine +
                "   DO  " + Environment.NewLine +
                "       BEGIN  " + Environment.NewLine +
                "         SUSPEND;  " + Environment.NewLine +
                "       END  " + Environment.NewLine +
                " END";
        }
        /// <summary>
        /// Returns the CREATE statement for setting a group's common-bypass flag.
        /// </summary>
        public string BYPASS_SET_ENABLE_COMMON_BC()
        {
            // Overwrites the flag for one group. A GROUP_ID with no settings row changes nothing
            // and raises no error.
            return @" CREATE PROCEDURE BYPASS_SET_ENABLE_COMMON_BC(  " + Environment.NewLine +
                "   GROUP_ID INTEGER,  " + Environment.NewLine +
                "   ENABLE_COMMON_APP SMALLINT)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "  /*ENABLES OR DISABLES ENABLE_BYPASS_COMMON_APPS*/  " + Environment.NewLine +
                " UPDATE GROUP_SETTINGS_TABLE SET  " + Environment.NewLine +
                "   ENABLE_BYPASS_COMMON_APPS=:ENABLE_COMMON_APP  " + Environment.NewLine +
                " WHERE  " + Environment.NewLine +
                "   GROUP_ID=:GROUP_ID;  " + Environment.NewLine +
                " END";
        }
        /// <summary>
        /// Returns the CREATE statement for the procedure that lists a group's effective bypass
        /// applications.
        /// </summary>
        public string GROUP_BYPASS_GET_EXE_NAMES_BC()
        {
            // Returns bypass executable names for a group. When the group's
            // ENABLE_BYPASS_COMMON_APPS is 1, the group list and BYPASS_COMMON_TABLE are combined.
            // UNION drops duplicate names across the two lists. When it is 0, only the group list
            // is returned. A group with no settings row keeps the starting value 0 and gets its
            // own list only. Any value other than 0 or 1 returns no rows.
            return @" CREATE PROCEDURE GROUP_BYPASS_GET_EXE_NAMES_BC(  " + Environment.NewLine +
                "   GROUP_ID INTEGER)  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   EXE_NAME VARCHAR(100))  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " DECLARE VARIABLE ENABLE_COMMON_APP SMALLINT;  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " ENABLE_COMMON_APP=0;  " + Environment.NewLine +
                " SELECT ENABLE_BYPASS_COMMON_APPS FROM GROUP_SETTINGS_TABLE  WHERE GROUP_ID = :GROUP_ID  INTO :ENABLE_COMMON_APP;  " + Environment.NewLine +
                "        IF(ENABLE_COMMON_APP=1) THEN  " + Environment.NewLine +
                "        BEGIN  " + Environment.NewLine +
                "          FOR SELECT EXE_NAME FROM GROUP_BYPASS_EXE_TABLE WHERE GROUP_ID=:GROUP_ID  " + Environment.NewLine +
                "            UNION   " + Environment.NewLine +
                "          SELECT EXE_NAME FROM BYPASS_COMMON_TABLE  " + Environment.NewLine +
                "          INTO :EXE_NAME  " + Environment.NewLine +
                "           DO  " + Environment.NewLine +
                "           BEGIN  " + Environment.NewLine +
                "            SUSPEND;  " + Environment.NewLine +
                "           END  " + Environment.NewLine +
                "        END  " + Environment.NewLine +
                "        ELSE IF(ENABLE_COMMON_APP=0) THEN  " + Environment.NewLine +
                "        BEGIN  " + Environment.NewLine +
                "           FOR SELECT  EXE_NAME  " + Environment.NewLine +
                "           FROM GROUP_BYPASS_EXE_TABLE WHERE GROUP_ID=:GROUP_ID  " + Environment.NewLine +
                "           INTO :EXE_NAME  " + Environment.NewLine +
                "           DO  " + Environment.NewLine +
                "           BEGIN  " + Environment.NewLine +
                "            SUSPEND;  " + Environment.NewLine +
                "           END  " + Environment.NewLine +
                "        END  " + Environment.NewLine +
                " END";
        }
        /// <summary>
        /// Returns the CREATE statement for the duplicate check on the common bypass list.
        /// </summary>
        public string BYPASS_GET_EXE_NAME_EXIST_BC()
        {
            // Returns STATUS 1 if BYPASS_COMMON_TABLE already holds the name, compared
            // case-insensitively through UPPER on both sides. Otherwise it returns 0. It always
            // produces exactly one row.
            return @" CREATE PROCEDURE BYPASS_GET_EXE_NAME_EXIST_BC(  " + Environment.NewLine +
                "   EXE_NAME VARCHAR(100))  " + Environment.NewLine +
                " RETURNS(  " + Environment.NewLine +
                "   STATUS SMALLINT)  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " DECLARE VARIABLE INTCOUNT INTEGER;  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " STATUS=0;  " + Environment.NewLine +
                " SELECT COUNT(EXE_NAME) FROM BYPASS_COMMON_TABLE  " + Environment.NewLine +
                "   WHERE UPPER(EXE_NAME)=UPPER(:EXE_NAME) INTO :INTCOUNT;  " + Environment.NewLine +
                "   IF(INTCOUNT>0) THEN  " + Environment.NewLine +
                "   BEGIN  " + Environment.NewLine +
                "    STATUS=1;  " + Environment.NewLine +
                "   END  " + Environment.NewLine +
                "   ELSE  " + Environment.NewLine +
                "   BEGIN  " + Environment.NewLine +
                "    STATUS=0;  " + Environment.NewLine +
                "   END  " + Environment.NewLine +
                " SUSPEND;  " + Environment.NewLine +
                " END";
        }

        /// <summary>
        /// Creates the trigger that clears product-specific settings when a licence row is removed.
        /// </summary>
        public string CLEAR_SOLUTION_SETTINGS()
        {
            // Runs after a row is deleted from REGISTRATION_TABLE and resets the settings of the
            // product named by OLD.SOLUTION (1, 2, 3 or 0). Any other value changes nothing. Most
            // statements have no WHERE clause, so they reset every group, computer and user at
            // once, not just one. Rows kept on purpose are categories 1 to 5, ports 80 and 443,
            // and profile 1. Everything else in those tables is deleted. POSITION 1 makes it fire
            // after any position 0 AFTER DELETE trigger on the same table.
            // ENABLE_BYPASS_COMMON_APPS is reset to 1 to match the default the new column is
            // created with.
            return @" CREATE TRIGGER CLEAR_SOLUTION_SETTINGS FOR REGISTRATION_TABLE  " + Environment.NewLine +
                " ACTIVE AFTER DELETE  " + Environment.NewLine +
                " POSITION 1  " + Environment.NewLine +
                " AS  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " IF (OLD.SOLUTION=1) THEN  " + Environment.NewLine +
                " /*BC*/  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " /*Remove Internet settings*/  " + Environment.NewLine +
                " UPDATE INTERNET_TABLE SET INTERNET_ON=1,TIMER_STARTTIME=NULL,  " + Environment.NewLine +
                " TIMER_PERIOD=NULL,SCHEDULE_TYPE=1,SET_INTERNET_ON=1,PREV_SCHEDULE_TYPE=1,  " + Environment.NewLine +
                " INTERNET_MESSAGE=NULL,QUOTA=0,QUOTA_MESSAGE='Your Internet quota limit has been reached.',QUOTA_SESSION=60,QUOTA_ON=0,TEMP_QUOTA=0,USER_NOTIFICATION=1,NOTIFY_TIME=600;  " + Environment.NewLine +
                " /*Remove URL Filter settings*/  " + Environment.NewLine +
                " DELETE FROM URL_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove Download filter setings*/  " + Environment.NewLine +
                " DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  " + Environment.NewLine +
                " DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2,3,4,5);  " + Environment.NewLine +
                " UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS=0;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove Bypass Application setings*/  " + Environment.NewLine +
                " DELETE FROM GROUP_BYPASS_EXE_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove App Blocker setings*/  " + Environment.NewLine +
                " DELETE FROM EXE_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove AppBlocker Scheduler settings*/  " + Environment.NewLine +
                " DELETE FROM GROUP_SCHEDULER_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove Block Port Settings*/  " + Environment.NewLine +
                " DELETE FROM GROUP_PORT_TABLE WHERE PORT_NUMBER <> 80 and PORT_NUMBER <> 443 ;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /* set The app_mode*/  " + Environment.NewLine +
                " UPDATE SETTINGS_TABLE SET APP_MOD=0;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /* Remove group category filter settings*/  " + Environment.NewLine +
                " DELETE FROM GROUP_URL_CATEGORY_TABLE_BC;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Update Category_Enable on Group_Settings_table*/  " + Environment.NewLine +
                " UPDATE GROUP_SETTINGS_TABLE SET CATEGORY_ENABLE=1;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Update the CATEGORY_FILTER_MESSAGE and CF_MESSAGE_TYPE on Group_Settings_table*/  " + Environment.NewLine +
                " UPDATE GROUP_SETTINGS_TABLE SET  CATEGORY_FILTER_MESSAGE='This URL is blocked. It belongs to a restricted category.', CF_MESSAGE_TYPE=0;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Update Safe_Search on Group_Settings_table  " + Environment.NewLine +
                " UPDATE GROUP_SETTINGS_TABLE SET SAFE_SEARCH=2;*/  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /* Remove the Content Filter subscription details*/  " + Environment.NewLine +
                " DELETE FROM CATEGORY_LIC_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Update Enable_Bypass_Common_Apps on Group_Settings_table*/  " + Environment.NewLine +
                " UPDATE GROUP_SETTINGS_TABLE SET ENABLE_BYPASS_COMMON_APPS=1;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " ELSE IF (OLD.SOLUTION=2) THEN  " + Environment.NewLine +
                " /*BR*/  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " /*Remove profile settings*/  " + Environment.NewLine +
                " DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID <> 1;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove Upload Scheduler settings*/  " + Environment.NewLine +
                " DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove URL tracking Scheduler settings*/  " + Environment.NewLine +
                " DELETE FROM GROUP_TRACK_SCHEDULER_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove Excluded URL List settings*/  " + Environment.NewLine +
                " DELETE FROM EXCLUDE_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove Email setttings*/  " + Environment.NewLine +
                " UPDATE EMAIL_SETTINGS_TABLE SET  " + Environment.NewLine +
                " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine +
                " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine +
                " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  " + Environment.NewLine +
                " SETTINGS_ID=1;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove Bandwidth details*/  " + Environment.NewLine +
                " DELETE FROM BW_LOG_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove URL details*/  " + Environment.NewLine +
                " DELETE FROM URL_LOG_TABLE;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Update advanced report options*/  " + Environment.NewLine +
                " UPDATE SETTINGS_TABLE SET ENABLE_URL_TRACKING=1,ENABLE_BW_TRACKING=0;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " ELSE IF (OLD.SOLUTION=3) THEN  " + Environment.NewLine +
                " /*PM*/  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                " /*Remove Power Scheduler settings*/  " + Environment.NewLine +
                " DELETE FROM GROUP_SHT_SCHEDULER_TABLE;  " + Environment.NewLine +
                " /*Remove Shutdown Options*/  " + Environment.NewLine +
                " UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH=0, ENABLE_SHT_MSG=0,ENABLE_POWER_POLICY=0;  " + Environment.NewLine +
                " /*Remove Advanced Power Policies*/  " + Environment.NewLine +
                " UPDATE POWER_POLICY_TABLE SET  " + Environment.NewLine +
                " MONITOR_PLUGGED=0,  " + Environment.NewLine +
                " MONITOR_BATTERY=0,  " + Environment.NewLine +
                " HARDDISK_PLUGGED=0,  " + Environment.NewLine +
                " HARDDISK_BATTERY=0,  " + Environment.NewLine +
                " STANDBY_PLUGGED=0,  " + Environment.NewLine +
                " STANDBY_BATTERY=0,  " + Environment.NewLine +
                " HIBERNATE_PLUGGED=0,  " + Environment.NewLine +
                " HIBERNATE_BATTERY=0;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " UPDATE POWER_POLICY_TABLE SET OVERRIDE_POLICY=0;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " DELETE FROM POWER_EXE_TABLE;  " + Environment.NewLine +
                " END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " ELSE IF (OLD.SOLUTION=0) THEN  " + Environment.NewLine +
                " /*AP*/  " + Environment.NewLine +
                " BEGIN  " + Environment.NewLine +
                "  UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_REPORT=1,ENABLE_USB_REPORT=0;  " + Environment.NewLine +
                "  DELETE FROM DEVICE_LOG_TABLE;  " + Environment.NewLine +
                "  DELETE FROM DEVICE_BLOCK_TABLE;  " + Environment.NewLine +
                "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE;  " + Environment.NewLine +
                "  DELETE FROM DEVICELIST_TABLE;  " + Environment.NewLine +
                "  DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE;  " + Environment.NewLine +
                "  UPDATE BLOCK_TABLE SET  " + Environment.NewLine +
                "   UNKNOWNDEVICE=0,  " + Environment.NewLine +
                "   USB=0,  " + Environment.NewLine +
                "   CD=0,  " + Environment.NewLine +
                "   FLOPPY=0,  " + Environment.NewLine +
                "   TAPE=0,  " + Environment.NewLine +
                "   EXT_HARD_DRIVES=0,  " + Environment.NewLine +
                "   FIXEDDISK=0,  " + Environment.NewLine +
                "   FIREWIRE=0,  " + Environment.NewLine +
                "   SD=0,  " + Environment.NewLine +
                "   MMC=0,  " + Environment.NewLine +
                "   BLUETOOTH=0,  " + Environment.NewLine +
                "   INFRARED=0,  " + Environment.NewLine +
                "   WIFI=0,  " + Environment.NewLine +
                "   SERIAL=0,  " + Environment.NewLine +
                "   PARALLEL=0,  " + Environment.NewLine +
                "   IMAGING=0,  " + Environment.NewLine +
                "   PORTABLE=0,  " + Environment.NewLine +
                "   PRINTER=0,  " + Environment.NewLine +
                "   COM_PORT=0,  " + Environment.NewLine +
                "   SOUND=0;  " + Environment.NewLine +
                "     " + Environment.NewLine +
                " /*Remove AccessPatrol profile settings*/  " + Environment.NewLine +
                " DELETE FROM REPORT_PROFILE_TABLE_AP WHERE PROFILE_ID <> 1;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove AccessPatrol Email setttings*/  " + Environment.NewLine +
                " UPDATE EMAIL_SETTINGS_TABLE_AP SET  " + Environment.NewLine +
                " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine +
                " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine +
                " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0,TRANSFER_ENCODING=0,LOGON_SETTING=0 WHERE  " + Environment.NewLine +
                " SETTINGS_ID=1;  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " /*Remove USB File details*/  " + Environment.NewLine +
                " DELETE FROM USB_FILE_TABLE;  " + Environment.NewLine +
                " END  " + Environment.NewLine +
                "   " + Environment.NewLine +
                " END";
        }

        /// <summary>
        /// Creates the trigger that gives each new group a copy of its parent's settings, now
        /// including the common-bypass flag.
        /// </summary>
        public string GROUP_PUT_SETTINGS()
        {
            // Runs after each insert into GROUP_TABLE and copies the parent group's
            // GROUP_SETTINGS_TABLE row, looked up by NEW.PARENT_ID, into a new row for
            // NEW.GROUP_ID. The SELECT column list, the INTO list, the INSERT column list and the
            // VALUES list must stay in the same order and the same length. Adding a setting means
            // touching all four. If the parent has no settings row, SELECT INTO assigns nothing
            // and the declared variables stay NULL. The new row then gets explicit NULLs, not
            // column defaults. ENABLE_ALLOWED_LIST is the one value not inherited: it is always
            // written as 1. The trigger only compiles once ENABLE_BYPASS_COMMON_APPS exists on
            // GROUP_SETTINGS_TABLE.
            return @" CREATE TRIGGER GROUP_PUT_SETTINGS FOR GROUP_TABLE  " + Environment.NewLine +
                    " ACTIVE AFTER INSERT  " + Environment.NewLine +
                    " POSITION 0  " + Environment.NewLine +
                    " AS  " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_DEVICE_SCH SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_ALLOWED_LIST SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE OFFLINE_APP_BLOCKER SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE OFFLINE_URL_FILTER SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE OFFLINE_INTERNET SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE GROUP_ID INTEGER;  " + Environment.NewLine +
                    " DECLARE VARIABLE RUN_STARTUP SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE SHOW_SYSTEM_TRAY SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE INTERNET_NO_SERVER SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE APPBLOCKER_NO_SERVER SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE DEVICEBLOCK_NO_SERVER SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE PROTECT_CLIENT SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE CLIENT_PWD VARCHAR(25);  " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_APP_BLOCKER SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_URL_FILTER SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_APP_SCH SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_APP_MESSAGE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_URL_MESSAGE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_PORT_BLOCKS SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_FILE_DOWNLOADS SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE APP_BLOCKER_MESSAGE VARCHAR(255);  " + Environment.NewLine +
                    " DECLARE VARIABLE URL_FILTER_MESSAGE VARCHAR(255);  " + Environment.NewLine +
                    " DECLARE VARIABLE REDIRECT_URL VARCHAR(255);  " + Environment.NewLine +
                    " DECLARE VARIABLE FILTER_IMAGES SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE FILTER_STYLES SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE FIRST_FAILURE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE SECOND_FAILURE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE SUBSEQUENT_FAILURE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_DEVICE_REPORT SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE CATEGORY_ENABLE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE CATEGORY_FILTER_MESSAGE VARCHAR(255);  " + Environment.NewLine +
                    " DECLARE VARIABLE CF_MESSAGE_TYPE SMALLINT;  " + Environment.NewLine +
                    " DECLARE VARIABLE CF_REDIRECT_URL VARCHAR(255);  " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_BYPASS_COMMON_APPS SMALLINT;  " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "   SELECT RUN_STARTUP ,  " + Environment.NewLine +
                    "   SHOW_SYSTEM_TRAY,  " + Environment.NewLine +
                    "   INTERNET_NO_SERVER ,  " + Environment.NewLine +
                    "   APPBLOCKER_NO_SERVER ,  " + Environment.NewLine +
                    "   DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine +
                    "   PROTECT_CLIENT,  " + Environment.NewLine +
                    "   CLIENT_PWD ,  " + Environment.NewLine +
                    "   ENABLE_APP_BLOCKER,  " + Environment.NewLine +
                    "   ENABLE_URL_FILTER ,  " + Environment.NewLine +
                    "   ENABLE_APP_SCH ,  " + Environment.NewLine +
                    "   ENABLE_APP_MESSAGE,  " + Environment.NewLine +
                    "   ENABLE_URL_MESSAGE ,  " + Environment.NewLine +
                    "   ENABLE_PORT_BLOCKS ,  " + Environment.NewLine +
                    "   ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine +
                    "   APP_BLOCKER_MESSAGE,  " + Environment.NewLine +
                    "   URL_FILTER_MESSAGE ,  " + Environment.NewLine +
                    "   REDIRECT_URL ,  " + Environment.NewLine +
                    "   FILTER_IMAGES,  " + Environment.NewLine +
                    "   FILTER_STYLES,  " + Environment.NewLine +
                    "   OFFLINE_INTERNET,  " + Environment.NewLine +
                    "   OFFLINE_URL_FILTER,  " + Environment.NewLine +
                    "   OFFLINE_APP_BLOCKER,  " + Environment.NewLine +
                    "   ENABLE_ALLOWED_LIST,  " + Environment.NewLine +
                    "   ENABLE_DEVICE_SCH,  " + Environment.NewLine +
                    "   FIRST_FAILURE,  " + Environment.NewLine +
                    "   SECOND_FAILURE,  " + Environment.NewLine +
                    "   SUBSEQUENT_FAILURE,  " + Environment.NewLine +
                    "   ENABLE_DEVICE_REPORT,  " + Environment.NewLine +
                    "   CATEGORY_ENABLE,  " + Environment.NewLine +
                    "   CATEGORY_FILTER_MESSAGE,  " + Environment.NewLine +
                    "   CF_MESSAGE_TYPE,  " + Environment.NewLine +
                    "   CF_REDIRECT_URL,  " + Environment.NewLine +
                    "   ENABLE_BYPASS_COMMON_APPS   " + Environment.NewLine +
                    "   FROM GROUP_SETTINGS_TABLE WHERE GROUP_ID=NEW.PARENT_ID INTO  " + Environment.NewLine +
                    "   :RUN_STARTUP ,  " + Environment.NewLine +
                    "   :SHOW_SYSTEM_TRAY,  " + Environment.NewLine +
                    "   :INTERNET_NO_SERVER ,  " + Environment.NewLine +
                    "   :APPBLOCKER_NO_SERVER ,  " + Environment.NewLine +
                    "   :DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine +
                    "   :PROTECT_CLIENT,  " + Environment.NewLine +
                    "   :CLIENT_PWD ,  " + Environment.NewLine +
                    "   :ENABLE_APP_BLOCKER,  " + Environment.NewLine +
                    "   :ENABLE_URL_FILTER ,  " + Environment.NewLine +
                    "   :ENABLE_APP_SCH ,  " + Environment.NewLine +
                    "   :ENABLE_APP_MESSAGE,  " + Environment.NewLine +
                    "   :ENABLE_URL_MESSAGE ,  " + Environment.NewLine +
                    "   :ENABLE_PORT_BLOCKS ,  " + Environment.NewLine +
                    "   :ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine +
                    "   :APP_BLOCKER_MESSAGE,  " + Environment.NewLine +
                    "   :URL_FILTER_MESSAGE ,  " + Environment.NewLine +
                    "   :REDIRECT_URL ,  " + Environment.NewLine +
                    "   :FILTER_IMAGES,  " + Environment.NewLine +
                    "   :FILTER_STYLES,  " + Environment.NewLine +
                    "   :OFFLINE_INTERNET,  " + Environment.NewLine +
                    "   :OFFLINE_URL_FILTER,  " + Environment.NewLine +
                    "   :OFFLINE_APP_BLOCKER,  " + Environment.NewLine +
                    "   :ENABLE_ALLOWED_LIST,  " + Environment.NewLine +
                    "   :ENABLE_DEVICE_SCH,  " + Environment.NewLine +
                    "   :FIRST_FAILURE,  " + Environment.NewLine +
                    "   :SECOND_FAILURE,  " + Environment.NewLine +
                    "   :SUBSEQUENT_FAILURE,  " + Environment.NewLine +
                    "   :ENABLE_DEVICE_REPORT,  " + Environment.NewLine +
                    "   :CATEGORY_ENABLE,  " + Environment.NewLine +
                    "   :CATEGORY_FILTER_MESSAGE,  " + Environment.NewLine +
                    "   :CF_MESSAGE_TYPE,  " + Environment.NewLine +
                    "   :CF_REDIRECT_URL,  " + Environment.NewLine +
                    "   :ENABLE_BYPASS_COMMON_APPS;  " + Environment.NewLine +
                    "   " + Environment.NewLine +
                    "   INSERT INTO GROUP_SETTINGS_TABLE  " + Environment.NewLine +
                    "   (  " + Environment.NewLine +
                    "   GROUP_ID ,  " + Environment.NewLine +
                    "   RUN_STARTUP ,  " + Environment.NewLine +
                    "   SHOW_SYSTEM_TRAY,  " + Environment.NewLine +
                    "   INTERNET_NO_SERVER ,  " + Environment.NewLine +
                    "   APPBLOCKER_NO_SERVER ,  " + Environment.NewLine +
                    "   DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine +
                    "   PROTECT_CLIENT,  " + Environment.NewLine +
                    "   CLIENT_PWD ,  " + Environment.NewLine +
                    "   ENABLE_APP_BLOCKER,  " + Environment.NewLine +
                    "   ENABLE_URL_FILTER ,  " + Environment.NewLine +
                    "   ENABLE_APP_SCH ,  " + Environment.NewLine +
                    "   ENABLE_APP_MESSAGE,  " + Environment.NewLine +
                    "   ENABLE_URL_MESSAGE ,  " + Environment.NewLine +
                    "   ENABLE_PORT_BLOCKS ,  " + Environment.NewLine +
                    "   ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine +
                    "   APP_BLOCKER_MESSAGE,  " + Environment.NewLine +
                    "   URL_FILTER_MESSAGE ,  " + Environment.NewLine +
                    "   REDIRECT_URL ,  " + Environment.NewLine +
                    "   FILTER_IMAGES,  " + Environment.NewLine +
                    "   FILTER_STYLES,  " + Environment.NewLine +
                    "   OFFLINE_INTERNET,  " + Environment.NewLine +
                    "   OFFLINE_URL_FILTER,  " + Environment.NewLine +
                    "   OFFLINE_APP_BLOCKER,  " + Environment.NewLine +
                    "   ENABLE_ALLOWED_LIST,  " + Environment.NewLine +
                    "   ENABLE_DEVICE_SCH,  " + Environment.NewLine +
                    "   FIRST_FAILURE,  " + Environment.NewLine +
                    "   SECOND_FAILURE,  " + Environment.NewLine +
                    "   SUBSEQUENT_FAILURE,  " + Environment.NewLine +
                    "   ENABLE_DEVICE_REPORT,  " + Environment.NewLine +
                    "   CATEGORY_ENABLE,  " + Environment.NewLine +
                    "   CATEGORY_FILTER_MESSAGE,  " + Environment.NewLine +
                    "   CF_MESSAGE_TYPE,  " + Environment.NewLine +
                    "   CF_REDIRECT_URL,  " + Environment.NewLine +
                    "   ENABLE_BYPASS_COMMON_APPS   " + Environment.NewLine +
                    "    )  " + Environment.NewLine +
                    "   VALUES  " + Environment.NewLine +
                    "   (  " + Environment.NewLine +
                    "    NEW.GROUP_ID ,  " + Environment.NewLine +
                    "   :RUN_STARTUP ,  " + Environment.NewLine +
                    "   :SHOW_SYSTEM_TRAY,  " + Environment.NewLine +
                    "   :INTERNET_NO_SERVER ,  " + Environment.NewLine +
                    "   :APPBLOCKER_NO_SERVER ,  " + Environment.NewLine +
                    "   :DEVICEBLOCK_NO_SERVER ,  " + Environment.NewLine +
                    "   :PROTECT_CLIENT,  " + Environment.NewLine +
                    "   :CLIENT_PWD ,  " + Environment.NewLine +
                    "   :ENABLE_APP_BLOCKER,  " + Environment.NewLine +
                    "   :ENABLE_URL_FILTER ,  " + Environment.NewLine +
                    "   :ENABLE_APP_SCH ,  " + Environment.NewLine +
                    "   :ENABLE_APP_MESSAGE,  " + Environment.NewLine +
                    "   :ENABLE_URL_MESSAGE ,  " + Environment.NewLine +
                    "   :ENABLE_PORT_BLOCKS ,  " + Environment.NewLine +
                    "   :ENABLE_FILE_DOWNLOADS ,  " + Environment.NewLine +
                    "   :APP_BLOCKER_MESSAGE,  " + Environment.NewLine +
                    "   :URL_FILTER_MESSAGE ,  " + Environment.NewLine +
                    "   :REDIRECT_URL ,  " + Environment.NewLine +
                    "   :FILTER_IMAGES,  " + Environment.NewLine +
                    "   :FILTER_STYLES,  " + Environment.NewLine +
                    "   :OFFLINE_INTERNET,  " + Environment.NewLine +
                    "   :OFFLINE_URL_FILTER,  " + Environment.NewLine +
                    "   :OFFLINE_APP_BLOCKER,  " + Environment.NewLine +
                    "   1,  " + Environment.NewLine +
                    "   :ENABLE_DEVICE_SCH,  " + Environment.NewLine +
                    "   :FIRST_FAILURE,  " + Environment.NewLine +
                    "   :SECOND_FAILURE,  " + Environment.NewLine +
                    "   :SUBSEQUENT_FAILURE,  " + Environment.NewLine +
                    "   :ENABLE_DEVICE_REPORT,  " + Environment.NewLine +
                    "   :CATEGORY_ENABLE,  " + Environment.NewLine +
                    "   :CATEGORY_FILTER_MESSAGE,  " + Environment.NewLine +
                    "   :CF_MESSAGE_TYPE,  " + Environment.NewLine +
                    "   :CF_REDIRECT_URL,  " + Environment.NewLine +
                    "   :ENABLE_BYPASS_COMMON_APPS   " + Environment.NewLine +
                    "   );  " + Environment.NewLine +
                    " END";
        }
    }
}
