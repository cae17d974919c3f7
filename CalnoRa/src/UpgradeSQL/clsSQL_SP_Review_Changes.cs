/*
 * Updates a fixed set of SQL Server stored procedures by sending ALTER PROCEDURE scripts to the
 * application database. Execute_StoredProcedures goes through them in a set order. For each one it
 * logs the name through Log_Data, then passes the text from the matching private builder to
 * ExecuteSQL_SP. Each builder writes its T-SQL into the strQuery field, or a local copy, and
 * returns it. ExecuteSQL_SP runs that text on its own connection and transaction and reports
 * success as a bool, so a failure is logged and the remaining procedures still run.
 */
using System;
using System.Data.SqlClient;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;

namespace CalnoRa.UpgradeSQL
{
    /// <summary>
    /// Needs no setup call before use; the only instance state is the scratch query text below.
    /// </summary>
    class clsSQL_SP_Review_Changes
    {
        #region "VARIABLES"
        /// <summary>
        /// Scratch buffer shared by the builders. Each builder that uses it starts with a plain
        /// assignment rather than an append, so text from the previous script never carries into
        /// the next one.
        /// </summary>
        string strQuery = "";
        #endregion

        #region "PUBLIC METHODS"

        /// <summary>
        /// Runs the updates one after another, each in its own transaction. A failure in one rolls
        /// back only that procedure's change, and earlier successes stay committed. The bool from
        /// ExecuteSQL_SP is not checked here, so the sequence always runs to the end and the
        /// outcome is visible only in the log.
        /// </summary>
        public void Execute_StoredProcedures()
        {
            Log_Data("Executing ALTER_ALERT_GET_DETAILS");
            ExecuteSQL_SP(ALTER_ALERT_GET_DETAILS());

            Log_Data("Executing ALTER_ALERT_GET_DETAILS_NAME");
            ExecuteSQL_SP(ALTER_ALERT_GET_DETAILS_NAME());

            Log_Data("Executing ALTER_ALERT_GET_DOMAIN_NAME");
            ExecuteSQL_SP(ALTER_ALERT_GET_DOMAIN_NAME());

            Log_Data("Executing ALTER_ALERT_SET_MAIN_DETAILS");
            ExecuteSQL_SP(ALTER_ALERT_SET_MAIN_DETAILS());

            Log_Data("Executing ALTER_ALERT_TYPE_GET_NAMES");
            ExecuteSQL_SP(ALTER_ALERT_TYPE_GET_NAMES());

            Log_Data("Executing ALTER_ALLOWED_LIST_GET_AP");
            ExecuteSQL_SP(ALTER_ALLOWED_LIST_GET_AP());
            
            Log_Data("Executing ALTER_BLACKLIST_REMOVE_BC");
            ExecuteSQL_SP(ALTER_BLACKLIST_REMOVE_BC());
            
            Log_Data("Executing ALTER_BROWSER_GET_EXE_NAME_EXIST_BC");
            ExecuteSQL_SP(ALTER_BROWSER_GET_EXE_NAME_EXIST_BC());

            Log_Data("Executing ALTER_SP_BYPASS_GET_EXE_NAME_EXIST_BC");
            ExecuteSQL_SP(ALTER_SP_BYPASS_GET_EXE_NAME_EXIST_BC());

            Log_Data("Executing ALTER_DEVICE_BLOCK_SET_STATUS_AP");
            ExecuteSQL_SP(ALTER_DEVICE_BLOCK_SET_STATUS_AP());

            Log_Data("Executing ALTER_DEVICE_IMPORT_LIST_AP");
            ExecuteSQL_SP(ALTER_DEVICE_IMPORT_LIST_AP());

        }

        /// <summary>
        /// Runs one script and returns true after a commit, or false after any exception. The
        /// connection string comes from cwDB. The connection is opened per call and closed in the
        /// finally block, so nothing stays open between scripts.
        /// </summary>
        public bool ExecuteSQL_SP(string _strQuery)
        {
            SqlTransaction trans = null;
            SqlConnection dbcon = null;
            SqlCommand cmd = null;
            cwDB objDB;
            bool blnStatus = true;
            try
            {
                objDB = new cwDB();
                dbcon = new SqlConnection(objDB.Get_ConnectionString());
                dbcon.Open();
                // The transaction lets a partly applied script be undone. On failure the catch
                // block rolls it back, so the procedure keeps its previous definition.
                trans = dbcon.BeginTransaction();
                cmd = new SqlCommand();
                cmd.Connection = dbcon;
                cmd.Transaction = trans;
                cmd.CommandText = _strQuery;
                // The whole string goes to the server as a single batch. ALTER PROCEDURE must be
                // the first statement of its batch, so each script is sent in a separate call and
                // never joined with another.
                cmd.ExecuteNonQuery();
                trans.Commit();
                blnStatus = true;
            }
            catch (Exception oEx)
            {
                int currentLineNumber = 0;
                // GetFileLineNumber returns 0 when no debug symbols are available, so a logged
                // line number of 0 means unknown, not line zero.
                currentLineNumber = new StackTrace(oEx, true).GetFrame(0).GetFileLineNumber();
                clsLogToFile.WriteFile("ExecuteSQL_SP Error on LineNumber: " + currentLineNumber.ToString() + "; " + Marshal.GetHRForException(oEx) + ": " + oEx.Message + "\r\n" + oEx.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                // Logs the full script that failed so it can be checked or rerun by hand. When the
                // command was never created, the raw parameter is logged instead.
                clsLogToFile.WriteFile("ExecuteSQL_SP Error for command: " + (cmd != null ? cmd.CommandText : _strQuery), clsLogToFile.LOGTYPE.LogNoHeader, true);
                if (trans != null)
                {
                    // trans is null when the failure happened before BeginTransaction, for example
                    // while opening the connection, so there is nothing to roll back.
                    trans.Rollback();
                }
                blnStatus = false;
            }
            finally
            {
                // Runs on both success and failure. dbcon is null only when the connection object
                // itself could not be created.
                if (dbcon != null)
                {
                    dbcon.Close();
                }
                dbcon = null;
                cmd = null;
                objDB = null;
            }
            return blnStatus;
        }

        /// <summary>
        /// Adds the "Review_SQL_SP: " prefix and writes at info level, which keeps these progress
        /// lines apart from the error entries written by ExecuteSQL_SP.
        /// </summary>
        public void Log_Data(string strMessage)
        {
            clsLogToFile.WriteFile("Review_SQL_SP: " + strMessage, clsLogToFile.LOGTYPE.LogInfo, true);
        }

        #endregion

        #region "PRIVATE METHODS"

        /// <summary>
        /// Builds the parameterless version of ALERT_GET_DETAILS. It returns every row of
        /// ALERT_MAIN_TABLE with the listed columns, PAUSE_STATUS among them.
        /// </summary>
        private string ALTER_ALERT_GET_DETAILS()
        {
            strQuery = " ALTER PROCEDURE [dbo].[ALERT_GET_DETAILS] " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + " \tSELECT ALERT_ID ,ALERT_NAME,EMAIL_NAME, RESET_TIME,ALERT_TYPE,THRESHOLD_LIMIT,PAUSE_STATUS  " + Environment.NewLine;
            strQuery = strQuery + " \tFROM ALERT_MAIN_TABLE; " + Environment.NewLine;
            strQuery = strQuery + " END; ";

            return strQuery;
        }

        private string ALTER_ALERT_GET_DETAILS_NAME()
        {
            strQuery = " ALTER PROCEDURE [dbo].[ALERT_GET_DETAILS_NAME] " + Environment.NewLine;
            strQuery = strQuery + " @ALERT_ID INTEGER, " + Environment.NewLine;
            strQuery = strQuery + " @ALERT_TYPE INTEGER " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            // Type 0 reads the domain name stored on the detail row, and type 1 looks up a
            // category name. Any other type matches neither branch and returns no result set at
            // all.
            strQuery = strQuery + " \tIF(@ALERT_TYPE =0) " + Environment.NewLine;
            strQuery = strQuery + " \t\tBEGIN " + Environment.NewLine;
            // The T-SQL "--" comment runs to the end of its line. The Environment.NewLine after
            // each fragment ends it; without it, the rest of the procedure would be swallowed into
            // the comment.
            strQuery = strQuery + " \t\t\t--Normal URL alert " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tSELECT DETAILS_ID AS DETAILS_ID, DOMAIN_NAME AS DETAILS_NAME FROM ALERT_DT_TABLE WHERE ALERT_ID=@ALERT_ID " + Environment.NewLine;
            strQuery = strQuery + " \t\tEND " + Environment.NewLine;
            strQuery = strQuery + " \tELSE IF(@ALERT_TYPE=1) " + Environment.NewLine;
            strQuery = strQuery + " \t\tBEGIN " + Environment.NewLine;
            strQuery = strQuery + " \t\t\t--Category based alert " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tSELECT DETAILS_ID AS DETAILS_ID,  " + Environment.NewLine;
            // A correlated subquery turns each detail row's CATEGORY_ID into its name. A row whose
            // category is missing still appears, with DETAILS_NAME NULL.
            strQuery = strQuery + " \t\t\t\t(SELECT CATEGORY_NAME FROM CATEGORY_TABLE WHERE CATEGORY_ID=ALERT_DT_TABLE.CATEGORY_ID) AS DETAILS_NAME " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tFROM ALERT_DT_TABLE  WHERE ALERT_ID=@ALERT_ID " + Environment.NewLine;
            strQuery = strQuery + " \t\tEND " + Environment.NewLine;
            strQuery = strQuery + " END ";

            return strQuery;
        }

        /// <summary>
        /// Builds ALERT_GET_DOMAIN_NAME, which returns one row: the alert's name and email, plus
        /// the domain of a given detail row.
        /// </summary>
        private string ALTER_ALERT_GET_DOMAIN_NAME()
        {
            strQuery = " ALTER PROCEDURE [dbo].[ALERT_GET_DOMAIN_NAME] " + Environment.NewLine;
            strQuery = strQuery + " @ALERT_ID INTEGER, " + Environment.NewLine;
            strQuery = strQuery + " @DETAILS_ID INTEGER " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @ALERT_NAME VARCHAR(500); " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @DOMAIN_NAME VARCHAR(500); " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @EMAIL VARCHAR(3000); " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            // If no alert has @ALERT_ID, the variables keep their initial NULL. The IF below then
            // skips the domain lookup.
            strQuery = strQuery + " \tSELECT @ALERT_NAME=ALERT_NAME ,@EMAIL=EMAIL_NAME FROM ALERT_MAIN_TABLE " + Environment.NewLine;
            strQuery = strQuery + " \t\tWHERE ALERT_ID=@ALERT_ID; " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            // Using the alert name as the existence test means an alert row whose ALERT_NAME is
            // NULL is treated the same as a missing alert.
            strQuery = strQuery + " \tIF(@ALERT_NAME IS NOT NULL) " + Environment.NewLine;
            strQuery = strQuery + " \tBEGIN " + Environment.NewLine;
            strQuery = strQuery + " \t\tSELECT @DOMAIN_NAME=DOMAIN_NAME  " + Environment.NewLine;
            strQuery = strQuery + " \t\tFROM ALERT_DT_TABLE  " + Environment.NewLine;
            strQuery = strQuery + " \t\tWHERE DETAILS_ID=@DETAILS_ID AND ALERT_ID=@ALERT_ID " + Environment.NewLine;
            strQuery = strQuery + " \tEND " + Environment.NewLine;
            // The final select runs in every case. For an unknown alert the caller gets one row of
            // NULLs rather than an empty result.
            strQuery = strQuery + " \tSELECT @ALERT_NAME AS [ALERT_NAME], @DOMAIN_NAME AS [DOMAIN_NAME], @EMAIL AS [EMAIL]; " + Environment.NewLine;
            strQuery = strQuery + " END ";

            return strQuery;
        }

        /// <summary>
        /// Builds ALERT_SET_MAIN_DETAILS, which inserts a new alert header and returns an ALERT_ID.
        /// </summary>
        private string ALTER_ALERT_SET_MAIN_DETAILS()
        {
            strQuery = " ALTER PROCEDURE [dbo].[ALERT_SET_MAIN_DETAILS] " + Environment.NewLine;
            strQuery = strQuery + " @ALERT_NAME VARCHAR(500), " + Environment.NewLine;
            strQuery = strQuery + " @THRESHOLD INTEGER, " + Environment.NewLine;
            strQuery = strQuery + " @EMAIL_NAME VARCHAR(3000), " + Environment.NewLine;
            strQuery = strQuery + " @RESET_TIME TIME, " + Environment.NewLine;
            strQuery = strQuery + " @ALERT_TYPE INTEGER " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " INSERT INTO ALERT_MAIN_TABLE (ALERT_NAME,THRESHOLD_LIMIT,EMAIL_NAME,RESET_TIME,ALERT_TYPE) " + Environment.NewLine;
            // The reset time is cast to time(7), the column's full precision. THRESHOLD_LIMIT
            // takes the @THRESHOLD parameter.
            strQuery = strQuery + " \tVALUES(@ALERT_NAME,@THRESHOLD,@EMAIL_NAME,CAST(@RESET_TIME AS time(7)),@ALERT_TYPE) " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            // Returns the highest ALERT_ID in the table as the caller's result set, read straight
            // after the insert.
            strQuery = strQuery + "  SELECT MAX(ALERT_ID) AS ALERT_ID FROM ALERT_MAIN_TABLE; " + Environment.NewLine;
            strQuery = strQuery + " END; ";

            return strQuery;
        }

        private string ALTER_ALERT_SETTINGS_DEL()
        {
            strQuery = " ALTER PROCEDURE [dbo].[ALERT_SETTINGS_DEL] " + Environment.NewLine;
            strQuery = strQuery + " @ALERT_NAME VARCHAR(500) " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + " DECLARE  @records INTEGER; " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + " DELETE FROM ALERT_MAIN_TABLE WHERE ALERT_NAME IN (@ALERT_NAME); " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " END; ";

            return strQuery;
        }

        /// <summary>
        /// Builds ALERT_TYPE_GET_NAMES, which returns the alert name, a details text and the email
        /// address. For a category alert, the details text also holds the latest matching URL the
        /// user visited today.
        /// </summary>
        private string ALTER_ALERT_TYPE_GET_NAMES()
        {
            strQuery = " ALTER PROCEDURE [dbo].[ALERT_TYPE_GET_NAMES] " + Environment.NewLine;
            strQuery = strQuery + " @ALERT_ID INTEGER, " + Environment.NewLine;
            strQuery = strQuery + " @DETAILS_ID INTEGER, " + Environment.NewLine;
            strQuery = strQuery + " @COMPUTER_USER_ID INTEGER, " + Environment.NewLine;
            strQuery = strQuery + " @ALERT_TYPE INTEGER " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @THRESHOLD INTEGER; " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @STRCATEGORYURL NVARCHAR(3000); " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @STRTEMPCATEGORYID VARCHAR(256); " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @URL_NAME VARCHAR(3000); " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @STRCATEGORYCONDITION VARCHAR(3000); " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @ALERT_NAME VARCHAR(500); " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @DETAILS_NAME VARCHAR(500); " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @EMAIL VARCHAR(3000); " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            // The alert row also supplies @THRESHOLD, which sets the TOP size in the dynamic query
            // further down. If no row matches, every variable stays NULL and both branches are
            // skipped.
            strQuery = strQuery + "       SELECT @ALERT_NAME=ALERT_NAME,@EMAIL=EMAIL_NAME,@THRESHOLD=THRESHOLD_LIMIT FROM ALERT_MAIN_TABLE " + Environment.NewLine;
            strQuery = strQuery + "       WHERE ALERT_ID=CAST(@ALERT_ID AS INTEGER); " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + "       IF(@ALERT_NAME IS NOT NULL) " + Environment.NewLine;
            strQuery = strQuery + "           BEGIN " + Environment.NewLine;
            strQuery = strQuery + "               IF(@ALERT_TYPE=0) " + Environment.NewLine;
            strQuery = strQuery + "                   BEGIN " + Environment.NewLine;
            strQuery = strQuery + "                       SELECT @DETAILS_NAME=DOMAIN_NAME FROM ALERT_DT_TABLE  WHERE DETAILS_ID=CAST(@DETAILS_ID as INTEGER) " + Environment.NewLine;
            strQuery = strQuery + "                        AND ALERT_ID=CAST(@ALERT_ID AS INTEGER); " + Environment.NewLine;
            strQuery = strQuery + "                   END " + Environment.NewLine;
            strQuery = strQuery + "               ELSE IF(@ALERT_TYPE=1) " + Environment.NewLine;
            strQuery = strQuery + "                   BEGIN " + Environment.NewLine;
            // Fetches the detail row's category id and name together. The id feeds the text match
            // built on the next lines.
            strQuery = strQuery + "                       SELECT @STRTEMPCATEGORYID=CT.CATEGORY_ID,@DETAILS_NAME=CATEGORY_NAME FROM CATEGORY_TABLE CT JOIN ALERT_DT_TABLE ADT ON CT.CATEGORY_ID=ADT.CATEGORY_ID " + Environment.NewLine;
            strQuery = strQuery + "                         AND ADT.DETAILS_ID=@DETAILS_ID; " + Environment.NewLine;
            // Doubled quotes inside the T-SQL literal become single quotes. With category id 5 the
            // condition reads CHARINDEX(',5,', ','+ULT.CATEGORY_IDS+',')>0. A stored list '3,5,9'
            // becomes ',3,5,9,', which contains ',5,', while '15' becomes ',15,' and does not. The
            // commas on both sides stop partial number matches.
            strQuery = strQuery + "                       SET @STRCATEGORYCONDITION='CHARINDEX('',' +@STRTEMPCATEGORYID + ','', '',''+ULT.CATEGORY_IDS+'','')>0'; " + Environment.NewLine;
            // The threshold and the category condition are joined into the query text, since TOP
            // and the condition are built as text here. With threshold 10, the CTE keeps the 10
            // newest log rows for the user from today, and one URL is read from them.
            strQuery = strQuery + "                       SELECT @STRCATEGORYURL='WITH URL_TEMP AS (SELECT TOP ' + CAST(@THRESHOLD AS VARCHAR(10)) + ' URL_LOG_ID, UMT.URL FROM URL_LOG_TABLE ULT JOIN URL_MASTER_TABLE UMT ON ULT.URL_MST_ID =UMT.URL_ID AND '+@STRCATEGORYCONDITION+' " + Environment.NewLine;
            strQuery = strQuery + "                           AND COMPUTER_USER_ID= @COMPUTER_USER_ID AND CAST(VISITED_TIME AS DATE)= CONVERT(DATE,GETDATE(),101) ORDER BY URL_LOG_ID DESC) SELECT TOP 1 @URL_NAME=URL FROM URL_TEMP'; " + Environment.NewLine;
            // Only @COMPUTER_USER_ID and @URL_NAME are used as real parameters inside the dynamic
            // text. @URL_NAME comes back through OUTPUT, while @THRESHOLD and the category id are
            // already written into the string.
            strQuery = strQuery + "                       EXEC sys.sp_executesql @STRCATEGORYURL ,N'@THRESHOLD INTEGER, @STRTEMPCATEGORYID VARCHAR(256), @COMPUTER_USER_ID INTEGER, @URL_NAME VARCHAR(3000) OUTPUT ', @THRESHOLD, @STRTEMPCATEGORYID,@COMPUTER_USER_ID,@URL_NAME OUTPUT; " + Environment.NewLine;
            // Joins the category name and the URL with a comma, for example "News,some-url". If no
            // URL matched, @URL_NAME is NULL, and under the default CONCAT_NULL_YIELDS_NULL
            // setting the whole details text becomes NULL.
            strQuery = strQuery + "                       SET @DETAILS_NAME=@DETAILS_NAME+ ','+ @URL_NAME; " + Environment.NewLine;
            strQuery = strQuery + "                   END " + Environment.NewLine;
            strQuery = strQuery + "           END " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            // Always returns one row. For alert types other than 0 or 1, DETAILS_NAME stays NULL.
            strQuery = strQuery + " SELECT @ALERT_NAME AS [ALERT_NAME], @DETAILS_NAME AS [DETAILS_NAME], @EMAIL AS [EMAIL]; " + Environment.NewLine;
            strQuery = strQuery + " END; ";

            return strQuery;
        }

        /// <summary>
        /// Builds ALLOWED_LIST_GET_AP, which lists the devices on a group's allowed list along with
        /// their computer names.
        /// </summary>
        private string ALTER_ALLOWED_LIST_GET_AP()
        {
            strQuery = " ALTER PROCEDURE [dbo].[ALLOWED_LIST_GET_AP] " + Environment.NewLine;
            strQuery = strQuery + " @GROUP_ID INTEGER " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @DEVICE_LIST_ID INTEGER; " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @PRODUCT_ID VARCHAR(255); " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @DESCRIPTION VARCHAR(255); " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @DEVICE_TYPE SMALLINT; " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @ACTIVE_STATUS SMALLINT; " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @COMPUTER_NAME VARCHAR(100); " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @LAST_CONNECTED TIMESTAMP; " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @FILTER_STATUS SMALLINT; " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @AP_SERVERMODE SMALLINT; " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " /*SELECT APP_SERVER_MOD FROM SETTINGS_TABLE INTO :AP_SERVERMODE; " + Environment.NewLine;
            strQuery = strQuery + " IF (AP_SERVERMODE = 1) THEN " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + " USER MODE " + Environment.NewLine;
            strQuery = strQuery + " SUSPEND; " + Environment.NewLine;
            strQuery = strQuery + " END " + Environment.NewLine;
            strQuery = strQuery + " ELSE */ " + Environment.NewLine;
            strQuery = strQuery + " \tBEGIN " + Environment.NewLine;
            strQuery = strQuery + " \t/* PC MODE */ " + Environment.NewLine;
            strQuery = strQuery + " \t\tSELECT DLT.DEVICELIST_ID as [DEVICE_LIST_ID], " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tDAT.FILTER_STATUS as [FILTER_STATUS], " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tDLT.PRODUCT_ID as [PRODUCT_ID], " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tDLT.PRODUCT_DESC as [DESCRIPTION], " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tDLT.DEVICE_TYPE as [DEVICE_TYPE], " + Environment.NewLine;
            // ACTIVE_STATUS is the number of allowed-list rows for this device in the group. It is
            // 0 when there are none and above 1 when there are duplicates.
            strQuery = strQuery + " \t\t\t(SELECT COUNT(DEVICELIST_ID) FROM DEVICE_ALLOWEDLIST_TABLE  WHERE GROUP_ID = @GROUP_ID AND DEVICELIST_ID = DLT.DEVICELIST_ID) AS [ACTIVE_STATUS],  " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tCT.COMPUTER_NAME as [COMPUTER_NAME],  " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tDLT.LAST_CONNECTED as [LAST_CONNECTED] " + Environment.NewLine;
            strQuery = strQuery + " \t\tFROM DEVICELIST_TABLE DLT  " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tLEFT JOIN COMPUTER_TABLE CT ON DLT.COMPUTER_ID = CT.COMPUTER_ID " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tLEFT JOIN DEVICE_ALLOWEDLIST_TABLE DAT ON DAT.DEVICELIST_ID = DLT.DEVICELIST_ID  " + Environment.NewLine;
            // Filtering on a DAT column removes every device with no allowed-list row for the
            // group, even though the join to DAT is a LEFT JOIN.
            strQuery = strQuery + " \t\tWHERE DAT.GROUP_ID=@GROUP_ID " + Environment.NewLine;
            strQuery = strQuery + " \tEND " + Environment.NewLine;
            strQuery = strQuery + " END; ";
            return strQuery;
        }

        /// <summary>
        /// Builds BLACKLIST_REMOVE_BC, which deletes a group's blacklist entries for one URL and
        /// returns RETVAL 1 if any existed, or 0 if none did.
        /// </summary>
        private string ALTER_BLACKLIST_REMOVE_BC()
        {
            strQuery = " ALTER PROCEDURE [dbo].[BLACKLIST_REMOVE_BC] " + Environment.NewLine;
            strQuery = strQuery + " @GROUP_ID INTEGER,  " + Environment.NewLine;
            strQuery = strQuery + " @URL NVARCHAR(255) " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            // NOCOUNT suppresses the "rows affected" messages from the deletes, so the caller only
            // sees the final RETVAL result set.
            strQuery = strQuery + " SET NOCOUNT ON; " + Environment.NewLine;
            // 0 works as the "no match" marker. The IF below depends on the select leaving it
            // unchanged when no row is found.
            strQuery = strQuery + " DECLARE @BLACKLIST_ID INT = 0; " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @RETVAL INT=0; " + Environment.NewLine;
            // If several rows match, the variable keeps the value from the last one read. Only the
            // zero or non-zero test matters here; the cursor then deletes every match.
            strQuery = strQuery + " SELECT @BLACKLIST_ID = G.BLACKLIST_ID FROM GROUP_BLACKLIST_TABLE G, URL_TABLE U WHERE U.URL = @URL  AND G.URL_ID = U.URL_ID AND G.GROUP_ID = @GROUP_ID ; " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + "   IF (@BLACKLIST_ID <> 0) " + Environment.NewLine;
            strQuery = strQuery + "       BEGIN " + Environment.NewLine;
            strQuery = strQuery + "           SET  @RETVAL =0; " + Environment.NewLine;
            strQuery = strQuery + "               --If there are blacklists present then fetch all blacklisted ids and then delete them. " + Environment.NewLine;
            // The cursor reruns the same filter, so it covers every matching blacklist row for
            // this group and URL, not only the one found above.
            strQuery = strQuery + "           DECLARE curBlackListID CURSOR FOR SELECT G.BLACKLIST_ID FROM GROUP_BLACKLIST_TABLE G, URL_TABLE U WHERE U.URL = @URL  AND G.URL_ID = U.URL_ID AND G.GROUP_ID = @GROUP_ID ; " + Environment.NewLine;
            strQuery = strQuery + "    " + Environment.NewLine;
            strQuery = strQuery + "           OPEN curBlackListID; " + Environment.NewLine;
            strQuery = strQuery + "           FETCH NEXT FROM curBlackListID INTO @BLACKLIST_ID; " + Environment.NewLine;
            strQuery = strQuery + "           WHILE @@FETCH_STATUS = 0 " + Environment.NewLine;
            strQuery = strQuery + "               BEGIN " + Environment.NewLine;
            strQuery = strQuery + "                   DELETE FROM GROUP_BLACKLIST_TABLE WHERE (BLACKLIST_ID = @BLACKLIST_ID); " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + "                   FETCH NEXT FROM curBlackListID INTO @BLACKLIST_ID; " + Environment.NewLine;
            strQuery = strQuery + "               END " + Environment.NewLine;
            // Set after the loop has deleted all fetched rows; the cursor is then closed and
            // released so the name can be declared again on the next call.
            strQuery = strQuery + "           SET  @RETVAL =1; " + Environment.NewLine;
            strQuery = strQuery + "           CLOSE curBlackListID; " + Environment.NewLine;
            strQuery = strQuery + "           DEALLOCATE curBlackListID; " + Environment.NewLine;
            strQuery = strQuery + "       END " + Environment.NewLine;
            strQuery = strQuery + "END " + Environment.NewLine;
            // Runs on both paths, so the caller always gets exactly one row with RETVAL 0 or 1.
            strQuery = strQuery + " SELECT @RETVAL AS RETVAL; " + Environment.NewLine;
            strQuery = strQuery + " END ";
            return strQuery;
        }

        /// <summary>
        /// Builds BROWSER_GET_EXE_NAME_EXIST_BC, which reports whether an executable name is listed
        /// in BROWSERLIST_TABLE_BC.
        /// </summary>
        private string ALTER_BROWSER_GET_EXE_NAME_EXIST_BC()
        {
            strQuery = " ALTER PROCEDURE [dbo].[BROWSER_GET_EXE_NAME_EXIST_BC] " + Environment.NewLine;
            strQuery = strQuery + " @EXE_NAME NVARCHAR(MAX) " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @INTCOUNT INTEGER; " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @STATUS INTEGER; " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + " SET @STATUS=0; " + Environment.NewLine;
            // UPPER on both sides makes the match ignore case, so 'App.exe' matches a stored
            // 'APP.EXE'. Leading or trailing spaces are not trimmed.
            strQuery = strQuery + " SELECT @INTCOUNT= COUNT(EXE_NAME) FROM BROWSERLIST_TABLE_BC WHERE UPPER(EXE_NAME)=UPPER(@EXE_NAME) ; " + Environment.NewLine;
            strQuery = strQuery + " IF(@INTCOUNT>0) " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + " SET @STATUS=1; " + Environment.NewLine;
            strQuery = strQuery + " END " + Environment.NewLine;
            // The result column is literally named "@STATUS", so callers read it by that name. The
            // value is 1 when at least one row matched and 0 otherwise.
            strQuery = strQuery + " SELECT @STATUS as [@STATUS]; " + Environment.NewLine;
            strQuery = strQuery + " END;";
            return strQuery;
        }

        private string ALTER_SP_BYPASS_GET_EXE_NAME_EXIST_BC()
        {
            // Declares a local strQuery that hides the field, so this builder leaves the shared
            // field untouched. The returned text is used the same way.
            string strQuery = " ALTER PROCEDURE [dbo].[BYPASS_GET_EXE_NAME_EXIST_BC] " + Environment.NewLine;
            strQuery = strQuery + " @EXE_NAME VARCHAR(MAX) " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + " DECLARE  @INTCOUNT INTEGER; " + Environment.NewLine;
            strQuery = strQuery + " declare  @STATUS SMALLINT; " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + " SET @STATUS=0; " + Environment.NewLine;
            strQuery = strQuery + " \tSELECT @INTCOUNT=COUNT(EXE_NAME) FROM BYPASS_COMMON_TABLE " + Environment.NewLine;
            strQuery = strQuery + " \tWHERE UPPER(EXE_NAME)=UPPER(@EXE_NAME) ; " + Environment.NewLine;
            strQuery = strQuery + " \t\tIF(@INTCOUNT>0) " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tBEGIN " + Environment.NewLine;
            strQuery = strQuery + " \t\t\t\tSET @STATUS=1; " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tEND " + Environment.NewLine;
            strQuery = strQuery + " \t\tELSE " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tBEGIN " + Environment.NewLine;
            strQuery = strQuery + " \t\t\t\tSET @STATUS=0; " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tEND " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " SELECT @STATUS as [@STATUS]; " + Environment.NewLine;
            strQuery = strQuery + " END; ";

            return strQuery;
        }

        /// <summary>
        /// Builds DEVICE_BLOCK_SET_STATUS_AP, which changes only BLOCK_MESSAGE on the block rows
        /// that match both the object id and the type. If nothing matches, nothing changes, and no
        /// result set is returned.
        /// </summary>
        private string ALTER_DEVICE_BLOCK_SET_STATUS_AP()
        {
            strQuery = " ALTER PROCEDURE [dbo].[DEVICE_BLOCK_SET_STATUS_AP] " + Environment.NewLine;
            strQuery = strQuery + " @OBJECT_ID INTEGER, " + Environment.NewLine;
            strQuery = strQuery + " @OBJECT_TYPE SMALLINT, " + Environment.NewLine;
            strQuery = strQuery + " @BLOCK_MESSAGE VARCHAR(400) " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + " \t/* Procedure body */ " + Environment.NewLine;
            strQuery = strQuery + " \tUPDATE DEVICE_BLOCK_TABLE SET BLOCK_MESSAGE = @BLOCK_MESSAGE WHERE " + Environment.NewLine;
            strQuery = strQuery + " \tOBJECT_ID = @OBJECT_ID AND OBJECT_TYPE=@OBJECT_TYPE; " + Environment.NewLine;
            strQuery = strQuery + " END ";

            return strQuery;
        }

        /// <summary>
        /// Builds DEVICE_IMPORT_LIST_AP, which adds a device to DEVICELIST_TABLE unless a row with
        /// the same product id exists. It returns the new row id, or 0.
        /// </summary>
        private string ALTER_DEVICE_IMPORT_LIST_AP()
        {
            strQuery = " ALTER PROCEDURE [dbo].[DEVICE_IMPORT_LIST_AP] " + Environment.NewLine;
            strQuery = strQuery + " @GROUP_ID INTEGER, " + Environment.NewLine;
            strQuery = strQuery + " @PRODUCT_ID VARCHAR(255), " + Environment.NewLine;
            strQuery = strQuery + " @PRODUCT_DESC VARCHAR(255), " + Environment.NewLine;
            strQuery = strQuery + " @DEVICE_TYPE SMALLINT, " + Environment.NewLine;
            strQuery = strQuery + " @LAST_CONNECTED VARCHAR(40) " + Environment.NewLine;
            strQuery = strQuery + "  " + Environment.NewLine;
            strQuery = strQuery + " AS " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @DEVICE_COUNT INTEGER; " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @COMPUTERID INTEGER; " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @RET_VAL INTEGER; " + Environment.NewLine;
            strQuery = strQuery + " DECLARE @_LAST_CONNECTED DATETIME; " + Environment.NewLine;
            strQuery = strQuery + " BEGIN " + Environment.NewLine;
            strQuery = strQuery + " SET @DEVICE_COUNT = 0; " + Environment.NewLine;
            strQuery = strQuery + " SET @RET_VAL = 0; " + Environment.NewLine;
            // Style 101 reads the text as mm/dd/yyyy. A string in another layout makes CONVERT
            // raise an error, and the procedure stops there.
            strQuery = strQuery + " SET @_LAST_CONNECTED=CONVERT(DATETIME,@LAST_CONNECTED,101); " + Environment.NewLine;
            // Compares product ids without regard to case, so an id differing only in letter case
            // counts as the same device and is not inserted again.
            strQuery = strQuery + " SELECT @DEVICE_COUNT=COUNT(*) FROM DEVICELIST_TABLE WHERE UPPER(PRODUCT_ID) = UPPER(@PRODUCT_ID); " + Environment.NewLine;
            strQuery = strQuery + " IF (@DEVICE_COUNT = 0) " + Environment.NewLine;
            strQuery = strQuery + " \tBEGIN " + Environment.NewLine;
            // The new device is linked to a computer in the requested group. TOP 1 without ORDER
            // BY takes whichever matching row the server returns first.
            strQuery = strQuery + " \tSELECT TOP 1 @COMPUTERID=COMPUTER_ID FROM GROUP_PC_VIEW WHERE GROUP_ID=@GROUP_ID; " + Environment.NewLine;
            strQuery = strQuery + " \tIF(@COMPUTERID IS NULL) " + Environment.NewLine;
            strQuery = strQuery + " \t\tBEGIN " + Environment.NewLine;
            // If the group has no computers, any computer already named in DEVICELIST_TABLE is
            // used instead.
            strQuery = strQuery + " \t\t\tSET @COMPUTERID= (SELECT TOP 1 COMPUTER_ID FROM DEVICELIST_TABLE); " + Environment.NewLine;
            strQuery = strQuery + " \t\tEND " + Environment.NewLine;
            // Still NULL only when the group has no computers and DEVICELIST_TABLE is empty.
            // Nothing is inserted then, and RET_VAL stays 0.
            strQuery = strQuery + " \tIF(@COMPUTERID IS NOT NULL) " + Environment.NewLine;
            strQuery = strQuery + " \t\tBEGIN " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tINSERT INTO DEVICELIST_TABLE(COMPUTER_ID,PRODUCT_ID, PRODUCT_DESC, DEVICE_TYPE,LAST_CONNECTED) " + Environment.NewLine;
            strQuery = strQuery + " \t\t\tVALUES(@COMPUTERID,@PRODUCT_ID,@PRODUCT_DESC, @DEVICE_TYPE,@_LAST_CONNECTED); " + Environment.NewLine;
            // SCOPE_IDENTITY gives the id created by this insert in this procedure, not one
            // produced by triggers or other sessions.
            strQuery = strQuery + " \t\t\tSET @RET_VAL=SCOPE_IDENTITY(); " + Environment.NewLine;
            strQuery = strQuery + " \t\tEND " + Environment.NewLine;
            strQuery = strQuery + " \tEND " + Environment.NewLine;
            // Returns 0 when the device already existed or no computer could be found, and
            // otherwise the new DEVICELIST row id.
            strQuery = strQuery + " SELECT @RET_VAL AS [RET_VAL]; " + Environment.NewLine;
            strQuery = strQuery + " END; ";

            return strQuery;
        }

        #endregion
    }
}
