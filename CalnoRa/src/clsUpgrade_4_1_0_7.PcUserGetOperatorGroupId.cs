/*
 * Builds the text of a Firebird ALTER PROCEDURE statement that redefines
 * PCUSER_GET_OPERATOR_GROUP_ID; the C# side only returns the string and runs nothing itself. The
 * procedure lists entries an operator may see within a group. A MODE of 0 lists users, and any
 * other MODE lists computers. Both kinds of entry go out through the same two output columns.
 * Whether it also checks per-user features depends on a licence setting read at run time. The
 * caller has to execute the returned text on a Firebird connection for the change to reach the
 * database.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
namespace CalnoRa
{
   public partial class clsUpgrade_4_1_0_7
    {
        /// <summary>
        /// Returns a verbatim literal, so the SQL reaches the caller exactly as written, with its
        /// line breaks and trailing spaces. The literal holds no format placeholders or
        /// concatenation, so every call yields the same text. Changing it changes the procedure
        /// only once the text is executed. Because it uses ALTER rather than CREATE, the procedure
        /// must already exist in the target database. The output column names and types in the
        /// RETURNS clause are part of what callers read, so changing them affects every query that
        /// selects from the procedure.
        /// </summary>
        public String PCUSER_GET_OPERATOR_GROUP_ID()
        {
            // The procedure first counts OPERATOR_GROUP_TABLE rows for the given operator and
            // group. If the count is zero it emits no rows at all. MODE_OF_LICENCE is read from
            // the REGISTRATION_TABLE row where SOLUTION is 2. A value of 0 requires only
            // COMPUTER_FEATURES.EBR=1, and any other value also requires USER_FEATURES.EBR=1.
            // GROUP_ID 1 in user mode and GROUP_ID 2 in computer mode skip the GET_CHILDREN
            // filter. Other groups restrict rows to the groups GET_CHILDREN returns. For example,
            // MODE=1, GROUP_ID=2 and licence 0 yield distinct EBR-enabled computers whose linked
            // users belong to one of the operator's groups. SUSPEND emits each row.
            return @" ALTER PROCEDURE PCUSER_GET_OPERATOR_GROUP_ID(  
   GROUP_ID SMALLINT,  
   OPERATOR_ID INTEGER,  
   MODE SMALLINT)  
 RETURNS(  
   PCUSER_ID INTEGER,  
   PCUSER_NAME VARCHAR(63) CHARACTER SET NONE)  
 AS  
 DECLARE VARIABLE MODE_OF_LICENCE SMALLINT;  
 DECLARE VARIABLE GROUP_COUNT INTEGER;  
 BEGIN  
 SELECT COUNT(GROUP_ID) FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID AND GROUP_ID=:GROUP_ID INTO :GROUP_COUNT;  
 IF(GROUP_COUNT>0) THEN  
 BEGIN  
  IF(MODE=0) THEN  
      /*PC MODE*/  
     BEGIN  
     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE;  
     IF(MODE_OF_LICENCE=0) THEN  
     BEGIN  
     /*COMPUTER*/  
      IF(GROUP_ID=1) THEN  
      BEGIN  
      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT  
      WHERE  
      CUT.USER_ID=UT.USER_ID  
      AND  
      CUT.COMPUTER_ID=CF.COMPUTER_ID  
      AND  
      CF.EBR=1  
      AND  
      CT.COMPUTER_ID=CUT.COMPUTER_ID  
      /*AND  
      UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  
       AND  
      (CT.GROUP_ID= OT.GROUP_ID  
      AND  
      OT.OPERATOR_ID=:OPERATOR_ID)  
      INTO :PCUSER_ID,:PCUSER_NAME  
        DO  
            BEGIN  
            SUSPEND;  
            END  
      END  
      ELSE  
      BEGIN  
      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME  
         FROM  
          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT, COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT  
          WHERE  
          CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  
          AND  
          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  
          AND  
          OT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  
          AND  
          CT.COMPUTER_ID = CUT.COMPUTER_ID  
          AND  
          CUT.USER_ID=UT.USER_ID  
          AND  
          CUT.COMPUTER_ID=CF.COMPUTER_ID  
          AND  
          CF.EBR=1  
          /*AND  
          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  
           AND  
          (CT.GROUP_ID= OT.GROUP_ID  
          AND  
          OT.OPERATOR_ID=:OPERATOR_ID)  
          INTO :PCUSER_ID,:PCUSER_NAME  
          DO  
            BEGIN  
            SUSPEND;  
            END  
       END  
     END  
     ELSE  
     BEGIN  
     /*TERMINAL SERVER*/  
      IF(GROUP_ID=1) THEN  
      BEGIN  
      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME FROM USER_TABLE UT,COMPUTER_USER_TABLE CUT,COMPUTER_FEATURES CF ,USER_FEATURES UF ,COMPUTER_TABLE CT,OPERATOR_GROUP_TABLE OT  
      WHERE  
      CUT.USER_ID=UT.USER_ID  
      AND  
      CUT.COMPUTER_ID=CF.COMPUTER_ID  
      AND  
      CF.EBR=1  
      AND  
      UF.USER_ID=CUT.USER_ID  
      AND  
      UT.USER_ID= UF.USER_ID  
      AND  
      UF.EBR=1  
      AND  
      CT.COMPUTER_ID=CUT.COMPUTER_ID  
    /*  AND  
      UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  
      AND  
      (CT.GROUP_ID= OT.GROUP_ID  
      AND  
      OT.OPERATOR_ID=:OPERATOR_ID)  
      INTO :PCUSER_ID,:PCUSER_NAME  
        DO  
            BEGIN  
            SUSPEND;  
            END  
      END  
      ELSE  
      BEGIN  
      FOR SELECT DISTINCT UT.USER_ID,UT.USER_NAME  
         FROM  
          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF, USER_FEATURES UF,OPERATOR_GROUP_TABLE OT  
          WHERE  
          CT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  
          AND  
          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  
          AND  
          OT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  
          AND  
          CT.COMPUTER_ID = CUT.COMPUTER_ID  
          AND  
          CUT.USER_ID=UT.USER_ID  
          AND  
          CUT.COMPUTER_ID=CF.COMPUTER_ID  
          AND  
          CF.EBR=1  
          AND  
          UF.USER_ID=CUT.USER_ID  
          AND  
          UT.USER_ID= UF.USER_ID  
          AND  
          UF.EBR=1  
         /* AND  
          UT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  
           AND  
          (CT.GROUP_ID= OT.GROUP_ID  
          AND  
          OT.OPERATOR_ID=:OPERATOR_ID)  
          INTO :PCUSER_ID,:PCUSER_NAME  
          DO  
            BEGIN  
            SUSPEND;  
            END  
       END  
     END  
 END  
 ELSE  
   /*USER MODE*/  
 BEGIN  
     SELECT MODE_OF_LICENCE FROM REGISTRATION_TABLE WHERE SOLUTION=2 INTO :MODE_OF_LICENCE;  
     IF(MODE_OF_LICENCE=0) THEN  
     BEGIN  
     /*COMPUTER*/  
       IF(GROUP_ID=2) THEN  
      BEGIN  
       FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME  
       FROM  
          COMPUTER_TABLE CT,COMPUTER_FEATURES CF,COMPUTER_USER_TABLE CUT, USER_TABLE UT,OPERATOR_GROUP_TABLE OT  
          WHERE  
          CT.COMPUTER_ID=CF.COMPUTER_ID  
          AND  
          CF.EBR=1  
          AND  
          CUT.COMPUTER_ID= CT.COMPUTER_ID  
          AND  
          CUT.USER_ID=UT.USER_ID  
        /*  AND  
          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  
           AND  
           (UT.GROUP_ID= OT.GROUP_ID  
           AND  
           OT.OPERATOR_ID=:OPERATOR_ID)  
          INTO :PCUSER_ID,:PCUSER_NAME  
       DO  
            BEGIN  
            SUSPEND;  
            END  
      END  
      ELSE  
      BEGIN  
          FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME  
          FROM  
          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT  
          WHERE  
          UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  
          AND  
          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  
          AND  
          OT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  
          AND  
          UT.USER_ID = CUT.USER_ID  
          AND  
          CUT.COMPUTER_ID=CT.COMPUTER_ID  
          AND  
          CT.COMPUTER_ID=CF.COMPUTER_ID  
          AND  
          CF.COMPUTER_ID= CUT.COMPUTER_ID  
          AND  
          CF.EBR=1  
          /*AND  
          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  
           AND  
           (UT.GROUP_ID= OT.GROUP_ID  
           AND  
           OT.OPERATOR_ID=:OPERATOR_ID)  
          INTO :PCUSER_ID,:PCUSER_NAME  
          DO  
            BEGIN  
            SUSPEND;  
            END  
        END  
     END  
     ELSE  
     BEGIN  
     /*TERMINAL SERVER*/  
        IF(GROUP_ID=2) THEN  
      BEGIN  
       FOR SELECT DISTINCT CT.COMPUTER_ID, CT.COMPUTER_NAME  
       FROM  
          COMPUTER_TABLE CT,COMPUTER_FEATURES CF,USER_FEATURES UF, COMPUTER_USER_TABLE CUT,USER_TABLE UT,OPERATOR_GROUP_TABLE OT  
          WHERE  
          CT.COMPUTER_ID=CF.COMPUTER_ID  
          AND  
          CUT.USER_ID=UT.USER_ID  
          AND  
          CUT.COMPUTER_ID=CT.COMPUTER_ID  
          AND  
          CUT.USER_ID= UF.USER_ID  
          AND  
          CUT.COMPUTER_ID=CF.COMPUTER_ID  
          AND  
          UF.EBR=1  
          AND  
          CF.EBR=1  
        /*  AND  
          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  
           AND  
           (UT.GROUP_ID= OT.GROUP_ID  
           AND  
           OT.OPERATOR_ID=:OPERATOR_ID)  
          INTO :PCUSER_ID,:PCUSER_NAME  
       DO  
            BEGIN  
            SUSPEND;  
            END  
      END  
      ELSE  
      BEGIN  
          FOR SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME  
          FROM  
          COMPUTER_TABLE CT, COMPUTER_USER_TABLE CUT, USER_TABLE UT,COMPUTER_FEATURES CF,OPERATOR_GROUP_TABLE OT  
          WHERE  
          UT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  
          AND  
          (OT.GROUP_ID= CT.GROUP_ID OR OT.GROUP_ID= UT.GROUP_ID)  
          AND  
          OT.GROUP_ID IN (SELECT GROUP_ID FROM GET_CHILDREN(:GROUP_ID))  
          AND  
          UT.USER_ID = CUT.USER_ID  
          AND  
          CUT.COMPUTER_ID=CT.COMPUTER_ID  
          AND  
          CT.COMPUTER_ID=CF.COMPUTER_ID  
          AND  
          CF.COMPUTER_ID= CUT.COMPUTER_ID  
          AND  
          CF.EBR=1  
          AND  
          UT.USER_ID IN (SELECT USER_ID FROM USER_FEATURES WHERE EBR=1)  
         /* AND  
          CT.GROUP_ID IN(SELECT GROUP_ID FROM OPERATOR_GROUP_TABLE WHERE OPERATOR_ID=:OPERATOR_ID)*/  
           AND  
           (UT.GROUP_ID= OT.GROUP_ID  
           AND  
           OT.OPERATOR_ID=:OPERATOR_ID)  
          INTO :PCUSER_ID,:PCUSER_NAME  
          DO  
            BEGIN  
            SUSPEND;  
            END  
        END  
     END  
 END  
 END  
 END;";
        }
    }
}
