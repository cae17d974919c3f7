/*
 * Builds the text of Firebird-style stored procedures for profile report details and for the EBR
 * flag on users, and executes none of it; the caller has to run each string against the database.
 * Methods built with ALTER PROCEDURE need the procedure to exist already, and those built with
 * CREATE PROCEDURE need it to be absent. Several procedures treat a user in USER_TABLE with no row
 * in COMPUTER_USER_TABLE as imported. The methods share no state, only the tables their SQL names.
 */
namespace CalnoRa
{
  public partial class clsUpgrade_4_2_0_2
    {
        #region Methods
        #region PROFILE_DETAILS_PUT_BR
        /// <summary>
        /// PROFILE_DETAILS_PUT_BR
        /// </summary>
        public string PROFILE_DETAILS_PUT_BR()
        {
            // Upserts one profile's details. PROF_ID starts at 0 and keeps that value when the
            // SELECT finds no row, so 0 picks INSERT and anything else picks UPDATE. A PROFILE_ID
            // of 0 therefore always takes the INSERT branch. IDLE_TIME is multiplied by 60 before
            // storage, so 5 is stored in IDLETIME as 300. The final SUSPEND has no output
            // parameters to return.
            return @" ALTER PROCEDURE PROFILE_DETAILS_PUT_BR(  
   PROFILE_ID INTEGER,  
   REPORT_TYPE SMALLINT ,  
   TOP_COUNT INTEGER,  
   REPORT_MODE SMALLINT ,  
   SORT_BY SMALLINT,  
   ORDER_TYPE SMALLINT,  
   IDLE_TIME_STATUS SMALLINT,  
   DISPLAY_IDLETIME_URLS SMALLINT,  
   IDLE_TIME INTEGER,  
   REPORT_PERIOD SMALLINT,  
   START_DATE DATE,  
   END_DATE DATE,  
   TIME_SPAN VARCHAR(255) CHARACTER SET NONE,  
   SPECIFIC_URL_TYPE SMALLINT)  
 AS  
 DECLARE VARIABLE PROF_ID INTEGER;  
 BEGIN  
   /* Procedure body */  
   PROF_ID = 0;  
   
   SELECT PROFILE_ID FROM PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO :PROF_ID;  
   
    IF (PROF_ID = 0) THEN  
   BEGIN  
        INSERT INTO PROFILE_DETAILS_TABLE (PROFILE_ID, REPORT_TYPE, TOP_COUNT,REPORT_MODE,  SORT_BY, ORDER_TYPE, IDLE_TIME_STATUS,  
        DISPLAY_IDLETIME_URLS,IDLETIME, REPORT_PERIOD, START_DATE, END_DATE, TIMESPAN,SPECIFIC_URL_TYPE) VALUES (:PROFILE_ID, :REPORT_TYPE, :TOP_COUNT,:REPORT_MODE,  
        :SORT_BY, :ORDER_TYPE, :IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS, :IDLE_TIME * 60, :REPORT_PERIOD, :START_DATE, :END_DATE, :TIME_SPAN,:SPECIFIC_URL_TYPE);  
   
   END  
   ELSE  
   BEGIN  
        UPDATE PROFILE_DETAILS_TABLE SET REPORT_TYPE = :REPORT_TYPE, TOP_COUNT = :TOP_COUNT,  
        REPORT_MODE=:REPORT_MODE,SORT_BY = :SORT_BY, ORDER_TYPE = :ORDER_TYPE, IDLE_TIME_STATUS = :IDLE_TIME_STATUS,  
        DISPLAY_IDLETIME_URLS= :DISPLAY_IDLETIME_URLS,IDLETIME = :IDLE_TIME * 60,  
        REPORT_PERIOD = :REPORT_PERIOD, START_DATE = :START_DATE, END_DATE = :END_DATE, TIMESPAN = :TIME_SPAN, SPECIFIC_URL_TYPE=:SPECIFIC_URL_TYPE WHERE PROFILE_ID = :PROF_ID;  
   END  
   SUSPEND;  
 END;";
        }
        #endregion
        #region PROFILE_GET_DETAILS_BR
        /// <summary>
        /// PROFILE_GET_DETAILS_BR
        /// </summary>
        public string PROFILE_GET_DETAILS_BR()
        {
            // Reads back what PROFILE_DETAILS_PUT_BR stores and divides IDLETIME by 60, so a
            // stored 300 returns as IDLE_TIME 5. If the profile has no row, the FOR SELECT yields
            // nothing and the caller gets an empty result.
            return @" ALTER PROCEDURE PROFILE_GET_DETAILS_BR(  
   PROFILE_ID INTEGER)  
 RETURNS(  
   REPORT_TYPE SMALLINT,  
   TOP_COUNT INTEGER,  
   REPORT_MODE SMALLINT,  
   SORT_BY SMALLINT,  
   ORDER_TYPE SMALLINT,  
   IDLE_TIME_STATUS SMALLINT,  
   DISPLAY_IDLETIME_URLS SMALLINT,  
   IDLE_TIME INTEGER,  
   REPORT_PERIOD SMALLINT,  
   START_DATE DATE,  
   END_DATE DATE,  
   TIME_SPAN VARCHAR(255) CHARACTER SET NONE,  
   SPECIFIC_URL_TYPE SMALLINT)  
 AS  
 BEGIN  
   /* Procedure body */  
   FOR SELECT  
   REPORT_TYPE,  
   TOP_COUNT,  
   REPORT_MODE,  
   SORT_BY,  
   ORDER_TYPE,  
   IDLE_TIME_STATUS,  
   DISPLAY_IDLETIME_URLS,  
   IDLETIME / 60,  
   REPORT_PERIOD,  
   START_DATE,  
   END_DATE,  
   TIMESPAN,  
   SPECIFIC_URL_TYPE  
 FROM  
   PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO  
   :REPORT_TYPE,  
   :TOP_COUNT,  
   :REPORT_MODE,  
   :SORT_BY,  
   :ORDER_TYPE,  
   :IDLE_TIME_STATUS,  
   :DISPLAY_IDLETIME_URLS,  
   :IDLE_TIME,  
   :REPORT_PERIOD,  
   :START_DATE,  
   :END_DATE,  
   :TIME_SPAN,  
   :SPECIFIC_URL_TYPE  
   DO  
   BEGIN  
        SUSPEND;  
   END  
 END;";
        }
        #endregion
        #region USER_FEATURES_SET_BR
        /// <summary>
        /// USER_FEATURES_SET_BR
        /// </summary>
        public string USER_FEATURES_SET_BR()
        {
            // Sets the EBR flag for one user. In LICENSE_MODE 1, USED_COUNT counts every user
            // whose EBR is already 1. Any change goes through only while LICENSE_COUNT exceeds
            // that count. Otherwise only BR=0 is applied. For example, with 5 licences and 5 users
            // enabled, enabling is skipped without an error, but disabling still succeeds. Any
            // other mode updates the flag unconditionally.
            return @" CREATE PROCEDURE USER_FEATURES_SET_BR(  
   USER_ID INTEGER,  
   BR SMALLINT,  
   LICENSE_COUNT INTEGER,  
   LICENSE_MODE INTEGER)  
 AS  
 DECLARE VARIABLE USED_COUNT INTEGER;  
 BEGIN  
 IF(LICENSE_MODE=1) THEN  
 BEGIN  
  SELECT COUNT(EBR) FROM USER_FEATURES WHERE EBR=1 INTO :USED_COUNT;  
  IF(LICENSE_COUNT>USED_COUNT) THEN  
  BEGIN  
  UPDATE USER_FEATURES SET EBR=:BR WHERE USER_ID=:USER_ID;  
  END  
  ELSE IF(BR=0) THEN  
  BEGIN  
   UPDATE USER_FEATURES SET EBR=:BR WHERE USER_ID=:USER_ID;  
  END  
 END  
 ELSE  
 BEGIN  
 UPDATE USER_FEATURES SET EBR=:BR WHERE USER_ID=:USER_ID;  
 END  
 SUSPEND;  
 END;";
        }
        #endregion
        #region USERS_GET_IMPORTED_BR
        /// <summary>
        /// USERS_GET_IMPORTED_BR
        /// </summary>
        public string USERS_GET_IMPORTED_BR()
        {
            // Returns the group's users in one of two ways. If the group has any imported users,
            // only those are returned. Otherwise it returns the group's users who are linked to a
            // computer with EBR=1, and DISTINCT collapses a user linked to several such computers
            // into one row. GROUPNAME is filled only when the group row has GROUP_TYPE 1.
            return @" CREATE PROCEDURE USERS_GET_IMPORTED_BR(  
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
   EBR=1  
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
        #endregion
        #region USER_FEATURES_GET_COUNT_BR
        /// <summary>
        /// USER_FEATURES_GET_COUNT_BR
        /// </summary>
        public string USER_FEATURES_GET_COUNT_BR()
        {
            // Counts users with EBR=1 who have at least one COMPUTER_USER_TABLE row, so imported
            // users are excluded. USER_FEATURES_SET_BR's count includes them. The result is always
            // one row.
            return @" CREATE PROCEDURE USER_FEATURES_GET_COUNT_BR  
 RETURNS(  
   LICENSE_COUNT INTEGER)  
 AS  
 BEGIN  
 SELECT COUNT(EBR) FROM USER_FEATURES WHERE EBR=1  
 AND  
 USER_ID IN(SELECT USER_ID FROM COMPUTER_USER_TABLE) INTO LICENSE_COUNT;  
 SUSPEND;  
 END;";
        }
        #endregion
        #region USERS_GET_OFFCOUNT_BR
        /// <summary>
        /// USERS_GET_OFFCOUNT_BR
        /// </summary>
        public string USERS_GET_OFFCOUNT_BR()
        {
            // Lists every imported user across all groups. The LEFT OUTER JOIN with the
            // CUT.USER_ID IS NULL test keeps only users that have no computer link. The result is
            // one row per user, with that user's group and login count.
            return @" CREATE PROCEDURE USERS_GET_OFFCOUNT_BR  
 RETURNS(  
   USER_ID INTEGER,  
   GROUP_ID INTEGER,  
   LOGIN_COUNT INTEGER)  
 AS  
 BEGIN  
 FOR SELECT  
 DISTINCT UT.USER_ID,  
 UT.GROUP_ID,  
 UT.LOGIN_COUNT  
 FROM   USER_TABLE UT  
 LEFT OUTER JOIN  
  COMPUTER_USER_TABLE CUT  
 ON (UT.USER_ID = CUT.USER_ID)  
 WHERE CUT.USER_ID IS NULL  
 INTO  
 USER_ID,  
 GROUP_ID,  
 LOGIN_COUNT  
 DO  
 BEGIN  
 SUSPEND;  
 END  
 END;";
        }
        #endregion
        #region USER_GET_IMPORTED_BR
        /// <summary>
        /// USER_GET_IMPORTED_BR
        /// </summary>
        public string USER_GET_IMPORTED_BR()
        {
            // Returns a single row whose IMPORTED value is 1 when at least one user has no
            // COMPUTER_USER_TABLE row, and 0 otherwise. For example, a USER_COUNT of 3 gives 1 and
            // a USER_COUNT of 0 gives 0.
            return @" CREATE PROCEDURE USER_GET_IMPORTED_BR  
 RETURNS(  
   IMPORTED SMALLINT)  
 AS  
 DECLARE VARIABLE USER_COUNT INTEGER;  
 BEGIN  
   /* IMPORTED USERS EXIST -> IMPORTED=1  
      IMPORTED USERS DOES NOT EXIST -> IMPORTED=0*/  
 IMPORTED=0;  
 SELECT COUNT(USER_ID) FROM USER_TABLE WHERE USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE) INTO :USER_COUNT;  
 IF(USER_COUNT=0) THEN  
 BEGIN  
   IMPORTED=0;  
 END  
 ELSE IF( USER_COUNT>0) THEN  
 BEGIN  
   IMPORTED=1;  
 END  
 SUSPEND;  
 END;";
        }
        #endregion
        #region USER_FEATURES_GET_IMPORTED
        /// <summary>
        /// USER_FEATURES_GET_IMPORTED
        /// </summary>
        public string USER_FEATURES_GET_IMPORTED()
        {
            // Lists imported users together with their EBC and EBR flags. The inner join with
            // USER_FEATURES leaves out imported users that have no features row.
            return @" ALTER PROCEDURE USER_FEATURES_GET_IMPORTED  
 RETURNS(  
   USER_NAME VARCHAR(50) CHARACTER SET NONE,  
   USER_ID INTEGER,  
   BC SMALLINT,  
   BR SMALLINT)  
 AS  
 BEGIN  
  FOR  SELECT UT.USER_NAME,UT.USER_ID,UF.EBC,UF.EBR  
  FROM USER_FEATURES UF,USER_TABLE UT  
    WHERE  
    UF.USER_ID=UT.USER_ID  
    AND  
    UT.USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE)  
    INTO  
    :USER_NAME,  
    :USER_ID,  
    :BC,  
    :BR  
    DO  
    BEGIN  
 SUSPEND;  
 END  
   
 END;";
        }
        #endregion
        #endregion
    }
}
