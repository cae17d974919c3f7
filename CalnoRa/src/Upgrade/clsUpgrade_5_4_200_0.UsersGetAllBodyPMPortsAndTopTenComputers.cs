/*
 * Builds Firebird PSQL and DDL texts for one upgrade step; each method only returns a string, and
 * the caller runs it against the database. SP_USERS_GET_ALL_PM returns a block of statements
 * rather than a whole procedure. It uses SOLUTION, GROUP_ID, LICENCE_MODE, STR and the output
 * variables without declaring them, so it only works inside a procedure header that declares them.
 * ADD_ENABLE_WS_UPLOAD creates the SETTINGS_TABLE column that the three settings procedures read
 * or write, so it has to be run first, or their ALTER PROCEDURE texts fail to compile.
 * QUERY_UPDATE_SET_LIC_TO_USERS_AP and ALTER_TOPTEN_COMPUTER_GET_BR depend on none of the others.
 */
using System;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_4_200_0
    {
        /// <summary>
        /// PM COMPUTER ADDED   
        /// </summary>
        /// <returns></returns>
        public string SP_USERS_GET_ALL_PM()
        {
            // The block picks its rows by SOLUTION. For 3 it reads that solution's MODE_OF_LICENCE
            // from REGISTRATION_TABLE: a LICENCE_MODE of 0 takes the computer branch, and any
            // other value takes the terminal server branch. For -1 a separate IF runs, and any
            // other SOLUTION yields no rows. Both SOLUTION=3 branches paste GROUP_ID into STR as
            // text and run it with EXECUTE STATEMENT. The computer branch keeps users with at
            // least one EPM=1 computer, and the terminal server branch also needs the user's own
            // USER_FEATURES.EPM to be 1.
            string upgradequery = "  IF(SOLUTION=3) THEN " + System.Environment.NewLine +
" \t BEGIN " + System.Environment.NewLine +
" \t /*PM*/ " + System.Environment.NewLine +
" \t SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE; " + System.Environment.NewLine +
" \t IF (LICENCE_MODE=0) THEN " + System.Environment.NewLine +
" \t   BEGIN " + System.Environment.NewLine +
" \t   /*COMPUTER*/ " + System.Environment.NewLine +
" \t   STR='SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY, " + System.Environment.NewLine +
" \t\t\t (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1) , " + System.Environment.NewLine +
" \t\t\t  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + System.Environment.NewLine +
" \t\t\t  WHERE  UT.GROUP_ID = '|| :GROUP_ID || ' " + System.Environment.NewLine +
" \t\t\t  AND UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND  EPM=1 ORDER BY UPPER(USER_NAME)'; " + System.Environment.NewLine +
" \t\t\t  FOR EXECUTE STATEMENT(STR) INTO " + System.Environment.NewLine +
" \t\t\t  :USER_ID,:USER_NAME,:USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + System.Environment.NewLine +
" \t   DO " + System.Environment.NewLine +
" \t\t BEGIN " + System.Environment.NewLine +
" \t\t COMPUTER_NAMES = NULL; " + System.Environment.NewLine +
" \t\t IPADDRESSES = NULL; " + System.Environment.NewLine +
" \t\t\tIF (LOGIN_COUNT > 0) THEN " + System.Environment.NewLine +
" \t\t\tBEGIN " + System.Environment.NewLine +
" \t\t\tFOR " + System.Environment.NewLine +
" \t\t\t   SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF " + System.Environment.NewLine +
" \t\t\t   WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND " + System.Environment.NewLine +
" \t\t\t\t\t U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID AND CF.COMPUTER_ID=CU.COMPUTER_ID " + System.Environment.NewLine +
" \t\t\t\t\t AND CF.EPM=1 " + System.Environment.NewLine +
" \t\t\t   INTO :COMPUTER_NAME,:IP_ADDRESS " + System.Environment.NewLine +
" \t\t\t\t\tDO " + System.Environment.NewLine +
" \t\t\tBEGIN " + System.Environment.NewLine +
" \t\t\t\t IF (COMPUTER_NAMES IS NULL) THEN " + System.Environment.NewLine +
" \t\t\t\t COMPUTER_NAMES = COMPUTER_NAME; " + System.Environment.NewLine +
" \t\t\t\t ELSE " + System.Environment.NewLine +
" \t\t\t\t COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + System.Environment.NewLine +
" \t\t\t\t IF (IPADDRESSES IS NULL) THEN " + System.Environment.NewLine +
" \t\t\t\t IPADDRESSES = IP_ADDRESS; " + System.Environment.NewLine +
" \t\t\t\t ELSE " + System.Environment.NewLine +
" \t\t\t\t IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + System.Environment.NewLine +
" \t\t\tEND " + System.Environment.NewLine +
" \t\t\tEND " + System.Environment.NewLine +
" \t\t\tELSE " + System.Environment.NewLine +
" \t\t\tBEGIN " + System.Environment.NewLine +
" \t\t\t\t   COMPUTER_NAMES = ''; " + System.Environment.NewLine +
" \t\t\t\t   IPADDRESSES = ''; " + System.Environment.NewLine +
" \t\t\tEND " + System.Environment.NewLine +
" \t  \t\t SUSPEND; " + System.Environment.NewLine +
" \t   \tEND " + System.Environment.NewLine +
" \t END " + System.Environment.NewLine +
" \t ELSE " + System.Environment.NewLine +
" \t\t BEGIN " + System.Environment.NewLine +
" \t\t /*TERMINAL SERVER*/ " + System.Environment.NewLine +
" \t\t STR='SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY, " + System.Environment.NewLine +
" \t\t\t   (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1) , " + System.Environment.NewLine +
" \t\t\t\tUT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + System.Environment.NewLine +
" \t\t\t\tFROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF " + System.Environment.NewLine +
" \t\t\t\tWHERE  UT.GROUP_ID = '|| :GROUP_ID || ' " + System.Environment.NewLine +
" \t\t\t\tAND UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND UF.EPM=1 AND UF.USER_ID=UT.USER_ID  AND UF.USER_ID=CUT.USER_ID " + System.Environment.NewLine +
" \t\t\t\tORDER BY UPPER(USER_NAME)'; " + System.Environment.NewLine +
" \t\t\t\tFOR EXECUTE STATEMENT(STR) INTO " + System.Environment.NewLine +
" \t\t\t\t :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION " + System.Environment.NewLine +
" \t\t \tDO " + System.Environment.NewLine +
" \t\t   BEGIN " + System.Environment.NewLine +
" \t\t\t COMPUTER_NAMES = NULL; " + System.Environment.NewLine +
" \t\t\t IPADDRESSES = NULL; " + System.Environment.NewLine +
" \t\t\t\tIF (LOGIN_COUNT > 0) THEN " + System.Environment.NewLine +
" \t\t\t\t  BEGIN " + System.Environment.NewLine +
" \t\t\t\t\t  FOR " + System.Environment.NewLine +
" \t\t\t\t\t SELECT FIRST 10 C.COMPUTER_NAME,C.IP_ADDRESS " + System.Environment.NewLine +
" \t\t\t\t\t FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF " + System.Environment.NewLine +
" \t\t\t\t\t WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND   U.USER_ID = :USER_ID AND " + System.Environment.NewLine +
" \t\t\t\t\t\t   CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID " + System.Environment.NewLine +
" \t\t\t\t\t\t   AND CF.EPM=1 " + System.Environment.NewLine +
" \t\t\t\t\t INTO :COMPUTER_NAME,:IP_ADDRESS " + System.Environment.NewLine +
" \t\t\t\t\t\t  DO " + System.Environment.NewLine +
" \t\t\t\t\tBEGIN " + System.Environment.NewLine +
" \t\t\t\t\t\t IF (COMPUTER_NAMES IS NULL) THEN " + System.Environment.NewLine +
" \t\t\t\t\t\t COMPUTER_NAMES = COMPUTER_NAME; " + System.Environment.NewLine +
" \t\t\t\t\t\t ELSE " + System.Environment.NewLine +
" \t\t\t\t\t\t COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + System.Environment.NewLine +
" \t\t\t\t\t\t IF (IPADDRESSES IS NULL) THEN " + System.Environment.NewLine +
" \t\t\t\t\t\t IPADDRESSES = IP_ADDRESS; " + System.Environment.NewLine +
" \t\t\t\t\t\t ELSE " + System.Environment.NewLine +
" \t\t\t\t\t\t IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + System.Environment.NewLine +
" \t\t\t\t\tEND " + System.Environment.NewLine +
" \t\t\t\t  END " + System.Environment.NewLine +
" \t\t\t\tELSE " + System.Environment.NewLine +
" \t\t\t\t  BEGIN " + System.Environment.NewLine +
" \t\t\t\t\t\t COMPUTER_NAMES = ''; " + System.Environment.NewLine +
" \t\t\t\t\t\t IPADDRESSES = ''; " + System.Environment.NewLine +
" \t\t\t\t  END " + System.Environment.NewLine +
" \t\t   SUSPEND; " + System.Environment.NewLine +
" \t\t   END " + System.Environment.NewLine +
" \t\t END " + System.Environment.NewLine +
"  END " + System.Environment.NewLine +
"  \tIF(SOLUTION=-1) THEN " + System.Environment.NewLine +
" \t   BEGIN " + System.Environment.NewLine +
" \t   /*CW*/ " + System.Environment.NewLine +
" \t   FOR " + System.Environment.NewLine +
" \t\t  SELECT DISTINCT USER_ID,  USER_NAME,  USER_KEY, (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) , " + System.Environment.NewLine +
" \t\t\t\t LOGIN_COUNT,  LOGIN_DESCRIPTION " + System.Environment.NewLine +
" \t\t  FROM USER_TABLE " + System.Environment.NewLine +
" \t\t  WHERE GROUP_ID = :GROUP_ID " + System.Environment.NewLine +
" \t\t  ORDER BY UPPER(USER_NAME) " + System.Environment.NewLine +
" \t\t  INTO :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME,:LOGIN_COUNT, :LOGIN_DESCRIPTION " + System.Environment.NewLine +
" \t\tDO " + System.Environment.NewLine +
" \t\t\t BEGIN " + System.Environment.NewLine +
" \t\t\t   COMPUTER_NAMES = NULL; " + System.Environment.NewLine +
" \t\t\t   IPADDRESSES = NULL; " + System.Environment.NewLine +
" \t\t\t\t  IF (LOGIN_COUNT > 0) THEN " + System.Environment.NewLine +
" \t\t\t\t  BEGIN " + System.Environment.NewLine +
" \t\t\t\t  FOR " + System.Environment.NewLine +
" \t\t\t\t\t SELECT FIRST 10 C.COMPUTER_NAME,  C.IP_ADDRESS " + System.Environment.NewLine +
" \t\t\t\t\t FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U " + System.Environment.NewLine +
" \t\t\t\t\t WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND " + System.Environment.NewLine +
" \t\t\t\t\t\t   U.USER_ID = :USER_ID AND   CU.LOGIN_STATUS = 1 " + System.Environment.NewLine +
" \t\t\t\t\t INTO :COMPUTER_NAME, :IP_ADDRESS " + System.Environment.NewLine +
" \t\t\t\t\t\t  DO " + System.Environment.NewLine +
" \t\t\t\t  BEGIN " + System.Environment.NewLine +
" \t\t\t\t\t   IF (COMPUTER_NAMES IS NULL) THEN " + System.Environment.NewLine +
" \t\t\t\t\t   COMPUTER_NAMES = COMPUTER_NAME; " + System.Environment.NewLine +
" \t\t\t\t\t   ELSE " + System.Environment.NewLine +
" \t\t\t\t\t   COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME; " + System.Environment.NewLine +
" \t\t\t\t\t   IF (IPADDRESSES IS NULL) THEN " + System.Environment.NewLine +
" \t\t\t\t\t   IPADDRESSES = IP_ADDRESS; " + System.Environment.NewLine +
" \t\t\t\t\t   ELSE " + System.Environment.NewLine +
" \t\t\t\t\t   IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS; " + System.Environment.NewLine +
" \t\t\t\t  END " + System.Environment.NewLine +
" \t\t\t\t  END " + System.Environment.NewLine +
" \t\t\t\t  ELSE " + System.Environment.NewLine +
" \t\t\t\t  BEGIN " + System.Environment.NewLine +
" \t\t\t\t\t\t COMPUTER_NAMES = ''; " + System.Environment.NewLine +
" \t\t\t\t\t\t IPADDRESSES = ''; " + System.Environment.NewLine +
" \t\t\t\t  END " + System.Environment.NewLine +
" \t\t\t SUSPEND; " + System.Environment.NewLine +
" \t\t\t END " + System.Environment.NewLine +
" \t  END " + System.Environment.NewLine +
" END; ";
            return upgradequery;
        }

        /// <summary>
        /// Set all the users licence
        /// ONLY EAP
        /// </summary>
        /// <returns></returns>
        public string QUERY_UPDATE_SET_LIC_TO_USERS_AP()
        {
            // The UPDATE has no WHERE clause, so every row of USER_FEATURES gets EAP = 1 whatever
            // it held before. Other columns are untouched, and running it a second time changes
            // nothing further.
            string upgradequery = "UPDATE USER_FEATURES SET EAP = 1";
            // Only the text is returned; rows change when the caller executes it, and an empty
            // USER_FEATURES table simply leaves nothing to update.
            return upgradequery;
        }

        /// <summary>
        /// Adding column to settings table.
        /// ENABLE_WS_UPLOAD
        /// </summary>
        /// <returns></returns>
        public string ADD_ENABLE_WS_UPLOAD()
        {
            // Adds ENABLE_WS_UPLOAD as a NOT NULL SMALLINT with default 0, so rows inserted
            // without a value get 0 and a later write of NULL to it is rejected. Running it again
            // fails because the column already exists, so it can be applied only once per
            // database.
            string upgradequery = " ALTER TABLE SETTINGS_TABLE ADD ENABLE_WS_UPLOAD SMALLINT DEFAULT 0 NOT NULL; ";
            // The returned DDL must be executed before the texts from
            // ALTER_PROCEDURE_SETTINGS_PORTS_GET, ALTER_SETTINGS_PORTS_SET and
            // ALTER_SETTINGS_GET_SERVERPORTS, whose procedure bodies name the new column.
            return upgradequery;
        }

        /// <summary>
        /// Alter procedure getting settings ports
        /// ENABLE_WS_UPLOAD
        /// </summary>
        /// <returns></returns>
        public string ALTER_PROCEDURE_SETTINGS_PORTS_GET()
        {
            // Redefines SETTINGS_PORTS_GET in place, so the procedure must already exist. It now
            // returns ENABLE_WS_UPLOAD as a sixth output, and callers that read its outputs by
            // position see the extra column at the end. The body is a singleton SELECT ... INTO
            // followed by one SUSPEND, so it yields one row. That row is all NULL when
            // SETTINGS_TABLE is empty, and the call raises an error when the table holds more than
            // one row.
            string upgradequery = " ALTER PROCEDURE SETTINGS_PORTS_GET " + System.Environment.NewLine +
                                     " RETURNS( " + System.Environment.NewLine +
                                     "   CLIENT_PORT INTEGER, " + System.Environment.NewLine +
                                     "   CONSOLE_PORT INTEGER, " + System.Environment.NewLine +
                                     "   UPLOAD_PORT BIGINT, " + System.Environment.NewLine +
                                     "   HTTPS_PORT INTEGER, " + System.Environment.NewLine +
                                     "   WEBSERVICE_PORT INTEGER, " + System.Environment.NewLine +
                                     "   ENABLE_WS_UPLOAD SMALLINT) " + System.Environment.NewLine +
                                     " AS " + System.Environment.NewLine +
                                     " BEGIN    " + System.Environment.NewLine +
                                     "  SELECT CLIENT_PORT,CONSOLE_PORT, UPLOAD_PORT, HTTPS_PORT, WEBSERVICE_PORT, ENABLE_WS_UPLOAD  FROM SETTINGS_TABLE    " + System.Environment.NewLine +
                                     "  INTO :CLIENT_PORT, :CONSOLE_PORT, :UPLOAD_PORT, :HTTPS_PORT, :WEBSERVICE_PORT, :ENABLE_WS_UPLOAD;    " + System.Environment.NewLine +
                                     "  SUSPEND;    " + System.Environment.NewLine +
                                     "  END; ";

            // Lines are joined with Environment.NewLine, which the SQL parser reads as ordinary
            // whitespace, so the line breaks only shape the layout of the stored text.
            return upgradequery;
        }

        /// <summary>
        /// Alter port
        /// ENABLE_WS_UPLOAD
        /// </summary>
        /// <returns></returns>
        public string ALTER_SETTINGS_PORTS_SET()
        {
            // Redefines SETTINGS_PORTS_SET with ENABLE_WS_UPLOAD as a sixth input, so every caller
            // must now pass six values in this order. The UPDATE has no WHERE clause and writes
            // the same values to every row of SETTINGS_TABLE. Passing NULL for ENABLE_WS_UPLOAD
            // breaks the column's NOT NULL rule and fails the whole call.
            string upgradequery = " ALTER PROCEDURE SETTINGS_PORTS_SET( " + System.Environment.NewLine +
                                    "   CLIENT_PORT INTEGER, " + System.Environment.NewLine +
                                    "   CONSOLE_PORT INTEGER, " + System.Environment.NewLine +
                                    "   UPLOAD_PORT INTEGER, " + System.Environment.NewLine +
                                    "   HTTPS_PORT INTEGER, " + System.Environment.NewLine +
                                    "   WEBSERVICE_PORT INTEGER, " + System.Environment.NewLine +
                                    "   ENABLE_WS_UPLOAD SMALLINT) " + System.Environment.NewLine +
                                    " AS " + System.Environment.NewLine +
                                    " BEGIN    " + System.Environment.NewLine +
                                    "  UPDATE SETTINGS_TABLE  SET CLIENT_PORT=:CLIENT_PORT,CONSOLE_PORT=:CONSOLE_PORT,UPLOAD_PORT= :UPLOAD_PORT, HTTPS_PORT=:HTTPS_PORT ,WEBSERVICE_PORT=:WEBSERVICE_PORT, ENABLE_WS_UPLOAD=:ENABLE_WS_UPLOAD;    " + System.Environment.NewLine +
                                    "  SUSPEND;    " + System.Environment.NewLine +
                                    "  END; ";

            // The caller receives only this text. The update itself happens each time the altered
            // procedure is executed, not when this ALTER statement runs.
            return upgradequery;
        }

        /// <summary>
        /// Alter get port
        /// ENABLE_WS_UPLOAD
        /// </summary>
        /// <returns></returns>
        public string ALTER_SETTINGS_GET_SERVERPORTS()
        {
            // Redefines SETTINGS_GET_SERVERPORTS to add ENABLE_WS_UPLOAD after APP_MOD. Unlike the
            // singleton SELECT in SETTINGS_PORTS_GET, its FOR SELECT loop suspends once per
            // SETTINGS_TABLE row. An empty table yields no rows, and two rows yield two result
            // rows rather than an error. The whole body sits on one line of the text.
            string upgradequery = " ALTER PROCEDURE SETTINGS_GET_SERVERPORTS " + System.Environment.NewLine +
                                " RETURNS( " + System.Environment.NewLine +
                                "   CLIENT_PORT INTEGER, " + System.Environment.NewLine +
                                "   CONSOLE_PORT INTEGER, " + System.Environment.NewLine +
                                "   UPLOAD_PORT BIGINT, " + System.Environment.NewLine +
                                "   APP_MOD SMALLINT, " + System.Environment.NewLine +
                                "   ENABLE_WS_UPLOAD SMALLINT) " + System.Environment.NewLine +
                                " AS " + System.Environment.NewLine +
                                " BEGIN  FOR SELECT T.CLIENT_PORT, T.CONSOLE_PORT, T.UPLOAD_PORT, T.APP_MOD, T.ENABLE_WS_UPLOAD  FROM  SETTINGS_TABLE T  INTO :CLIENT_PORT, :CONSOLE_PORT, :UPLOAD_PORT, :APP_MOD, :ENABLE_WS_UPLOAD  DO  BEGIN  SUSPEND;  END  END; ";

            // Running the returned ALTER replaces the stored body while the procedure name stays
            // the same. Callers only need to handle the extra ENABLE_WS_UPLOAD output.
            return upgradequery;
        }

        /// <summary>
        /// Alter procedure getting the top ten computers by active browsing period.
        /// </summary>
        /// <returns></returns>
        public string ALTER_TOPTEN_COMPUTER_GET_BR()
        {
            // Redefines TOPTEN_COMPUTER_GET_BR, which builds a SELECT as text in STR and runs it
            // with EXECUTE STATEMENT. An OPERATOR_ROLE of 0 reads every computer through
            // GROUP_PC_VIEW_BR. A positive role also joins OPERATOR_GROUP_TABLE, so only groups
            // linked to OPERATOR_ID count. STRCONDITION is pasted straight after the WHERE
            // conditions, so it must be empty or begin with a connective such as AND. Each day
            // string is wrapped in brackets, and they are joined by OR from Monday to Sunday. With
            // STRMONDAY 'A', STRFRIDAY 'B' and the rest empty, STRTIME becomes '(A) OR (B)' and
            // STR gains ' AND((A) OR (B))'.
            string upgradequery = " ALTER PROCEDURE TOPTEN_COMPUTER_GET_BR( " + System.Environment.NewLine +
                                    "   STRCONDITION VARCHAR(32000), " + System.Environment.NewLine +
                                    "   STRSUNDAY VARCHAR(1300), " + System.Environment.NewLine +
                                    "   STRMONDAY VARCHAR(1300), " + System.Environment.NewLine +
                                    "   STRTUESDAY VARCHAR(1300), " + System.Environment.NewLine +
                                    "   STRWEDNESDAY VARCHAR(1300), " + System.Environment.NewLine +
                                    "   STRTHURSDAY VARCHAR(1300), " + System.Environment.NewLine +
                                    "   STRFRIDAY VARCHAR(1300), " + System.Environment.NewLine +
                                    "   STRSATURDAY VARCHAR(1300), " + System.Environment.NewLine +
                                    "   IDLE_TIME_STATUS SMALLINT, " + System.Environment.NewLine +
                                    "   DISPLAY_IDLETIME_URLS SMALLINT, " + System.Environment.NewLine +
                                    "   IDLE_TIME INTEGER, " + System.Environment.NewLine +
                                    "   OPERATOR_ID INTEGER, " + System.Environment.NewLine +
                                    "   OPERATOR_ROLE INTEGER) " + System.Environment.NewLine +
                                    " RETURNS( " + System.Environment.NewLine +
                                    "   COMPUTERNAME VARCHAR(63), " + System.Environment.NewLine +
                                    "   SESSIONPERIOD INTEGER) " + System.Environment.NewLine +
                                    " AS " + System.Environment.NewLine +
                                    " DECLARE VARIABLE URL_COUNT INTEGER; " + System.Environment.NewLine +
                                    " DECLARE VARIABLE STR VARCHAR(32000); " + System.Environment.NewLine +
                                    " DECLARE VARIABLE STRTIME VARCHAR(10000); " + System.Environment.NewLine +
                                    " DECLARE VARIABLE ENABLE_EXCLUDE_LST SMALLINT; " + System.Environment.NewLine +
                                    " BEGIN " + System.Environment.NewLine +
                                    "      URL_COUNT = 0; " + System.Environment.NewLine +
                                    "      ENABLE_EXCLUDE_LST = 0; " + System.Environment.NewLine +
                                    "      STRTIME = ''; " + System.Environment.NewLine +
                                    "     /* STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(SESSION_PERIOD) AS INT) AS SESSIONPERIOD FROM' " + System.Environment.NewLine +
                                    "            || ' URL_LOG_TABLE ULT, COMPUTER_TABLE ,COMPUTER_USER_TABLE CUT WHERE ULT.COMPUTER_USER_ID=CUT.COMPUTER_USER_ID AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ' " + System.Environment.NewLine +
                                    "            || :STRCONDITION;*/ " + System.Environment.NewLine +
                                    "             /*GROUP_TOPN_VIEW_BR->GROUP_PC_VIEW_BR (Ver 4.3.3.1)*/ " + System.Environment.NewLine +
                                    "            IF (OPERATOR_ROLE=0) THEN " + System.Environment.NewLine +
                                    "            BEGIN " + System.Environment.NewLine +
                                    "               STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(ACTIVE_PERIOD) AS INT) AS SESSIONPERIOD FROM' " + System.Environment.NewLine +
                                    "                || ' URL_LOG_TABLE ULT,  GROUP_PC_VIEW_BR GV ' " + System.Environment.NewLine +
                                    "                || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID  ' " + System.Environment.NewLine +
                                    "                || :STRCONDITION; " + System.Environment.NewLine +
                                    "            END " + System.Environment.NewLine +
                                    "            ELSE IF(OPERATOR_ROLE>0) THEN " + System.Environment.NewLine +
                                    "            BEGIN " + System.Environment.NewLine +
                                    "               STR = 'SELECT FIRST 10 COMPUTER_NAME, CAST(SUM(ACTIVE_PERIOD) AS INT) AS SESSIONPERIOD FROM ' " + System.Environment.NewLine +
                                    "                 || ' URL_LOG_TABLE ULT,  GROUP_PC_VIEW_BR GV, OPERATOR_GROUP_TABLE O ' " + System.Environment.NewLine +
                                    "                 || ' WHERE ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID AND O.GROUP_ID=GV.GROUP_ID AND O.OPERATOR_ID= '||OPERATOR_ID ||' ' " + System.Environment.NewLine +
                                    "                 || :STRCONDITION; " + System.Environment.NewLine +
                                    "            END " + System.Environment.NewLine +
                                    "      /* EXCLUDE LIST */ " + System.Environment.NewLine +
                                    "      SELECT COUNT(*) FROM EXCLUDE_TABLE INTO :URL_COUNT; " + System.Environment.NewLine +
                                    "      SELECT ENABLE_EXCLUDE_LST FROM SETTINGS_TABLE INTO :ENABLE_EXCLUDE_LST; " + System.Environment.NewLine +
                                    "      IF (ENABLE_EXCLUDE_LST = 0) THEN " + System.Environment.NewLine +
                                    "      BEGIN " + System.Environment.NewLine +
                                    "           URL_COUNT = 0; " + System.Environment.NewLine +
                                    "      END " + System.Environment.NewLine +
                                    "      STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME); " + System.Environment.NewLine +
                                    "      STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME); " + System.Environment.NewLine +
                                    "      STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME); " + System.Environment.NewLine +
                                    "      STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME); " + System.Environment.NewLine +
                                    "      STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME); " + System.Environment.NewLine +
                                    "      STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME); " + System.Environment.NewLine +
                                    "      STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME); " + System.Environment.NewLine +
                                    "      IF (STRTIME <> '') THEN " + System.Environment.NewLine +
                                    "      BEGIN " + System.Environment.NewLine +
                                    "           STR = STR || ' AND(' || STRTIME || ')'; " + System.Environment.NewLine +
                                    "      END " + System.Environment.NewLine +
                                    "      IF (URL_COUNT > 0) THEN " + System.Environment.NewLine +
                                    "      BEGIN " + System.Environment.NewLine +
                                    "           STR = STR || ' AND (SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE UPPER(URL) LIKE ''%'' || UPPER(EXCLUDE_URL) || ''%'') = 0'; " + System.Environment.NewLine +
                                    "      END " + System.Environment.NewLine +
                                    "   /* URL TIMEOUT */ " + System.Environment.NewLine +
                                    "      IF (IDLE_TIME_STATUS = 1) THEN " + System.Environment.NewLine +
                                    "      BEGIN " + System.Environment.NewLine +
                                    "       IF(DISPLAY_IDLETIME_URLS = 0) THEN " + System.Environment.NewLine +
                                    "       BEGIN " + System.Environment.NewLine +
                                    "           STR = STR || ' AND SESSION_PERIOD < ' || :IDLE_TIME; " + System.Environment.NewLine +
                                    "       END " + System.Environment.NewLine +
                                    "      END " + System.Environment.NewLine +
                                    "      STR = STR || ' GROUP BY COMPUTER_NAME ORDER BY 2 DESC'; " + System.Environment.NewLine +
                                    "     FOR EXECUTE STATEMENT (STR) INTO " + System.Environment.NewLine +
                                    "     :COMPUTERNAME, " + System.Environment.NewLine +
                                    "     :SESSIONPERIOD " + System.Environment.NewLine +
                                    "     DO " + System.Environment.NewLine +
                                    "     BEGIN " + System.Environment.NewLine +
                                    "       SUSPEND; " + System.Environment.NewLine +
                                    "     END " + System.Environment.NewLine +
                                    " END; ";

            // A NULL day string fails the <> '' test inside IIF and is skipped like an empty one.
            // The exclude test is added only when EXCLUDE_TABLE has rows and
            // SETTINGS_TABLE.ENABLE_EXCLUDE_LST is not 0. It keeps a log row only if no
            // EXCLUDE_URL occurs anywhere in its URL, ignoring case. When IDLE_TIME_STATUS is 1
            // and DISPLAY_IDLETIME_URLS is 0, rows need SESSION_PERIOD below IDLE_TIME: with 300,
            // a row of 299 stays and one of 300 is dropped. GROUP BY and ORDER BY 2 DESC come
            // after every filter, so FIRST 10 returns up to ten computers with the largest summed
            // ACTIVE_PERIOD.
            return upgradequery;
        }


    }
}
