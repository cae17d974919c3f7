/*
 * Supplies, as part of a partial class, the text of a Firebird SQL script that redefines the
 * USER_PUT_DETAILS stored procedure. The single method only builds and returns the string; nothing
 * here opens a connection or runs the script. The pieces are verbatim literals joined with
 * Environment.NewLine, so the script's line breaks follow the host platform's newline. The
 * procedure it defines registers a user under a configured group, optionally links that user to a
 * computer, and returns the new user's identifier as one row.
 */
using System;
using System.Data.OleDb;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.ServiceProcess;
using System.Security.Principal;
using Microsoft.Win32;
using System.ComponentModel;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_1 
    {

		/// <summary>
		/// The returned procedure reads ADDTOGROUPUSER from SETTINGS_TABLE row 1 and sets USER_ID
		/// to 0 when that value is null or is not a GROUP_TABLE entry of type 1. Otherwise it
		/// inserts the user with key 'U' plus the name (for example, 'alice' gives 'Ualice'),
		/// settings flag 0 and login count 0, then takes MAX(USER_ID) as the new id. A
		/// COMPUTER_USER_TABLE row is added only for a nonzero COMPUTER_ID, with LOGIN_TIME set to
		/// now only when LOGIN_STATUS is 1. If the user then has no computer links, as when
		/// COMPUTER_ID is 0, EBC, EBR, EAP and EPM in USER_FEATURES are set to 0.
		/// </summary>
		public string USER_PUT_DETAILS()
		{
			//************************************************************************
			//** Description: Returns the script that alters the USER_PUT_DETAILS procedure in the database.
			//************************************************************************
			return @" ALTER PROCEDURE USER_PUT_DETAILS(  " + Environment.NewLine + @"   USER_NAME VARCHAR(50) CHARACTER SET NONE,  " + Environment.NewLine + @"   LOGIN_STATUS SMALLINT,  " + Environment.NewLine + @"   COMPUTER_ID INTEGER,  " + Environment.NewLine + @"   LOGIN_DESCRIPTION VARCHAR(100) CHARACTER SET WIN1251)  " + Environment.NewLine + @" RETURNS(  " + Environment.NewLine + @"   USER_ID INTEGER)  " + Environment.NewLine + @" AS  " + Environment.NewLine + @" DECLARE VARIABLE GROUP_ID INTEGER;  " + Environment.NewLine + @" DECLARE VARIABLE USER_KEY VARCHAR(50);  " + Environment.NewLine + @" DECLARE VARIABLE ON_INTERNET SMALLINT;  " + Environment.NewLine + @" DECLARE VARIABLE TIMER_STARTTIME TIMESTAMP;  " + Environment.NewLine + @" DECLARE VARIABLE TIMER_PERIOD TIMESTAMP;  " + Environment.NewLine + @" DECLARE VARIABLE APPLY_USERWISE_SETTINGS SMALLINT;  " + Environment.NewLine + @" DECLARE VARIABLE TIMER_TYPE SMALLINT;  " + Environment.NewLine + @" DECLARE VARIABLE SCHEDULE_TYPE SMALLINT;  " + Environment.NewLine + @" DECLARE VARIABLE INTERNET_STATUS VARCHAR(20);  " + Environment.NewLine + @" DECLARE VARIABLE TEMP_GROUP_ID INTEGER;  " + Environment.NewLine + @" DECLARE VARIABLE DEVICE_LOCK INTEGER;  " + Environment.NewLine + @" DECLARE VARIABLE LOGIN_TIME TIMESTAMP;  " + Environment.NewLine + @" DECLARE VARIABLE COMPUSER_COUNT INTEGER;  " + Environment.NewLine + @" BEGIN  " + Environment.NewLine + @"   " + Environment.NewLine + @" /* SELECT THE GROUP UNDER WHICH COMPUTER TO BE ADDED */  " + Environment.NewLine + @"  SELECT ADDTOGROUPUSER FROM SETTINGS_TABLE WHERE SETTINGS_ID = 1 INTO :TEMP_GROUP_ID;  " + Environment.NewLine + @"  IF (TEMP_GROUP_ID IS NULL) THEN  " + Environment.NewLine + @"  BEGIN  " + Environment.NewLine + @"       USER_ID = 0;  " + Environment.NewLine + @"  END  " + Environment.NewLine + @"  ELSE  " + Environment.NewLine + @"  BEGIN  " + Environment.NewLine + @"       /* CHECK IT IS EXISTS IN GROUP TABLE */  " + Environment.NewLine + @"     SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID = :TEMP_GROUP_ID AND GROUP_TYPE=1 INTO GROUP_ID ;  " + Environment.NewLine + @"     IF (GROUP_ID IS NULL) THEN  " + Environment.NewLine + @"     BEGIN  " + Environment.NewLine + @"          USER_ID = 0;  " + Environment.NewLine + @"     END  " + Environment.NewLine + @"     ELSE  " + Environment.NewLine + @"     BEGIN  " + Environment.NewLine + @"          /* ASSIGNS THE COMPUTER_KEY */  " + Environment.NewLine + @"          USER_KEY='U'|| USER_NAME;  " + Environment.NewLine + @"          APPLY_USERWISE_SETTINGS=0;  " + Environment.NewLine + @"          INSERT INTO USER_TABLE (GROUP_ID, USER_KEY, USER_NAME, ENABLE_USER_SETTINGS, LOGIN_COUNT, LOGIN_DESCRIPTION)  " + Environment.NewLine + @"          VALUES(:GROUP_ID, :USER_KEY, :USER_NAME, :APPLY_USERWISE_SETTINGS, 0, :LOGIN_DESCRIPTION);  " + Environment.NewLine + @"          SELECT MAX(USER_ID) FROM USER_TABLE INTO: USER_ID;  " + Environment.NewLine + @"          IF (USER_ID IS NOT NULL and COMPUTER_ID <> 0) THEN  " + Environment.NewLine + @"          BEGIN  " + Environment.NewLine + @"               IF (LOGIN_STATUS = 1) THEN  " + Environment.NewLine + @" 	          BEGIN  " + Environment.NewLine + @" 		           LOGIN_TIME = CURRENT_TIMESTAMP;  " + Environment.NewLine + @"               END  " + Environment.NewLine + @" 	          INSERT INTO COMPUTER_USER_TABLE (COMPUTER_ID, USER_ID, LOGIN_STATUS, LOGIN_TIME) VALUES (:COMPUTER_ID, :USER_ID, :LOGIN_STATUS, :LOGIN_TIME);  " + Environment.NewLine + @"          END  " + Environment.NewLine + @"     END  " + Environment.NewLine + @"   " + Environment.NewLine + @"   " + Environment.NewLine + @"     END  " + Environment.NewLine + @"       " + Environment.NewLine + @"     SELECT COUNT(USER_ID) FROM COMPUTER_USER_TABLE WHERE USER_ID=:USER_ID INTO :COMPUSER_COUNT;  " + Environment.NewLine + @"     IF(COMPUSER_COUNT<=0) THEN  " + Environment.NewLine + @"     BEGIN  " + Environment.NewLine + @"     UPDATE USER_FEATURES SET   " + Environment.NewLine + @"     EBC=0,  " + Environment.NewLine + @"     EBR=0,  " + Environment.NewLine + @"     EAP=0,  " + Environment.NewLine + @"     EPM=0  WHERE  USER_ID=:USER_ID;  " + Environment.NewLine + @"     END  " + Environment.NewLine + @"       " + Environment.NewLine + @"     SUSPEND;  " + Environment.NewLine + @"   " + Environment.NewLine + @" END";
		}
    }
}
