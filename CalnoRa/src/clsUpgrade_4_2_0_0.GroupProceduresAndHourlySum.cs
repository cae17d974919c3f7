/*
 * Holds, as methods of a partial class, the text of ALTER PROCEDURE statements in
 * Firebird/InterBase PSQL syntax that redefine stored procedures for groups, computers, users and
 * hourly browsing totals. Each method takes no arguments and concatenates fixed lines joined by
 * Environment.NewLine, so every result is a constant string; values are bound inside the database
 * only when a procedure later runs. Some bodies call others: GROUP_GET_NEWNAME and GROUP_SET_NAME
 * run GROUP_GET_EXISTS, GROUP_PUT_NEW runs GROUP_GET_NEWNAME, and HOURLY_BROWSING_GET_SUM_BR
 * selects from GET_BROWSING_HOUR_USER and GET_BROWSING_USER. ALTER PROCEDURE only changes a
 * procedure that already exists, so every target and every callee must already be defined in the
 * database.
 */
namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns the redefinition of GROUP_GET_COMPUTERNAMES, a selectable procedure that yields
        /// connected computers (CONNECTION_STATUS = 1), with a user name per row when a group is
        /// given.
        /// </summary>
        public string GROUP_GET_COMPUTERNAMES()
        {
            return " ALTER PROCEDURE GROUP_GET_COMPUTERNAMES(  " + System.Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   USER_NAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /* GETS THE ALL CONNECTED COMPUTER NAMES IF GROUP ID IS ZERO.  " + System.Environment.NewLine +
                   "   OR GETS THE CONNECTED COMPUTERS IN THE SPECIFIED GROUP  " + System.Environment.NewLine +
                   "  */  " + System.Environment.NewLine +
                   "  IF (GROUP_ID=0) THEN  " + System.Environment.NewLine +
                   "  BEGIN  " + System.Environment.NewLine +
                   "   FOR SELECT COMPUTER_NAME  " + System.Environment.NewLine +
                   "       FROM COMPUTER_TABLE WHERE CONNECTION_STATUS=1  " + System.Environment.NewLine +
                   "       INTO :COMPUTER_NAME  " + System.Environment.NewLine +
                   "       DO  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   "  END  " + System.Environment.NewLine +
                   "  ELSE  " + System.Environment.NewLine +
                   "  BEGIN  " + System.Environment.NewLine +
                   "  /* FOR SELECT C.COMPUTER_NAME,U.USER_NAME  " + System.Environment.NewLine +
                   "        FROM COMPUTER_TABLE C, USER_TABLE U, COMPUTER_USER_TABLE CU  " + System.Environment.NewLine +
                   "        WHERE  " + System.Environment.NewLine +
                   "        C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID  " + System.Environment.NewLine +
                   "        AND CU.LOGIN_STATUS = 1  " + System.Environment.NewLine +
                   "        AND C.GROUP_ID=:GROUP_ID  " + System.Environment.NewLine +
                   "        AND C.CONNECTION_STATUS=1  " + System.Environment.NewLine +
                   "       INTO :COMPUTER_NAME,:USER_NAME  " + System.Environment.NewLine +
                   "       DO  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "       END*/  " + System.Environment.NewLine +
                   "        FOR SELECT C.COMPUTER_NAME,U.USER_NAME  " + System.Environment.NewLine +
                   "        FROM COMPUTER_TABLE C, USER_TABLE U, COMPUTER_USER_TABLE CU  " + System.Environment.NewLine +
                   "        WHERE  " + System.Environment.NewLine +
                   "        C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID  " + System.Environment.NewLine +
                   "        AND C.GROUP_ID=:GROUP_ID  " + System.Environment.NewLine +
                   "        AND C.CONNECTION_STATUS=1  " + System.Environment.NewLine +
                   "       INTO :COMPUTER_NAME,:USER_NAME  " + System.Environment.NewLine +
                   "       DO  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   "  END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_COMPUTERNAMES_OF_USER, which is like
        /// GROUP_GET_COMPUTERNAMES but also returns USER_ID and chooses rows by the user's group
        /// instead of the computer's.
        /// </summary>
        public string GROUP_GET_COMPUTERNAMES_OF_USER()
        {
            // For GROUP_ID 0, every connected computer is returned with USER_ID and USER_NAME
            // null. For any other value a row needs all of these: the link has LOGIN_STATUS 1, the
            // user's GROUP_ID (U.GROUP_ID) matches, the user's LOGIN_COUNT is above 0, and the
            // computer is connected. A user in group 5 who is logged on to a computer filed under
            // group 3 is therefore returned for GROUP_ID 5 and not for 3.
            return " ALTER PROCEDURE GROUP_GET_COMPUTERNAMES_OF_USER(  " + System.Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   USER_ID INTEGER,  " + System.Environment.NewLine +
                   "   USER_NAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /* GETS THE ALL CONNECTED COMPUTER NAMES IF GROUP ID IS ZERO.  " + System.Environment.NewLine +
                   "   OR GETS THE CONNECTED COMPUTERS IN THE SPECIFIED GROUP  " + System.Environment.NewLine +
                   "  */  " + System.Environment.NewLine +
                   "  IF (GROUP_ID=0) THEN  " + System.Environment.NewLine +
                   "  BEGIN  " + System.Environment.NewLine +
                   "   FOR SELECT COMPUTER_NAME  " + System.Environment.NewLine +
                   "       FROM COMPUTER_TABLE WHERE CONNECTION_STATUS=1  " + System.Environment.NewLine +
                   "       INTO :COMPUTER_NAME  " + System.Environment.NewLine +
                   "       DO  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   "  END  " + System.Environment.NewLine +
                   "  ELSE  " + System.Environment.NewLine +
                   "  BEGIN  " + System.Environment.NewLine +
                   "   FOR SELECT U.USER_ID, C.COMPUTER_NAME,U.USER_NAME  " + System.Environment.NewLine +
                   "       FROM COMPUTER_TABLE C, USER_TABLE U, COMPUTER_USER_TABLE CU  " + System.Environment.NewLine +
                   "        WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND CU.LOGIN_STATUS = 1 AND U.GROUP_ID=:GROUP_ID AND U.LOGIN_COUNT > 0 AND C.CONNECTION_STATUS=1  " + System.Environment.NewLine +
                   "       INTO :USER_ID, :COMPUTER_NAME,:USER_NAME  " + System.Environment.NewLine +
                   "       DO  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   "  END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_COMPUTERNAMES_ONLY, which yields just names of
        /// connected computers, filtered on COMPUTER_TABLE.GROUP_ID and with no join to users.
        /// </summary>
        public string GROUP_GET_COMPUTERNAMES_ONLY()
        {
            // GROUP_ID 0 yields every connected computer. Any other value yields connected
            // computers whose own GROUP_ID equals it, with one row per computer because no user
            // table is joined. A null GROUP_ID fails the test against 0, goes to the ELSE branch,
            // and there GROUP_ID = NULL matches nothing, so no rows are returned.
            return " ALTER PROCEDURE GROUP_GET_COMPUTERNAMES_ONLY(  " + System.Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /* GETS THE ALL CONNECTED COMPUTER NAMES IF GROUP ID IS ZERO.  " + System.Environment.NewLine +
                   "   OR GETS THE CONNECTED COMPUTERS IN THE SPECIFIED GROUP  " + System.Environment.NewLine +
                   "  */  " + System.Environment.NewLine +
                   "  IF (GROUP_ID=0) THEN  " + System.Environment.NewLine +
                   "  BEGIN  " + System.Environment.NewLine +
                   "   FOR SELECT COMPUTER_NAME  " + System.Environment.NewLine +
                   "       FROM COMPUTER_TABLE WHERE CONNECTION_STATUS=1  " + System.Environment.NewLine +
                   "       INTO :COMPUTER_NAME  " + System.Environment.NewLine +
                   "       DO  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   "  END  " + System.Environment.NewLine +
                   "  ELSE  " + System.Environment.NewLine +
                   "  BEGIN  " + System.Environment.NewLine +
                   "        FOR SELECT COMPUTER_NAME  " + System.Environment.NewLine +
                   "        FROM COMPUTER_TABLE  " + System.Environment.NewLine +
                   "        WHERE  " + System.Environment.NewLine +
                   "        GROUP_ID=:GROUP_ID  " + System.Environment.NewLine +
                   "        AND CONNECTION_STATUS=1  " + System.Environment.NewLine +
                   "       INTO :COMPUTER_NAME  " + System.Environment.NewLine +
                   "       DO  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   "  END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END; ";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_COMPUTERS_ALL, which takes a text list of group
        /// ids and returns the id, name and connection status of each computer in any of those
        /// groups, sorted by name, connected or not.
        /// </summary>
        public string GROUP_GET_COMPUTERS_ALL()
        {
            // ID_LIST removes spaces and parentheses from GROUP_IDS and puts a comma at each end,
            // so each id can be found as a whole item. Example: '(3, 12)' becomes ',3,12,'. A
            // computer in group 12 matches because ',12,' is found by POSITION, and one in group 1
            // does not, because ',1,' is not in the list. Without the outer commas, 1 would match
            // inside 12. The VARCHAR(8002) size leaves room for the 8000 input characters plus the
            // two commas. A null GROUP_IDS makes ID_LIST null, so no computer matches.
            return " ALTER PROCEDURE GROUP_GET_COMPUTERS_ALL(  " + System.Environment.NewLine +
                   "   GROUP_IDS VARCHAR(8000) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   ID INTEGER,  " + System.Environment.NewLine +
                   "   NAME VARCHAR(63) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   STATUS SMALLINT)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " DECLARE VARIABLE ID_LIST VARCHAR(8002);  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "    ID_LIST = ',' || REPLACE(REPLACE(REPLACE(:GROUP_IDS, ' ', ''), '(', ''), ')', '') || ',';  " + System.Environment.NewLine +
                   " FOR SELECT COMPUTER_ID AS ID, COMPUTER_NAME AS NAME, CONNECTION_STATUS AS STATUS  " + System.Environment.NewLine +
                   "               FROM COMPUTER_TABLE  WHERE POSITION(',' || GROUP_ID || ',' IN :ID_LIST) > 0 ORDER BY COMPUTER_NAME ASC  " + System.Environment.NewLine +
                   "             INTO  " + System.Environment.NewLine +
                   "             :ID,  " + System.Environment.NewLine +
                   "             :NAME,  " + System.Environment.NewLine +
                   "             :STATUS  " + System.Environment.NewLine +
                   "  DO  " + System.Environment.NewLine +
                   "        BEGIN  " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "        END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_COMPUTER_NAMES_BR, whose active queries match
        /// GROUP_GET_COMPUTERNAMES_ONLY but whose output column is named COMPUTERNAME with no
        /// underscore.
        /// </summary>
        public string GROUP_GET_COMPUTER_NAMES_BR()
        {
            // Callers reading the result must use the column name COMPUTERNAME. The ELSE branch
            // only tests GROUP_ID = :GROUP_ID, so computers in subgroups of the given group are
            // not returned by this query, whatever the SQL comment above it says.
            return " ALTER PROCEDURE GROUP_GET_COMPUTER_NAMES_BR(  " + System.Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   COMPUTERNAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /* GETS THE ALL CONNECTED COMPUTER NAMES IF GROUP ID IS ZERO.  " + System.Environment.NewLine +
                   "   OR GETS THE CONNECTED COMPUTERS IN THE SPECIFIED GROUP AND ITS SUBGROUPS  " + System.Environment.NewLine +
                   "  */  " + System.Environment.NewLine +
                   "  IF (GROUP_ID=0) THEN  " + System.Environment.NewLine +
                   "  BEGIN  " + System.Environment.NewLine +
                   "   FOR SELECT COMPUTER_NAME  " + System.Environment.NewLine +
                   "       FROM COMPUTER_TABLE WHERE CONNECTION_STATUS=1  " + System.Environment.NewLine +
                   "       INTO :COMPUTERNAME  " + System.Environment.NewLine +
                   "       DO  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   "  END  " + System.Environment.NewLine +
                   "  ELSE  " + System.Environment.NewLine +
                   "  BEGIN  " + System.Environment.NewLine +
                   "   FOR SELECT COMPUTER_NAME  " + System.Environment.NewLine +
                   "       FROM COMPUTER_TABLE WHERE (GROUP_ID=:GROUP_ID) AND CONNECTION_STATUS=1  " + System.Environment.NewLine +
                   "       /* SELECT COMPUTERNAME  " + System.Environment.NewLine +
                   "       FROM COMPUTER_TABLE WHERE (PARENT=:PARENT OR PARENT IN(SELECT COMPUTERGROUPID FROM COMPUTER_GROUP_TABLE WHERE PARENT = :PARENT)) AND CONNECTION_STATUS=1 */  " + System.Environment.NewLine +
                   "       INTO :COMPUTERNAME  " + System.Environment.NewLine +
                   "       DO  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "        SUSPEND;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   "  END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_EXISTS, which counts groups of one type whose name
        /// matches without regard to case. GROUP_GET_NEWNAME and GROUP_SET_NAME depend on this
        /// count.
        /// </summary>
        public string GROUP_GET_EXISTS()
        {
            // Both names pass through UPPER, so 'newgroup(1)' matches a stored 'NewGroup(1)'.
            // COUNT always gives one row, so GROUPCOUNT is 0, not null, when nothing matches, and
            // callers can compare it with 0 directly. Any name matches nothing when GROUP_TYPE is
            // null, so the count is 0.
            return " ALTER PROCEDURE GROUP_GET_EXISTS(  " + System.Environment.NewLine +
                   "   GROUP_NAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   GROUP_TYPE SMALLINT)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   GROUPCOUNT INTEGER)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /* checks group exist or not */  " + System.Environment.NewLine +
                   " SELECT COUNT(GROUP_ID) FROM GROUP_TABLE WHERE  " + System.Environment.NewLine +
                   " UPPER(GROUP_NAME)= UPPER(:GROUP_NAME)  " + System.Environment.NewLine +
                   " AND GROUP_TYPE=:GROUP_TYPE INTO :GROUPCOUNT;  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " SUSPEND;  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_GROUPID, which looks up a group id by exact name
        /// and type and never returns group 1.
        /// </summary>
        public string GROUP_GET_GROUPID()
        {
            // Unlike GROUP_GET_EXISTS, the name test here is case-sensitive. If no row matches,
            // GROUP_ID stays null and SUSPEND still returns one row holding null. This is a
            // singleton SELECT ... INTO, so two matching rows with the same name and type raise an
            // error at run time and do not return one of them.
            return " ALTER PROCEDURE GROUP_GET_GROUPID(  " + System.Environment.NewLine +
                   "   GROUP_NAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   GROUP_TYPE SMALLINT)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_NAME=:GROUP_NAME AND GROUP_TYPE=:GROUP_TYPE AND GROUP_ID<>1  " + System.Environment.NewLine +
                   " INTO :GROUP_ID;  " + System.Environment.NewLine +
                   " SUSPEND;  " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_ID_MOVE, which lists the id and name of every
        /// group of a type except one given group, sorted by name.
        /// </summary>
        public string GROUP_GET_ID_MOVE()
        {
            // COMPUTERGROUPID defaults to NULL when the caller leaves it out. GROUP_ID <> NULL is
            // unknown for every row, so in that case no groups are returned; a real id is needed
            // to get the list of the other groups.
            return " ALTER PROCEDURE GROUP_GET_ID_MOVE(  " + System.Environment.NewLine +
                   "   GROUP_TYPE SMALLINT,  " + System.Environment.NewLine +
                   "   COMPUTERGROUPID INTEGER DEFAULT NULL)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   ID INTEGER,  " + System.Environment.NewLine +
                   "   NAME VARCHAR(100) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " FOR SELECT GROUP_ID AS ID,  " + System.Environment.NewLine +
                   "        GROUP_NAME AS NAME  " + System.Environment.NewLine +
                   "        FROM GROUP_TABLE  " + System.Environment.NewLine +
                   "        WHERE GROUP_ID <> :COMPUTERGROUPID AND GROUP_TYPE=:GROUP_TYPE ORDER BY GROUP_NAME  " + System.Environment.NewLine +
                   "        INTO :ID,  " + System.Environment.NewLine +
                   "             :NAME  " + System.Environment.NewLine +
                   "             DO  " + System.Environment.NewLine +
                   "             BEGIN  " + System.Environment.NewLine +
                   "             SUSPEND;  " + System.Environment.NewLine +
                   "             END  " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_NEWNAME, which builds the first name of the form
        /// NewGroup(n) that is not yet used by a group of the given type.
        /// </summary>
        public string GROUP_GET_NEWNAME()
        {
            // GROUP_COUNT starts at 1 so the WHILE body runs at least once. Each pass builds a
            // name from I, asks GROUP_GET_EXISTS for its count, then raises I. Example: if
            // NewGroup(1) and NewGroup(2) exist, passes 1 and 2 return counts of 1, pass 3 returns
            // 0 and the loop ends with GROUP_NAME = 'NewGroup(3)'. Because GROUP_GET_EXISTS
            // ignores case, a group named 'NEWGROUP(1)' also uses up n = 1.
            return " ALTER PROCEDURE GROUP_GET_NEWNAME(  " + System.Environment.NewLine +
                   "   GROUP_TYPE SMALLINT)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   GROUP_NAME VARCHAR(100) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " DECLARE VARIABLE I INTEGER;  " + System.Environment.NewLine +
                   " DECLARE VARIABLE GROUP_COUNT INTEGER;  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /* gets a new group name in the sequence */  " + System.Environment.NewLine +
                   "     GROUP_COUNT=1;  " + System.Environment.NewLine +
                   "     I=1;  " + System.Environment.NewLine +
                   "     WHILE(GROUP_COUNT > 0) do  " + System.Environment.NewLine +
                   "     BEGIN  " + System.Environment.NewLine +
                   "          GROUP_NAME='NewGroup(' || I || ')';  " + System.Environment.NewLine +
                   "          EXECUTE PROCEDURE GROUP_GET_EXISTS (:GROUP_NAME,:GROUP_TYPE)  RETURNING_VALUES :GROUP_COUNT;  " + System.Environment.NewLine +
                   "          I=I+1;  " + System.Environment.NewLine +
                   "     END  " + System.Environment.NewLine +
                   "    SUSPEND;  " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_ROOT, which returns the row of a fixed root group
        /// chosen from the group type.
        /// </summary>
        public string GROUP_GET_ROOT()
        {
            // GROUP_TYPE 0 selects group 1 and any other value selects group 2. A null type also
            // gives 2, because IF (NULL = 0) is not true and the ELSE branch runs. The output
            // GROUP_ID is first used as the filter and then overwritten by the FOR SELECT with the
            // same value. If that row is missing from GROUP_TABLE, the loop body never runs and
            // the result set is empty.
            return " ALTER PROCEDURE GROUP_GET_ROOT(  " + System.Environment.NewLine +
                   "   GROUP_TYPE SMALLINT)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + System.Environment.NewLine +
                   "   GROUP_KEY VARCHAR(50) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   GROUP_NAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   PARENT_ID INTEGER)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " IF (GROUP_TYPE = 0) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " GROUP_ID = 1; /* FOR PC MODE*/  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " ELSE  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " GROUP_ID = 2; /* FOR USER MODE*/  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "     FOR SELECT GROUP_ID,GROUP_KEY,GROUP_NAME,PARENT_ID FROM  GROUP_TABLE WHERE GROUP_ID = :GROUP_ID  INTO  " + System.Environment.NewLine +
                   "       :GROUP_ID, :GROUP_KEY, :GROUP_NAME, :PARENT_ID  " + System.Environment.NewLine +
                   "       DO  " + System.Environment.NewLine +
                   "       BEGIN  " + System.Environment.NewLine +
                   "         SUSPEND;  " + System.Environment.NewLine +
                   "       END  " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_USERNAMES, which lists the users of a group who
        /// have logged in at least once, using a filter chosen by the licence mode stored in
        /// REGISTRATION_TABLE.
        /// </summary>
        public string GROUP_GET_USERNAMES()
        {
            // LICENCE_MODE comes from the REGISTRATION_TABLE row with SOLUTION = 1; more than one
            // such row makes the singleton SELECT raise an error. Mode 0 returns every user of the
            // group with LOGIN_COUNT >= 1. Mode 1 also requires a USER_FEATURES row for the user
            // with EBC = 1, so users without that row are left out. Any other mode, or no
            // registration row (which leaves LICENCE_MODE null), matches neither branch and
            // returns no rows.
            return " ALTER PROCEDURE GROUP_GET_USERNAMES(  " + System.Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   USER_ID INTEGER,  " + System.Environment.NewLine +
                   "   USER_NAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " DECLARE VARIABLE LICENCE_MODE INTEGER;  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=1 INTO :LICENCE_MODE;  " + System.Environment.NewLine +
                   " IF(LICENCE_MODE=0) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*COMPUTER MODE*/  " + System.Environment.NewLine +
                   "   FOR  SELECT USER_ID,USER_NAME  " + System.Environment.NewLine +
                   "       FROM USER_TABLE WHERE GROUP_ID=:GROUP_ID AND LOGIN_COUNT>=1  " + System.Environment.NewLine +
                   "       INTO :USER_ID,:USER_NAME  " + System.Environment.NewLine +
                   "   DO  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   " ELSE IF(LICENCE_MODE=1) THEN  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /*TERMINAL SERVER*/  " + System.Environment.NewLine +
                   "   FOR  SELECT UT.USER_ID,UT.USER_NAME  " + System.Environment.NewLine +
                   "       FROM USER_TABLE UT, USER_FEATURES UF  " + System.Environment.NewLine +
                   "       WHERE GROUP_ID=:GROUP_ID AND LOGIN_COUNT>=1  " + System.Environment.NewLine +
                   "       AND  UF.USER_ID=UT.USER_ID  " + System.Environment.NewLine +
                   "       AND  " + System.Environment.NewLine +
                   "       UF.EBC=1  " + System.Environment.NewLine +
                   "       INTO :USER_ID,:USER_NAME  " + System.Environment.NewLine +
                   "   DO  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   " END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_USERNAMES_CW, which always applies the mode-0
        /// filter of GROUP_GET_USERNAMES (group match and LOGIN_COUNT &gt;= 1) and does not read
        /// REGISTRATION_TABLE or USER_FEATURES.
        /// </summary>
        public string GROUP_GET_USERNAMES_CW()
        {
            // Users whose LOGIN_COUNT is 0 or null are left out, because LOGIN_COUNT >= 1 is not
            // true for them.
            return " ALTER PROCEDURE GROUP_GET_USERNAMES_CW(  " + System.Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   USER_ID INTEGER,  " + System.Environment.NewLine +
                   "   USER_NAME VARCHAR(63) CHARACTER SET NONE)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "     FOR  SELECT USER_ID,USER_NAME  " + System.Environment.NewLine +
                   "       FROM USER_TABLE WHERE GROUP_ID=:GROUP_ID AND LOGIN_COUNT>=1  " + System.Environment.NewLine +
                   "       INTO :USER_ID,:USER_NAME  " + System.Environment.NewLine +
                   "   DO  " + System.Environment.NewLine +
                   "      BEGIN  " + System.Environment.NewLine +
                   "      SUSPEND;  " + System.Environment.NewLine +
                   "      END  " + System.Environment.NewLine +
                   "   " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_PUT_NEW, which creates a group with a generated name
        /// under a parent and returns the new name and id.
        /// </summary>
        public string GROUP_PUT_NEW()
        {
            // GROUP_GET_NEWNAME supplies a name that no group of this type uses at that moment.
            // The row is inserted with the current timestamp and is then read back by name and
            // type to get its GROUP_ID. The read-back is an exact, case-sensitive match on a name
            // just checked as unused in any case, so it finds the inserted row. If GROUP_NAME came
            // back null, nothing is inserted and both outputs are returned null.
            return " ALTER PROCEDURE GROUP_PUT_NEW(  " + System.Environment.NewLine +
                   "   GROUP_TYPE SMALLINT,  " + System.Environment.NewLine +
                   "   PARENT_ID INTEGER)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   GROUP_NAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   "    /* adds a new group */  " + System.Environment.NewLine +
                   "    EXECUTE PROCEDURE GROUP_GET_NEWNAME (:GROUP_TYPE)  RETURNING_VALUES :GROUP_NAME;  " + System.Environment.NewLine +
                   "    IF (GROUP_NAME IS NOT NULL) THEN  " + System.Environment.NewLine +
                   "    BEGIN  " + System.Environment.NewLine +
                   "         INSERT INTO GROUP_TABLE(GROUP_NAME,GROUP_TIME,PARENT_ID,GROUP_TYPE) VALUES(:GROUP_NAME,  " + System.Environment.NewLine +
                   "         current_timestamp, :PARENT_ID, :GROUP_TYPE);  " + System.Environment.NewLine +
                   "         SELECT GROUP_ID FROM group_table WHERE GROUP_NAME=:GROUP_NAME AND GROUP_TYPE=:GROUP_TYPE INTO :GROUP_ID;  " + System.Environment.NewLine +
                   "    END  " + System.Environment.NewLine +
                   "    suspend;  " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of GROUP_SET_NAME, which renames a group and reports the
        /// outcome in RES_TYPE: -1 means the name is already taken and 1 means the UPDATE ran.
        /// </summary>
        public string GROUP_SET_NAME()
        {
            // The check goes through GROUP_GET_EXISTS, so it ignores case and also counts the
            // group being renamed. Renaming 'Lab' to 'LAB' therefore finds a count of 1 and
            // returns -1 without changing anything. When the count is 0, the UPDATE runs and
            // RES_TYPE is set to 1 whether or not a row had that GROUP_ID and GROUP_TYPE. The
            // starting value 0 is overwritten on both paths.
            return " ALTER PROCEDURE GROUP_SET_NAME(  " + System.Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + System.Environment.NewLine +
                   "   NEW_GROUP_NAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                   "   GROUP_TYPE SMALLINT)  " + System.Environment.NewLine +
                   " RETURNS(  " + System.Environment.NewLine +
                   "   RES_TYPE INTEGER)  " + System.Environment.NewLine +
                   " AS  " + System.Environment.NewLine +
                   " DECLARE VARIABLE GROUP_COUNT INTEGER;  " + System.Environment.NewLine +
                   " BEGIN  " + System.Environment.NewLine +
                   " /* updates groups details like name */  " + System.Environment.NewLine +
                   "   RES_TYPE=0;  " + System.Environment.NewLine +
                   "   EXECUTE PROCEDURE GROUP_GET_EXISTS (:NEW_GROUP_NAME,:GROUP_TYPE)  RETURNING_VALUES :GROUP_COUNT;  " + System.Environment.NewLine +
                   "   IF (GROUP_COUNT > 0) THEN  " + System.Environment.NewLine +
                   "   BEGIN  " + System.Environment.NewLine +
                   "        RES_TYPE=-1;  " + System.Environment.NewLine +
                   "   END  " + System.Environment.NewLine +
                   "   ELSE  " + System.Environment.NewLine +
                   "   BEGIN  " + System.Environment.NewLine +
                   "        UPDATE GROUP_TABLE SET  GROUP_NAME = :NEW_GROUP_NAME WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=:GROUP_TYPE;  " + System.Environment.NewLine +
                   "        RES_TYPE=1;  " + System.Environment.NewLine +
                   "   END  " + System.Environment.NewLine +
                   "  SUSPEND;  " + System.Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the redefinition of HOURLY_BROWSING_GET_SUM_BR, which totals session periods per
        /// user group, user and calendar day from two browsing procedures and turns each total into
        /// units of 60, rounded.
        /// </summary>
        public string HOURLY_BROWSING_GET_SUM_BR()
        {
            // The inner query groups GET_BROWSING_HOUR_USER rows, which take STRCONDITION, the
            // date, STRRANGE and the idle-time arguments, by group, user and day. It then joins
            // the GET_BROWSING_USER rows, filtered by STRCONDITION1 and the same date, and the
            // outer query sums both sets again per day. UNION, not UNION ALL, drops identical
            // rows, so two equal rows from the two sources are counted once. For each total,
            // integer division by 60 keeps the whole part, and one unit is added only if the
            // remainder is over 30. Examples: 150 gives 2 (remainder 30), 151 gives 3, 59 gives 1,
            // and 0, negative or null totals give 0.
            return " ALTER PROCEDURE HOURLY_BROWSING_GET_SUM_BR(  " + System.Environment.NewLine +
                    "   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                    "   STRCONDITION1 VARCHAR(30000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                    "   BROWSE_DATE DATE,  " + System.Environment.NewLine +
                    "   STRRANGE VARCHAR(1000) CHARACTER SET NONE,  " + System.Environment.NewLine +
                    "   IDLE_TIME_STATUS SMALLINT,  " + System.Environment.NewLine +
                    "   DISPLAY_IDLETIME_URLS SMALLINT,  " + System.Environment.NewLine +
                    "   IDLE_TIME INTEGER)  " + System.Environment.NewLine +
                    " RETURNS(  " + System.Environment.NewLine +
                    "   USERGROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + System.Environment.NewLine +
                    "   USERNAME VARCHAR(192) CHARACTER SET NONE,  " + System.Environment.NewLine +
                    "   SESSIONPERIOD INTEGER,  " + System.Environment.NewLine +
                    "   BROWSING_DATE DATE)  " + System.Environment.NewLine +
                    " AS  " + System.Environment.NewLine +
                    " DECLARE VARIABLE TEMPSESSION INTEGER;  " + System.Environment.NewLine +
                    " DECLARE VARIABLE TEMPSESSION2 INTEGER;  " + System.Environment.NewLine +
                    " BEGIN  " + System.Environment.NewLine +
                    "  for select USERGROUPNAME, USERNAME, CAST(VISITEDTIME AS DATE) , SUM(SESSIONPERIOD) AS SESSIONPERIOD from  " + System.Environment.NewLine +
                    "  (select USERGROUPNAME, USERNAME, CAST(VISITEDTIME AS DATE) as VISITEDTIME , sum(sessionperiod) AS SESSIONPERIOD from GET_BROWSING_HOUR_USER(:STRCONDITION, :BROWSE_DATE, :STRRANGE, :IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS, :IDLE_TIME) group BY  1, 2, 3  " + System.Environment.NewLine +
                    "  UNION  " + System.Environment.NewLine +
                    "  select USERGROUPNAME, USERNAME, CAST(VISITEDTIME AS DATE) as VISITEDTIME , sessionperiod from GET_BROWSING_USER(:STRCONDITION1, :BROWSE_DATE))  " + System.Environment.NewLine +
                    "  group BY  1, 2, 3  " + System.Environment.NewLine +
                    "  INTO  " + System.Environment.NewLine +
                    "  :USERGROUPNAME, :USERNAME , :BROWSING_DATE, :TEMPSESSION2  " + System.Environment.NewLine +
                    " do  " + System.Environment.NewLine +
                    " begin  " + System.Environment.NewLine +
                    " /*IF (TEMPSESSION2<:IDLE_TIME) THEN  " + System.Environment.NewLine +
                    " BEGIN*/  " + System.Environment.NewLine +
                    "      IF (TEMPSESSION2 > 0) THEN  " + System.Environment.NewLine +
                    "      BEGIN  " + System.Environment.NewLine +
                    "      SESSIONPERIOD =  TEMPSESSION2 / 60;  " + System.Environment.NewLine +
                    "      TEMPSESSION = SESSIONPERIOD * 60;  " + System.Environment.NewLine +
                    "      IF ((TEMPSESSION2 - TEMPSESSION) > 30) THEN  " + System.Environment.NewLine +
                    "      BEGIN  " + System.Environment.NewLine +
                    "           SESSIONPERIOD = SESSIONPERIOD +1;  " + System.Environment.NewLine +
                    "      END  " + System.Environment.NewLine +
                    "      END  " + System.Environment.NewLine +
                    "      ELSE  " + System.Environment.NewLine +
                    "      BEGIN  " + System.Environment.NewLine +
                    "      SESSIONPERIOD = 0;  " + System.Environment.NewLine +
                    "      END  " + System.Environment.NewLine +
                    " /*END*/  " + System.Environment.NewLine +
                    " /*ELSE  " + System.Environment.NewLine +
                    " BEGIN  " + System.Environment.NewLine +
                    " SESSIONPERIOD = 0;  " + System.Environment.NewLine +
                    " END*/  " + System.Environment.NewLine +
                    " suspend;  " + System.Environment.NewLine +
                    " end  " + System.Environment.NewLine +
                    "   " + System.Environment.NewLine +
                    " END;";
        }
    }
}
