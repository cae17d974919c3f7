/*
 * Supplies the text of three Firebird stored-procedure statements as plain strings: a CREATE
 * PROCEDURE for COMPUTER_GET_NAMECOUNT and ALTER PROCEDURE bodies for USER_GET_ONLY and
 * USERS_GET_ALL. Nothing here opens a connection; each method only joins fixed fragments and
 * returns them, so the caller decides where and when the text runs. The class keeps no state, so
 * the methods give identical results in any order. Order matters only in the database: CREATE
 * fails if the procedure already exists, ALTER needs it to exist, and the bodies reference tables,
 * views and procedures that must already be defined.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Odbc;
using FirebirdSql.Data;
namespace CalnoRa
{
  /// <summary>
  /// Has no fields and no constructor logic, so any instance returns the same strings, and the
  /// three methods never call each other. Each returned string is one statement with no SET TERM
  /// wrapper and no trailing terminator, while its body contains semicolons, so it has to be sent
  /// whole as a single command; a script runner that splits text on semicolons would cut it apart.
  /// Every fragment ends in spaces before Environment.NewLine, so tokens stay separated even if the
  /// line breaks were removed.
  /// </summary>
  public class clsUpgrade_4_4_1_0
  {
    /// <summary>
    /// Returns the CREATE PROCEDURE text for a procedure that yields one INTCONTINUE value, decided
    /// by two counts. First it counts COMPUTER_TABLE rows whose name matches case-insensitively,
    /// through UPPER on both sides, and whose MAC_ADDRESS matches exactly; any hit gives 1. With no
    /// hit it counts name matches alone: none gives 1, one or more gives 0. Example: with a stored
    /// row PC1 and MAC A, calling with pc1 and A gives 1, PC1 and B gives 0, and PC2 with any MAC
    /// gives 1. A NULL MAC argument never equals a stored value, so it falls through to the
    /// name-only count.
    /// </summary>
    public string COMPUTER_GET_NAMECOUNT()
    {
            // SUSPEND sits after all the branches and outside any loop, so each call emits one
            // row. INTCONTINUE is set to 0 first, and because a COUNT is never NULL or negative,
            // one of the nested IF or ELSE IF tests always fires and assigns it again. Since the
            // statement is CREATE rather than ALTER, running it against a database that already
            // holds COMPUTER_GET_NAMECOUNT raises an error, so it fits only a database that does
            // not yet have this procedure.
            return " CREATE PROCEDURE COMPUTER_GET_NAMECOUNT  " + Environment.NewLine
                + " (  " + Environment.NewLine
                + " COMPUTER_NAME VARCHAR(63),  " + Environment.NewLine
                + " MAC_ADDRESS VARCHAR(30)  " + Environment.NewLine
                + " )  " + Environment.NewLine
                + " RETURNS(  " + Environment.NewLine
                + "   INTCONTINUE INTEGER)  " + Environment.NewLine
                + " AS  " + Environment.NewLine
                + " DECLARE VARIABLE MACID_COUNT INTEGER;  " + Environment.NewLine
                + " DECLARE VARIABLE COMPUTER_COUNT INTEGER;  " + Environment.NewLine
                + " BEGIN  " + Environment.NewLine

                + " INTCONTINUE=0;  " + Environment.NewLine
                + " SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) AND MAC_ADDRESS=:MAC_ADDRESS INTO :MACID_COUNT;  " + Environment.NewLine
                + "  IF (MACID_COUNT = 0) THEN  " + Environment.NewLine
                + "  BEGIN  " + Environment.NewLine
                + "  SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE UPPER(COMPUTER_NAME)=UPPER(:COMPUTER_NAME) INTO :COMPUTER_COUNT;  " + Environment.NewLine
                + "     IF (COMPUTER_COUNT >=1) THEN  " + Environment.NewLine
                + "     BEGIN  " + Environment.NewLine
                + "      INTCONTINUE=0;  " + Environment.NewLine
                + "     END  " + Environment.NewLine
                + "     ELSE IF (COMPUTER_COUNT =0) THEN  " + Environment.NewLine
                + "     BEGIN  " + Environment.NewLine
                + "      INTCONTINUE=1;  " + Environment.NewLine
                + "     END  " + Environment.NewLine
                + "  END  " + Environment.NewLine
                + "  ELSE IF (MACID_COUNT > 0) THEN  " + Environment.NewLine
                + "  BEGIN  " + Environment.NewLine
                + "   INTCONTINUE=1;  " + Environment.NewLine
                + "  END  " + Environment.NewLine
                + " SUSPEND;  " + Environment.NewLine
                + " END";
        }
    /// <summary>
    /// Returns ALTER PROCEDURE text that reports one user's USER_TABLE row together with the
    /// computers that user is logged on to. The outer FOR SELECT matches USER_ID and fills
    /// GROUPNAME through a subquery limited to GROUP_TYPE=1, which is NULL when no such group row
    /// exists. It emits a row through the SUSPEND at the end of its DO block, so an unknown USER_ID
    /// yields no rows. SOLUTION picks the COMPUTER_FEATURES flag that must be 1: 0 uses EAP, 1 EBC,
    /// 2 EBR and 3 EPM, while -1 leaves that table out. Any other value leaves both lists NULL.
    /// </summary>
    public string USER_GET_ONLY()
    {
      return " ALTER PROCEDURE USER_GET_ONLY(  " + Environment.NewLine
            +"   USER_ID INTEGER,  " + Environment.NewLine
            +"   SOLUTION SMALLINT)  " + Environment.NewLine
            +" RETURNS(  " + Environment.NewLine
            +"   GROUP_ID INTEGER,  " + Environment.NewLine
            +"   USER_NAME VARCHAR(63),  " + Environment.NewLine
            +"   USER_KEY VARCHAR(50),  " + Environment.NewLine
            +"   COMPUTER_NAMES VARCHAR(20000),  " + Environment.NewLine
            +"   GROUPNAME VARCHAR(100),  " + Environment.NewLine
            +"   IPADDRESSES VARCHAR(20000),  " + Environment.NewLine
            +"   LOGIN_COUNT INTEGER,  " + Environment.NewLine
            +"   LOGIN_DESCRIPTION VARCHAR(100))  " + Environment.NewLine
            +" AS  " + Environment.NewLine
            +" DECLARE VARIABLE ON_INTERNET INTEGER;  " + Environment.NewLine
            +" DECLARE VARIABLE LAST_CONNECTED TIMESTAMP;  " + Environment.NewLine
            +" DECLARE VARIABLE LAST_DISCONNECTED TIMESTAMP;  " + Environment.NewLine
            +" DECLARE VARIABLE COMPUTER_NAME VARCHAR(63);  " + Environment.NewLine
            +" DECLARE VARIABLE IP_ADDRESS VARCHAR(20);  " + Environment.NewLine
            +" BEGIN  " + Environment.NewLine
            +" /* GETS DETAILS OF ONE SELECTED COMPUTER  */  " + Environment.NewLine
            +"   " + Environment.NewLine
            +" FOR  SELECT S.GROUP_ID, S.USER_NAME, S.USER_KEY, (SELECT G.GROUP_NAME FROM GROUP_TABLE G WHERE G.GROUP_ID= S.GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine
            +"    S.LOGIN_COUNT, S.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"       FROM USER_TABLE S WHERE S.USER_ID = :USER_ID  " + Environment.NewLine
            +"       INTO :GROUP_ID,  :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT,:LOGIN_DESCRIPTION  " + Environment.NewLine
            +" DO  " + Environment.NewLine
            +" BEGIN  " + Environment.NewLine
            +"      /* ITERATE TO GET THE COMPUTER NAME WHERE THE USER IS LOGON */  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"      IF(SOLUTION=0) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      /*AP*/  " + Environment.NewLine
            +"        IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"      WHERE  " + Environment.NewLine
            +"      C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CU.USER_ID = U.USER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      U.USER_ID = :USER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CU.LOGIN_STATUS =1  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.EAP=1  " + Environment.NewLine
            +"      INTO :COMPUTER_NAME, IP_ADDRESS  " + Environment.NewLine
            +"      DO  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"           IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"           COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"           ELSE  " + Environment.NewLine
            +"           COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"           IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"           IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"           ELSE  " + Environment.NewLine
            +"           IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      ELSE  " + Environment.NewLine
            +"      IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      COMPUTER_NAMES = '';  " + Environment.NewLine
            +"      IPADDRESSES = '';  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"   " + Environment.NewLine
            +"   " + Environment.NewLine
            +"      IF(SOLUTION=1) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      /*BC*/  " + Environment.NewLine
            +"        IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"      WHERE  " + Environment.NewLine
            +"      C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CU.USER_ID = U.USER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      U.USER_ID = :USER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CU.LOGIN_STATUS =1  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.EBC=1  " + Environment.NewLine
            +"      INTO :COMPUTER_NAME, IP_ADDRESS  " + Environment.NewLine
            +"      DO  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"           IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"           COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"           ELSE  " + Environment.NewLine
            +"           COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"           IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"           IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"           ELSE  " + Environment.NewLine
            +"           IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      ELSE  " + Environment.NewLine
            +"      IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      COMPUTER_NAMES = '';  " + Environment.NewLine
            +"      IPADDRESSES = '';  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"      IF(SOLUTION=2) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      /*BR*/  " + Environment.NewLine
            +"        IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"       FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"      WHERE  " + Environment.NewLine
            +"      C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CU.USER_ID = U.USER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      U.USER_ID = :USER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CU.LOGIN_STATUS =1  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.EBR=1  " + Environment.NewLine
            +"      INTO :COMPUTER_NAME, IP_ADDRESS  " + Environment.NewLine
            +"      DO  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"           IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"           COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"           ELSE  " + Environment.NewLine
            +"           COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"           IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"           IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"           ELSE  " + Environment.NewLine
            +"           IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      ELSE  " + Environment.NewLine
            +"      IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      COMPUTER_NAMES = '';  " + Environment.NewLine
            +"      IPADDRESSES = '';  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"      IF(SOLUTION=3) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      /*PM*/  " + Environment.NewLine
            +"        IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"       FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"      WHERE  " + Environment.NewLine
            +"      C.COMPUTER_ID = CU.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CU.USER_ID = U.USER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      U.USER_ID = :USER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CU.LOGIN_STATUS =1  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine
            +"      AND  " + Environment.NewLine
            +"      CF.EPM=1  " + Environment.NewLine
            +"      INTO :COMPUTER_NAME, IP_ADDRESS  " + Environment.NewLine
            +"      DO  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"           IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"           COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"           ELSE  " + Environment.NewLine
            +"           COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"           IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"           IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"           ELSE  " + Environment.NewLine
            +"           IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      ELSE  " + Environment.NewLine
            +"      IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      COMPUTER_NAMES = '';  " + Environment.NewLine
            +"      IPADDRESSES = '';  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"      IF(SOLUTION=-1) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      /*CW*/  " + Environment.NewLine
            +"        IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND CU.LOGIN_STATUS =1 INTO :COMPUTER_NAME, IP_ADDRESS  " + Environment.NewLine
            +"      DO  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"           IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"           COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"           ELSE  " + Environment.NewLine
            +"           COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"           IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"           IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"           ELSE  " + Environment.NewLine
            +"           IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      ELSE  " + Environment.NewLine
            +"      IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"      BEGIN  " + Environment.NewLine
            +"      COMPUTER_NAMES = '';  " + Environment.NewLine
            +"      IPADDRESSES = '';  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"      END  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"   " + Environment.NewLine
            +"   " + Environment.NewLine
            +"      SUSPEND;  " + Environment.NewLine
            +" END  " + Environment.NewLine
            +"   " + Environment.NewLine
            +" END";
    }
    /// <summary>
    /// Returns ALTER PROCEDURE text that lists the users of GROUP_ID, a row per user found, each
    /// with comma-joined lists of up to 10 logged-on computers and their IPs built as in
    /// USER_GET_ONLY. COMPUTER_NAMES and IPADDRESSES are reset to NULL before each user, because
    /// output variables otherwise carry their values into the next SUSPEND. With SORTED = 1, most
    /// branches build STR with GROUP_ID spliced in as text and run it through FOR EXECUTE
    /// STATEMENT. Any other SORTED value, NULL included, runs static FOR SELECT loops instead. Both
    /// halves order by UPPER(USER_NAME). SOLUTION picks the AP (0), BC (1), BR (2), PM (3) or CW
    /// (-1) branch, and other values emit no rows.
    /// </summary>
    public string USERS_GET_ALL()
    {
      // CW lists every user of the group with no feature filters. Each other branch first reads
      // MODE_OF_LICENCE for SOLUTION: 0 filters only on the COMPUTER_FEATURES flag, while any
      // other value also requires the USER_FEATURES flag. That includes NULL, which the variable
      // keeps when no registration row exists. In BC and BR with mode 0, two counts pick the
      // source. USER_COUNT covers rows joined to VUSER_COUNT_BC or VUSER_COUNT_BR across all
      // groups, and TEMP_USER_COUNT covers this group's users that have no COMPUTER_USER_TABLE
      // row. If both are positive, joined users are combined by UNION ALL with users from
      // USERS_GET_IMPORTED_BC or USERS_GET_IMPORTED_BR. If only USER_COUNT is positive, only
      // joined users are listed. If USER_COUNT is 0, only imported users are listed.
      return " ALTER PROCEDURE USERS_GET_ALL(  " + Environment.NewLine
            +"   GROUP_ID INTEGER,  " + Environment.NewLine
            +"   SORTED SMALLINT,  " + Environment.NewLine
            +"   SOLUTION SMALLINT)  " + Environment.NewLine
            +" RETURNS(  " + Environment.NewLine
            +"   USER_ID INTEGER,  " + Environment.NewLine
            +"   USER_NAME VARCHAR(63),  " + Environment.NewLine
            +"   USER_KEY VARCHAR(50),  " + Environment.NewLine
            +"   COMPUTER_NAMES VARCHAR(20000),  " + Environment.NewLine
            +"   GROUPNAME VARCHAR(100),  " + Environment.NewLine
            +"   IPADDRESSES VARCHAR(20000),  " + Environment.NewLine
            +"   LOGIN_COUNT INTEGER,  " + Environment.NewLine
            +"   LOGIN_DESCRIPTION VARCHAR(100))  " + Environment.NewLine
            +" AS  " + Environment.NewLine
            +" DECLARE VARIABLE COMPUTER_NAME VARCHAR(63);  " + Environment.NewLine
            +" DECLARE VARIABLE IP_ADDRESS VARCHAR(20);  " + Environment.NewLine
            +" DECLARE VARIABLE LICENCE_MODE INTEGER;  " + Environment.NewLine
            +" DECLARE VARIABLE USER_COUNT INTEGER;  " + Environment.NewLine
            +" DECLARE VARIABLE STR VARCHAR(32000);  " + Environment.NewLine
            +" DECLARE VARIABLE TEMP_USER_COUNT INTEGER;  " + Environment.NewLine
            +" BEGIN  " + Environment.NewLine
            +"  /* GETS USERS OF A GROUP */  " + Environment.NewLine
            +"  IF (SORTED=1) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /* SORTED ALPHABETICALLY */  " + Environment.NewLine
            +"  IF(SOLUTION=0) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*AP*/  " + Environment.NewLine
            +"  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine
            +"  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*COMPUTER*/  " + Environment.NewLine
            +"  STR='SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"         WHERE  UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"   FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT,:LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1 AND CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"                AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND CF.EAP=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME,  " + Environment.NewLine
            +"               :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  ELSE  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*TERMINAL SERVER*/  " + Environment.NewLine
            +"  STR='SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND UT.USER_ID=CUT.USER_ID  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1  AND UF.EAP=1  AND UF.USER_ID=UT.USER_ID  " + Environment.NewLine
            +"         AND UF.USER_ID=CUT.USER_ID ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"    FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,  " + Environment.NewLine
            +"               USER_TABLE U,COMPUTER_FEATURES CF  WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND  CU.LOGIN_STATUS = 1   AND CF.COMPUTER_ID=C.COMPUTER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID AND CF.EAP=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME,  " + Environment.NewLine
            +"               :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  IF(SOLUTION=1) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*BC*/  " + Environment.NewLine
            +" SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BC  VC WHERE UT.USER_ID=VC.USER_ID INTO :USER_COUNT;  " + Environment.NewLine
            +" TEMP_USER_COUNT=0;  " + Environment.NewLine
            +" SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT  " + Environment.NewLine
            +" LEFT OUTER JOIN  " + Environment.NewLine
            +" COMPUTER_USER_TABLE CUT  " + Environment.NewLine
            +" ON (UT.USER_ID = CUT.USER_ID)  " + Environment.NewLine
            +" WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT;  " + Environment.NewLine
            +"  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine
            +"  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*COMPUTER*/  " + Environment.NewLine
            +"  IF(USER_COUNT>0) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  IF (TEMP_USER_COUNT>0) THEN  " + Environment.NewLine
            +"   BEGIN  " + Environment.NewLine
            +"   STR='SELECT USER_ID,USER_NAME, USER_KEY, GROUP_NAME ,LOGIN_COUNT,LOGIN_DESCRIPTION FROM (SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + Environment.NewLine
            +"        UT.USER_KEY,(SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1),  " + Environment.NewLine
            +"        UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF,  " + Environment.NewLine
            +"        USER_FEATURES UF WHERE UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"        AND UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            +"        AND CF.EBC=1 AND UF.EBC=1 UNION ALL SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine
            +"         GROUPNAME, LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC ('|| :GROUP_ID || ') UT,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1 ) ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"          FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID AND CF.COMPUTER_ID=CU.COMPUTER_ID AND CF.EBC=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME,  :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"   END  " + Environment.NewLine
            +"   ELSE  " + Environment.NewLine
            +"   BEGIN  " + Environment.NewLine
            +"   STR='SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME, UT.USER_KEY, (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1),  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION   FROM  USER_TABLE UT, COMPUTER_USER_TABLE CUT,  " + Environment.NewLine
            +"         COMPUTER_FEATURES CF,USER_FEATURES UF  WHERE  UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"          AND UT.USER_ID=CUT.USER_ID  AND UT.USER_ID=UF.USER_ID  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            +"         AND CF.EBC=1 AND  UF.EBC=1  ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"          FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME,:LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"          FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND   CU.USER_ID = U.USER_ID AND  " + Environment.NewLine
            +"                U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1  " + Environment.NewLine
            +"                AND  CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EBC=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"   END  " + Environment.NewLine
            +" END  " + Environment.NewLine
            +"  ELSE  " + Environment.NewLine
            +"  /*USER_COUNT=0*/  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  FOR  SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine
            +"       GROUPNAME,LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF  " + Environment.NewLine
            +"       WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1 ORDER BY UPPER(USER_NAME) INTO  " + Environment.NewLine
            +"          :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND  CU.LOGIN_STATUS = 1  AND  CF.COMPUTER_ID=C.COMPUTER_ID   AND  " + Environment.NewLine
            +"                CF.COMPUTER_ID=CU.COMPUTER_ID AND CF.EBC=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME,:IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  ELSE  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*TERMINAL SERVER*/  " + Environment.NewLine
            +"  IF(USER_COUNT>0) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  STR='SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND  " + Environment.NewLine
            +"          ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine
            +"          OR  " + Environment.NewLine
            +"         (UT.USER_ID=UF.USER_ID AND UF.EBC=1))  " + Environment.NewLine
            +"         AND CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            +"         AND CF.EBC=1 AND UF.EBC=1  " + Environment.NewLine
            +"         ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"         FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID, :USER_NAME,:USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME,   C.IP_ADDRESS  " + Environment.NewLine
            +"          FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine
            +"                U.USER_ID = :USER_ID AND  CU.LOGIN_STATUS = 1   AND  CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"                AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND   CF.EBC=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"             COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"             END  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  ELSE  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*USERCOUNT=0*/  " + Environment.NewLine
            +"  STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE UT.GROUP_ID ='|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND (UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine
            +"         AND UF.EBC=1 ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"    FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"          FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU,  " + Environment.NewLine
            +"               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine
            +"                U.USER_ID = :USER_ID AND  " + Environment.NewLine
            +"                CU.LOGIN_STATUS = 1  " + Environment.NewLine
            +"                AND  " + Environment.NewLine
            +"                CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"                AND  " + Environment.NewLine
            +"                CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine
            +"                AND  " + Environment.NewLine
            +"                CF.EBC=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +" IF(SOLUTION=2) THEN  " + Environment.NewLine
            +" BEGIN  " + Environment.NewLine
            +"  /*BR*/  " + Environment.NewLine
            +" SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BR  VC  " + Environment.NewLine
            +" WHERE  " + Environment.NewLine
            +" UT.USER_ID=VC.USER_ID INTO :USER_COUNT;  " + Environment.NewLine
            +" TEMP_USER_COUNT=0;  " + Environment.NewLine
            +" SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT  " + Environment.NewLine
            +" LEFT OUTER JOIN  " + Environment.NewLine
            +" COMPUTER_USER_TABLE CUT  " + Environment.NewLine
            +" ON (UT.USER_ID = CUT.USER_ID)  " + Environment.NewLine
            +" WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT;  " + Environment.NewLine
            +"  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine
            +"  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*COMPUTER*/  " + Environment.NewLine
            +"     IF(USER_COUNT>0) THEN  " + Environment.NewLine
            +"     BEGIN  " + Environment.NewLine
            +"       IF (TEMP_USER_COUNT>0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       STR=' SELECT USER_ID,USER_NAME,  USER_KEY,  GROUP_NAME , LOGIN_COUNT,LOGIN_DESCRIPTION FROM  " + Environment.NewLine
            +"         (  " + Environment.NewLine
            +"         SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + Environment.NewLine
            +"         UT.USER_KEY,  " + Environment.NewLine
            +"         (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1),  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM  " + Environment.NewLine
            +"         USER_TABLE UT,  COMPUTER_USER_TABLE CUT,  COMPUTER_FEATURES CF,  USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"          AND   UT.USER_ID=CUT.USER_ID   AND  UT.USER_ID=UF.USER_ID   AND  " + Environment.NewLine
            +"         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            +"         AND   CF.EBR=1 AND  UF.EBR=1  UNION ALL  " + Environment.NewLine
            +"         SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine
            +"         GROUPNAME,   LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BR ('|| :GROUP_ID || ') UT,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE UT.USER_ID=UF.USER_ID AND UF.EBR=1  " + Environment.NewLine
            +"         )  " + Environment.NewLine
            +"         ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"          FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID, :USER_NAME,  :USER_KEY,  :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"          DO  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"               COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"               IPADDRESSES = NULL;  " + Environment.NewLine
            +"               IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"               BEGIN  " + Environment.NewLine
            +"                 FOR  " + Environment.NewLine
            +"                 SELECT FIRST 10 C.COMPUTER_NAME,  " + Environment.NewLine
            +"                 C.IP_ADDRESS  " + Environment.NewLine
            +"                 FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"                 WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                 CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND   CU.LOGIN_STATUS = 1   AND   CF.COMPUTER_ID=C.COMPUTER_ID   AND  CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine
            +"                 AND   CF.EBR=1  " + Environment.NewLine
            +"               INTO :COMPUTER_NAME,   :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                 BEGIN  " + Environment.NewLine
            +"                  IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                  BEGIN  " + Environment.NewLine
            +"                   COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                  END  " + Environment.NewLine
            +"                  ELSE  " + Environment.NewLine
            +"                  BEGIN  " + Environment.NewLine
            +"                   COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                   END  " + Environment.NewLine
            +"                  IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                  BEGIN  " + Environment.NewLine
            +"                    IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                    END  " + Environment.NewLine
            +"                  ELSE  " + Environment.NewLine
            +"                  BEGIN  " + Environment.NewLine
            +"                    IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                  END  " + Environment.NewLine
            +"                 END  " + Environment.NewLine
            +"              END  " + Environment.NewLine
            +"         ELSE  " + Environment.NewLine
            +"         BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"         END  " + Environment.NewLine
            +"           SUSPEND;  " + Environment.NewLine
            +"         END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"         STR='SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + Environment.NewLine
            +"         UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID ='||:GROUP_ID || ' AND GROUP_TYPE=1),  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM  " + Environment.NewLine
            +"         USER_TABLE UT, COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF,  USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"          AND UT.USER_ID=CUT.USER_ID AND  UT.USER_ID=UF.USER_ID  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            +"         AND  CF.EBR=1 AND  UF.EBR=1  ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"          FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"     DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"          COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"          IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"          FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND  CU.LOGIN_STATUS = 1  " + Environment.NewLine
            +"                AND  CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND CF.EBR=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"         END  " + Environment.NewLine
            +"           SUSPEND;  " + Environment.NewLine
            +"         END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"     END  " + Environment.NewLine
            +"     ELSE  " + Environment.NewLine
            +"      /*USER_COUNT=0*/  " + Environment.NewLine
            +"     BEGIN  " + Environment.NewLine
            +"         STR='SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine
            +"         GROUPNAME,  " + Environment.NewLine
            +"         LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BR ('||:GROUP_ID ||') UT,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE UT.USER_ID=UF.USER_ID AND UF.EBR=1 ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"          FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME,:LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"        DO  " + Environment.NewLine
            +"          BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"          IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"          FROM COMPUTER_TABLE C,   COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                CU.USER_ID = U.USER_ID AND   U.USER_ID = :USER_ID AND   CU.LOGIN_STATUS = 1  " + Environment.NewLine
            +"                AND CF.COMPUTER_ID=C.COMPUTER_ID AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EBR=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"         BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"         END  " + Environment.NewLine
            +"         END  " + Environment.NewLine
            +"         ELSE  " + Environment.NewLine
            +"         BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"         END  " + Environment.NewLine
            +"           SUSPEND;  " + Environment.NewLine
            +"         END  " + Environment.NewLine
            +"     END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  ELSE  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*TERMINAL SERVER*/  " + Environment.NewLine
            +"  IF(USER_COUNT>0) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*USERCOUNT>0*/  " + Environment.NewLine
            +"  STR='SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND  " + Environment.NewLine
            +"         ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EBR=1)  " + Environment.NewLine
            +"         OR  " + Environment.NewLine
            +"         (UT.USER_ID=UF.USER_ID AND UF.EBR=1))  " + Environment.NewLine
            +"         AND  " + Environment.NewLine
            +"         CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            +"         AND  CF.EBR=1 AND UF.EBR=1 ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"  FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       STR='SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND U.USER_ID = '|| :USER_ID || ' AND  " + Environment.NewLine
            +"                CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND CF.EBR=1';  " + Environment.NewLine
            +"           FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"                :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  ELSE  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*USERCOUNT=0*/  " + Environment.NewLine
            +"   STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID ='|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND (UT.USER_ID=UF.USER_ID AND UF.EBR=1) AND UF.EBR=1  ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"    FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME,  C.IP_ADDRESS  " + Environment.NewLine
            +"          FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                CU.USER_ID = U.USER_ID AND  " + Environment.NewLine
            +"                U.USER_ID = :USER_ID AND  " + Environment.NewLine
            +"                CU.LOGIN_STATUS = 1   AND  CF.COMPUTER_ID=C.COMPUTER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EBR=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"             BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            BEGIN  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"            END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +" END  " + Environment.NewLine
            +" END  " + Environment.NewLine
            +" END  " + Environment.NewLine
            +"  IF(SOLUTION=3) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*PM*/  " + Environment.NewLine
            +"  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine
            +"  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*COMPUTER*/  " + Environment.NewLine
            +"  STR='SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"         WHERE  UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND  EPM=1 ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"         FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"         :USER_ID,:USER_NAME,:USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND  " + Environment.NewLine
            +"                U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID AND CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine
            +"                AND CF.EPM=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME,:IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  ELSE  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*TERMINAL SERVER*/  " + Environment.NewLine
            +"  STR='SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE  UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND UF.EPM=1 AND UF.USER_ID=UT.USER_ID  AND UF.USER_ID=CUT.USER_ID  " + Environment.NewLine
            +"         ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"         FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME,C.IP_ADDRESS  " + Environment.NewLine
            +"          FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND   U.USER_ID = :USER_ID AND  " + Environment.NewLine
            +"                CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine
            +"                AND CF.EPM=1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME,:IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  IF(SOLUTION=-1) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*CW*/  " + Environment.NewLine
            +"  FOR  " + Environment.NewLine
            +"     SELECT DISTINCT USER_ID,  USER_NAME,  USER_KEY, (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"            LOGIN_COUNT,  LOGIN_DESCRIPTION  " + Environment.NewLine
            +"     FROM USER_TABLE  " + Environment.NewLine
            +"     WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine
            +"     ORDER BY UPPER(USER_NAME)  " + Environment.NewLine
            +"     INTO :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME,:LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"    COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"    IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR  " + Environment.NewLine
            +"          SELECT FIRST 10 C.COMPUTER_NAME,  C.IP_ADDRESS  " + Environment.NewLine
            +"          FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U  " + Environment.NewLine
            +"          WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND  " + Environment.NewLine
            +"                U.USER_ID = :USER_ID AND   CU.LOGIN_STATUS = 1  " + Environment.NewLine
            +"          INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"            IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"            IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"            IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"            ELSE  " + Environment.NewLine
            +"            IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  ELSE  " + Environment.NewLine
            +"  /* NO SORTING */  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  IF(SOLUTION=0) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*AP*/  " + Environment.NewLine
            +"  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine
            +"   IF (LICENCE_MODE=0) THEN  " + Environment.NewLine
            +"   BEGIN  " + Environment.NewLine
            +"   /*COMPUTER*/  " + Environment.NewLine
            +"  FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine
            +"         AND  UT.USER_ID=CUT.USER_ID  AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND  EAP=1  " + Environment.NewLine
            +"          ORDER BY UPPER(USER_NAME)  " + Environment.NewLine
            +"         INTO :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"       COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"               FOR  " + Environment.NewLine
            +"               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"               FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND  " + Environment.NewLine
            +"                U.USER_ID = :USER_ID AND  CU.LOGIN_STATUS = 1 AND CF.COMPUTER_ID=C.COMPUTER_ID   AND  CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine
            +"                AND CF.EAP=1  " + Environment.NewLine
            +"                INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"   END  " + Environment.NewLine
            +"   ELSE  " + Environment.NewLine
            +"   BEGIN  " + Environment.NewLine
            +"   /*TERMINAL SERVER*/  " + Environment.NewLine
            +"  FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID = :GROUP_ID AND UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            +"         AND CF.EAP=1  AND  UF.EAP=1  AND UF.USER_ID=UT.USER_ID AND  UF.USER_ID=CUT.USER_ID  " + Environment.NewLine
            +"         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine
            +"         INTO :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"       COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"               FOR  " + Environment.NewLine
            +"               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C,COMPUTER_USER_TABLE CU,  " + Environment.NewLine
            +"               USER_TABLE U,COMPUTER_FEATURES CF WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND CF.EAP=1  " + Environment.NewLine
            +"                INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  IF(SOLUTION=1) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*BC*/  " + Environment.NewLine
            +"  SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BC  VC  " + Environment.NewLine
            +" WHERE  " + Environment.NewLine
            +" UT.USER_ID=VC.USER_ID INTO :USER_COUNT;  " + Environment.NewLine
            +" TEMP_USER_COUNT=0;  " + Environment.NewLine
            +" SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT  " + Environment.NewLine
            +" LEFT OUTER JOIN  " + Environment.NewLine
            +" COMPUTER_USER_TABLE CUT  " + Environment.NewLine
            +" ON (UT.USER_ID = CUT.USER_ID)  " + Environment.NewLine
            +" WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT;  " + Environment.NewLine
            +"  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine
            +"   IF (LICENCE_MODE=0) THEN  " + Environment.NewLine
            +"   BEGIN  " + Environment.NewLine
            +"   /*COMPUTER*/  " + Environment.NewLine
            +"   IF(USER_COUNT>0) THEN  " + Environment.NewLine
            +"   BEGIN  " + Environment.NewLine
            +"   IF(TEMP_USER_COUNT>0) THEN  " + Environment.NewLine
            +"   BEGIN  " + Environment.NewLine
            +"    FOR SELECT USER_ID,USER_NAME, USER_KEY, GROUP_NAME , LOGIN_COUNT,LOGIN_DESCRIPTION FROM  " + Environment.NewLine
            +"        (  " + Environment.NewLine
            +"        SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + Environment.NewLine
            +"        UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM  USER_TABLE UT,  COMPUTER_USER_TABLE CUT,  COMPUTER_FEATURES CF,  " + Environment.NewLine
            +"         USER_FEATURES UF  WHERE  UT.GROUP_ID = :GROUP_ID AND  UT.USER_ID=CUT.USER_ID  " + Environment.NewLine
            +"         AND  UT.USER_ID=UF.USER_ID  AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND  CF.EBC=1 AND  UF.EBC=1  " + Environment.NewLine
            +"         UNION ALL  " + Environment.NewLine
            +"        SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY, GROUPNAME,  " + Environment.NewLine
            +"         LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1  " + Environment.NewLine
            +"          )  " + Environment.NewLine
            +"         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine
            +"         INTO :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"       COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"               FOR  " + Environment.NewLine
            +"               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"               FROM COMPUTER_TABLE C,  " + Environment.NewLine
            +"               COMPUTER_USER_TABLE CU,  " + Environment.NewLine
            +"               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                CU.USER_ID = U.USER_ID AND   U.USER_ID = :USER_ID AND   CU.LOGIN_STATUS = 1   AND CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine
            +"                AND  CF.EBC=1  " + Environment.NewLine
            +"                INTO :COMPUTER_NAME,   :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"   END  " + Environment.NewLine
            +"   ELSE  " + Environment.NewLine
            +"   BEGIN  " + Environment.NewLine
            +"     FOR SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM  " + Environment.NewLine
            +"         USER_TABLE UT,  COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF, USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID = :GROUP_ID  AND UT.USER_ID=CUT.USER_ID  AND UT.USER_ID=UF.USER_ID  AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            +"         AND  CF.EBC=1 AND   UF.EBC=1  ORDER BY UPPER(USER_NAME)  " + Environment.NewLine
            +"         INTO :USER_ID, :USER_NAME, :USER_KEY,  :GROUPNAME,  :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"       COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"               FOR  " + Environment.NewLine
            +"               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"               FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND  " + Environment.NewLine
            +"                CU.LOGIN_STATUS = 1    AND  CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"                AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EBC=1  " + Environment.NewLine
            +"                INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  ELSE  " + Environment.NewLine
            +"  /*USER_COUNT=0*/  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"      FOR  SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine
            +"       GROUPNAME, LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BC (:GROUP_ID) UT,USER_FEATURES UF  " + Environment.NewLine
            +"       WHERE UT.USER_ID=UF.USER_ID AND UF.EBC=1 ORDER BY UPPER(USER_NAME) INTO  " + Environment.NewLine
            +"          :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"       COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"               FOR  " + Environment.NewLine
            +"               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND  " + Environment.NewLine
            +"                CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"                AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EBC=1  " + Environment.NewLine
            +"                INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"   END  " + Environment.NewLine
            +"   ELSE  " + Environment.NewLine
            +"   BEGIN  " + Environment.NewLine
            +"   /*TERMINAL SERVER*/  " + Environment.NewLine
            +"    IF(USER_COUNT>0) THEN  " + Environment.NewLine
            +"     BEGIN  " + Environment.NewLine
            +"     FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE  " + Environment.NewLine
            +"        WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE   UT.GROUP_ID = :GROUP_ID  " + Environment.NewLine
            +"         AND ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EBC=1)  " + Environment.NewLine
            +"          OR   (UT.USER_ID=UF.USER_ID AND UF.EBC=1))   AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1  AND  UF.EBC=1  " + Environment.NewLine
            +"         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine
            +"         INTO :USER_ID, :USER_NAME,:USER_KEY, :GROUPNAME,:LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"       COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"               FOR  " + Environment.NewLine
            +"               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"               FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND  " + Environment.NewLine
            +"                CU.LOGIN_STATUS = 1   AND CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"                AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND CF.EBC=1  " + Environment.NewLine
            +"                INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"     END  " + Environment.NewLine
            +"     ELSE  " + Environment.NewLine
            +"     BEGIN  " + Environment.NewLine
            +"     /*USERCOUNT=0*/  " + Environment.NewLine
            +"     STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE UT.GROUP_ID ='|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND (UT.USER_ID=UF.USER_ID AND UF.EBC=1) AND UF.EBC=1 ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"    FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"       COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"               FOR  " + Environment.NewLine
            +"               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"               FROM COMPUTER_TABLE C,  COMPUTER_USER_TABLE CU,  " + Environment.NewLine
            +"               USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1  " + Environment.NewLine
            +"                AND  CF.COMPUTER_ID=C.COMPUTER_ID  AND  CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EBC=1  " + Environment.NewLine
            +"                INTO :COMPUTER_NAME,  " + Environment.NewLine
            +"               :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"     END  " + Environment.NewLine
            +"   END  " + Environment.NewLine
            +"   END  " + Environment.NewLine
            +"  IF(SOLUTION=2) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*BR*/  " + Environment.NewLine
            +"  SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT,VUSER_COUNT_BR  VC  " + Environment.NewLine
            +" WHERE  " + Environment.NewLine
            +" UT.USER_ID=VC.USER_ID INTO :USER_COUNT;  " + Environment.NewLine
            +" TEMP_USER_COUNT=0;  " + Environment.NewLine
            +" SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT  " + Environment.NewLine
            +" LEFT OUTER JOIN  " + Environment.NewLine
            +" COMPUTER_USER_TABLE CUT  " + Environment.NewLine
            +" ON (UT.USER_ID = CUT.USER_ID)  " + Environment.NewLine
            +" WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT;  " + Environment.NewLine
            +"  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine
            +"     IF (LICENCE_MODE=0) THEN  " + Environment.NewLine
            +"     BEGIN  " + Environment.NewLine
            +"       /*COMPUTER*/  " + Environment.NewLine
            +"       IF(USER_COUNT>0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"         IF(TEMP_USER_COUNT>0) THEN  " + Environment.NewLine
            +"         BEGIN  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"         STR='SELECT USER_ID,USER_NAME, USER_KEY, GROUP_NAME ,  " + Environment.NewLine
            +"        LOGIN_COUNT,LOGIN_DESCRIPTION FROM  " + Environment.NewLine
            +"        (  " + Environment.NewLine
            +"        SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME,  " + Environment.NewLine
            +"        UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1),  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM  " + Environment.NewLine
            +"         USER_TABLE UT, COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF, USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND UT.USER_ID=CUT.USER_ID  " + Environment.NewLine
            +"         AND  UT.USER_ID=UF.USER_ID  " + Environment.NewLine
            +"         AND CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            +"         AND  CF.EBR=1 AND UF.EBR=1 UNION ALL  " + Environment.NewLine
            +"         SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine
            +"         GROUPNAME,LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BR ('|| :GROUP_ID || ') UT,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE UT.USER_ID=UF.USER_ID AND UF.EBR=1 )  " + Environment.NewLine
            +"         ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"   FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID,:USER_NAME, :USER_KEY, :GROUPNAME,:LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"          DO  " + Environment.NewLine
            +"          BEGIN  " + Environment.NewLine
            +"          COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"               STR='SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"               FROM COMPUTER_TABLE C,COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND  " + Environment.NewLine
            +"               U.USER_ID = '||:USER_ID || ' AND  " + Environment.NewLine
            +"               CU.LOGIN_STATUS = 1 AND CF.COMPUTER_ID=C.COMPUTER_ID AND CF.COMPUTER_ID=CU.COMPUTER_ID  " + Environment.NewLine
            +"               AND CF.EBR=1';  " + Environment.NewLine
            +"               FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"               :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                       COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                       COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                       IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                       IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"          SUSPEND;  " + Environment.NewLine
            +"          END  " + Environment.NewLine
            +"        END  " + Environment.NewLine
            +"         ELSE  " + Environment.NewLine
            +"         BEGIN  " + Environment.NewLine
            +"         FOR SELECT  DISTINCT  UT.USER_ID, UT.USER_NAME, UT.USER_KEY, (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID =  :GROUP_ID   AND GROUP_TYPE=1),  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM  " + Environment.NewLine
            +"         USER_TABLE UT, COMPUTER_USER_TABLE CUT, COMPUTER_FEATURES CF, USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID = :GROUP_ID  AND UT.USER_ID=CUT.USER_ID AND    UT.USER_ID=UF.USER_ID AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND  UF.EBR=1  " + Environment.NewLine
            +"         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine
            +"         INTO  " + Environment.NewLine
            +"          :USER_ID, :USER_NAME, :USER_KEY,:GROUPNAME,:LOGIN_COUNT,  " + Environment.NewLine
            +"          :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"          DO  " + Environment.NewLine
            +"          BEGIN  " + Environment.NewLine
            +"               COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"               IPADDRESSES = NULL;  " + Environment.NewLine
            +"               IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                STR=' SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"                FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"                WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND  " + Environment.NewLine
            +"                U.USER_ID = '||:USER_ID || ' AND  " + Environment.NewLine
            +"                CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND CF.EBR=1';  " + Environment.NewLine
            +"                FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"                :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"                DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                      COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                      COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                      IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                      IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"          SUSPEND;  " + Environment.NewLine
            +"          END  " + Environment.NewLine
            +"         END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       /*USER_COUNT=0*/  " + Environment.NewLine
            +"       STR='SELECT DISTINCT UT.USER_ID,USER_NAME,USER_KEY,  " + Environment.NewLine
            +"       GROUPNAME, LOGIN_COUNT,LOGIN_DESCRIPTION FROM USERS_GET_IMPORTED_BR ('|| :GROUP_ID || ') UT,USER_FEATURES UF  " + Environment.NewLine
            +"       WHERE UT.USER_ID=UF.USER_ID AND UF.EBR=1 ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"          FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"           :USER_ID, :USER_NAME,:USER_KEY,:GROUPNAME,:LOGIN_COUNT,:LOGIN_DESCRIPTION  " + Environment.NewLine
            +"          DO  " + Environment.NewLine
            +"          BEGIN  " + Environment.NewLine
            +"          COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"                STR='SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU,  " + Environment.NewLine
            +"                USER_TABLE U,COMPUTER_FEATURES CF WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                CU.USER_ID = U.USER_ID AND U.USER_ID = ' ||:USER_ID|| ' AND CU.LOGIN_STATUS = 1 AND CF.COMPUTER_ID=C.COMPUTER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID AND CF.EBR=1';  " + Environment.NewLine
            +"                FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"               :COMPUTER_NAME,:IP_ADDRESS  " + Environment.NewLine
            +"                DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                       COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                       COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                      IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                      IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"          SUSPEND;  " + Environment.NewLine
            +"          END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"     END  " + Environment.NewLine
            +"     ELSE  " + Environment.NewLine
            +"     BEGIN  " + Environment.NewLine
            +"       /*TERMINAL SERVER*/  " + Environment.NewLine
            +"       IF(USER_COUNT>0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"         STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '|| :GROUP_ID || ' AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE UT.GROUP_ID = '|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND ((UT.USER_ID=CUT.USER_ID AND UT.USER_ID=UF.USER_ID AND UF.EBR=1)  " + Environment.NewLine
            +"         OR (UT.USER_ID=UF.USER_ID AND UF.EBR=1)) AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1  AND UF.EBR=1  ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"     FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID,:USER_NAME,:USER_KEY, :GROUPNAME, :LOGIN_COUNT,  " + Environment.NewLine
            +"          :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"          DO  " + Environment.NewLine
            +"          BEGIN  " + Environment.NewLine
            +"           COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"           IPADDRESSES = NULL;  " + Environment.NewLine
            +"          IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"          BEGIN  " + Environment.NewLine
            +"               FOR  " + Environment.NewLine
            +"                SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1 AND CF.COMPUTER_ID=C.COMPUTER_ID AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND CF.EBR=1 INTO :COMPUTER_NAME, :IP_ADDRESS  " + Environment.NewLine
            +"                DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                       COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                       COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                       IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                       IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"          END  " + Environment.NewLine
            +"          ELSE  " + Environment.NewLine
            +"          BEGIN  " + Environment.NewLine
            +"               COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"          END  " + Environment.NewLine
            +"           SUSPEND;  " + Environment.NewLine
            +"          END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"        /*USERCOUNT=0*/  " + Environment.NewLine
            +"         STR='SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = '||:GROUP_ID || 'AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM USER_TABLE UT,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE UT.GROUP_ID ='|| :GROUP_ID || '  " + Environment.NewLine
            +"         AND (UT.USER_ID=UF.USER_ID AND UF.EBR=1)  " + Environment.NewLine
            +"         AND  UF.EBR=1  " + Environment.NewLine
            +"         ORDER BY UPPER(USER_NAME)';  " + Environment.NewLine
            +"         FOR EXECUTE STATEMENT(STR) INTO  " + Environment.NewLine
            +"          :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"          DO  " + Environment.NewLine
            +"          BEGIN  " + Environment.NewLine
            +"  COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"       FOR SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  FROM COMPUTER_TABLE C,  " + Environment.NewLine
            +"               COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID  AND  " + Environment.NewLine
            +"                CU.LOGIN_STATUS = 1   AND  CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"                AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND  CF.EBR=1 INTO  " + Environment.NewLine
            +"                :COMPUTER_NAME,  " + Environment.NewLine
            +"                :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     BEGIN  " + Environment.NewLine
            +"                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                     END  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"          SUSPEND;  " + Environment.NewLine
            +"          END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"     END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  IF(SOLUTION=3) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*PM*/  " + Environment.NewLine
            +"  SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE;  " + Environment.NewLine
            +"  IF (LICENCE_MODE=0) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*COMPUTER*/  " + Environment.NewLine
            +"  FOR SELECT  DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID = :GROUP_ID AND UT.USER_ID=CUT.USER_ID  " + Environment.NewLine
            +"         AND CUT.COMPUTER_ID=CF.COMPUTER_ID AND EPM=1  " + Environment.NewLine
            +"         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine
            +"         INTO :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME, :LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"       COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"               FOR  " + Environment.NewLine
            +"               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"               FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU,  USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND  U.USER_ID = :USER_ID AND  " + Environment.NewLine
            +"                CU.LOGIN_STATUS = 1  AND CF.COMPUTER_ID=C.COMPUTER_ID  AND CF.COMPUTER_ID=CU.COMPUTER_ID  AND   CF.EPM=1  " + Environment.NewLine
            +"                INTO :COMPUTER_NAME,:IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  ELSE  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*TERMINAL SERVER*/  " + Environment.NewLine
            +"  FOR SELECT DISTINCT  UT.USER_ID,UT.USER_NAME, UT.USER_KEY,  " + Environment.NewLine
            +"        (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,  " + Environment.NewLine
            +"         UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION  " + Environment.NewLine
            +"         FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF  " + Environment.NewLine
            +"         WHERE  " + Environment.NewLine
            +"         UT.GROUP_ID = :GROUP_ID AND UT.USER_ID=CUT.USER_ID  AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  " + Environment.NewLine
            +"         AND  CF.EPM=1  AND UF.EPM=1  AND UF.USER_ID=UT.USER_ID AND  UF.USER_ID=CUT.USER_ID  " + Environment.NewLine
            +"         ORDER BY UPPER(USER_NAME)  " + Environment.NewLine
            +"         INTO :USER_ID, :USER_NAME, :USER_KEY, :GROUPNAME,:LOGIN_COUNT, :LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"       COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"               FOR  " + Environment.NewLine
            +"               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"               FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU, USER_TABLE U,COMPUTER_FEATURES CF  " + Environment.NewLine
            +"               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND  " + Environment.NewLine
            +"                CU.LOGIN_STATUS = 1 AND CF.COMPUTER_ID=C.COMPUTER_ID  " + Environment.NewLine
            +"                AND CF.COMPUTER_ID=CU.COMPUTER_ID AND CF.EPM=1  " + Environment.NewLine
            +"                INTO :COMPUTER_NAME,  " + Environment.NewLine
            +"               :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  IF(SOLUTION=-1) THEN  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"  /*CW*/  " + Environment.NewLine
            +"  FOR  " + Environment.NewLine
            +"     SELECT  DISTINCT  USER_ID, USER_NAME,USER_KEY,  " + Environment.NewLine
            +"            (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),  " + Environment.NewLine
            +"            LOGIN_COUNT, LOGIN_DESCRIPTION  " + Environment.NewLine
            +"     FROM USER_TABLE  " + Environment.NewLine
            +"     WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine
            +"     ORDER BY UPPER(USER_NAME)  " + Environment.NewLine
            +"     INTO :USER_ID,:USER_NAME, :USER_KEY,:GROUPNAME,  " + Environment.NewLine
            +"          :LOGIN_COUNT,:LOGIN_DESCRIPTION  " + Environment.NewLine
            +"  DO  " + Environment.NewLine
            +"  BEGIN  " + Environment.NewLine
            +"       COMPUTER_NAMES = NULL;  " + Environment.NewLine
            +"       IPADDRESSES = NULL;  " + Environment.NewLine
            +"       IF (LOGIN_COUNT > 0) THEN  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"               FOR  " + Environment.NewLine
            +"               SELECT FIRST 10 C.COMPUTER_NAME, C.IP_ADDRESS  " + Environment.NewLine
            +"               FROM COMPUTER_TABLE C, COMPUTER_USER_TABLE CU,USER_TABLE U  " + Environment.NewLine
            +"               WHERE C.COMPUTER_ID = CU.COMPUTER_ID AND  " + Environment.NewLine
            +"                CU.USER_ID = U.USER_ID AND U.USER_ID = :USER_ID AND CU.LOGIN_STATUS = 1  " + Environment.NewLine
            +"                INTO :COMPUTER_NAME,  " + Environment.NewLine
            +"               :IP_ADDRESS  " + Environment.NewLine
            +"               DO  " + Environment.NewLine
            +"                BEGIN  " + Environment.NewLine
            +"                     IF (COMPUTER_NAMES IS NULL) THEN  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAME;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     COMPUTER_NAMES = COMPUTER_NAMES || ', ' || COMPUTER_NAME;  " + Environment.NewLine
            +"   " + Environment.NewLine
            +"                     IF (IPADDRESSES IS NULL) THEN  " + Environment.NewLine
            +"                     IPADDRESSES = IP_ADDRESS;  " + Environment.NewLine
            +"                     ELSE  " + Environment.NewLine
            +"                     IPADDRESSES = IPADDRESSES || ', ' || IP_ADDRESS;  " + Environment.NewLine
            +"                END  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"       ELSE  " + Environment.NewLine
            +"       BEGIN  " + Environment.NewLine
            +"              COMPUTER_NAMES = '';  " + Environment.NewLine
            +"              IPADDRESSES = '';  " + Environment.NewLine
            +"       END  " + Environment.NewLine
            +"  SUSPEND;  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +"  END  " + Environment.NewLine
            +" END";
    }
  }
}
