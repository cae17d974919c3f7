/*
 * Builds the SQL text for a Firebird schema upgrade that covers the registration and licence
 * report and the application tracking tables, settings columns and procedures. Almost every method
 * only returns a string and runs nothing. Most wrap a DDL statement in an EXECUTE BLOCK that first
 * looks the object up in a system table (rdb$relations, RDB$GENERATORS, RDB$TRIGGERS,
 * RDB$RELATION_FIELDS, RDB$INDEX_SEGMENTS, RDB$PROCEDURES or rdb$relation_constraints), so running
 * it again does nothing. Much of the DDL text comes from clsUpgrade_5_0_6_0 and is reused as it
 * is. GETSP_EXISTS and GETPK_EXISTS are the only members that query the database, through cwDB.
 */
using System;
using System.Linq;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_0_0
    {
        /// <summary>
        /// Returns a CREATE OR ALTER statement, so running it replaces any existing
        /// REGISTRATION_GET_DETAILS with this body.
        /// </summary>
        public string ALTER_SP_GET_REGISTRATION_DETAILS()
        {
            // The procedure reads each REGISTRATION_TABLE row in ascending SOLUTION order and
            // emits one row per registration, with a name and a used licence count. For codes 0 to
            // 2, mode 0 adds the COMPUTER_FEATURES rows and the UNMANAGED_TABLE rows whose feature
            // flag is 1. Any other mode counts the matching USER_FEATURES rows. Code 3 always uses
            // the computer plus unmanaged sum and ignores the mode. Once a code 1 row has been
            // emitted, and CATEGORY_LIC_TABLE holds exactly one row, an extra row is emitted as
            // SOLUTION 5. It takes that table's organisation, licence count, days and version, and
            // reuses the code 1 mode and used count.
            string strQuery = " CREATE OR ALTER PROCEDURE REGISTRATION_GET_DETAILS " + System.Environment.NewLine +
                              " RETURNS(ORGANIZATION VARCHAR(300),SOLUTION_NAME VARCHAR(100),SOLUTION SMALLINT,NO_OF_LICENCE VARCHAR(100), " + System.Environment.NewLine +
                              "   DAYS_MORE VARCHAR(100), MODE_OF_LICENCE SMALLINT, " + System.Environment.NewLine +
                              "\"VERSION\" VARCHAR(20), MAINTENANCE_PERIOD_REMAINING INTEGER, MAINTENANCE_STATUS SMALLINT, USED_LICENCES INTEGER) " + System.Environment.NewLine +
                              " AS " + System.Environment.NewLine +
                              " DECLARE VARIABLE MANAGED_COUNT INTEGER; " + System.Environment.NewLine +
                              " DECLARE VARIABLE UNMANAGED_COUNT INTEGER; " + System.Environment.NewLine +
                              " DECLARE VARIABLE LIC_COUNT INTEGER; " + System.Environment.NewLine +
                              " DECLARE VARIABLE BC_EXIST SMALLINT; " + System.Environment.NewLine +
                              " DECLARE VARIABLE BC_MODE_OF_LICENSE SMALLINT; " + System.Environment.NewLine +
                              " DECLARE VARIABLE CF_USED_LICENCES INTEGER; " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " BC_EXIST=0; " + System.Environment.NewLine +
                              " BC_MODE_OF_LICENSE=0; " + System.Environment.NewLine +
                              " CF_USED_LICENCES=0; " + System.Environment.NewLine +
                              " SELECT COUNT(REG_ID) FROM CATEGORY_LIC_TABLE INTO :LIC_COUNT; " + System.Environment.NewLine +
                              " FOR SELECT ORGANIZATION,SOLUTION,NO_OF_LICENCES,DAYS_MORE,MODE_OF_LICENCE,VERSION,MAINTENANCE_PERIOD_REMAINING,MAINTENANCE_STATUS " + System.Environment.NewLine +
                              " FROM REGISTRATION_TABLE ORDER BY SOLUTION ASC " + System.Environment.NewLine +
                              " INTO  :ORGANIZATION,:SOLUTION,:NO_OF_LICENCE,:DAYS_MORE,:MODE_OF_LICENCE,:VERSION,:MAINTENANCE_PERIOD_REMAINING,:MAINTENANCE_STATUS  " + System.Environment.NewLine +
                              " DO " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " IF(SOLUTION=0) THEN " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " SOLUTION_NAME='AccessPatrol'; " + System.Environment.NewLine +
                              " IF(MODE_OF_LICENCE=0) THEN " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EAP=1 INTO :MANAGED_COUNT; " + System.Environment.NewLine +
                              " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EAP=1 INTO :UNMANAGED_COUNT; " + System.Environment.NewLine +
                              " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT; " + System.Environment.NewLine +
                              " END " + System.Environment.NewLine +
                              " ELSE " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EAP=1 INTO :USED_LICENCES; " + System.Environment.NewLine +
                              " END " + System.Environment.NewLine +
                              "  " + System.Environment.NewLine +
                              " END " + System.Environment.NewLine +
                              " ELSE IF(SOLUTION=1) THEN " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " BC_EXIST=1; " + System.Environment.NewLine +
                              " BC_MODE_OF_LICENSE=:MODE_OF_LICENCE; " + System.Environment.NewLine +
                              " SOLUTION_NAME='BrowseControl'; " + System.Environment.NewLine +
                              " IF(MODE_OF_LICENCE=0) THEN " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBC=1 INTO :MANAGED_COUNT; " + System.Environment.NewLine +
                              " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBC=1 INTO :UNMANAGED_COUNT; " + System.Environment.NewLine +
                              " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT; " + System.Environment.NewLine +
                              " CF_USED_LICENCES=:USED_LICENCES; " + System.Environment.NewLine +
                              " END " + System.Environment.NewLine +
                              " ELSE " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBC=1 INTO :USED_LICENCES; " + System.Environment.NewLine +
                              " CF_USED_LICENCES=:USED_LICENCES; " + System.Environment.NewLine +
                              " END " + System.Environment.NewLine +
                              " END " + System.Environment.NewLine +
                              " ELSE IF(SOLUTION=2) THEN " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " SOLUTION_NAME='BrowseReporter'; " + System.Environment.NewLine +
                              " IF(MODE_OF_LICENCE=0) THEN " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBR=1 INTO :MANAGED_COUNT; " + System.Environment.NewLine +
                              " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBR=1 INTO :UNMANAGED_COUNT; " + System.Environment.NewLine +
                              " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT; " + System.Environment.NewLine +
                              " END " + System.Environment.NewLine +
                              " ELSE " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBR=1 INTO :USED_LICENCES; " + System.Environment.NewLine +
                              " END " + System.Environment.NewLine +
                              " END " + System.Environment.NewLine +
                              " ELSE IF(SOLUTION=3) THEN " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              " SOLUTION_NAME='enPowerManager'; " + System.Environment.NewLine +
                              " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EPM=1 INTO :MANAGED_COUNT; " + System.Environment.NewLine +
                              " SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EPM=1 INTO :UNMANAGED_COUNT; " + System.Environment.NewLine +
                              " USED_LICENCES=MANAGED_COUNT+UNMANAGED_COUNT; " + System.Environment.NewLine +
                              " END " + System.Environment.NewLine +
                              "  " + System.Environment.NewLine +
                              " SUSPEND; " + System.Environment.NewLine +
                              "  IF(BC_EXIST=1) THEN " + System.Environment.NewLine +
                              "  BEGIN " + System.Environment.NewLine +
                              "     IF (LIC_COUNT=1) THEN " + System.Environment.NewLine +
                              "     BEGIN " + System.Environment.NewLine +
                              "       FOR SELECT ORGANIZATION,NO_OF_LICENCES,DAYS_MORE, VERSION FROM  CATEGORY_LIC_TABLE  " + System.Environment.NewLine +
                              "       INTO  :ORGANIZATION,:NO_OF_LICENCE,:DAYS_MORE,:VERSION " + System.Environment.NewLine +
                              "       DO " + System.Environment.NewLine +
                              "       BEGIN " + System.Environment.NewLine +
                              "        SOLUTION=5; " + System.Environment.NewLine +
                              "        SOLUTION_NAME='BrowseControl - Category Filtering'; " + System.Environment.NewLine +
                              "        MODE_OF_LICENCE=BC_MODE_OF_LICENSE; " + System.Environment.NewLine +
                              "        USED_LICENCES=:CF_USED_LICENCES; " + System.Environment.NewLine +
                              "        SUSPEND; " + System.Environment.NewLine +
                              "        BC_EXIST=0; " + System.Environment.NewLine +
                              "       END " + System.Environment.NewLine +
                              "     END " + System.Environment.NewLine +
                              "   END " + System.Environment.NewLine +
                              " END " + System.Environment.NewLine +
                              " END; " ; 

            return strQuery;
        }

        /// <summary>
        /// Sets SHOW_MAINTENANCE_WINDOW to 1 on every SETTINGS_TABLE row, because there is no WHERE
        /// clause.
        /// </summary>
        public string UPDATE_COLUMN_SHOW_MAINTENANCE_WINDOW()
        {
            string strQuery = "UPDATE SETTINGS_TABLE SET SHOW_MAINTENANCE_WINDOW = 1 ;";
            return strQuery;
        }

        /// <summary>
        /// Returns a CREATE OR ALTER statement with no existence check, so running it replaces any
        /// existing body. The SMALLINT parameter is written to ENABLE_UPLOAD_APPLICATIONS on every
        /// SETTINGS_TABLE row.
        /// </summary>
        public string ALTER_SP_SETTINGS_SET_ENABLE_APP_UPLOAD()
        {
            string strQuery = " CREATE OR ALTER PROCEDURE SETTINGS_SET_ENABLE_APP_UPLOAD( ENABLE_EXCLUDE_APP SMALLINT) " + System.Environment.NewLine +
                              " AS " + System.Environment.NewLine +
                              " BEGIN " + System.Environment.NewLine +
                              "   UPDATE SETTINGS_TABLE SET ENABLE_UPLOAD_APPLICATIONS = :ENABLE_EXCLUDE_APP; " + System.Environment.NewLine +
                              "   SUSPEND; " + System.Environment.NewLine +
                              " END; " ;
            return strQuery;
        }

        /// <summary>
        /// Resets ENABLE_UPLOAD_APPLICATIONS to 0 on every SETTINGS_TABLE row. The column must
        /// already exist, so CHECK_COL_ENABLE_UPLOAD_APPLICATIONS_EXISTS has to run before this
        /// statement.
        /// </summary>
        public string UPDATE_COLUMN_ENABLE_UPLOAD_APPLICATIONS()
        {
            string strQuery = "UPDATE SETTINGS_TABLE SET ENABLE_UPLOAD_APPLICATIONS = 0";
            return strQuery;
        }

        #region CheckTableExists

        /// <summary>
        /// Creates APP_LOG_TABLE only when rdb$relations has no relation with that name, so an
        /// existing table and its data are left as they are.
        /// </summary>
        internal string CHECK_APP_LOG_TABLE_EXISTS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            // The CREATE TABLE text sits inside an EXECUTE STATEMENT string literal, so the
            // default is written as ''0''. The doubled quotes become a single-quoted literal when
            // the inner statement runs.
            string strQuery = "EXECUTE BLOCK AS BEGIN IF (NOT EXISTS(SELECT 1 FROM rdb$relations WHERE rdb$relation_name = 'APP_LOG_TABLE')) then " +
                " EXECUTE STATEMENT ' " +
                    "CREATE TABLE APP_LOG_TABLE (APP_ID BIGINT NOT NULL PRIMARY KEY " +
                    ",APP_NAME VARCHAR(3000),START_TIME TIMESTAMP, " +
                    " END_TIME TIMESTAMP,ACTIVE_PERIOD INTEGER,COMP_USER_ID INTEGER,BLOCKED_STATUS SMALLINT DEFAULT ''0'',TOTAL_TIME INTEGER);';" +
                "  END ;";
            return strQuery;
        }
        #endregion

        #region Create App table

        /// <summary>
        /// Wraps the EX_APP_TABLE definition from clsUpgrade_5_0_6_0 in an existence check on
        /// rdb$relations. The inserted text goes inside a single-quoted literal, so any quote in it
        /// must already be doubled.
        /// </summary>
        internal string CHECK_EX_APP_TABLE_EXISTS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS " +
                "BEGIN IF (NOT EXISTS(SELECT 1 FROM rdb$relations WHERE rdb$relation_name = 'EX_APP_TABLE')) then " +
                " EXECUTE STATEMENT '" + clsObject.CREATE_EX_APP_TABLE() + ";'; " +
                "END;";
            return strQuery;
        }

        /// <summary>
        /// Adds the APP_LOG_TABLE_APP_ID_GEN generator only when RDB$GENERATORS has no entry with
        /// that name.
        /// </summary>
        internal string CHECK_GEN_APP_TABLE_EXISTS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS " +
                "BEGIN IF (NOT EXISTS(SELECT RDB$GENERATOR_ID, RDB$GENERATOR_NAME " +
                " FROM RDB$GENERATORS " +
                " WHERE RDB$GENERATORS.RDB$GENERATOR_NAME = 'APP_LOG_TABLE_APP_ID_GEN')) then " +
                " EXECUTE STATEMENT '" + clsObject.ADD_GENERATOR_APP() + ";'; " +
                "END;";

            return strQuery;
        }

        /// <summary>
        /// Adds the trigger text from ADD_TRIGGER_APP_CUID only when RDB$TRIGGERS has no trigger
        /// named BI_APP_LOG_TABLE_APP_ID. An existing trigger with that name is left untouched even
        /// if its body differs.
        /// </summary>
        internal string CHECK_TRIGGER_APP_TABLE_EXISTS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS " +
               "BEGIN IF (NOT EXISTS(SELECT RDB$TRIGGERS.RDB$TRIGGER_NAME " +
               " FROM RDB$TRIGGERS " +
               " WHERE RDB$TRIGGERS.RDB$TRIGGER_NAME = 'BI_APP_LOG_TABLE_APP_ID')) then " +
               " EXECUTE STATEMENT '" + clsObject.ADD_TRIGGER_APP_CUID() + ";'; " +
               "END;";

            return strQuery;
        }

        /// <summary>
        /// Adds the EX_APP_TABLE_EX_APP_ID_GEN generator only when RDB$GENERATORS has no entry with
        /// that name.
        /// </summary>
        internal string CHECK_GEN_EX_APP_TABLE_EXISTS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS " +
                "BEGIN IF (NOT EXISTS(SELECT RDB$GENERATOR_ID, RDB$GENERATOR_NAME " +
                " FROM RDB$GENERATORS " +
                " WHERE RDB$GENERATORS.RDB$GENERATOR_NAME = 'EX_APP_TABLE_EX_APP_ID_GEN')) then " +
                " EXECUTE STATEMENT '" + clsObject.ADD_GENERATOR_EX_APP() + ";'; " +
                "END;";

            return strQuery;
        }

        /// <summary>
        /// Adds the ADD_TRIGGER_EX_APP_ID text only when no trigger named BI_EX_APP_TABLE_EX_APP_ID
        /// exists.
        /// </summary>
        internal string CHECK_TRIGGER_EX_APP_TABLE_EXISTS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS " +
               "BEGIN IF (NOT EXISTS(SELECT RDB$TRIGGERS.RDB$TRIGGER_NAME " +
               " FROM RDB$TRIGGERS " +
               " WHERE RDB$TRIGGERS.RDB$TRIGGER_NAME = 'BI_EX_APP_TABLE_EX_APP_ID')) then " +
               " EXECUTE STATEMENT '" + clsObject.ADD_TRIGGER_EX_APP_ID() + ";'; " +
               "END;";

            return strQuery;
        }

        /// <summary>
        /// Adds the constraint only when rdb$relation_constraints has no constraint named
        /// FK_APP_LOG_TABLE.
        /// </summary>
        internal string CHECK_FK_APP_TABLE_EXISTS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            // Unlike the neighbouring wrappers, no ';' is appended to the inserted text, so the
            // statement is used as ADD_CONSTRAINT_FK returns it.
            string strQuery = "EXECUTE BLOCK AS " +
               "BEGIN IF (NOT EXISTS(SELECT 1 FROM rdb$relation_constraints" +
               " WHERE rdb$relation_constraints.RDB$CONSTRAINT_NAME = 'FK_APP_LOG_TABLE')) then " +
               " EXECUTE STATEMENT '" + clsObject.ADD_CONSTRAINT_FK() + "'; " +
               "END;";

            return strQuery;
        }

        #endregion

        #region Create index

        /// <summary>
        /// Looks the index up by the name CUID in RDB$INDEX_SEGMENTS, which has one row per indexed
        /// column. Any existing index with that name, whatever its columns, skips the creation.
        /// </summary>
        internal string CHECK_INDEX_ADD_INDEX_CUID_EXISTS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS" +
                " BEGIN IF (NOT EXISTS(SELECT 1 FROM RDB$INDEX_SEGMENTS WHERE RDB$INDEX_SEGMENTS.RDB$INDEX_NAME = 'CUID')) " +
                " THEN EXECUTE STATEMENT '" + clsObject.ADD_INDEX_CUID() + "'; " +
                "END;";
            return strQuery;
        }

        /// <summary>
        /// Adds SETTINGS_TABLE.ENABLE_APP_TRACKING with default 1 only when RDB$RELATION_FIELDS
        /// does not list the column. The quotes around the default are doubled because the ALTER
        /// sits inside an EXECUTE STATEMENT literal.
        /// </summary>
        internal string CHECK_COL_ENABLE_APP_TRACKING_EXISTS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();

            string strQuery = "EXECUTE BLOCK AS" +
                " BEGIN IF (NOT EXISTS(select 1 from RDB$RELATION_FIELDS rf WHERE rf.RDB$RELATION_NAME = 'SETTINGS_TABLE' and rf.RDB$FIELD_NAME = 'ENABLE_APP_TRACKING')) " +
                " THEN " +
                " EXECUTE STATEMENT 'ALTER TABLE SETTINGS_TABLE ADD ENABLE_APP_TRACKING SMALLINT DEFAULT ''1'';'; " +
                "END;";
            return strQuery;
        }

        /// <summary>
        /// Adds SETTINGS_TABLE.ENABLE_APP_EXCLUDE_LIST with default 0 only when the column is not
        /// already listed.
        /// </summary>
        internal string CHECK_COL_ENABLE_APP_EXCLUDE_LISTS_EXISTS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();

            string strQuery = "EXECUTE BLOCK AS" +
                " BEGIN IF (NOT EXISTS(select 1 from RDB$RELATION_FIELDS rf WHERE rf.RDB$RELATION_NAME = 'SETTINGS_TABLE' and rf.RDB$FIELD_NAME = 'ENABLE_APP_EXCLUDE_LIST')) " +
                " THEN EXECUTE STATEMENT 'ALTER TABLE SETTINGS_TABLE ADD ENABLE_APP_EXCLUDE_LIST SMALLINT DEFAULT ''0'';'; " +
                "END;";
            return strQuery;
        }

        /// <summary>
        /// Adds SETTINGS_TABLE.ENABLE_UPLOAD_APPLICATIONS with default 0 when it is missing. This
        /// column is the one UPDATE_COLUMN_ENABLE_UPLOAD_APPLICATIONS and
        /// SETTINGS_SET_ENABLE_APP_UPLOAD write to.
        /// </summary>
        internal string CHECK_COL_ENABLE_UPLOAD_APPLICATIONS_EXISTS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();

            string strQuery = "EXECUTE BLOCK AS" +
                " BEGIN IF (NOT EXISTS(select 1 from RDB$RELATION_FIELDS rf WHERE rf.RDB$RELATION_NAME = 'SETTINGS_TABLE' and rf.RDB$FIELD_NAME = 'ENABLE_UPLOAD_APPLICATIONS')) " +
                " THEN " +
                " EXECUTE STATEMENT ' ALTER TABLE SETTINGS_TABLE ADD ENABLE_UPLOAD_APPLICATIONS SMALLINT DEFAULT ''0'';'; " +
                "END;";
            return strQuery;
        }

        /// <summary>
        /// Adds the column to GROUP_SETTINGS_TABLE, not SETTINGS_TABLE, with default 1, and only
        /// when it is missing there.
        /// </summary>
        internal string CHECK_COL_COLUMN_OFFLINE_APPLICATION_TRACKING()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();

            string strQuery = "EXECUTE BLOCK AS" +
                " BEGIN IF (NOT EXISTS(select 1 from RDB$RELATION_FIELDS rf WHERE rf.RDB$RELATION_NAME = 'GROUP_SETTINGS_TABLE' and rf.RDB$FIELD_NAME = 'OFFLINE_APPLICATION_TRACKING')) " +
                " THEN" +
                " EXECUTE STATEMENT 'ALTER TABLE GROUP_SETTINGS_TABLE ADD OFFLINE_APPLICATION_TRACKING SMALLINT DEFAULT ''1'';'; " +
                "END;";
            return strQuery;
        }

        /// <summary>
        /// Same name-only index check as CHECK_INDEX_ADD_INDEX_CUID_EXISTS, here for an index named
        /// ID.
        /// </summary>
        internal string CHECK_ADD_INDEX_ID()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS" +
               " BEGIN IF (NOT EXISTS(SELECT 1 FROM RDB$INDEX_SEGMENTS WHERE RDB$INDEX_SEGMENTS.RDB$INDEX_NAME = 'ID')) " +
               " THEN EXECUTE STATEMENT '" + clsObject.ADD_INDEX_ID() + "'; " +
               "END;";

            return strQuery;
        }

        #endregion

        #region Create SP

        /// <summary>
        /// Returns the clsUpgrade_5_0_6_0 procedure text unchanged, with no existence check added
        /// here. Any guard against an existing procedure must already be in that text.
        /// </summary>
        internal string CHECK_CREATE_SP_APP_LOG_PUT()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_APP_LOG_PUT();
            return strQuery;
        }

        /// <summary>
        /// Passes the clsUpgrade_5_0_6_0 text through unchanged, with no guard added here.
        /// </summary>
        internal string CHECK_CREATE_SP_APP_LOG_GET()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_APP_LOG_GET();
            return strQuery;
        }

        /// <summary>
        /// Creates SETTINGS_SET_ENABLE_APP_TRACK only when RDB$PROCEDURES has no procedure with
        /// that name. An existing one is left as it is.
        /// </summary>
        internal string CHECK_CREATE_SP_SETTINGS_SET_ENABLE_APP_TRACK()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS " +
               "BEGIN IF (NOT EXISTS(SELECT 1 FROM RDB$PROCEDURES where rdb$Procedure_name = 'SETTINGS_SET_ENABLE_APP_TRACK')) " +
               " THEN EXECUTE STATEMENT '" + clsObject.CREATE_SP_SETTINGS_SET_ENABLE_APP_TRACK() + "'; " +
               "END;";

            return strQuery;
        }

        /// <summary>
        /// Same procedure-name guard, for SETTINGS_SET_ENABLE_APP_EXCLUDE.
        /// </summary>
        internal string CHECK_CREATE_SP_SETTINGS_SET_ENABLE_APP_EXCLUDE()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS " +
               "BEGIN IF (NOT EXISTS(SELECT 1 FROM RDB$PROCEDURES where rdb$Procedure_name ='SETTINGS_SET_ENABLE_APP_EXCLUDE')) " +
               " THEN EXECUTE STATEMENT '" + clsObject.CREATE_SP_SETTINGS_SET_ENABLE_APP_EXCLUDE() + "'; " +
               "END;";

            return strQuery;
        }

        /// <summary>
        /// Creates SETTINGS_SET_ENABLE_APP_UPLOAD only if it is absent.
        /// ALTER_SP_SETTINGS_SET_ENABLE_APP_UPLOAD in this class is what replaces an existing body.
        /// </summary>
        internal string CHECK_CREATE_SP_SETTINGS_SET_ENABLE_APP_UPLOAD()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS " +
               "BEGIN IF (NOT EXISTS(SELECT 1 FROM RDB$PROCEDURES where rdb$Procedure_name = 'SETTINGS_SET_ENABLE_APP_UPLOAD')) " +
               " THEN EXECUTE STATEMENT '" + clsObject.CREATE_SP_SETTINGS_SET_ENABLE_APP_UPLOAD() + "'; " +
               "END;";
            return strQuery;
        }

        /// <summary>
        /// Passes the report-options procedure text from clsUpgrade_5_0_6_0 through unchanged.
        /// </summary>
        internal string CHECK_ALTER_SP_SETTINGS_GET_REPORT_OPTIONS()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_SETTINGS_GET_REPORT_OPTIONS();

            return strQuery;
        }

        /// <summary>
        /// The procedure counts APP_LOG_TABLE rows that match all seven parameters exactly. It
        /// emits one row with IDEXISTS 0 when none match and 1 when one or more do, so a row with
        /// any differing field counts as new.
        /// </summary>
        internal string CHECK_CREATE_SP_GET_APP_COUNT()
        {
            // This body is pasted inside an EXECUTE STATEMENT literal below, so the variable
            // default is written as ''0''. Any new quote added to this text must also be doubled.
            string strContentQuery = " CREATE OR ALTER PROCEDURE GET_APPCOUNT( COMPUSERID BIGINT, STRAPPNAME VARCHAR(3000), STRSTARTTIME VARCHAR(20), STRENDTIME VARCHAR(20), INTACTIVETIME INTEGER, INTTOTALTIME INTEGER, BLOCKEDSTATUS SMALLINT) " + System.Environment.NewLine +
                               " RETURNS( IDEXISTS SMALLINT) " + System.Environment.NewLine +
                               " AS " + System.Environment.NewLine +
                               " DECLARE VARIABLE COUNTAPP INTEGER DEFAULT ''0''; " + System.Environment.NewLine +
                               " BEGIN " + System.Environment.NewLine +
                               "   SELECT COUNT(*) FROM APP_LOG_TABLE ALT WHERE ALT.COMP_USER_ID = :COMPUSERID AND ALT.APP_NAME = :STRAPPNAME AND  " + System.Environment.NewLine +
                               "   ALT.START_TIME = :STRSTARTTIME AND ALT.END_TIME = :STRENDTIME AND  " + System.Environment.NewLine +
                               "   ALT.ACTIVE_PERIOD = :INTACTIVETIME AND ALT.BLOCKED_STATUS = :BLOCKEDSTATUS AND  ALT.TOTAL_TIME = :INTTOTALTIME  INTO :COUNTAPP; " + System.Environment.NewLine +
                               "    " + System.Environment.NewLine +
                               "    " + System.Environment.NewLine +
                               "   IF(COUNTAPP = 0 )THEN " + System.Environment.NewLine +
                               "   \tBEGIN " + System.Environment.NewLine +
                               "     IDEXISTS = 0; " + System.Environment.NewLine +
                               "     END " + System.Environment.NewLine +
                               "   ELSE " + System.Environment.NewLine +
                               "   \tBEGIN " + System.Environment.NewLine +
                               "     IDEXISTS = 1;     " + System.Environment.NewLine +
                               "     END " + System.Environment.NewLine +
                               "    " + System.Environment.NewLine +
                               "   SUSPEND; " + System.Environment.NewLine +
                               " END; ";
             

            clsUpgrade_5_0_6_0 Upgrade_5_0_6_0_object = new clsUpgrade_5_0_6_0();            
            // The guard runs the CREATE OR ALTER only when GET_APPCOUNT is absent, so a procedure
            // that already exists keeps its old body.
            string strQuery = "EXECUTE BLOCK AS " +
               "BEGIN IF (NOT EXISTS(SELECT 1 FROM RDB$PROCEDURES where rdb$Procedure_name = 'GET_APPCOUNT')) " +
               " THEN EXECUTE STATEMENT '" + strContentQuery + "'; " +
               "END;";
            return strQuery;
        }

        /// <summary>
        /// Creates PUT_EX_APP only when RDB$PROCEDURES has no procedure with that name.
        /// </summary>
        internal string CHECK_CREATE_SP_PUT_EX_APP()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS " +
               "BEGIN IF (NOT EXISTS(SELECT 1 FROM RDB$PROCEDURES where rdb$Procedure_name ='PUT_EX_APP')) " +
               " THEN EXECUTE STATEMENT '" + clsObject.CREATE_SP_PUT_EX_APP() + "'; " +
               "END;";
            return strQuery;
        }

        /// <summary>
        /// Returns the clsUpgrade_5_0_6_0 text as it is, with no guard added.
        /// </summary>
        internal string CHECK_CREATE_SP_GET_COUNT_EX_APP()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_GET_COUNT_EX_APP();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_REMOVE_ text from clsUpgrade_5_0_6_0 unchanged.
        /// </summary>
        internal string CHECK_CREATE_SP_REMOVE_() 
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_REMOVE_();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_SET_DB_SCH text unchanged.
        /// </summary>
        internal string CHECK_ALTER_SP_SET_DB_SCH()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_SET_DB_SCH();
            return strQuery;
        }

        /// <summary>
        /// Returns the ALTER_GROUP_SET_CLIENT_SETTINGS_BR text unchanged.
        /// </summary>
        internal string CHECK_ALTER_GROUP_SET_CLIENT_SETTINGS_BR()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.ALTER_GROUP_SET_CLIENT_SETTINGS_BR();
            return strQuery;
        }

        /// <summary>
        /// Returns the RECREATE_SP_GROUP_GET_CLIENT_SETTINGS_BR text unchanged.
        /// </summary>
        internal string CHECK_ALTER_SP_GROUP_GET_CLIENT_SETTINGS_BR()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.RECREATE_SP_GROUP_GET_CLIENT_SETTINGS_BR();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_AUTO_DEL_ text unchanged.
        /// </summary>
        internal string CHECK_CREATE_SP_AUTO_DEL_()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_AUTO_DEL_();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_SETTINGS_GET_APP_BR text unchanged.
        /// </summary>
        internal string CHECK_CREATE_SP_SETTINGS_GET_APP_BR()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_SETTINGS_GET_APP_BR();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_REMOVE_APP_EXLUDE_LIST text unchanged.
        /// </summary>
        internal string CHECK_CREATE_SP_REMOVE_APP_EXLUDE_LIST()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_REMOVE_APP_EXLUDE_LIST();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_APP_LOG_REMOVE_BR text unchanged.
        /// </summary>
        internal string CHECK_CREATE_SP_APP_LOG_REMOVE_BR()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_APP_LOG_REMOVE_BR();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_GET_CUID_BY_USERID text unchanged.
        /// </summary>
        internal string CHECK_ALTER_CREATE_SP_GET_CUID_BY_USERID()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_GET_CUID_BY_USERID();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_APP_TRACK_GET_PCMODE_BR text unchanged.
        /// </summary>
        internal string CHECK_CREATE_SP_APP_TRACK_GET_PCMODE_BR()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_APP_TRACK_GET_PCMODE_BR();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_GET_CUID_USERMODE_APP_BR text unchanged.
        /// </summary>
        internal string CHECK_CREATE_SP_GET_CUID_USERMODE_APP_BR()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_GET_CUID_USERMODE_APP_BR();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_APP_TRACK_GET_USERMODE_BR text unchanged.
        /// </summary>
        internal string CHECK_CREATE_SP_APP_TRACK_GET_USERMODE_BR()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_APP_TRACK_GET_USERMODE_BR();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_APP_SUMMARY_GET_PC_BR text unchanged.
        /// </summary>
        internal string CHECK_CREATE_SP_APP_SUMMARY_GET_PC_BR()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_APP_SUMMARY_GET_PC_BR();
            return strQuery;
        }

        /// <summary>
        /// Returns the CREATE_SP_APP_SUMMARY_GET_USER_BR text unchanged.
        /// </summary>
        internal string CHECK_CREATE_SP_APP_SUMMARY_GET_USER_BR()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_APP_SUMMARY_GET_USER_BR();
            return strQuery;
        }

        /// <summary>
        /// Returns the same CREATE_SP_REMOVE_APP_EXLUDE_LIST text as
        /// CHECK_CREATE_SP_REMOVE_APP_EXLUDE_LIST.
        /// </summary>
        internal string CHECK_CREATE_SP_REMOVE_APP_EXLUDE_LIST_BR()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.CREATE_SP_REMOVE_APP_EXLUDE_LIST();
            return strQuery;
        }

        #endregion

        #region Update Group settings and Settings table

        /// <summary>
        /// Runs the UPDATEGROUPCOLUMN statement only when RDB$RELATION_FIELDS lists
        /// OFFLINE_APPLICATION_TRACKING under SETTINGS_TABLE. When the column is not present there,
        /// the block does nothing.
        /// </summary>
        internal string CHECK_UPDATEGROUPCOLUMN()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = "EXECUTE BLOCK AS" +
                " BEGIN IF (EXISTS(select 1 from RDB$RELATION_FIELDS rf WHERE rf.RDB$RELATION_NAME = 'SETTINGS_TABLE' and rf.RDB$FIELD_NAME = 'OFFLINE_APPLICATION_TRACKING')) " +
                " THEN EXECUTE STATEMENT '" + clsObject.UPDATEGROUPCOLUMN() + ";'; " +
                "END;";

            return strQuery;
        }

        /// <summary>
        /// Runs UPDATE_COLUMNVALUES only once SETTINGS_TABLE.ENABLE_APP_TRACKING exists. This means
        /// CHECK_COL_ENABLE_APP_TRACKING_EXISTS must run before it for the update to take effect.
        /// </summary>
        internal string CHECK_UPDATE_COLUMNVALUES()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();

            string strQuery = "EXECUTE BLOCK AS" +
                " BEGIN IF (EXISTS(select 1 from RDB$RELATION_FIELDS rf WHERE  rf.RDB$RELATION_NAME = 'SETTINGS_TABLE' and rf.RDB$FIELD_NAME = 'ENABLE_APP_TRACKING')) " +
               " THEN EXECUTE STATEMENT '" + clsObject.UPDATE_COLUMNVALUES() + ";'; " +
                "END;";
            return strQuery;
        }

        #endregion

        /// <summary>
        /// Returns the ADD_PK_ statement with no existence check. GETPK_EXISTS gives the table's
        /// primary key count, which a caller can test first.
        /// </summary>
        internal string ADD_PK_EX_APP_TABLE()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.ADD_PK_();
            return strQuery;
        }

        /// <summary>
        /// Returns the ADD_PK statement unguarded, like ADD_PK_EX_APP_TABLE.
        /// </summary>
        internal string ADD_PK_APP_LOG_TABLE()
        {
            clsUpgrade_5_0_6_0 clsObject = new clsUpgrade_5_0_6_0();
            string strQuery = clsObject.ADD_PK();
            return strQuery;
        }


        #region Check Primary key table exists and sp exists

        /// <summary>
        /// Returns, as text, how many procedures in RDB$PROCEDURES have exactly this name. The
        /// result is normally "0" or "1".
        /// </summary>
        public String GETSP_EXISTS(string strProcedureName)
        {
            string strValue = "";
            string strQuery = "";
            cwDB objDB;
            try
            {

                objDB = new cwDB();
                // A null name becomes an empty string, and single quotes are doubled so the value
                // stays inside the literal. The comparison is exact, and unquoted Firebird
                // identifiers are stored in upper case, so the name should be passed in upper
                // case.
                strQuery = "SELECT COUNT(RDB$PROCEDURES.RDB$PROCEDURE_NAME) FROM RDB$PROCEDURES where RDB$PROCEDURES.RDB$PROCEDURE_NAME =  '" + (strProcedureName ?? string.Empty).Replace("'", "''") + "'";
                // Any failure while connecting or querying lands in the catch block below.
                strValue = Convert.ToString(objDB.ExecuteScalarQuery(strQuery));


            }
            catch (Exception objExceptions)
            {

                // The error is written to the log with its HRESULT, message and stack trace, and
                // is not rethrown. The method then returns the empty string it started with, so
                // callers must treat "" as "unknown" rather than as a count.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(objExceptions) + ": "
                    + objExceptions.Message + Environment.NewLine + objExceptions.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objDB = null;
            }
            // Returns "" if the query threw, otherwise the converted scalar.
            return strValue;
        }

        /// <summary>
        /// Returns, as text, the number of PRIMARY KEY constraints on the relation named p. That is
        /// "0" when it has none, and "" when the query fails and the error is logged.
        /// </summary>
        public String GETPK_EXISTS(string p)
        {
            string strValue = "";
            string strQuery = "";
            cwDB objDB;
            try
            {

                objDB = new cwDB();
                // The table name gets the same treatment as in GETSP_EXISTS: null becomes empty,
                // quotes are doubled and the match is exact, so a table created without quoting
                // needs its upper-case name.
                strQuery = " SELECT COUNT(*) FROM rdb$relation_constraints WHERE rdb$relation_constraints.RDB$CONSTRAINT_TYPE ='PRIMARY KEY' AND rdb$relation_constraints.RDB$RELATION_NAME = '" + (p ?? string.Empty).Replace("'", "''") + "'";
                strValue = Convert.ToString(objDB.ExecuteScalarQuery(strQuery));


            }
            catch (Exception objExceptions)
            {

                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(objExceptions) + ": "
                    + objExceptions.Message + Environment.NewLine + objExceptions.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                objDB = null;
            }
            // An empty string here means the lookup failed, not that the table lacks a primary
            // key.
            return strValue;
        }

        #endregion
    }
}
