/*
 * Supplies the text of Firebird PSQL statements that replace or add stored procedures for licence
 * registration and per-user feature flags. Each method only builds and returns a constant string
 * and runs nothing, so a caller must execute the result against the database. The ALTER PROCEDURE
 * scripts need the procedure to exist already, while the CREATE PROCEDURE scripts fail if it does,
 * so the order in which they are run against a given database matters. Procedures with RETURNS
 * emit each output row with SUSPEND, so callers read them with SELECT ... FROM.
 */
using System;
namespace CalnoRa
{
     public partial class clsUpgrade_4_1_0_1
    {
         /// <summary>
         /// Builds the replacement for REGISTRATION_PUT_DETAILS. It inserts or updates one
         /// REGISTRATION_TABLE row keyed by SOLUTION and reports through UPGRADE whether an
         /// existing row was overwritten.
         /// </summary>
         public string REGISTRATION_PUT_DETAILS()
         {
             // The procedure counts rows for SOLUTION first and branches on the count. With 0 rows
             // it inserts a new row and returns UPGRADE 0; with exactly 1 row it updates every
             // column but SOLUTION and returns UPGRADE 1; with 2 or more rows neither branch
             // matches, so nothing changes and UPGRADE stays 0. For example, calling it twice with
             // SOLUTION 2 on an empty table returns 0, then 1. Its parameter list ends with
             // VERSION, LICENCE_COUNT, the reverse of REGISTRATION_SET_DETAILS, so positional
             // callers must follow each signature separately.
             return " ALTER PROCEDURE REGISTRATION_PUT_DETAILS(  "+System.Environment.NewLine+
 "    ORGANIZATION VARCHAR(300) CHARACTER SET NONE,  "+System.Environment.NewLine+
 "    NO_OF_LICENCES VARCHAR(100) CHARACTER SET NONE,  "+System.Environment.NewLine+
 "    MODE_OF_LICENCE SMALLINT,  "+System.Environment.NewLine+
 "    STOP_DATE TIMESTAMP,  "+System.Environment.NewLine+
 "    ACTIVATION_CODE VARCHAR(255) CHARACTER SET NONE,  "+System.Environment.NewLine+
 "    LAST_ACCESSED VARCHAR(100) CHARACTER SET NONE,  "+System.Environment.NewLine+
 "    DAYS_MORE VARCHAR(100) CHARACTER SET NONE,  "+System.Environment.NewLine+
 "    SOLUTION SMALLINT,  "+System.Environment.NewLine+
 "   VERSION VARCHAR(20) CHARACTER SET NONE, LICENCE_COUNT INTEGER)  "+System.Environment.NewLine+
 "  RETURNS(  "+System.Environment.NewLine+
 "    UPGRADE SMALLINT)  "+System.Environment.NewLine+
 "  AS  "+System.Environment.NewLine+
 " DECLARE VARIABLE SOLUTION_COUNT INTEGER;  "+System.Environment.NewLine+
 " DECLARE VARIABLE COMPUTER_ID INTEGER;  "+System.Environment.NewLine+
 " DECLARE VARIABLE STR VARCHAR(20000);  "+System.Environment.NewLine+
 " DECLARE VARIABLE USED_COUNT INTEGER;  "+System.Environment.NewLine+
 " BEGIN  "+System.Environment.NewLine+
 "  UPGRADE=0;  "+System.Environment.NewLine+
 "   SELECT COUNT(SOLUTION) FROM REGISTRATION_TABLE WHERE SOLUTION=:SOLUTION INTO:SOLUTION_COUNT;  "+System.Environment.NewLine+
 "  IF (SOLUTION_COUNT=0) THEN  "+System.Environment.NewLine+
 "   BEGIN  "+System.Environment.NewLine+
 "   INSERT INTO  REGISTRATION_TABLE (ORGANIZATION,  "+System.Environment.NewLine+
 "   NO_OF_LICENCES,  "+System.Environment.NewLine+
 "   MODE_OF_LICENCE,  "+System.Environment.NewLine+
 "   STOP_DATE,  "+System.Environment.NewLine+
 "   ACTIVATION_CODE,  "+System.Environment.NewLine+
 "   LAST_ACCESSED,  "+System.Environment.NewLine+
 "   DAYS_MORE,  "+System.Environment.NewLine+
 "   SOLUTION,  "+System.Environment.NewLine+
 "    VERSION   "+System.Environment.NewLine+
 "    )  "+System.Environment.NewLine+
 "    VALUES  "+System.Environment.NewLine+
 "   (  "+System.Environment.NewLine+
 "    :ORGANIZATION,  "+System.Environment.NewLine+
 "    :NO_OF_LICENCES,  "+System.Environment.NewLine+
 "    :MODE_OF_LICENCE,  "+System.Environment.NewLine+
 "    :STOP_DATE,  "+System.Environment.NewLine+
 "    :ACTIVATION_CODE,  "+System.Environment.NewLine+
 "    :LAST_ACCESSED,  "+System.Environment.NewLine+
 "    :DAYS_MORE,  "+System.Environment.NewLine+
 "    :SOLUTION,  "+System.Environment.NewLine+
 "    :VERSION  "+System.Environment.NewLine+
 "  );  "+System.Environment.NewLine+
 "   UPGRADE=0;  "+System.Environment.NewLine+
 "     "+System.Environment.NewLine+
 "    END  "+System.Environment.NewLine+
 "     ELSE IF(SOLUTION_COUNT=1) THEN  "+System.Environment.NewLine+
 "    BEGIN  "+System.Environment.NewLine+
 "     "+System.Environment.NewLine+
 "  UPDATE REGISTRATION_TABLE   "+System.Environment.NewLine+
 "  SET   "+System.Environment.NewLine+
 "    ORGANIZATION=:ORGANIZATION,  "+System.Environment.NewLine+
 "    NO_OF_LICENCES=:NO_OF_LICENCES,  "+System.Environment.NewLine+
 "    MODE_OF_LICENCE=:MODE_OF_LICENCE,  "+System.Environment.NewLine+
 "    STOP_DATE=:STOP_DATE,  "+System.Environment.NewLine+
 "    ACTIVATION_CODE=:ACTIVATION_CODE,  "+System.Environment.NewLine+
 "    LAST_ACCESSED=:LAST_ACCESSED,  "+System.Environment.NewLine+
 "    DAYS_MORE=:DAYS_MORE,  "+System.Environment.NewLine+
 "    VERSION=:VERSION  "+System.Environment.NewLine+
 "  WHERE  "+System.Environment.NewLine+
 "    SOLUTION=:SOLUTION;  "+System.Environment.NewLine+
 "     "+System.Environment.NewLine+
 "    UPGRADE=1;  "+System.Environment.NewLine+
 "     "+System.Environment.NewLine+
 "    END  "+System.Environment.NewLine+
 "    SUSPEND;  "+System.Environment.NewLine+
 "  END";
         }
   /// <summary>
   /// Builds the replacement for REGISTRATION_SET_USER_FEATURES, which turns one feature flag on
   /// for every user linked to a computer.
   /// </summary>
   public string REGISTRATION_SET_USER_FEATURES()
   {
       // SOLUTION picks the column: 0 sets EAP, 1 sets EBC, 2 sets EBR and 3 sets EPM to 1, only
       // on USER_FEATURES rows whose USER_ID appears in COMPUTER_USER_TABLE. For example, SOLUTION
       // 2 sets EBR for the linked users and leaves their other flags as they were. Any other
       // SOLUTION value changes nothing, no branch sets a flag back to 0, and users absent from
       // COMPUTER_USER_TABLE keep their current values.
       return " ALTER PROCEDURE REGISTRATION_SET_USER_FEATURES(  "+System.Environment.NewLine+
" SOLUTION SMALLINT)  "+System.Environment.NewLine+
" AS  "+System.Environment.NewLine+
"  BEGIN  "+System.Environment.NewLine+
"     "+System.Environment.NewLine+
"  /*FOR USER_FEATURES*/  "+System.Environment.NewLine+
"   IF(SOLUTION=0) THEN  "+System.Environment.NewLine+
"   BEGIN  "+System.Environment.NewLine+
"   /*AP*/  "+System.Environment.NewLine+
"   UPDATE USER_FEATURES SET EAP=1 WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE);  "+System.Environment.NewLine+
"   END  "+System.Environment.NewLine+
"     "+System.Environment.NewLine+
"   IF(SOLUTION=1) THEN  "+System.Environment.NewLine+
"   BEGIN  "+System.Environment.NewLine+
"   /*BC*/  "+System.Environment.NewLine+
"   UPDATE USER_FEATURES SET EBC=1 WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE);  "+System.Environment.NewLine+
"   END  "+System.Environment.NewLine+
"     "+System.Environment.NewLine+
"     "+System.Environment.NewLine+
"   IF(SOLUTION=2) THEN  "+System.Environment.NewLine+
"   BEGIN  "+System.Environment.NewLine+
"   /*BR*/  "+System.Environment.NewLine+
"   UPDATE USER_FEATURES SET EBR=1 WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE);  "+System.Environment.NewLine+
"   END  "+System.Environment.NewLine+
"     "+System.Environment.NewLine+
"     "+System.Environment.NewLine+
"   IF(SOLUTION=3) THEN  "+System.Environment.NewLine+
"   BEGIN  "+System.Environment.NewLine+
"   /*PM*/  "+System.Environment.NewLine+
"   UPDATE USER_FEATURES SET EPM=1 WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE);  "+System.Environment.NewLine+
"    END  "+System.Environment.NewLine+
"   SUSPEND;  "+System.Environment.NewLine+
" END";
   }
 /// <summary>
 /// Builds the replacement for REGISTRATION_SET_DETAILS, which stores the registration row for
 /// SOLUTION and then trims feature flags against LICENCE_COUNT. Unlike REGISTRATION_PUT_DETAILS it
 /// returns nothing, and its upsert uses a plain ELSE, so when several rows share SOLUTION all of
 /// them are updated. With MODE_OF_LICENCE 1 and SOLUTION 0 to 2, it counts USER_FEATURES rows with
 /// that flag set and clears the flag for every user if the count exceeds LICENCE_COUNT. It then
 /// clears the flag on every COMPUTER_FEATURES row regardless, and leaves UNMANAGED_TABLE alone.
 /// SOLUTION 3 has no branch in this mode.
 /// </summary>
 public string REGISTRATION_SET_DETAILS()
 {
     // With MODE_OF_LICENCE 0, each SOLUTION from 0 to 3 adds up the flagged rows in
     // COMPUTER_FEATURES and UNMANAGED_TABLE. If the sum exceeds LICENCE_COUNT, the flag is
     // cleared on all rows of both tables, not only the surplus; for SOLUTION 1 to 3, users linked
     // to computers then get the flag set. For SOLUTION 1 with LICENCE_COUNT 10, 7 managed plus 4
     // unmanaged gives 11, so every EBC becomes 0, while 6 plus 4 gives 10 and nothing is cleared.
     // A NULL LICENCE_COUNT makes the comparison unknown, so nothing is cleared. Modes other than
     // 0 and 1 only store the row.
     return " ALTER PROCEDURE REGISTRATION_SET_DETAILS(  "+System.Environment.NewLine+
 "    ORGANIZATION VARCHAR(300) CHARACTER SET NONE,  "+System.Environment.NewLine+
 "    NO_OF_LICENCES VARCHAR(100) CHARACTER SET NONE,  "+System.Environment.NewLine+
 "    MODE_OF_LICENCE SMALLINT,  "+System.Environment.NewLine+
 "    STOP_DATE TIMESTAMP,  "+System.Environment.NewLine+
 "    ACTIVATION_CODE VARCHAR(255) CHARACTER SET NONE,  "+System.Environment.NewLine+
 "    LAST_ACCESSED VARCHAR(100) CHARACTER SET NONE,  "+System.Environment.NewLine+
 "    DAYS_MORE VARCHAR(100) CHARACTER SET NONE,  "+System.Environment.NewLine+
 "    SOLUTION SMALLINT,  "+System.Environment.NewLine+
 "    LICENCE_COUNT INTEGER,  "+System.Environment.NewLine+
 "    VERSION VARCHAR(20) CHARACTER SET NONE)  "+System.Environment.NewLine+
 "  AS  "+System.Environment.NewLine+
 " DECLARE VARIABLE  USED_COUNT INTEGER;  "+System.Environment.NewLine+
 " DECLARE VARIABLE USED_TERMINAL_COUNT INTEGER;  "+System.Environment.NewLine+
 " DECLARE VARIABLE SOLUTION_COUNT INTEGER;  "+System.Environment.NewLine+
 " DECLARE VARIABLE MANAGED_COMPUTER_COUNT INTEGER;  "+System.Environment.NewLine+
 " DECLARE VARIABLE UNMANAGED_COMPUTER_COUNT INTEGER;  "+System.Environment.NewLine+
 " BEGIN  "+System.Environment.NewLine+
 "  SELECT COUNT(SOLUTION) FROM REGISTRATION_TABLE WHERE SOLUTION=:SOLUTION INTO:SOLUTION_COUNT;  "+System.Environment.NewLine+
 "  IF (SOLUTION_COUNT=0) THEN  "+System.Environment.NewLine+
 "   BEGIN  "+System.Environment.NewLine+
 "    /*INSERT REGISRATION DETAILS*/  "+System.Environment.NewLine+
 "   INSERT INTO  REGISTRATION_TABLE (ORGANIZATION,  "+System.Environment.NewLine+
 "   NO_OF_LICENCES,  "+System.Environment.NewLine+
 "   MODE_OF_LICENCE,  "+System.Environment.NewLine+
 "   STOP_DATE,  "+System.Environment.NewLine+
 "   ACTIVATION_CODE,  "+System.Environment.NewLine+
 "   LAST_ACCESSED,  "+System.Environment.NewLine+
 "   DAYS_MORE,  "+System.Environment.NewLine+
 "   SOLUTION,  "+System.Environment.NewLine+
 "    VERSION   "+System.Environment.NewLine+
 "    )  "+System.Environment.NewLine+
 "    VALUES  "+System.Environment.NewLine+
 "   (  "+System.Environment.NewLine+
 "    :ORGANIZATION,  "+System.Environment.NewLine+
 "    :NO_OF_LICENCES,  "+System.Environment.NewLine+
 "    :MODE_OF_LICENCE,  "+System.Environment.NewLine+
 "    :STOP_DATE,  "+System.Environment.NewLine+
 "    :ACTIVATION_CODE,  "+System.Environment.NewLine+
 "    :LAST_ACCESSED,  "+System.Environment.NewLine+
 "    :DAYS_MORE,  "+System.Environment.NewLine+
 "    :SOLUTION,  "+System.Environment.NewLine+
 "    :VERSION  "+System.Environment.NewLine+
 "  );  "+System.Environment.NewLine+
 "    END  "+System.Environment.NewLine+
 "  ELSE  "+System.Environment.NewLine+
 "  BEGIN  "+System.Environment.NewLine+
 "  /*UPDATE REGISTRATION DETAILS*/  "+System.Environment.NewLine+
 "   UPDATE REGISTRATION_TABLE SET ORGANIZATION=:ORGANIZATION,  "+System.Environment.NewLine+
 "    NO_OF_LICENCES=:NO_OF_LICENCES,  "+System.Environment.NewLine+
 "    MODE_OF_LICENCE=:MODE_OF_LICENCE,  "+System.Environment.NewLine+
 "    STOP_DATE=:STOP_DATE,  "+System.Environment.NewLine+
 "    ACTIVATION_CODE=:ACTIVATION_CODE,  "+System.Environment.NewLine+
 "    LAST_ACCESSED=:LAST_ACCESSED,  "+System.Environment.NewLine+
 "    DAYS_MORE=:DAYS_MORE,  "+System.Environment.NewLine+
 "     VERSION=:VERSION  "+System.Environment.NewLine+
 "  WHERE  "+System.Environment.NewLine+
 "    SOLUTION=:SOLUTION;  "+System.Environment.NewLine+
 "   END  "+System.Environment.NewLine+
 "   IF(MODE_OF_LICENCE=0) THEN  "+System.Environment.NewLine+
 "   /*COMPUTER*/  "+System.Environment.NewLine+
 "  BEGIN  "+System.Environment.NewLine+
 "       "+System.Environment.NewLine+
 "     IF(SOLUTION=0) THEN  "+System.Environment.NewLine+
 "     BEGIN  "+System.Environment.NewLine+
 "     /*AP*/  "+System.Environment.NewLine+
 "     SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EAP=1 INTO MANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EAP=1 INTO UNMANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     USED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     IF(USED_COUNT>LICENCE_COUNT) THEN  "+System.Environment.NewLine+
 "      BEGIN  "+System.Environment.NewLine+
 "       /*UPDATE COMPUTER FEATURES*/  "+System.Environment.NewLine+
 "      UPDATE  COMPUTER_FEATURES SET EAP=0;  "+System.Environment.NewLine+
 " UPDATE UNMANAGED_TABLE SET EAP=0;  "+System.Environment.NewLine+
 "       END  "+System.Environment.NewLine+
 "     /*UPDATE USER FEATURES*/  "+System.Environment.NewLine+
 "      UPDATE USER_FEATURES SET EAP=1WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE);  "+System.Environment.NewLine+
 "     END  "+System.Environment.NewLine+
 "     IF(SOLUTION=1) THEN  "+System.Environment.NewLine+
 "     BEGIN  "+System.Environment.NewLine+
 "      /* BC*/  "+System.Environment.NewLine+
 "     SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBC=1 INTO MANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBC=1 INTO UNMANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     USED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     IF(USED_COUNT>LICENCE_COUNT) THEN  "+System.Environment.NewLine+
 "      BEGIN  "+System.Environment.NewLine+
 "       /*UPDATE COMPUTER FEATURES*/  "+System.Environment.NewLine+
 "      UPDATE  COMPUTER_FEATURES SET EBC=0;  "+System.Environment.NewLine+
 " UPDATE UNMANAGED_TABLE SET EBC=0;  "+System.Environment.NewLine+
 "       END  "+System.Environment.NewLine+
 "     /*UPDATE USER FEATURES*/  "+System.Environment.NewLine+
 "      UPDATE USER_FEATURES SET EBC=1 WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE);  "+System.Environment.NewLine+
 "     END  "+System.Environment.NewLine+
 "     IF(SOLUTION=2) THEN  "+System.Environment.NewLine+
 "     BEGIN  "+System.Environment.NewLine+
 "     /*BR*/  "+System.Environment.NewLine+
 "     SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EBR=1 INTO MANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EBR=1 INTO UNMANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     USED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     IF(USED_COUNT>LICENCE_COUNT) THEN  "+System.Environment.NewLine+
 "      BEGIN  "+System.Environment.NewLine+
 "       /*UPDATE COMPUTER FEATURES*/  "+System.Environment.NewLine+
 "      UPDATE  COMPUTER_FEATURES SET EBR=0;  "+System.Environment.NewLine+
 " UPDATE UNMANAGED_TABLE SET EBR=0;  "+System.Environment.NewLine+
 "       END  "+System.Environment.NewLine+
 "     /*UPDATE USER FEATURES*/  "+System.Environment.NewLine+
 "      UPDATE USER_FEATURES SET EBR=1 WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE);  "+System.Environment.NewLine+
 "     END  "+System.Environment.NewLine+
 "     IF(SOLUTION=3) THEN  "+System.Environment.NewLine+
 "     BEGIN  "+System.Environment.NewLine+
 "     /*PM*/  "+System.Environment.NewLine+
 "      SELECT COUNT(COMPUTER_ID) FROM COMPUTER_FEATURES WHERE EPM=1 INTO MANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     SELECT COUNT(UNMANAGED_ID) FROM UNMANAGED_TABLE WHERE EPM=1 INTO UNMANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     USED_COUNT=MANAGED_COMPUTER_COUNT+UNMANAGED_COMPUTER_COUNT;  "+System.Environment.NewLine+
 "     IF(USED_COUNT>LICENCE_COUNT) THEN  "+System.Environment.NewLine+
 "      BEGIN  "+System.Environment.NewLine+
 "       /*UPDATE COMPUTER FEATURES*/  "+System.Environment.NewLine+
 "      UPDATE  COMPUTER_FEATURES SET EPM=0;  "+System.Environment.NewLine+
 " UPDATE UNMANAGED_TABLE SET EPM=0;  "+System.Environment.NewLine+
 "       END  "+System.Environment.NewLine+
 "     /*UPDATE USER FEATURES*/  "+System.Environment.NewLine+
 "      UPDATE USER_FEATURES SET EPM=1 WHERE USER_ID IN (SELECT USER_ID FROM COMPUTER_USER_TABLE);  "+System.Environment.NewLine+
 "      END  "+System.Environment.NewLine+
 "    END  "+System.Environment.NewLine+
 "  IF(MODE_OF_LICENCE=1) THEN  "+System.Environment.NewLine+
 "  /*TERMINAL SERVER*/  "+System.Environment.NewLine+
 "  BEGIN  "+System.Environment.NewLine+
 " "+System.Environment.NewLine+
 "      IF(SOLUTION=0) THEN  "+System.Environment.NewLine+
 "       BEGIN  "+System.Environment.NewLine+
 "       /*AP*/  "+System.Environment.NewLine+
 "      /*UPDATE USER FEATURES*/  "+System.Environment.NewLine+
 "      SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EAP=1 INTO :USED_COUNT;  "+System.Environment.NewLine+
 "      IF(USED_COUNT>LICENCE_COUNT) THEN  "+System.Environment.NewLine+
 "      BEGIN  "+System.Environment.NewLine+
 "      UPDATE USER_FEATURES SET EAP=0;  "+System.Environment.NewLine+
 "      END  "+System.Environment.NewLine+
 "        /*UPDATE COMPUTER FEATURES*/  "+System.Environment.NewLine+
 "      UPDATE  COMPUTER_FEATURES SET EAP=0;  "+System.Environment.NewLine+
 "       END  "+System.Environment.NewLine+
 "     IF(SOLUTION=1) THEN  "+System.Environment.NewLine+
 "     BEGIN  "+System.Environment.NewLine+
 "     /*BC*/  "+System.Environment.NewLine+
 "      /*UPDATE USER FEATURES*/  "+System.Environment.NewLine+
 "      SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBC=1 INTO :USED_COUNT;  "+System.Environment.NewLine+
 "      IF(USED_COUNT>LICENCE_COUNT) THEN  "+System.Environment.NewLine+
 "      BEGIN  "+System.Environment.NewLine+
 "      UPDATE USER_FEATURES SET EBC=0;  "+System.Environment.NewLine+
 "      END  "+System.Environment.NewLine+
 "        /*UPDATE COMPUTER FEATURES*/  "+System.Environment.NewLine+
 "      UPDATE  COMPUTER_FEATURES SET EBC=0;  "+System.Environment.NewLine+
 "        END  "+System.Environment.NewLine+
 "      IF(SOLUTION=2) THEN  "+System.Environment.NewLine+
 "      BEGIN  "+System.Environment.NewLine+
 "      /*BR*/  "+System.Environment.NewLine+
 "      /*UPDATE USER FEATURES*/  "+System.Environment.NewLine+
 "      SELECT COUNT(USER_ID) FROM USER_FEATURES WHERE EBR=1 INTO :USED_COUNT;  "+System.Environment.NewLine+
 "      IF(USED_COUNT>LICENCE_COUNT) THEN  "+System.Environment.NewLine+
 "      BEGIN  "+System.Environment.NewLine+
 "      UPDATE USER_FEATURES SET EBR=0;  "+System.Environment.NewLine+
 "      END  "+System.Environment.NewLine+
 "     /*UPDATE COMPUTER FEATURES*/  "+System.Environment.NewLine+
 "      UPDATE  COMPUTER_FEATURES SET EBR=0;  "+System.Environment.NewLine+
 "        END  "+System.Environment.NewLine+
 "  END  "+System.Environment.NewLine+
 "  END";
 }
 /// <summary>
 /// Builds the script that creates USER_FEATURES_GET_IMPORTED, a selectable procedure listing users
 /// who have no entry in COMPUTER_USER_TABLE.
 /// </summary>
 public string USER_FEATURES_GET_IMPORTED()
 {
     // Joins USER_FEATURES to USER_TABLE on USER_ID and emits one row per match, with the name,
     // the id and the EBC value as BC. A user with two feature rows therefore appears twice, and a
     // user without one does not appear at all. Because NOT IN is used, a NULL USER_ID in
     // COMPUTER_USER_TABLE makes the test unknown for everyone, and the procedure then returns no
     // rows.
     return " CREATE PROCEDURE USER_FEATURES_GET_IMPORTED  "+System.Environment.NewLine+
 "  RETURNS(  "+System.Environment.NewLine+
 "    USER_NAME VARCHAR(50) CHARACTER SET NONE,  "+System.Environment.NewLine+
 "    USER_ID INTEGER,  "+System.Environment.NewLine+
 "    BC SMALLINT)  "+System.Environment.NewLine+
 "  AS  "+System.Environment.NewLine+
 " BEGIN  "+System.Environment.NewLine+
 "   FOR  SELECT UT.USER_NAME,UT.USER_ID,UF.EBC  "+System.Environment.NewLine+
 "  FROM USER_FEATURES UF,USER_TABLE UT  "+System.Environment.NewLine+
 "     WHERE  "+System.Environment.NewLine+
 "     UF.USER_ID=UT.USER_ID  "+System.Environment.NewLine+
 "     AND  "+System.Environment.NewLine+
 "     UT.USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE)  "+System.Environment.NewLine+
 "     INTO  "+System.Environment.NewLine+
 "     :USER_NAME,  "+System.Environment.NewLine+
 "     :USER_ID,  "+System.Environment.NewLine+
 "     :BC  "+System.Environment.NewLine+
 "     DO  "+System.Environment.NewLine+
 "     BEGIN  "+System.Environment.NewLine+
 " SUSPEND;  "+System.Environment.NewLine+
 " END  "+System.Environment.NewLine+
 "    "+System.Environment.NewLine+
 " END";
 }

      /// <summary>
      /// Builds the script that creates USER_GET_IMPORTED. It returns a single row whose IMPORTED
      /// is 1 only when users outside COMPUTER_USER_TABLE exist and SETTINGS_TABLE.APP_MOD is 1.
      /// </summary>
      public string USER_GET_IMPORTED()
      {
          // COUNT is never negative, so the ELSE IF covers every case but 0. APP_MOD is read with
          // a singleton SELECT, so SETTINGS_TABLE must hold one row: with several rows the
          // statement raises an error, and with none APP_MOD keeps its initial NULL, the test
          // fails and IMPORTED stays 0. For example, 3 such users and APP_MOD 1 give 1; the same
          // users with APP_MOD 0, or no such users at all, give 0.
          return " CREATE PROCEDURE USER_GET_IMPORTED  "+System.Environment.NewLine+
" RETURNS(  "+System.Environment.NewLine+
"   IMPORTED SMALLINT)  "+System.Environment.NewLine+
" AS  "+System.Environment.NewLine+
" DECLARE VARIABLE USER_COUNT INTEGER;  "+System.Environment.NewLine+
" DECLARE VARIABLE APP_MOD SMALLINT;  "+System.Environment.NewLine+
" BEGIN  "+System.Environment.NewLine+
"   /* IMPORTED USERS EXIST -> IMPORTED=1  "+System.Environment.NewLine+
"      IMPORTED USERS DOES NOT EXIST -> IMPORTED=0*/   "+System.Environment.NewLine+
" IMPORTED=0;  "+System.Environment.NewLine+
" SELECT COUNT(USER_ID) FROM USER_TABLE WHERE USER_ID NOT IN(SELECT USER_ID FROM COMPUTER_USER_TABLE) INTO :USER_COUNT;  "+System.Environment.NewLine+
" IF(USER_COUNT=0) THEN  "+System.Environment.NewLine+
" BEGIN  "+System.Environment.NewLine+
"   IMPORTED=0;  "+System.Environment.NewLine+
" END  "+System.Environment.NewLine+
" ELSE IF( USER_COUNT>0) THEN  "+System.Environment.NewLine+
" BEGIN  "+System.Environment.NewLine+
"   SELECT APP_MOD FROM SETTINGS_TABLE INTO :APP_MOD;  "+System.Environment.NewLine+
"   IF (APP_MOD = 1) THEN  "+System.Environment.NewLine+
"   BEGIN  "+System.Environment.NewLine+
"   /*USERMODE*/  "+System.Environment.NewLine+
"   IMPORTED=1;  "+System.Environment.NewLine+
"   END  "+System.Environment.NewLine+
"   ELSE  "+System.Environment.NewLine+
"   BEGIN  "+System.Environment.NewLine+
"   IMPORTED=0;  "+System.Environment.NewLine+
"   END  "+System.Environment.NewLine+
" END  "+System.Environment.NewLine+
" SUSPEND;  "+System.Environment.NewLine+
" END";
      }
       /// <summary>
       /// Builds the script that creates REGISTRATION_GET_NO_OF_LICENCES, which returns the stored
       /// NO_OF_LICENCES for one SOLUTION.
       /// </summary>
       public string REGISTRATION_GET_NO_OF_LICENCES()
       {
           // The stored value is returned only when exactly one REGISTRATION_TABLE row has that
           // SOLUTION. With no row, or with duplicates, the procedure returns a fixed literal
           // instead, so a caller cannot tell a missing registration from a duplicated one by the
           // value alone. For example, SOLUTION 3 with no registered row yields the literal.
           return " CREATE PROCEDURE REGISTRATION_GET_NO_OF_LICENCES(  "+System.Environment.NewLine+
" SOLUTION SMALLINT)  "+System.Environment.NewLine+
" RETURNS(  "+System.Environment.NewLine+
"   NO_OF_LICENCES VARCHAR(50) CHARACTER SET NONE)  "+System.Environment.NewLine+
" AS  "+System.Environment.NewLine+
" DECLARE VARIABLE SOLUTION_COUNT INTEGER;  "+System.Environment.NewLine+
" BEGIN  "+System.Environment.NewLine+
" SELECT COUNT(SOLUTION) FROM REGISTRATION_TABLE WHERE SOLUTION=:SOLUTION INTO:SOLUTION_COUNT;  "+System.Environment.NewLine+
" IF (SOLUTION_COUNT=1) THEN  "+System.Environment.NewLine+
"  BEGIN  "+System.Environment.NewLine+
"    SELECT NO_OF_LICENCES FROM REGISTRATION_TABLE WHERE SOLUTION=:SOLUTION INTO :NO_OF_LICENCES;  "+System.Environment.NewLine+
"  END  "+System.Environment.NewLine+
"  ELSE  "+System.Environment.NewLine+
"  BEGIN  "+System.Environment.NewLine+
"    NO_OF_LICENCES='AAA4';  "+System.Environment.NewLine+
"  END  "+System.Environment.NewLine+
"  SUSPEND;  "+System.Environment.NewLine+
" END";
       }
    /// <summary>
    /// Builds the script that creates USER_FEATURES_SET_BC, which writes EBC for one user.
    /// </summary>
    public string USER_FEATURES_SET_BC()
    {
        // BC is stored as given, with no check against any licence count. An unknown USER_ID
        // updates no row and raises no error. USER_FEATURES_GET_COUNT_BC counts the
        // computer-linked rows this leaves at 1.
        return " CREATE PROCEDURE USER_FEATURES_SET_BC(  "+System.Environment.NewLine+
" USER_ID INTEGER,  "+System.Environment.NewLine+
" BC SMALLINT)  "+System.Environment.NewLine+
" AS  "+System.Environment.NewLine+
" BEGIN  "+System.Environment.NewLine+
" UPDATE USER_FEATURES SET EBC=:BC WHERE USER_ID=:USER_ID;  "+System.Environment.NewLine+
" SUSPEND;  "+System.Environment.NewLine+
" END";
    }

 /// <summary>
 /// Builds the script that creates USER_FEATURES_GET_COUNT_BC. It returns in LICENSE_COUNT how many
 /// USER_FEATURES rows have EBC set for users who appear in COMPUTER_USER_TABLE.
 /// </summary>
 public string USER_FEATURES_GET_COUNT_BC()
 {
     // Counts rows rather than distinct users, so a user with two feature rows both at EBC 1
     // counts twice. Users absent from COMPUTER_USER_TABLE, the ones USER_FEATURES_GET_IMPORTED
     // lists, are never counted. With no matching rows COUNT gives 0 rather than NULL, and exactly
     // one row is returned.
     return " CREATE PROCEDURE USER_FEATURES_GET_COUNT_BC  "+System.Environment.NewLine+
" RETURNS(  "+System.Environment.NewLine+
"   LICENSE_COUNT INTEGER)  "+System.Environment.NewLine+
" AS  "+System.Environment.NewLine+
" BEGIN  "+System.Environment.NewLine+
" SELECT COUNT(EBC) FROM USER_FEATURES WHERE EBC=1   " + System.Environment.NewLine +
" AND  " + System.Environment.NewLine +
" USER_ID IN(SELECT USER_ID FROM COMPUTER_USER_TABLE) INTO LICENSE_COUNT;  "+System.Environment.NewLine+
" SUSPEND;  "+System.Environment.NewLine+
" END";

 }
    }
}
