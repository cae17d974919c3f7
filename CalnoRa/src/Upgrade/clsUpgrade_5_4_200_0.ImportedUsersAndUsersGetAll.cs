/*
 * Builds the text of Firebird stored-procedure DDL and returns it as strings, without opening a
 * connection or running anything. Two procedures report users that have no row in
 * COMPUTER_USER_TABLE, which links users to computers. The third is assembled from a fixed header
 * plus four strings returned by sibling methods. Whoever calls these methods must send the text to
 * the database.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.ServiceProcess;
using CalnoRa.Upgrade;

namespace CalnoRa.Upgrade
{
    internal partial class clsUpgrade_5_4_200_0
    {
        /// <summary>
        /// Every method in this class returns a complete statement and has no side effects. Calling
        /// one repeatedly yields identical text, since nothing in the SQL depends on runtime
        /// values.
        /// </summary>
        public string SP_USERS_IMPORTED_AP()
        {
            // The empty initial value is overwritten immediately by the concatenation below.
            string sql = "";


            // The procedure first counts the group's users who have no computer link. A LEFT OUTER
            // JOIN with a CUT.USER_ID IS NULL filter keeps only users with no matching row. If
            // that count is above zero, it returns those users. Otherwise it returns the group's
            // users that sit on a computer whose COMPUTER_FEATURES row has EAP=1. For example, if
            // group 5 has three unlinked users, TEMP_USER_COUNT is 3 and exactly those three come
            // back. If it has none, DISTINCT lists a user on two qualifying computers only once.
            sql = " CREATE OR ALTER PROCEDURE USERS_GET_IMPORTED_AP( " + Environment.NewLine +
                    "   GROUP_ID INTEGER) " + Environment.NewLine +
                    " RETURNS( " + Environment.NewLine +
                    "   USER_ID INTEGER, " + Environment.NewLine +
                    "   USER_NAME VARCHAR(63), " + Environment.NewLine +
                    "   USER_KEY VARCHAR(50), " + Environment.NewLine +
                    "   GROUPNAME VARCHAR(100), " + Environment.NewLine +
                    "   LOGIN_COUNT INTEGER, " + Environment.NewLine +
                    "   LOGIN_DESCRIPTION VARCHAR(100)) " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " DECLARE VARIABLE TEMP_USER_COUNT INTEGER; " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT " + Environment.NewLine +
                    " LEFT OUTER JOIN " + Environment.NewLine +
                    " COMPUTER_USER_TABLE CUT " + Environment.NewLine +
                    " ON (UT.USER_ID = CUT.USER_ID) " + Environment.NewLine +
                    " WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT; " + Environment.NewLine +
                    " IF (TEMP_USER_COUNT>0) THEN " + Environment.NewLine +
                    "   BEGIN " + Environment.NewLine +
                    "      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME,UT.USER_KEY, " + Environment.NewLine +
                    " \t\t(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1), " + Environment.NewLine +
                    " \t\tUT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine +
                    " \t\tFROM   USER_TABLE UT LEFT OUTER JOIN  COMPUTER_USER_TABLE CUT  " + Environment.NewLine +
                    " \t\t\tON (UT.USER_ID = CUT.USER_ID) " + Environment.NewLine +
                    "      WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID  " + Environment.NewLine +
                    " \t INTO USER_ID,USER_NAME,USER_KEY,GROUPNAME,LOGIN_COUNT,LOGIN_DESCRIPTION " + Environment.NewLine +
                    "      DO " + Environment.NewLine +
                    " \t\t BEGIN " + Environment.NewLine +
                    " \t\t\tSUSPEND; " + Environment.NewLine +
                    " \t\t END " + Environment.NewLine +
                    "   END " + Environment.NewLine +
                    " ELSE " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \t\tFOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY, " + Environment.NewLine +
                    " \t\t  (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) , " + Environment.NewLine +
                    " \t\t  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION " + Environment.NewLine +
                    " \t\t  FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
                    " \t\t  WHERE UT.GROUP_ID = :GROUP_ID  AND UT.USER_ID=CUT.USER_ID AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND  EAP=1 " + Environment.NewLine +
                    " \t\t  INTO USER_ID,USER_NAME,USER_KEY,GROUPNAME,LOGIN_COUNT,LOGIN_DESCRIPTION " + Environment.NewLine +
                    " \t\t  DO " + Environment.NewLine +
                    " \t\t   BEGIN " + Environment.NewLine +
                    " \t\t\tSUSPEND; " + Environment.NewLine +
                    " \t\t   END " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " END\t\t ";

            // GROUPNAME comes from a subquery filtered on GROUP_TYPE=1. If the group has a
            // different type, the column comes back null while the user rows are still returned.
            return sql;
        }

        /// <summary>
        /// The RETURNS list declares USER_NAME as VARCHAR(50). The other procedures in this class
        /// declare it as VARCHAR(63), so longer names would not fit this output column.
        /// </summary>
        public string SP_CREATE_USER_FEATURES_GET_IMPORTED()
        {
            // As in the other methods, the empty initial value is replaced before it is ever read.
            string sql = "";

            // Lists every USER_FEATURES row whose user has no entry in COMPUTER_USER_TABLE. The
            // EBC, EBR, EAP and EPM flags are renamed to the BC, BR, AP and PM outputs. Unlike
            // USERS_GET_IMPORTED_AP, this procedure takes no group and has no fallback branch, so
            // it can return no rows at all.
            sql = " CREATE OR ALTER PROCEDURE USER_FEATURES_GET_IMPORTED " + Environment.NewLine +
                    " RETURNS( " + Environment.NewLine +
                    "   USER_NAME VARCHAR(50), " + Environment.NewLine +
                    "   USER_ID INTEGER, " + Environment.NewLine +
                    "   BC SMALLINT, " + Environment.NewLine +
                    "   BR SMALLINT, " + Environment.NewLine +
                    "   AP SMALLINT, " + Environment.NewLine +
                    "   PM SMALLINT) " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    "  FOR  SELECT UT.USER_NAME,UT.USER_ID,UF.EBC,UF.EBR,UF.EAP,UF.EPM " + Environment.NewLine +
                    " \tFROM USER_FEATURES UF,USER_TABLE UT " + Environment.NewLine +
                    " \tWHERE UF.USER_ID=UT.USER_ID AND  " + Environment.NewLine +
                    " \t\tUT.USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE) " + Environment.NewLine +
                    "    INTO :USER_NAME,:USER_ID,:BC,:BR,:AP,:PM " + Environment.NewLine +
                    "    DO " + Environment.NewLine +
                    " \tBEGIN " + Environment.NewLine +
                    " \t\tSUSPEND; " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    " END ";

            // Each SUSPEND inside the FOR loop emits one output row. Callers read the procedure
            // with SELECT ... FROM USER_FEATURES_GET_IMPORTED rather than EXECUTE PROCEDURE.
            return sql;
        }

        /// <summary>
        /// This uses ALTER PROCEDURE, not CREATE OR ALTER, so Firebird rejects the statement unless
        /// USERS_GET_ALL already exists. The input and output lists written here replace the
        /// procedure's existing signature.
        /// </summary>
        public string ALTER_SP_USERS_GET_ALL()
        {
            // This text supplies the parameter lists, the local variables and the opening of the
            // BEGIN block. The strings from SP_USER_GET_ALL_AP, SP_USER_GET_ALL_BC,
            // SP_USERS_GET_ALL_BR and SP_USERS_GET_ALL_PM are appended in that order. Together
            // they must complete the body, including the END that closes this BEGIN, or the
            // statement will not parse.
            string sql = " ALTER PROCEDURE USERS_GET_ALL( " + Environment.NewLine +
                    "   GROUP_ID INTEGER, " + Environment.NewLine +
                    "   SORTED SMALLINT, " + Environment.NewLine +
                    "   SOLUTION SMALLINT) " + Environment.NewLine +
                    " RETURNS( " + Environment.NewLine +
                    "   USER_ID INTEGER, " + Environment.NewLine +
                    "   USER_NAME VARCHAR(63), " + Environment.NewLine +
                    "   USER_KEY VARCHAR(50), " + Environment.NewLine +
                    "   COMPUTER_NAMES VARCHAR(20000), " + Environment.NewLine +
                    "   GROUPNAME VARCHAR(100), " + Environment.NewLine +
                    "   IPADDRESSES VARCHAR(20000), " + Environment.NewLine +
                    "   LOGIN_COUNT INTEGER, " + Environment.NewLine +
                    "   LOGIN_DESCRIPTION VARCHAR(100)) " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " DECLARE VARIABLE COMPUTER_NAME VARCHAR(63); " + Environment.NewLine +
                    " DECLARE VARIABLE IP_ADDRESS VARCHAR(20); " + Environment.NewLine +
                    " DECLARE VARIABLE LICENCE_MODE INTEGER; " + Environment.NewLine +
                    " DECLARE VARIABLE USER_COUNT INTEGER; " + Environment.NewLine +
                    " DECLARE VARIABLE STR VARCHAR(32000); " + Environment.NewLine +
                    " DECLARE VARIABLE TEMP_USER_COUNT INTEGER; " + Environment.NewLine +
                    " DECLARE VARIABLE STR_SORTED VARCHAR(2000);  " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    "  /* GETS USERS OF A GROUP */ " + Environment.NewLine +
                    "  IF (SORTED=1) THEN /* SORTED ALPHABETICALLY */ " + Environment.NewLine +
                    "  \tBEGIN " + Environment.NewLine +
                    "  \t\tSTR_SORTED = ' ORDER BY UPPER(USER_NAME)'; " + Environment.NewLine +
                    " \tEND " + Environment.NewLine +
                    "  ELSE  " + Environment.NewLine +
                    "  \tBEGIN " + Environment.NewLine +
                    " \t\tSTR_SORTED = ''; " + Environment.NewLine +
                    " \tEND\t " + Environment.NewLine +
                    " \t " + Environment.NewLine +
                    SP_USER_GET_ALL_AP() + " \t " + Environment.NewLine +
                    SP_USER_GET_ALL_BC() + " \t " + Environment.NewLine +
                    SP_USERS_GET_ALL_BR() + " \t " + Environment.NewLine +
                    SP_USERS_GET_ALL_PM();

            // STR_SORTED is ' ORDER BY UPPER(USER_NAME)' only when SORTED is exactly 1. For any
            // other value, null included, the IF condition is not true and STR_SORTED is set to
            // ''. The header itself never reads STR_SORTED, nor the SOLUTION parameter or the
            // other declared variables.
            return sql;
        }
    }
}
