/*
 * Defines two database upgrade steps. COPY_SET_SETTING_AP builds the text of an ALTER PROCEDURE
 * statement that redefines a stored procedure for copying one kind of setting from a source group
 * to a destination group. RemoveHTTP_URL_Table runs the stored procedure URL_TABLE_SET_REMOVE_HTTP
 * through a cwDB object. The two members share no state and neither calls the other. The first
 * only returns SQL text and executes nothing, so its caller must send that text to the database;
 * the second executes right away and logs any exception instead of throwing it.
 */
using Microsoft.VisualBasic;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Windows.Forms;
namespace CalnoRa
{
    public partial class clsUpgrade_4_3_3_1
    {

        /// <summary>
        /// Returns the full ALTER PROCEDURE text as one string and touches no database or field, so
        /// calling it has no side effects. Because the statement is ALTER rather than CREATE,
        /// running it only works once a procedure named COPY_SET_SETTING_AP already exists. The
        /// parameters are SETTING (which branch runs: 1, 2 or 3), SOURCE and DESTINATION group ids,
        /// and GROUP_TYPE, which is checked against the source group only.
        /// </summary>
        public string COPY_SET_SETTING_AP()
        {
            // Each SQL line ends with Environment.NewLine, so the line breaks inside the statement
            // follow the platform running the code. The procedure first looks up SOURCE in
            // GROUP_TABLE with the given GROUP_TYPE. TEMP_GROUP_ID stays NULL when no row matches,
            // and then no branch runs. RET_VAL = 1 and SUSPEND sit inside that IF block, so the
            // caller gets RET_VAL 1 only when the source group was found. If it was not found,
            // RET_VAL is left at 0 and SUSPEND is never reached. A SETTING value other than 1, 2
            // or 3 runs no branch but still ends with RET_VAL 1 when the source exists.
            return " ALTER  PROCEDURE COPY_SET_SETTING_AP(  " + Environment.NewLine +
            "   SETTING INTEGER,  " + Environment.NewLine +
            "   SOURCE INTEGER,  " + Environment.NewLine +
            "   DESTINATION INTEGER,  " + Environment.NewLine +
            "   GROUP_TYPE INTEGER)  " + Environment.NewLine +
            " RETURNS(  " + Environment.NewLine +
            "   RET_VAL INTEGER)  " + Environment.NewLine +
            " AS  " + Environment.NewLine +
            " DECLARE VARIABLE TEMP_GROUP_ID INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE UNKNOWNDEVICE SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE USB SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE CD SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE FLOPPY SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE TAPE SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE EXT_HARD_DRIVES SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE FIXEDDISK SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE FIREWIRE SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE SD SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE MMC SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE BLUETOOTH SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE INFRARED SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE WIFI SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE SERIAL SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE PARALLEL SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE IMAGING SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE PORTABLE SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE PRINTER SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE COM_PORT SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE SOUND SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE ALL_USB SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_DEVICE_SCH SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE DAILY_WEEKLY_MONTHLY SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE WEEKDAYS SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE DEVICE_TYPE INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE BLOCK_TYPE INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE START_TIME TIMESTAMP;  " + Environment.NewLine +
            " DECLARE VARIABLE STOP_TIME TIMESTAMP;  " + Environment.NewLine +
            " DECLARE VARIABLE DEVICE_LIST_ID INTEGER;  " + Environment.NewLine +
            " DECLARE VARIABLE ACTIVE_STATUS SMALLINT;  " + Environment.NewLine +
            " DECLARE VARIABLE ENABLE_ALLOWED_LIST SMALLINT;  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " RET_VAL = 0;  " + Environment.NewLine +
            " SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID =:SOURCE AND GROUP_TYPE=:GROUP_TYPE INTO :TEMP_GROUP_ID;  " + Environment.NewLine +
            "   " + Environment.NewLine +
            " IF (TEMP_GROUP_ID IS NOT NULL) THEN  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " /*  COPYING SETTINGS OF A GROUP TO DESTINATION GROUP*/  " + Environment.NewLine +
            " /* FIRST DELETE THE EXISTING SETTINGS OF DESTINATION GROUP*/  " + Environment.NewLine +
            " IF (SETTING = 1) THEN  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "  /*COPY BLOCEKD DEVICE DETAILS*/  " + Environment.NewLine +
            "    " + Environment.NewLine +
            "  SELECT  " + Environment.NewLine +
            "   UNKNOWNDEVICE,  " + Environment.NewLine +
            "   USB,  " + Environment.NewLine +
            "   CD,  " + Environment.NewLine +
            "   FLOPPY,  " + Environment.NewLine +
            "   TAPE,  " + Environment.NewLine +
            "   EXT_HARD_DRIVES,  " + Environment.NewLine +
            "   FIXEDDISK,  " + Environment.NewLine +
            "   FIREWIRE,  " + Environment.NewLine +
            "   SD,  " + Environment.NewLine +
            "   MMC,  " + Environment.NewLine +
            "   BLUETOOTH,  " + Environment.NewLine +
            "   INFRARED,  " + Environment.NewLine +
            "   WIFI,  " + Environment.NewLine +
            "   SERIAL,  " + Environment.NewLine +
            "   PARALLEL,  " + Environment.NewLine +
            "   IMAGING,  " + Environment.NewLine +
            "   PORTABLE,  " + Environment.NewLine +
            "   PRINTER,  " + Environment.NewLine +
            "   COM_PORT,  " + Environment.NewLine +
            "   SOUND,  " + Environment.NewLine +
            "   ALL_USB   " + Environment.NewLine +
            "   FROM BLOCK_TABLE  WHERE  " + Environment.NewLine +
            "   OBJECT_ID = :SOURCE  " + Environment.NewLine +
            "   AND  " + Environment.NewLine +
            "   OBJECT_TYPE=0   " + Environment.NewLine +
            "   INTO  " + Environment.NewLine +
            "   :UNKNOWNDEVICE,  " + Environment.NewLine +
            "   :USB,  " + Environment.NewLine +
            "   :CD,  " + Environment.NewLine +
            "   :FLOPPY,  " + Environment.NewLine +
            "   :TAPE,  " + Environment.NewLine +
            "   :EXT_HARD_DRIVES,  " + Environment.NewLine +
            "   :FIXEDDISK,  " + Environment.NewLine +
            "   :FIREWIRE,  " + Environment.NewLine +
            "   :SD,  " + Environment.NewLine +
            "   :MMC,  " + Environment.NewLine +
            "   :BLUETOOTH,  " + Environment.NewLine +
            "   :INFRARED,  " + Environment.NewLine +
            "   :WIFI,  " + Environment.NewLine +
            "   :SERIAL,  " + Environment.NewLine +
            "   :PARALLEL,  " + Environment.NewLine +
            "   :IMAGING,  " + Environment.NewLine +
            "   :PORTABLE,  " + Environment.NewLine +
            "   :PRINTER,  " + Environment.NewLine +
            "   :COM_PORT,  " + Environment.NewLine +
            "   :SOUND,  " + Environment.NewLine +
            "   :ALL_USB;  " + Environment.NewLine +
            "     " + Environment.NewLine +
            "   UPDATE  BLOCK_TABLE SET   " + Environment.NewLine +
            "   UNKNOWNDEVICE=:UNKNOWNDEVICE,  " + Environment.NewLine +
            "   USB=:USB,  " + Environment.NewLine +
            "   CD=:CD,  " + Environment.NewLine +
            "   FLOPPY=:FLOPPY,  " + Environment.NewLine +
            "   TAPE=:TAPE,  " + Environment.NewLine +
            "   EXT_HARD_DRIVES=:EXT_HARD_DRIVES,  " + Environment.NewLine +
            "   FIXEDDISK=:FIXEDDISK,  " + Environment.NewLine +
            "   FIREWIRE=:FIREWIRE,  " + Environment.NewLine +
            "   SD=:SD,  " + Environment.NewLine +
            "   MMC=:MMC,  " + Environment.NewLine +
            "   BLUETOOTH=:BLUETOOTH,  " + Environment.NewLine +
            "   INFRARED=:INFRARED,  " + Environment.NewLine +
            "   WIFI=:WIFI,  " + Environment.NewLine +
            "   SERIAL=:SERIAL,  " + Environment.NewLine +
            "   PARALLEL=:PARALLEL,  " + Environment.NewLine +
            "   IMAGING=:IMAGING,  " + Environment.NewLine +
            "   PORTABLE=:PORTABLE,  " + Environment.NewLine +
            "   PRINTER=:PRINTER,  " + Environment.NewLine +
            "   COM_PORT=:COM_PORT,  " + Environment.NewLine +
            "   SOUND=:SOUND,  " + Environment.NewLine +
            "   ALL_USB =:ALL_USB  " + Environment.NewLine +
            "   WHERE  " + Environment.NewLine +
            "   OBJECT_ID = :DESTINATION  " + Environment.NewLine +
            "   AND  " + Environment.NewLine +
            "   OBJECT_TYPE=0;  " + Environment.NewLine +
            "     " + Environment.NewLine +
            "    UPDATE  BLOCK_TABLE SET   " + Environment.NewLine +
            "   UNKNOWNDEVICE=:UNKNOWNDEVICE,  " + Environment.NewLine +
            "   USB=:USB,  " + Environment.NewLine +
            "   CD=:CD,  " + Environment.NewLine +
            "   FLOPPY=:FLOPPY,  " + Environment.NewLine +
            "   TAPE=:TAPE,  " + Environment.NewLine +
            "   EXT_HARD_DRIVES=:EXT_HARD_DRIVES,  " + Environment.NewLine +
            "   FIXEDDISK=:FIXEDDISK,  " + Environment.NewLine +
            "   FIREWIRE=:FIREWIRE,  " + Environment.NewLine +
            "   SD=:SD,  " + Environment.NewLine +
            "   MMC=:MMC,  " + Environment.NewLine +
            "   BLUETOOTH=:BLUETOOTH,  " + Environment.NewLine +
            "   INFRARED=:INFRARED,  " + Environment.NewLine +
            "   WIFI=:WIFI,  " + Environment.NewLine +
            "   SERIAL=:SERIAL,  " + Environment.NewLine +
            "   PARALLEL=:PARALLEL,  " + Environment.NewLine +
            "   IMAGING=:IMAGING,  " + Environment.NewLine +
            "   PORTABLE=:PORTABLE,  " + Environment.NewLine +
            "   PRINTER=:PRINTER,  " + Environment.NewLine +
            "   COM_PORT=:COM_PORT,  " + Environment.NewLine +
            "   SOUND=:SOUND,  " + Environment.NewLine +
            "   ALL_USB =:ALL_USB  " + Environment.NewLine +
            "   WHERE  " + Environment.NewLine +
            "   OBJECT_TYPE=1  " + Environment.NewLine +
            "   AND  " + Environment.NewLine +
            "   OBJECT_ID IN (SELECT COMPUTER_ID FROM  " + Environment.NewLine +
            "   COMPUTER_TABLE WHERE GROUP_ID = :DESTINATION);  " + Environment.NewLine +
            "     " + Environment.NewLine +
            "   UPDATE GROUP_TABLE  " + Environment.NewLine +
            "   SET  " + Environment.NewLine +
            "   ENABLE_GROUP_SETTINGS = 1  " + Environment.NewLine +
            "   WHERE  " + Environment.NewLine +
            "   GROUP_ID = :DESTINATION;  " + Environment.NewLine +
            "      " + Environment.NewLine +
            "   UPDATE COMPUTER_TABLE  " + Environment.NewLine +
            "   SET  " + Environment.NewLine +
            "   ENABLE_COMPUTER_SETTINGS = 0  " + Environment.NewLine +
            "   WHERE  " + Environment.NewLine +
            "   GROUP_ID = :DESTINATION;  " + Environment.NewLine +
            "                 " + Environment.NewLine +
            " END  " + Environment.NewLine +
            "   " + Environment.NewLine +
            " IF (SETTING = 2) THEN  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "     /*COPY DEVICE SCHEDULER SETTINGS*/  " + Environment.NewLine +
            "     DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE WHERE GROUP_ID = :DESTINATION;  " + Environment.NewLine +
            "       " + Environment.NewLine +
            "     SELECT ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE  " + Environment.NewLine +
            "         WHERE  " + Environment.NewLine +
            "         GROUP_ID = :SOURCE  " + Environment.NewLine +
            "         INTO   " + Environment.NewLine +
            "         :ENABLE_DEVICE_SCH;  " + Environment.NewLine +
            "       " + Environment.NewLine +
            "     UPDATE GROUP_SETTINGS_TABLE  " + Environment.NewLine +
            "          SET  " + Environment.NewLine +
            "          ENABLE_DEVICE_SCH = :ENABLE_DEVICE_SCH  " + Environment.NewLine +
            "          WHERE  " + Environment.NewLine +
            "          GROUP_ID = :DESTINATION;  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "          UPDATE GROUP_TABLE  " + Environment.NewLine +
            "          SET  " + Environment.NewLine +
            "          ENABLE_GROUP_SETTINGS=1  " + Environment.NewLine +
            "          WHERE  " + Environment.NewLine +
            "          GROUP_ID = :DESTINATION;  " + Environment.NewLine +
            "        " + Environment.NewLine +
            "          UPDATE COMPUTER_TABLE  " + Environment.NewLine +
            "          SET ENABLE_COMPUTER_SETTINGS=0  " + Environment.NewLine +
            "          WHERE  " + Environment.NewLine +
            "          GROUP_ID = :DESTINATION;  " + Environment.NewLine +
            "    " + Environment.NewLine +
            "   " + Environment.NewLine +
            "      FOR SELECT  DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
            "              WEEKDAYS,  " + Environment.NewLine +
            "              DEVICE_TYPE,  " + Environment.NewLine +
            "              BLOCK_TYPE,  " + Environment.NewLine +
            "              START_TIME,  " + Environment.NewLine +
            "              STOP_TIME  " + Environment.NewLine +
            "       FROM GROUP_DEVICE_SCHEDULER_TABLE WHERE GROUP_ID = :SOURCE  INTO  " + Environment.NewLine +
            "             :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
            "             :WEEKDAYS,  " + Environment.NewLine +
            "             :DEVICE_TYPE,  " + Environment.NewLine +
            "             :BLOCK_TYPE,  " + Environment.NewLine +
            "             :START_TIME,  " + Environment.NewLine +
            "             :STOP_TIME  " + Environment.NewLine +
            "       DO  " + Environment.NewLine +
            "       BEGIN  " + Environment.NewLine +
            "         INSERT INTO GROUP_DEVICE_SCHEDULER_TABLE (  " + Environment.NewLine +
            "          GROUP_ID,  " + Environment.NewLine +
            "          DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
            "          WEEKDAYS,  " + Environment.NewLine +
            "          DEVICE_TYPE,  " + Environment.NewLine +
            "          BLOCK_TYPE,  " + Environment.NewLine +
            "          START_TIME,  " + Environment.NewLine +
            "          STOP_TIME)  " + Environment.NewLine +
            "          VALUES (  " + Environment.NewLine +
            "                 :DESTINATION,  " + Environment.NewLine +
            "                 :DAILY_WEEKLY_MONTHLY,  " + Environment.NewLine +
            "                 :WEEKDAYS,  " + Environment.NewLine +
            "                 :DEVICE_TYPE,  " + Environment.NewLine +
            "                 :BLOCK_TYPE,  " + Environment.NewLine +
            "                 :START_TIME,  " + Environment.NewLine +
            "                 :STOP_TIME);  " + Environment.NewLine +
            "       END  " + Environment.NewLine +
            "         " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " IF (SETTING = 3) THEN  " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " /*COPY ALLOWED LIST DETAILS*/  " + Environment.NewLine +
            "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE WHERE  GROUP_ID = :DESTINATION;  " + Environment.NewLine +
            "       " + Environment.NewLine +
            "        " + Environment.NewLine +
            "  FOR SELECT  DEVICELIST_ID, ACTIVE_STATUS FROM DEVICE_ALLOWEDLIST_TABLE   " + Environment.NewLine +
            "  WHERE GROUP_ID=:SOURCE   " + Environment.NewLine +
            "  INTO   " + Environment.NewLine +
            "  :DEVICE_LIST_ID, :ACTIVE_STATUS   " + Environment.NewLine +
            "  DO  " + Environment.NewLine +
            "  BEGIN  " + Environment.NewLine +
            "    INSERT INTO DEVICE_ALLOWEDLIST_TABLE (  " + Environment.NewLine +
            "        DEVICELIST_ID, ACTIVE_STATUS, GROUP_ID)  " + Environment.NewLine +
            "    VALUES (  " + Environment.NewLine +
            "        :DEVICE_LIST_ID, :ACTIVE_STATUS, :DESTINATION);  " + Environment.NewLine +
            "  END  " + Environment.NewLine +
            "        " + Environment.NewLine +
            "  SELECT ENABLE_ALLOWED_LIST FROM GROUP_SETTINGS_TABLE  " + Environment.NewLine +
            "     WHERE  " + Environment.NewLine +
            "  GROUP_ID = :SOURCE INTO :ENABLE_ALLOWED_LIST;  " + Environment.NewLine +
            "                 " + Environment.NewLine +
            "  UPDATE GROUP_SETTINGS_TABLE  " + Environment.NewLine +
            "      SET  " + Environment.NewLine +
            "      ENABLE_ALLOWED_LIST = :ENABLE_ALLOWED_LIST  " + Environment.NewLine +
            "      WHERE  " + Environment.NewLine +
            "      GROUP_ID = :DESTINATION;  " + Environment.NewLine +
            "            " + Environment.NewLine +
            "    " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " RET_VAL = 1;  " + Environment.NewLine +
            " SUSPEND;  " + Environment.NewLine +
            " END  " + Environment.NewLine +
            " END" ;
        }

        /// <summary>
        /// Runs the stored procedure URL_TABLE_SET_REMOVE_HTTP once, through a new cwDB instance,
        /// and returns nothing. Success and failure look the same to the caller because any
        /// exception is caught and written to the log file.
        /// </summary>
        public void RemoveHTTP_URL_Table()
        {
                // Declared outside the try block so the finally block can reach both variables.
                cwDB objDB;
                obviTor objDT;
                try
                {
                    // A fresh cwDB is created on every call, so nothing is shared between calls or
                    // with COPY_SET_SETTING_AP.
                    objDB = new cwDB();
                    // The new obviTor instance is passed unchanged as the second argument of
                    // ExecuteStoredProcedure; nothing is added to it first.
                    objDT = new obviTor();

                    // The procedure name is a fixed literal, and this method passes no values of
                    // its own. Whatever the procedure changes in the URL table is decided entirely
                    // on the database side.
                    objDB.ExecuteStoredProcedure("URL_TABLE_SET_REMOVE_HTTP", objDT);                   
                }
                catch (Exception ex)
                {
                    // The log line starts with the HRESULT that Marshal.GetHRForException maps
                    // from the exception, followed by the message and stack trace, and is written
                    // with LOGTYPE.LogError. The exception is not rethrown, so code that calls
                    // this method continues as if the step had succeeded.
                    clsLogToFile.WriteFile(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                }
                finally
                {
                    // Setting the locals to null only drops the references. No Dispose or close
                    // call is made on either object here.
                    objDB = null;
                    objDT = null;
                }
            
        }
    }
}
