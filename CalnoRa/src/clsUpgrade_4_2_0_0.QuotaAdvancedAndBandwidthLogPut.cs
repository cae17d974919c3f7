/*
 * Builds the SQL text of two Firebird-style stored procedures as C# strings, each line joined with
 * Environment.NewLine; nothing here runs them, so whatever uses these methods must send each
 * returned string to the database as one statement. One method yields a CREATE PROCEDURE that
 * writes four quota settings into INTERNET_TABLE rows. Those rows can be for a group, for the
 * group's members, or for a single computer or user. The procedure also sets the
 * ENABLE_GROUP_SETTINGS, ENABLE_COMPUTER_SETTINGS and ENABLE_USER_SETTINGS flags. The other method
 * yields an ALTER PROCEDURE that resolves ids through COMPUTER_USER_TABLE_PUT_BR and appends a row
 * to BW_LOG_TABLE unless the URL matches an exclusion. The two methods share no state and can be
 * called in any order.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.ServiceProcess;
namespace CalnoRa
{
  public partial class clsUpgrade_4_2_0_0
  {
    /// <summary>
    /// Returns the text of a procedure whose tail runs after either branch. When OBJECT_TYPE is 1
    /// it looks up the computer's GROUP_ID, and when it is 2 the user's. If that group is not null,
    /// it sets the group's ENABLE_GROUP_SETTINGS to 0 and sets the member flag to 1 for every
    /// computer or user in that group. Example: OBJECT_ID 7 with OBJECT_TYPE 2 updates the
    /// INTERNET_TABLE row (7, 2); if user 7 is in group 3, group 3 gets flag 0 and all users of
    /// group 3 get ENABLE_USER_SETTINGS 1. A null GROUP_ID skips these flag changes.
    /// </summary>
    public string QUOTA_SET_ADVANCED_BC()
    {
      // OBJECT_ID 0 selects the group-wide branch. The group's own INTERNET_TABLE row, matched by
      // GROUP_ID and OBJECT_TYPE, gets the four values, and ENABLE_GROUP_SETTINGS becomes 1. MODE
      // 0 then clears ENABLE_COMPUTER_SETTINGS for the group's computers and copies the values
      // into each computer's row with OBJECT_TYPE 1. MODE 1 does the same for users with
      // OBJECT_TYPE 2, and any other MODE changes only the group row. Both loops reuse PC_USER_ID
      // for the member id. A non-zero OBJECT_ID updates only the row matching OBJECT_ID and
      // OBJECT_TYPE.
      return 

            " CREATE PROCEDURE QUOTA_SET_ADVANCED_BC(  " + Environment.NewLine +
            "   GROUP_ID INTEGER,  " + Environment.NewLine +
            "   OBJECT_ID INTEGER,  " + Environment.NewLine +
            "   OBJECT_TYPE SMALLINT,  " + Environment.NewLine +
            "   MODE SMALLINT,  " + Environment.NewLine +
            "   QUOTA_MESSAGE VARCHAR(150) CHARACTER SET NONE,  " + Environment.NewLine +
            "   QUOTA_SESSION INTEGER,  " + Environment.NewLine +
            "   USER_NOTIFICATION SMALLINT,  " + Environment.NewLine +
            "   NOTIFY_TIME INTEGER)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE INTGROUP INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE PC_USER_ID INTEGER;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " IF (OBJECT_ID=0) THEN  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "  /*UPDATE INTERNET_TABLE SET PREV_SCHEDULE_TYPE=SCHEDULE_TYPE WHERE OBJECT_ID=:GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;*/  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      QUOTA_MESSAGE=:QUOTA_MESSAGE,  " + Environment.NewLine +
            "      QUOTA_SESSION=:QUOTA_SESSION,  " + Environment.NewLine +
            "      USER_NOTIFICATION=:USER_NOTIFICATION,  " + Environment.NewLine +
            "      NOTIFY_TIME=:NOTIFY_TIME  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID = :GROUP_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:GROUP_ID;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      IF(MODE=0) THEN  " + Environment.NewLine +
            "      /*PC MODE*/  " + Environment.NewLine +
            "         BEGIN  " + Environment.NewLine +
            "          UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
            "          WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "          /*Update all Computers with these values*/  " + Environment.NewLine +
            "          FOR SELECT COMPUTER_ID  " + Environment.NewLine +
            "          FROM COMPUTER_TABLE  " + Environment.NewLine +
            "          WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
            "          INTO :PC_USER_ID  " + Environment.NewLine +
            "          DO  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "          " + Environment.NewLine +
            "           UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "            SET  " + Environment.NewLine +
            "              QUOTA_MESSAGE=:QUOTA_MESSAGE,  " + Environment.NewLine +
            "              QUOTA_SESSION=:QUOTA_SESSION,  " + Environment.NewLine +
            "              USER_NOTIFICATION=:USER_NOTIFICATION,  " + Environment.NewLine +
            "              NOTIFY_TIME=:NOTIFY_TIME  " + Environment.NewLine +
            "            WHERE  " + Environment.NewLine +
            "              OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=1;  " + Environment.NewLine +
            "          " + Environment.NewLine +
            "              " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "      ELSE IF (MODE=1) THEN  " + Environment.NewLine +
            "      /*USER MODE*/  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "         UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 0  " + Environment.NewLine +
            "         WHERE (GROUP_ID = :GROUP_ID);  " + Environment.NewLine +
            "          /*Update all Users with these values*/  " + Environment.NewLine +
            "           FOR SELECT USER_ID  " + Environment.NewLine +
            "          FROM USER_TABLE  " + Environment.NewLine +
            "          WHERE GROUP_ID = :GROUP_ID  " + Environment.NewLine +
            "          INTO :PC_USER_ID  " + Environment.NewLine +
            "          DO  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           " + Environment.NewLine +
            "          UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "            SET  " + Environment.NewLine +
            "              QUOTA_MESSAGE=:QUOTA_MESSAGE,  " + Environment.NewLine +
            "              QUOTA_SESSION=:QUOTA_SESSION,  " + Environment.NewLine +
            "              USER_NOTIFICATION=:USER_NOTIFICATION,  " + Environment.NewLine +
            "              NOTIFY_TIME=:NOTIFY_TIME  " + Environment.NewLine +
            "            WHERE  " + Environment.NewLine +
            "              OBJECT_ID = :PC_USER_ID AND OBJECT_TYPE=2;  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " ELSE  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "  UPDATE INTERNET_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      QUOTA_MESSAGE=:QUOTA_MESSAGE,  " + Environment.NewLine +
            "      QUOTA_SESSION=:QUOTA_SESSION,  " + Environment.NewLine +
            "      USER_NOTIFICATION=:USER_NOTIFICATION,  " + Environment.NewLine +
            "      NOTIFY_TIME=:NOTIFY_TIME  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      OBJECT_ID=:OBJECT_ID AND OBJECT_TYPE=:OBJECT_TYPE;  " + Environment.NewLine +
            " END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "     /* UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=1 WHERE GROUP_ID=:OBJECT_ID;*/  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "       IF(OBJECT_TYPE=1) THEN  " + Environment.NewLine +
            "         BEGIN  " + Environment.NewLine +
            "          INTGROUP=0;  " + Environment.NewLine +
            "          SELECT GROUP_ID FROM COMPUTER_TABLE WHERE COMPUTER_ID = :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "          IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "           UPDATE COMPUTER_TABLE SET  ENABLE_COMPUTER_SETTINGS = 1  " + Environment.NewLine +
            "           WHERE (GROUP_ID = :INTGROUP);  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "        END  " + Environment.NewLine +
            "        ELSE IF (OBJECT_TYPE=2) THEN  " + Environment.NewLine +
            "        BEGIN  " + Environment.NewLine +
            "          INTGROUP=0;  " + Environment.NewLine +
            "          SELECT GROUP_ID FROM USER_TABLE WHERE USER_ID= :OBJECT_ID INTO :INTGROUP;  " + Environment.NewLine +
            "          IF (INTGROUP IS NOT NULL ) THEN  " + Environment.NewLine +
            "          BEGIN  " + Environment.NewLine +
            "           UPDATE GROUP_TABLE SET ENABLE_GROUP_SETTINGS=0 WHERE GROUP_ID = :INTGROUP;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            "           UPDATE USER_TABLE SET  ENABLE_USER_SETTINGS = 1  " + Environment.NewLine +
            "           WHERE (GROUP_ID = :INTGROUP);  " + Environment.NewLine +
            "          END  " + Environment.NewLine +
            "         END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            " SUSPEND;  "+ Environment.NewLine +
            " END;";
    }
      /// <summary>
      /// Returns ALTER PROCEDURE text, so the procedure must already exist in the database when
      /// this string is executed, or the statement fails. The body first calls
      /// COMPUTER_USER_TABLE_PUT_BR with CN, UN, IP and ACTIVE_STATUS and receives CID, UID and
      /// CUID. It logs nothing unless all three come back non-null, and only CUID is written into
      /// BW_LOG_TABLE.
      /// </summary>
      public string BW_LOG_TABLE_PUT_BR()
      {
          return
            " ALTER PROCEDURE BW_LOG_TABLE_PUT_BR(  " + Environment.NewLine+
            "   URL VARCHAR(255) CHARACTER SET NONE,  " + Environment.NewLine+
            "   SENT_BYTES BIGINT,  " + Environment.NewLine+
            "   RECEIVE_BYTES BIGINT,  " + Environment.NewLine+
            "   START_TIME TIMESTAMP,  " + Environment.NewLine+
            "   LAST_UPDATED TIMESTAMP,  " + Environment.NewLine+
            "   CURRENTDATE TIMESTAMP,  " + Environment.NewLine+
            "   CN VARCHAR(255) CHARACTER SET NONE,  " + Environment.NewLine+
            "   UN VARCHAR(255) CHARACTER SET NONE,  " + Environment.NewLine+
            "   IP VARCHAR(20) CHARACTER SET NONE,  " + Environment.NewLine+
            "   ACTIVE_STATUS SMALLINT)  " + Environment.NewLine+
            " AS  " + Environment.NewLine+
            " DECLARE VARIABLE UID INTEGER;  " + Environment.NewLine+
            " DECLARE VARIABLE CID INTEGER;  " + Environment.NewLine+
            " DECLARE VARIABLE CUID INTEGER;  " + Environment.NewLine+
            " DECLARE VARIABLE URL_COUNT INTEGER;  " + Environment.NewLine+
            " DECLARE VARIABLE BWHLOGID INTEGER;  " + Environment.NewLine+
            " BEGIN  " + Environment.NewLine+
            "   URL_COUNT=0;  " + Environment.NewLine+
            "   BWHLOGID=0;  " + Environment.NewLine+
            "   " + Environment.NewLine+
            "   EXECUTE PROCEDURE COMPUTER_USER_TABLE_PUT_BR (:CN, :UN, :IP, :ACTIVE_STATUS) RETURNING_VALUES :CID, :UID, :CUID;  " + Environment.NewLine+
            "   " + Environment.NewLine+
            "   IF ((CID IS NOT NULL) AND (UID IS NOT NULL) AND (CUID IS NOT NULL)) THEN  " + Environment.NewLine+
            "   BEGIN  " + Environment.NewLine+
            "   SELECT COUNT(*) FROM EXCLUDE_TABLE WHERE (SELECT ENABLE_UPLOAD_URLS FROM SETTINGS_TABLE) = 0 AND UPPER(:URL) LIKE '%' || UPPER(EXCLUDE_URL) || '%' INTO :URL_COUNT;  " + Environment.NewLine+
            "   IF (URL_COUNT = 0) then  " + Environment.NewLine+
            "   BEGIN  " + Environment.NewLine+
            "       /* SELECT BW_LOG_ID FROM BW_LOG_TABLE WHERE COMPUTER_USER_ID = :CUID  AND URL = :URL AND VISITED_TIME = :CURRENTDATE INTO :BWHLOGID;  " + Environment.NewLine+
            "   " + Environment.NewLine+
            "        IF (BWHLOGID = 0) THEN  " + Environment.NewLine+
            "        BEGIN  " + Environment.NewLine+
            "             INSERT INTO BW_LOG_TABLE(COMPUTER_USER_ID, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED)  " + Environment.NewLine+
            "                    VALUES(:CUID, :URL, :SENT_BYTES, :RECEIVE_BYTES, :START_TIME, :LAST_UPDATED);  " + Environment.NewLine+
            "        END  " + Environment.NewLine+
            "        ELSE  " + Environment.NewLine+
            "        BEGIN  " + Environment.NewLine+
            "             UPDATE BW_LOG_TABLE SET SENT_BYTES = SENT_BYTES + :SENT_BYTES, RECEIVED_BYTES = RECEIVED_BYTES + :RECEIVE_BYTES, LAST_UPDATED = :LAST_UPDATED WHERE BW_LOG_ID = :BWHLOGID;  " + Environment.NewLine+
            "        END*/  " + Environment.NewLine+
            "        INSERT INTO BW_LOG_TABLE(COMPUTER_USER_ID, URL, SENT_BYTES, RECEIVED_BYTES, VISITED_TIME, LAST_UPDATED)  " + Environment.NewLine+
            "                    VALUES(:CUID, :URL, :SENT_BYTES, :RECEIVE_BYTES, :START_TIME, :LAST_UPDATED);  " + Environment.NewLine+
            "   END  " + Environment.NewLine+
            " END  " + Environment.NewLine+
            "   /* Procedure body */  " + Environment.NewLine+
            "   SUSPEND;  " + Environment.NewLine+
            " END;";
      }
  }
}
