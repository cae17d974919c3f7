/*
 * Builds, as plain SQL text, the Firebird DDL for one database upgrade step, and returns it for a
 * caller to execute. No method here touches a connection. Two methods redefine stored procedures
 * that delete application-log rows. The rest set up a profile-to-executable table with its key,
 * foreign key, generator, insert trigger and access procedures. The strings depend on each other
 * in the database, so table creation must run before the constraint, trigger and procedure scripts
 * that reference PROFILE_APP_TABLE, and the generator must exist before the trigger is created.
 */
using System;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_0_0
    {
        /// <summary>
        /// Returns a CREATE OR ALTER script for APP_LOG_REMOVE_BR, which deletes matching rows from
        /// APP_LOG_TABLE using dynamic SQL. It can also delete from APP_LOG_TABLE_CURR. It returns
        /// one row holding RECCOUNT, the number of rows matched.
        /// </summary>
        public string ALTER_SP_APP_LOG_REMOVE_BR()
        {
            // The script joins APP_LOG_TABLE (alias ALT) to a group view (alias GV), which INTMODE
            // picks: 0 picks GROUP_PC_VIEW_BR and any other value picks GROUP_USER_VIEW_BR.
            // STRCONDITION is appended right after the join predicate, so a non-empty condition
            // has to start with a connective such as AND and may use the ALT and GV aliases. The
            // seven day strings are appended in order Monday through Saturday, then Sunday.
            // Non-empty ones are joined with OR and wrapped once in AND( ... ). For example,
            // Monday 'A' and Wednesday 'B' give ' AND(A OR B)'.
            string sqlStr = " CREATE OR ALTER PROCEDURE  APP_LOG_REMOVE_BR( STRCONDITION VARCHAR(30000), CUSTOM_TYPE SMALLINT, " + Environment.NewLine +
            "   STRSUNDAY VARCHAR(1300), STRMONDAY VARCHAR(1300), STRTUESDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRWEDNESDAY VARCHAR(1300), STRTHURSDAY VARCHAR(1300), STRFRIDAY VARCHAR(1300), " + Environment.NewLine +
            "   STRSATURDAY VARCHAR(1300), REMOVEBOTHTABLE SMALLINT DEFAULT '0',INTMODE SMALLINT DEFAULT '0') " + Environment.NewLine +
            " RETURNS( RECCOUNT INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE STRQRY VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRQRY_COUNT VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE DELQUERY VARCHAR(50); " + Environment.NewLine +
            " DECLARE VARIABLE STRTIME VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE APPID INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE DELQUERY_APP_CURR VARCHAR(500); " + Environment.NewLine +
            " DECLARE VARIABLE STRQUERY2 VARCHAR(32000); " + Environment.NewLine +
            " DECLARE VARIABLE STRQRY_COUNT2 VARCHAR(32000); DECLARE VARIABLE MODETYPE VARCHAR(200);" + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     RECCOUNT = 0; " + Environment.NewLine +
            "        IF(INTMODE = 0) THEN  " + Environment.NewLine +
            "    BEGIN " + Environment.NewLine +
            "     \tMODETYPE = 'GROUP_PC_VIEW_BR'; " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "      ELSE " + Environment.NewLine +
            "    \tBEGIN " + Environment.NewLine +
            "         MODETYPE = 'GROUP_USER_VIEW_BR'; " + Environment.NewLine +
            "      END " + Environment.NewLine +
            "      /* DELQUERY = 'DELETE FROM URL_LOG_TABLE WHERE URL_LOG_ID =';*/ " + Environment.NewLine +
            "     DELQUERY = 'DELETE FROM APP_LOG_TABLE WHERE APP_ID IN ('; " + Environment.NewLine +
            "     IF (CUSTOM_TYPE = 1) THEN " + Environment.NewLine +
            "     \tBEGIN " + Environment.NewLine +
            "    \t\t\t /* USER MODE */ " + Environment.NewLine +
            "     " + Environment.NewLine +
            "     \tSTRQRY =   'SELECT APP_ID FROM APP_LOG_TABLE ALT , ' || MODETYPE ||'  GV  WHERE ' " + Environment.NewLine +
            "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
            "                 " + Environment.NewLine +
            "     \tSTRQRY_COUNT =   'SELECT COUNT(APP_ID) FROM APP_LOG_TABLE ALT, ' || MODETYPE ||'  GV   WHERE ' " + Environment.NewLine +
            "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
            " \t    END " + Environment.NewLine +
            "     ELSE " + Environment.NewLine +
            "     \tBEGIN " + Environment.NewLine +
            "     \t\t/* PC MODE */ " + Environment.NewLine +
            "  " + Environment.NewLine +
            "      \tSTRQRY =   'SELECT APP_ID FROM APP_LOG_TABLE ALT , ' || MODETYPE ||'  GV  WHERE ' " + Environment.NewLine +
            "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
            "                 " + Environment.NewLine +
            "      \tSTRQRY_COUNT =   'SELECT COUNT(APP_ID) FROM  APP_LOG_TABLE ALT, ' || MODETYPE ||'  GV  WHERE ' " + Environment.NewLine +
            "                || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     \tEND " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     STRQRY = STRQRY || :STRCONDITION; " + Environment.NewLine +
            "     STRQRY_COUNT = STRQRY_COUNT || :STRCONDITION; " + Environment.NewLine +
            "      " + Environment.NewLine +
            "     IF (STRMONDAY <> '') THEN " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "      STRTIME = :STRMONDAY; " + Environment.NewLine +
            "     END " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     IF (STRTUESDAY <> '' ) THEN " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "     IF (STRTIME <> '') THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "           STRTIME = STRTIME || ' OR ' || :STRTUESDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "        ELSE " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "            STRTIME = :STRTUESDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "     END " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     IF (STRWEDNESDAY <> '' ) THEN " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "     IF (STRTIME <> '') THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "           STRTIME = STRTIME || ' OR ' || :STRWEDNESDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "        ELSE " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "            STRTIME = :STRWEDNESDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "     END " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     IF (STRTHURSDAY <> '' ) THEN " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "     IF (STRTIME <> '') THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "           STRTIME = STRTIME || ' OR ' || :STRTHURSDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "        ELSE " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "            STRTIME = :STRTHURSDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "     END " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     IF (STRFRIDAY <> '' ) THEN " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "     IF (STRTIME <> '') THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "           STRTIME = STRTIME || ' OR ' || :STRFRIDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "        ELSE " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "            STRTIME = :STRFRIDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "     END " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     IF (STRSATURDAY <> '' ) THEN " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "     IF (STRTIME <> '') THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "           STRTIME = STRTIME || ' OR ' || :STRSATURDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "        ELSE " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "            STRTIME = :STRSATURDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "     END " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     IF (STRSUNDAY <> '' ) THEN " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "     IF (STRTIME <> '') THEN " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "           STRTIME = STRTIME || ' OR ' || :STRSUNDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "        ELSE " + Environment.NewLine +
            "        BEGIN " + Environment.NewLine +
            "            STRTIME = :STRSUNDAY; " + Environment.NewLine +
            "        END " + Environment.NewLine +
            "     END " + Environment.NewLine +
            "  " + Environment.NewLine +
            "     IF (STRTIME <> '') THEN " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "          STRQRY = STRQRY || ' AND(' || :STRTIME || ')'; " + Environment.NewLine +
            "          STRQRY_COUNT = STRQRY_COUNT || ' AND(' || :STRTIME || ')'; " + Environment.NewLine +
            "     END " + Environment.NewLine +
            " \t " + Environment.NewLine +
            "     EXECUTE STATEMENT (STRQRY_COUNT) INTO :RECCOUNT; " + Environment.NewLine +
            "     STRQRY=DELQUERY || STRQRY|| ')'; " + Environment.NewLine +
            "     EXECUTE STATEMENT (STRQRY);     " + Environment.NewLine +
            "  " + Environment.NewLine +
            " \t/*  REMOVE FROM APP_LOG_CURR TABLE IF REMOVE FROM BOTH TABLES ENABLED    */ " + Environment.NewLine +
            " \tIF(REMOVEBOTHTABLE = 1) THEN " + Environment.NewLine +
            " \tBEGIN " + Environment.NewLine +
            "      " + Environment.NewLine +
            " \t\tDELQUERY_APP_CURR = 'DELETE FROM APP_LOG_TABLE_CURR WHERE APP_ID IN ('; " + Environment.NewLine +
            "      " + Environment.NewLine +
            " \t \t IF (CUSTOM_TYPE = 1) THEN " + Environment.NewLine +
            "     \t\tBEGIN " + Environment.NewLine +
            "         \t\t/* USER MODE */ " + Environment.NewLine +
            "        \t \t\tSTRQUERY2 = 'SELECT APP_ID FROM APP_LOG_TABLE_CURR ALT,  ' || MODETYPE ||'  GV WHERE ' " + Environment.NewLine +
            "             \t\t   || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
            "                 " + Environment.NewLine +
            "          \t\tSTRQRY_COUNT2 = 'SELECT COUNT(APP_ID) FROM APP_LOG_TABLE_CURR ALT,  ' || MODETYPE ||'  GV WHERE ' " + Environment.NewLine +
            "             \t\t   || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
            "     \t\tEND " + Environment.NewLine +
            "  \t \tELSE  " + Environment.NewLine +
            " \t\t\tBEGIN " + Environment.NewLine +
            "      \t\t\t/*PC MODE */ " + Environment.NewLine +
            " \t   \t\t\tSTRQUERY2 = 'SELECT APP_ID FROM APP_LOG_TABLE_CURR ALT,  ' || MODETYPE ||'  GV WHERE ' " + Environment.NewLine +
            "                \t\t\t|| ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ; " + Environment.NewLine +
            "                   " + Environment.NewLine +
            "            \tSTRQRY_COUNT2 = 'SELECT COUNT(APP_ID) FROM APP_LOG_TABLE_CURR ALT,  ' || MODETYPE ||'  GV WHERE ' " + Environment.NewLine +
            "             \t\t   || ' ALT.COMP_USER_ID=GV.COMPUTER_USER_ID ' ;                " + Environment.NewLine +
            "     \t\tEND     " + Environment.NewLine +
            "            " + Environment.NewLine +
            "     \t/********CHECK WHETHER USER HAS SET TIME********/ " + Environment.NewLine +
            "     \tIF(STRTIME <> '') THEN  " + Environment.NewLine +
            "     \t\tBEGIN " + Environment.NewLine +
            "         \t\t/*Combine multiple statements into a single query statement*/   " + Environment.NewLine +
            "      \t\t\t\tSTRQUERY2 = DELQUERY_APP_CURR || STRQUERY2 || STRCONDITION || ' AND (' || STRTIME || '))';      " + Environment.NewLine +
            "       \t\t\t\tSTRQRY_COUNT2 = STRQRY_COUNT2 || STRCONDITION || ' AND (' || STRTIME || ')'; " + Environment.NewLine +
            "     \t\tEND " + Environment.NewLine +
            "     \tELSE  " + Environment.NewLine +
            "     \t\tBEGIN " + Environment.NewLine +
            "     \t\t\tSTRQUERY2 = DELQUERY_APP_CURR || STRQUERY2 || STRCONDITION ||')';             " + Environment.NewLine +
            "            \t\t STRQRY_COUNT2 = STRQRY_COUNT2 || STRCONDITION ; " + Environment.NewLine +
            "     \t\tEND " + Environment.NewLine +
            "              " + Environment.NewLine +
            "    \t\tIF(RECCOUNT = 0) THEN " + Environment.NewLine +
            "     \t\tBEGIN " + Environment.NewLine +
            "         \t\tEXECUTE STATEMENT (STRQRY_COUNT2) INTO :RECCOUNT; " + Environment.NewLine +
            "         \tEND " + Environment.NewLine +
            "              " + Environment.NewLine +
            "     \tEXECUTE STATEMENT (STRQUERY2);   " + Environment.NewLine +
            "          " + Environment.NewLine +
            "         /* END OF APP_LOG_TABLE_CURR EXECUTION  */   " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            "      " + Environment.NewLine +
            "     SUSPEND; " + Environment.NewLine +
            " END ";

            // The returned text is a complete procedure definition ending in END, ready to run as
            // one statement.
            return sqlStr;
        }

        /// <summary>
        /// Returns a CREATE OR ALTER script for REMOVE_APP_EXLUDE_LIST. With APPID 0, it purges log
        /// rows matching every excluded application name. With any other APPID, it deletes that one
        /// exclusion entry.
        /// </summary>
        public string ALTER_SP_REMOVE_APP_EXLUDE_LIST()
        {
            // In the APPID = 0 branch, each EX_APP_NAME is matched case-insensitively as a
            // substring of APP_NAME in both log tables, so '%' or '_' inside a name act as LIKE
            // wildcards. TOTAL_COUNT_APP_LOG accumulates across the loop, and RETVALUE is set to
            // the running total once any rows match. For example, names matching 2+1 and then 0+4
            // rows return 7. If nothing matches at all, RETVALUE stays -2.
            string sqlStr = " CREATE OR ALTER PROCEDURE  REMOVE_APP_EXLUDE_LIST( APPID BIGINT) " + Environment.NewLine +
            " RETURNS( RETVALUE INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE APPNAME VARCHAR(2000); " + Environment.NewLine +
            " DECLARE VARIABLE COUNT_APP_LOG BIGINT DEFAULT '0'; " + Environment.NewLine +
            " DECLARE VARIABLE COUNT_APP_LOG_CURR BIGINT DEFAULT '0'; " + Environment.NewLine +
            " DECLARE VARIABLE TOTAL_COUNT_APP_LOG BIGINT DEFAULT '0'; " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "      RETVALUE = -2;  " + Environment.NewLine +
            "      IF(APPID = 0) THEN  " + Environment.NewLine +
            "         BEGIN  " + Environment.NewLine +
            "          " + Environment.NewLine +
            " \t\t\tFOR SELECT EX_APP_NAME FROM EX_APP_TABLE INTO :APPNAME  " + Environment.NewLine +
            " \t\t\t DO  " + Environment.NewLine +
            " \t\t\t\tBEGIN  " + Environment.NewLine +
            "                 /*------------CHECK APPLICATION NAME IN LOG TABLE IF PRESENT THEN REMOVE THEM FROM BOTH TABLES--------------*/\t " + Environment.NewLine +
            "                     \tSELECT COUNT(*) FROM APP_LOG_TABLE ALT  WHERE UPPER (ALT.APP_NAME) LIKE '%' || UPPER(:APPNAME) || '%' INTO :COUNT_APP_LOG; " + Environment.NewLine +
            "                 \t\tSELECT COUNT(*) FROM APP_LOG_TABLE_CURR ALTC  WHERE UPPER (ALTC.APP_NAME) LIKE '%' || UPPER(:APPNAME) || '%' INTO :COUNT_APP_LOG_CURR; " + Environment.NewLine +
            "                  " + Environment.NewLine +
            "                 \t\tTOTAL_COUNT_APP_LOG = TOTAL_COUNT_APP_LOG + (COUNT_APP_LOG + COUNT_APP_LOG_CURR); " + Environment.NewLine +
            "                 \t\t " + Environment.NewLine +
            "                         IF(TOTAL_COUNT_APP_LOG <> 0) THEN " + Environment.NewLine +
            "                         \tBEGIN " + Environment.NewLine +
            " \t\t\t\t\t\t\t\tDELETE FROM APP_LOG_TABLE ALT  WHERE UPPER (ALT.APP_NAME) LIKE '%' || UPPER(:APPNAME) || '%';  " + Environment.NewLine +
            " \t\t\t\t\t\t\t\tDELETE FROM APP_LOG_TABLE_CURR ALTC  WHERE UPPER (ALTC.APP_NAME) LIKE '%' || UPPER(:APPNAME) || '%';  " + Environment.NewLine +
            "                                  " + Environment.NewLine +
            "                               RETVALUE = TOTAL_COUNT_APP_LOG; " + Environment.NewLine +
            "                           END " + Environment.NewLine +
            " \t\t\t\tEND  " + Environment.NewLine +
            "  \t\t\t " + Environment.NewLine +
            "   \t\tEND  " + Environment.NewLine +
            "    \tELSE  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "             \t\t\tDELETE FROM EX_APP_TABLE EAT WHERE EAT.EX_APP_ID = CAST(:APPID AS INTEGER);  " + Environment.NewLine +
            "             \t\t\tSELECT COUNT(*) FROM EX_APP_TABLE WHERE EX_APP_ID = CAST(:APPID AS INTEGER)   " + Environment.NewLine +
            "             \t\t\tINTO :RETVALUE;  " + Environment.NewLine +
            "             \t\tEND  " + Environment.NewLine +
            "   SUSPEND;  " + Environment.NewLine +
            "  END; ";

            // The script ends with 'END;', and the trailing semicolon is part of the returned
            // text.
            return sqlStr;
        }

        /// <summary>
        /// Returns the DDL that creates PROFILE_APP_TABLE, which links a profile id to executable
        /// names of up to 255 characters. This must run before the key, foreign key, trigger and
        /// profile-app procedures, because they all reference the table.
        /// </summary>
        public string CREATE_PROFILE_APP_TABLE()
        {
            // PROFILE_APP_ID is declared NOT NULL here, but inserts may leave it out, because the
            // before-insert trigger fills it from PROF_APP_GEN.
            string sqlStr = "CREATE TABLE PROFILE_APP_TABLE ( PROFILE_APP_ID INTEGER NOT NULL, " + Environment.NewLine +
            "PROFILE_ID INTEGER, EXE_NAME VARCHAR(255)); ";

            return sqlStr;
        }

        /// <summary>
        /// Returns the DDL that makes PROFILE_APP_ID the primary key. It needs PROFILE_APP_TABLE to
        /// exist, and it fails if duplicate ids are already present.
        /// </summary>
        public string ALTER_COLUMN_ADD_PK_To_PROFILE_APP_ID_IN_PROFILE_APP_TABLE()
        {
            // The constraint is unnamed, so Firebird assigns the constraint name itself.
            string sqlStr = " ALTER TABLE PROFILE_APP_TABLE ADD PRIMARY KEY (PROFILE_APP_ID); ";

            return sqlStr;
        }

        /// <summary>
        /// Returns the DDL for foreign key FK_PROFILE_APP_TABLE from PROFILE_ID to
        /// REPORT_PROFILE_TABLE.
        /// </summary>
        public string ALTER_COLUMN_ADD_FK_To_PROFILE_ID_IN_PROFILE_APP_TABLE()
        {
            // ON DELETE CASCADE removes a profile's application rows automatically when the
            // profile row is deleted. PROFILE_ID is nullable, and rows with a null PROFILE_ID are
            // not checked against the parent table.
            string sqlStr = " ALTER TABLE PROFILE_APP_TABLE ADD CONSTRAINT FK_PROFILE_APP_TABLE FOREIGN KEY (PROFILE_ID) REFERENCES REPORT_PROFILE_TABLE(PROFILE_ID) ON DELETE CASCADE; ";

            return sqlStr;
        }

        /// <summary>
        /// Returns the DDL creating PROF_APP_GEN, the sequence that the insert trigger uses for
        /// PROFILE_APP_ID. It must exist before that trigger is created.
        /// </summary>
        public string CREATE_GENERATOR_FOR_PROFILE_APP_ID()
        {
            string sqlStr = "CREATE GENERATOR PROF_APP_GEN;";

            return sqlStr;
        }

        /// <summary>
        /// Returns the statement that sets PROF_APP_GEN's current value.
        /// </summary>
        public string SET_GENERATOR_FOR_PROFILE_APP_ID()
        {
            // Because GEN_ID(PROF_APP_GEN, 1) increments before returning, the first id the
            // trigger assigns after this statement is 2.
            string sqlStr = "SET GENERATOR PROF_APP_GEN TO 1;";

            return sqlStr;
        }

        /// <summary>
        /// Returns the DDL for the before-insert trigger that assigns PROFILE_APP_ID.
        /// </summary>
        public string CREATE_TRIGGER_BI_PROFILE_APP_TABLE()
        {
            // Ids are only generated when the insert leaves PROFILE_APP_ID null, so an explicit id
            // is kept as given. An explicit id can later collide with a generated one under the
            // primary key.
            string sqlStr = " CREATE TRIGGER BI_PROFILE_APP_TABLE_APP_ID FOR PROFILE_APP_TABLE " + Environment.NewLine +
            " ACTIVE BEFORE INSERT  POSITION 0 " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   IF (NEW.PROFILE_APP_ID IS NULL) THEN " + Environment.NewLine +
            "       NEW.PROFILE_APP_ID = GEN_ID(PROF_APP_GEN, 1); " + Environment.NewLine +
            " END; ";

            return sqlStr;
        }

        /// <summary>
        /// Returns a CREATE OR ALTER script for PROFILE_APP_GET_COUNT_BR, which reports how many
        /// executables are linked to one profile.
        /// </summary>
        public string CREATE_SP_PROFILE_APP_GET_COUNT_BR()
        {
            // COUNT(EXE_NAME) skips rows whose EXE_NAME is null, and an unknown profile gives 0.
            // There is no SUSPEND, so the procedure is executable rather than selectable: callers
            // read APP_COUNT from EXECUTE PROCEDURE.
            string sqlStr = " CREATE OR ALTER PROCEDURE PROFILE_APP_GET_COUNT_BR( PROFILE_ID INTEGER) " + Environment.NewLine +
            " RETURNS( APP_COUNT INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "  APP_COUNT=0; " + Environment.NewLine +
            "  SELECT COUNT(EXE_NAME) FROM PROFILE_APP_TABLE WHERE PROFILE_ID=:PROFILE_ID " + Environment.NewLine +
            "  INTO :APP_COUNT; " + Environment.NewLine +
            " END; ";

            return sqlStr;
        }


        /// <summary>
        /// Returns a CREATE OR ALTER script for PROFILE_APP_REMOVE_ALL_BR, which deletes every
        /// executable entry for one profile.
        /// </summary>
        public string CREATE_SP_PROFILE_APP_REMOVE_ALL_BR()
        {
            // A profile with no entries deletes nothing and raises no error. The procedure
            // declares no outputs, so its SUSPEND returns no columns.
            string sqlStr = " CREATE OR ALTER PROCEDURE PROFILE_APP_REMOVE_ALL_BR( PROFILE_ID INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "    DELETE FROM  PROFILE_APP_TABLE WHERE PROFILE_ID=:PROFILE_ID; " + Environment.NewLine +
            "    SUSPEND; " + Environment.NewLine +
            " END; ";
            return sqlStr;
        }

        /// <summary>
        /// Returns a CREATE OR ALTER script for PROFILE_APP_PUT_BR, which adds one executable name
        /// to a profile unless that name is already there.
        /// </summary>
        public string CREATE_SP_PROFILE_APP_PUT_BR()
        {
            // The duplicate check compares UPPER of both names, so 'App.exe' is skipped when
            // 'APP.EXE' already exists for the same profile. The same name under a different
            // profile is still inserted. The INSERT omits PROFILE_APP_ID so that the
            // BI_PROFILE_APP_TABLE_APP_ID trigger supplies it.
            string sqlStr = " CREATE OR ALTER PROCEDURE PROFILE_APP_PUT_BR( PROFILE_ID INTEGER, EXENAME VARCHAR(255)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE APP_COUNT INTEGER; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " APP_COUNT = 0; " + Environment.NewLine +
            " SELECT COUNT(*) FROM PROFILE_APP_TABLE WHERE PROFILE_ID = :PROFILE_ID AND UPPER(EXE_NAME) = UPPER(:EXENAME )INTO :APP_COUNT; " + Environment.NewLine +
            " IF (APP_COUNT = 0) THEN " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   /* Procedure body */ " + Environment.NewLine +
            "    INSERT INTO PROFILE_APP_TABLE (PROFILE_ID, EXE_NAME) VALUES( :PROFILE_ID, :EXENAME); " + Environment.NewLine +
            "  SUSPEND; " + Environment.NewLine +
            "  END " + Environment.NewLine +
            " END; ";

            // The returned procedure only inserts when APP_COUNT is 0, so calling it repeatedly
            // with one name leaves a single row.
            return sqlStr;
        }

        /// <summary>
        /// Returns a CREATE OR ALTER script for PROFILE_APP_GET_BR, a selectable procedure listing
        /// a profile's executable names.
        /// </summary>
        public string CREATE_SP_PROFILE_APP_GET_BR()
        {
            // Each fetched EXE_NAME is emitted by SUSPEND as one APPNAME row, sorted by EXE_NAME.
            // A profile with no entries returns an empty result set.
            string sqlStr = " CREATE OR ALTER PROCEDURE PROFILE_APP_GET_BR(PROFILE_ID INTEGER) " + Environment.NewLine +
            " RETURNS( APPNAME VARCHAR(255)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "  " + Environment.NewLine +
            " FOR SELECT EXE_NAME FROM PROFILE_APP_TABLE WHERE PROFILE_ID=:PROFILE_ID " + Environment.NewLine +
            "        ORDER BY EXE_NAME INTO :APPNAME " + Environment.NewLine +
            "            DO " + Environment.NewLine +
            "            BEGIN " + Environment.NewLine +
            "            SUSPEND; " + Environment.NewLine +
            "            END " + Environment.NewLine +
            " END; ";

            return sqlStr;
        }


        /// <summary>
        /// Returns a CREATE OR ALTER script for APPS_GET_SPECIFIED_BR, a selectable procedure
        /// listing application names found in APP_LOG_TABLE_VIEW.
        /// </summary>
        public string CREATE_SP_APPS_GET_SPECIFIED_BR()
        {
            // DISTINCT with ORDER BY yields each name once, sorted. The test APP_NAME <> '' drops
            // empty names, and it drops nulls too, because a null comparison is not true. Output
            // is VARCHAR(1000), so the view's names have to fit that length.
            string sqlStr = " CREATE OR ALTER PROCEDURE APPS_GET_SPECIFIED_BR " + Environment.NewLine +
            " RETURNS( DIST_APPNAME VARCHAR(1000)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " FOR SELECT  DISTINCT ALTV.APP_NAME " + Environment.NewLine +
            "        FROM APP_LOG_TABLE_VIEW ALTV WHERE ALTV.APP_NAME <> '' " + Environment.NewLine +
            "        ORDER BY ALTV.APP_NAME INTO :DIST_APPNAME " + Environment.NewLine +
            "            DO " + Environment.NewLine +
            "            BEGIN " + Environment.NewLine +
            "            SUSPEND; " + Environment.NewLine +
            "            END " + Environment.NewLine +
            " END; ";

            // Like every method here, this one only returns text. Running the script and handling
            // any database error is left to the caller.
            return sqlStr;
        }

    }
}
