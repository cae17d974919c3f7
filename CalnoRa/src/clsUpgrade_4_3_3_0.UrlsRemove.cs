/*
 * Builds the source text of a Firebird-style stored procedure, URLS_REMOVE_BR, and returns it as
 * one string for the caller to run. The C# side only concatenates fixed SQL fragments with
 * Environment.NewLine, so the procedure keeps its line breaks, and it executes nothing itself.
 * Once installed, the procedure filters rows of URL_LOG_TABLE through a view chosen by
 * CUSTOM_TYPE, an extra caller-supplied condition and up to seven day predicates. It counts the
 * matching rows into RECCOUNT, deletes them, and returns that count as a single row.
 */
using System;

namespace CalnoRa
{
    public partial class clsUpgrade_4_3_3_0
    {
        /// <summary>
        /// Returns the complete ALTER PROCEDURE statement, so the procedure must already exist in
        /// the database when the text is executed. Each call builds a fresh string and keeps no
        /// state. The C# method takes no input; all filtering values reach the procedure as its
        /// parameters when it is later called.
        /// </summary>
        public string URLS_REMOVE_BR()
        {
            // When CUSTOM_TYPE is 1, the procedure joins GROUP_USER_VIEW_BR; any other value joins
            // GROUP_PC_VIEW_BR, on COMPUTER_USER_ID in both cases. STRCONDITION is appended
            // straight after that join predicate with no separator, so the caller has to start it
            // with a connective such as AND, or pass an empty string. The day strings are complete
            // predicates joined with OR, in the order Monday to Saturday and then Sunday. The OR
            // is added only once STRTIME already holds text. For example, Monday 'A' and Wednesday
            // 'B' give STRTIME 'A OR B' and the suffix ' AND(A OR B)'. If every day string is
            // empty, STRTIME stays unset, the final IF is not taken, and no time filter is
            // applied. The count runs before the delete so that RECCOUNT reports the rows that are
            // about to be removed; running it afterwards would find none. The delete wraps the
            // same select as a subquery, giving DELETE ... WHERE URL_LOG_ID IN (select), so the
            // count and the delete use the same filter. SUSPEND then returns RECCOUNT to the
            // caller.
            return @" ALTER PROCEDURE URLS_REMOVE_BR(  " + Environment.NewLine +
                                                 "   STRCONDITION VARCHAR(30000),  " + Environment.NewLine +
                                                 "   CUSTOM_TYPE SMALLINT,  " + Environment.NewLine +
                                                 "   STRSUNDAY VARCHAR(1300),  " + Environment.NewLine +
                                                 "   STRMONDAY VARCHAR(1300),  " + Environment.NewLine +
                                                 "   STRTUESDAY VARCHAR(1300),  " + Environment.NewLine +
                                                 "   STRWEDNESDAY VARCHAR(1300),  " + Environment.NewLine +
                                                 "   STRTHURSDAY VARCHAR(1300),  " + Environment.NewLine +
                                                 "   STRFRIDAY VARCHAR(1300),  " + Environment.NewLine +
                                                 "   STRSATURDAY VARCHAR(1300))  " + Environment.NewLine +
                                                 " RETURNS(  " + Environment.NewLine +
                                                 "   RECCOUNT INTEGER)  " + Environment.NewLine +
                                                 " AS  " + Environment.NewLine +
                                                 " DECLARE VARIABLE STRQRY VARCHAR(32000);  " + Environment.NewLine +
                                                 " DECLARE VARIABLE STRQRY_COUNT VARCHAR(32000);  " + Environment.NewLine +
                                                 " DECLARE VARIABLE DELQUERY VARCHAR(50);  " + Environment.NewLine +
                                                 " DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
                                                 " DECLARE VARIABLE URLLOGID INTEGER;  " + Environment.NewLine +
                                                 " BEGIN  " + Environment.NewLine +
                                                 "   " + Environment.NewLine +
                                                 "     RECCOUNT = 0;  " + Environment.NewLine +
                                                 "      /* DELQUERY = 'DELETE FROM URL_LOG_TABLE WHERE URL_LOG_ID =';*/  " + Environment.NewLine +
                                                 "     DELQUERY = 'DELETE FROM URL_LOG_TABLE WHERE URL_LOG_ID IN (';  " + Environment.NewLine +
                                                 "     IF (CUSTOM_TYPE = 1) THEN  " + Environment.NewLine +
                                                 "     BEGIN  " + Environment.NewLine +
                                                 "     /* USER MODE */  " + Environment.NewLine +
                                              "    /* STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT, GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine +
                                              "                || ' GT.GROUP_ID = USER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = ULT.COMPUTER_USER_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID'  " + Environment.NewLine +
                                              "                || ' AND CUT.USER_ID=USER_TABLE.USER_ID ';*/  " + Environment.NewLine +
                                              "   " + Environment.NewLine +
                                              "     STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV  WHERE '  " + Environment.NewLine +
                                              "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                        //Add Count Query
                                              "                  " + Environment.NewLine +
                                              "     STRQRY_COUNT =   'SELECT COUNT(URL_LOG_ID) FROM URL_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV  WHERE '  " + Environment.NewLine +
                                              "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                                              "   " + Environment.NewLine +
                                              "     END  " + Environment.NewLine +
                                              "     ELSE  " + Environment.NewLine +
                                              "     BEGIN  " + Environment.NewLine +
                                              "     /* PC MODE */  " + Environment.NewLine +
                                               " /*    STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT,GROUP_TABLE GT, COMPUTER_TABLE, USER_TABLE ,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine +
                                               "                || ' GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = ULT.COMPUTER_USER_ID AND USER_TABLE.USER_ID=CUT.USER_ID'  " + Environment.NewLine +
                                               "                || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ';*/  " + Environment.NewLine +
                                               "   " + Environment.NewLine +
                                               "      STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT,GROUP_PC_VIEW_BR GV  WHERE '  " + Environment.NewLine +
                                               "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                        //Add Count Query
                                               "                  " + Environment.NewLine +
                                               "      STRQRY_COUNT =   'SELECT COUNT(URL_LOG_ID) FROM URL_LOG_TABLE ULT,GROUP_PC_VIEW_BR GV  WHERE '  " + Environment.NewLine +
                                               "                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                                               "   " + Environment.NewLine +
                                               "     END  " + Environment.NewLine +
                                               "   " + Environment.NewLine +
                                               "     STRQRY = STRQRY || :STRCONDITION;  " + Environment.NewLine +
                                              //AddStringCondition
                                               "     STRQRY_COUNT = STRQRY_COUNT || :STRCONDITION;  " + Environment.NewLine +
                                               "       " + Environment.NewLine +
                                               "     IF (STRMONDAY <> '') THEN  " + Environment.NewLine +
                                               "     BEGIN  " + Environment.NewLine +
                                               "      STRTIME = :STRMONDAY;  " + Environment.NewLine +
                                               "     END  " + Environment.NewLine +
                                               "   " + Environment.NewLine +
                                               "     IF (STRTUESDAY <> '' ) THEN  " + Environment.NewLine +
                                               "     BEGIN  " + Environment.NewLine +
                                               "     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "           STRTIME = STRTIME || ' OR ' || :STRTUESDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "        ELSE  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "            STRTIME = :STRTUESDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "     END  " + Environment.NewLine +
                                               "   " + Environment.NewLine +
                                               "     IF (STRWEDNESDAY <> '' ) THEN  " + Environment.NewLine +
                                               "     BEGIN  " + Environment.NewLine +
                                               "     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "           STRTIME = STRTIME || ' OR ' || :STRWEDNESDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "        ELSE  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "            STRTIME = :STRWEDNESDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "     END  " + Environment.NewLine +
                                               "   " + Environment.NewLine +
                                               "     IF (STRTHURSDAY <> '' ) THEN  " + Environment.NewLine +
                                               "     BEGIN  " + Environment.NewLine +
                                               "     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "           STRTIME = STRTIME || ' OR ' || :STRTHURSDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "        ELSE  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "            STRTIME = :STRTHURSDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "     END  " + Environment.NewLine +
                                               "   " + Environment.NewLine +
                                               "     IF (STRFRIDAY <> '' ) THEN  " + Environment.NewLine +
                                               "     BEGIN  " + Environment.NewLine +
                                               "     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "           STRTIME = STRTIME || ' OR ' || :STRFRIDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "        ELSE  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "            STRTIME = :STRFRIDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "     END  " + Environment.NewLine +
                                               "   " + Environment.NewLine +
                                               "     IF (STRSATURDAY <> '' ) THEN  " + Environment.NewLine +
                                               "     BEGIN  " + Environment.NewLine +
                                               "     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "           STRTIME = STRTIME || ' OR ' || :STRSATURDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "        ELSE  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "            STRTIME = :STRSATURDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "     END  " + Environment.NewLine +
                                               "   " + Environment.NewLine +
                                               "      IF (STRSUNDAY <> '' ) THEN  " + Environment.NewLine +
                                               "     BEGIN  " + Environment.NewLine +
                                               "     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "           STRTIME = STRTIME || ' OR ' || :STRSUNDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "        ELSE  " + Environment.NewLine +
                                               "        BEGIN  " + Environment.NewLine +
                                               "            STRTIME = :STRSUNDAY;  " + Environment.NewLine +
                                               "        END  " + Environment.NewLine +
                                               "     END  " + Environment.NewLine +
                                               "   " + Environment.NewLine +
                                               "     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                                               "     BEGIN  " + Environment.NewLine +
                                               "          STRQRY = STRQRY || ' AND(' || :STRTIME || ')';  " + Environment.NewLine +
                                               "          STRQRY_COUNT = STRQRY_COUNT || ' AND(' || :STRTIME || ')';  " + Environment.NewLine +
                                               "     END  " + Environment.NewLine +
                                               "   " + Environment.NewLine +
                                               "   /*  FOR EXECUTE STATEMENT (STRQRY) INTO :URLLOGID DO  " + Environment.NewLine +
                                               "     BEGIN  " + Environment.NewLine +
                                               "         EXECUTE STATEMENT (DELQUERY || :URLLOGID);  " + Environment.NewLine +
                                               "          RECCOUNT = RECCOUNT + 1;  " + Environment.NewLine +
                                               "     END*/  " + Environment.NewLine +
                                               "     EXECUTE STATEMENT (STRQRY_COUNT) INTO :RECCOUNT;  " + Environment.NewLine +
                                               "     STRQRY=DELQUERY || STRQRY|| ')';  " + Environment.NewLine +
                                               "     EXECUTE STATEMENT (STRQRY);  " + Environment.NewLine +
                                               "     SUSPEND;  " + Environment.NewLine +
                                               " END";
        }
    }
}
