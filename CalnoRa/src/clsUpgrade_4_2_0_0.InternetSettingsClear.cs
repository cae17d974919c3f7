/*
 * Builds the Firebird DDL text that redefines the stored procedure INTERNETSETTINGS_SET_CLEAR_BC
 * and hands it back to the caller without running it. The procedure resets internet settings to a
 * default state, either for a whole group or for a single computer or user. It also moves the
 * settings switch between group and member.
 */
using System;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;
using System.Security.Cryptography;
using CalnoRa;


namespace CalnoRa
{
    public partial class clsUpgrade_4_2_0_0
    {
        /// <summary>
        /// Returns the full ALTER PROCEDURE statement as one string; running it against a database
        /// without this procedure fails, because Firebird's ALTER only redefines an existing
        /// procedure.
        /// </summary>
        public string INTERNETSETTINGS_SET_CLEAR_BC()
        {
            string script;
            // OBJECT_ID=0 selects the group branch. For example, GROUP_ID=5, OBJECT_ID=0,
            // GROUP_TYPE=0 copies SCHEDULE_TYPE into PREV_SCHEDULE_TYPE on the INTERNET_TABLE row
            // whose OBJECT_ID is 5. It sets that row to schedule 1, internet on and all quotas 0,
            // then turns on group 5's settings and turns off ENABLE_COMPUTER_SETTINGS for every
            // computer in group 5. Any nonzero GROUP_TYPE takes the user path instead. Any nonzero
            // OBJECT_ID resets that object's own row without keeping the previous schedule and
            // turns on the object's own settings. It then reads the object's group into INTGROUP
            // and turns that group's settings off. If the lookup finds no row or a null group,
            // INTGROUP stays null and GROUP_TABLE is left alone.
            script = " ALTER PROCEDURE INTERNETSETTINGS_SET_CLEAR_BC(  " + Environment.NewLine +
            "   GROUP_ID INTEGER,  " + Environment.NewLine +
            "   OBJECT_ID INTEGER,  " + Environment.NewLine +
            "   GROUP_TYPE INTEGER)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE INTGROUP INTEGER;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " IF (OBJECT_ID=0) THEN  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " /* CLEARS INTERNET SETTING OF GROUP-MAKING INTERNET ON BY DEFAULT*/  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "    UPDATE INTERNET_TABLE SET  " + Environment.NewLine +
            "    PREV_SCHEDULE_TYPE=SCHEDULE_TYPE,  " + Environment.NewLine +
            "    SCHEDULE_TYPE = 1,  " + Environment.NewLine +
            "    INTERNET_ON = 1,  " + Environment.NewLine +
            "    QUOTA=0,  " + Environment.NewLine +
            "    QUOTA_ON=0,  " + Environment.NewLine +
            "    TEMP_QUOTA=0  " + Environment.NewLine +
            "    WHERE  " + Environment.NewLine +
            "    OBJECT_ID = :GROUP_ID;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "     UPDATE GROUP_TABLE  " + Environment.NewLine +
            "     SET  " + Environment.NewLine +
            "     ENABLE_GROUP_SETTINGS=1  " + Environment.NewLine +
            "     WHERE  " + Environment.NewLine +
            "     GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "     IF (GROUP_TYPE=0)THEN  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "       UPDATE COMPUTER_TABLE  SET  " + Environment.NewLine +
            "       ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
            "       WHERE  " + Environment.NewLine +
            "       (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            "     ELSE  " + Environment.NewLine +
            "     BEGIN  " + Environment.NewLine +
            "       UPDATE USER_TABLE  SET  " + Environment.NewLine +
            "       ENABLE_USER_SETTINGS = 0  " + Environment.NewLine +
            "       WHERE  " + Environment.NewLine +
            "       (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "     END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " ELSE  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " /* CLEARS INTERNET SETTING OF COMPUTER-MAKING INTERNET ON BY DEFAULT */  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE SET  SCHEDULE_TYPE = 1, INTERNET_ON = 1,  QUOTA=0, QUOTA_ON=0, TEMP_QUOTA=0  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID = :OBJECT_ID;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      IF(GROUP_TYPE=0) THEN  " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "      UPDATE COMPUTER_TABLE  " + Environment.NewLine +
            "      SET  ENABLE_COMPUTER_SETTINGS = 1   WHERE COMPUTER_ID = :OBJECT_ID;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "      ELSE  " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "      UPDATE USER_TABLE  " + Environment.NewLine +
            "      SET  ENABLE_USER_SETTINGS = 1   WHERE   USER_ID = :OBJECT_ID;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      SELECT GROUP_ID FROM USER_TABLE WHERE USER_ID = :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "      BEGIN  " + Environment.NewLine +
            "         UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "      END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " END;"; 

            // The caller executes the returned text; Environment.NewLine only splits it into lines
            // and does not change its meaning to Firebird.
            return script;
        }
    }
}
