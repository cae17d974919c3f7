/*
 * Holds SQL scripts, returned as text with lines joined by Environment.NewLine, that create a
 * delete trigger on GROUP_TABLE and three stored procedures. It also has one method that runs the
 * settings-repair procedure. UpdateAddToGroups calls SETTINGS_SET_ADDTOGROUP by name, so that
 * script must already have been executed against the database.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace CalnoRa
{
    public class clsUpgrade_4_0_0_7
    {
        /// <summary>
        /// Query for Deleting Childs.
        /// </summary>
        /// <returns>string</returns>
        public string DELETE_CHILDGROUPS()
        {
            // Before a group row is deleted, the trigger checks whether that group is the default
            // stored in settings row 1: ADDTOGROUP for type 0 or ADDTOGROUPUSER for type 1. If so,
            // the setting falls back to group 1 or 2. Then the group's children are deleted, which
            // fires this trigger again for each child and removes the whole subtree.
            return "CREATE TRIGGER DELETE_CHILDGROUPS FOR GROUP_TABLE " + Environment.NewLine +
" ACTIVE BEFORE DELETE " + Environment.NewLine +
" POSITION 0 " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE ADDTOGROUPUSER INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE ADDTOGROUP INTEGER; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" IF(OLD.GROUP_TYPE=0) THEN " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
"  SELECT ADDTOGROUP from SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO :ADDTOGROUP; " + Environment.NewLine +
"  IF (ADDTOGROUP = OLD.GROUP_ID) THEN " + Environment.NewLine +
"  BEGIN " + Environment.NewLine +
"       UPDATE SETTINGS_TABLE SET ADDTOGROUP=1 WHERE SETTINGS_ID=1; " + Environment.NewLine +
"  END " + Environment.NewLine +
" END " + Environment.NewLine +
" ELSE IF (OLD.GROUP_TYPE=1)THEN " + Environment.NewLine +
"  BEGIN " + Environment.NewLine +
"  SELECT ADDTOGROUPUSER from SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO :ADDTOGROUPUSER; " + Environment.NewLine +
"  IF (ADDTOGROUPUSER = OLD.GROUP_ID) THEN " + Environment.NewLine +
"  BEGIN " + Environment.NewLine +
"       UPDATE SETTINGS_TABLE SET ADDTOGROUPUSER=2 WHERE SETTINGS_ID=1; " + Environment.NewLine +
"  END " + Environment.NewLine +
"  END " + Environment.NewLine +
"  DELETE FROM GROUP_TABLE WHERE PARENT_ID = OLD.GROUP_ID; " + Environment.NewLine +
" END"; 
        }

        /// <summary>
        /// Query for Settings Set Add to group.
        /// </summary>
        /// <returns>string</returns>
        public string SETTINGS_SET_ADDTOGROUP()
        {
            // Resets either default to 1 or 2 when it no longer names a group of the right type.
            // For example, if ADDTOGROUP = 7 and group 7 has been deleted, the SELECT leaves
            // PCGROUP_ID NULL, so ADDTOGROUP becomes 1.
            return "CREATE PROCEDURE SETTINGS_SET_ADDTOGROUP " + Environment.NewLine +
" AS " + Environment.NewLine +
" DECLARE VARIABLE ADDTOGROUP INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE ADDTOGROUPUSER INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE PCGROUP_ID INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE USERGROUP_ID INTEGER; " + Environment.NewLine +
" BEGIN " + Environment.NewLine +
" SELECT ADDTOGROUP FROM SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO :ADDTOGROUP; " + Environment.NewLine +
" SELECT ADDTOGROUPUSER FROM SETTINGS_TABLE WHERE SETTINGS_ID=1 INTO :ADDTOGROUPUSER; " + Environment.NewLine +
" SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID = :ADDTOGROUP AND GROUP_TYPE=0 INTO :PCGROUP_ID ; " + Environment.NewLine +
"     IF (PCGROUP_ID IS NULL) THEN " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"     UPDATE SETTINGS_TABLE SET ADDTOGROUP=1 WHERE SETTINGS_ID=1; " + Environment.NewLine +
"     END " + Environment.NewLine +
" SELECT GROUP_ID FROM GROUP_TABLE WHERE GROUP_ID = :ADDTOGROUPUSER AND GROUP_TYPE=1 INTO :USERGROUP_ID; " + Environment.NewLine +
"     IF (USERGROUP_ID IS NULL) THEN " + Environment.NewLine +
"     BEGIN " + Environment.NewLine +
"     UPDATE SETTINGS_TABLE SET ADDTOGROUPUSER=2 WHERE SETTINGS_ID=1; " + Environment.NewLine +
"     END " + Environment.NewLine +
"   SUSPEND; " + Environment.NewLine +
" END "; 
        }

        /// <summary>
        /// Query for Validating Computers of Users.
        /// </summary>
        /// <returns>string</returns>
        public string USER_GET_COMPUTERNAME_CW()
        {
            // Lists each distinct computer linked to the given user through COMPUTER_USER_TABLE,
            // ordered by name; SUSPEND inside the FOR loop emits one output row per computer.
            return "CREATE PROCEDURE USER_GET_COMPUTERNAME_CW( " + Environment.NewLine +
"  USER_ID INTEGER) " + Environment.NewLine +
"  RETURNS( " + Environment.NewLine +
"    COMPUTER_ID INTEGER, " + Environment.NewLine +
"   COMPUTER_NAME VARCHAR(63) CHARACTER SET NONE) " + Environment.NewLine +
"  AS " + Environment.NewLine +
"  DECLARE VARIABLE STRQRY VARCHAR(30500);" + Environment.NewLine +
"  BEGIN " + Environment.NewLine +
"   FOR  SELECT DISTINCT CT.COMPUTER_ID,CT.COMPUTER_NAME " + Environment.NewLine +
"   FROM " + Environment.NewLine +
"   COMPUTER_TABLE CT,COMPUTER_USER_TABLE CUT, USER_TABLE UT " + Environment.NewLine +
"   WHERE " + Environment.NewLine +
"   CT.COMPUTER_ID=CUT.COMPUTER_ID " + Environment.NewLine +
"   AND " + Environment.NewLine +
"   UT.USER_ID= CUT.USER_ID " + Environment.NewLine +
"   AND " + Environment.NewLine +
"   UT.USER_ID = :USER_ID  ORDER BY CT.COMPUTER_NAME ASC " + Environment.NewLine +
"   INTO  :COMPUTER_ID,:COMPUTER_NAME " + Environment.NewLine +
"          DO " + Environment.NewLine +
"          BEGIN " + Environment.NewLine +
"          SUSPEND; " + Environment.NewLine +
"        END  " + Environment.NewLine +
"  END"; 
        }

        /// <summary>
        /// Method for updating Add to Groups.
        /// </summary>
        public void UpdateAddToGroups()
        {
            try
            {
                cwDB objDB = new cwDB();
                obviTor objDt = new obviTor();

                // Fails if SETTINGS_SET_ADDTOGROUP has not been created yet; the exception is then
                // caught below.
                objDB.ExecuteStoredProcedure("SETTINGS_SET_ADDTOGROUP", objDt);
            }
            catch (Exception ex)
            {
                // Failures are logged as HRESULT, message and stack trace and are not rethrown, so
                // callers cannot tell whether the settings were repaired.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// Procedure for selecting registration count.
        /// </summary>
        /// <returns>string</returns>
        public string REGISTRATION_GET_COUNT()
        {
            // Returns a single row counting registrations whose MODE_OF_LICENCE is 0; with no such
            // rows, the count is 0.
            return " CREATE PROCEDURE REGISTRATION_GET_COUNT " + Environment.NewLine +
"  RETURNS( " + Environment.NewLine +
"    LICENCE_COUNT INTEGER) " + Environment.NewLine +
"  AS " + Environment.NewLine +
"  BEGIN " + Environment.NewLine +
"  SELECT COUNT(REG_ID) FROM REGISTRATION_TABLE WHERE MODE_OF_LICENCE=0 INTO :LICENCE_COUNT; " + Environment.NewLine +
"  SUSPEND; " + Environment.NewLine +
"  END";
        }

    }
}
