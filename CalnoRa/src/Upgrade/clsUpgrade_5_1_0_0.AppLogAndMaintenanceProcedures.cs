/*
 * Builds the SQL text of eight stored procedures for an upgrade step. Each public method joins one
 * CREATE OR ALTER PROCEDURE statement with Environment.NewLine separators and returns it, and
 * nothing in this part runs the text. The methods share no fields, so they can be called in any
 * order. The procedures they define work together through tables: usage samples are merged either
 * straight into APP_LOG_TABLE or into APP_LOG_TABLE_CURR, and the current table is listed per user
 * and date, folded into APP_LOG_TABLE and cleared. Three procedures read or rewrite maintenance
 * data in REGISTRATION_TABLE.
 */
using System;
using System.Data.OleDb;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_0_0
    {
        /// <summary>
        /// SP_APP_LOG_PUT, creates stored procedure.
        /// </summary>
        public String SP_APP_LOG_PUT()
        {
            // APP_LOG_PUT merges one usage sample into APP_LOG_TABLE. APP_ENABLE_EXCLUDE and
            // APP_EXCLUDED are set to 0 first because a singleton SELECT INTO that finds no row
            // leaves its variables unchanged. As a result, an empty SETTINGS_TABLE and a name with
            // no matching exclusion both count as 0. The exclusion lookup runs only when
            // ENABLE_UPLOAD_APPLICATIONS is 0. It matches when the upper-cased incoming name
            // contains an excluded name anywhere, so an excluded name 'edit' also matches
            // 'TEXTEDITOR'. A nonzero EX_APP_ID found this way skips the whole insert or update,
            // with no row written and no error raised.
            string strCmd = " CREATE OR ALTER PROCEDURE APP_LOG_PUT(APP_NAME VARCHAR(3000),APP_DESC VARCHAR(3000),APP_DATE DATE,APP_HOUR TIME, " + System.Environment.NewLine +
                               "   ACTIVE_PERIOD INTEGER,COMP_USER_ID INTEGER,BLOCKED_STATUS SMALLINT,ISALIVE SMALLINT) " + System.Environment.NewLine +
                          " AS " + System.Environment.NewLine +
                          " DECLARE VARIABLE APP_COUNT BIGINT; " + System.Environment.NewLine +
                          " DECLARE VARIABLE SUM_ACTIVETIME BIGINT; " + System.Environment.NewLine +
                          " DECLARE VARIABLE ACTIVETIME BIGINT; " + System.Environment.NewLine +
                          " DECLARE VARIABLE APP_ID BIGINT; " + System.Environment.NewLine +
                          " DECLARE VARIABLE APP_ENABLE_EXCLUDE SMALLINT; " + System.Environment.NewLine +
                          " DECLARE VARIABLE APP_EXCLUDED BIGINT; " + System.Environment.NewLine +

                          "  " + System.Environment.NewLine +
                          " BEGIN                                    " + System.Environment.NewLine +
                          "    " + System.Environment.NewLine +
                          "   /*------------Adding of active time is done as client will send the active time of that time and server will have to calculate the   " + System.Environment.NewLine +
                          "   \tactive time of that hour, for that application and for that CUID------------------------------------*/  " + System.Environment.NewLine +
                          "        " + System.Environment.NewLine +
                          "     APP_ENABLE_EXCLUDE = 0; " + System.Environment.NewLine +
                          "     APP_EXCLUDED = 0; " + System.Environment.NewLine +
                          "      " + System.Environment.NewLine +
                          "     SELECT SETTINGS_TABLE.ENABLE_UPLOAD_APPLICATIONS FROM SETTINGS_TABLE INTO :APP_ENABLE_EXCLUDE; " + System.Environment.NewLine +
                          "      " + System.Environment.NewLine +
                          "     IF(APP_ENABLE_EXCLUDE = 0) THEN " + System.Environment.NewLine +
                          "     \tBEGIN " + System.Environment.NewLine +
                          "         \t/**CHECK FROM EXCLUDE TABLE IF APPLICATION EXISTS THEN RETURN APP_ID*/ " + System.Environment.NewLine +
                          "             SELECT EX_APP_TABLE.EX_APP_ID FROM EX_APP_TABLE  " + System.Environment.NewLine +
                          "             WHERE UPPER(:APP_NAME) LIKE '%'|| UPPER(EX_APP_TABLE.EX_APP_NAME) ||'%' " + System.Environment.NewLine +
                          "             INTO :APP_EXCLUDED; " + System.Environment.NewLine +
                          "         END " + System.Environment.NewLine +
                          "      " + System.Environment.NewLine +
                          "   IF(APP_EXCLUDED = 0) THEN /*APPLICATION DOES NOT EXISTS IN EXCLUDE TABLE. INSERT/UPDATE IN APP_LOG_TABLE*/ " + System.Environment.NewLine +
                          "     BEGIN " + System.Environment.NewLine +
                          "     \t " + System.Environment.NewLine +
                          "         SELECT COUNT(*) FROM APP_LOG_TABLE ALT WHERE ALT.APP_NAME = :APP_NAME AND ALT.APP_DATE = :APP_DATE AND ALT.APP_HOUR = :APP_HOUR AND ALT.COMP_USER_ID = :COMP_USER_ID   " + System.Environment.NewLine +
                          "          INTO :APP_COUNT;  " + System.Environment.NewLine +
                          "        " + System.Environment.NewLine +
                          "          IF(APP_COUNT= 0) THEN   " + System.Environment.NewLine +
                          "            BEGIN   " + System.Environment.NewLine +
                          "               INSERT INTO APP_LOG_TABLE (APP_NAME,APP_DESC,APP_DATE, APP_HOUR, ACTIVE_PERIOD,COMP_USER_ID,BLOCKED_STATUS,ISALIVE)  " + System.Environment.NewLine +
                          "  \t             VALUES(:APP_NAME, :APP_DESC, :APP_DATE, :APP_HOUR,:ACTIVE_PERIOD,:COMP_USER_ID,:BLOCKED_STATUS, :ISALIVE);   " + System.Environment.NewLine +
                          "            END   " + System.Environment.NewLine +
                          "          ELSE   " + System.Environment.NewLine +
                          "            BEGIN                                       " + System.Environment.NewLine +
                          "               /*-------------GET THE ACTIVE TIME FROM TABLE AND SUM WITH CURRENT ACTIVE TIME-----------------*/                                        " + System.Environment.NewLine +
                          "               SELECT ALT.ACTIVE_PERIOD, ALT.APP_ID FROM APP_LOG_TABLE ALT   " + System.Environment.NewLine +
                          "               WHERE ALT.APP_NAME = :APP_NAME AND ALT.APP_DATE = :APP_DATE AND ALT.APP_HOUR = :APP_HOUR AND ALT.COMP_USER_ID = :COMP_USER_ID   " + System.Environment.NewLine +
                          "  \t\t\t   INTO :ACTIVETIME, :APP_ID;  " + System.Environment.NewLine +

                          "                                            " + System.Environment.NewLine +
                          "               SUM_ACTIVETIME = :ACTIVETIME + :ACTIVE_PERIOD;  " + System.Environment.NewLine +

                          "                                          " + System.Environment.NewLine +
                          "               UPDATE APP_LOG_TABLE SET APP_NAME = :APP_NAME, APP_DESC = :APP_DESC,   " + System.Environment.NewLine +
                          "               APP_DATE = :APP_DATE, ACTIVE_PERIOD = :SUM_ACTIVETIME, COMP_USER_ID = :COMP_USER_ID,    " + System.Environment.NewLine +
                          "               BLOCKED_STATUS = :BLOCKED_STATUS, ISALIVE= :ISALIVE  WHERE APP_ID = :APP_ID;   " + System.Environment.NewLine +
                          "            END   " + System.Environment.NewLine +
                          "     END " + System.Environment.NewLine +
                          "    SUSPEND;   " + System.Environment.NewLine +
                          "  END; ";
            // The returned text keys a log row on name, date, hour and user. A count of 0 inserts
            // the sample as a new row. Otherwise the stored ACTIVE_PERIOD and APP_ID are read, and
            // the row is updated by APP_ID with the sum: 300 stored plus 120 sent gives 420.
            // APP_HOUR is not in the SET list, so an update never moves a row to another hour.
            // BLOCKED_STATUS and ISALIVE are overwritten with the latest sample's values rather
            // than combined. The incoming ACTIVE_PERIOD is INTEGER while the stored and summed
            // totals are BIGINT.
            return strCmd;
        }

        /// <summary>
        /// SP_GET_DISTINCT_APP_LOG, create new stored procedure.
        /// </summary>
        public String SP_GET_DISTINCT_APP_LOG()
        {
            // Defines GET_DISTINCT_APP_LOG_CURR_DATE, a selectable procedure over
            // APP_LOG_TABLE_CURR. DISTINCT applies to the whole selected row, not only to the
            // parenthesised APP_DATE, so the output holds one row per pair of user and date. For
            // example, user 7 with samples on two dates and user 9 with samples on one date yield
            // three rows, ordered by user first and then date. SUSPEND inside the FOR loop hands
            // each pair to the caller as it is fetched, and an empty table yields no rows. The
            // output named CUID carries COMP_USER_ID.
            string strCmd = " CREATE OR ALTER PROCEDURE GET_DISTINCT_APP_LOG_CURR_DATE " + System.Environment.NewLine +
                            " RETURNS(APP_DATE DATE,CUID BIGINT) " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " BEGIN " + System.Environment.NewLine +
                            "   FOR SELECT DISTINCT(APP_DATE), COMP_USER_ID FROM APP_LOG_TABLE_CURR  " + System.Environment.NewLine +
                            "   ORDER BY COMP_USER_ID, APP_DATE  " + System.Environment.NewLine +
                            "   INTO :APP_DATE, :CUID " + System.Environment.NewLine +
                            "   \tDO  " + System.Environment.NewLine +
                            "     \tBEGIN " + System.Environment.NewLine +
                            " \t\t\tSUSPEND; " + System.Environment.NewLine +
                            "         END " + System.Environment.NewLine +
                            " END; ";

            // The dates it lists are the same keys that DEL_APP_CURR_LOGS and
            // MOVE_APP_CURR_TO_APP_TABLE take as their only parameter. Those two act on a whole
            // date for all users rather than on one user and date pair. So calling either one for
            // a date that appears under two users handles both users' rows in the first call, and
            // a second call for that date finds nothing left.
            return strCmd;
        }


        /// <summary>
        /// SP_DEL_APP_CURR_LOG, create new stored procedure.
        /// </summary>
        public String SP_DEL_APP_CURR_LOG()
        {
            // Defines DEL_APP_CURR_LOGS, which deletes every APP_LOG_TABLE_CURR row of the given
            // date for all users at once, without copying anything into APP_LOG_TABLE. A date with
            // no rows deletes nothing and raises no error. MOVE_APP_CURR_TO_APP_TABLE ends with
            // the same DELETE, but only after merging. Here any active time held in those rows is
            // discarded rather than added to the main log.
            string strCmd = " CREATE OR ALTER PROCEDURE  DEL_APP_CURR_LOGS(APP_DATE DATE) " + System.Environment.NewLine +
                             " AS " + System.Environment.NewLine +
                             " BEGIN " + System.Environment.NewLine +
                             "   DELETE FROM APP_LOG_TABLE_CURR ALTC WHERE ALTC.APP_DATE = :APP_DATE; " + System.Environment.NewLine +
                             "   SUSPEND; " + System.Environment.NewLine +
                             " END; ";

            // A NULL APP_DATE matches no row, since an equality test against NULL is never true,
            // so such a call deletes nothing. For a non-NULL date, the rows of every user go
            // together, so this procedure cannot clear a single user's day on its own.
            return strCmd;
        }

        /// <summary>
        /// SP_MOVE_APP_CURR_TO_APP_TABLE, create new stored procedure.
        /// </summary>
        public String SP_MOVE_APP_CURR_TO_APP_TABLE()
        {
            // Defines MOVE_APP_CURR_TO_APP_TABLE, which folds one date of APP_LOG_TABLE_CURR into
            // APP_LOG_TABLE. The FOR SELECT walks every current row of that date for all users.
            // Each row is matched in APP_LOG_TABLE on name, date, hour and user; it is inserted
            // when the count is 0, and otherwise its period is added to the stored ACTIVE_PERIOD
            // and the row is updated by APP_ID, so 600 stored plus 90 current gives 690. Inserts
            // leave ISALIVE out of the column list. No exclusion check runs here, so rows already
            // in the current table move as they are.
            string strCmd = " CREATE OR ALTER PROCEDURE MOVE_APP_CURR_TO_APP_TABLE( APP_DATE DATE) " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_ID BIGINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_HOUR TIME; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_ACTIVE_PERIOD BIGINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_CUID BIGINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_BLOCKEDSTATUS SMALLINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_NAME VARCHAR(2000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_DESC VARCHAR(2000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_COUNT INTEGER; " + System.Environment.NewLine +
                            " DECLARE VARIABLE ACTIVETIME BIGINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE SUM_ACTIVETIME BIGINT; " + System.Environment.NewLine +
                            " BEGIN  " + System.Environment.NewLine +
                            " " + System.Environment.NewLine +
                            " \tFOR SELECT ALTC.APP_ID,\tALTC.APP_NAME,ALTC.APP_DESC,ALTC.APP_HOUR,ALTC.ACTIVE_PERIOD, ALTC.COMP_USER_ID,ALTC.BLOCKED_STATUS   " + System.Environment.NewLine +
                            "  \tFROM APP_LOG_TABLE_CURR ALTC  WHERE ALTC.APP_DATE = :APP_DATE  " + System.Environment.NewLine +
                            "     INTO :APP_ID,:APP_NAME,:APP_DESC,:APP_HOUR,:APP_ACTIVE_PERIOD,:APP_CUID,:APP_BLOCKEDSTATUS  " + System.Environment.NewLine +
                            " " + System.Environment.NewLine +
                            "     DO  " + System.Environment.NewLine +
                            "     \tBEGIN " + System.Environment.NewLine +
                            "         \t " + System.Environment.NewLine +
                            "             /*--------------------------CHECK IF APPLICATION IS PRESENT IN APP LOG TABLE OR NOT---------------------------------------*/ " + System.Environment.NewLine +
                            " \t\t\tSELECT COUNT(*) FROM APP_LOG_TABLE ALT  " + System.Environment.NewLine +
                            "             WHERE ALT.APP_NAME = :APP_NAME AND ALT.APP_DATE = :APP_DATE AND ALT.APP_HOUR = :APP_HOUR AND ALT.COMP_USER_ID = :APP_CUID  " + System.Environment.NewLine +
                            "             INTO :APP_COUNT;   " + System.Environment.NewLine +
                            " " + System.Environment.NewLine +
                            "         \t/*--------------------------IF APPLICATION IS NOT PRESENT IN LOG TABLE THEN INSERT ELSE UPDATE THE RECORD--------------------------*/ " + System.Environment.NewLine +
                            "           IF(APP_COUNT= 0) THEN    " + System.Environment.NewLine +
                            "             BEGIN    " + System.Environment.NewLine +
                            "              " + System.Environment.NewLine +
                            "                INSERT INTO APP_LOG_TABLE (APP_NAME,APP_DESC,APP_DATE, APP_HOUR, ACTIVE_PERIOD,COMP_USER_ID,BLOCKED_STATUS)   " + System.Environment.NewLine +
                            "   \t             VALUES(:APP_NAME, :APP_DESC, :APP_DATE, :APP_HOUR,:APP_ACTIVE_PERIOD,:APP_CUID,:APP_BLOCKEDSTATUS);    " + System.Environment.NewLine +
                            "             END    " + System.Environment.NewLine +
                            "           ELSE    " + System.Environment.NewLine +
                            "             BEGIN           " + System.Environment.NewLine +
                            " " + System.Environment.NewLine +
                            "                /*-----------------------------GET THE ACTIVE TIME FROM TABLE AND SUM WITH CURRENT ACTIVE TIME-------------------------*/                                         " + System.Environment.NewLine +
                            "                SELECT ALT.ACTIVE_PERIOD, ALT.APP_ID FROM APP_LOG_TABLE ALT    " + System.Environment.NewLine +
                            "                WHERE ALT.APP_NAME = :APP_NAME AND ALT.APP_DATE = :APP_DATE AND ALT.APP_HOUR = :APP_HOUR AND ALT.COMP_USER_ID = :APP_CUID    " + System.Environment.NewLine +
                            "   \t\t\t   INTO :ACTIVETIME, :APP_ID;   " + System.Environment.NewLine +

                            "                                              " + System.Environment.NewLine +
                            "                SUM_ACTIVETIME = :ACTIVETIME + :APP_ACTIVE_PERIOD;  /*------CALCULATE SUM OF ACTIVE PERIOD-----*/ " + System.Environment.NewLine +
                            " " + System.Environment.NewLine +
                            "                /*-------------------------------------UPDATE LOG TABLE WITH SUM OF ACTIVE TIME-----------------------------------------*/      " + System.Environment.NewLine +
                            "                UPDATE APP_LOG_TABLE  " + System.Environment.NewLine +
                            "                SET APP_NAME = :APP_NAME, APP_DESC = :APP_DESC, APP_DATE = :APP_DATE, ACTIVE_PERIOD = :SUM_ACTIVETIME, COMP_USER_ID = :APP_CUID,  " + System.Environment.NewLine +
                            "                BLOCKED_STATUS = :APP_BLOCKEDSTATUS  WHERE APP_ID = :APP_ID;    " + System.Environment.NewLine +
                            "             END    " + System.Environment.NewLine +
                            "         END " + System.Environment.NewLine +
                            " " + System.Environment.NewLine +
                            " " + System.Environment.NewLine +
                            " \t\t/*   INSERT INTO APP_LOG_TABLE  (APP_NAME,APP_DESC,APP_DATE,APP_HOUR,ACTIVE_PERIOD,COMP_USER_ID,BLOCKED_STATUS)   " + System.Environment.NewLine +
                            "  \t\t\tSELECT \tALTC.APP_NAME,ALTC.APP_DESC,ALTC.APP_DATE,ALTC.APP_HOUR,ALTC.ACTIVE_PERIOD, ALTC.COMP_USER_ID,ALTC.BLOCKED_STATUS   " + System.Environment.NewLine +
                            "  \t\t\tFROM \tAPP_LOG_TABLE_CURR ALTC  WHERE \tALTC.APP_DATE = :APP_DATE ; */ " + System.Environment.NewLine +
                            "      " + System.Environment.NewLine +
                            "      " + System.Environment.NewLine +
                            " \t\t/*----------------AFTER COPYING TO LOG TABLE DELETE RECORD FROM APP_LOG CURRENT TABLE----------------*/ " + System.Environment.NewLine +
                            "     \t DELETE FROM APP_LOG_TABLE_CURR ALTC WHERE ALTC.APP_DATE = :APP_DATE;  " + System.Environment.NewLine +
                            "           " + System.Environment.NewLine +
                            "    SUSPEND;  " + System.Environment.NewLine +
                            "  END; ";

            // The DELETE of the date's current rows runs only after the FOR loop has read and
            // merged all of them, so no row is removed before it has been copied or added. If an
            // insert or update inside the loop raises an error, the procedure stops before
            // reaching the DELETE. Two current rows with the same key both land on one
            // APP_LOG_TABLE row: the first inserts it, and the second finds a count of 1 and adds
            // its period.
            return strCmd;
        }

        /// <summary>
        /// SP_GET_MAINTENANCE_REMAINING, create new stored procedure.
        /// </summary>
        public String SP_GET_MAINTENANCE_REMAINING()
        {
            // Defines GET_MAINTENANCE_REMAINING, which reads the registration row whose SOLUTION
            // equals the argument. It returns MAINTENANCE_PERIOD_REMAINING as MAINTENANCE_PERIOD,
            // together with the status, applied date, stop date and REG_ID. It is a singleton
            // SELECT INTO followed by one SUSPEND, so a caller selecting from it gets one row per
            // call. The returned REG_ID, together with the same SOLUTION, is the pair that
            // UPDATE_MAINTENANCE_PERIOD uses to find the row it rewrites.
            string strCmd = " CREATE OR ALTER PROCEDURE GET_MAINTENANCE_REMAINING (SOLUTION INTEGER) " + System.Environment.NewLine +
                            " RETURNS( MAINTENANCE_PERIOD INTEGER, MAINTENANCE_STATUS SMALLINT, MAINTENANCE_APPLIED_DATE DATE,MAINTENANCE_STOP_DATE DATE, REG_ID SMALLINT) " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " BEGIN " + System.Environment.NewLine +
                            "   SELECT \tMAINTENANCE_PERIOD_REMAINING, RT.MAINTENANCE_STATUS, RT.MAINTENANCE_APPLIED_DATE, RT.MAINTENANCE_STOP_DATE, RT.REG_ID " + System.Environment.NewLine +
                            "   FROM \tREGISTRATION_TABLE RT WHERE RT.SOLUTION = :SOLUTION  " + System.Environment.NewLine +
                            "   INTO \t:MAINTENANCE_PERIOD, :MAINTENANCE_STATUS, :MAINTENANCE_APPLIED_DATE, :MAINTENANCE_STOP_DATE, :REG_ID;  " + System.Environment.NewLine +
                            "   SUSPEND; " + System.Environment.NewLine +
                            " END; ";

            // The unqualified MAINTENANCE_PERIOD_REMAINING in the select list resolves to the
            // REGISTRATION_TABLE column, since RT is the only table in the FROM clause. It takes
            // the name MAINTENANCE_PERIOD only through the RETURNS list, the same output name
            // GET_MAINTENANCE_DETAILS_ALL uses for this column.
            return strCmd;
        }

        /// <summary>
        /// SP_UPDATE_MAINTENANCE_PERIOD, create new stored procedure.
        /// </summary>
        public String SP_UPDATE_MAINTENANCE_PERIOD()
        {
            // Defines UPDATE_MAINTENANCE_PERIOD, which overwrites MAINTENANCE_PERIOD_REMAINING
            // with NEWMAINTENANCEPERIOD rather than adding to it: a stored 120 and a new value of
            // 90 leave 90. Rows are chosen by both SOLUTION and REG_ID, so a REG_ID from a
            // different solution matches nothing, and the update changes zero rows without an
            // error. The other columns read by GET_MAINTENANCE_REMAINING, such as
            // MAINTENANCE_STATUS and the two dates, are left as they are.
            string strCmd = " CREATE OR ALTER PROCEDURE UPDATE_MAINTENANCE_PERIOD(SOLUTION INTEGER, NEWMAINTENANCEPERIOD INTEGER, REG_ID SMALLINT) " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " BEGIN " + System.Environment.NewLine +
                            "   \tUPDATE \tREGISTRATION_TABLE RT  " + System.Environment.NewLine +
                            "   \tSET \tRT.MAINTENANCE_PERIOD_REMAINING = :NEWMAINTENANCEPERIOD  " + System.Environment.NewLine +
                            "   \tWHERE \tRT.SOLUTION = :SOLUTION AND RT.REG_ID = :REG_ID ; " + System.Environment.NewLine +
                            "   SUSPEND; " + System.Environment.NewLine +
                            " END; ";
            // SOLUTION here is INTEGER and REG_ID is SMALLINT, the same types
            // GET_MAINTENANCE_REMAINING takes and returns, so its outputs can be passed back
            // unchanged as this procedure's key arguments.
            return strCmd;
        }

        /// <summary>
        /// SP_PUT_APP_LOG_TABLE_CURR, update stored procedure
        /// </summary>
        public String SP_PUT_APP_LOG_TABLE_CURR()
        {
            // Defines PUT_APP_LOG_TABLE_CURR, which merges one sample into APP_LOG_TABLE_CURR
            // keyed on user, name, date and hour, after the same settings and exclusion test as
            // APP_LOG_PUT. The DEFAULT '0' literals are strings converted to the numeric variable
            // types. When APPLOG_COUNT shows rows for this user and date already in APP_LOG_TABLE,
            // they are drained into the current table before the sample is written. GETCOUNT is
            // taken before that drain and still describes the key afterwards: rows are copied only
            // when no APP_LOG_TABLE row has the sample's exact key, so the copy never adds that
            // key to the current table.
            string strCmd = " CREATE OR ALTER PROCEDURE  PUT_APP_LOG_TABLE_CURR(CUID INTEGER,APP_NAME VARCHAR(2000),APP_DESC VARCHAR(2000),APP_DATE DATE, " + System.Environment.NewLine +
                            "   APP_HOUR TIME,  ACTIVE_PERIOD INTEGER,BLOCKED_STATUS SMALLINT,ISALIVE SMALLINT) " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " DECLARE VARIABLE GETCOUNT INTEGER DEFAULT '0'; " + System.Environment.NewLine +
                            " DECLARE VARIABLE ACTIVE_TIME BIGINT DEFAULT '0'; " + System.Environment.NewLine +
                            " DECLARE VARIABLE SUM_ACTIVE_TIME BIGINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_ENABLE_EXCLUDE SMALLINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_EXCLUDED BIGINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE COUNT_IN_APPLOG INTEGER DEFAULT '0'; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APPLOG_ID BIGINT DEFAULT '0'; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APPLOG_ACTIVETIME BIGINT DEFAULT '0'; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APPLOG_SUM_ACTIVETIME BIGINT DEFAULT '0'; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APPLOG_CURR_ACTIVETIME BIGINT DEFAULT '0'; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APPLOG_COUNT BIGINT DEFAULT '0'; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_LOG_ID BIGINT DEFAULT '0'; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_LOG_HOUR TIME; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_LOG_ACTIVE_PERIOD BIGINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_LOG_CUID BIGINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_LOG_BLOCKEDSTATUS SMALLINT; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_LOG_NAME VARCHAR(2000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_LOG_DESC VARCHAR(2000); " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_LOG_COUNT INTEGER; " + System.Environment.NewLine +
                            " DECLARE VARIABLE APP_LOG_ACTIVETIME BIGINT; " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            " BEGIN   " + System.Environment.NewLine +
                            "    " + System.Environment.NewLine +
                            "   APP_ENABLE_EXCLUDE = 0;  " + System.Environment.NewLine +
                            "   APP_EXCLUDED = 0;  " + System.Environment.NewLine +
                            "        " + System.Environment.NewLine +
                            "      SELECT SETTINGS_TABLE.ENABLE_UPLOAD_APPLICATIONS FROM SETTINGS_TABLE INTO :APP_ENABLE_EXCLUDE;  " + System.Environment.NewLine +
                            "        " + System.Environment.NewLine +
                            "      IF(APP_ENABLE_EXCLUDE = 0) THEN  " + System.Environment.NewLine +
                            "      \tBEGIN  " + System.Environment.NewLine +
                            "          \t/**CHECK FROM EXCLUDE TABLE IF APPLICATION EXISTS THEN RETURN APP_ID*/  " + System.Environment.NewLine +
                            "              SELECT EX_APP_TABLE.EX_APP_ID FROM EX_APP_TABLE  WHERE UPPER(:APP_NAME) LIKE '%'|| UPPER(EX_APP_TABLE.EX_APP_NAME) ||'%'  " + System.Environment.NewLine +
                            "              INTO :APP_EXCLUDED;  " + System.Environment.NewLine +
                            "          END  " + System.Environment.NewLine +
                            "        " + System.Environment.NewLine +
                            "    IF(APP_EXCLUDED = 0) THEN /*APPLICATION DOES NOT EXISTS IN EXCLUDE TABLE. INSERT/UPDATE IN APP_LOG_TABLE*/  " + System.Environment.NewLine +
                            "     BEGIN  " + System.Environment.NewLine +
                            "        " + System.Environment.NewLine +
                            "      SELECT COUNT(*) FROM APP_LOG_TABLE_CURR ALTC WHERE ALTC.COMP_USER_ID = :CUID AND ALTC.APP_NAME = :APP_NAME AND      " + System.Environment.NewLine +
                            "   \t\t   ALTC.APP_DATE = :APP_DATE AND ALTC.APP_HOUR = :APP_HOUR  INTO :GETCOUNT;   " + System.Environment.NewLine +
                            "    " + System.Environment.NewLine +
                            "   \t SELECT COUNT(*) FROM APP_LOG_TABLE ALT WHERE ALT.COMP_USER_ID = :CUID AND ALT.APP_DATE = :APP_DATE INTO :APPLOG_COUNT; " + System.Environment.NewLine +
                            "             " + System.Environment.NewLine +
                            "         /*---------------READ THIS BEFORE CHANGING THE QUERY ----------------------------------------------------------------- " + System.Environment.NewLine +
                            "         * THIS QUERY IS TO CHECK RECORD EXISTS IN APP_LOG TABLE BEFORE INSERTING IN APP_LOG_CURR. THIS IS DONE TO AVOID DUPLICATION  " + System.Environment.NewLine +
                            "         * OF APPLICATION NAME AND RECORDS DURING DATE MISMATCH BETWEEN CLIENT & SERVER SCENARIO. " + System.Environment.NewLine +
                            "         *  " + System.Environment.NewLine +
                            "         * CHECK IN APP_LOG TABLE WHETHER RECORD EXISTS FOR THAT COMPUTER_USER_ID ON THAT PARTICULAR DATE. " + System.Environment.NewLine +
                            "         *   IF RECORD EXISTS THEN CHECK ACTIVE TIME FOR THAT PARTICULAR APPLICATION ON AT PARTICULAR HOUR EXISTS OR NOT. " + System.Environment.NewLine +
                            "         *\t\tIF ACTIVE TIME EXISTS FOR THAT APPLICATION ON THAT HOUR THEN DO SUM OF ACTIVE WITH PASSED ACTIVE TIME. " + System.Environment.NewLine +
                            "         *\t\tELSE ACTIVE TIME DOES NOT EXISTS THEN INSERT ALL RECORDS FROM APP_LOG TABLE TO APP_LOG_CURR TABLE FOR THAT CUID ON THAT DATE.  " + System.Environment.NewLine +
                            "         * " + System.Environment.NewLine +
                            "         * FINALLY, REMOVE THE RECORD FROM APP_LOG TABLE. " + System.Environment.NewLine +
                            "         ---------------------------------------------------------------------------------------------------------------*/ " + System.Environment.NewLine +
                            "           IF(APPLOG_COUNT <> 0) THEN " + System.Environment.NewLine +
                            "            \tBEGIN " + System.Environment.NewLine +
                            "              " + System.Environment.NewLine +
                            "             \tSELECT COUNT(*) FROM APP_LOG_TABLE ALT WHERE ALT.COMP_USER_ID = :CUID AND ALT.APP_NAME = :APP_NAME AND      " + System.Environment.NewLine +
                            "   \t\t   \t\tALT.APP_DATE = :APP_DATE AND ALT.APP_HOUR = :APP_HOUR  INTO :COUNT_IN_APPLOG ; " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            "             \tIF(COUNT_IN_APPLOG <> 0) THEN " + System.Environment.NewLine +
                            "                 \tBEGIN " + System.Environment.NewLine +
                            " \t\t                SELECT ALT.APP_ID,ALT.ACTIVE_PERIOD FROM APP_LOG_TABLE ALT WHERE ALT.COMP_USER_ID = :CUID AND ALT.APP_NAME = :APP_NAME AND      " + System.Environment.NewLine +
                            "   \t\t\t\t   \t\tALT.APP_DATE = :APP_DATE AND ALT.APP_HOUR = :APP_HOUR  INTO :APPLOG_ID,:APPLOG_ACTIVETIME; " + System.Environment.NewLine +
                            "                          " + System.Environment.NewLine +
                            "                 \t\tAPPLOG_SUM_ACTIVETIME = :ACTIVE_PERIOD + :APPLOG_ACTIVETIME;                   " + System.Environment.NewLine +
                            " \t\t\t\t\t\tACTIVE_PERIOD = :APPLOG_SUM_ACTIVETIME; " + System.Environment.NewLine +
                            "                      " + System.Environment.NewLine +
                            "         \t\t        DELETE FROM APP_LOG_TABLE ALT WHERE ALT.APP_ID = :APPLOG_ID; " + System.Environment.NewLine +
                            "                 \tEND " + System.Environment.NewLine +
                            "                 ELSE  " + System.Environment.NewLine +
                            "                 \tBEGIN " + System.Environment.NewLine +
                            "                     \t " + System.Environment.NewLine +
                            "                     \tFOR SELECT ALT.APP_ID, ALT.APP_NAME,ALT.APP_DESC,ALT.APP_HOUR,ALT.ACTIVE_PERIOD, ALT.BLOCKED_STATUS   " + System.Environment.NewLine +
                            "  \t\t\t\t\t\tFROM APP_LOG_TABLE ALT  WHERE ALT.APP_DATE = :APP_DATE AND ALT.COMP_USER_ID = :CUID  " + System.Environment.NewLine +
                            "                         INTO :APP_LOG_ID, :APP_LOG_NAME, :APP_LOG_DESC,:APP_LOG_HOUR, :APP_LOG_ACTIVE_PERIOD,:APP_LOG_BLOCKEDSTATUS  " + System.Environment.NewLine +
                            "                          " + System.Environment.NewLine +
                            "                         DO " + System.Environment.NewLine +
                            "                         \tBEGIN " + System.Environment.NewLine +
                            "                     \t\t\tINSERT INTO APP_LOG_TABLE_CURR (APP_NAME,APP_DESC,APP_DATE, APP_HOUR, ACTIVE_PERIOD,COMP_USER_ID,BLOCKED_STATUS)   " + System.Environment.NewLine +
                            "   \t             \t\t\t\tVALUES(:APP_LOG_NAME, :APP_LOG_DESC, :APP_DATE, :APP_LOG_HOUR,:APP_LOG_ACTIVE_PERIOD,:CUID,:APP_LOG_BLOCKEDSTATUS); " + System.Environment.NewLine +
                            "                                  " + System.Environment.NewLine +
                            "                                 DELETE FROM APP_LOG_TABLE ALT WHERE ALT.APP_ID = :APP_LOG_ID; " + System.Environment.NewLine +
                            "                             END " + System.Environment.NewLine +
                            "                     END " + System.Environment.NewLine +
                            "             END " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            "     /*----------------------------------------------------------------------------------------------------------- " + System.Environment.NewLine +
                            "     \tAFTER CHECKING IF APPLICATION DATA EXISTS IN APP_LOG TABLE NOW UPDATE THE VALUES IN APP_LOG_CURR TABLE. " + System.Environment.NewLine +
                            "     -------------------------------------------------------------------------------------------------------------*/ " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            "         IF(GETCOUNT <> 0) THEN    " + System.Environment.NewLine +
                            "   \t        BEGIN   " + System.Environment.NewLine +
                            "  " + System.Environment.NewLine +
                            "               \t/*-------Get the active time of app of that hour and increment it with current passed active time-------------------*/   " + System.Environment.NewLine +
                            "                  " + System.Environment.NewLine +
                            "               \t   SELECT ALTC.ACTIVE_PERIOD FROM APP_LOG_TABLE_CURR ALTC WHERE ALTC.COMP_USER_ID = :CUID AND ALTC.APP_NAME = :APP_NAME AND      " + System.Environment.NewLine +
                            "   \t\t\t\t  \t\t  ALTC.APP_DATE = :APP_DATE AND ALTC.APP_HOUR = :APP_HOUR INTO :ACTIVE_TIME;   " + System.Environment.NewLine +
                            "                          " + System.Environment.NewLine +
                            "                       SUM_ACTIVE_TIME = :ACTIVE_TIME + :ACTIVE_PERIOD;   " + System.Environment.NewLine +
                            "                          " + System.Environment.NewLine +
                            "       \t\t    \tUPDATE APP_LOG_TABLE_CURR ALTC SET ALTC.ACTIVE_PERIOD = :SUM_ACTIVE_TIME     " + System.Environment.NewLine +
                            "           \t    \tWHERE \tALTC.COMP_USER_ID = :CUID AND ALTC.APP_NAME = :APP_NAME  AND    " + System.Environment.NewLine +
                            "   \t\t\t\t  \t\t\tALTC.APP_DATE = :APP_DATE AND ALTC.APP_HOUR = :APP_HOUR ;   " + System.Environment.NewLine +
                            "           \tEND   " + System.Environment.NewLine +
                            "         ELSE    " + System.Environment.NewLine +
                            "           \tBEGIN   " + System.Environment.NewLine +
                            "               \tINSERT INTO APP_LOG_TABLE_CURR (APP_NAME,APP_DESC, COMP_USER_ID,APP_DATE, APP_HOUR,ACTIVE_PERIOD, BLOCKED_STATUS,ISALIVE)   " + System.Environment.NewLine +
                            "                   VALUES (:APP_NAME, :APP_DESC, :CUID, :APP_DATE, :APP_HOUR, :ACTIVE_PERIOD, :BLOCKED_STATUS,:ISALIVE);   " + System.Environment.NewLine +
                            "             END   " + System.Environment.NewLine +
                            "    END  " + System.Environment.NewLine +
                            "     SUSPEND;   " + System.Environment.NewLine +
                            "   END; ";

            // Two paths through the drain step, traced. When the exact key is present, with 200 in
            // APP_LOG_TABLE, 50 in the current row and 30 sent, ACTIVE_PERIOD becomes 230. The
            // APP_LOG_TABLE row is then deleted and the current row becomes 280, so the 200+50+30
            // total is kept in one place. When the key is absent, every APP_LOG_TABLE row of that
            // user and date is inserted into the current table without ISALIVE and then deleted.
            // Reassigning the input ACTIVE_PERIOD is what carries the old time into both the
            // UPDATE and the INSERT branch.
            return strCmd;
        }


        /// <summary>
        /// SP_GET_MAINTENANCE_DETAILS_ALL, create new stored procedure.
        /// </summary>
        public String SP_GET_MAINTENANCE_DETAILS_ALL()
        {
            // Defines GET_MAINTENANCE_DETAILS_ALL, which lists every REGISTRATION_TABLE row and
            // every CATEGORY_LIC_TABLE row in one UNION ALL, keeping duplicate rows. The second
            // branch fills the columns it lacks with constants: 0 for the remaining period and the
            // status, the literal 5 as SOLUTION, and CURRENT_TIMESTAMP as the stop date. ORDER BY
            // 3 sorts the combined result ascending by the third column, the remaining period. So
            // each category row, at 0, comes before any registration row with a positive remaining
            // period. NO_OF_LICENCES and DAYS_MORE are returned through VARCHAR(100) outputs.
            string strCmd = " CREATE OR ALTER PROCEDURE  GET_MAINTENANCE_DETAILS_ALL " + System.Environment.NewLine +
                            " RETURNS(  NOL VARCHAR(100),  DAYS_MORE VARCHAR(100),  MAINTENANCE_PERIOD INTEGER,  MAINTENANCE_STATUS SMALLINT, " + System.Environment.NewLine +
                            "   SOLUTION INTEGER,  MAINTENANCE_STOP_DATE TIMESTAMP) " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " BEGIN  " + System.Environment.NewLine +
                            "  FOR SELECT RT.NO_OF_LICENCES,RT.DAYS_MORE,RT.MAINTENANCE_PERIOD_REMAINING, RT.MAINTENANCE_STATUS, " + System.Environment.NewLine +
                            "  RT.SOLUTION, RT.MAINTENANCE_STOP_DATE FROM REGISTRATION_TABLE RT  " + System.Environment.NewLine +
                            "  UNION ALL  " + System.Environment.NewLine +
                            "  SELECT NO_OF_LICENCES,DAYS_MORE,0,0, 5 AS SOLUTION,CURRENT_TIMESTAMP AS MAINTENANCE_STOP_DATE FROM CATEGORY_LIC_TABLE ORDER BY 3  " + System.Environment.NewLine +
                            "  INTO :NOL,:DAYS_MORE,:MAINTENANCE_PERIOD,:MAINTENANCE_STATUS,:SOLUTION, :MAINTENANCE_STOP_DATE " + System.Environment.NewLine +
                            "  DO  " + System.Environment.NewLine +
                            "  BEGIN  " + System.Environment.NewLine +
                            "  SUSPEND; " + System.Environment.NewLine +
                            "  END  " + System.Environment.NewLine +
                            "  END; ";

            // Each fetched row is returned through SUSPEND inside the DO block, so callers receive
            // one output row per source row of either table, and an empty pair of tables gives no
            // rows. Rows with equal remaining periods, including all category rows at 0, have no
            // further sort key, so their order relative to each other is not fixed.
            return strCmd;
        }
    }
}
