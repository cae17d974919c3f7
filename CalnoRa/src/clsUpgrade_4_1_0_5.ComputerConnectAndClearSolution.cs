using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Management;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_5
    {
        /// <summary>
        /// Returns the ALTER PROCEDURE text for COMPUTER_SET_CONNECT. Because it is an ALTER rather
        /// than a CREATE, running it assumes the procedure already exists in the database. Its five
        /// input parameters and its single COMPUTER_ID output are declared in the text itself. The
        /// declared COMPCOUNT and NOL variables are never used in the body.
        /// </summary>
        public String COMPUTER_SET_CONNECT()
        {
            // The procedure finds the computer by COMPUTER_NAME only and never inserts a row, so
            // an unknown name returns COMPUTER_ID 0. For a known name, CONNECTION_STATUS 1 stamps
            // LAST_CONNECTED, and any other value stamps LAST_DISCONNECTED. For example, status 1
            // for an existing name refreshes MAC, IP and version and sets LAST_CONNECTED, while
            // status 0 does the same but sets LAST_DISCONNECTED. Both branches store the given
            // status and reset ENABLE_COMPUTER_SETTINGS to 0. SUSPEND emits exactly one result
            // row, so callers read COMPUTER_ID with a SELECT.
            return " ALTER PROCEDURE COMPUTER_SET_CONNECT(  " + Environment.NewLine +
                   "   COMPUTER_NAME VARCHAR(30) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   MAC_ADDRESS VARCHAR(20) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   IP_ADDRESS VARCHAR(15) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   CLIENT_VERSION VARCHAR(15) CHARACTER SET NONE,  " + Environment.NewLine +
                   "   CONNECTION_STATUS SMALLINT)  " + Environment.NewLine +
                   " RETURNS(  " + Environment.NewLine +
                   "   COMPUTER_ID INTEGER)  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " DECLARE VARIABLE COMPCOUNT INTEGER;  " + Environment.NewLine +
                   " DECLARE VARIABLE NOL INTEGER;  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "   SELECT COMPUTER_ID FROM computer_table WHERE COMPUTER_NAME =:COMPUTER_NAME INTO :COMPUTER_ID;  " + Environment.NewLine +
                   "    IF (COMPUTER_ID IS NOT NULL) THEN  " + Environment.NewLine +
                   "   BEGIN  " + Environment.NewLine +
                   "        IF (CONNECTION_STATUS=1) THEN  " + Environment.NewLine +
                   "        BEGIN  " + Environment.NewLine +
                   "             UPDATE COMPUTER_TABLE  " + Environment.NewLine +
                   "             SET  " + Environment.NewLine +
                   "             MAC_ADDRESS = :MAC_ADDRESS,  " + Environment.NewLine +
                   "             IP_ADDRESS = :IP_ADDRESS,  " + Environment.NewLine +
                   "             LAST_CONNECTED = current_timestamp,  " + Environment.NewLine +
                   "             CLIENT_VERSION = :CLIENT_VERSION,  " + Environment.NewLine +
                   "             CONNECTION_STATUS = :CONNECTION_STATUS,  " + Environment.NewLine +
                   "             ENABLE_COMPUTER_SETTINGS=0  " + Environment.NewLine +
                   "             WHERE  " + Environment.NewLine +
                   "             COMPUTER_ID = :COMPUTER_ID;  " + Environment.NewLine +
                   "        END  " + Environment.NewLine +
                   "        ELSE  " + Environment.NewLine +
                   "        BEGIN  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "             UPDATE COMPUTER_TABLE  " + Environment.NewLine +
                   "             SET  " + Environment.NewLine +
                   "             MAC_ADDRESS = :MAC_ADDRESS,  " + Environment.NewLine +
                   "             IP_ADDRESS = :IP_ADDRESS,  " + Environment.NewLine +
                   "             LAST_DISCONNECTED = current_timestamp,  " + Environment.NewLine +
                   "             CLIENT_VERSION = :CLIENT_VERSION,  " + Environment.NewLine +
                   "             CONNECTION_STATUS = :CONNECTION_STATUS,  " + Environment.NewLine +
                   "             ENABLE_COMPUTER_SETTINGS=0  " + Environment.NewLine +
                   "             WHERE  " + Environment.NewLine +
                   "             COMPUTER_ID = :COMPUTER_ID;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "        END  " + Environment.NewLine +
                   "   END  " + Environment.NewLine +
                   "   ELSE  " + Environment.NewLine +
                   "   BEGIN  " + Environment.NewLine +
                   "    COMPUTER_ID=0;  " + Environment.NewLine +
                   "    END  " + Environment.NewLine +
                   "   SUSPEND;  " + Environment.NewLine +
                   " END;";
        
        }


        /// <summary>
        /// Returns the CREATE TRIGGER text for CLEAR_SOLUTION_SETTINGS. It fires after each row
        /// deleted from REGISTRATION_TABLE and reads that row's SOLUTION value through OLD.
        /// POSITION 1 sets its firing order among other after-delete triggers on the table. Since
        /// this is a CREATE statement, running the script when the trigger already exists makes the
        /// database reject it.
        /// </summary>
        public String CLEAR_SOLUTION_SETTINGS()
        {
            // Each branch matches one OLD.SOLUTION value, and any other value changes nothing. A
            // value of 1 resets INTERNET_TABLE, keeps only file categories 1 and 2 and ports 80
            // and 443, empties the URL, bypass, exe and scheduler tables, and sets APP_MOD to 0. A
            // value of 2 keeps report profile 1, clears schedulers, excludes and both logs, and
            // blanks email settings row 1 with PORT 25. A value of 3 clears power schedules and
            // both shutdown flags. A value of 0 empties the device tables and zeroes every
            // BLOCK_TABLE flag. Deleting two rows with SOLUTION 1 runs branch 1 twice, and the
            // second pass finds little left.
            return " CREATE TRIGGER CLEAR_SOLUTION_SETTINGS FOR REGISTRATION_TABLE  " + Environment.NewLine +
                   " ACTIVE AFTER DELETE  " + Environment.NewLine +
                   " POSITION 1  " + Environment.NewLine +
                   " AS  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " IF (OLD.SOLUTION=1) THEN  " + Environment.NewLine +
                   " /*BC*/  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /*Remove Internet settings*/  " + Environment.NewLine +
                   " UPDATE INTERNET_TABLE SET INTERNET_ON=1,TIMER_STARTTIME=NULL,  " + Environment.NewLine +
                   " TIMER_PERIOD=NULL,SCHEDULE_TYPE=1,SET_INTERNET_ON=1,PREV_SCHEDULE_TYPE=1,  " + Environment.NewLine +
                   " INTERNET_MESSAGE=NULL;  " + Environment.NewLine +
                   " /*Remove URL Filter settings*/  " + Environment.NewLine +
                   " DELETE FROM URL_TABLE;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /*Remove Download filter setings*/  " + Environment.NewLine +
                   " DELETE FROM GROUP_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2);  " + Environment.NewLine +
                   " DELETE FROM FILE_CATEGORY_TABLE WHERE CATEGORY_ID NOT IN(1,2);  " + Environment.NewLine +
                   " UPDATE GROUP_CATEGORY_TABLE SET FILTER_STATUS=0;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /*Remove Bypass Application setings*/  " + Environment.NewLine +
                   " DELETE FROM GROUP_BYPASS_EXE_TABLE;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /*Remove App Blocker setings*/  " + Environment.NewLine +
                   " DELETE FROM EXE_TABLE;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /*Remove AppBlocker Scheduler settings*/  " + Environment.NewLine +
                   " DELETE FROM GROUP_SCHEDULER_TABLE;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /*Remove Block Port Settings*/  " + Environment.NewLine +
                   " DELETE FROM GROUP_PORT_TABLE WHERE PORT_NUMBER <> 80 and PORT_NUMBER <> 443 ;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /* set The app_mode*/  " + Environment.NewLine +
                   " UPDATE SETTINGS_TABLE SET APP_MOD=0;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " ELSE IF (OLD.SOLUTION=2) THEN  " + Environment.NewLine +
                   " /*BR*/  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /*Remove profile settings*/  " + Environment.NewLine +
                   " DELETE FROM REPORT_PROFILE_TABLE WHERE PROFILE_ID <> 1;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /*Remove Upload Scheduler settings*/  " + Environment.NewLine +
                   " DELETE FROM GROUP_UPLOAD_SCHEDULER_TABLE;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /*Remove URL tracking Scheduler settings*/  " + Environment.NewLine +
                   " DELETE FROM GROUP_TRACK_SCHEDULER_TABLE;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /*Remove Excluded URL List settings*/  " + Environment.NewLine +
                   " DELETE FROM EXCLUDE_TABLE;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /*Remove Email setttings*/  " + Environment.NewLine +
                   " UPDATE EMAIL_SETTINGS_TABLE SET  " + Environment.NewLine +
                   " DISPLAY_NAME=NULL,EMAIL_ADDRESS=NULL,  " + Environment.NewLine +
                   " EMAIL_PWD=NULL,SMTP_SERVER=NULL,PORT=25,AUTHENTICATE=0,AUTH_USERNAME=NULL,  " + Environment.NewLine +
                   " AUTH_PWD=NULL,EMAIL_BODY=NULL,SMTP_AUTH=0 WHERE  " + Environment.NewLine +
                   " SETTINGS_ID=1;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /*Remove Bandwidth details*/  " + Environment.NewLine +
                   " DELETE FROM BW_LOG_TABLE;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " /*Remove URL details*/  " + Environment.NewLine +
                   " DELETE FROM URL_LOG_TABLE;  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " ELSE IF (OLD.SOLUTION=3) THEN  " + Environment.NewLine +
                   " /*PM*/  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   " /*Remove Power Scheduler settings*/  " + Environment.NewLine +
                   " DELETE FROM GROUP_SHT_SCHEDULER_TABLE;  " + Environment.NewLine +
                   " /*Remove Shutdown Options*/  " + Environment.NewLine +
                   " UPDATE GROUP_SHUTDOWN_DETAILS SET ENABLE_SHT_SCH=0, ENABLE_SHT_MSG=0;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   " ELSE IF (OLD.SOLUTION=0) THEN  " + Environment.NewLine +
                   " /*AP*/  " + Environment.NewLine +
                   " BEGIN  " + Environment.NewLine +
                   "  DELETE FROM DEVICE_LOG_TABLE;  " + Environment.NewLine +
                   "  DELETE FROM DEVICE_BLOCK_TABLE;  " + Environment.NewLine +
                   "  DELETE FROM DEVICE_ALLOWEDLIST_TABLE;  " + Environment.NewLine +
                   "  DELETE FROM DEVICELIST_TABLE;  " + Environment.NewLine +
                   "  DELETE FROM GROUP_DEVICE_SCHEDULER_TABLE;  " + Environment.NewLine +
                   "  UPDATE BLOCK_TABLE SET  " + Environment.NewLine +
                   "   UNKNOWNDEVICE=0,  " + Environment.NewLine +
                   "   USB=0,  " + Environment.NewLine +
                   "   CD=0,  " + Environment.NewLine +
                   "   FLOPPY=0,  " + Environment.NewLine +
                   "   TAPE=0,  " + Environment.NewLine +
                   "   EXT_HARD_DRIVES=0,  " + Environment.NewLine +
                   "   FIXEDDISK=0,  " + Environment.NewLine +
                   "   FIREWIRE=0,  " + Environment.NewLine +
                   "   SD=0,  " + Environment.NewLine +
                   "   MMC=0,  " + Environment.NewLine +
                   "   BLUETOOTH=0,  " + Environment.NewLine +
                   "   INFRARED=0,  " + Environment.NewLine +
                   "   WIFI=0,  " + Environment.NewLine +
                   "   SERIAL=0,  " + Environment.NewLine +
                   "   PARALLEL=0,  " + Environment.NewLine +
                   "   IMAGING=0,  " + Environment.NewLine +
                   "   PORTABLE=0,  " + Environment.NewLine +
                   "   PRINTER=0,  " + Environment.NewLine +
                   "   COM_PORT=0,  " + Environment.NewLine +
                   "   SOUND=0;  " + Environment.NewLine +
                   " END  " + Environment.NewLine +
                   "   " + Environment.NewLine +
                   "END;";
        }

    }
}
