/*
 * Each method returns the text of a Firebird PSQL ALTER PROCEDURE statement as a string; the C#
 * itself runs no SQL. The procedures cover user records and their links to computers.
 * USER_SET_DETAILS looks up a computer and user by name and calls USER_PUT_DETAILS through EXECUTE
 * PROCEDURE to create a missing user. USERS_GET_IMPORTED_BC lists a group's users, choosing its
 * result set by whether any of them lack a computer link.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        // Alter the USER_PUT_DETAILS stored procedure
        public string USER_PUT_DETAILS()
        {
            // The procedure returns USER_ID 0 when SETTINGS_TABLE row 1 names no target group, or
            // names one that is not a GROUP_TYPE 1 group. Otherwise it inserts the user with key
            // 'U' plus the name (so alice becomes Ualice), user settings off and a login count of
            // 0. It then takes MAX(USER_ID) as the new id. A computer link is added only when
            // COMPUTER_ID is not 0, and its LOGIN_TIME is set only when LOGIN_STATUS is 1,
            // otherwise it stays null. After both branches, a user with no computer links gets
            // EBC, EBR, EAP and EPM set to 0 in USER_FEATURES.
            return
                @" ALTER PROCEDURE USER_PUT_DETAILS(
   USER_NAME VARCHAR(63) CHARACTER SET NONE,
   LOGIN_STATUS SMALLINT,
   COMPUTER_ID INTEGER,
   LOGIN_DESCRIPTION VARCHAR(100) CHARACTER SET WIN1251)
 RETURNS(
   USER_ID INTEGER)
 AS
 DECLARE VARIABLE GROUP_ID INTEGER;
 DECLARE VARIABLE USER_KEY VARCHAR(50);
 DECLARE VARIABLE ON_INTERNET SMALLINT;
 DECLARE VARIABLE TIMER_STARTTIME TIMESTAMP;
 DECLARE VARIABLE TIMER_PERIOD TIMESTAMP;
 DECLARE VARIABLE APPLY_USERWISE_SETTINGS SMALLINT;
 DECLARE VARIABLE TIMER_TYPE SMALLINT;
 DECLARE VARIABLE SCHEDULE_TYPE SMALLINT;
 DECLARE VARIABLE INTERNET_STATUS VARCHAR(20);
 DECLARE VARIABLE TEMP_GROUP_ID INTEGER;
 DECLARE VARIABLE DEVICE_LOCK INTEGER;
 DECLARE VARIABLE LOGIN_TIME TIMESTAMP;
 DECLARE VARIABLE COMPUSER_COUNT INTEGER;
 BEGIN
   
 /* SELECT THE GROUP UNDER WHICH COMPUTER TO BE ADDED */
  SELECT ADDTOGROUPUSER FROM SETTINGS_TABLE WHERE SETTINGS_ID = 1 INTO :TEMP_GROUP_ID;
  IF (TEMP_GROUP_ID IS NULL) THEN
  BEGIN
       USER_ID = 0;
  END
  ELSE
  BEGIN
       /* CHECK IT IS EXISTS IN GROUP TABLE */
     SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID = :TEMP_GROUP_ID AND GROUP_TYPE=1 INTO GROUP_ID ;
     IF (GROUP_ID IS NULL) THEN
     BEGIN
          USER_ID = 0;
     END
     ELSE
     BEGIN
          /* ASSIGNS THE COMPUTER_KEY */
          USER_KEY='U'|| USER_NAME;
          APPLY_USERWISE_SETTINGS=0;
          INSERT INTO USER_TABLE (GROUP_ID, USER_KEY, USER_NAME, ENABLE_USER_SETTINGS, LOGIN_COUNT, LOGIN_DESCRIPTION)
          VALUES(:GROUP_ID, :USER_KEY, :USER_NAME, :APPLY_USERWISE_SETTINGS, 0, :LOGIN_DESCRIPTION);
          SELECT MAX(USER_ID) FROM USER_TABLE INTO: USER_ID;
          IF (USER_ID IS NOT NULL and COMPUTER_ID <> 0) THEN
          BEGIN
               IF (LOGIN_STATUS = 1) THEN
 	          BEGIN
 		           LOGIN_TIME = CURRENT_TIMESTAMP;
               END
 	          INSERT INTO COMPUTER_USER_TABLE (COMPUTER_ID, USER_ID, LOGIN_STATUS, LOGIN_TIME) VALUES (:COMPUTER_ID, :USER_ID, :LOGIN_STATUS, :LOGIN_TIME);
          END
     END
   
   
     END
   
     SELECT COUNT(USER_ID) FROM COMPUTER_USER_TABLE WHERE USER_ID=:USER_ID INTO :COMPUSER_COUNT;
     IF(COMPUSER_COUNT<=0) THEN
     BEGIN
     UPDATE USER_FEATURES SET
     EBC=0,
     EBR=0,
     EAP=0,
     EPM=0  WHERE  USER_ID=:USER_ID;
     END
   
     SUSPEND;
   
 END;";
        }

        // Alter the USERS_GET_IMPORTED_BC stored procedure
        public string USERS_GET_IMPORTED_BC()
        {
            // The procedure first counts the group's users that have no COMPUTER_USER_TABLE row.
            // If there is at least one, it returns only those users. If there are none, it returns
            // the group's users that are linked to a computer whose COMPUTER_FEATURES row has EBC
            // = 1. The group name comes from a subquery limited to GROUP_TYPE 1, so it is null for
            // other group types. DISTINCT keeps a user with several matching computer links from
            // appearing more than once.
            return
                @" ALTER PROCEDURE USERS_GET_IMPORTED_BC(
   GROUP_ID INTEGER)
 RETURNS(
   USER_ID INTEGER,
   USER_NAME VARCHAR(63) CHARACTER SET NONE,
   USER_KEY VARCHAR(50) CHARACTER SET NONE,
   GROUPNAME VARCHAR(100) CHARACTER SET NONE,
   LOGIN_COUNT INTEGER,
   LOGIN_DESCRIPTION VARCHAR(100) CHARACTER SET NONE)
 AS
 DECLARE VARIABLE TEMP_USER_COUNT INTEGER;
 BEGIN
 SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT
 LEFT OUTER JOIN
 COMPUTER_USER_TABLE CUT
 ON (UT.USER_ID = CUT.USER_ID)
 WHERE CUT.USER_ID IS NULL AND UT.GROUP_ID=:GROUP_ID INTO :TEMP_USER_COUNT;
 IF (TEMP_USER_COUNT>0) THEN
 BEGIN
      FOR SELECT
      DISTINCT UT.USER_ID,
      UT.USER_NAME,
      UT.USER_KEY,
      (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1),
      UT.LOGIN_COUNT,
      UT.LOGIN_DESCRIPTION
      FROM   USER_TABLE UT
      LEFT OUTER JOIN
      COMPUTER_USER_TABLE CUT
      ON (UT.USER_ID = CUT.USER_ID)
      WHERE CUT.USER_ID IS NULL
      AND
      UT.GROUP_ID=:GROUP_ID
      INTO
      USER_ID,
      USER_NAME,
      USER_KEY,
      GROUPNAME,
      LOGIN_COUNT,
      LOGIN_DESCRIPTION
      DO
      BEGIN
      SUSPEND;
      END
      END
 ELSE
 BEGIN
 FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME, UT.USER_KEY,
   (SELECT GROUP_NAME FROM GROUP_TABLE WHERE GROUP_ID = :GROUP_ID AND GROUP_TYPE=1) ,
   UT.LOGIN_COUNT,UT.LOGIN_DESCRIPTION
   FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF
   WHERE
   UT.GROUP_ID = :GROUP_ID 
   AND
   UT.USER_ID=CUT.USER_ID 
   AND
   CUT.COMPUTER_ID=CF.COMPUTER_ID
   AND
   EBC=1
   INTO
   USER_ID,
   USER_NAME,
   USER_KEY,
   GROUPNAME,
   LOGIN_COUNT,
   LOGIN_DESCRIPTION
   DO
    BEGIN
     SUSPEND;
    END
 END
   
 END;";
        }

        // Alter the USER_SET_DETAILS stored procedure
        public string USER_SET_DETAILS()
        {
            // Computer and user names are matched without regard to case, and an unknown computer
            // returns 0. For a known user, the description changes only when a non-null one is
            // passed. An existing link gets LOGIN_TIME when LOGIN_STATUS is 1 and LOGOFF_TIME for
            // any other value, including the default null, since the test null = 1 is not true. If
            // there is no link yet, a login inserts one, while a logoff returns 0 and writes
            // nothing. An unknown user is created through USER_PUT_DETAILS only on login.
            return
                @" ALTER PROCEDURE USER_SET_DETAILS(
   USER_NAME VARCHAR(63) CHARACTER SET WIN1251,
   COMPUTER_NAME VARCHAR(63) CHARACTER SET WIN1251,
   LOGIN_STATUS SMALLINT DEFAULT NULL,
   LOGIN_DESCRIPTION VARCHAR(100) CHARACTER SET WIN1251 DEFAULT NULL)
 RETURNS(
   USER_ID INTEGER)
 AS
 DECLARE VARIABLE USERCOUNT INTEGER;
 DECLARE VARIABLE NOL INTEGER;
 DECLARE VARIABLE COMPUTER_ID INTEGER;
 DECLARE VARIABLE COMPUTER_USER_ID INTEGER;
 BEGIN
 /* UPDATES THE USER */
   SELECT COMPUTER_ID
   FROM COMPUTER_TABLE
   WHERE UPPER(COMPUTER_NAME) = UPPER(:COMPUTER_NAME)
   INTO :COMPUTER_ID;
   IF (COMPUTER_ID IS NOT NULL) THEN
   BEGIN
        SELECT USER_ID
        FROM USER_TABLE
        WHERE UPPER(USER_NAME) = UPPER(:USER_NAME)
        INTO :USER_ID;
        IF (USER_ID IS NOT NULL) THEN
       BEGIN
             /* UPDATE THE LOGIN DESCRIPTION */
             if (LOGIN_DESCRIPTION IS NOT NULL) THEN
             BEGIN
                UPDATE USER_TABLE SET LOGIN_DESCRIPTION = :LOGIN_DESCRIPTION WHERE USER_ID = :USER_ID;
             END
                    SELECT COMPUTER_USER_ID
                    FROM COMPUTER_USER_TABLE
                    WHERE COMPUTER_ID = :COMPUTER_ID AND
                    USER_ID = :USER_ID
                    INTO :COMPUTER_USER_ID; /* CHECK THE USER AND COMPUTER EXIST IN THE COMPUTERUSER TABLE */
             IF (COMPUTER_USER_ID IS NOT NULL) THEN
             BEGIN
                  IF(LOGIN_STATUS=1) THEN /* LOGIN */
                  BEGIN
                  UPDATE COMPUTER_USER_TABLE SET LOGIN_STATUS = :LOGIN_STATUS, LOGIN_TIME = CURRENT_TIMESTAMP WHERE COMPUTER_USER_ID = :COMPUTER_USER_ID;
                  END
                  ELSE /* LOGOFF */
                  BEGIN
                  UPDATE COMPUTER_USER_TABLE SET LOGIN_STATUS = :LOGIN_STATUS, LOGOFF_TIME = CURRENT_TIMESTAMP WHERE COMPUTER_USER_ID = :COMPUTER_USER_ID;
                  END
             END
             ELSE
             BEGIN
                  /* INSERT INTO THE COMPUTER USER TABLE */
                  IF (LOGIN_STATUS=1) THEN /* LOGIN */
                  BEGIN
                       INSERT INTO COMPUTER_USER_TABLE(COMPUTER_ID, USER_ID, LOGIN_STATUS, LOGIN_TIME) VALUES(:COMPUTER_ID, :USER_ID, :LOGIN_STATUS, CURRENT_TIMESTAMP);
                  END
                  ELSE /* LOGOFF */
                  BEGIN
                       USER_ID=0;
                  END
             END
        END
        ELSE
        BEGIN
             /* INSERT THE USER */
             IF (LOGIN_STATUS=1) THEN
             BEGIN
                  EXECUTE PROCEDURE USER_PUT_DETAILS(:USER_NAME, :LOGIN_STATUS, :COMPUTER_ID, :LOGIN_DESCRIPTION) RETURNING_VALUES(:USER_ID);
             END
             ELSE
             BEGIN
                  USER_ID=0;
             END
        END
   END
   ELSE
   BEGIN
        USER_ID=0;
   
    END
 SUSPEND;
 END;";

        }
    }
}
