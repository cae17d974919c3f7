/*
 * Builds two Firebird PSQL scripts as C# strings and returns them without touching a database.
 * ALTER_PROCEDURE_COPY_SET_SETTING_AP yields a selectable procedure that copies one kind of
 * device-control setting from a source group to a destination group, picked by a SETTING code of
 * 1, 2 or 3. CREATE_SP_TRACK_AP_INVENTORY yields a selectable procedure that reports, per
 * computer, block flags, allowed-list size and group switches, filtered by a report type and an
 * optional group list. The two methods share no state and can be called in any order.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Management;
using Microsoft.Win32;
using System.Windows;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Net.Sockets;
using CalnoRa.Upgrade;
namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_3_0_0
    {
        /// <summary>
        /// Returns a CREATE OR ALTER script, so running it creates the procedure where it is
        /// missing and replaces the body where it exists. The procedure yields one row with RET_VAL
        /// = 1 only when SOURCE names a group whose GROUP_TYPE matches; otherwise the IF block
        /// holding SUSPEND is skipped and the caller gets no rows at all, not a row with 0. A
        /// SETTING outside 1 to 3 copies nothing yet still yields RET_VAL = 1 for a valid source.
        /// DESTINATION is never checked against GROUP_TABLE or GROUP_TYPE.
        /// </summary>
        public string ALTER_PROCEDURE_COPY_SET_SETTING_AP()
        {
            // SETTING 1 reads the 21 block flags of the source group's BLOCK_TABLE row
            // (OBJECT_TYPE 0). It writes them to the destination group's row and to every computer
            // row (OBJECT_TYPE 1) whose computer belongs to the destination. It then turns group
            // settings on for that group and computer settings off for its computers. These steps
            // are updates only, so a destination with no BLOCK_TABLE row gains none. If the source
            // has no row, the singleton SELECT leaves the variables at their initial NULL and
            // NULLs are written.
            string Query;
            // SETTING 2 and 3 delete the destination's rows before copying, so the destination
            // ends up with exactly the source's scheduler or allowed-list rows rather than both
            // sets. Because the delete runs first, a SOURCE equal to DESTINATION leaves that group
            // with no rows. SETTING 2 also copies ENABLE_DEVICE_SCH and sets the same group-on,
            // computer-off switches as SETTING 1. SETTING 3 copies ENABLE_ALLOWED_LIST and each
            // row's DEVICELIST_ID, ACTIVE_STATUS and FILTER_STATUS, but leaves both enable
            // switches as they were. Both flag copies are UPDATEs on GROUP_SETTINGS_TABLE, so a
            // destination without a row there gets no flag.
            Query = " CREATE OR ALTER PROCEDURE COPY_SET_SETTING_AP( " + Environment.NewLine +
                    "   SETTING INTEGER, " + Environment.NewLine +
                    "   SOURCE INTEGER, " + Environment.NewLine +
                    "   DESTINATION INTEGER, " + Environment.NewLine +
                    "   GROUP_TYPE INTEGER) " + Environment.NewLine +
                    " RETURNS( " + Environment.NewLine +
                    "   RET_VAL INTEGER) " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " DECLARE VARIABLE TEMP_GROUP_ID INTEGER; " + Environment.NewLine +
                    " DECLARE VARIABLE UNKNOWNDEVICE SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE USB SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE CD SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE FLOPPY SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE TAPE SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE EXT_HARD_DRIVES SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE FIXEDDISK SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE FIREWIRE SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE SD SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE MMC SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE BLUETOOTH SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE INFRARED SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE WIFI SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE SERIAL SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE PARALLEL SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE IMAGING SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE PORTABLE SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE PRINTER SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE COM_PORT SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE SOUND SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE ALL_USB SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_DEVICE_SCH SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE DAILY_WEEKLY_MONTHLY SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE WEEKDAYS SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE DEVICE_TYPE INTEGER; " + Environment.NewLine +
                    " DECLARE VARIABLE BLOCK_TYPE INTEGER; " + Environment.NewLine +
                    " DECLARE VARIABLE START_TIME TIMESTAMP; " + Environment.NewLine +
                    " DECLARE VARIABLE STOP_TIME TIMESTAMP; " + Environment.NewLine +
                    " DECLARE VARIABLE DEVICE_LIST_ID INTEGER; " + Environment.NewLine +
                    " DECLARE VARIABLE ACTIVE_STATUS SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE ENABLE_ALLOWED_LIST SMALLINT; " + Environment.NewLine +
                    " DECLARE VARIABLE FILTER_STATUS SMALLINT; " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " RET_VAL = 0; " + Environment.NewLine +
                    " SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID; " + Environment.NewLine +
                    " IF (TEMP_GROUP_ID IS NOT NULL) THEN " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/ " + Environment.NewLine +
                    " /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/ " + Environment.NewLine +
                    " IF (SETTING = 1) THEN " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    "  /*COPY BLOCEKD DEVICE DETAILS*/ " + Environment.NewLine +
                    "  SELECT " + Environment.NewLine +
                    "   UNKNOWNDEVICE, " + Environment.NewLine +
                    "   USB, " + Environment.NewLine +
                    "   CD, " + Environment.NewLine +
                    "   FLOPPY, " + Environment.NewLine +
                    "   TAPE, " + Environment.NewLine +
                    "   EXT_HARD_DRIVES, " + Environment.NewLine +
                    "   FIXEDDISK, " + Environment.NewLine +
                    "   FIREWIRE, " + Environment.NewLine +
                    "   SD, " + Environment.NewLine +
                    "   MMC, " + Environment.NewLine +
                    "   BLUETOOTH, " + Environment.NewLine +
                    "   INFRARED, " + Environment.NewLine +
                    "   WIFI, " + Environment.NewLine +
                    "   SERIAL, " + Environment.NewLine +
                    "   PARALLEL, " + Environment.NewLine +
                    "   IMAGING, " + Environment.NewLine +
                    "   PORTABLE, " + Environment.NewLine +
                    "   PRINTER, " + Environment.NewLine +
                    "   COM_PORT, " + Environment.NewLine +
                    "   SOUND, " + Environment.NewLine +
                    "   ALL_USB  " + Environment.NewLine +
                    "   FROM BLOCK_TABLE  WHERE " + Environment.NewLine +
                    "   OBJECT_ID = :SOURCE " + Environment.NewLine +
                    "   AND " + Environment.NewLine +
                    "   OBJECT_TYPE=0  " + Environment.NewLine +
                    "   INTO " + Environment.NewLine +
                    "   :UNKNOWNDEVICE, " + Environment.NewLine +
                    "   :USB, " + Environment.NewLine +
                    "   :CD, " + Environment.NewLine +
                    "   :FLOPPY, " + Environment.NewLine +
                    "   :TAPE, " + Environment.NewLine +
                    "   :EXT_HARD_DRIVES, " + Environment.NewLine +
                    "   :FIXEDDISK, " + Environment.NewLine +
                    "   :FIREWIRE, " + Environment.NewLine +
                    "   :SD, " + Environment.NewLine +
                    "   :MMC, " + Environment.NewLine +
                    "   :BLUETOOTH, " + Environment.NewLine +
                    "   :INFRARED, " + Environment.NewLine +
                    "   :WIFI, " + Environment.NewLine +
                    "   :SERIAL, " + Environment.NewLine +
                    "   :PARALLEL, " + Environment.NewLine +
                    "   :IMAGING, " + Environment.NewLine +
                    "   :PORTABLE, " + Environment.NewLine +
                    "   :PRINTER, " + Environment.NewLine +
                    "   :COM_PORT, " + Environment.NewLine +
                    "   :SOUND, " + Environment.NewLine +
                    "   :ALL_USB; " + Environment.NewLine +
                    "   UPDATE  BLOCK_TABLE SET  " + Environment.NewLine +
                    "   UNKNOWNDEVICE=:UNKNOWNDEVICE, " + Environment.NewLine +
                    "   USB=:USB, " + Environment.NewLine +
                    "   CD=:CD, " + Environment.NewLine +
                    "   FLOPPY=:FLOPPY, " + Environment.NewLine +
                    "   TAPE=:TAPE, " + Environment.NewLine +
                    "   EXT_HARD_DRIVES=:EXT_HARD_DRIVES, " + Environment.NewLine +
                    "   FIXEDDISK=:FIXEDDISK, " + Environment.NewLine +
                    "   FIREWIRE=:FIREWIRE, " + Environment.NewLine +
                    "   SD=:SD, " + Environment.NewLine +
                    "   MMC=:MMC, " + Environment.NewLine +
                    "   BLUETOOTH=:BLUETOOTH, " + Environment.NewLine +
                    "   INFRARED=:INFRARED, " + Environment.NewLine +
                    "   WIFI=:WIFI, " + Environment.NewLine +
                    "   SERIAL=:SERIAL, " + Environment.NewLine +
                    "   PARALLEL=:PARALLEL, " + Environment.NewLine +
                    "   IMAGING=:IMAGING, " + Environment.NewLine +
                    "   PORTABLE=:PORTABLE, " + Environment.NewLine +
                    "   PRINTER=:PRINTER, " + Environment.NewLine +
                    "   COM_PORT=:COM_PORT, " + Environment.NewLine +
                    "   SOUND=:SOUND, " + Environment.NewLine +
                    "   ALL_USB =:ALL_USB " + Environment.NewLine +
                    "   WHERE " + Environment.NewLine +
                    "   OBJECT_ID = :DESTINATION " + Environment.NewLine +
                    "   AND " + Environment.NewLine +
                    "   OBJECT_TYPE=0; " + Environment.NewLine +
                    "    UPDATE  BLOCK_TABLE SET  " + Environment.NewLine +
                    "   UNKNOWNDEVICE=:UNKNOWNDEVICE, " + Environment.NewLine +
                    "   USB=:USB, " + Environment.NewLine +
                    "   CD=:CD, " + Environment.NewLine +
                    "   FLOPPY=:FLOPPY, " + Environment.NewLine +
                    "   TAPE=:TAPE, " + Environment.NewLine +
                    "   EXT_HARD_DRIVES=:EXT_HARD_DRIVES, " + Environment.NewLine +
                    "   FIXEDDISK=:FIXEDDISK, " + Environment.NewLine +
                    "   FIREWIRE=:FIREWIRE, " + Environment.NewLine +
                    "   SD=:SD, " + Environment.NewLine +
                    "   MMC=:MMC, " + Environment.NewLine +
                    "   BLUETOOTH=:BLUETOOTH, " + Environment.NewLine +
                    "   INFRARED=:INFRARED, " + Environment.NewLine +
                    "   WIFI=:WIFI, " + Environment.NewLine +
                    "   SERIAL=:SERIAL, " + Environment.NewLine +
                    "   PARALLEL=:PARALLEL, " + Environment.NewLine +
                    "   IMAGING=:IMAGING, " + Environment.NewLine +
                    "   PORTABLE=:PORTABLE, " + Environment.NewLine +
                    "   PRINTER=:PRINTER, " + Environment.NewLine +
                    "   COM_PORT=:COM_PORT, " + Environment.NewLine +
                    "   SOUND=:SOUND, " + Environment.NewLine +
                    "   ALL_USB =:ALL_USB " + Environment.NewLine +
                    "   WHERE " + Environment.NewLine +
                    "   OBJECT_TYPE=1 " + Environment.NewLine +
                    "   AND " + Environment.NewLine +
                    "   OBJECT_ID IN (SELECT COMPUTER_ID FROM " + Environment.NewLine +
                    "   COMPUTER_TABLE WHERE GROUP_ID = :DESTINATION); " + Environment.NewLine +
                    "   UPDATE GROUP_TABLE " + Environment.NewLine +
                    "   SET " + Environment.NewLine +
                    "   ENABLE_GROUP_SETTINGS = 1 " + Environment.NewLine +
                    "   WHERE " + Environment.NewLine +
                    "   GROUP_ID = :DESTINATION; " + Environment.NewLine +
                    "   UPDATE COMPUTER_TABLE " + Environment.NewLine +
                    "   SET " + Environment.NewLine +
                    "   ENABLE_COMPUTER_SETTINGS = 0 " + Environment.NewLine +
                    "   WHERE " + Environment.NewLine +
                    "   GROUP_ID = :DESTINATION; " + Environment.NewLine +
                    " END " + Environment.NewLine +
                    " IF (SETTING = 2) THEN " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    "     /*COPY DEVICE SCHEDULER SETTINGS*/ " + Environment.NewLine +
                    "     DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION; " + Environment.NewLine +
                    "     SELECT ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE " + Environment.NewLine +
                    "         WHERE " + Environment.NewLine +
                    "         GROUP_ID = :SOURCE " + Environment.NewLine +
                    "         INTO  " + Environment.NewLine +
                    "         :ENABLE_DEVICE_SCH; " + Environment.NewLine +
                    "     UPDATE GROUP_SETTINGS_TABLE " + Environment.NewLine +
                    "          SET " + Environment.NewLine +
                    "          ENABLE_DEVICE_SCH = :ENABLE_DEVICE_SCH " + Environment.NewLine +
                    "          WHERE " + Environment.NewLine +
                    "          GROUP_ID = :DESTINATION; " + Environment.NewLine +
                    "          UPDATE GROUP_TABLE " + Environment.NewLine +
                    "          SET " + Environment.NewLine +
                    "          ENABLE_GROUP_SETTINGS=1 " + Environment.NewLine +
                    "          WHERE " + Environment.NewLine +
                    "          GROUP_ID = :DESTINATION; " + Environment.NewLine +
                    "          UPDATE COMPUTER_TABLE " + Environment.NewLine +
                    "          SET ENABLE_COMPUTER_SETTINGS=0 " + Environment.NewLine +
                    "          WHERE " + Environment.NewLine +
                    "          GROUP_ID = :DESTINATION; " + Environment.NewLine +
                    "      FOR SELECT  DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                    "              WEEKDAYS, " + Environment.NewLine +
                    "              DEVICE_TYPE, " + Environment.NewLine +
                    "              BLOCK_TYPE, " + Environment.NewLine +
                    "              START_TIME, " + Environment.NewLine +
                    "              STOP_TIME " + Environment.NewLine +
                    "       FROM GROUP_DEVICE_SCHEDULER_TABLE WHERE GROUP_ID = :SOURCE  INTO " + Environment.NewLine +
                    "             :DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                    "             :WEEKDAYS, " + Environment.NewLine +
                    "             :DEVICE_TYPE, " + Environment.NewLine +
                    "             :BLOCK_TYPE, " + Environment.NewLine +
                    "             :START_TIME, " + Environment.NewLine +
                    "             :STOP_TIME " + Environment.NewLine +
                    "       DO " + Environment.NewLine +
                    "       BEGIN " + Environment.NewLine +
                    "         INSERT INTO GROUP_DEVICE_SCHEDULER_TABLE ( " + Environment.NewLine +
                    "          GROUP_ID, " + Environment.NewLine +
                    "          DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                    "          WEEKDAYS, " + Environment.NewLine +
                    "          DEVICE_TYPE, " + Environment.NewLine +
                    "          BLOCK_TYPE, " + Environment.NewLine +
                    "          START_TIME, " + Environment.NewLine +
                    "          STOP_TIME) " + Environment.NewLine +
                    "          VALUES ( " + Environment.NewLine +
                    "                 :DESTINATION, " + Environment.NewLine +
                    "                 :DAILY_WEEKLY_MONTHLY, " + Environment.NewLine +
                    "                 :WEEKDAYS, " + Environment.NewLine +
                    "                 :DEVICE_TYPE, " + Environment.NewLine +
                    "                 :BLOCK_TYPE, " + Environment.NewLine +
                    "                 :START_TIME, " + Environment.NewLine +
                    "                 :STOP_TIME); " + Environment.NewLine +
                    "       END " + Environment.NewLine +
                    " END " + Environment.NewLine +
                    " IF (SETTING = 3) THEN " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " /*COPY ALLOWED LIST DETAILS*/ " + Environment.NewLine +
                    "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE  GROUP_ID = :DESTINATION; " + Environment.NewLine +
                    "  FOR SELECT  DEVICELIST_ID, ACTIVE_STATUS, FILTER_STATUS FROM DEVICE_ALLOWEDLIST_TABLE  " + Environment.NewLine +
                    "  WHERE GROUP_ID=:SOURCE  " + Environment.NewLine +
                    "  INTO  " + Environment.NewLine +
                    "  :DEVICE_LIST_ID, :ACTIVE_STATUS,:FILTER_STATUS  " + Environment.NewLine +
                    "  DO " + Environment.NewLine +
                    "  BEGIN " + Environment.NewLine +
                    "    INSERT INTO DEVICE_ALLOWEDLIST_TABLE ( " + Environment.NewLine +
                    "        DEVICELIST_ID, ACTIVE_STATUS, GROUP_ID, FILTER_STATUS) " + Environment.NewLine +
                    "    VALUES ( " + Environment.NewLine +
                    "        :DEVICE_LIST_ID, :ACTIVE_STATUS, :DESTINATION,:FILTER_STATUS); " + Environment.NewLine +
                    "  END " + Environment.NewLine +
                    "  SELECT ENABLE_ALLOWED_LIST FROM GROUP_SETTINGS_TABLE " + Environment.NewLine +
                    "     WHERE " + Environment.NewLine +
                    "  GROUP_ID = :SOURCE INTO :ENABLE_ALLOWED_LIST; " + Environment.NewLine +
                    "  UPDATE GROUP_SETTINGS_TABLE " + Environment.NewLine +
                    "      SET " + Environment.NewLine +
                    "      ENABLE_ALLOWED_LIST = :ENABLE_ALLOWED_LIST " + Environment.NewLine +
                    "      WHERE " + Environment.NewLine +
                    "      GROUP_ID = :DESTINATION; " + Environment.NewLine +
                    " END " + Environment.NewLine +
                    " RET_VAL = 1; " + Environment.NewLine +
                    " SUSPEND; " + Environment.NewLine +
                    " END " + Environment.NewLine +
                    " END;";
            // The string is constant: every input reaches the procedure as a bound argument at
            // call time, so no C# value is spliced into the text.
            return Query;
        }
        /// <summary>
        /// Returns a plain CREATE PROCEDURE script, so running it where SP_TRACK_AP_INVENTORY
        /// already exists fails rather than replacing it. The procedure streams rows through
        /// SUSPEND. RPT_TYPE 0 lists group names only, 1 lists computers in the groups named by
        /// GROUP_ID, and 2 lists computers in all groups; any other value returns no rows.
        /// EMAIL_SCHEDULER is set from COUNT(EMAIL_SCH_ID) over EMAIL_SCHEDULER_TABLE_AP for type
        /// 0. For every other type it is recounted with COUNT(*) over EMAIL_SCHEDULER_TABLE, so
        /// types 1 and 2 repeat that second count on each row.
        /// </summary>
        public string CREATE_SP_TRACK_AP_INVENTORY()
        {
            // RPT_TYPE 0 emits only groups with GROUP_TYPE 0 and PARENT_ID above 0. GROUPID is
            // fetched but not returned. COMPUTER_NAME and every flag column stay NULL on those
            // rows, because output parameters start as NULL and nothing assigns them before
            // SUSPEND.
            string Query;
            // For RPT_TYPE 1, GROUP_ID holds a list such as '(3, 12)'. Removing brackets and
            // spaces and wrapping the result in commas gives ',3,12,', which is why GROUPLIST is
            // declared two characters longer than GROUP_ID. The join tests POSITION(',' ||
            // GT.GROUP_ID || ',' IN GROUPLIST) > 0, so group 3 matches through ',3,'. Group 1 does
            // not match, because ',1,' never occurs even though '12' starts with 1. An input of
            // '()' becomes ',,' and matches no group, giving no rows.
            Query = " CREATE PROCEDURE SP_TRACK_AP_INVENTORY( " + Environment.NewLine +
                    "   GROUP_ID VARCHAR(10000), " + Environment.NewLine +
                    "   RPT_TYPE SMALLINT) " + Environment.NewLine +
                    " RETURNS( " + Environment.NewLine +
                    "   GROUP_NAME VARCHAR(100), " + Environment.NewLine +
                    "   COMPUTER_NAME VARCHAR(100), " + Environment.NewLine +
                    "   USB SMALLINT, " + Environment.NewLine +
                    "   CD SMALLINT, " + Environment.NewLine +
                    "   FLOPPY SMALLINT, " + Environment.NewLine +
                    "   TAPE SMALLINT, " + Environment.NewLine +
                    "   EXT_HARD_DRIVES SMALLINT, " + Environment.NewLine +
                    "   FIXEDDISK SMALLINT, " + Environment.NewLine +
                    "   FIREWIRE SMALLINT, " + Environment.NewLine +
                    "   SD SMALLINT, " + Environment.NewLine +
                    "   MMC SMALLINT, " + Environment.NewLine +
                    "   BLUETOOTH SMALLINT, " + Environment.NewLine +
                    "   INFRARED SMALLINT, " + Environment.NewLine +
                    "   WIFI SMALLINT, " + Environment.NewLine +
                    "   SERIAL SMALLINT, " + Environment.NewLine +
                    "   PARALLEL SMALLINT, " + Environment.NewLine +
                    "   IMAGING SMALLINT, " + Environment.NewLine +
                    "   PORTABLE SMALLINT, " + Environment.NewLine +
                    "   PRINTER SMALLINT, " + Environment.NewLine +
                    "   COM_PORT SMALLINT, " + Environment.NewLine +
                    "   SOUND SMALLINT, " + Environment.NewLine +
                    "   ALLOWED_LIST SMALLINT, " + Environment.NewLine +
                    "   OFFLINE_SETTINGS SMALLINT, " + Environment.NewLine +
                    "   DEVICE_SCHEDULER SMALLINT, " + Environment.NewLine +
                    "   EMAIL_SCHEDULER SMALLINT) " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " DECLARE VARIABLE GROUPLIST VARCHAR(10002); " + Environment.NewLine +
                    " DECLARE VARIABLE GROUPID INTEGER; " + Environment.NewLine +
                    " BEGIN  " + Environment.NewLine +
                    "  SELECT COUNT(EMAIL_SCH_ID) FROM EMAIL_SCHEDULER_TABLE_AP INTO:EMAIL_SCHEDULER;  " + Environment.NewLine +
                    "  IF(RPT_TYPE=0) THEN  " + Environment.NewLine +
                    "  BEGIN  " + Environment.NewLine +
                    "  FOR SELECT GROUP_NAME, GROUP_ID FROM GROUP_TABLE WHERE GROUP_TYPE=0 AND PARENT_ID>0  " + Environment.NewLine +
                    "  INTO :GROUP_NAME, :GROUPID  " + Environment.NewLine +
                    "  DO  " + Environment.NewLine +
                    "  BEGIN  " + Environment.NewLine +
                    "  SUSPEND;  " + Environment.NewLine +
                    "  END  " + Environment.NewLine +
                    "  END  " + Environment.NewLine +

                    "  ELSE  " + Environment.NewLine +
                    "  BEGIN  " + Environment.NewLine +
                    "  SELECT COUNT(*) FROM EMAIL_SCHEDULER_TABLE INTO:EMAIL_SCHEDULER;  " + Environment.NewLine +
                    "  IF(RPT_TYPE=1) THEN  " + Environment.NewLine +
                    "  BEGIN  " + Environment.NewLine +
                    "  GROUPLIST = ',' || REPLACE(REPLACE(REPLACE(:GROUP_ID, '(', ''), ')', ''), ' ', '') || ',';  " + Environment.NewLine +
                    "  FOR SELECT GT.GROUP_NAME, CT.COMPUTER_NAME, BT.USB, BT.CD,BT.FLOPPY,BT.TAPE,BT.EXT_HARD_DRIVES,BT.FIXEDDISK,BT.FIREWIRE,  " + Environment.NewLine +
                    "  BT.SD,BT.MMC,BT.BLUETOOTH,BT.INFRARED,BT.WIFI,BT.SERIAL,BT.PARALLEL,BT.IMAGING,BT.PORTABLE,BT.PRINTER,BT.COM_PORT,BT.SOUND   " + Environment.NewLine +
                    "  , COUNT(DAT.DEVICELIST_ID), GST.DEVICEBLOCK_NO_SERVER, GST.ENABLE_DEVICE_SCH FROM BLOCK_TABLE BT JOIN COMPUTER_TABLE CT ON   " + Environment.NewLine +
                    "  BT.OBJECT_ID=CT.COMPUTER_ID JOIN COMPUTER_FEATURES CF ON CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 JOIN GROUP_TABLE GT ON POSITION(',' || GT.GROUP_ID || ',' IN :GROUPLIST) > 0 AND GT.GROUP_ID=CT.GROUP_ID AND BT.OBJECT_ID=CT.COMPUTER_ID AND BT.OBJECT_TYPE=1   " + Environment.NewLine +
                    "   JOIN GROUP_SETTINGS_TABLE GST ON GST.GROUP_ID=CT.GROUP_ID LEFT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON   " + Environment.NewLine +
                    "   DAT.GROUP_ID=CT.GROUP_ID  " + Environment.NewLine +
                    "   GROUP BY GT.GROUP_NAME, CT.COMPUTER_NAME, BT.USB, BT.CD,BT.FLOPPY,BT.TAPE,BT.EXT_HARD_DRIVES,BT.FIXEDDISK,BT.FIREWIRE,  " + Environment.NewLine +
                    "  BT.SD,BT.MMC,BT.BLUETOOTH,BT.INFRARED,BT.WIFI,BT.SERIAL,BT.PARALLEL,BT.IMAGING,BT.PORTABLE,BT.PRINTER,BT.COM_PORT,BT.SOUND  " + Environment.NewLine +
                    "  , GST.DEVICEBLOCK_NO_SERVER, GST.ENABLE_DEVICE_SCH ORDER BY 1 ASC  " + Environment.NewLine +
                    "  INTO :GROUP_NAME,:COMPUTER_NAME,:USB,:CD,:FLOPPY,:TAPE,:EXT_HARD_DRIVES,:FIXEDDISK,:FIREWIRE,:SD,:MMC,:BLUETOOTH,:INFRARED,:WIFI,:SERIAL,:PARALLEL,:IMAGING,:PORTABLE,:PRINTER,:COM_PORT,:SOUND,  " + Environment.NewLine +
                    "  :ALLOWED_LIST,:OFFLINE_SETTINGS,:DEVICE_SCHEDULER  " + Environment.NewLine +
                    "  DO  " + Environment.NewLine +
                    "  BEGIN  " + Environment.NewLine +
                    "  SUSPEND;  " + Environment.NewLine +
                    "  END  " + Environment.NewLine +
                    "  END  " + Environment.NewLine +

                    "  IF(RPT_TYPE=2) THEN  " + Environment.NewLine +
                    "  BEGIN  " + Environment.NewLine +
                    "   FOR SELECT GT.GROUP_NAME, CT.COMPUTER_NAME, BT.USB, BT.CD,BT.FLOPPY,BT.TAPE,BT.EXT_HARD_DRIVES,BT.FIXEDDISK,BT.FIREWIRE,  " + Environment.NewLine +
                    "  BT.SD,BT.MMC,BT.BLUETOOTH,BT.INFRARED,BT.WIFI,BT.SERIAL,BT.PARALLEL,BT.IMAGING,BT.PORTABLE,BT.PRINTER,BT.COM_PORT,BT.SOUND   " + Environment.NewLine +
                    "  , COUNT(DAT.DEVICELIST_ID), GST.DEVICEBLOCK_NO_SERVER, GST.ENABLE_DEVICE_SCH FROM BLOCK_TABLE BT JOIN COMPUTER_TABLE CT ON   " + Environment.NewLine +
                    "  BT.OBJECT_ID=CT.COMPUTER_ID JOIN COMPUTER_FEATURES CF ON CT.COMPUTER_ID=CF.COMPUTER_ID AND CF.EAP=1 JOIN GROUP_TABLE GT ON GT.GROUP_ID=CT.GROUP_ID AND BT.OBJECT_ID=CT.COMPUTER_ID AND BT.OBJECT_TYPE=1   " + Environment.NewLine +
                    "   JOIN GROUP_SETTINGS_TABLE GST ON GST.GROUP_ID=CT.GROUP_ID LEFT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON   " + Environment.NewLine +
                    "   DAT.GROUP_ID=CT.GROUP_ID  " + Environment.NewLine +
                    "   GROUP BY GT.GROUP_NAME, CT.COMPUTER_NAME, BT.USB, BT.CD,BT.FLOPPY,BT.TAPE,BT.EXT_HARD_DRIVES,BT.FIXEDDISK,BT.FIREWIRE,  " + Environment.NewLine +
                    "  BT.SD,BT.MMC,BT.BLUETOOTH,BT.INFRARED,BT.WIFI,BT.SERIAL,BT.PARALLEL,BT.IMAGING,BT.PORTABLE,BT.PRINTER,BT.COM_PORT,BT.SOUND  " + Environment.NewLine +
                    "  , GST.DEVICEBLOCK_NO_SERVER, GST.ENABLE_DEVICE_SCH ORDER BY 1 ASC  " + Environment.NewLine +
                    "  INTO :GROUP_NAME,:COMPUTER_NAME,:USB,:CD,:FLOPPY,:TAPE,:EXT_HARD_DRIVES,:FIXEDDISK,:FIREWIRE,:SD,:MMC,:BLUETOOTH,:INFRARED,:WIFI,:SERIAL,:PARALLEL,:IMAGING,:PORTABLE,:PRINTER,:COM_PORT,:SOUND,  " + Environment.NewLine +
                    "  :ALLOWED_LIST,:OFFLINE_SETTINGS,:DEVICE_SCHEDULER  " + Environment.NewLine +
                    "  DO  " + Environment.NewLine +
                    "  BEGIN  " + Environment.NewLine +
                    "  SUSPEND;  " + Environment.NewLine +
                    "  END  " + Environment.NewLine +
                    "  END  " + Environment.NewLine +
                    "  END  " + Environment.NewLine +
                    "  END;";
            // In the returned script, both computer reports join each computer's BLOCK_TABLE row
            // (OBJECT_TYPE 1) and keep only computers with a COMPUTER_FEATURES row where EAP is 1.
            // ALLOWED_LIST is COUNT(DAT.DEVICELIST_ID) over a LEFT JOIN, so a group with no
            // allowed-list rows reports 0 instead of dropping its computers. With one block row
            // per computer, a group holding 4 allowed-list rows reports 4. OFFLINE_SETTINGS takes
            // DEVICEBLOCK_NO_SERVER and DEVICE_SCHEDULER takes ENABLE_DEVICE_SCH, and rows are
            // sorted by group name.
            return Query;
        }
    }
}
