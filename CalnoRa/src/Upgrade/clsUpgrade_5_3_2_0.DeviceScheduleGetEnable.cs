/*
 * Builds the text of a Firebird stored procedure that reports whether device scheduling is enabled
 * for a group, and returns it for the upgrade to run. A computer id of zero reads the given
 * group's row directly; any other computer id finds the group through that computer's row in
 * COMPUTER_TABLE. A null flag is reported as 0 and written back as 0.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using FirebirdSql.Data.FirebirdClient;
namespace CalnoRa.Upgrade
{
    //Updating the Version from 5.3.2.0 to 5.4 [Procedure Alter]
    partial class clsUpgrade_5_3_2_0
    {

        #region ALTER PROCEDURE DEVICE_SCH_GET_ENABLE_AP
        /// <summary>
        /// Only builds and returns the statement and executes nothing itself. CREATE OR ALTER lets
        /// the same text apply whether or not the procedure already exists.
        /// </summary>
        public string ALTER_PROCEDURE_DEVICE_SCH_GET_ENABLE_AP()
        {
            // SUSPEND makes this a selectable procedure, so it is read with SELECT and yields one
            // row. If no settings row matches, SELECT INTO leaves the output null, so the
            // procedure returns 0 and the UPDATE changes nothing. For example, COMPUTER_ID 0 and
            // GROUP_ID 5 with a null flag returns 0 and stores 0 for group 5. An unknown
            // COMPUTER_ID gives a null group, which matches no row, so it also returns 0.
            string strSQL = " CREATE OR ALTER PROCEDURE DEVICE_SCH_GET_ENABLE_AP( " + Environment.NewLine +
                            "   GROUP_ID INTEGER, " + Environment.NewLine +
                            "   COMPUTER_ID INTEGER) " + Environment.NewLine +
                            " RETURNS( " + Environment.NewLine +
                            "   ENABLE_DEVICE_SCH SMALLINT) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " IF(COMPUTER_ID=0) THEN " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            "         SELECT ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE " + Environment.NewLine +
                            "         WHERE " + Environment.NewLine +
                            "         GROUP_ID = :GROUP_ID " + Environment.NewLine +
                            "         INTO  " + Environment.NewLine +
                            "         :ENABLE_DEVICE_SCH; " + Environment.NewLine +
                            "         IF(ENABLE_DEVICE_SCH IS NULL) THEN " + Environment.NewLine +
                            "          BEGIN " + Environment.NewLine +
                            "             ENABLE_DEVICE_SCH=0; " + Environment.NewLine +
                            "             UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_SCH=0 WHERE GROUP_ID = :GROUP_ID;  " + Environment.NewLine +
                            "          END   " + Environment.NewLine +
                            " SUSPEND;   " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " ELSE " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            "         SELECT ENABLE_DEVICE_SCH FROM  GROUP_SETTINGS_TABLE " + Environment.NewLine +
                            "         WHERE " + Environment.NewLine +
                            "         GROUP_ID = (SELECT CT.GROUP_ID FROM COMPUTER_TABLE CT WHERE CT.COMPUTER_ID=:COMPUTER_ID) " + Environment.NewLine +
                            "         INTO  " + Environment.NewLine +
                            "         :ENABLE_DEVICE_SCH; " + Environment.NewLine +
                            "         IF(ENABLE_DEVICE_SCH IS NULL) THEN " + Environment.NewLine +
                            "          BEGIN " + Environment.NewLine +
                            "             ENABLE_DEVICE_SCH=0; " + Environment.NewLine +
                            "             UPDATE GROUP_SETTINGS_TABLE SET ENABLE_DEVICE_SCH=0 WHERE GROUP_ID = (SELECT CT.GROUP_ID FROM COMPUTER_TABLE CT WHERE CT.COMPUTER_ID=:COMPUTER_ID);  " + Environment.NewLine +
                            "          END   " + Environment.NewLine +
                            " SUSPEND;  " + Environment.NewLine +
                            " END " + Environment.NewLine +
                            " END; ";
            // The text keeps the line breaks added by Environment.NewLine.
            return strSQL;
        }
        #endregion

    }
}
