/*
 * Builds the text of an ALTER PROCEDURE statement that redefines the GET_DB_SCH stored procedure,
 * and hands it back without running it. The statement uses SQL Server syntax: bracketed names, the
 * dbo schema and @-prefixed parameters with defaults.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.VisualBasic;

namespace CalnoRa.UpgradeSQL
{
    public partial class clsUpgradeSql_5_3_3_0
    {
        /// <summary>
        /// Builds the same string on every call from constant pieces; it opens no connection and
        /// reads no state.
        /// </summary>
        public String ALTER_GET_DB_SCH()
        {
            // In the generated procedure, the default @DB_SCH_ID of 0 returns every DB_SCHEDULE
            // row whose DB_SCH_STATUS is 1. A value such as 7 returns only row 7, and only if it
            // is active. Each result column is renamed from DB_SCH_x to SCH_x.
            String StrSql = " ALTER PROCEDURE [dbo].[GET_DB_SCH] " + System.Environment.NewLine +
                            "   @DB_SCH_ID BIGINT ='0', " + System.Environment.NewLine +
                            "   @SCH_TIME  BIGINT = '0'  " + System.Environment.NewLine +
                            " AS " + System.Environment.NewLine +
                            " BEGIN   " + System.Environment.NewLine +
                            " IF(@DB_SCH_ID = 0)    " + System.Environment.NewLine +
                            " \tBEGIN   " + System.Environment.NewLine +
                            "     \t SELECT DB_SCHEDULE.DB_SCH_ID AS [SCH_ID],DB_SCHEDULE.DB_SCH_TYPE AS [SCH_TYPE],DB_SCHEDULE.DB_SCH_DAYS AS [SCH_DAYS],   " + System.Environment.NewLine +
                            "         \t\tDB_SCHEDULE.DB_SCH_ONTIME AS [SCH_ONTIME], DB_SCHEDULE.DB_SCH_STATUS AS [SCH_STATUS]  " + System.Environment.NewLine +
                            "         FROM\tDB_SCHEDULE WHERE DB_SCHEDULE.DB_SCH_STATUS=1            " + System.Environment.NewLine +
                            "     END   " + System.Environment.NewLine +
                            " ELSE   " + System.Environment.NewLine +
                            " \tBEGIN   " + System.Environment.NewLine +
                            "     \tSELECT\tDB_SCHEDULE.DB_SCH_ID AS [SCH_ID], DB_SCHEDULE.DB_SCH_TYPE AS [SCH_TYPE], DB_SCHEDULE.DB_SCH_DAYS AS [SCH_DAYS],    " + System.Environment.NewLine +
                            "         \t\tDB_SCHEDULE.DB_SCH_ONTIME AS [SCH_ONTIME], DB_SCHEDULE.DB_SCH_STATUS AS [SCH_STATUS] " + System.Environment.NewLine +
                            "         FROM\tDB_SCHEDULE  " + System.Environment.NewLine +
                            "         WHERE\tDB_SCHEDULE.DB_SCH_ID = @DB_SCH_ID AND DB_SCHEDULE.DB_SCH_STATUS=1            " + System.Environment.NewLine +
                            "     END   " + System.Environment.NewLine +
                            " END; ";
            // The caller must execute this text for the procedure change to take effect.
            return StrSql;
        }
    }
}
