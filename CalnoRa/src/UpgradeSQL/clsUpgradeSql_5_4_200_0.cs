/*
 * Builds the T-SQL text for one schema upgrade step on the group port table: two ALTER PROCEDURE
 * scripts, plus two ALTER TABLE scripts that add a PORT_RANGE column and drop PORT_END_RANGE. Each
 * method only returns a string and runs nothing, so the caller decides whether and in what order
 * the scripts run. The rewritten procedures read and write PORT_RANGE, so the column script has to
 * run before those procedures are called. Lines are joined with Environment.NewLine, which SQL
 * Server treats as ordinary whitespace.
 */
using System;
using System.Data.SqlClient;

namespace CalnoRa.UpgradeSQL
{
    partial class clsUpgradeSql_5_4_200_0
    {
        // --SP MODIFIED WITH ADDING PORT RANGE AS PARAMETER--> GROUP_PORT_PUT_BC
        public string ALTER_GROUP_PORT_PUT_BC()
        {
            // Builds an ALTER PROCEDURE that stores either one port or a range, chosen by @MODE.
            // With @MODE=0, "8080" is cast to PORT_NUMBER 8080 with PORT_RANGE '', and text that
            // is not numeric makes the CAST fail. Any other @MODE stores PORT_NUMBER 0 and the
            // text itself as PORT_RANGE. Before inserting, it counts rows of the same group with
            // the same port, or the same range text, whose FILTER_TYPE is 4 or equals
            // @FILTER_TYPE. Only a count of 0 inserts and sets @RET_VAL to 1; otherwise nothing is
            // written and @RET_VAL is -1.
            string str = "  ALTER PROCEDURE dbo.[GROUP_PORT_PUT_BC] " + Environment.NewLine +
                    "                @GROUP_ID INTEGER,   " + Environment.NewLine +
                    "                @PORT_NUMBER VARCHAR(50),   " + Environment.NewLine +
                    "                @FILTER_TYPE INTEGER,   " + Environment.NewLine +
                    "                @PORT_TYPE VARCHAR(30),   " + Environment.NewLine +
                    "                @MODE SMALLINT  " + Environment.NewLine +
                    "              AS   " + Environment.NewLine +
                    "              DECLARE @PORTCOUNT INTEGER;   " + Environment.NewLine +
                    "              DECLARE @PORTNUMBER INTEGER;   " + Environment.NewLine +
                    "              DECLARE @PORTRANGE VARCHAR(50);   " + Environment.NewLine +
                    " \t\t\t DECLARE @RET_VAL INTEGER; " + Environment.NewLine +
                    "              BEGIN    " + Environment.NewLine +
                    "               /* INSERTS A NEW PORT AND ITS DETILS TO GROUP */    " + Environment.NewLine +
                    "               IF(@MODE=0)    " + Environment.NewLine +
                    "               BEGIN   " + Environment.NewLine +
                    "                         SET @PORTNUMBER= CAST(@PORT_NUMBER AS INTEGER);   " + Environment.NewLine +
                    "                         SET @PORTRANGE='';   " + Environment.NewLine +
                    "                        SET @PORTCOUNT= (SELECT COUNT(GROUP_PORT_ID) FROM GROUP_PORT_TABLE WHERE GROUP_ID = @GROUP_ID AND PORT_NUMBER=@PORT_NUMBER AND (FILTER_TYPE=4 OR FILTER_TYPE=@FILTER_TYPE)); " + Environment.NewLine +
                    "                        IF (@PORTCOUNT=0)     " + Environment.NewLine +
                    "                          BEGIN    " + Environment.NewLine +
                    "                             INSERT INTO GROUP_PORT_TABLE (GROUP_ID,    " + Environment.NewLine +
                    "               \t\t\t  PORT_NUMBER,    " + Environment.NewLine +
                    "                             FILTER_TYPE,    " + Environment.NewLine +
                    "                             PORT_TYPE,                 " + Environment.NewLine +
                    "                             PORT_RANGE )    " + Environment.NewLine +
                    "                             VALUES (    " + Environment.NewLine +
                    "                             @GROUP_ID,    " + Environment.NewLine +
                    "                             @PORTNUMBER,    " + Environment.NewLine +
                    "                             @FILTER_TYPE,    " + Environment.NewLine +
                    "                             @PORT_TYPE,                 " + Environment.NewLine +
                    "                             @PORTRANGE);    " + Environment.NewLine +
                    "                             SET @RET_VAL=1;    " + Environment.NewLine +
                    "                          END    " + Environment.NewLine +
                    "                          ELSE    " + Environment.NewLine +
                    "                          BEGIN    " + Environment.NewLine +
                    "                          SET @RET_VAL=-1;    " + Environment.NewLine +
                    "                          END    " + Environment.NewLine +
                    "                 END   " + Environment.NewLine +
                    "                 ELSE   " + Environment.NewLine +
                    "                 BEGIN   " + Environment.NewLine +
                    "                  SET @PORTNUMBER= 0;   " + Environment.NewLine +
                    "                  SET @PORTRANGE=@PORT_NUMBER;   " + Environment.NewLine +
                    "                       SET @PORTCOUNT= (SELECT COUNT(GROUP_PORT_ID) FROM GROUP_PORT_TABLE WHERE GROUP_ID = @GROUP_ID AND PORT_RANGE=@PORTRANGE AND (FILTER_TYPE=4 OR FILTER_TYPE=@FILTER_TYPE));   " + Environment.NewLine +
                    "                        IF (@PORTCOUNT=0)     " + Environment.NewLine +
                    "                          BEGIN    " + Environment.NewLine +
                    "                             INSERT INTO GROUP_PORT_TABLE (GROUP_ID,    " + Environment.NewLine +
                    "               \t\t\t  PORT_NUMBER,    " + Environment.NewLine +
                    "                             FILTER_TYPE,    " + Environment.NewLine +
                    "                             PORT_TYPE,              " + Environment.NewLine +
                    "                             PORT_RANGE )    " + Environment.NewLine +
                    "                             VALUES (    " + Environment.NewLine +
                    "                             @GROUP_ID,    " + Environment.NewLine +
                    "                             @PORTNUMBER,    " + Environment.NewLine +
                    "                             @FILTER_TYPE,    " + Environment.NewLine +
                    "                             @PORT_TYPE,              " + Environment.NewLine +
                    "                             @PORTRANGE);    " + Environment.NewLine +
                    "                             SET @RET_VAL=1;    " + Environment.NewLine +
                    "                          END    " + Environment.NewLine +
                    "                          ELSE    " + Environment.NewLine +
                    "                          BEGIN    " + Environment.NewLine +
                    "                          SET @RET_VAL=-1;    " + Environment.NewLine +
                    "                          END   " + Environment.NewLine +
                    "                 END  " + Environment.NewLine +
                    "               END;  ";
            // Because FILTER_TYPE 4 matches in every duplicate check, an existing row with filter
            // type 4 blocks that port or range for any filter type. Ranges are matched by exact
            // text, so '8000-8100' and '8000 - 8100' count as different ranges and both can be
            // inserted.
            return str;
        }
        // ---SP MODIFIED WITH ADDING PORT  TYPE --> GROUP_PORTS_GET_BC
        public string ALTER_GROUP_PORTS_GET_BC()
        {
            // Builds an ALTER PROCEDURE that returns every port row of one group with its number,
            // type, filter type and range, in no set order. Callers can tell the row kinds apart
            // by what the put procedure writes. Single ports carry a number and an empty range,
            // and ranges carry PORT_NUMBER 0 and the range text. A group with no rows yields an
            // empty result set.
            string str = "   ALTER PROCEDURE dbo.[GROUP_PORTS_GET_BC]  " + Environment.NewLine +
                       "                @GROUP_ID INTEGER " + Environment.NewLine +
                       "              AS   " + Environment.NewLine +
                       "              BEGIN   " + Environment.NewLine +
                       " \t\t\t    DECLARE @PORT_NUMBER INTEGER;   " + Environment.NewLine +
                       "                 DECLARE @PORT_TYPE VARCHAR(30);   " + Environment.NewLine +
                       "                 DECLARE @FILTER_TYPE INTEGER;   " + Environment.NewLine +
                       "                 DECLARE @PORT_RANGE VARCHAR(50);   " + Environment.NewLine +
                       "               \t/* gets the port settings of a group */    " + Environment.NewLine +
                       "                    SELECT GPT.PORT_NUMBER AS [PORT_NUMBER], GPT.PORT_TYPE AS [PORT_TYPE],    " + Environment.NewLine +
                       "               \t\tGPT.FILTER_TYPE AS [FILTER_TYPE],GPT.PORT_RANGE AS [PORT_RANGE]      " + Environment.NewLine +
                       "                    FROM GROUP_PORT_TABLE GPT WHERE GPT.GROUP_ID=@GROUP_ID;  " + Environment.NewLine +
                       "               END;  ";
            return str;
        }
         public string ALTER_ADD_PORT_RANGE_GROUP_PORT_TABLE()
        {
            // Adds the column as nullable with a NULL default. Existing rows therefore hold NULL,
            // which differs from the empty string the put procedure writes for single ports.
            // Running the script a second time fails because the column already exists.
            string str = " ALTER TABLE GROUP_PORT_TABLE " + Environment.NewLine +
                         " ADD PORT_RANGE VARCHAR(50) DEFAULT NULL ";
            return str;
        }

        public string DROP_PORT_END_RANGE_GROUP_PORT_TABLE()
        {
           // SQL Server rejects this statement if PORT_END_RANGE is already gone, so the script
           // can succeed only once. It also fails while a constraint or index still depends on the
           // column.
           string str = "  ALTER TABLE GROUP_PORT_TABLE  " + Environment.NewLine +
                        " DROP COLUMN PORT_END_RANGE ";            
            return str;
        }
      


    }
}
