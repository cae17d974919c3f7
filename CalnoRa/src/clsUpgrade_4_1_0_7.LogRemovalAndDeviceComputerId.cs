/*
 * Supplies the text of four Firebird stored-procedure definitions as C# strings, each an ALTER
 * PROCEDURE statement that replaces the body of an existing procedure when a caller executes it.
 * Three of them build a SELECT over a log table joined to a group view, append a caller-supplied
 * condition and optional per-day time filters, delete each selected row one at a time, and return
 * how many rows were deleted. The fourth uses the same choice of view to stream matching computer
 * ids. The methods share no state and can be called in any order; each only concatenates literal
 * lines with Environment.NewLine.
 */
using System;
using System.Windows.Forms;

namespace CalnoRa
{
    public partial class clsUpgrade_4_1_0_7
    {

       /// <summary>
       /// Returns the definition of URLS_REMOVE_BR, which deletes rows from URL_LOG_TABLE. When
       /// CUSTOM_TYPE is 1 the log is joined to GROUP_USER_VIEW_BR; any other value takes the ELSE
       /// branch and joins GROUP_PC_VIEW_BR, and so does NULL, because NULL = 1 is not true. The
       /// join on COMPUTER_USER_ID limits deletion to log rows whose computer-user pair appears in
       /// the chosen view. STRCONDITION is pasted directly after the join text, so it must be empty
       /// or begin with a connective such as AND; an empty value adds no filter.
       /// </summary>
       public string URLS_REMOVE_BR()
        {
        // The day strings are folded Monday through Saturday, then Sunday, even though Sunday is
        // the first parameter. STRTIME has no initial value and so is NULL. The first non-empty
        // day therefore fails STRTIME <> '' and takes the ELSE branch, which stores the day string
        // as it is; later days are joined with ' OR '. Example: Monday 'X', Wednesday 'Y' and the
        // others empty give STRTIME 'X OR Y', and the query gains ' AND(X OR Y)'. Day strings are
        // not wrapped one by one, so by SQL precedence any AND inside a day string binds tighter
        // than the ORs that join the days. Each selected URL_LOG_ID is appended to DELQUERY and
        // run as its own DELETE. RECCOUNT counts these, and the single SUSPEND returns one row
        // with the total.
        return (@" ALTER PROCEDURE URLS_REMOVE_BR(  " + Environment.NewLine + 
                         @"   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine + 
                         @"   CUSTOM_TYPE SMALLINT,  " + Environment.NewLine + 
                         @"   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine + 
                         @"   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine + 
                         @"   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine + 
                         @"   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine + 
                         @"   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine + 
                         @"   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine + 
                         @"   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine + 
                         @" RETURNS(  " + Environment.NewLine + 
                         @"   RECCOUNT INTEGER)  " + Environment.NewLine + 
                         @" AS  " + Environment.NewLine + 
                         @" DECLARE VARIABLE STRQRY VARCHAR(32000);  " + Environment.NewLine + 
                         @" DECLARE VARIABLE DELQUERY VARCHAR(50);  " + Environment.NewLine + 
                         @" DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine + 
                         @" DECLARE VARIABLE URLLOGID INTEGER;  " + Environment.NewLine + 
                         @" BEGIN  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     RECCOUNT = 0;  " + Environment.NewLine + 
                          @"     DELQUERY = 'DELETE FROM URL_LOG_TABLE WHERE URL_LOG_ID =';  " + Environment.NewLine + 
                         @"     IF (CUSTOM_TYPE = 1) THEN  " + Environment.NewLine + 
                         @"     BEGIN  " + Environment.NewLine + 
                         @"     /* USER MODE */  " + Environment.NewLine + 
                         @"    /* STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT, GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine + 
                         @"                || ' GT.GROUP_ID = USER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = ULT.COMPUTER_USER_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID'  " + Environment.NewLine + 
                         @"                || ' AND CUT.USER_ID=USER_TABLE.USER_ID ';*/  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV  WHERE '  " + Environment.NewLine + 
                         @"                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     END  " + Environment.NewLine + 
                         @"     ELSE  " + Environment.NewLine + 
                         @"     BEGIN  " + Environment.NewLine + 
                         @"     /* PC MODE */  " + Environment.NewLine + 
                         @" /*    STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT,GROUP_TABLE GT, COMPUTER_TABLE, USER_TABLE ,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine + 
                         @"                || ' GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = ULT.COMPUTER_USER_ID AND USER_TABLE.USER_ID=CUT.USER_ID'  " + Environment.NewLine + 
                         @"                || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ';*/  " + Environment.NewLine + 
                         @"   " + Environment.NewLine +
                          @"      STRQRY =   'SELECT URL_LOG_ID FROM URL_LOG_TABLE ULT,GROUP_PC_VIEW_BR GV  WHERE '  " + Environment.NewLine + 
                         @"                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     END  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     STRQRY = STRQRY || :STRCONDITION;  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     IF (STRMONDAY <> '') THEN  " + Environment.NewLine + 
                         @"     BEGIN  " + Environment.NewLine + 
                         @"      STRTIME = :STRMONDAY;  " + Environment.NewLine + 
                         @"     END  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     IF (STRTUESDAY <> '' ) THEN  " + Environment.NewLine + 
                         @"     BEGIN  " + Environment.NewLine + 
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"           STRTIME = STRTIME || ' OR ' || :STRTUESDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"        ELSE  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"            STRTIME = :STRTUESDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"     END  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     IF (STRWEDNESDAY <> '' ) THEN  " + Environment.NewLine + 
                         @"     BEGIN  " + Environment.NewLine + 
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"           STRTIME = STRTIME || ' OR ' || :STRWEDNESDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"        ELSE  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"            STRTIME = :STRWEDNESDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"     END  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     IF (STRTHURSDAY <> '' ) THEN  " + Environment.NewLine + 
                         @"     BEGIN  " + Environment.NewLine + 
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"           STRTIME = STRTIME || ' OR ' || :STRTHURSDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"        ELSE  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"            STRTIME = :STRTHURSDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"     END  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     IF (STRFRIDAY <> '' ) THEN  " + Environment.NewLine + 
                         @"     BEGIN  " + Environment.NewLine + 
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"           STRTIME = STRTIME || ' OR ' || :STRFRIDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"        ELSE  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"            STRTIME = :STRFRIDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"     END  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     IF (STRSATURDAY <> '' ) THEN  " + Environment.NewLine + 
                         @"     BEGIN  " + Environment.NewLine + 
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"           STRTIME = STRTIME || ' OR ' || :STRSATURDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"        ELSE  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"            STRTIME = :STRSATURDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"     END  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"      IF (STRSUNDAY <> '' ) THEN  " + Environment.NewLine + 
                         @"     BEGIN  " + Environment.NewLine + 
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"           STRTIME = STRTIME || ' OR ' || :STRSUNDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"        ELSE  " + Environment.NewLine + 
                         @"        BEGIN  " + Environment.NewLine + 
                         @"            STRTIME = :STRSUNDAY;  " + Environment.NewLine + 
                         @"        END  " + Environment.NewLine + 
                         @"     END  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"       IF (STRTIME <> '') THEN  " + Environment.NewLine + 
                         @"     BEGIN  " + Environment.NewLine + 
                         @"          STRQRY = STRQRY || ' AND(' || :STRTIME || ')';  " + Environment.NewLine + 
                         @"     END  " + Environment.NewLine + 
                         @"   " + Environment.NewLine + 
                         @"     FOR EXECUTE STATEMENT (STRQRY) INTO :URLLOGID DO  " + Environment.NewLine + 
                         @"     BEGIN  " + Environment.NewLine + 
                         @"         EXECUTE STATEMENT (DELQUERY || :URLLOGID);  " + Environment.NewLine + 
                         @"          RECCOUNT = RECCOUNT + 1;  " + Environment.NewLine + 
                         @"     END  " + Environment.NewLine + 
                         @"     SUSPEND;  " + Environment.NewLine + 
                         @" END;"
                         );

        }

      /// <summary>
      /// Returns the definition of DEVICE_LOG_REMOVE_AP, which follows the same steps as
      /// URLS_REMOVE_BR but works on DEVICE_LOG_TABLE, keyed by DEVICE_SNO. It joins
      /// GROUP_USER_VIEW when CUSTOM_TYPE is 1 and GROUP_PC_VIEW otherwise. These views lack the
      /// _BR suffix used by the URL_LOG and BW_LOG procedures, so the two groups filter through
      /// different views. DEVICE_SNO is held in a BIGINT variable rather than an INTEGER.
      /// </summary>
      public string DEVICE_LOG_REMOVE_AP()
      {
      // Time filtering matches URLS_REMOVE_BR: the non-empty day strings, Monday first and Sunday
      // last, are joined with ' OR ' without parentheses around each day. They are added as '
      // AND(...)' only when at least one is present. If all seven are empty, STRTIME stays NULL
      // and only the join plus STRCONDITION decide which rows are removed. Each DEVICE_SNO
      // returned by the dynamic SELECT is concatenated to DELQUERY and executed as a separate
      // DELETE. For example, three matching rows give three DELETE statements and RECCOUNT 3 in
      // the one row that SUSPEND emits. Zero matches still emit a row, with RECCOUNT 0.
      return (@" ALTER PROCEDURE DEVICE_LOG_REMOVE_AP(  " + Environment.NewLine +
                         @"   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   CUSTOM_TYPE SMALLINT,  " + Environment.NewLine +
                         @"   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
                         @" RETURNS(  " + Environment.NewLine +
                         @"   RECCOUNT INTEGER)  " + Environment.NewLine +
                         @" AS  " + Environment.NewLine +
                         @" DECLARE VARIABLE STRQRY VARCHAR(32000);  " + Environment.NewLine +
                         @" DECLARE VARIABLE DELQUERY VARCHAR(50);  " + Environment.NewLine +
                         @" DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
                         @" DECLARE VARIABLE DEVICE_SNO BIGINT;  " + Environment.NewLine +
                         @" BEGIN  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     RECCOUNT = 0;  " + Environment.NewLine +
                          @"     DELQUERY = 'DELETE FROM DEVICE_LOG_TABLE WHERE DEVICE_SNO =';  " + Environment.NewLine +
                         @"     IF (CUSTOM_TYPE = 1) THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     /* USER MODE */  " + Environment.NewLine +
                         @"     /*STRQRY =   'SELECT DEVICE_SNO FROM DEVICE_LOG_TABLE DLT, GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine +
                         @"                || ' GT.GROUP_ID = USER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = DLT.COMPUTER_USER_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID'  " + Environment.NewLine +
                         @"                || ' AND CUT.USER_ID=USER_TABLE.USER_ID ';*/  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     STRQRY =   'SELECT DEVICE_SNO FROM DEVICE_LOG_TABLE DLT,GROUP_USER_VIEW GV WHERE '  " + Environment.NewLine +
                         @"                 || ' DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"     ELSE  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     /* PC MODE */  " + Environment.NewLine +
                         @"    /* STRQRY =   'SELECT DEVICE_SNO FROM DEVICE_LOG_TABLE DLT,GROUP_TABLE GT, COMPUTER_TABLE, USER_TABLE ,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine +
                         @"                || ' GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = DLT.COMPUTER_USER_ID AND USER_TABLE.USER_ID=CUT.USER_ID'  " + Environment.NewLine +
                         @"                || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ';*/  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     STRQRY =   'SELECT DEVICE_SNO FROM DEVICE_LOG_TABLE DLT,GROUP_PC_VIEW GV WHERE '  " + Environment.NewLine +
                         @"                 || ' DLT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     STRQRY = STRQRY || :STRCONDITION;  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     IF (STRMONDAY <> '') THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"      STRTIME = :STRMONDAY;  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     IF (STRTUESDAY <> '' ) THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"           STRTIME = STRTIME || ' OR ' || :STRTUESDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"        ELSE  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"            STRTIME = :STRTUESDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     IF (STRWEDNESDAY <> '' ) THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"           STRTIME = STRTIME || ' OR ' || :STRWEDNESDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"        ELSE  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"            STRTIME = :STRWEDNESDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     IF (STRTHURSDAY <> '' ) THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"           STRTIME = STRTIME || ' OR ' || :STRTHURSDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"        ELSE  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"            STRTIME = :STRTHURSDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     IF (STRFRIDAY <> '' ) THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"           STRTIME = STRTIME || ' OR ' || :STRFRIDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"        ELSE  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"            STRTIME = :STRFRIDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     IF (STRSATURDAY <> '' ) THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"           STRTIME = STRTIME || ' OR ' || :STRSATURDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"        ELSE  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"            STRTIME = :STRSATURDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"      IF (STRSUNDAY <> '' ) THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"           STRTIME = STRTIME || ' OR ' || :STRSUNDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"        ELSE  " + Environment.NewLine +
                         @"        BEGIN  " + Environment.NewLine +
                         @"            STRTIME = :STRSUNDAY;  " + Environment.NewLine +
                         @"        END  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"       IF (STRTIME <> '') THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"          STRQRY = STRQRY || ' AND(' || :STRTIME || ')';  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     FOR EXECUTE STATEMENT (STRQRY) INTO :DEVICE_SNO DO  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"         EXECUTE STATEMENT (DELQUERY || :DEVICE_SNO);  " + Environment.NewLine +
                         @"          RECCOUNT = RECCOUNT + 1;  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"     SUSPEND;  " + Environment.NewLine +
                         @" END;"
                         );

      }

      /// <summary>
      /// Returns the definition of BW_LOG_REMOVE_BR, which deletes rows from BW_LOG_TABLE by
      /// BW_LOG_ID through the same _BR views as URLS_REMOVE_BR: GROUP_USER_VIEW_BR when
      /// CUSTOM_TYPE is 1 and GROUP_PC_VIEW_BR otherwise. It differs in how the day filters are
      /// combined. STRTIME is first set to an empty string, and each day string is wrapped in its
      /// own parentheses, so the conditions inside one day stay grouped when the days are joined by
      /// OR.
      /// </summary>
      public string BW_LOG_REMOVE_BR()
      {
          // Each IIF line leaves STRTIME unchanged for an empty day. Otherwise it appends '(' day
          // ')', placing ' OR ' in front when STRTIME already holds text. Trace with Tuesday 'A',
          // Friday 'B' and the rest empty: after Tuesday STRTIME is '(A)', after Friday it is '(A)
          // OR (B)', and the query gains ' AND((A) OR (B))'. Because STRTIME starts as '' rather
          // than NULL, the inner IIF tests compare real strings. A NULL day string makes its <> ''
          // test not true, so IIF returns STRTIME unchanged and that day is skipped. Deletion and
          // counting then match the other removal procedures: one DELETE per selected id and one
          // SUSPEND with RECCOUNT.
          return (@" ALTER PROCEDURE BW_LOG_REMOVE_BR(  " + Environment.NewLine +
                         @"   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   CUSTOM_TYPE SMALLINT,  " + Environment.NewLine +
                         @"   STRSUNDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRMONDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRTUESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRWEDNESDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRTHURSDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRFRIDAY VARCHAR(1300) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   STRSATURDAY VARCHAR(1300) CHARACTER SET NONE)  " + Environment.NewLine +
                         @" RETURNS(  " + Environment.NewLine +
                         @"   RECCOUNT INTEGER)  " + Environment.NewLine +
                         @" AS  " + Environment.NewLine +
                         @" DECLARE VARIABLE STRQRY VARCHAR(32000);  " + Environment.NewLine +
                         @" DECLARE VARIABLE DELQUERY VARCHAR(50);  " + Environment.NewLine +
                         @" DECLARE VARIABLE STRTIME VARCHAR(10000);  " + Environment.NewLine +
                         @" DECLARE VARIABLE BWHLOGID INTEGER;  " + Environment.NewLine +
                         @" BEGIN  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     RECCOUNT = 0;  " + Environment.NewLine +
                          @"     DELQUERY = 'DELETE FROM BW_LOG_TABLE WHERE BW_LOG_ID =';  " + Environment.NewLine +
                         @"     IF (CUSTOM_TYPE = 1) THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     /* USER MODE */  " + Environment.NewLine +
                         @"    /* STRQRY =   'SELECT BW_LOG_ID FROM BW_LOG_TABLE ULT, GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine +
                         @"                || ' GT.GROUP_ID = USER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = ULT.COMPUTER_USER_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID'  " + Environment.NewLine +
                         @"                || ' AND CUT.USER_ID=USER_TABLE.USER_ID ';*/  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     STRQRY =   'SELECT BW_LOG_ID FROM BW_LOG_TABLE ULT,GROUP_USER_VIEW_BR GV  WHERE '  " + Environment.NewLine +
                         @"                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"     ELSE  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     /* PC MODE */  " + Environment.NewLine +
                         @"     /*STRQRY =   'SELECT BW_LOG_ID FROM BW_LOG_TABLE ULT, GROUP_TABLE GT, COMPUTER_TABLE, USER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine +
                         @"                || ' GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND CUT.COMPUTER_USER_ID = ULT.COMPUTER_USER_ID  AND USER_TABLE.USER_ID=CUT.USER_ID'  " + Environment.NewLine +
                         @"                || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ';*/  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                          @"     STRQRY =   'SELECT BW_LOG_ID FROM BW_LOG_TABLE ULT,GROUP_PC_VIEW_BR GV  WHERE '  " + Environment.NewLine +
                         @"                || ' ULT.COMPUTER_USER_ID=GV.COMPUTER_USER_ID ' ;  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     STRQRY = STRQRY || :STRCONDITION;  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     STRTIME = '';  " + Environment.NewLine +
                         @"     STRTIME = IIF(STRMONDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRMONDAY || ')', STRTIME);  " + Environment.NewLine +
                         @"     STRTIME = IIF(STRTUESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTUESDAY || ')', STRTIME);  " + Environment.NewLine +
                         @"     STRTIME = IIF(STRWEDNESDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRWEDNESDAY || ')', STRTIME);  " + Environment.NewLine +
                         @"     STRTIME = IIF(STRTHURSDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRTHURSDAY || ')', STRTIME);  " + Environment.NewLine +
                         @"     STRTIME = IIF(STRFRIDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRFRIDAY || ')', STRTIME);  " + Environment.NewLine +
                         @"     STRTIME = IIF(STRSATURDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSATURDAY || ')', STRTIME);  " + Environment.NewLine +
                         @"     STRTIME = IIF(STRSUNDAY <> '', IIF(STRTIME <> '', STRTIME || ' OR ', STRTIME) || '(' || :STRSUNDAY || ')', STRTIME);  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     IF (STRTIME <> '') THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"          STRQRY = STRQRY || ' AND(' || STRTIME || ')';  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     FOR EXECUTE STATEMENT (STRQRY) INTO :BWHLOGID DO  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"          EXECUTE STATEMENT (DELQUERY || :BWHLOGID);  " + Environment.NewLine +
                         @"          RECCOUNT = RECCOUNT + 1;  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     SUSPEND;  " + Environment.NewLine +
                         @" END;"
                         );

      }
     /// <summary>
     /// Returns the definition of DEVICE_GET_COMPUTER_ID_AP, a selectable procedure that lists
     /// COMPUTER_ID values. It reads them from GROUP_USER_VIEW when CUSTOM_TYPE is 1 and from
     /// GROUP_PC_VIEW otherwise, the same views that DEVICE_LOG_REMOVE_AP joins. It takes no day
     /// parameters and deletes nothing.
     /// </summary>
     public string DEVICE_GET_COMPUTER_ID_AP()
      {
     return (@" ALTER PROCEDURE DEVICE_GET_COMPUTER_ID_AP(  " + Environment.NewLine +
                         @"   STRCONDITION VARCHAR(30000) CHARACTER SET NONE,  " + Environment.NewLine +
                         @"   CUSTOM_TYPE SMALLINT)  " + Environment.NewLine +
                         @" RETURNS(  " + Environment.NewLine +
                         @"   COMPUTER_ID INTEGER)  " + Environment.NewLine +
                         @" AS  " + Environment.NewLine +
                         @" DECLARE VARIABLE STRQRY VARCHAR(32000);  " + Environment.NewLine +
                         @" BEGIN  " + Environment.NewLine +
                         @"     IF (CUSTOM_TYPE = 1) THEN  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     /* USER MODE */  " + Environment.NewLine +
                         @"    /* STRQRY =   'SELECT DISTINCT CUT.COMPUTER_ID FROM  GROUP_TABLE GT, USER_TABLE, COMPUTER_TABLE,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine +
                         @"                || ' GT.GROUP_ID = USER_TABLE.GROUP_ID AND COMPUTER_TABLE.COMPUTER_ID=CUT.COMPUTER_ID'  " + Environment.NewLine +
                         @"                || ' AND CUT.USER_ID=USER_TABLE.USER_ID ';*/  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     STRQRY =   'SELECT GV.COMPUTER_ID FROM GROUP_USER_VIEW GV WHERE GV.COMPUTER_ID>0  ';  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"     ELSE  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"     /* PC MODE */  " + Environment.NewLine +
                         @"   /*  STRQRY =   'SELECT DISTINCT CUT.COMPUTER_ID FROM GROUP_TABLE GT, COMPUTER_TABLE, USER_TABLE ,COMPUTER_USER_TABLE CUT WHERE '  " + Environment.NewLine +
                         @"                || ' GT.GROUP_ID = COMPUTER_TABLE.GROUP_ID AND USER_TABLE.USER_ID=CUT.USER_ID'  " + Environment.NewLine +
                         @"                || ' AND CUT.COMPUTER_ID=COMPUTER_TABLE.COMPUTER_ID ';*/  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     STRQRY =   'SELECT GV.COMPUTER_ID FROM GROUP_PC_VIEW GV  WHERE GV.COMPUTER_ID>0 ';  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     STRQRY = STRQRY || :STRCONDITION;  " + Environment.NewLine +
                         @"   " + Environment.NewLine +
                         @"     FOR EXECUTE STATEMENT (STRQRY) INTO :COMPUTER_ID DO  " + Environment.NewLine +
                         @"     BEGIN  " + Environment.NewLine +
                         @"       SUSPEND;  " + Environment.NewLine +
                         @"     END  " + Environment.NewLine +
                         @" END;"
                         );

     }
    }
}
