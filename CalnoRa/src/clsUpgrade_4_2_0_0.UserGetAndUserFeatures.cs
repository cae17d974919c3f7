/*
 * Builds the text of Firebird PSQL ALTER PROCEDURE statements that redefine stored procedures for
 * looking up users and their feature flags. Each public method returns one complete statement as a
 * string, and none of them connects to a database or runs anything. The methods share no state and
 * can be called in any order, because each one only concatenates literals. Lines are joined with
 * Environment.NewLine, so the line endings inside the SQL follow the host platform. Every
 * statement uses ALTER rather than CREATE, so executing one only succeeds where a procedure of
 * that name already exists, and it replaces that procedure's parameters and body.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns the statement for USER_GET_ONLY, a selectable procedure that reports one user's
        /// USER_TABLE row together with the computers that user is logged on to. The outer FOR
        /// SELECT emits one output row per USER_TABLE row with the given USER_ID, so an unknown id
        /// returns no rows at all. GROUPNAME comes from a correlated subselect that accepts only a
        /// GROUP_TABLE row with GROUP_TYPE=1. If the user's group has another type, GROUPNAME is
        /// NULL while GROUP_ID is still filled. The computer lists are built inside the DO block
        /// before its single SUSPEND, so each emitted row carries the lists gathered for that user.
        /// </summary>
        public string USER_GET_ONLY()
        {
            // SOLUTION selects the branch that fills COMPUTER_NAMES and IPADDRESSES: 0 requires
            // COMPUTER_FEATURES.EAP=1, 1 requires EBC=1, 2 requires EBR=1, and 3 requires EPM=1.
            // For -1 the COMPUTER_FEATURES join is dropped, so any logged-on computer counts,
            // including one with no features row. Every branch reads computers only when
            // LOGIN_COUNT > 0 and CU.LOGIN_STATUS = 1. Each takes at most ten computers through
            // FIRST 10, and without an ORDER BY, which ten it takes is unspecified. Names are
            // joined with ', ', so PC1 then PC2 give 'PC1, PC2'. IPADDRESSES is built the same
            // way. A zero or NULL LOGIN_COUNT turns both lists into empty strings. Any other
            // SOLUTION value matches no branch and leaves them NULL.
            return " ALTER PROCEDURE USER_GET_ONLY(  " + Environment.NewLine +
                   "   USER_ID INTEGER,  " + Environment.NewLine +
                   "   SOLUTION SMALLINT)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   GROUP_ID INTEGER,  " + Environment.NewLine +
                   "   USER_NAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   USER_KEY VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   COMPUTER_NAMES VARCHAR(500) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   GROUPNAME VARCHAR(100) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   IPADDRESSES VARCHAR(500) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   LOGIN_COUNT INTEGER,  " + Environment.NewLine +
                   "   LOGIN_DESCRIPTION VARCHAR(100) CHARACTER SET NONE)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE ON_INTERNET INTEGER;  " + Environment.NewLine +
                   " DECLARE VARIABLE LAST_CONNECTED TIMESTAMP;  " + Environment.NewLine +
                   " DECLARE VARIABLE LAST_DISCONNECTED TIMESTAMP;  " + Environment.NewLine +
                   " DECLARE VARIABLE COMPUTER_NAME VARCHAR(63);  " + Environment.NewLine +
                   " DECLARE VARIABLE IP_ADDRESS VARCHAR(20);  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /* GETS DETAILS OF ONE SELECTED COMPUTER  */  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " FOR  SELECT S.GROUP_ID, S.USER_NAME, S.USER_KEY, (SELECT G.GROUP_NAME FROM GROUP_TABLE G WHERE G.GROUP_ID= S.GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine +
                   "    S.LOGIN_COUNT, S.LOGIN_DESCRIPTION  " + Environment.NewLine +
                   "       FROM USER_TABLE S WHERE S.USER_ID = :USER_ID  " + Environment.NewLine +
                   "       INTO :GROUP_ID,  :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT,:LOGIN_DESCRIPTION  " + Environment.NewLine +
                   " DO  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "      /* ITERATE TO GET THE COMPUTER NAME WHERE THE USER IS LOGON */  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "      IF(SOLUTION=0) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      /*AP*/  " + Environment.NewLine +
                   "        IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   "      WHERE  " + Environment.NewLine +
                   "      C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CU.USER_ID = U.USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      U.USER_ID = :USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CU.LOGIN_STATUS =1  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.EAP=1  " + Environment.NewLine +
                   "      INTO :COMPUTER_NAME, IP_ADDRESS  " + Environment.NewLine +
                   "      DO  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "           IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
                   "           COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
                   "           ELSE  " + Environment.NewLine +
                   "           COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "           IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
                   "           IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
                   "           ELSE  " + Environment.NewLine +
                   "           IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      ELSE  " + Environment.NewLine +
                   "      IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      COMPUTER_NAMES = '';  " + Environment.NewLine +
                   "      IPADDRESSES = '';  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "      IF(SOLUTION=1) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      /*BC*/  " + Environment.NewLine +
                   "        IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   "      WHERE  " + Environment.NewLine +
                   "      C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CU.USER_ID = U.USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      U.USER_ID = :USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CU.LOGIN_STATUS =1  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.EBC=1  " + Environment.NewLine +
                   "      INTO :COMPUTER_NAME, IP_ADDRESS  " + Environment.NewLine +
                   "      DO  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "           IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
                   "           COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
                   "           ELSE  " + Environment.NewLine +
                   "           COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "           IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
                   "           IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
                   "           ELSE  " + Environment.NewLine +
                   "           IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      ELSE  " + Environment.NewLine +
                   "      IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      COMPUTER_NAMES = '';  " + Environment.NewLine +
                   "      IPADDRESSES = '';  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "      IF(SOLUTION=2) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      /*BR*/  " + Environment.NewLine +
                   "        IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "       FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   "      WHERE  " + Environment.NewLine +
                   "      C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CU.USER_ID = U.USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      U.USER_ID = :USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CU.LOGIN_STATUS =1  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.EBR=1  " + Environment.NewLine +
                   "      INTO :COMPUTER_NAME, IP_ADDRESS  " + Environment.NewLine +
                   "      DO  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "           IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
                   "           COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
                   "           ELSE  " + Environment.NewLine +
                   "           COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "           IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
                   "           IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
                   "           ELSE  " + Environment.NewLine +
                   "           IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      ELSE  " + Environment.NewLine +
                   "      IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      COMPUTER_NAMES = '';  " + Environment.NewLine +
                   "      IPADDRESSES = '';  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "      IF(SOLUTION=3) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      /*PM*/  " + Environment.NewLine +
                   "        IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "       FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine +
                   "      WHERE  " + Environment.NewLine +
                   "      C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CU.USER_ID = U.USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      U.USER_ID = :USER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CU.LOGIN_STATUS =1  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine +
                   "      AND  " + Environment.NewLine +
                   "      CF.EPM=1  " + Environment.NewLine +
                   "      INTO :COMPUTER_NAME, IP_ADDRESS  " + Environment.NewLine +
                   "      DO  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "           IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
                   "           COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
                   "           ELSE  " + Environment.NewLine +
                   "           COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "           IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
                   "           IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
                   "           ELSE  " + Environment.NewLine +
                   "           IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      ELSE  " + Environment.NewLine +
                   "      IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      COMPUTER_NAMES = '';  " + Environment.NewLine +
                   "      IPADDRESSES = '';  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "      IF(SOLUTION=-1) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      /*CW*/  " + Environment.NewLine +
                   "        IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND CU.LOGIN_STATUS =1 INTO :COMPUTER_NAME, IP_ADDRESS  " + Environment.NewLine +
                   "      DO  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "           IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
                   "           COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine +
                   "           ELSE  " + Environment.NewLine +
                   "           COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "           IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine +
                   "           IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine +
                   "           ELSE  " + Environment.NewLine +
                   "           IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      ELSE  " + Environment.NewLine +
                   "      IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine +
                   "      BEGIN  " + Environment.NewLine +
                   "      COMPUTER_NAMES = '';  " + Environment.NewLine +
                   "      IPADDRESSES = '';  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "      END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "      SUSPEND;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the statement for USER_GET_NAME, which looks up the stored name for one USER_ID.
        /// It uses a singleton SELECT ... INTO followed by one unconditional SUSPEND, so the caller
        /// gets one row whenever the id matches at most one USER_TABLE row. When no row has that
        /// id, USER_NAME keeps its initial NULL and the returned row carries NULL, so callers must
        /// treat NULL as not found. If several rows shared the id, the engine would raise a
        /// multiple-rows error for the singleton select instead of returning a row.
        /// </summary>
        public string USER_GET_NAME()
        {
            // The filter compares the integer USER_ID directly, so no case folding is involved
            // here, unlike the name-based procedures further down. Because the SUSPEND is outside
            // any loop, this procedure never yields more than one row.
            return " ALTER PROCEDURE USER_GET_NAME(  " + Environment.NewLine +
                   "   USER_ID INTEGER)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   USER_NAME VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "    SELECT USER_NAME  " + Environment.NewLine +
                   "       FROM USER_TABLE where USER_ID=:USER_ID  " + Environment.NewLine +
                   "       INTO :USER_NAME;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "         SUSPEND;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the statement for USER_GET_DETAILS, the reverse lookup from a user name to
        /// USER_ID and GROUP_ID. Both sides of the comparison pass through UPPER, so 'admin',
        /// 'Admin' and 'ADMIN' all match the same stored name. The FOR SELECT ... DO SUSPEND loop
        /// emits one row per match. No match returns an empty result rather than a row of NULLs,
        /// and stored names that differ only in case each produce their own row.
        /// </summary>
        public string USER_GET_DETAILS()
        {
            // A NULL USER_NAME argument makes UPPER(:USER_NAME) NULL, so the comparison is never
            // true and the procedure returns no rows. Callers cannot tell this case apart from an
            // unknown name.
            return " ALTER PROCEDURE USER_GET_DETAILS(  " + Environment.NewLine +
                   "   USER_NAME VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   USER_ID INTEGER,  " + Environment.NewLine +
                   "   GROUP_ID INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "    FOR SELECT USER_ID,  " + Environment.NewLine +
                   "              GROUP_ID  " + Environment.NewLine +
                   "    FROM USER_TABLE where UPPER(USER_NAME)=UPPER(:USER_NAME)  " + Environment.NewLine +
                   "    INTO :USER_ID,  " + Environment.NewLine +
                   "            :GROUP_ID  " + Environment.NewLine +
                   "            do  " + Environment.NewLine +
                   "            begin  " + Environment.NewLine +
                   "            SUSPEND;  " + Environment.NewLine +
                   "            end  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the statement for USER_FEATURES_GET_ID, which reads the feature flags of the
        /// users matched by name. USER_FEATURES is inner-joined to USER_TABLE on USER_ID. As a
        /// result, a user without a USER_FEATURES row is not returned even when the name exists,
        /// and a user with several USER_FEATURES rows appears once for each of those rows.
        /// </summary>
        public string USER_FEATURES_GET_ID()
        {
            // The columns are renamed on output: EBC becomes BC, EBR becomes BR, EAP becomes AP
            // and EPM becomes PM. The INTO list follows the same order as the SELECT list, so
            // reordering one list without the other would put flags into the wrong outputs. The
            // name comparison is case-insensitive, with UPPER on both sides as in
            // USER_GET_DETAILS, and a NULL argument matches nothing.
            return " ALTER PROCEDURE USER_FEATURES_GET_ID(  " + Environment.NewLine +
                   "   USERNAME VARCHAR(63) CHARACTER SET NONE)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   USER_NAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   USER_ID INTEGER,  " + Environment.NewLine +
                   "   BC SMALLINT,  " + Environment.NewLine +
                   "   BR SMALLINT,  " + Environment.NewLine +
                   "   AP SMALLINT,  " + Environment.NewLine +
                   "   PM SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "  FOR  SELECT UT.USER_NAME,UT.USER_ID,UF.EBC,UF.EBR,UF.EAP,UF.EPM  " + Environment.NewLine +
                   "  FROM USER_FEATURES UF,USER_TABLE UT  " + Environment.NewLine +
                   "    WHERE  " + Environment.NewLine +
                   "    UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
                   "    AND  " + Environment.NewLine +
                   "    UPPER(UT.USER_NAME)=UPPER(:USERNAME)  " + Environment.NewLine +
                   "    INTO  " + Environment.NewLine +
                   "    :USER_NAME,  " + Environment.NewLine +
                   "    :USER_ID,  " + Environment.NewLine +
                   "    :BC,  " + Environment.NewLine +
                   "    :BR,  " + Environment.NewLine +
                   "    :AP,  " + Environment.NewLine +
                   "    :PM  " + Environment.NewLine +
                   "    DO  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the statement for USER_FEATURES_GET_IMPORTED. It lists users that have a
        /// USER_FEATURES row but whose USER_ID appears nowhere in COMPUTER_USER_TABLE, which means
        /// users not linked to any computer. Only the EBC flag is returned, as BC. It takes no
        /// input parameters, so the RETURNS clause follows the procedure name directly.
        /// </summary>
        public string USER_FEATURES_GET_IMPORTED()
        {
            // The NOT IN subquery follows SQL null rules. If COMPUTER_USER_TABLE holds any row
            // with a NULL USER_ID, the test is unknown for every user and the procedure returns no
            // rows. If COMPUTER_USER_TABLE is empty, every user that has a features row is listed.
            return " ALTER PROCEDURE USER_FEATURES_GET_IMPORTED  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   USER_NAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   USER_ID INTEGER,  " + Environment.NewLine +
                   "   BC SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "  FOR  SELECT UT.USER_NAME,UT.USER_ID,UF.EBC  " + Environment.NewLine +
                   "  FROM USER_FEATURES UF,USER_TABLE UT  " + Environment.NewLine +
                   "    WHERE  " + Environment.NewLine +
                   "    UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
                   "    AND  " + Environment.NewLine +
                   "    UT.USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE)  " + Environment.NewLine +
                   "    INTO  " + Environment.NewLine +
                   "    :USER_NAME,  " + Environment.NewLine +
                   "    :USER_ID,  " + Environment.NewLine +
                   "    :BC  " + Environment.NewLine +
                   "    DO  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the statement for USER_FEATURES_GET_ALL, the unfiltered form of
        /// USER_FEATURES_GET_ID. It emits one row for every USER_FEATURES row that has a matching
        /// USER_TABLE row, with the same four flags renamed to BC, BR, AP and PM in the same order.
        /// </summary>
        public string USER_FEATURES_GET_ALL()
        {
            // There is no ORDER BY, so rows come back in whatever order the engine produces.
            // Feature rows whose USER_ID has no USER_TABLE entry are dropped by the inner join.
            return " ALTER PROCEDURE USER_FEATURES_GET_ALL  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   USER_NAME VARCHAR(63) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   USER_ID INTEGER,  " + Environment.NewLine +
                   "   BC SMALLINT,  " + Environment.NewLine +
                   "   BR SMALLINT,  " + Environment.NewLine +
                   "   AP SMALLINT,  " + Environment.NewLine +
                   "   PM SMALLINT)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "  FOR  SELECT UT.USER_NAME,UT.USER_ID,UF.EBC,UF.EBR,UF.EAP,UF.EPM  " + Environment.NewLine +
                   "  FROM USER_FEATURES UF,USER_TABLE UT  " + Environment.NewLine +
                   "    WHERE  " + Environment.NewLine +
                   "    UF.USER_ID=UT.USER_ID  " + Environment.NewLine +
                   "    INTO  " + Environment.NewLine +
                   "    :USER_NAME,  " + Environment.NewLine +
                   "    :USER_ID,  " + Environment.NewLine +
                   "    :BC,  " + Environment.NewLine +
                   "    :BR,  " + Environment.NewLine +
                   "    :AP,  " + Environment.NewLine +
                   "    :PM  " + Environment.NewLine +
                   "    DO  " + Environment.NewLine +
                   "    BEGIN  " + Environment.NewLine +
                   " SUSPEND;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " END;";
        }

        /// <summary>
        /// Returns the statement for USER_CHECK, which turns a user name into its USER_ID and uses
        /// 0 to mean that no user matched. Output parameters start as NULL. When the
        /// case-insensitive singleton select finds no row, USER_ID stays NULL and the IF sets it to
        /// 0 before the single SUSPEND. The caller therefore receives exactly one row whenever the
        /// name matches at most one user.
        /// </summary>
        public string USER_CHECK()
        {
            // USER_NAME defaults to NULL, so the procedure can be called without an argument.
            // UPPER(NULL) never compares equal, so that call gives USER_ID 0. If two stored names
            // differ only in case, such as 'admin' and 'ADMIN', the singleton select finds two
            // rows and the engine raises an error instead of returning a value.
            return " ALTER PROCEDURE USER_CHECK(  " + Environment.NewLine +
                   "   USER_NAME VARCHAR(63) CHARACTER SET NONE DEFAULT NULL)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   USER_ID INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   /* PROCEDURE BODY */  " + Environment.NewLine +
                   "   SELECT USER_ID FROM USER_TABLE WHERE UPPER(USER_NAME) = UPPER(:USER_NAME) INTO :USER_ID;  " + Environment.NewLine +
                   "   IF (USER_ID IS NULL) THEN  " + Environment.NewLine +
                   "   BEGIN  " + Environment.NewLine +
                   "        USER_ID=0;  " + Environment.NewLine +
                   "   END  " + Environment.NewLine +
                   "   SUSPEND;  " + Environment.NewLine +
                   " END;";
        }
    }
}
