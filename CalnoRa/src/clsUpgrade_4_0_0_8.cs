/*
 * Builds, as plain strings, the SQL text for two Firebird-style database objects. The first is an
 * after-delete trigger on REGISTRATION_TABLE that clears per-solution settings. The second is a
 * new body for the CLIENT_GET_COUNT procedure, which reports connected and disconnected users and
 * computers. Neither method opens a connection or keeps state, and the two strings do not depend
 * on each other; the caller executes the returned text. Every source line is joined with
 * Environment.NewLine, so the line endings inside the SQL follow the host platform.
 */
using System;
using System.Collections.Generic;

namespace CalnoRa
{
    /// <summary>
    /// Stateless holder of the SQL text for this upgrade step. Each method builds a new string on
    /// every call, so the methods can be called any number of times and in any order.
    /// </summary>
    public class clsUpgrade_4_0_0_8
    {
        /// <summary>
        /// Returns a CREATE TRIGGER statement. Because it uses CREATE and not ALTER, running it on
        /// a database that already has a trigger of this name raises an error. The trigger fires
        /// after the delete, once for each deleted REGISTRATION_TABLE row, and branches on that
        /// row's OLD.SOLUTION. Only the values 1, 2 and 3 do anything; a deleted row with SOLUTION
        /// 0, -1 or any other value leaves every table untouched. POSITION 1 sets its firing order
        /// among other after-delete triggers on the same table.
        /// </summary>
        public string CLEAR_SOLUTION_SETTINGS()
        {
            // Most statements in each branch act on the whole target table with no WHERE clause,
            // so deleting one registration row clears those settings for every group and computer.
            // The rows that survive are fixed by the filters: categories 1 and 2, ports 80 and
            // 443, and report profile 1. Only the email settings row with SETTINGS_ID 1 is reset,
            // to port 25 with authentication off. For example, deleting a row with SOLUTION=2
            // empties BW_LOG_TABLE and URL_LOG_TABLE but leaves INTERNET_TABLE and URL_TABLE
            // unchanged.
            return @"CREATE TRIGGER CLEAR_SOLUTION_SETTINGS FOR REGISTRATION_TABLE " + Environment.NewLine +
 @" ACTIVE AFTER DELETE " + Environment.NewLine +
 @" POSITION 1 " + Environment.NewLine +
 @" AS " + Environment.NewLine +
 @" BEGIN " + Environment.NewLine +
 @" IF (OLD.SOLUTION=1) THEN " + Environment.NewLine +
 @" /*BC*/ " + Environment.NewLine +
 @" BEGIN " + Environment.NewLine +
 @" /*Remove Internet settings*/ " + Environment.NewLine +
 @" UPDATE INTERNET_TABLE SET INTERNET_ON=1,TIMER_STARTTIME=NULL, " + Environment.NewLine +
 @" TIMER_PERIOD=NULL,SCHEDULE_TYPE=1,SET_INTERNET_ON=1,PREV_SCHEDULE_TYPE=1, " + Environment.NewLine +
 @" INTERNET_MESSAGE=NULL; " + Environment.NewLine +
 @" /*Remove URL Filter settings*/ " + Environment.NewLine +
 @" DELETE FROM URL_TABLE; " + Environment.NewLine +
 @" /*Remove Download filter setings*/ " + Environment.NewLine +
 @" DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2); " + Environment.NewLine +
 @" DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2); " + Environment.NewLine +
 @" UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS=0; " + Environment.NewLine +
 @"    /*Remove Bypass Application setings*/ " + Environment.NewLine +
 @" DELETE FROM GROUP_BYPASS_EXE_TABLE; " + Environment.NewLine +
 @" /*Remove App Blocker setings*/ " + Environment.NewLine +
 @" DELETE FROM EXE_TABLE; " + Environment.NewLine +
 @" /*Remove AppBlocker Scheduler settings*/ " + Environment.NewLine +
 @" DELETE FROM GROUP_SCHEDULER_TABLE; " + Environment.NewLine +
 @" /*Remove Block Port Settings*/ " + Environment.NewLine +
 @" DELETE FROM GROUP_PORT_TABLE WHERE PORT_NUMBER <> 80 and PORT_NUMBER <> 443 ; " + Environment.NewLine +
 @" /* set The app_mode*/ " + Environment.NewLine +
 @" UPDATE SETTINGS_TABLE SET APP_MOD=0; " + Environment.NewLine +
 @" END " + Environment.NewLine +
 @" ELSE IF (OLD.SOLUTION=2) THEN " + Environment.NewLine +
 @" /*BR*/ " + Environment.NewLine +
 @" BEGIN " + Environment.NewLine +
 @" /*Remove profile settings*/ " + Environment.NewLine +
 @" DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID <> 1; " + Environment.NewLine +
 @" /*Remove Upload Scheduler settings*/ " + Environment.NewLine +
 @" DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE; " + Environment.NewLine +
 @"  /*Remove URL tracking Scheduler settings*/ " + Environment.NewLine +
 @" DELETE FROM GROUP_TRACK_SCHEDULER_TABLE; " + Environment.NewLine +
 @" /*Remove Excluded URL List settings*/ " + Environment.NewLine +
 @" DELETE FROM EXCLUDE_TABLE; " + Environment.NewLine +
 @" /*Remove Email setttings*/ " + Environment.NewLine +
 @" UPDATE EMAIL_SETTINGS_TABLE SET " + Environment.NewLine +
 @" DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL, " + Environment.NewLine +
 @" EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL, " + Environment.NewLine +
 @" AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0 WHERE " + Environment.NewLine +
 @" SETTINGS_ID=1; " + Environment.NewLine +
 @" /*Remove Bandwidth details*/ " + Environment.NewLine +
 @" DELETE FROM BW_LOG_TABLE; " + Environment.NewLine +
 @" /*Remove URL details*/ " + Environment.NewLine +
 @"  DELETE FROM URL_LOG_TABLE; " + Environment.NewLine +
 @" END " + Environment.NewLine +
 @" ELSE IF (OLD.SOLUTION=3) THEN " + Environment.NewLine +
 @" /*PM*/ " + Environment.NewLine +
 @" BEGIN " + Environment.NewLine +
 @" /*Remove Power Scheduler settings*/ " + Environment.NewLine +
 @"  DELETE FROM GROUP_SHT_SCHEDULER_TABLE; " + Environment.NewLine +
 @" /*Remove Shutdown Options*/ " + Environment.NewLine +
 @"  UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH=0, ENABLE_SHT_MSG=0; " + Environment.NewLine +
 @" END " + Environment.NewLine +
 @" END";
        }
        /// <summary>
        /// Returns an ALTER PROCEDURE statement, which replaces the body of an existing
        /// CLIENT_GET_COUNT and fails if that procedure does not exist yet. The procedure takes
        /// SOLUTION and OPERATOR_ID and, through SUSPEND, yields one row of four counts. These are
        /// users with LOGIN_COUNT above 0 and equal to 0, and computers with CONNECTION_STATUS 1
        /// and 0. Inside a matched branch COUNT gives 0 rather than NULL when nothing qualifies. A
        /// SOLUTION outside 0, 1, 2, 3 and -1 matches no branch, so all four outputs come back
        /// NULL.
        /// </summary>
        public string CLIENT_GET_COUNT()
        {
            // An OPERATOR_ID above 0 limits every count to groups linked to that operator through
            // OPERATOR_GROUP_TABLE; 0 or a negative value takes the unrestricted branch. For
            // SOLUTION 0 to 3 a computer needs its COMPUTER_FEATURES flag (EAP, EBC, EBR, EPM) set
            // to 1, while -1 applies no flag. In the unrestricted branch, SOLUTION 0 to 2 first
            // read MODE_OF_LICENCE. A value of 0 gives the per-computer counts. Any other value,
            // or NULL when no registration row exists, also requires the USER_FEATURES flag and
            // counts rows without DISTINCT, so a user on two flagged computers adds 2.
            return @" ALTER PROCEDURE CLIENT_GET_COUNT( " + Environment.NewLine +
            @"   SOLUTION INTEGER, " + Environment.NewLine +
            @"   OPERATOR_ID INTEGER) " + Environment.NewLine +
            @"  RETURNS( " + Environment.NewLine +
            @"    ON_COUNT_PC INTEGER, " + Environment.NewLine +
            @"    OFF_COUNT_PC INTEGER, " + Environment.NewLine +
            @"    ON_COUNT_USER INTEGER, " + Environment.NewLine +
            @"    OFF_COUNT_USER INTEGER) " + Environment.NewLine +
            @"  AS " + Environment.NewLine +
            @"  DECLARE VARIABLE LICENCE_MODE INTEGER; " + Environment.NewLine +
            @"  BEGIN " + Environment.NewLine +
            @"    /* PROCEDURE FOR GETTING CONNECTED AND NOT CONNECTED USERS AND CLIENTS*/ " + Environment.NewLine +
            @"   IF (OPERATOR_ID > 0) THEN " + Environment.NewLine +
            @"   /* OPERATOR CLIENT COUNT */ " + Environment.NewLine +
            @"   BEGIN " + Environment.NewLine +
            @"  IF(SOLUTION=0) THEN " + Environment.NewLine +
            @"   BEGIN " + Environment.NewLine +
            @"  /*AP*/ " + Environment.NewLine +
            @"    /* USER MODE */ " + Environment.NewLine +
            @"   SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"   SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER; " + Environment.NewLine +
            @"      /* PC MODE */ " + Environment.NewLine +
            @"   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"  END " + Environment.NewLine +
            @"  IF(SOLUTION=1) THEN " + Environment.NewLine +
            @"  BEGIN " + Environment.NewLine +
            @"  /*BC*/ " + Environment.NewLine +
            @"    /* USER MODE */ " + Environment.NewLine +
            @"   SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"   SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1 AND UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER; " + Environment.NewLine +
            @"      /* PC MODE */ " + Environment.NewLine +
            @"   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"  END " + Environment.NewLine +
            @"  IF(SOLUTION=2) THEN " + Environment.NewLine +
            @"  BEGIN " + Environment.NewLine +
            @"  /*BR*/ " + Environment.NewLine +
            @"    /* USER MODE */ " + Environment.NewLine +
            @"   SELECT  COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"   SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER; " + Environment.NewLine +
            @"      /* PC MODE */ " + Environment.NewLine +
            @"   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"  SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"  END " + Environment.NewLine +
            @" IF(SOLUTION=3) THEN " + Environment.NewLine +
            @"  BEGIN " + Environment.NewLine +
            @"  /*PM*/ " + Environment.NewLine +
            @"     /* USER MODE */ " + Environment.NewLine +
            @"   SELECT  COUNT(DISTINCT UT.USER_ID)  FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 AND UT.LOGIN_COUNT > 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"   SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, OPERATOR_GROUP_TABLE O, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE  UT.USER_ID=CUT.USER_ID AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 AND UT.LOGIN_COUNT = 0 AND UT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER; " + Environment.NewLine +
            @"      /* PC MODE */ " + Environment.NewLine +
            @"   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND  CT.CONNECTION_STATUS = 1 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"   SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT, OPERATOR_GROUP_TABLE O,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"   WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND  CT.CONNECTION_STATUS = 0 AND CT.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"  END " + Environment.NewLine +
            @"  IF(SOLUTION=-1) THEN " + Environment.NewLine +
            @"  BEGIN " + Environment.NewLine +
            @"  /*CW*/ " + Environment.NewLine +
            @"     /* USER MODE */ " + Environment.NewLine +
            @"    SELECT  COUNT(DISTINCT U.USER_ID) FROM USER_TABLE U, OPERATOR_GROUP_TABLE O WHERE U.LOGIN_COUNT > 0 AND U.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"    SELECT COUNT(DISTINCT U.USER_ID) FROM USER_TABLE U, OPERATOR_GROUP_TABLE O WHERE U.LOGIN_COUNT = 0 AND U.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_USER; " + Environment.NewLine +
            @"      /* PC MODE */ " + Environment.NewLine +
            @"    SELECT COUNT(C.COMPUTER_ID) FROM COMPUTER_TABLE C, OPERATOR_GROUP_TABLE O WHERE C.CONNECTION_STATUS = 1 AND C.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"    SELECT COUNT(C.COMPUTER_ID) FROM COMPUTER_TABLE C, OPERATOR_GROUP_TABLE O WHERE C.CONNECTION_STATUS = 0 AND C.GROUP_ID = O.GROUP_ID AND O.OPERATOR_ID = :OPERATOR_ID INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"  END " + Environment.NewLine +
            @"  END " + Environment.NewLine +
            @"   ELSE " + Environment.NewLine +
            @"  /* NORMAL COUNT */ " + Environment.NewLine +
            @"   BEGIN " + Environment.NewLine +
            @"   IF(SOLUTION=0) THEN " + Environment.NewLine +
            @"    BEGIN " + Environment.NewLine +
            @"    /*AP*/ " + Environment.NewLine +
            @"    SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE; " + Environment.NewLine +
            @"    IF (LICENCE_MODE=0) THEN " + Environment.NewLine +
            @"    BEGIN " + Environment.NewLine +
            @"    /*COMPUTER*/ " + Environment.NewLine +
            @"     /* USER MODE */ " + Environment.NewLine +
            @"      SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"      WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1  " + Environment.NewLine +
            @"      INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"      SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"      WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1  " + Environment.NewLine +
            @"      INTO  :OFF_COUNT_USER; " + Environment.NewLine +
            @"       /* PC MODE */ " + Environment.NewLine +
            @"      SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"      WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"      SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"      WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"    END " + Environment.NewLine +
            @"    ELSE " + Environment.NewLine +
            @"    BEGIN " + Environment.NewLine +
            @"     /*TERMINAL*/ " + Environment.NewLine +
            @"      /* USER MODE */ " + Environment.NewLine +
            @"      SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
            @"      WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND   UF.EAP=1 " + Environment.NewLine +
            @"         AND " + Environment.NewLine +
            @"         UF.USER_ID=UT.USER_ID " + Environment.NewLine +
            @"         AND " + Environment.NewLine +
            @"        UF.USER_ID=CUT.USER_ID INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"      SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,USER_FEATURES UF " + Environment.NewLine +
            @"      WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EAP=1 AND   UF.EAP=1 " + Environment.NewLine +
            @"         AND " + Environment.NewLine +
            @"         UF.USER_ID=UT.USER_ID " + Environment.NewLine +
            @"         AND " + Environment.NewLine +
            @"         UF.USER_ID=CUT.USER_ID INTO  :OFF_COUNT_USER; " + Environment.NewLine +
            @"       /* PC MODE */ " + Environment.NewLine +
            @"      SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"      WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"      SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"      WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"    END " + Environment.NewLine +
            @"   END " + Environment.NewLine +
            @"   IF(SOLUTION=1) THEN " + Environment.NewLine +
            @"   BEGIN " + Environment.NewLine +
            @"  /*BC*/ " + Environment.NewLine +
            @"     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE; " + Environment.NewLine +
            @"    IF (LICENCE_MODE=0) THEN " + Environment.NewLine +
            @"    BEGIN " + Environment.NewLine +
            @"    /*COMPUTER*/ " + Environment.NewLine +
            @"       /* USER MODE */ " + Environment.NewLine +
            @"     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0  AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1  " + Environment.NewLine +
            @"     INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF  " + Environment.NewLine +
            @"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1  " + Environment.NewLine +
            @"     INTO  :OFF_COUNT_USER; " + Environment.NewLine +
            @"       /* PC MODE */ " + Environment.NewLine +
            @"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"    END " + Environment.NewLine +
            @"   ELSE " + Environment.NewLine +
            @"    BEGIN " + Environment.NewLine +
            @"     /*TERMINAL*/ " + Environment.NewLine +
            @"       /* USER MODE */ " + Environment.NewLine +
            @"     SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF " + Environment.NewLine +
            @"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1 AND   UF.EBC=1 " + Environment.NewLine +
            @"        AND " + Environment.NewLine +
            @"        UF.USER_ID=UT.USER_ID " + Environment.NewLine +
            @"         AND " + Environment.NewLine +
            @"         UF.USER_ID=CUT.USER_ID INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"     SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF " + Environment.NewLine +
            @"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBC=1 AND   UF.EBC=1 " + Environment.NewLine +
            @"         AND " + Environment.NewLine +
            @"         UF.USER_ID=UT.USER_ID " + Environment.NewLine +
            @"         AND " + Environment.NewLine +
            @"         UF.USER_ID=CUT.USER_ID INTO  :OFF_COUNT_USER; " + Environment.NewLine +
            @"       /* PC MODE */ " + Environment.NewLine +
            @"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBC=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"    END " + Environment.NewLine +
            @"   END " + Environment.NewLine +
            @"   IF(SOLUTION=2) THEN " + Environment.NewLine +
            @"   BEGIN " + Environment.NewLine +
            @"   /*BR*/ " + Environment.NewLine +
            @"     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION =:SOLUTION INTO :LICENCE_MODE; " + Environment.NewLine +
            @"    IF (LICENCE_MODE=0) THEN " + Environment.NewLine +
            @"    BEGIN " + Environment.NewLine +
            @"    /*COMPUTER*/ " + Environment.NewLine +
            @"      /* USER MODE */ " + Environment.NewLine +
            @"     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"     SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 INTO  :OFF_COUNT_USER; " + Environment.NewLine +
            @"       /* PC MODE */ " + Environment.NewLine +
            @"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"    END " + Environment.NewLine +
            @"    ELSE " + Environment.NewLine +
            @"    BEGIN " + Environment.NewLine +
            @"     /*TERMINAL*/ " + Environment.NewLine +
            @"       /* USER MODE */ " + Environment.NewLine +
            @"     SELECT COUNT( UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF " + Environment.NewLine +
            @"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND " + Environment.NewLine +
            @"         UF.EBR=1 " + Environment.NewLine +
            @"         AND " + Environment.NewLine +
            @"         UF.USER_ID=UT.USER_ID " + Environment.NewLine +
            @"         AND " + Environment.NewLine +
            @"         UF.USER_ID=CUT.USER_ID INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"     SELECT COUNT(UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF " + Environment.NewLine +
            @"     WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EBR=1 AND " + Environment.NewLine +
            @"         UF.EBR=1 " + Environment.NewLine +
            @"         AND " + Environment.NewLine +
            @"         UF.USER_ID=UT.USER_ID " + Environment.NewLine +
            @"         AND " + Environment.NewLine +
            @"         UF.USER_ID=CUT.USER_ID INTO  :OFF_COUNT_USER; " + Environment.NewLine +
            @"       /* PC MODE */ " + Environment.NewLine +
            @"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"     SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"     WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EBR=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"    END " + Environment.NewLine +
            @"    END " + Environment.NewLine +
            @"   IF(SOLUTION=3) THEN " + Environment.NewLine +
            @"   BEGIN " + Environment.NewLine +
            @"   /*PM*/ " + Environment.NewLine +
            @"      /* USER MODE */ " + Environment.NewLine +
            @"       SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"       WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT > 0 AND  CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"       SELECT COUNT(DISTINCT UT.USER_ID) FROM USER_TABLE UT, COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"       WHERE UT.USER_ID=CUT.USER_ID  AND UT.LOGIN_COUNT = 0  AND CUT.COMPUTER_ID=CF.COMPUTER_ID  AND CF.EPM=1 INTO  :OFF_COUNT_USER; " + Environment.NewLine +
            @"         /* PC MODE */ " + Environment.NewLine +
            @"       SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"       WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND CT.CONNECTION_STATUS = 1 INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"       SELECT COUNT(CT.COMPUTER_ID) FROM COMPUTER_TABLE CT ,COMPUTER_FEATURES CF " + Environment.NewLine +
            @"       WHERE CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EPM=1 AND CT.CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"    END " + Environment.NewLine +
            @"   IF(SOLUTION=-1) THEN " + Environment.NewLine +
            @"   BEGIN " + Environment.NewLine +
            @"   /*CW*/" + Environment.NewLine +
            @"      /* USER MODE */ " + Environment.NewLine +
            @"      SELECT COUNT(U.USER_ID) FROM USER_TABLE U WHERE U.LOGIN_COUNT > 0   INTO :ON_COUNT_USER; " + Environment.NewLine +
            @"      SELECT COUNT(U.USER_ID) FROM USER_TABLE U WHERE U.LOGIN_COUNT = 0 INTO :OFF_COUNT_USER; " + Environment.NewLine +
            @"        /* PC MODE */ " + Environment.NewLine +
            @"      SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE CONNECTION_STATUS = 1 INTO :ON_COUNT_PC; " + Environment.NewLine +
            @"      SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE WHERE CONNECTION_STATUS = 0 INTO :OFF_COUNT_PC; " + Environment.NewLine +
            @"   END " + Environment.NewLine +
            @"    END " + Environment.NewLine +
            @"     SUSPEND; " + Environment.NewLine +
            @"  END";
        }
    }
}
