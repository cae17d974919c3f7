/*
 * Returns the Firebird PSQL text of two stored procedures as plain strings. Each is written with
 * CREATE OR ALTER, so executing it installs or replaces the procedure. Neither method touches a
 * database: the caller must run the returned text, and the two methods are independent, so call
 * order does not matter. One procedure copies one chosen category of device-blocking settings from
 * a source group to a destination group and its computers. The other looks up COMPUTER_USER_TABLE
 * link ids, either by computer and user together or by user alone.
 */
namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_3_0_0
    {
        /// <summary>
        /// Branches 2 and 3 first delete the destination's rows and then insert a copy of each
        /// source row under the destination GROUP_ID, so repeating a copy leaves one set rather
        /// than duplicates. With SOURCE equal to DESTINATION, the delete empties the rows the loop
        /// would read, leaving that group with none. Branch 2 copies the scheduler rows and
        /// ENABLE_DEVICE_SCH, and sets the same group and computer flags as branch 1. Branch 3
        /// copies DEVICELIST_ID, ACTIVE_STATUS and FILTER_STATUS for each allowed-list row and then
        /// ENABLE_ALLOWED_LIST, but leaves ENABLE_GROUP_SETTINGS and ENABLE_COMPUTER_SETTINGS
        /// unchanged.
        /// </summary>
        public string COPY_SET_SETTING_AP()
        {
            // SETTING picks at most one branch: 1 copies the BLOCK_TABLE device flags, 2 the
            // device schedule and 3 the allowed list, while any other value copies nothing. Branch
            // 1 reads the source group's OBJECT_TYPE 0 row and only updates, never inserts, the
            // destination's OBJECT_TYPE 0 row and the OBJECT_TYPE 1 row of each computer whose
            // GROUP_ID is DESTINATION, so a target without a row stays without one. It then copies
            // the warning flag, and also copies WARNING_MESSAGE_AP unless the flag is 0, in which
            // case the destination keeps its own text. A NULL flag fails the = 0 test and takes
            // the copy-both path.
            string sSql = " CREATE OR ALTER PROCEDURE COPY_SET_SETTING_AP( " + System.Environment.NewLine +
 "   SETTING INTEGER, " + System.Environment.NewLine +
 "   SOURCE INTEGER, " + System.Environment.NewLine +
 "   DESTINATION INTEGER, " + System.Environment.NewLine +
 "   GROUP_TYPE INTEGER) " + System.Environment.NewLine +
 " RETURNS( " + System.Environment.NewLine +
 "   RET_VAL INTEGER) " + System.Environment.NewLine +
 " AS " + System.Environment.NewLine +
 " DECLARE VARIABLE TEMP_GROUP_ID INTEGER; " + System.Environment.NewLine +
 " DECLARE VARIABLE UNKNOWNDEVICE SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE USB SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE CD SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE FLOPPY SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE TAPE SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE EXT_HARD_DRIVES SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE FIXEDDISK SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE FIREWIRE SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE SD SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE MMC SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE BLUETOOTH SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE INFRARED SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE WIFI SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE SERIAL SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE PARALLEL SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE IMAGING SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE PORTABLE SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE PRINTER SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE COM_PORT SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE SOUND SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE ALL_USB SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE ENABLE_DEVICE_SCH SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE DAILY_WEEKLY_MONTHLY SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE WEEKDAYS SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE DEVICE_TYPE INTEGER; " + System.Environment.NewLine +
 " DECLARE VARIABLE BLOCK_TYPE INTEGER; " + System.Environment.NewLine +
 " DECLARE VARIABLE START_TIME TIMESTAMP; " + System.Environment.NewLine +
 " DECLARE VARIABLE STOP_TIME TIMESTAMP; " + System.Environment.NewLine +
 " DECLARE VARIABLE DEVICE_LIST_ID INTEGER; " + System.Environment.NewLine +
 " DECLARE VARIABLE ACTIVE_STATUS SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE ENABLE_ALLOWED_LIST SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE FILTER_STATUS SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE ENABLE_WARNING_MESSAGE SMALLINT; " + System.Environment.NewLine +
 " DECLARE VARIABLE WARNING_MESSAGE VARCHAR(1000); " + System.Environment.NewLine +
 " BEGIN  " + System.Environment.NewLine +
 "  RET_VAL = 0;  " + System.Environment.NewLine +
 "  SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID;  " + System.Environment.NewLine +
 "  IF (TEMP_GROUP_ID IS NOT NULL) THEN  " + System.Environment.NewLine +
 "  BEGIN  " + System.Environment.NewLine +
 "  /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/  " + System.Environment.NewLine +
 "  /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/  " + System.Environment.NewLine +
 "  IF (SETTING = 1) THEN  " + System.Environment.NewLine +
 "  BEGIN  " + System.Environment.NewLine +
 "   /*COPY BLOCEKD DEVICE DETAILS*/  " + System.Environment.NewLine +
 "   SELECT  " + System.Environment.NewLine +
 "    UNKNOWNDEVICE,  " + System.Environment.NewLine +
 "    USB,  " + System.Environment.NewLine +
 "    CD,  " + System.Environment.NewLine +
 "    FLOPPY,  " + System.Environment.NewLine +
 "    TAPE,  " + System.Environment.NewLine +
 "    EXT_HARD_DRIVES,  " + System.Environment.NewLine +
 "    FIXEDDISK,  " + System.Environment.NewLine +
 "    FIREWIRE,  " + System.Environment.NewLine +
 "    SD,  " + System.Environment.NewLine +
 "    MMC,  " + System.Environment.NewLine +
 "    BLUETOOTH,  " + System.Environment.NewLine +
 "    INFRARED,  " + System.Environment.NewLine +
 "    WIFI,  " + System.Environment.NewLine +
 "    SERIAL,  " + System.Environment.NewLine +
 "    PARALLEL,  " + System.Environment.NewLine +
 "    IMAGING,  " + System.Environment.NewLine +
 "    PORTABLE,  " + System.Environment.NewLine +
 "    PRINTER,  " + System.Environment.NewLine +
 "    COM_PORT,  " + System.Environment.NewLine +
 "    SOUND,  " + System.Environment.NewLine +
 "    ALL_USB   " + System.Environment.NewLine +
 "    FROM BLOCK_TABLE  WHERE  " + System.Environment.NewLine +
 "    OBJECT_ID = :SOURCE  " + System.Environment.NewLine +
 "    AND  " + System.Environment.NewLine +
 "    OBJECT_TYPE=0   " + System.Environment.NewLine +
 "    INTO  " + System.Environment.NewLine +
 "    :UNKNOWNDEVICE,  " + System.Environment.NewLine +
 "    :USB,  " + System.Environment.NewLine +
 "    :CD,  " + System.Environment.NewLine +
 "    :FLOPPY,  " + System.Environment.NewLine +
 "    :TAPE,  " + System.Environment.NewLine +
 "    :EXT_HARD_DRIVES,  " + System.Environment.NewLine +
 "    :FIXEDDISK,  " + System.Environment.NewLine +
 "    :FIREWIRE,  " + System.Environment.NewLine +
 "    :SD,  " + System.Environment.NewLine +
 "    :MMC,  " + System.Environment.NewLine +
 "    :BLUETOOTH,  " + System.Environment.NewLine +
 "    :INFRARED,  " + System.Environment.NewLine +
 "    :WIFI,  " + System.Environment.NewLine +
 "    :SERIAL,  " + System.Environment.NewLine +
 "    :PARALLEL,  " + System.Environment.NewLine +
 "    :IMAGING,  " + System.Environment.NewLine +
 "    :PORTABLE,  " + System.Environment.NewLine +
 "    :PRINTER,  " + System.Environment.NewLine +
 "    :COM_PORT,  " + System.Environment.NewLine +
 "    :SOUND,  " + System.Environment.NewLine +
 "    :ALL_USB;  " + System.Environment.NewLine +
 "    UPDATE  BLOCK_TABLE SET   " + System.Environment.NewLine +
 "    UNKNOWNDEVICE=:UNKNOWNDEVICE,  " + System.Environment.NewLine +
 "    USB=:USB,  " + System.Environment.NewLine +
 "    CD=:CD,  " + System.Environment.NewLine +
 "    FLOPPY=:FLOPPY,  " + System.Environment.NewLine +
 "    TAPE=:TAPE,  " + System.Environment.NewLine +
 "    EXT_HARD_DRIVES=:EXT_HARD_DRIVES,  " + System.Environment.NewLine +
 "    FIXEDDISK=:FIXEDDISK,  " + System.Environment.NewLine +
 "    FIREWIRE=:FIREWIRE,  " + System.Environment.NewLine +
 "    SD=:SD,  " + System.Environment.NewLine +
 "    MMC=:MMC,  " + System.Environment.NewLine +
 "    BLUETOOTH=:BLUETOOTH,  " + System.Environment.NewLine +
 "    INFRARED=:INFRARED,  " + System.Environment.NewLine +
 "    WIFI=:WIFI,  " + System.Environment.NewLine +
 "    SERIAL=:SERIAL,  " + System.Environment.NewLine +
 "    PARALLEL=:PARALLEL,  " + System.Environment.NewLine +
 "    IMAGING=:IMAGING,  " + System.Environment.NewLine +
 "    PORTABLE=:PORTABLE,  " + System.Environment.NewLine +
 "    PRINTER=:PRINTER,  " + System.Environment.NewLine +
 "    COM_PORT=:COM_PORT,  " + System.Environment.NewLine +
 "    SOUND=:SOUND,  " + System.Environment.NewLine +
 "    ALL_USB =:ALL_USB  " + System.Environment.NewLine +
 "    WHERE  " + System.Environment.NewLine +
 "    OBJECT_ID = :DESTINATION  " + System.Environment.NewLine +
 "    AND  " + System.Environment.NewLine +
 "    OBJECT_TYPE=0;  " + System.Environment.NewLine +
 "     UPDATE  BLOCK_TABLE SET   " + System.Environment.NewLine +
 "    UNKNOWNDEVICE=:UNKNOWNDEVICE,  " + System.Environment.NewLine +
 "    USB=:USB,  " + System.Environment.NewLine +
 "    CD=:CD,  " + System.Environment.NewLine +
 "    FLOPPY=:FLOPPY,  " + System.Environment.NewLine +
 "    TAPE=:TAPE,  " + System.Environment.NewLine +
 "    EXT_HARD_DRIVES=:EXT_HARD_DRIVES,  " + System.Environment.NewLine +
 "    FIXEDDISK=:FIXEDDISK,  " + System.Environment.NewLine +
 "    FIREWIRE=:FIREWIRE,  " + System.Environment.NewLine +
 "    SD=:SD,  " + System.Environment.NewLine +
 "    MMC=:MMC,  " + System.Environment.NewLine +
 "    BLUETOOTH=:BLUETOOTH,  " + System.Environment.NewLine +
 "    INFRARED=:INFRARED,  " + System.Environment.NewLine +
 "    WIFI=:WIFI,  " + System.Environment.NewLine +
 "    SERIAL=:SERIAL,  " + System.Environment.NewLine +
 "    PARALLEL=:PARALLEL,  " + System.Environment.NewLine +
 "    IMAGING=:IMAGING,  " + System.Environment.NewLine +
 "    PORTABLE=:PORTABLE,  " + System.Environment.NewLine +
 "    PRINTER=:PRINTER,  " + System.Environment.NewLine +
 "    COM_PORT=:COM_PORT,  " + System.Environment.NewLine +
 "    SOUND=:SOUND,  " + System.Environment.NewLine +
 "    ALL_USB =:ALL_USB  " + System.Environment.NewLine +
 "    WHERE  " + System.Environment.NewLine +
 "    OBJECT_TYPE=1  " + System.Environment.NewLine +
 "    AND  " + System.Environment.NewLine +
 "    OBJECT_ID IN (SELECT COMPUTER_ID FROM  " + System.Environment.NewLine +
 "    COMPUTER_TABLE WHERE GROUP_ID = :DESTINATION);  " + System.Environment.NewLine +
 "    UPDATE GROUP_TABLE  " + System.Environment.NewLine +
 "    SET  " + System.Environment.NewLine +
 "    ENABLE_GROUP_SETTINGS = 1  " + System.Environment.NewLine +
 "    WHERE  " + System.Environment.NewLine +
 "    GROUP_ID = :DESTINATION;  " + System.Environment.NewLine +
 "    UPDATE COMPUTER_TABLE  " + System.Environment.NewLine +
 "    SET  " + System.Environment.NewLine +
 "    ENABLE_COMPUTER_SETTINGS = 0  " + System.Environment.NewLine +
 "    WHERE  " + System.Environment.NewLine +
 "    GROUP_ID = :DESTINATION;  " + System.Environment.NewLine +
 "     " + System.Environment.NewLine +
 "    /*FOR WARNING MESSAGE SETTINGS*/ " + System.Environment.NewLine +
 "     SELECT ENABLE_WARNING_MESSAGE_AP,WARNING_MESSAGE_AP FROM GROUP_SETTINGS_TABLE WHERE  " + System.Environment.NewLine +
 "     GROUP_ID=:SOURCE INTO :ENABLE_WARNING_MESSAGE,:WARNING_MESSAGE;  " + System.Environment.NewLine +
 "     IF(:ENABLE_WARNING_MESSAGE=0)THEN  " + System.Environment.NewLine +
 "   \tBEGIN  " + System.Environment.NewLine +
 "    \t UPDATE GROUP_SETTINGS_TABLE SET ENABLE_WARNING_MESSAGE_AP=:ENABLE_WARNING_MESSAGE WHERE GROUP_ID=:DESTINATION;   " + System.Environment.NewLine +
 "    \tEND  " + System.Environment.NewLine +
 "      ELSE  " + System.Environment.NewLine +
 "      BEGIN  " + System.Environment.NewLine +
 "      UPDATE GROUP_SETTINGS_TABLE SET ENABLE_WARNING_MESSAGE_AP=:ENABLE_WARNING_MESSAGE,WARNING_MESSAGE_AP=:WARNING_MESSAGE WHERE GROUP_ID=:DESTINATION;   " + System.Environment.NewLine +
 "      END  " + System.Environment.NewLine +
 "  END  " + System.Environment.NewLine +
 "  IF (SETTING = 2) THEN  " + System.Environment.NewLine +
 "  BEGIN  " + System.Environment.NewLine +
 "      /*COPY DEVICE SCHEDULER SETTINGS*/  " + System.Environment.NewLine +
 "      DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION;  " + System.Environment.NewLine +
 "      SELECT ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE  " + System.Environment.NewLine +
 "          WHERE  " + System.Environment.NewLine +
 "          GROUP_ID = :SOURCE  " + System.Environment.NewLine +
 "          INTO   " + System.Environment.NewLine +
 "          :ENABLE_DEVICE_SCH;  " + System.Environment.NewLine +
 "      UPDATE GROUP_SETTINGS_TABLE  " + System.Environment.NewLine +
 "           SET  " + System.Environment.NewLine +
 "           ENABLE_DEVICE_SCH = :ENABLE_DEVICE_SCH  " + System.Environment.NewLine +
 "           WHERE  " + System.Environment.NewLine +
 "           GROUP_ID = :DESTINATION;  " + System.Environment.NewLine +
 "           UPDATE GROUP_TABLE  " + System.Environment.NewLine +
 "           SET  " + System.Environment.NewLine +
 "           ENABLE_GROUP_SETTINGS=1  " + System.Environment.NewLine +
 "           WHERE  " + System.Environment.NewLine +
 "           GROUP_ID = :DESTINATION;  " + System.Environment.NewLine +
 "           UPDATE COMPUTER_TABLE  " + System.Environment.NewLine +
 "           SET ENABLE_COMPUTER_SETTINGS=0  " + System.Environment.NewLine +
 "           WHERE  " + System.Environment.NewLine +
 "           GROUP_ID = :DESTINATION;  " + System.Environment.NewLine +
 "       FOR SELECT  DAILY_WEEKLY_MONTHLY,  " + System.Environment.NewLine +
 "               WEEKDAYS,  " + System.Environment.NewLine +
 "               DEVICE_TYPE,  " + System.Environment.NewLine +
 "               BLOCK_TYPE,  " + System.Environment.NewLine +
 "               START_TIME,  " + System.Environment.NewLine +
 "               STOP_TIME  " + System.Environment.NewLine +
 "        FROM GROUP_DEVICE_SCHEDULER_TABLE WHERE GROUP_ID = :SOURCE  INTO  " + System.Environment.NewLine +
 "              :DAILY_WEEKLY_MONTHLY,  " + System.Environment.NewLine +
 "              :WEEKDAYS,  " + System.Environment.NewLine +
 "              :DEVICE_TYPE,  " + System.Environment.NewLine +
 "              :BLOCK_TYPE,  " + System.Environment.NewLine +
 "              :START_TIME,  " + System.Environment.NewLine +
 "              :STOP_TIME  " + System.Environment.NewLine +
 "        DO  " + System.Environment.NewLine +
 "        BEGIN  " + System.Environment.NewLine +
 "          INSERT INTO GROUP_DEVICE_SCHEDULER_TABLE (  " + System.Environment.NewLine +
 "           GROUP_ID,  " + System.Environment.NewLine +
 "           DAILY_WEEKLY_MONTHLY,  " + System.Environment.NewLine +
 "           WEEKDAYS,  " + System.Environment.NewLine +
 "           DEVICE_TYPE,  " + System.Environment.NewLine +
 "           BLOCK_TYPE,  " + System.Environment.NewLine +
 "           START_TIME,  " + System.Environment.NewLine +
 "           STOP_TIME)  " + System.Environment.NewLine +
 "           VALUES (  " + System.Environment.NewLine +
 "                  :DESTINATION,  " + System.Environment.NewLine +
 "                  :DAILY_WEEKLY_MONTHLY,  " + System.Environment.NewLine +
 "                  :WEEKDAYS,  " + System.Environment.NewLine +
 "                  :DEVICE_TYPE,  " + System.Environment.NewLine +
 "                  :BLOCK_TYPE,  " + System.Environment.NewLine +
 "                  :START_TIME,  " + System.Environment.NewLine +
 "                  :STOP_TIME);  " + System.Environment.NewLine +
 "        END  " + System.Environment.NewLine +
 "  END  " + System.Environment.NewLine +
 "  IF (SETTING = 3) THEN  " + System.Environment.NewLine +
 "  BEGIN  " + System.Environment.NewLine +
 "  /*COPY ALLOWED LIST DETAILS*/  " + System.Environment.NewLine +
 "   DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE  GROUP_ID = :DESTINATION;  " + System.Environment.NewLine +
 "   FOR SELECT  DEVICELIST_ID, ACTIVE_STATUS, FILTER_STATUS FROM DEVICE_ALLOWEDLIST_TABLE   " + System.Environment.NewLine +
 "   WHERE GROUP_ID=:SOURCE   " + System.Environment.NewLine +
 "   INTO   " + System.Environment.NewLine +
 "   :DEVICE_LIST_ID, :ACTIVE_STATUS,:FILTER_STATUS   " + System.Environment.NewLine +
 "   DO  " + System.Environment.NewLine +
 "   BEGIN  " + System.Environment.NewLine +
 "     INSERT INTO DEVICE_ALLOWEDLIST_TABLE (  " + System.Environment.NewLine +
 "         DEVICELIST_ID, ACTIVE_STATUS, GROUP_ID, FILTER_STATUS)  " + System.Environment.NewLine +
 "     VALUES (  " + System.Environment.NewLine +
 "         :DEVICE_LIST_ID, :ACTIVE_STATUS, :DESTINATION,:FILTER_STATUS);  " + System.Environment.NewLine +
 "   END  " + System.Environment.NewLine +
 "   SELECT ENABLE_ALLOWED_LIST FROM GROUP_SETTINGS_TABLE  " + System.Environment.NewLine +
 "      WHERE  " + System.Environment.NewLine +
 "   GROUP_ID = :SOURCE INTO :ENABLE_ALLOWED_LIST;  " + System.Environment.NewLine +
 "   UPDATE GROUP_SETTINGS_TABLE  " + System.Environment.NewLine +
 "       SET  " + System.Environment.NewLine +
 "       ENABLE_ALLOWED_LIST = :ENABLE_ALLOWED_LIST  " + System.Environment.NewLine +
 "       WHERE  " + System.Environment.NewLine +
 "       GROUP_ID = :DESTINATION;  " + System.Environment.NewLine +
 "  END  " + System.Environment.NewLine +
 "  RET_VAL = 1;  " + System.Environment.NewLine +
 "  SUSPEND;  " + System.Environment.NewLine +
 "  END  " + System.Environment.NewLine +
 "  END; ";

            // The text is returned unexecuted and is identical on every call, since nothing is
            // substituted into it. Selecting from the procedure it defines yields one row with
            // RET_VAL = 1 whenever SOURCE is found in GROUP_TABLE with the given GROUP_TYPE,
            // whatever SETTING was, and no row when it is not found; RET_VAL = 0 is set but never
            // emitted. GROUP_TYPE is matched only against the source group, and the destination's
            // type is not checked. For example, SOURCE 5 with GROUP_TYPE 2, when group 5 has type
            // 1, returns no row and changes nothing.
            return sSql;
        }

        /// <summary>
        /// Returns the text of a selectable procedure that emits rows through SUSPEND, so callers
        /// read it with SELECT ... FROM PCUSER_GET_COMPUTERUSERID_BR(...) and may get zero, one or
        /// many rows. Mode 0 can still return several rows if COMPUTER_USER_TABLE holds more than
        /// one link for the same computer and user pair, because the FOR SELECT loop emits each
        /// match. Running the text again replaces the body in place and keeps the procedure name
        /// and its three-input signature.
        /// </summary>
        public string ALTER_PCUSER_GET_COMPUTERUSERID_BR()
        {
            // OBJECT_ID and COMPUSERID are INTEGER, so ids above 32767 are accepted; MODE stays
            // SMALLINT. In
            // MODE 0, OBJECT_ID is the computer id and COMPUSERID is the user id, and both must
            // match. In MODE 1, OBJECT_ID holds the user id and COMPUSERID is ignored, returning
            // every computer link for that user. Any other MODE, including NULL, returns no rows.
            // The output and the id inputs are both INTEGER, so any id returned can be passed
            // back in.
            string sSql = " CREATE OR ALTER PROCEDURE PCUSER_GET_COMPUTERUSERID_BR( " + System.Environment.NewLine +
 "   OBJECT_ID INTEGER, " + System.Environment.NewLine +
 "   COMPUSERID INTEGER, " + System.Environment.NewLine +
 "   MODE SMALLINT) " + System.Environment.NewLine +
 " RETURNS( " + System.Environment.NewLine +
 "   COMPUTER_USER_ID INTEGER) " + System.Environment.NewLine +
 " AS " + System.Environment.NewLine +
 " BEGIN " + System.Environment.NewLine +
 " IF(MODE=0)THEN " + System.Environment.NewLine +
 " /*PC MODE*/ " + System.Environment.NewLine +
 "   BEGIN " + System.Environment.NewLine +
 "   FOR SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE COMPUTER_ID=:OBJECT_ID  AND USER_ID= :COMPUSERID INTO :COMPUTER_USER_ID " + System.Environment.NewLine +
 "     DO " + System.Environment.NewLine +
 "       BEGIN " + System.Environment.NewLine +
 "       SUSPEND; " + System.Environment.NewLine +
 "     END " + System.Environment.NewLine +
 "   END " + System.Environment.NewLine +
 " ELSE IF(MODE=1) THEN " + System.Environment.NewLine +
 " /*USER MODE*/ " + System.Environment.NewLine +
 "   BEGIN " + System.Environment.NewLine +
 "     FOR SELECT COMPUTER_USER_ID FROM COMPUTER_USER_TABLE WHERE USER_ID=:OBJECT_ID INTO :COMPUTER_USER_ID " + System.Environment.NewLine +
 "     DO " + System.Environment.NewLine +
 "       BEGIN " + System.Environment.NewLine +
 "       SUSPEND; " + System.Environment.NewLine +
 "     END " + System.Environment.NewLine +
 "   END " + System.Environment.NewLine +
 " END; ";
            // As with COPY_SET_SETTING_AP, the text is returned unexecuted and unchanged between
            // calls; running it is left to the caller, and running it twice just redefines the
            // procedure with the same body. The two SUSPEND loops differ only in their WHERE
            // clause, so a change to the output column must be made in both loops and in RETURNS
            // together. For example, MODE 1 with OBJECT_ID 40000 emits one row for each
            // COMPUTER_USER_TABLE entry whose USER_ID is 40000.
            return sSql;
        }
    }
}
