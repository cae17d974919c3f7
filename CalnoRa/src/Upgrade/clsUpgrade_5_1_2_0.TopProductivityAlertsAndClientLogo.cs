/*
 * Builds, as plain strings, the database scripts of one upgrade step. The scripts include two
 * report procedures that list each computer's or user's five biggest categories by active time for
 * one grade. They also add an ALERT_TYPE column to the alert table, with procedures that store,
 * list and count alerts by domain (type 0) or category (type 1), plus a one-pass renumbering of
 * saved report types and a procedure that stores a client logo. No method runs anything or keeps
 * state; each returns text joined with Environment.NewLine for a caller to execute. Order matters:
 * ALTER_TABLE_ALERT_SETTINGS must run before UPDATE_ALERT_MAIN_TABLE and before the alert
 * procedures that name ALERT_TYPE, and SP_DROP_REPORT_PROFILE_NAMES removes the procedure that
 * SP_UPDATE_REPORT_PROFILE_NAMES creates.
 */
using System;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_2_0
    {
        /// <summary>
        /// updating sp for advanced report
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_TOPN_EMPLOYEE_PROD_PCMODE_BR()
        {
            // The procedure is selectable: each SUSPEND hands one output row to the caller. For
            // every distinct computer from GROUP_PC_VIEW_BR that passes the filter, ordered by
            // computer id, it builds and runs a second dynamic query and emits up to five rows of
            // grade, category and summed active time. STRCONDITION is appended verbatim after the
            // fixed WHERE clause and before ORDER BY, so it must be empty or begin with a
            // connective such as AND. The fixed text plus the condition must also fit in STR's
            // 10000 characters.
            string strQuery = " CREATE OR ALTER PROCEDURE TOPN_EMPLOYEE_PROD_PCMODE_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
            "   RPTTYPE SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   COMPUTERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   COMPUTERNAME VARCHAR(63), " + Environment.NewLine +
            "   COMPUTERALIAS VARCHAR(63), " + Environment.NewLine +
            "   GRADE SMALLINT, " + Environment.NewLine +
            "   CATEGORYNAME VARCHAR(100), " + Environment.NewLine +
            "   ACTIVETIME INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE STRPRODUCTIVITY VARCHAR(15000); " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE COMPUTERID INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STRCNT VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE CNTR INTEGER; " + Environment.NewLine +

            " BEGIN     " + Environment.NewLine +
                             "  COMPUTERGROUPNAME='';   " + Environment.NewLine +
                             "   COMPUTERNAME=''; " + Environment.NewLine +
                             "   COMPUTERALIAS='';   " + Environment.NewLine +
                             "   COMPUTERID=0;   " + Environment.NewLine +
                             "   STRPRODUCTIVITY='';    " + Environment.NewLine +
                             "   CATEGORYNAME='';   " + Environment.NewLine +
                             "   ACTIVETIME=0; " + Environment.NewLine +
                               //Getting required computer details                         
                              "  STR =   'SELECT DISTINCT(COMPUTER_ID), GROUP_NAME, COMPUTER_NAME, COMPUTER_ALIAS '   " + Environment.NewLine +
                               "\t\t || ' FROM GROUP_PC_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION   " + Environment.NewLine +
                               "   || ' ORDER BY 1';   " + Environment.NewLine +
                        "\n" +
                              "  FOR EXECUTE STATEMENT (STR) INTO :COMPUTERID,:COMPUTERGROUPNAME,:COMPUTERNAME,:COMPUTERALIAS  " + Environment.NewLine +
                               "  DO     " + Environment.NewLine +
                               "  BEGIN     " + Environment.NewLine +
                               "   GRADE=0;   " + Environment.NewLine +
                               "   CATEGORYNAME='';   " + Environment.NewLine +
                               "   ACTIVETIME=0;   " + Environment.NewLine +
                                //Getting 5 productive category details for each computer                       
                               "  STRPRODUCTIVITY =' SELECT FIRST 5 J.GRADE ,J.CATEGORY_NAME, SUM(J.ACTTIME) FROM '   " + Environment.NewLine +
                               " || ' ( SELECT CASE WHEN USG.SET_GRADE >0 THEN USG.SET_GRADE ELSE CRT.CUSTOM_GRADE END AS GRADE,CRT.CATEGORY_NAME, SUM(TEMP.ACTIVETIME) AS ACTTIME'   " + Environment.NewLine +
                               " || ' FROM TEMPEMPLOYEERPT TEMP JOIN CATEGORY_RPT_TABLE CRT ON CRT.CATEGORY_ID=TEMP.CATEGORYIDS AND TEMP.COMPUTERID='||:COMPUTERID    " + Environment.NewLine +
                               " || ' LEFT JOIN URL_SET_GRADE USG ON (UPPER(TEMP.URL) LIKE ''%'' || UPPER(SET_URL) || ''%'')'   " + Environment.NewLine +
                               " || ' GROUP BY  GRADE, CRT.CATEGORY_NAME ) J WHERE J.GRADE='||:RPTTYPE   " + Environment.NewLine +
                               " || ' GROUP BY J.GRADE, J.CATEGORY_NAME  ORDER BY 3 DESC ';    " + Environment.NewLine +

                               "   FOR EXECUTE STATEMENT (STRPRODUCTIVITY) INTO :GRADE,:CATEGORYNAME,:ACTIVETIME     " + Environment.NewLine +
                               " DO   " + Environment.NewLine +
                               " BEGIN         " + Environment.NewLine +
                               "  SUSPEND;   " + Environment.NewLine +
                               " END    " + Environment.NewLine +
                        "\n" +
                        "\n" +
                               " IF(GRADE =0 AND CATEGORYNAME='' AND ACTIVETIME=0) THEN   " + Environment.NewLine +
                               " BEGIN         " + Environment.NewLine +
                               " SUSPEND;    " + Environment.NewLine +
                               " END    " + Environment.NewLine +

                               " END                          " + Environment.NewLine +
                              " END; ";
            // In the returned script, GRADE, CATEGORYNAME and ACTIVETIME are reset before each
            // computer so the closing IF can tell whether the inner loop fetched anything. A
            // computer with no TEMPEMPLOYEERPT rows of the requested grade still yields one row
            // with its group, name and alias, grade 0, an empty category and 0 time. Without that
            // reset, the previous computer's last row would stay in those variables and this
            // placeholder row would not be emitted.
            return strQuery;
        }

        /// <summary>
        /// updating sp for advanced report
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_TOPN_EMPLOYEE_PROD_USERMODE_BR()
        {
            // Same structure as TOPN_EMPLOYEE_PROD_PCMODE_BR, but it walks GROUP_USER_VIEW_BR and
            // returns user group and user name, with the same placeholder row for a user without
            // data. In the inner query, a URL_SET_GRADE row whose SET_URL occurs anywhere in the
            // visited URL, ignoring case, overrides the category's CUSTOM_GRADE when its SET_GRADE
            // is above 0. Only rows whose resolved grade equals RPTTYPE are kept. FIRST 5 with
            // ORDER BY 3 DESC keeps the five largest totals, so with totals 900, 600, 400, 300,
            // 200 and 100 the 100 is dropped.
            string strQuery = " CREATE OR ALTER PROCEDURE TOPN_EMPLOYEE_PROD_USERMODE_BR( " + Environment.NewLine +
            "   STRCONDITION VARCHAR(31000), " + Environment.NewLine +
            "   RPTTYPE SMALLINT) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   USERGROUPNAME VARCHAR(100), " + Environment.NewLine +
            "   USERNAME VARCHAR(63), " + Environment.NewLine +
            "   GRADE SMALLINT, " + Environment.NewLine +
            "   CATEGORYNAME VARCHAR(100), " + Environment.NewLine +
            "   ACTIVETIME INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE STRPRODUCTIVITY VARCHAR(15000); " + Environment.NewLine +
            " DECLARE VARIABLE STR VARCHAR(10000); " + Environment.NewLine +
            " DECLARE VARIABLE USERID INTEGER; " + Environment.NewLine +

            " BEGIN    " + Environment.NewLine +
            "  USERGROUPNAME='';  " + Environment.NewLine +
            "  USERNAME='';  " + Environment.NewLine +
            "  USERID=0;  " + Environment.NewLine +
            "  STRPRODUCTIVITY='';   " + Environment.NewLine +
            "  CATEGORYNAME='';  " + Environment.NewLine +
            "  ACTIVETIME=0;  " + Environment.NewLine +
            "  STRPRODUCTIVITY='';    " + Environment.NewLine +
            "\n" +
            "   " + Environment.NewLine +
             //Getting required user details                         
             "   STR =   'SELECT DISTINCT(USER_ID), GROUP_NAME, USER_NAME'  " + Environment.NewLine +
             "\t\t || ' FROM GROUP_USER_VIEW_BR GV WHERE GV.COMPUTER_USER_ID >0  ' || :STRCONDITION  " + Environment.NewLine +
             "   || ' ORDER BY 1';  " + Environment.NewLine +
             "\n" +


             "   FOR EXECUTE STATEMENT (STR) INTO :USERID,:USERGROUPNAME,:USERNAME " + Environment.NewLine +
             "  DO  " + Environment.NewLine +
             "  BEGIN       " + Environment.NewLine +
             "  GRADE=0;  " + Environment.NewLine +
             "  CATEGORYNAME='';  " + Environment.NewLine +
             "  ACTIVETIME=0;  " + Environment.NewLine +
             "\n" +
             //Getting 5 productive category details for each user                        
             " STRPRODUCTIVITY =' SELECT FIRST 5 J.GRADE ,J.CATEGORY_NAME, SUM(J.ACTTIME) FROM '  " + Environment.NewLine +
             " || ' ( SELECT CASE WHEN USG.SET_GRADE >0 THEN USG.SET_GRADE ELSE CRT.CUSTOM_GRADE END AS GRADE,CRT.CATEGORY_NAME, SUM(TEMP.ACTIVETIME) AS ACTTIME'  " + Environment.NewLine +
             " || ' FROM TEMPEMPLOYEERPT TEMP JOIN CATEGORY_RPT_TABLE CRT ON CRT.CATEGORY_ID=TEMP.CATEGORYIDS AND TEMP.COMPUTERID='||:USERID   " + Environment.NewLine +
             " || ' LEFT JOIN URL_SET_GRADE USG ON (UPPER(TEMP.URL) LIKE ''%'' || UPPER(SET_URL) || ''%'')'  " + Environment.NewLine +
             " || ' GROUP BY  GRADE, CRT.CATEGORY_NAME ) J WHERE J.GRADE='||:RPTTYPE  " + Environment.NewLine +
             " || ' GROUP BY J.GRADE, J.CATEGORY_NAME  ORDER BY 3 DESC ';   " + Environment.NewLine +
             "\n" +

             "   FOR EXECUTE STATEMENT (STRPRODUCTIVITY) INTO :GRADE,:CATEGORYNAME,:ACTIVETIME  " + Environment.NewLine +
             "  DO  " + Environment.NewLine +
             "  BEGIN          " + Environment.NewLine +
             "   SUSPEND;  " + Environment.NewLine +
             "  END  " + Environment.NewLine +
             "\n" +


             " IF(GRADE =0 AND CATEGORYNAME='' AND ACTIVETIME=0) THEN  " + Environment.NewLine +
             "  BEGIN        " + Environment.NewLine +
             "  SUSPEND;   " + Environment.NewLine +
             "  END   " + Environment.NewLine +

             "  END  " + Environment.NewLine +
             " END; ";

            // When no URL_SET_GRADE row matches a visit, the left join leaves SET_GRADE null, the
            // CASE test is not true and the category's CUSTOM_GRADE is used; a matching SET_GRADE
            // of 0 falls back the same way. If several SET_URL patterns match one visit, each
            // match adds its own joined row before the sums are taken. The doubled quotes in the
            // script become single quotes in the executed text.
            return strQuery;
        }

        /// <summary>
        /// Alter Alerts
        /// </summary>
        /// <returns>query</returns>
        public string ALTER_TABLE_ALERT_SETTINGS()
        {
            // Adds the ALERT_TYPE column, which the procedures below read as 0 for a domain alert
            // and 1 for a category alert. It must run before UPDATE_ALERT_MAIN_TABLE and before
            // ALERT_SET_MAIN_DETAILS, ALERT_GET_DETAILS and ALERT_GET_URL_COUNT are created,
            // because those name the column. A second run fails because the column already exists.
            return "ALTER TABLE ALERT_MAIN_TABLE ADD ALERT_TYPE SMALLINT DEFAULT '0'; ";
        }

        /// <summary>
        /// update table set ALERT_TYPE=0;
        /// </summary>
        /// <returns>query</returns>
        public string UPDATE_ALERT_MAIN_TABLE()
        {
            // The statement has no WHERE clause, so every existing alert is marked as a domain
            // alert (type 0). Rows inserted afterwards get their type from the ALERT_TYPE argument
            // of ALERT_SET_MAIN_DETAILS.
            return "UPDATE ALERT_MAIN_TABLE SET ALERT_TYPE=0;";
        }

        /// <summary>
        /// Selects all category name and category id.for alerts
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_ALERT_GET_CATEGORY_NAMES()
        {
            // A selectable procedure that emits one row per CATEGORY_TABLE row with its id and
            // name, in no stated order. An empty table yields no rows.
            string strQuery = @"CREATE OR ALTER PROCEDURE ALERT_GET_CATEGORY_NAMES " + Environment.NewLine +
            " RETURNS( CATEGORY_ID INTEGER, CATEGORY_NAME VARCHAR(1000)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   /* Procedure body */ " + Environment.NewLine +
            "   FOR SELECT CATEGORY_ID,CATEGORY_NAME FROM CATEGORY_TABLE INTO :CATEGORY_ID,CATEGORY_NAME " + Environment.NewLine +
            "   DO " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            "   SUSPEND; " + Environment.NewLine +
            "   END " + Environment.NewLine +
            " END ";
            return strQuery;
        }

        /// <summary>
        /// create SP in order to give the category or domain name based on search type
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_ALERT_TYPE_GET_NAMES()
        {
            // Returns at most one row. The singleton SELECT leaves ALERT_NAME null when no alert
            // has the given id, and then nothing is suspended, so the caller gets an empty result.
            // For type 0, DETAILS_NAME is the DOMAIN_NAME of the details row matching both ids.
            // For type 1, it is the category name joined through that details row's CATEGORY_ID.
            // Any other type, or a details row that isn't found, leaves DETAILS_NAME null but
            // still returns the alert name and EMAIL.
            string strQuery = " CREATE OR ALTER PROCEDURE ALERT_TYPE_GET_NAMES( ALERT_ID INTEGER, DETAILS_ID INTEGER, ALERT_TYPE INTEGER) " + Environment.NewLine +
            " RETURNS( ALERT_NAME VARCHAR(500), DETAILS_NAME VARCHAR(500), EMAIL VARCHAR(3000)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN   " + Environment.NewLine +
            "   SELECT ALERT_NAME,EMAIL_NAME FROM ALERT_MAIN_TABLE  " + Environment.NewLine +
            "   WHERE ALERT_ID=CAST(:ALERT_ID as INTEGER) INTO :ALERT_NAME,:EMAIL;  " + Environment.NewLine +
            " IF(ALERT_NAME IS NOT NULL)THEN   " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            "  IF(ALERT_TYPE=0)THEN " + Environment.NewLine +
            "   BEGIN  " + Environment.NewLine +
            "     \tSELECT DOMAIN_NAME FROM ALERT_DT_TABLE  WHERE DETAILS_ID=CAST(:DETAILS_ID as INTEGER)  " + Environment.NewLine +
            "  \t    AND ALERT_ID=CAST(:ALERT_ID as INTEGER) INTO :DETAILS_NAME; " + Environment.NewLine +
            "   END " + Environment.NewLine +
            "  ELSE IF(ALERT_TYPE=1)THEN " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            "        SELECT CATEGORY_NAME FROM CATEGORY_TABLE CT JOIN ALERT_DT_TABLE ADT ON CT.CATEGORY_ID=ADT.CATEGORY_ID " + Environment.NewLine +
            "        AND ADT.DETAILS_ID=:DETAILS_ID INTO :DETAILS_NAME;   " + Environment.NewLine +
            "   END   " + Environment.NewLine +
            "  SUSPEND;   " + Environment.NewLine +
            " END " + Environment.NewLine +
            "END; ";

            return strQuery;
        }

        /// <summary>
        /// modify SP in order to give the hit count each day for all users for domain url and category
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_ALTER_ALERT_GET_URL_COUNT()
        {
            // Emits one row per alert details entry and user that has at least one URL_LOG_TABLE
            // visit dated today, giving the hit count and whether it reached the alert's
            // threshold. The outer loop visits each distinct ALERT_TYPE in ALERT_MAIN_TABLE,
            // builds the query text for that type, runs it and returns the type with each row.
            // Type 0 counts visits whose DOMAIN_URL equals the stored DOMAIN_NAME exactly. Type 1
            // counts visits whose comma-separated CATEGORY_IDS contain the stored CATEGORY_ID.
            string strQuery = " CREATE OR ALTER PROCEDURE ALERT_GET_URL_COUNT " + Environment.NewLine +
            " RETURNS( ALERT_ID INTEGER, COMPUTER_USER_ID INTEGER, DETAILS_ID INTEGER, CURRENT_HITS INTEGER, THRESHOLD_STATUS INTEGER, ALERT_TYPE INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE HIT_COUNT INTEGER; " + Environment.NewLine +
            " DECLARE VARIABLE STRQUERY VARCHAR(3000); " + Environment.NewLine +
            " DECLARE VARIABLE STRCONDITION VARCHAR(1000); " + Environment.NewLine +
            " BEGIN   " + Environment.NewLine +
            "   \t\t/*Iterating throgh ALERT_DT_TABLE*/  " + Environment.NewLine +
            "  \tFOR SELECT DISTINCT ALERT_TYPE FROM ALERT_MAIN_TABLE INTO :ALERT_TYPE  " + Environment.NewLine +
            "  \t\tDO  " + Environment.NewLine +
            "  \t\t\tBEGIN   " + Environment.NewLine +
            "  \t\t\tIF(ALERT_TYPE =0)THEN  " + Environment.NewLine +
            "              \t/* Alert is for URL Domain Name*/  " + Environment.NewLine +
            "  \t\t\t\tBEGIN  " + Environment.NewLine +
            "                  /*Combining Alert tables,Computer User table and URL log table for getting the latest data for each user */  " + Environment.NewLine +
            "  \t\t\t\tSTRQUERY='SELECT ALD.ALERT_ID,ALN.COMP_USER_ID,ALN.DETAILS_ID,COUNT(ULT.DOMAIN_URL) CURRENT_HITS  " + Environment.NewLine +
            "  \t\t  \t\t          FROM ALERT_TN_TABLE ALN JOIN ALERT_DT_TABLE ALD ON ALD.DETAILS_ID=ALN.DETAILS_ID JOIN   " + Environment.NewLine +
            "  \t\t  \t\t          URL_LOG_TABLE ULT ON ULT.COMPUTER_USER_ID=ALN.COMP_USER_ID AND ULT.DOMAIN_URL =ALD.DOMAIN_NAME  " + Environment.NewLine +
            "  \t\t  \t\t          AND CAST(ULT.VISITED_TIME AS DATE)=CURRENT_DATE  GROUP BY ALN.DETAILS_ID,ALD.ALERT_ID,ALN.COMP_USER_ID';  " + Environment.NewLine +
            "  \t\t\t\tEND  " + Environment.NewLine +
            "  \t\t\tELSE IF(ALERT_TYPE=1)THEN  " + Environment.NewLine +
            "                  /*Alert is for category*/  " + Environment.NewLine +
            "  \t\t\t\tBEGIN  " + Environment.NewLine +
            "                  /*Combining Alert tables,Computer User table and URL log table for getting the latest data for each user */  " + Environment.NewLine +
            "                 STRCONDITION='POSITION( '',''||(CAST(ALD.CATEGORY_ID AS VARCHAR(250)))||'','' IN '',''||ULT.CATEGORY_IDS||'','')>0'; " + Environment.NewLine +
            "  \t\t\t\tSTRQUERY='SELECT ALD.ALERT_ID,ALN.COMP_USER_ID,ALN.DETAILS_ID,COUNT(ULT.DOMAIN_URL) CURRENT_HITS  " + Environment.NewLine +
            "  \t\t  \t\t          FROM ALERT_TN_TABLE ALN JOIN ALERT_DT_TABLE ALD ON ALD.DETAILS_ID=ALN.DETAILS_ID JOIN   " + Environment.NewLine +
            "  \t\t  \t\t          URL_LOG_TABLE ULT ON ULT.COMPUTER_USER_ID=ALN.COMP_USER_ID AND '||STRCONDITION||'  " + Environment.NewLine +
            "  \t\t  \t\t          AND CAST(ULT.VISITED_TIME AS DATE)=CURRENT_DATE  GROUP BY ALN.DETAILS_ID,ALD.ALERT_ID,ALN.COMP_USER_ID';  " + Environment.NewLine +
            "  \t\t\t\tEND  " + Environment.NewLine +
            "  \t\t\t\t\tFOR EXECUTE STATEMENT(STRQUERY) INTO :ALERT_ID,:COMPUTER_USER_ID,:DETAILS_ID,:CURRENT_HITS  " + Environment.NewLine +
            "  \t\t\t\t\tDO    " + Environment.NewLine +
            "  \t\t\t\t\t\tBEGIN    " + Environment.NewLine +
            "                          /*For getting the current hits form transaction table; if it is greater than threshold then send the alert.*/  " + Environment.NewLine +
            "  \t\t\t\t\t\tSELECT THRESHOLD_LIMIT FROM ALERT_MAIN_TABLE WHERE ALERT_ID=:ALERT_ID INTO HIT_COUNT;    " + Environment.NewLine +
            "  \t\t\t\t\t\t\tIF(:CURRENT_HITS>=:HIT_COUNT)THEN    " + Environment.NewLine +
            "  \t\t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            "                              /*Threshold reached*/     " + Environment.NewLine +
            "  \t\t\t\t\t\t\tTHRESHOLD_STATUS=1;  " + Environment.NewLine +
            "  \t\t\t\t\t\t\tEND    " + Environment.NewLine +
            "  \t\t\t\t\t\t\tELSE    " + Environment.NewLine +
            "  \t\t\t\t\t\t\tBEGIN   " + Environment.NewLine +
            "                              /*Threshold not reached*/    " + Environment.NewLine +
            "  \t\t\t\t\t\t\tTHRESHOLD_STATUS=0;   " + Environment.NewLine +
            "  \t\t\t\t\t\t\tEND    " + Environment.NewLine +
            "  \t\t\t\t\t    SUSPEND;    " + Environment.NewLine +
            "  \t\t\t\t\t\tEND    " + Environment.NewLine +
            "  \t\tEND   " + Environment.NewLine +
            "  END; ";

            // The category test wraps both the id and the list in commas so that only whole ids
            // match. For id 5 and CATEGORY_IDS '3,15', POSITION(',5,' IN ',3,15,') is 0 and the
            // visit is not counted, while id 15 finds ',15,' and is counted. Each result row then
            // reads THRESHOLD_LIMIT for its alert and sets THRESHOLD_STATUS to 1 when hits are at
            // least the limit: with a limit of 10, 10 hits give 1 and 9 give 0. Users with no
            // visit today produce no row, because every join is inner.
            return strQuery;
        }

        /// <summary>
        /// modify sp for inserting alert types in alert_main_table
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_ALTER_ALERT_SET_MAIN_DETAILS()
        {
            // Inserts one alert with its type and returns the ALERT_ID of the new row through
            // RETURNING. It has no SUSPEND, so its output comes back through EXECUTE PROCEDURE
            // rather than a SELECT. That ALERT_ID is the key ALERT_SET_SUBDETAILS takes to attach
            // domains or categories.
            string strQuery = " CREATE OR ALTER PROCEDURE ALERT_SET_MAIN_DETAILS( ALERT_NAME VARCHAR(100),THRESHOLD INTEGER, EMAIL_NAME VARCHAR(3000), RESET_TIME TIMESTAMP, ALERT_TYPE SMALLINT) " + Environment.NewLine +
            " RETURNS( ALERT_ID INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE STATUS INTEGER; " + Environment.NewLine +
            " BEGIN   " + Environment.NewLine +
            "   INSERT INTO ALERT_MAIN_TABLE (ALERT_NAME,THRESHOLD_LIMIT,EMAIL_NAME,RESET_TIME,ALERT_TYPE)  " + Environment.NewLine +
            "   VALUES(:ALERT_NAME,:THRESHOLD,:EMAIL_NAME,:RESET_TIME,:ALERT_TYPE) RETURNING ALERT_ID INTO :ALERT_ID;   " + Environment.NewLine +
            " END; ";
            return strQuery;
        }

        /// <summary>
        /// modify sp for inserting alert details in alert_details_table
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_ALTER_ALERT_SET_SUBDETAILS()
        {
            // ALERT_PARAMETER is read according to the type. For 0 it is stored as DOMAIN_NAME
            // exactly as given. For 1 it is cast to INTEGER and stored as CATEGORY_ID, so '42'
            // becomes 42 and non-numeric text makes the cast and the call fail. Any other type
            // inserts nothing and DETAILS_ID comes back null. Each call adds one details row, so
            // an alert with three domains needs three calls with the same ALERT_ID.
            string strQuery = " CREATE OR ALTER PROCEDURE ALERT_SET_SUBDETAILS( ALERT_ID INTEGER, ALERT_TYPE INTEGER, ALERT_PARAMETER VARCHAR(1000)) " + Environment.NewLine +
            " RETURNS( DETAILS_ID INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN   " + Environment.NewLine +
            " IF(ALERT_TYPE=0)THEN " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            "       INSERT INTO ALERT_DT_TABLE (ALERT_ID,DOMAIN_NAME)  " + Environment.NewLine +
            "       VALUES(:ALERT_ID,:ALERT_PARAMETER)  RETURNING DETAILS_ID INTO :DETAILS_ID;  " + Environment.NewLine +
            "   END " + Environment.NewLine +
            " ELSE IF(ALERT_TYPE=1)THEN " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            "       INSERT INTO ALERT_DT_TABLE (ALERT_ID,CATEGORY_ID)  " + Environment.NewLine +
            "       VALUES(:ALERT_ID,CAST(:ALERT_PARAMETER AS INTEGER))  RETURNING DETAILS_ID INTO :DETAILS_ID;  " + Environment.NewLine +
            "   END " + Environment.NewLine +
            " END; ";
            return strQuery;
        }

        /// <summary>
        /// drop SP in order to give the category or domain url name
        /// </summary>
        /// <returns>sp query</returns>
        public string DROP_SP_ALERT_GET_DOMAIN_NAME()
        {
            // Dropping a procedure that does not exist raises an error, so this statement only
            // succeeds on a database that still has ALERT_GET_DOMAIN_NAME. The drop also fails
            // while another stored object still depends on that procedure.
            string strQuery = "DROP PROCEDURE ALERT_GET_DOMAIN_NAME; ";
            return strQuery;
        }

        /// <summary>
        /// create SP in order to give the category or domain url name
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_CREATE_ALERT_GET_DETAILS_NAME()
        {
            // Lists the details of one alert, one row per ALERT_DT_TABLE entry. For type 0 each
            // row carries the stored domain name. For type 1 each entry's CATEGORY_ID is looked up
            // in CATEGORY_TABLE and the category name is returned. Types other than 0 and 1 return
            // no rows.
            string strQuery = " CREATE OR ALTER PROCEDURE ALERT_GET_DETAILS_NAME( ALERT_ID INTEGER, ALERT_TYPE INTEGER) " + Environment.NewLine +
            " RETURNS( DETAILS_ID SMALLINT, DETAILS_NAME VARCHAR(100)) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE CATEGORY_ID INTEGER; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            " IF(ALERT_TYPE =0)THEN " + Environment.NewLine +
            " \tBEGIN  " + Environment.NewLine +
            " \t\tFOR SELECT DETAILS_ID, DOMAIN_NAME FROM ALERT_DT_TABLE WHERE ALERT_ID=:ALERT_ID  " + Environment.NewLine +
            " \t\tINTO :DETAILS_ID, :DETAILS_NAME  " + Environment.NewLine +
            "  \t\tDO   " + Environment.NewLine +
            "  \t\tBEGIN  " + Environment.NewLine +
            "         SUSPEND;    " + Environment.NewLine +
            " \t\tEND   " + Environment.NewLine +
            "  \tEND " + Environment.NewLine +
            " ELSE IF(ALERT_TYPE=1)THEN " + Environment.NewLine +
            "     BEGIN " + Environment.NewLine +
            "     FOR SELECT DETAILS_ID, CATEGORY_ID  FROM ALERT_DT_TABLE WHERE ALERT_ID=:ALERT_ID  " + Environment.NewLine +
            " \t\tINTO :DETAILS_ID, :CATEGORY_ID  " + Environment.NewLine +
            "  \t\tDO   " + Environment.NewLine +
            "  \t\tBEGIN  " + Environment.NewLine +
            "         SELECT CATEGORY_NAME FROM CATEGORY_TABLE WHERE CATEGORY_ID=:CATEGORY_ID INTO :DETAILS_NAME;   " + Environment.NewLine +
            "         SUSPEND; " + Environment.NewLine +
            " \t\tEND " + Environment.NewLine +
            "     END " + Environment.NewLine +
            "  END; ";

            return strQuery;
        }

        /// <summary>
        /// alter sp in order to give the details of alerts 
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_ALTER_ALERT_GET_DETAILS()
        {
            // Emits every alert with its type, threshold and pause status, one row each. It names
            // ALERT_TYPE, so the column added by ALTER_TABLE_ALERT_SETTINGS must exist before this
            // procedure is created. THRESHOLD here is THRESHOLD_LIMIT, returned under the
            // parameter name that ALERT_SET_MAIN_DETAILS uses.
            string strQuery = " CREATE OR ALTER PROCEDURE ALERT_GET_DETAILS " + Environment.NewLine +
            " RETURNS( ALERT_ID INTEGER, ALERT_NAME VARCHAR(100), EMAIL_NAME VARCHAR(3000), RESET_TIME TIMESTAMP, ALERT_TYPE INTEGER, " + Environment.NewLine +
            "   THRESHOLD INTEGER,PAUSE_STATUS INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN   " + Environment.NewLine +
            "   FOR SELECT ALERT_ID,ALERT_NAME,EMAIL_NAME,RESET_TIME,ALERT_TYPE,THRESHOLD_LIMIT,PAUSE_STATUS  " + Environment.NewLine +
            "       FROM ALERT_MAIN_TABLE INTO :ALERT_ID,:ALERT_NAME,:EMAIL_NAME,:RESET_TIME,:ALERT_TYPE,:THRESHOLD, :PAUSE_STATUS   " + Environment.NewLine +
            "   DO   " + Environment.NewLine +
            "      BEGIN   " + Environment.NewLine +
            "           SUSPEND;  " + Environment.NewLine +
            "       END   " + Environment.NewLine +
            "  END; ";
            return strQuery;
        }

        /// <summary>
        /// create SP in order to get the email status
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_ALERT_GET_PUT_EMAIL_STATUS()
        {
            // Always emits exactly one row, because SUSPEND runs whether or not a transaction row
            // matched. EMAIL_STATUS is the SEND_STATUS of the ALERT_TN_TABLE row for that details
            // id and user, or null when no such row exists. ALERT_PUT_EMAIL_STATUS is the
            // procedure that sets this flag to 1.
            string strQuery = " CREATE OR ALTER PROCEDURE ALERT_GET_PUT_EMAIL_STATUS( " + Environment.NewLine +
            "   DETAILS_ID INTEGER, " + Environment.NewLine +
            "   COMP_USER_ID INTEGER, " + Environment.NewLine +
            "   SELECT_VALUE INTEGER) " + Environment.NewLine +
            " RETURNS( " + Environment.NewLine +
            "   EMAIL_STATUS INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN   " + Environment.NewLine +
            "  SELECT  " + Environment.NewLine +
            "  SEND_STATUS FROM  ALERT_TN_TABLE  WHERE  DETAILS_ID=CAST(:DETAILS_ID as INTEGER) AND    " + Environment.NewLine +
            "  COMP_USER_ID=CAST(:COMP_USER_ID as INTEGER)  INTO :EMAIL_STATUS;  " + Environment.NewLine +
            "  SUSPEND;  " + Environment.NewLine +
            "  END; ";
            return strQuery;
        }

        /// <summary>
        /// createSP in order to put the email status
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_ALERT_PUT_EMAIL_STATUS()
        {
            // Sets SEND_STATUS to 1 on every ALERT_TN_TABLE row for the given details id and user.
            // A call with no match updates nothing and raises no error. No procedure here sets the
            // flag back to 0.
            string strQuery = "  CREATE OR ALTER PROCEDURE ALERT_PUT_EMAIL_STATUS( " + Environment.NewLine +
            "   DETAILS_ID INTEGER, " + Environment.NewLine +
            "   COMP_USER_ID INTEGER) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN  " + Environment.NewLine +
            " UPDATE ALERT_TN_TABLE  SET SEND_STATUS=1  WHERE DETAILS_ID=:DETAILS_ID AND COMP_USER_ID=:COMP_USER_ID;   " + Environment.NewLine +
            " END; ";
            return strQuery;
        }

        /// <summary>
        /// modify sp in order modify report profile names in profile database for old names(Group and User and Computer)
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_UPDATE_REPORT_PROFILE_NAMES()
        {
            // Walks every PROFILE_DETAILS_TABLE row outside profile 1 and shifts its REPORT_TYPE
            // by range: 0 to 8 add 2 (8 becomes 10), 9 to 11 add 13 (9 becomes 22), 12 to 17 add 3
            // (17 becomes 20), and 18 to 21 add 8 (21 becomes 29). Values outside 0 to 21 are left
            // alone. The range is chosen from the value fetched for each row, so one pass moves
            // each row once. Running the procedure again shifts the new values again, turning an
            // original 0 into 2 and then 4.
            string strQuery = " CREATE OR ALTER PROCEDURE UPDATE_REPORT_PROFILE_NAMES " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " DECLARE VARIABLE report_type SMALLINT; " + Environment.NewLine +
            " DECLARE VARIABLE detail_ID INTEGER; " + Environment.NewLine +
            " BEGIN " + Environment.NewLine +
            "   /* Procedure body */ " + Environment.NewLine +
            "   FOR SELECT DETAIL_ID,REPORT_TYPE FROM PROFILE_DETAILS_TABLE WHERE PROFILE_ID<>1 INTO :DETAIL_ID,:REPORT_TYPE " + Environment.NewLine +
            "   DO " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            "   IF(REPORT_TYPE>=0 AND REPORT_TYPE<9)THEN " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            " \tUPDATE PROFILE_DETAILS_TABLE SET REPORT_TYPE=REPORT_TYPE+2 WHERE DETAIL_ID=:DETAIL_ID; " + Environment.NewLine +
            "   END " + Environment.NewLine +
            "   ELSE IF(REPORT_TYPE>=9 AND REPORT_TYPE<12)THEN " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            "   UPDATE PROFILE_DETAILS_TABLE SET REPORT_TYPE=REPORT_TYPE+13 WHERE DETAIL_ID=:DETAIL_ID; " + Environment.NewLine +
            "   END " + Environment.NewLine +
            "   ELSE IF(REPORT_TYPE>=12 AND REPORT_TYPE<18)THEN " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            "   UPDATE PROFILE_DETAILS_TABLE SET REPORT_TYPE=REPORT_TYPE+3 WHERE DETAIL_ID=:DETAIL_ID; " + Environment.NewLine +
            "   END " + Environment.NewLine +
            "   ELSE IF(REPORT_TYPE>=18 AND REPORT_TYPE<=21)THEN " + Environment.NewLine +
            "   BEGIN " + Environment.NewLine +
            "   UPDATE PROFILE_DETAILS_TABLE SET REPORT_TYPE=REPORT_TYPE+8 WHERE DETAIL_ID=:DETAIL_ID; " + Environment.NewLine +
            "   END " + Environment.NewLine +
            "   END " + Environment.NewLine +
            " END; ";

            return strQuery;
        }

        /// <summary>
        /// drop sp
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_DROP_REPORT_PROFILE_NAMES()
        {
            // Removes UPDATE_REPORT_PROFILE_NAMES, so it must come after that procedure has been
            // executed if the renumbering is to take effect. Like any DROP PROCEDURE, it raises an
            // error if the procedure is absent.
            string strQuery = "DROP PROCEDURE UPDATE_REPORT_PROFILE_NAMES;";
            return strQuery;
        }

        /// <summary>
        /// modify sp in order to store the blob data in registration table
        /// </summary>
        /// <returns>sp query</returns>
        public string SP_ALTER_CLIENT_LOGO_PUT()
        {
            // Stores the given blob as CLIENT_LOGO on every REGISTRATION_TABLE row, because the
            // UPDATE has no WHERE clause. If the table is empty, nothing is stored.
            string strQuery = " CREATE OR ALTER PROCEDURE CLIENT_LOGO_PUT( LOGO BLOB ) " + Environment.NewLine +
            " AS " + Environment.NewLine +
            " BEGIN   " + Environment.NewLine +
            " UPDATE REGISTRATION_TABLE SET CLIENT_LOGO = :LOGO ;" + Environment.NewLine +
            " SUSPEND;" + Environment.NewLine +
            " END;";
            return strQuery;
        }
    }
}
