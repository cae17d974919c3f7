/*
 * Builds SQL text for a schema upgrade that adds a port end range to group port rows and makes the
 * group port procedure return it. Neither method runs anything; each only returns the statement
 * for a caller to execute. The table change has to run before the procedure change, since the
 * procedure selects the new column.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Security.Principal;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_3_4_0
    {
        public string ALTER_TABLE_GROUP_PORT_TABLE()
        {
            // New rows that omit PORT_END_RANGE get 0 from the default.
            string sSQL = "ALTER TABLE GROUP_PORT_TABLE ADD PORT_END_RANGE INTEGER DEFAULT 0; ";
            return sSQL;
        }

        public string ALTER_SP_GROUP_PORTS_GET_BC()
        {
            // SUSPEND inside the FOR SELECT loop hands back one output row per matching
            // GROUP_PORT_TABLE row, so callers select from the procedure as if it were a table.
            string sSQL =   " ALTER PROCEDURE GROUP_PORTS_GET_BC(GROUP_ID INTEGER) " + Environment.NewLine +
                            " RETURNS( " + Environment.NewLine +
                            "   PORT_NUMBER INTEGER, " + Environment.NewLine +
                            "   PORT_TYPE VARCHAR(30), " + Environment.NewLine +
                            "   FILTER_TYPE INTEGER, " + Environment.NewLine +
                            "   PORT_END_RANGE INTEGER) " + Environment.NewLine +
                            " AS " + Environment.NewLine +
                            " BEGIN " + Environment.NewLine +
                            " \t/* gets the port settings of a group */ " + Environment.NewLine +
                            "     FOR SELECT GPT.PORT_NUMBER, GPT.PORT_TYPE, " + Environment.NewLine +
                            " \t\tGPT.FILTER_TYPE,GPT.PORT_END_RANGE   " + Environment.NewLine +
                            "      FROM GROUP_PORT_TABLE GPT WHERE GPT.GROUP_ID=:GROUP_ID " + Environment.NewLine +
                            "      INTO :PORT_NUMBER, :PORT_TYPE,:FILTER_TYPE, :PORT_END_RANGE " + Environment.NewLine +
                            "      DO " + Environment.NewLine +
                            "        BEGIN " + Environment.NewLine +
                            "           SUSPEND; " + Environment.NewLine +
                            "        END " + Environment.NewLine +
                            " END; ";

            return sSQL;
        }
    }
}
