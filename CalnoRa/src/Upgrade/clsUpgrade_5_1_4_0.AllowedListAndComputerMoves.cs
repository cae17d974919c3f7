/*
 * Builds the SQL text of three ALTER PROCEDURE statements for this upgrade step, one method per
 * stored procedure. The methods share no state, need no call order and only return a string;
 * nothing here sends it to a database. Each procedure body is a selectable procedure in which FOR
 * SELECT ... INTO ... DO SUSPEND emits one output row per source row. Because the statements use
 * ALTER, each procedure must already exist in the target database when the text is run.
 */
using System;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_4_0
    {
        /// <summary>
        /// Returns the redefinition of ALLOWED_LIST_GET_AP, which lists every row of
        /// DEVICELIST_TABLE and marks whether each device is on the allowed list of the given
        /// group.
        /// </summary>
        public string ALTER_PROCEDURE_ALLOWED_LIST_GET_AP()
        {
            // Each fragment carries its own leading or trailing spaces and is joined with
            // Environment.NewLine, so tokens stay apart and the script keeps its line layout.
            string sql = " ALTER PROCEDURE ALLOWED_LIST_GET_AP( " + Environment.NewLine +
                        "   GROUP_ID INTEGER) " + Environment.NewLine +
                        " RETURNS( " + Environment.NewLine +
                        "   DEVICE_LIST_ID INTEGER, " + Environment.NewLine +
                        "   PRODUCT_ID VARCHAR(100), " + Environment.NewLine +
                        "   DESCRIPTION VARCHAR(200), " + Environment.NewLine +
                        "   DEVICE_TYPE SMALLINT, " + Environment.NewLine +
                        "   ACTIVE_STATUS SMALLINT, " + Environment.NewLine +
                        "   COMPUTER_NAME VARCHAR(63), " + Environment.NewLine +
                        "   LAST_CONNECTED TIMESTAMP) " + Environment.NewLine +
                        " AS " + Environment.NewLine +
                        " DECLARE VARIABLE AP_SERVERMODE SMALLINT; " + Environment.NewLine +
                        " BEGIN " + Environment.NewLine +
                        "  " + Environment.NewLine +
                        "  /*SELECT APP_SERVER_MOD FROM SETTINGS_TABLE INTO :AP_SERVERMODE; " + Environment.NewLine +
                        "      IF (AP_SERVERMODE = 1) THEN " + Environment.NewLine +
                        "      BEGIN " + Environment.NewLine +
                        "       USER MODE " + Environment.NewLine +
                        "         SUSPEND; " + Environment.NewLine +
                        "       END " + Environment.NewLine +
                        "       ELSE */ " + Environment.NewLine +
                        "       BEGIN " + Environment.NewLine +
                        "            /* PC MODE */ " + Environment.NewLine +
                        "            FOR SELECT DLT.DEVICELIST_ID, " + Environment.NewLine +
                        "             DLT.PRODUCT_ID, " + Environment.NewLine +
                        "             DLT.PRODUCT_DESC, " + Environment.NewLine +
                        "             DLT.DEVICE_TYPE, " + Environment.NewLine +
                        "             (SELECT COUNT(DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE  WHERE " + Environment.NewLine +
                        "             GROUP_ID = :GROUP_ID AND DEVICELIST_ID = DLT.DEVICELIST_ID) AS ACTIVE_STATUS, CT.COMPUTER_NAME, DLT.LAST_CONNECTED " + Environment.NewLine +
                        "             FROM DEVICELIST_TABLE DLT LEFT JOIN COMPUTER_TABLE CT ON DLT.COMPUTER_ID = CT.COMPUTER_ID INTO " + Environment.NewLine +
                        "             :DEVICE_LIST_ID, " + Environment.NewLine +
                        "             :PRODUCT_ID, " + Environment.NewLine +
                        "             :DESCRIPTION, " + Environment.NewLine +
                        "             :DEVICE_TYPE, " + Environment.NewLine +
                        "             :ACTIVE_STATUS, " + Environment.NewLine +
                        "             :COMPUTER_NAME, " + Environment.NewLine +
                        "             :LAST_CONNECTED " + Environment.NewLine +
                        "             DO " + Environment.NewLine +
                        "             BEGIN " + Environment.NewLine +
                        "                  SUSPEND; " + Environment.NewLine +
                        "             END " + Environment.NewLine +
                        "             " + Environment.NewLine +
                        "        END " + Environment.NewLine +
                        " END; ";
            return sql;
        }

        /// <summary>
        /// Returns the redefinition of COMPUTERS_GET_MOVE, which lists the computers that belong to
        /// the groups GET_CHILDREN yields for the given group.
        /// </summary>
        public string ALTER_PROCEDURE_COMPUTERS_GET_MOVE()
        {
            string sql =
                    " ALTER PROCEDURE COMPUTERS_GET_MOVE( " + Environment.NewLine +
                    "   GROUP_ID INTEGER) " + Environment.NewLine +
                    " RETURNS( " + Environment.NewLine +
                    "   COMPUTER_ID INTEGER, " + Environment.NewLine +
                    "   COMPUTER_NAME VARCHAR(63), " + Environment.NewLine +
                    "   CONNECTION_STATUS SMALLINT) " + Environment.NewLine +
                    " AS " + Environment.NewLine +
                    " DECLARE VARIABLE NEW_GROUP_ID INTEGER; " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    "  " + Environment.NewLine +
                    " FOR SELECT  GROUP_ID FROM  GET_CHILDREN(:GROUP_ID) INTO :NEW_GROUP_ID " + Environment.NewLine +
                    "   DO " + Environment.NewLine +
                    "   BEGIN " + Environment.NewLine +
                    "    FOR SELECT COMPUTER_ID  ,COMPUTER_NAME,CONNECTION_STATUS  FROM COMPUTER_TABLE WHERE GROUP_ID=:NEW_GROUP_ID ORDER BY COMPUTER_NAME INTO :COMPUTER_ID,:COMPUTER_NAME,:CONNECTION_STATUS " + Environment.NewLine +
                    "     DO " + Environment.NewLine +
                    "     BEGIN " + Environment.NewLine +
                    "     SUSPEND; " + Environment.NewLine +
                    "     END " + Environment.NewLine +
                    "    " + Environment.NewLine +
                    "   END " + Environment.NewLine +
                    "        " + Environment.NewLine +
                    " END; ";

            return sql;
        }

        /// <summary>
        /// Returns the redefinition of GROUP_GET_COMPUTERINFO, which takes no input and returns one
        /// row per computer with its group and user details.
        /// </summary>
        public string ALTER_PROCEDURE_GROUP_GET_COMPUTERINFO()
        {
            string sql = " ALTER PROCEDURE GROUP_GET_COMPUTERINFO " + Environment.NewLine +
                        " RETURNS( " + Environment.NewLine +
                        "   GROUP_NAME VARCHAR(50), " + Environment.NewLine +
                        "   COMPUTER_NAME VARCHAR(63), " + Environment.NewLine +
                        "   IP_ADDRESS VARCHAR(20), " + Environment.NewLine +
                        "   USER_NAME VARCHAR(50), " + Environment.NewLine +
                        "   COMPUTER_OS VARCHAR(20), " + Environment.NewLine +
                        "   TOTAL_COMPUTERS INTEGER) " + Environment.NewLine +
                        " AS " + Environment.NewLine +
                        " BEGIN  " + Environment.NewLine +
                        "  SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE INTO :TOTAL_COMPUTERS;  " + Environment.NewLine +
                        "  FOR\tSELECT GPCV.GROUP_NAME, CT.COMPUTER_NAME, CT.IP_ADDRESS,  " + Environment.NewLine +
                        "  GPCV.USER_NAME,CT.COMPUTER_OS  " + Environment.NewLine +
                        "  FROM GROUP_PC_VIEW GPCV RIGHT JOIN COMPUTER_TABLE CT  " + Environment.NewLine +
                        "  ON GPCV.COMPUTER_ID = CT.COMPUTER_ID\t " + Environment.NewLine +
                        "  ORDER BY GPCV.GROUP_NAME INTO " + Environment.NewLine +
                        "  :GROUP_NAME,  " + Environment.NewLine +
                        "  :COMPUTER_NAME,  " + Environment.NewLine +
                        "  :IP_ADDRESS, " + Environment.NewLine +
                        "  :USER_NAME, " + Environment.NewLine +
                        "  :COMPUTER_OS  " + Environment.NewLine +
                        "  DO  " + Environment.NewLine +
                        "  BEGIN  " + Environment.NewLine +
                        "  SUSPEND; " + Environment.NewLine +
                        "  END " + Environment.NewLine +
                        "  END; ";

            return sql;
        }
    }
}
