/*
 * Builds the text of schema-upgrade statements that replace a port end-range column on
 * GROUP_PORT_TABLE with a PORT_RANGE text column, and redefine the two stored procedures that
 * write and read group ports. Each method only returns a SQL string and does not run it. Both
 * procedure bodies name PORT_RANGE, so the column-adding statement has to be run before either
 * ALTER PROCEDURE can compile.
 */
using System;
using System.Data.SqlClient;

namespace CalnoRa.Upgrade
{
    partial class clsUpgrade_5_4_200_0
    {


        public string ALTER_ADD_PORT_RANGE_GROUP_PORT_TABLE()
        {


            // New rows get NULL in PORT_RANGE when no value is supplied, so rows that already
            // exist also start with NULL there.
            string strSql = " ALTER TABLE GROUP_PORT_TABLE " + Environment.NewLine +
            " ADD PORT_RANGE VARCHAR(50) DEFAULT NULL ";


            return strSql;
        }
        public string DROP_PORT_END_RANGE_GROUP_PORT_TABLE()
        {

            // Removes the old end-range column. Neither redefined procedure below refers to
            // PORT_END_RANGE, so they still compile once it is gone.
            string strSql = "  ALTER TABLE GROUP_PORT_TABLE  " + Environment.NewLine +
                             " DROP PORT_END_RANGE ";

            return strSql;
        }

        public string ALTER_GROUP_PORT_PUT_BC()
        {
            // MODE selects how PORT_NUMBER is read. With MODE=0, a text such as '8080' is cast to
            // the integer 8080 and stored with an empty range; a non-numeric text makes the cast
            // raise an error. With any other MODE, PORT_NUMBER is stored 0 and the whole text goes
            // into PORT_RANGE. Before inserting, the procedure counts rows for the same group and
            // the same port or range whose filter type is 4 or equal to FILTER_TYPE. If any such
            // row exists, nothing is inserted and RET_VAL is -1; otherwise the row is inserted and
            // RET_VAL is 1. The final SUSPEND hands back that one RET_VAL row, so a caller reads
            // the result as a selected row.
            string strSql = " ALTER PROCEDURE GROUP_PORT_PUT_BC( " + Environment.NewLine +
    "   GROUP_ID INTEGER, " + Environment.NewLine +
   "   PORT_NUMBER VARCHAR(50), " + Environment.NewLine +
     "   FILTER_TYPE INTEGER, " + Environment.NewLine +
     "   PORT_TYPE VARCHAR(30), " + Environment.NewLine +
     "   MODE SMALLINT) " + Environment.NewLine +
 " RETURNS( " + Environment.NewLine +
     "   RET_VAL INTEGER) " + Environment.NewLine +
 " AS " + Environment.NewLine +

" DECLARE VARIABLE PORTCOUNT INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE PORTNUMBER INTEGER; " + Environment.NewLine +
" DECLARE VARIABLE PORTRANGE VARCHAR(50); " + Environment.NewLine +


 " BEGIN  " + Environment.NewLine +
 "  /* INSERTS A NEW PORT AND ITS DETILS TO GROUP */  " + Environment.NewLine +
 "  IF(MODE=0) THEN " + Environment.NewLine +  
 "  BEGIN " + Environment.NewLine +
 "            PORTNUMBER= CAST(PORT_NUMBER AS INTEGER); " + Environment.NewLine +
                          "            PORTRANGE=''; " + Environment.NewLine +
        
        "           SELECT COUNT(GROUP_PORT_ID) FROM GROUP_PORT_TABLE WHERE GROUP_ID = :GROUP_ID AND PORT_NUMBER=:PORT_NUMBER AND (FILTER_TYPE=4 OR FILTER_TYPE=:FILTER_TYPE) INTO :PORTCOUNT;  " + Environment.NewLine +

 "           IF (PORTCOUNT=0) THEN  " + Environment.NewLine +
 "             BEGIN  " + Environment.NewLine +
 "                INSERT INTO GROUP_PORT_TABLE (GROUP_ID,  " + Environment.NewLine +
 "  \t\t\t  PORT_NUMBER,  " + Environment.NewLine +
 "                FILTER_TYPE,  " + Environment.NewLine +
 "                PORT_TYPE,               " + Environment.NewLine +
 "                PORT_RANGE )  " + Environment.NewLine +
 "                VALUES (  " + Environment.NewLine +
 "                :GROUP_ID,  " + Environment.NewLine +
 "                :PORTNUMBER,  " + Environment.NewLine +
 "                :FILTER_TYPE,  " + Environment.NewLine +
 "                :PORT_TYPE,               " + Environment.NewLine +
 "                :PORTRANGE);  " + Environment.NewLine +
 "                RET_VAL=1;  " + Environment.NewLine +
 "             END  " + Environment.NewLine +
 "             ELSE  " + Environment.NewLine +
 "             BEGIN  " + Environment.NewLine +
 "             RET_VAL=-1;  " + Environment.NewLine +
 "             END  " + Environment.NewLine +
  "    END " + Environment.NewLine +
 "    ELSE " + Environment.NewLine +
 "    BEGIN " + Environment.NewLine +
 "     PORTNUMBER= 0; " + Environment.NewLine +
 "     PORTRANGE=PORT_NUMBER; " + Environment.NewLine +
  "          SELECT COUNT(GROUP_PORT_ID) FROM GROUP_PORT_TABLE WHERE GROUP_ID = :GROUP_ID AND PORT_RANGE=:PORTRANGE AND (FILTER_TYPE=4 OR FILTER_TYPE=:FILTER_TYPE) INTO :PORTCOUNT;  " + Environment.NewLine +

 "           IF (PORTCOUNT=0) THEN  " + Environment.NewLine +
 "             BEGIN  " + Environment.NewLine +
 "                INSERT INTO GROUP_PORT_TABLE (GROUP_ID,  " + Environment.NewLine +
 "  \t\t\t  PORT_NUMBER,  " + Environment.NewLine +
 "                FILTER_TYPE,  " + Environment.NewLine +
 "                PORT_TYPE,            " + Environment.NewLine +
 "                PORT_RANGE )  " + Environment.NewLine +
 "                VALUES (  " + Environment.NewLine +
 "                :GROUP_ID,  " + Environment.NewLine +
 "                :PORTNUMBER,  " + Environment.NewLine +
 "                :FILTER_TYPE,  " + Environment.NewLine +
 "                :PORT_TYPE,            " + Environment.NewLine +
 "                :PORTRANGE);  " + Environment.NewLine +
 "                RET_VAL=1;  " + Environment.NewLine +
 "             END  " + Environment.NewLine +
 "             ELSE  " + Environment.NewLine +
 "             BEGIN  " + Environment.NewLine +
 "             RET_VAL=-1;  " + Environment.NewLine +
 "             END " + Environment.NewLine +
  "    END " + Environment.NewLine +
 "  SUSPEND;  " + Environment.NewLine +
 "  END; " ;


            // The lines are joined with Environment.NewLine into one string that is meant to be
            // sent as a single statement.
            return strSql;

        }

        public string ALTER_GROUP_PORTS_GET_BC ()
        {
            // Redefines the read procedure so that it also returns PORT_RANGE. FOR SELECT … DO
            // SUSPEND gives back one row for each GROUP_PORT_TABLE row of the group, and no rows
            // if the group has none. Rows written through the range branch of the put procedure
            // come back with PORT_NUMBER 0 and their text in PORT_RANGE. Rows that existed before
            // the column was added come back with a NULL range.
            string strSql = "  ALTER PROCEDURE GROUP_PORTS_GET_BC( " + Environment.NewLine +
 "   GROUP_ID INTEGER) " + Environment.NewLine +
 " RETURNS( " + Environment.NewLine +
 "   PORT_NUMBER INTEGER, " + Environment.NewLine +
 "   PORT_TYPE VARCHAR(30), " + Environment.NewLine +
 "   FILTER_TYPE INTEGER, " + Environment.NewLine +
 "   PORT_RANGE VARCHAR(50)) " + Environment.NewLine +
 " AS " + Environment.NewLine +

 " BEGIN  " + Environment.NewLine +
 "  \t/* gets the port settings of a group */  " + Environment.NewLine +
 "      FOR SELECT GPT.PORT_NUMBER, GPT.PORT_TYPE,  " + Environment.NewLine +
 "  \t\tGPT.FILTER_TYPE,GPT.PORT_RANGE    " + Environment.NewLine +
 "       FROM GROUP_PORT_TABLE GPT WHERE GPT.GROUP_ID=:GROUP_ID  " + Environment.NewLine +
 "       INTO :PORT_NUMBER, :PORT_TYPE,:FILTER_TYPE, :PORT_RANGE  " + Environment.NewLine +
 "       DO  " + Environment.NewLine +
 "         BEGIN  " + Environment.NewLine +
 "            SUSPEND;  " + Environment.NewLine +
 "         END  " + Environment.NewLine+
     "  END; ";

            return strSql;
        }



    }
}
