/*
 * Copies three kinds of tracking logs (application usage, URL visits and bandwidth) from the
 * source database into destination tables. Master tables of distinct applications, domains and
 * URLs are built first, and each log row is then rewritten with the matching master ID.
 * Migrate_BR_TrackingData sets the order: application masters before APP_LOG_TABLE and its CURR
 * table, domain and URL masters before URL_LOG_TABLE, and the bandwidth URL master before
 * BW_LOG_TABLE. Log rows are read in ID windows and written as INSERT ... SELECT ... UNION ALL
 * statements, flushed every Config.g_LoopCount rows. The methods share the cached master
 * DataTables and the global Config.g_isdbFBorSQL flag, and they log errors instead of rethrowing
 * them.
 */
using obviTor = DBCompression.obviTor;
namespace FBtoSQL.MigrateTables
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// One instance carries the master-table caches from the master-building steps to the
    /// log-insert steps, so the steps have to run on the same object in the order
    /// Migrate_BR_TrackingData uses. If a cache is still empty when rows are inserted, every ID
    /// lookup throws inside its try and the row is skipped.
    /// </summary>
    public class TrackingDataMigration
    {
        /// <summary>
        /// Reset to zero at the start of BatchCallBW_LOG_TABLE.
        /// </summary>
        private int intMigratedCount = 0;
        /// <summary>
        /// Set by BulkInsert_APP to the row count of the table it receives, stored as text.
        /// </summary>
        private string totalRows = "";
        /// <summary>
        /// URL_ID/URL pairs from URL_MASTER_TABLE, loaded by BatchCallURL_LOG_TABLE.
        /// InsertURL_LOG_TABLE_Test turns each log row's URL into a URL_ID by searching this table,
        /// so the table must be loaded before that method runs.
        /// </summary>
        private DataTable dt_URL_MST_TABLE = new DataTable();
        /// <summary>
        /// DOMAIN_ID/DOMAIN_URL pairs from DOMAIN_TABLE. InsertDOMAIN_TABLE fills it after
        /// inserting domains, and BatchCallURL_LOG_TABLE reloads it. Both URL log insert paths read
        /// DOMAIN_ID from it.
        /// </summary>
        private DataTable dt_URL_DOMAIN_MST_TABLE = new DataTable();
        /// <summary>
        /// BW_ID/BW_URL pairs, filled at the end of InsertBW_URL_MAST_TABLE.
        /// InsertBW_LOG_TABLE_Test reads each log row's BW_ID from it, which is why the bandwidth
        /// master step must come before BatchCallBW_LOG_TABLE.
        /// </summary>
        private DataTable dt_BW_URL_MST_TABLE = new DataTable();
        /// <summary>
        /// APP_ID/APP_NAME/APP_DESC rows, loaded by BatchCallAPP_LOG_TABLE. Both application log
        /// inserters search it for an exact name-and-description match.
        /// </summary>
        private DataTable dt_APP_MST_TABLE = new DataTable();
        private int intTotalURLCount = 0;

        /// <summary>
        /// Runs only the blocks that the three config flags turn on. Within each block the master
        /// step runs before the log step, because the log inserts resolve IDs from caches the
        /// master steps fill. Example: with only Config.g_blnURLBandwidth set, the second block
        /// still runs, so the domain and URL masters and URL_LOG_TABLE are migrated before the
        /// bandwidth block.
        /// </summary>
        public void Migrate_BR_TrackingData()
        {
            GeneralMethods objGeneral = new GeneralMethods();
            // Both application fill methods add to APP_MASTER_TABLE before BatchCallAPP_LOG_TABLE
            // loads dt_APP_MST_TABLE. APP_LOG_TABLE_CURR reads that cache without reloading it, so
            // it has to stay last in this block.
            if (Config.g_blnMigrateAPTrackingData)
            {
                FillApplicationTable();
                FillApplicationTable_CurrTable();
                objGeneral.UpdateUI_Text("Migrating APP_LOG_TABLE....    ");
                BatchCallAPP_LOG_TABLE();
                objGeneral.UpdateUI_Text("Migrating APP_LOG_TABLE_CURR....    ");
                APP_LOG_TABLE_CURR();
            }
            // DOMAIN_TABLE and URL_MAST_TABLE populate the destination masters.
            // BatchCallURL_LOG_TABLE then reloads both caches from those tables before any URL log
            // row is inserted.
            if (Config.g_blnURLBandwidth || Config.g_blnURL)
            {
                objGeneral.UpdateUI_Text("Creating Domain master table....    ");
                DOMAIN_TABLE();
                objGeneral.UpdateUI_Text("Creating URL master table....    ");
                URL_MAST_TABLE();
                objGeneral.UpdateUI_Text("Migrating URL_LOG_TABLE....    ");
                BatchCallURL_LOG_TABLE();
            }
            // BW_URL_MAST_TABLE leaves dt_BW_URL_MST_TABLE filled. BatchCallBW_LOG_TABLE does not
            // reload it, so this order is required.
            if (Config.g_blnURLBandwidth)
            {
                objGeneral.UpdateUI_Text("Creating Bandwidth URL master table....    ");
                BW_URL_MAST_TABLE();
                objGeneral.UpdateUI_Text("Migrating BW_LOG_TABLE....    ");
                BatchCallBW_LOG_TABLE();
            }
        }//Migrate_BR_TrackingData

        /// <summary>
        /// This method fetch the unique Application from App_Log_table and insert it to App_Master_table
        /// </summary>
        public void FillApplicationTable()
        {
            // Set to 0 before reading the source log tables, matching the inline comments that
            // mark these queries as Firebird. The insert helper switches the flag back to
            // Config.g_intDataBaseType for its writes.
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtUniqueApps = null;
            string strAPP_LOG_TABLE_Query = "";
            try
            {
                //Firebird 
                strAPP_LOG_TABLE_Query = "SELECT DISTINCT(APP_DESC), APP_NAME FROM APP_LOG_TABLE;";
                // DISTINCT applies to the whole select list, so the result holds each
                // APP_DESC/APP_NAME pair once. The parentheses around APP_DESC do not limit
                // DISTINCT to that column. The read covers the whole source table, not just the
                // migration date range.
                dtUniqueApps = objGeneral.ExecuteQueryDataTable(strAPP_LOG_TABLE_Query);
                if (dtUniqueApps.Rows.Count > 0)
                {
                    // With false, the overload never runs its existence check: iAPPDataCount keeps
                    // its initial 0, so every pair read here is appended to the insert.
                    Insert_APP_MASTER_TABLE(dtUniqueApps, false); //Insert to Application_master_table
                }
                else { clsLogToFile.WriteFile("No Application data found....", clsLogToFile.LOGTYPE.LogInfo, true); }
            }
            catch (Exception ex)
            {
                // A failed read or insert is logged and swallowed, so Migrate_BR_TrackingData
                // moves on to the next step.
                objGeneral.LogException(ex);
            }
        }

        /// <summary>
        /// This method fetch the unique Application from App_Log_table_Curr and insert it to App_Master_table if not present already.
        /// </summary>
        public void FillApplicationTable_CurrTable()
        {
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtUniqueApps = null;
            string strAPP_LOG_TABLE_Query = "";
            try
            {
                // Same distinct-pair read as FillApplicationTable, but taken from the CURR table.
                // It must run after FillApplicationTable so that the check below sees the pairs
                // already added.
                strAPP_LOG_TABLE_Query = "SELECT DISTINCT(APP_DESC), APP_NAME FROM APP_LOG_TABLE_CURR ;";
                dtUniqueApps = objGeneral.ExecuteQueryDataTable(strAPP_LOG_TABLE_Query);
                if (dtUniqueApps.Rows.Count > 0)
                {
                    // With true, each pair is counted in APP_MASTER_TABLE with UPPER on both sides
                    // before it is appended. A pair that differs only in letter case from an
                    // existing row is treated as present and is not inserted again.
                    Insert_APP_MASTER_TABLE(dtUniqueApps, true);
                }
                else { clsLogToFile.WriteFile("No Application data found....", clsLogToFile.LOGTYPE.LogInfo, true); }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }

        /// <summary>
        /// This method inserts the unique Applications to App_master_Table
        /// </summary>
        /// <param name="dt">Datatable containing Unique Applications</param>
        private void Insert_APP_MASTER_TABLE(DataTable dt)
        {
            // Switches to the destination database, because both the existence check and the
            // insert run against APP_MASTER_TABLE there.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            string strCheckAppExists = "";
            string strAPP_NAME = "";
            string strAPP_DESC = "";
            StringBuilder strAPPTableQuery = new StringBuilder();
            int iAPPDataCount = 0;
            try
            {
                // Starts one INSERT ... SELECT statement. Each new pair adds a SELECT branch, and
                // all branches go to the server in a single call at the end.
                strAPPTableQuery.Append("INSERT INTO APP_MASTER_TABLE (APP_NAME,APP_DESC) ");
                for (int i1 = 0; i1 < dt.Rows.Count; i1++)
                {
                    strAPP_NAME = objGeneral.checkForSingleQuotes(dt.Rows[i1]["APP_NAME"].ToString());
                    strAPP_DESC = objGeneral.checkForSingleQuotes(dt.Rows[i1]["APP_DESC"].ToString());
                    // Costs one round trip per row. Names and descriptions have already passed
                    // through checkForSingleQuotes, because they are wrapped in quote literals
                    // here.
                    strCheckAppExists = "SELECT COUNT(*) FROM APP_MASTER_TABLE WHERE UPPER(APP_NAME )=UPPER('" + strAPP_NAME + "') AND UPPER(APP_DESC)= UPPER('" + strAPP_DESC + "')";
                    iAPPDataCount = Convert.ToInt32(objGeneral.ExecuteQueryDataTable(strCheckAppExists).Rows[0][0].ToString());
                    if (iAPPDataCount == 0)//Application does not exists in the APP_MASTER_TABLE
                    {
                        // Joins SELECT branches; each branch supplies one (APP_NAME, APP_DESC) row
                        // to the insert.
                        if (i1 != 0)
                        {
                            strAPPTableQuery.Append("  UNION ALL  ");
                        }
                        strAPPTableQuery.Append("SELECT '" + strAPP_NAME + "', '" + strAPP_DESC + "'");
                        strAPPTableQuery.Append(Environment.NewLine);
                    }
                }
                // Runs only when at least one branch was added. If every pair already exists, the
                // builder holds only the INSERT header, which contains no SELECT, and nothing is
                // executed.
                if (strAPPTableQuery.ToString().Contains("SELECT"))
                {
                    // Reports dt's full row count, including any pairs that were skipped because
                    // they already existed.
                    objGeneral.UpdateUI_Text("Migrating " + dt.Rows.Count.ToString() + " rows to APP_MASTER_TABLE....   ");
                    objGeneral.ExecuteQuery(strAPPTableQuery.ToString());
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }

        }//Insert_APP_MASTER_TABLE

        /// <summary>
        /// Overloaded method to insert unique rows from APP_MASTER table.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="isFromAppCurrTable">if set to true will not insert the duplicate Unique row into master table which already exists</param>
        private void Insert_APP_MASTER_TABLE(DataTable dt, bool isFromAppCurrTable)
        {
            // Switches to the destination database for the existence checks and for each batched
            // insert.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            string strCheckAppExists = "";
            string strAPP_NAME = "";
            string strAPP_DESC = "";
            StringBuilder strAPPTableQuery = new StringBuilder();
            int iAPPDataCount = 0;
            // Number of SELECT branches in the statement now pending. It is reset to zero after
            // every flush, whether the flush succeeds or fails.
            int iCount = 0;
            try
            {
                strAPPTableQuery.Append("INSERT INTO APP_MASTER_TABLE (APP_NAME,APP_DESC) ");
                for (int i1 = 0; i1 < dt.Rows.Count; i1++)
                {
                    strAPP_NAME = objGeneral.checkForSingleQuotes(dt.Rows[i1]["APP_NAME"].ToString());
                    strAPP_DESC = objGeneral.checkForSingleQuotes(dt.Rows[i1]["APP_DESC"].ToString());

                    // Queries APP_MASTER_TABLE only when called for the CURR table. Otherwise
                    // iAPPDataCount stays 0 and every row counts as new.
                    if (isFromAppCurrTable)
                    {
                        strCheckAppExists = "SELECT COUNT(*) FROM APP_MASTER_TABLE WHERE UPPER(APP_NAME )=UPPER('" + strAPP_NAME + "') AND UPPER(APP_DESC) = UPPER('" + strAPP_DESC + "')";
                        iAPPDataCount = Convert.ToInt32(objGeneral.ExecuteQueryDataTable(strCheckAppExists).Rows[0][0].ToString());
                    }
                    if (iAPPDataCount == 0)//Application does not exists in the APP_MASTER_TABLE
                    {
                        // UNION ALL is added only when the pending statement already has a branch,
                        // so a statement rebuilt after a flush starts directly with SELECT.
                        if (i1 != 0 && iCount != 0)
                        {
                            strAPPTableQuery.Append("  UNION ALL  ");
                        }
                        iCount++;
                        strAPPTableQuery.Append("SELECT '" + strAPP_NAME + "', '" + strAPP_DESC + "'");
                        strAPPTableQuery.Append(Environment.NewLine);
                    }

                    // Flushes on the last row if any branches are pending, or when the batch
                    // reaches Config.g_LoopCount. Example: with a loop count of 200 and 450 new
                    // rows, statements run at i1 = 199, 399 and 449, carrying 200, 200 and 50
                    // rows.
                    if ((dt.Rows.Count == i1 + 1 && iCount > 0) || iCount == Config.g_LoopCount)
                    {
                        try
                        {
                            strAPPTableQuery.Append(" GO ");
                            objGeneral.ExecuteQuery(strAPPTableQuery.ToString());
                            // The remaining figure is dt.Rows.Count minus i1, so the current row
                            // still counts as remaining. Example: a flush at i1 = 199 out of 450
                            // rows shows 251 remaining.
                            objGeneral.UpdateUI_Text("Migrated rows " + iCount.ToString() + " remaining " + (dt.Rows.Count - i1).ToString());
                            // The chained assignment sets iCount to 0 and then clears the
                            // builder's length. Re-adding the header lets the next branch continue
                            // a fresh INSERT.
                            strAPPTableQuery.Length = iCount = 0;
                            strAPPTableQuery.Append("INSERT INTO APP_MASTER_TABLE (APP_NAME,APP_DESC)");
                        }
                        catch (Exception ex)
                        {
                            // A failed batch is logged and dropped. Its rows are not retried, and
                            // the loop continues with a new statement.
                            objGeneral.LogException(ex);
                            strAPPTableQuery.Length = iCount = 0;
                            strAPPTableQuery.Append("INSERT INTO APP_MASTER_TABLE (APP_NAME,APP_DESC)");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }

        }//Insert_APP_MASTER_TABLE


        /// <summary>
        /// This method fetches the distinct Domains from URL_Log_table and invokes InsertDOMAIN_TABLE method to insert unique domains to Domain_Master_Table
        /// </summary>
        public void DOMAIN_TABLE()
        {
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtDomainNames = null;
            string strDomainQuery = "";
            try
            {
                //Firebird 
                strDomainQuery = "SELECT DISTINCT(LOWER(DOMAIN_URL)) AS DOMAIN_URL FROM URL_LOG_TABLE ;";
                dtDomainNames = new DataTable();
                dtDomainNames = objGeneral.ExecuteQueryDataTable(strDomainQuery);
                // With no domains, InsertDOMAIN_TABLE does not run and the domain cache is not
                // refreshed here. BatchCallURL_LOG_TABLE loads that cache again in any case.
                if (dtDomainNames.Rows.Count > 0)
                {
                    InsertDOMAIN_TABLE(dtDomainNames);
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
                // Writes the failing query text next to the exception, so the statement can be
                // rerun by hand.
                clsLogToFile.WriteFile("DOMAIN_TABLE Query: " + strDomainQuery, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// This method fetches the distinct URL from URL_Log_table and invokes InsertURL_MAST_TABLE method to insert unique URL to URL_Master_Table
        /// </summary>
        public void URL_MAST_TABLE()
        {
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtURLs = null;
            string strURLQuery = "";
            try
            {
                //Firebird 
                strURLQuery = "SELECT DISTINCT(URL) AS URL FROM URL_LOG_TABLE ;";
                dtURLs = new DataTable();
                dtURLs = objGeneral.ExecuteQueryDataTable(strURLQuery);
                if (dtURLs.Rows.Count > 0)
                {
                    // InsertURL_MAST_TABLE does not refresh dt_URL_MST_TABLE. That cache is loaded
                    // later by BatchCallURL_LOG_TABLE.
                    InsertURL_MAST_TABLE(dtURLs);
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
                // This entry uses the same DOMAIN_TABLE Query prefix as the domain step; the query
                // text that follows tells the two apart.
                clsLogToFile.WriteFile("DOMAIN_TABLE Query: " + strURLQuery, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// This method fetches the distinct URL from BW_Log_table and invokes InsertBW_URL_MAST_TABLE method to insert unique URL to BW_URL_MAST_Table
        /// </summary>
        public void BW_URL_MAST_TABLE()
        {
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtURLs = null;
            string strURLQuery = "";

            try
            {
                //Firebird 
                strURLQuery = "SELECT DISTINCT(URL) AS URL FROM BW_LOG_TABLE ;";
                dtURLs = new DataTable();
                dtURLs = objGeneral.ExecuteQueryDataTable(strURLQuery);
                if (dtURLs.Rows.Count > 0)
                {
                    InsertBW_URL_MAST_TABLE(dtURLs);
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
                clsLogToFile.WriteFile("DOMAIN_TABLE Query: " + strURLQuery, clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// This method inserts the unique url to BW_URL_MAST_TABLE
        /// </summary>
        /// <param name="dt">Datatable containing Unique URL's</param>
        private void InsertBW_URL_MAST_TABLE(DataTable dt)
        {
            // Switches to the destination database; BW_URL_MAST_TABLE and its reload below are
            // both there.
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            obviTor objDataTable = new obviTor();
            GeneralMethods objGeneral = new GeneralMethods();
            StringBuilder strURLMasterTableQuery = new StringBuilder();
            string strBW_URL = "";
            string strMasterTableQuery = "";
            int iCount = 0;
            try
            {
                Config.g_isdbFBorSQL = Config.g_intDataBaseType;
                // Opens the first batched INSERT ... SELECT statement. Each URL adds one SELECT
                // branch.
                strURLMasterTableQuery.Append("INSERT INTO BW_URL_MAST_TABLE (BW_URL)");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The URL is escaped for a quote literal and then trimmed. A URL that is empty
                    // after trimming adds no branch and does not count toward the batch size.
                    strBW_URL = objGeneral.checkForSingleQuotes(dt.Rows[i]["URL"].ToString()).Trim();
                    if (strBW_URL != string.Empty)
                    {
                        // A separator is added only when the pending statement already holds a
                        // branch.
                        if (i != 0 && iCount != 0)
                        {
                            strURLMasterTableQuery.Append("  UNION ALL  ");
                        }
                        iCount++;
                        strMasterTableQuery = "SELECT '" + strBW_URL + "'";
                        strURLMasterTableQuery.Append(strMasterTableQuery);
                        strURLMasterTableQuery.Append(Environment.NewLine);

                        // Sends the statement at the last row or when iCount reaches
                        // Config.g_LoopCount. Example: with a loop count of 200 and 250 non-blank
                        // URLs, it runs at the 200th URL and again at the last.
                        if (dt.Rows.Count == i + 1 || iCount == Config.g_LoopCount)
                        {
                            try
                            {
                                strURLMasterTableQuery.Append(" GO ");
                                objGeneral.ExecuteQuery(strURLMasterTableQuery.ToString());
                                objGeneral.UpdateUI_Text("Migrated rows " + iCount.ToString() + " remaining " + (dt.Rows.Count - i).ToString());
                                // Clears the counter and builder together, then re-adds the header
                                // so the next URL starts a new statement.
                                strURLMasterTableQuery.Length = iCount = 0;
                                strURLMasterTableQuery.Append("INSERT INTO BW_URL_MAST_TABLE (BW_URL)");
                            }
                            catch (Exception)
                            {
                                strURLMasterTableQuery.Length = 0;
                            }
                        }
                    }
                }//For close
                // Reloads the whole master table after all batches. The cache therefore includes
                // rows that existed before this run, and InsertBW_LOG_TABLE_Test can resolve their
                // IDs too.
                dt_BW_URL_MST_TABLE = objGeneral.ExecuteQueryDataTable("SELECT BW_ID, BW_URL FROM BW_URL_MAST_TABLE");

            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//InsertBW_URL_MAST_TABLE

        /// <summary>
        /// This method inserts the unique url to URL_MASTER_TABLE
        /// </summary>
        /// <param name="dt">Datatable containing Unique URL's</param>
        private void InsertURL_MAST_TABLE(DataTable dt)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            obviTor objDataTable = new obviTor();
            GeneralMethods objGeneral = new GeneralMethods();
            StringBuilder strURLMasterTableQuery = new StringBuilder();
            string strURL = "";
            string strMasterTableQuery = "";
            int iCount = 0;
            try
            {
                Config.g_isdbFBorSQL = Config.g_intDataBaseType;
                // Same batching scheme as InsertBW_URL_MAST_TABLE, but it writes URL_MASTER_TABLE
                // and does not reload a cache at the end.
                strURLMasterTableQuery.Append("INSERT INTO URL_MASTER_TABLE (URL)");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Blank URLs are dropped after trimming, so they add no branch and no count.
                    strURL = objGeneral.checkForSingleQuotes(dt.Rows[i]["URL"].ToString()).Trim();
                    if (strURL != string.Empty)
                    {
                        if (i != 0 && iCount != 0)
                        {
                            strURLMasterTableQuery.Append("  UNION ALL  ");
                        }
                        iCount++;
                        strMasterTableQuery = "SELECT '" + strURL + "'";
                        strURLMasterTableQuery.Append(strMasterTableQuery);
                        strURLMasterTableQuery.Append(Environment.NewLine);

                        // Example: with Config.g_LoopCount at 200 and 450 non-blank URLs, the
                        // statement is sent after 200, 400 and 450 URLs.
                        if (dt.Rows.Count == i + 1 || iCount == Config.g_LoopCount)
                        {
                            try
                            {
                                strURLMasterTableQuery.Append(" GO ");
                                objGeneral.ExecuteQuery(strURLMasterTableQuery.ToString());
                                // dt.Rows.Count minus i includes the current row in the remaining
                                // figure.
                                objGeneral.UpdateUI_Text("Migrated rows " + iCount.ToString() + " remaining " + (dt.Rows.Count - i).ToString());
                                strURLMasterTableQuery.Length = iCount = 0;
                                strURLMasterTableQuery.Append("INSERT INTO URL_MASTER_TABLE (URL)");
                            }
                            catch (Exception)
                            {
                                strURLMasterTableQuery.Length = 0;
                            }
                        }
                    }
                }//For close
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//InsertURL_MAST_TABLE

        /// <summary>
        /// This method inserts the unique domains to Domain_masterTable
        /// </summary>
        /// <param name="dt">Datatable containing Unique domains</param>
        private void InsertDOMAIN_TABLE(DataTable dt)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            obviTor objDataTable = new obviTor();
            GeneralMethods objGeneral = new GeneralMethods();
            StringBuilder strDomainQuery = new StringBuilder();
            string strDomainName = "";
            string strDomainLinkerQuery = "";
            int iCount = 0;
            try
            {
                // Domains are batched the same way as URLs, but every row adds a branch here,
                // blank or not.
                strDomainQuery.Append("INSERT INTO DOMAIN_TABLE (DOMAIN_URL)");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    strDomainName = objGeneral.checkForSingleQuotes(dt.Rows[i]["DOMAIN_URL"].ToString()).Trim();
                    if (i != 0 && iCount != 0)
                    {
                        strDomainQuery.Append("  UNION ALL  ");
                    }
                    iCount++;
                    strDomainLinkerQuery = "SELECT '" + strDomainName + "'";
                    strDomainQuery.Append(strDomainLinkerQuery);
                    strDomainQuery.Append(Environment.NewLine);

                    // The batch size here is a fixed 200 rows, not Config.g_LoopCount. Example:
                    // 450 domains are sent as 200, 200 and 50 rows, at i = 199, 399 and 449.
                    if (dt.Rows.Count == i + 1 || iCount == 200)
                    {
                        try
                        {
                            strDomainQuery.Append(" GO ");
                            objGeneral.ExecuteQuery(strDomainQuery.ToString());
                            objGeneral.UpdateUI_Text("Migrated rows " + iCount.ToString() + " remaining " + (dt.Rows.Count - i).ToString());
                            // Clears the counter and builder, then rebuilds the header for the
                            // next batch.
                            strDomainQuery.Length = iCount = 0;
                            strDomainQuery.Append("INSERT INTO DOMAIN_TABLE (DOMAIN_URL)");
                        }
                        catch (Exception)
                        {
                            strDomainQuery.Length = 0;
                        }
                    }
                } //For close

                // Reloads every DOMAIN_ID/DOMAIN_URL pair so the URL log insert can map domains to
                // IDs. BatchCallURL_LOG_TABLE reloads this cache again before it uses it.
                dt_URL_DOMAIN_MST_TABLE = objGeneral.ExecuteQueryDataTable("SELECT DOMAIN_ID,DOMAIN_URL FROM DOMAIN_TABLE");

            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//InsertDOMAIN_TABLE


        /// <summary>
        /// This method creates a help table to link domains from App_DB and DestinationDB
        /// </summary>
        private void CREATE_DOMAIN_LINKING_TABLE()
        {
            // Runs against the source database (flag 0), because the linker table is created
            // there.
            Config.g_isdbFBorSQL = 0;//set the flag to 0 for Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            string strQuery = "";

            //Check for table which is already present and drop it
            try
            {
                // The EXECUTE BLOCK checks rdb$relations and drops DOMAIN_LINKER_TABLE only if it
                // exists. A repeated run therefore recreates the table instead of failing on a
                // drop or a duplicate create.
                strQuery = "EXECUTE BLOCK AS BEGIN " + Environment.NewLine +
                    " IF (EXISTS(SELECT 1 FROM rdb$relations WHERE rdb$relation_name = 'DOMAIN_LINKER_TABLE')) " + Environment.NewLine +
                    " THEN BEGIN " + Environment.NewLine +
                    "     EXECUTE STATEMENT 'DROP TABLE DOMAIN_LINKER_TABLE;';" + Environment.NewLine +
                    " END " + Environment.NewLine +
                    "END";
                objGeneral.ExecuteQuery(strQuery);

                // Holds a source domain ID, a destination domain ID and the domain text, so each
                // domain can be paired across the two databases.
                strQuery = "CREATE TABLE DOMAIN_LINKER_TABLE (FB_DOMAIN_ID BIGINT,SQL_DOMAIN_ID BIGINT,DOMAIN_URL VARCHAR(10000));";
                objGeneral.ExecuteQuery(strQuery);

            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//CREATE_DOMAIN_LINKING_TABLE

        /// <summary>
        /// This method is a batch processor for migration of APP_LOG_TABLE
        /// </summary>
        public void BatchCallAPP_LOG_TABLE()
        {
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtAPPLogData = null;
            string strAPP_LOG_TABLE_Query = "";
            string sMaxID = "";
            string sMinID = "";
            int iTotalCount = 0;
            try
            {
                //Firebird 
                strAPP_LOG_TABLE_Query = "SELECT MIN(APP_ID), MAX(APP_ID),COUNT(APP_ID) FROM APP_LOG_TABLE WHERE APP_DATE >= '" + Config.g_dtpStartDate.ToString("MM/dd/yyyy") + "' AND APP_DATE  <='" + Config.g_dtpEndDate.AddDays(1).ToString("MM/dd/yyyy") + "' ;";
                // The window is APP_DATE >= start and APP_DATE <= end plus one day, in MM/dd/yyyy
                // text. The slash in that format is the current culture's date separator. Example:
                // an end date of 03/15 sends '03/16/yyyy' as the upper bound, inclusive here.
                dtAPPLogData = objGeneral.ExecuteQueryDataTable(strAPP_LOG_TABLE_Query);
                // MIN and MAX are NULL when no row matches, so their text is empty.
                // CheckStringIsEmpty is given "0" for that case, which keeps the later
                // Convert.ToInt32 calls on numbers.
                sMinID = objGeneral.CheckStringIsEmpty(dtAPPLogData.Rows[0][0].ToString(), "0");
                sMaxID = objGeneral.CheckStringIsEmpty(dtAPPLogData.Rows[0][1].ToString(), "0");
                // COUNT is never NULL, so an empty window arrives here as 0 and sends the method
                // to the no-data branch.
                iTotalCount = Convert.ToInt32(dtAPPLogData.Rows[0][2].ToString());

                // Set to 1 before loading the master cache, so APP_MASTER_TABLE is read where the
                // fill methods wrote it.
                Config.g_isdbFBorSQL = 1;
                // Loaded before the count check, so APP_LOG_TABLE_CURR still has a filled cache
                // even when APP_LOG_TABLE has no rows in the window.
                dt_APP_MST_TABLE = objGeneral.ExecuteQueryDataTable("SELECT APP_ID,APP_NAME,APP_DESC FROM APP_MASTER_TABLE");
                if (iTotalCount > 0)
                {
                    // Passes the ID bounds and the row count. APP_LOG_TABLE walks the ID range in
                    // windows instead of reading every matching row at once.
                    APP_LOG_TABLE(sMinID, sMaxID, iTotalCount);
                }
                else
                {
                    clsLogToFile.WriteFile("No Application data found....", clsLogToFile.LOGTYPE.LogInfo, true);
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }

        /// <summary>
        /// This method is a batch processor for migration of BW_LOG_TABLE
        /// </summary>
        public void BatchCallBW_LOG_TABLE()
        {
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtLogData = null;
            string strURL_LOG_TABLE_Query = "";
            string sMaxID = "";
            string sMinID = "";
            int iTotalCount = 0;
            // Reset before each bandwidth run.
            intMigratedCount = 0;
            try
            {
                //Firebird 
                strURL_LOG_TABLE_Query = "SELECT MIN(BW_LOG_ID), MAX(BW_LOG_ID),COUNT(BW_LOG_ID) FROM BW_LOG_TABLE WHERE VISITED_TIME >= '" + Config.g_dtpStartDate.ToString("MM/dd/yyyy") + "' AND VISITED_TIME <'" + Config.g_dtpEndDate.AddDays(1).ToString("MM/dd/yyyy") + "' ;";
                // The window is VISITED_TIME >= start and < end plus one day, so the whole end
                // date is included and the next midnight is not.
                dtLogData = objGeneral.ExecuteQueryDataTable(strURL_LOG_TABLE_Query);
                // MIN goes into sMaxID and MAX into sMinID. The call below passes (sMaxID,
                // sMinID), so BW_LOG_TABLE still receives MIN as MinID and MAX as MaxID; swapping
                // one line without the other would reverse the range.
                sMaxID = objGeneral.CheckStringIsEmpty(dtLogData.Rows[0][0].ToString(), "0");
                sMinID = objGeneral.CheckStringIsEmpty(dtLogData.Rows[0][1].ToString(), "0");
                iTotalCount = Convert.ToInt32(dtLogData.Rows[0][2].ToString());
                if (iTotalCount > 0)
                {
                    // A positive count starts the windowed read; zero counts only report that
                    // there is nothing to migrate.
                    BW_LOG_TABLE(sMaxID, sMinID, iTotalCount);
                }
                else
                {
                    objGeneral.UpdateUI_Text("No records found to migrate bandwidth data.....");
                    clsLogToFile.WriteFile("No records found to migrate bandwidth data.....", clsLogToFile.LOGTYPE.LogInfo, true);
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }

        /// <summary>
        /// This method is a batch processor for migration of URL_LOG_TABLE
        /// </summary>
        public void BatchCallURL_LOG_TABLE()
        {
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtURLLogData = null;
            string strURL_LOG_TABLE_Query = "";
            string sMaxID = "";
            string sMinID = "";
            int iTotalCount = 0;

            try
            {
                // Set to 1 to read the two master tables from the destination. The flag goes back
                // to 0 before the source log is queried, and the order of these three steps
                // matters.
                Config.g_isdbFBorSQL = 1;
                dt_URL_MST_TABLE = objGeneral.ExecuteQueryDataTable("SELECT URL_ID, URL FROM URL_MASTER_TABLE");
                // This reload replaces whatever InsertDOMAIN_TABLE left in the cache, so domains
                // inserted outside this run are included too.
                dt_URL_DOMAIN_MST_TABLE = objGeneral.ExecuteQueryDataTable("SELECT DOMAIN_ID,DOMAIN_URL FROM DOMAIN_TABLE");
                Config.g_isdbFBorSQL = 0;//set the flaf to Firebird

                // Same half-open date window as the bandwidth query: VISITED_TIME >= start and <
                // end plus one day.
                strURL_LOG_TABLE_Query = "SELECT MIN(URL_LOG_ID), MAX(URL_LOG_ID),COUNT(URL_LOG_ID) FROM URL_LOG_TABLE WHERE VISITED_TIME >= '" + Config.g_dtpStartDate.ToString("MM/dd/yyyy") + "' AND VISITED_TIME <'" + Config.g_dtpEndDate.AddDays(1).ToString("MM/dd/yyyy") + "' ;";
                dtURLLogData = objGeneral.ExecuteQueryDataTable(strURL_LOG_TABLE_Query);
                sMinID = objGeneral.CheckStringIsEmpty(dtURLLogData.Rows[0][0].ToString(), "0");
                sMaxID = objGeneral.CheckStringIsEmpty(dtURLLogData.Rows[0][1].ToString(), "0");
                iTotalCount = Convert.ToInt32(dtURLLogData.Rows[0][2].ToString());

                if (iTotalCount > 0)
                {
                    // Passes MIN, MAX and COUNT in their natural order.
                    URL_LOG_TABLE(sMinID, sMaxID, iTotalCount);
                }
                else
                {
                    objGeneral.UpdateUI_Text("No URL's to migrate...");
                    clsLogToFile.WriteFile("No URL's to migrate data..... ", clsLogToFile.LOGTYPE.LogInfo, true);
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//BatchCallURL_LOG_TABLE

        /// <summary>
        /// This inserts Logs to APP_Log_Table
        /// </summary>
        /// <param name="MinID">MinID to fetch the data</param>
        /// <param name="MaxID">MaxID to fetch the data</param>
        /// <param name="TotalCount">total number of records in the table</param>
        public void APP_LOG_TABLE(string MinID, string MaxID, int TotalCount)
        {
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtAppData = new DataTable();
            string strQuery = "";
            string sMinID = MinID;
            // The first exclusive upper bound comes from getMaxID_Initialise. Each later window
            // starts where the previous one ended.
            string sMaxID = objGeneral.getMaxID_Initialise(MinID, MaxID);
            int iTotalCount = TotalCount;
            int iBatchCount = 1;
            try
            {
                // i counts loop passes but is compared with the row count. The loop actually ends
                // because i is pushed to TotalCount once sMaxID reaches MaxID, after which only
                // sMinID < MaxID keeps it running.
                for (int i = 0; i < TotalCount || Convert.ToInt32(sMinID) < Convert.ToInt32(MaxID); i++)
                {
                    Config.g_isdbFBorSQL = 0;//set the flag to 0 for Firebird

                    // Marks this pass as the last full window: after i is set to TotalCount and
                    // then incremented, only the ID condition can keep the loop going.
                    if (Convert.ToInt32(MaxID) <= Convert.ToInt32(sMaxID))
                    {
                        i = TotalCount;
                    }

                    //Firebird
                    strQuery = " SELECT ALT.APP_NAME,ALT.START_TIME,ALT.END_TIME,ALT.ACTIVE_PERIOD,ALT.COMP_USER_ID,  ALT.BLOCKED_STATUS,ALT.TOTAL_TIME,ALT.APP_DESC,ALT.APP_DATE,ALT.APP_HOUR,ALT.ISALIVE, MT.SQL_CUID " +
                                " FROM APP_LOG_TABLE ALT " +
                                " INNER JOIN MIGRATIONTABLE MT ON MT.FB_CUID = ALT.COMP_USER_ID " +
                                " WHERE ALT.APP_ID >= " + sMinID + " AND ALT.APP_ID < " + sMaxID + ";";

                    dtAppData.Clear();
                    // The inner join on MIGRATIONTABLE replaces each source user ID with SQL_CUID.
                    // Rows whose user has no mapping are not returned, so they are never migrated.
                    dtAppData = objGeneral.ExecuteQueryDataTable(strQuery);
                    if (dtAppData.Rows.Count > 0)
                    {
                        // Subtracts the rows fetched from the running total for the progress
                        // message. Later passes clamp the total at 0, but the first pass can show
                        // a negative figure.
                        int iTemptotalCount = iTotalCount - dtAppData.Rows.Count;
                        iTotalCount = i == 0 ? iTemptotalCount : iTemptotalCount < 0 ? 0 : iTemptotalCount;

                        string strMsg = "Migrating  batch " + iBatchCount.ToString() + " with " + dtAppData.Rows.Count.ToString() + " records, remaining records " + iTotalCount.ToString();
                        objGeneral.UpdateUI_Text(strMsg);
                        // Each window's rows are batch-inserted right away, so the memory used is
                        // bounded by the window size.
                        InsertAPP_LOG_TABLE_Test(dtAppData);
                    }
                    sMinID = sMaxID;
                    int iTempMaxID = Convert.ToInt32(sMaxID) + Config.g_NextRecordsToFetch;
                    // The next bound is capped at MaxID and then raised by one. Example: MaxID
                    // 2500, fetch size 1000, current bound 1001 gives the next window [1001,
                    // 2002), then [2002, 2501), and the loop ends.
                    sMaxID = iTempMaxID > Convert.ToInt32(MaxID) ? MaxID : iTempMaxID.ToString();
                    sMaxID = (Convert.ToInt32(sMaxID) + 1).ToString();

                    iBatchCount += 1; //table migration batch            
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//APP_LOG_TABLE

        /// <summary>
        /// This inserts Logs to APP_Log_Table_currTable
        /// </summary>
        public void APP_LOG_TABLE_CURR()
        {
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtAppData = null;
            string strQuery = "";
            try
            {
                strQuery = " SELECT ALT.COMP_USER_ID,APP_NAME,APP_DESC,ALT.APP_DATE,ALT.APP_HOUR,  ALT.ACTIVE_PERIOD,ALT.BLOCKED_STATUS,ALT.ISALIVE,  MT.SQL_CUID " +
                           " FROM APP_LOG_TABLE_CURR ALT " +
                           " INNER JOIN MIGRATIONTABLE MT ON MT.FB_CUID = ALT.COMP_USER_ID;";
                dtAppData = new DataTable();
                // Reads the whole CURR table in one query, with no ID windows and no date filter.
                // Unmapped users are dropped by the inner join.
                dtAppData = objGeneral.ExecuteQueryDataTable(strQuery);
                if (dtAppData.Rows.Count > 0)
                {
                    // The insert path looks up APP_ID in dt_APP_MST_TABLE, which
                    // BatchCallAPP_LOG_TABLE must already have loaded.
                    InsertAPP_LOG_TABLE_CURR_Test(dtAppData);
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//APP_LOG_TABLE_CURR

        /// <summary>
        /// Walks BW_LOG_TABLE in half-open ID windows, the same way URL_LOG_TABLE does. MinID and
        /// MaxID arrive as the MIN and MAX IDs; BatchCallBW_LOG_TABLE swaps them twice.
        /// </summary>
        public void BW_LOG_TABLE(string MinID, string MaxID, int TotalCount)
        {
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtBWLogData = new DataTable();
            string strQuery = "";
            string sMinID = MinID;
            string sMaxID = objGeneral.getMaxID_Initialise(MinID, MaxID);
            int iTotalCount = TotalCount;
            int iBatchCount = 1;

            try
            {
                for (int i = 0; i < TotalCount || Convert.ToInt32(sMinID) < Convert.ToInt32(MaxID); i++)
                {
                    Config.g_isdbFBorSQL = 0;//set the flag to 0 for Firebird
                    // Once the current window reaches MaxID, i is forced to TotalCount, so the
                    // loop continues only while sMinID is still below MaxID.
                    if (Convert.ToInt32(MaxID) <= Convert.ToInt32(sMaxID)) { i = TotalCount; }

                    //Firebird-CR
                    strQuery = "SELECT BLT.COMPUTER_USER_ID,BLT.URL,BLT.DOMAIN_URL,BLT.SENT_BYTES,BLT.RECEIVED_BYTES,  " +
                               " BLT.VISITED_TIME,BLT.LAST_UPDATED,BLT.CATEGORY_IDS, MT.SQL_CUID " +
                               " FROM BW_LOG_TABLE BLT " +
                               " INNER JOIN MIGRATIONTABLE MT ON MT.FB_CUID = BLT.COMPUTER_USER_ID " +
                               " WHERE BLT.BW_LOG_ID >= " + sMinID + " AND BLT.BW_LOG_ID < " + sMaxID + ";";

                    dtBWLogData.Clear();
                    // The inner join drops log rows whose user has no MIGRATIONTABLE mapping. The
                    // mapped SQL_CUID becomes the destination user ID.
                    dtBWLogData = objGeneral.ExecuteQueryDataTable(strQuery);
                    if (dtBWLogData.Rows.Count > 0)
                    {
                        int iTemptotalCount = iTotalCount - dtBWLogData.Rows.Count;
                        // On the first pass the remaining figure can go negative; later passes
                        // clamp it at 0.
                        iTotalCount = i == 0 ? iTemptotalCount : iTemptotalCount < 0 ? 0 : iTemptotalCount;

                        string strMsg = "Migrating  batch " + iBatchCount.ToString() + " with " + dtBWLogData.Rows.Count.ToString() + " records, remaining records " + iTotalCount.ToString();
                        objGeneral.UpdateUI_Text(strMsg);
                        // Adds 10 ms per window; 1,000 windows add about 10 seconds.
                        System.Threading.Thread.Sleep(10);
                        InsertBW_LOG_TABLE_Test(dtBWLogData);
                    }
                    sMinID = sMaxID;
                    int iTempMaxID = Convert.ToInt32(sMaxID) + Config.g_NextRecordsToFetch;
                    // The final bound is MaxID plus one, so the row whose ID equals MaxID falls
                    // inside the last window. Example: IDs 1 to 2500 with a fetch size of 1000 and
                    // a first bound of 1001 give [1,1001), [1001,2001), [2001,2501).
                    sMaxID = (iTempMaxID > Convert.ToInt32(MaxID) ? (Convert.ToInt32(MaxID) + 1) : iTempMaxID).ToString();
                    iBatchCount += 1; //table migration batch   
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//BW_LOG_TABLE

        /// <summary>
        /// Inserts Logs to URL_Log_Table
        /// </summary>
        /// <param name="MinID">MinID to fetch the data</param>
        /// <param name="MaxID">MaxID to fetch the data</param>
        /// <param name="TotalCount">total number of records in the table</param>
        public void URL_LOG_TABLE(string MinID, string MaxID, int TotalCount)
        {
            Config.g_isdbFBorSQL = 0;//set the flaf to Firebird
            GeneralMethods objGeneral = new GeneralMethods();
            DataTable dtURLData = new DataTable();
            string strQuery = "";
            string sMinID = MinID;
            // The first upper bound comes from getMaxID_Initialise; later bounds step by
            // Config.g_NextRecordsToFetch.
            string sMaxID = objGeneral.getMaxID_Initialise(MinID, MaxID);
            int iTotalCount = TotalCount;
            int iBatchCount = 1;

            try
            {
                for (int i = 0; i < TotalCount || Convert.ToInt32(sMinID) < Convert.ToInt32(MaxID); i++)
                {
                    Config.g_isdbFBorSQL = 0;//set the flag to 0 for Firebird

                    // Ends the row-count condition once the window has reached MaxID; the ID
                    // condition then decides whether another pass runs.
                    if (Convert.ToInt32(MaxID) <= Convert.ToInt32(sMaxID)) { i = TotalCount; }

                    //Firebird-CR
                    strQuery = "SELECT ULT.COMPUTER_USER_ID,ULT.URL,ULT.DOMAIN_URL,ULT.VISITED_TIME,ULT.SESSION_PERIOD,  " +
                               "ULT.BROWSER_ID,ULT.ACTIVE_PERIOD,ULT.CATEGORY_IDS,ULT.BLOCK_STATUS,ULT.KEYWORD,  " +
                               "ULT.SETFLAG, MT.SQL_CUID " +
                               "FROM URL_LOG_TABLE ULT  " +
                               "INNER JOIN MIGRATIONTABLE MT ON MT.FB_CUID = ULT.COMPUTER_USER_ID " +
                               "WHERE ULT.URL_LOG_ID >= " + sMinID + " AND ULT.URL_LOG_ID <" + sMaxID + "; ";

                    dtURLData.Clear();
                    // Only rows whose COMPUTER_USER_ID has a MIGRATIONTABLE entry come back,
                    // carrying SQL_CUID.
                    dtURLData = objGeneral.ExecuteQueryDataTable(strQuery);
                    if (dtURLData.Rows.Count > 0)
                    {
                        int iTemptotalCount = iTotalCount - dtURLData.Rows.Count;
                        iTotalCount = i == 0 ? iTemptotalCount : iTemptotalCount < 0 ? 0 : iTemptotalCount;

                        string strMsg = "Migrating  batch " + iBatchCount.ToString() + " with " + dtURLData.Rows.Count.ToString() + " records, remaining records " + iTotalCount.ToString();
                        objGeneral.UpdateUI_Text(strMsg);
                        System.Threading.Thread.Sleep(10);
                        InsertURL_LOG_TABLE_Test(dtURLData);
                    }
                    sMinID = sMaxID;
                    int iTempMaxID = Convert.ToInt32(sMaxID) + Config.g_NextRecordsToFetch;
                    // As in BW_LOG_TABLE, the last window is capped at MaxID plus one so the
                    // highest ID is included.
                    sMaxID = (iTempMaxID > Convert.ToInt32(MaxID) ? (Convert.ToInt32(MaxID) + 1) : iTempMaxID).ToString();
                    iBatchCount += 1; //table migration batch   
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//URL_LOG_TABLE

        /// <summary>
        /// Performs batch insert for URL_LOG_TABLE
        /// </summary>
        /// <param name="dt">Datatable with bulk data</param>
        private void InsertURL_LOG_TABLE_Test(DataTable dt)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            string URL_ID = "";
            string VISITED_TIME = "";
            string SESSION_PERIOD = "";
            string BROWSER_ID = "";
            string ACTIVE_PERIOD = "";
            string CATEGORY_IDS = "";
            string BLOCK_STATUS = "";
            string KEYWORD = "";
            string SETFLAG = "";
            string SQL_CUID = "";
            string DOMAIN_URL = "";
            string URL = "";
            string DOMAIN_ID = "";
            int iCount = 0;

            StringBuilder strInsertQuery = new StringBuilder();
            try
            {
                // Batched rows carry URL_MST_ID and DOMAIN_ID looked up from the caches, not the
                // URL and domain text.
                strInsertQuery.Append("INSERT INTO [dbo].[URL_LOG_TABLE] ([COMPUTER_USER_ID],[URL_MST_ID],[DOMAIN_ID],[VISITED_TIME],[SESSION_PERIOD],[BROWSER_ID] ,[ACTIVE_PERIOD],[CATEGORY_IDS],[BLOCK_STATUS],[KEYWORD],[SETFLAG]) ");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    try
                    {
                        try
                        {
                            // Both values are escaped and trimmed in the same way as in the
                            // master-table steps, so the lookups compare them with equally
                            // prepared master rows.
                            URL = objGeneral.checkForSingleQuotes(dt.Rows[i]["URL"].ToString()).Trim();
                            DOMAIN_URL = objGeneral.checkForSingleQuotes(dt.Rows[i]["DOMAIN_URL"].ToString()).Trim();
                            // First throws when Select finds no match. The catch below then logs
                            // the URL and domain and skips the row, so it never reaches a batch.
                            URL_ID = dt_URL_MST_TABLE.Select("URL ='" + URL + "'").First()["URL_ID"].ToString();
                            DOMAIN_ID = dt_URL_DOMAIN_MST_TABLE.Select("DOMAIN_URL ='" + DOMAIN_URL + "'").First()["DOMAIN_ID"].ToString();
                        }
                        catch (Exception ex)
                        {
                            clsLogToFile.WriteFile("URL: " + URL + ", Domain:" + DOMAIN_URL + Environment.NewLine + ex.Message, clsLogToFile.LOGTYPE.LogError, true);
                            continue;
                        }
                        VISITED_TIME = objGeneral.getDateTime(dt.Rows[i]["VISITED_TIME"].ToString());
                        // A formatted date containing 0001, as DateTime.MinValue prints, is
                        // replaced by a fixed 1990 timestamp before it is written.
                        if (VISITED_TIME.Contains("0001"))
                            VISITED_TIME = "01-01-1990 12:00:00 AM";
                        // Numeric columns default to "0" because they are inserted without quotes.
                        // CATEGORY_IDS and KEYWORD are escaped because they go inside quote
                        // literals.
                        SESSION_PERIOD = objGeneral.CheckStringIsEmpty(dt.Rows[i]["SESSION_PERIOD"].ToString(), "0");
                        BROWSER_ID = objGeneral.CheckStringIsEmpty(dt.Rows[i]["BROWSER_ID"].ToString(), "0");
                        ACTIVE_PERIOD = objGeneral.CheckStringIsEmpty(dt.Rows[i]["ACTIVE_PERIOD"].ToString(), "0");
                        CATEGORY_IDS = objGeneral.checkForSingleQuotes(dt.Rows[i]["CATEGORY_IDS"].ToString());
                        BLOCK_STATUS = objGeneral.CheckStringIsEmpty(dt.Rows[i]["BLOCK_STATUS"].ToString(), "0");
                        KEYWORD = objGeneral.checkForSingleQuotes(dt.Rows[i]["KEYWORD"].ToString());
                        SETFLAG = objGeneral.CheckStringIsEmpty(dt.Rows[i]["SETFLAG"].ToString(), "0");
                        // SQL_CUID comes from the MIGRATIONTABLE join and is inserted bare as a
                        // number.
                        SQL_CUID = dt.Rows[i]["SQL_CUID"].ToString();

                        if (i != 0 && iCount != 0)
                        {
                            strInsertQuery.Append(" UNION ALL ");
                        }
                        // The values follow the column order of the INSERT header exactly;
                        // reordering either side would put values into the wrong columns.
                        string strQuery = " SELECT " + SQL_CUID + "," + URL_ID + "," + DOMAIN_ID + ",'" + VISITED_TIME + "'," + SESSION_PERIOD + "," + BROWSER_ID + "," + ACTIVE_PERIOD + ",'" + CATEGORY_IDS + "'," + BLOCK_STATUS + ",'" + KEYWORD + "'," + SETFLAG;
                        strInsertQuery.Append(strQuery);
                        strInsertQuery.Append(Environment.NewLine);
                        iCount++;
                        // Flushes on the last row or when iCount reaches Config.g_LoopCount. Rows
                        // skipped by a failed lookup do not count toward that size.
                        if (dt.Rows.Count == i + 1 || iCount == Config.g_LoopCount)
                        {
                            strInsertQuery.Append("  GO  ");
                            try
                            {
                                objGeneral.ExecuteQuery(strInsertQuery.ToString());
                                objGeneral.UpdateUI_Text("Migrated rows " + iCount.ToString() + " remaining " + (dt.Rows.Count - i).ToString());
                            }
                            catch (Exception ex)
                            {
                                objGeneral.UpdateUI_Text("Unable to migrate this batch of records. Starting manual insertion of URL's in this batch.... ");
                                // Picks where the row-by-row retry starts. Example: with a loop
                                // count of 200, a failure at i = 399 gives 200, so rows 200 to 399
                                // are retried; a failure with i below 200 retries from row 0.
                                int iNewIndex = (i < Config.g_LoopCount ? 0 : i + 1 - Config.g_LoopCount);
                                InsertURL_LOG_TABLE_MANUAL(dt, iNewIndex);
                                clsLogToFile.WriteFile("Unable to execute query " + ex.Message + ", StackTrace: " + ex.StackTrace, clsLogToFile.LOGTYPE.LogInfo, true);
                            }
                            // Runs after both success and failure, so the next row always starts a
                            // new statement.
                            strInsertQuery.Length = iCount = 0;
                            strInsertQuery.Append("INSERT INTO [dbo].[URL_LOG_TABLE] ([COMPUTER_USER_ID],[URL_MST_ID],[DOMAIN_ID],[VISITED_TIME],[SESSION_PERIOD],[BROWSER_ID] ,[ACTIVE_PERIOD],[CATEGORY_IDS],[BLOCK_STATUS],[KEYWORD],[SETFLAG]) ");

                        }
                        // Cleared so that a later row's lookup error never logs this row's URL or
                        // domain.
                        URL = DOMAIN_URL = "";
                    }
                    catch (Exception ex)
                    {
                        // A row-level error is logged and the loop moves to the next row instead
                        // of ending the batch.
                        objGeneral.LogException(ex);
                    }
                }//For close
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//InsertURL_LOG_TABLE_Test

        /// <summary>
        /// Performs batch insert for BW_LOG_TABLE
        /// </summary>
        /// <param name="dt">Datatable with bulk data</param>
        private void InsertBW_LOG_TABLE_Test(DataTable dt)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            string BW_ID = "";
            string SENT_BYTES = "";
            string RECEIVED_BYTES = "";
            string VISITED_TIME = "";
            string LAST_UPDATED = "";
            string CATEGORY_IDS = "";
            string SQL_CUID = "";
            string URL = "";
            int iCount = 0;

            StringBuilder strInsertQuery = new StringBuilder();
            try
            {
                // Bandwidth rows reference BW_URL_MAST_TABLE through BW_MAST_ID; the URL text
                // itself is not written.
                strInsertQuery.Append("INSERT INTO [dbo].[BW_LOG_TABLE] ([COMPUTER_USER_ID],[BW_MAST_ID],[SENT_BYTES],[RECEIVED_BYTES],[VISITED_TIME],[LAST_UPDATED],[CATEGORY_IDS])");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    try
                    {
                        try
                        {
                            URL = objGeneral.checkForSingleQuotes(dt.Rows[i]["URL"].ToString()).Trim();
                            // First throws when the URL is missing from the cache. The catch logs
                            // it and skips the row with continue, so it never reaches the batch.
                            BW_ID = dt_BW_URL_MST_TABLE.Select("BW_URL= '" + URL + "'").First()["BW_ID"].ToString();
                        }
                        catch (Exception ex)
                        {
                            clsLogToFile.WriteFile("Unable to fetch ID for BW_URL:" + URL + ". Skipping this record." + Environment.NewLine + ex.Message, clsLogToFile.LOGTYPE.LogError, true);
                            continue;
                        }
                        VISITED_TIME = objGeneral.getDateTime(dt.Rows[i]["VISITED_TIME"].ToString());
                        SENT_BYTES = objGeneral.CheckStringIsEmpty(dt.Rows[i]["SENT_BYTES"].ToString(), "0");
                        RECEIVED_BYTES = objGeneral.CheckStringIsEmpty(dt.Rows[i]["RECEIVED_BYTES"].ToString(), "0");
                        // Both timestamps go through getDateTime. Either one that still shows year
                        // 0001 is replaced with the fixed 1990 value below.
                        LAST_UPDATED = objGeneral.getDateTime(dt.Rows[i]["LAST_UPDATED"].ToString());
                        CATEGORY_IDS = objGeneral.checkForSingleQuotes(dt.Rows[i]["CATEGORY_IDS"].ToString());
                        SQL_CUID = dt.Rows[i]["SQL_CUID"].ToString();

                        if (VISITED_TIME.Contains("0001"))
                            VISITED_TIME = "01-01-1990 12:00:00 AM";
                        if (LAST_UPDATED.Contains("0001"))
                            LAST_UPDATED = "01-01-1990 12:00:00 AM";

                        if (i != 0 && iCount != 0)
                        {
                            strInsertQuery.Append(" UNION ALL ");
                        }
                        // The values follow the header order: user, master ID, the two byte
                        // counts, the two timestamps and the categories. Text values are quoted;
                        // numbers are not.
                        string strQuery = " SELECT " + SQL_CUID + "," + BW_ID + "," + SENT_BYTES + "," + RECEIVED_BYTES + ",'" + VISITED_TIME + "','" + LAST_UPDATED + "','" + CATEGORY_IDS + "'";
                        strInsertQuery.Append(strQuery);
                        strInsertQuery.Append(Environment.NewLine);
                        iCount++;
                        if (dt.Rows.Count == i + 1 || iCount == Config.g_LoopCount)
                        {
                            try
                            {
                                // The statement is executed as built, without the GO suffix that
                                // the URL and application inserters append.
                                objGeneral.ExecuteQuery(strInsertQuery.ToString());
                                objGeneral.UpdateUI_Text("Migrated rows " + iCount.ToString() + " remaining " + (dt.Rows.Count - i).ToString());
                                System.Threading.Thread.Sleep(2);
                            }
                            catch (Exception ex)
                            {
                                // A failed batch is logged; its rows are not retried, and the loop
                                // goes on with a fresh statement.
                                objGeneral.UpdateUI_Text("Unable to migrate this batch of records. ");
                                clsLogToFile.WriteFile("Unable to execute query " + ex.Message + ", StackTrace: " + ex.StackTrace, clsLogToFile.LOGTYPE.LogInfo, true);
                            }
                            strInsertQuery.Length = iCount = 0;
                            strInsertQuery.Append("INSERT INTO [dbo].[BW_LOG_TABLE] ([COMPUTER_USER_ID],[BW_MAST_ID],[SENT_BYTES],[RECEIVED_BYTES],[VISITED_TIME],[LAST_UPDATED],[CATEGORY_IDS])");
                        }
                        URL = "";
                    }
                    catch (Exception ex)
                    {
                        objGeneral.LogException(ex);
                    }
                }//For close
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//InsertBW_LOG_TABLE

        private void InsertAPP_LOG_TABLE_CURR_Test(DataTable dt)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            string APP_NAME = "";
            string ACTIVE_PERIOD = "";
            string BLOCKED_STATUS = "";
            string APP_DESC = "";
            string APP_DATE = "";
            string APP_HOUR = "";
            string ISALIVE = "";
            string SQL_CUID = "";
            string strQuery = "";
            string APP_ID = "";
            StringBuilder strInsertQuery = new StringBuilder();
            int iCount = 0;
            try
            {
                // An empty table builds no statement at all.
                if (dt.Rows.Count > 0) // Avoid execution of query with zero data
                {
                    strInsertQuery.Append("INSERT INTO APP_LOG_TABLE_CURR(COMP_USER_ID,APP_MASTER_ID,APP_DATE,APP_HOUR, ACTIVE_PERIOD,BLOCKED_STATUS,ISALIVE) ");

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Quotes are doubled by hand because the name and description end up in a
                        // DataTable.Select filter, where a doubled quote is how the expression
                        // syntax escapes one.
                        APP_NAME = dt.Rows[i]["APP_NAME"].ToString().Replace("'", "''");
                        // An empty description is looked up as a single space via
                        // CheckStringIsEmpty.
                        APP_DESC = objGeneral.CheckStringIsEmpty(dt.Rows[i]["APP_DESC"].ToString().Replace("'", "''"), " ");

                        try
                        {
                            // Unlike the master-table existence check, this lookup uses plain
                            // equality with no UPPER, and takes the first matching row's APP_ID.
                            APP_ID = dt_APP_MST_TABLE.Select("APP_NAME='" + APP_NAME + "' AND APP_DESC ='" + APP_DESC + "'").First()["APP_ID"].ToString();
                        }
                        catch (Exception ex)
                        {
                            clsLogToFile.WriteFile("Unable to fetch ID for App_Name:" + APP_NAME + " and App_Desc=" + APP_DESC + ". Skipping this record." + Environment.NewLine + ex.Message, clsLogToFile.LOGTYPE.LogError, true);
                            continue;
                        }
                        ACTIVE_PERIOD = objGeneral.CheckStringIsEmpty(dt.Rows[i]["ACTIVE_PERIOD"].ToString(), "0");
                        BLOCKED_STATUS = objGeneral.CheckStringIsEmpty(dt.Rows[i]["BLOCKED_STATUS"].ToString(), "0");
                        APP_DATE = objGeneral.getDateTime(dt.Rows[i]["APP_DATE"].ToString());
                        APP_HOUR = objGeneral.checkForSingleQuotes(dt.Rows[i]["APP_HOUR"].ToString());
                        ISALIVE = objGeneral.CheckStringIsEmpty(dt.Rows[i]["ISALIVE"].ToString(), "0");
                        SQL_CUID = dt.Rows[i]["SQL_CUID"].ToString();

                        if (!string.IsNullOrEmpty(APP_ID))
                        {
                            if (i != 0 && iCount != 0)
                            {
                                strInsertQuery.Append(" UNION ALL ");
                            }
                            // APP_ID is quoted here, while InsertAPP_LOG_TABLE_Test inserts it
                            // bare; the column order matches this method's INSERT header.
                            strQuery = "SELECT " + SQL_CUID + ",'" + APP_ID + "','" + APP_DATE + "','" + APP_HOUR + "'," + ACTIVE_PERIOD + "," + BLOCKED_STATUS + "," + ISALIVE;
                            strInsertQuery.Append(strQuery);
                            strInsertQuery.Append(Environment.NewLine);
                        }
                        iCount++;

                        // Flushes on the last row or after Config.g_LoopCount rows that passed the
                        // lookup.
                        if (dt.Rows.Count == i + 1 || iCount == Config.g_LoopCount)
                        {
                            strInsertQuery.AppendFormat(" GO ");
                            try
                            {
                                objGeneral.ExecuteQuery(strInsertQuery.ToString());
                                objGeneral.UpdateUI_Text("Migrated rows " + iCount.ToString() + " remaining " + (dt.Rows.Count - i).ToString());
                            }
                            catch (Exception ex)
                            {
                                objGeneral.UpdateUI_Text("Unable to migrate this batch of records. ");
                                clsLogToFile.WriteFile("Unable to execute query " + ex.Message + ", StackTrace: " + ex.StackTrace, clsLogToFile.LOGTYPE.LogInfo, true);
                            }
                            // The counter and builder are reset after both success and failure,
                            // and the header is added back.
                            strInsertQuery.Length = iCount = 0;
                            strInsertQuery.Append("INSERT INTO APP_LOG_TABLE_CURR(COMP_USER_ID,APP_MASTER_ID,APP_DATE,APP_HOUR, ACTIVE_PERIOD,BLOCKED_STATUS,ISALIVE) ");
                        }
                        APP_NAME = "";
                    }
                }
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//InsertAPP_LOG_TABLE_CURR_Test


        /// <summary>
        /// Performs batch insert for APP_LOG_TABLE
        /// </summary>
        /// <param name="dt">Datatable with bulk data</param>
        private void InsertAPP_LOG_TABLE_Test(DataTable dt)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            string APP_NAME = "";
            string START_TIME = "";
            string END_TIME = "";
            string ACTIVE_PERIOD = "";
            string BLOCKED_STATUS = "";
            string TOTAL_TIME = "";
            string APP_DESC = "";
            string APP_DATE = "";
            string APP_HOUR = "";
            string ISALIVE = "";
            string SQL_CUID = "";

            string APP_ID = "";
            StringBuilder strInsertQuery = new StringBuilder();
            int iCount = 0;
            try
            {
                strInsertQuery.Append("INSERT INTO APP_LOG_TABLE(APP_MASTER_ID,START_TIME,END_TIME,ACTIVE_PERIOD, COMP_USER_ID,BLOCKED_STATUS,TOTAL_TIME,APP_DATE,APP_HOUR,ISALIVE)");

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Quotes are doubled for the DataTable.Select filter below.
                    APP_NAME = dt.Rows[i]["APP_NAME"].ToString().Replace("'", "''");
                    APP_DESC = dt.Rows[i]["APP_DESC"].ToString().Replace("'", "''");

                    try
                    {
                        APP_ID = dt_APP_MST_TABLE.Select("APP_NAME='" + APP_NAME + "' AND APP_DESC ='" + APP_DESC + "'").First()["APP_ID"].ToString();
                    }
                    catch (Exception ex)
                    {
                        clsLogToFile.WriteFile("Unable to fetch ID for App_Name:" + APP_NAME + " and App_Desc=" + APP_DESC + ". Skipping this record." + Environment.NewLine + ex.Message, clsLogToFile.LOGTYPE.LogError, true);
                        // A failed lookup normally skips the row. On the last row with branches
                        // pending, it instead clears APP_ID and falls through so the flush below
                        // still runs. Example: 450 rows, loop count 200, row 449 unmatched with 49
                        // branches pending: those 49 are sent, none added.
                        if (dt.Rows.Count != i + 1 || iCount == 0)
                            continue;
                        APP_ID = "";
                    }
                    START_TIME = objGeneral.getDateTime(dt.Rows[i]["START_TIME"].ToString());
                    END_TIME = objGeneral.getDateTime(dt.Rows[i]["END_TIME"].ToString());
                    ACTIVE_PERIOD = objGeneral.CheckStringIsEmpty(dt.Rows[i]["ACTIVE_PERIOD"].ToString(), "0");
                    BLOCKED_STATUS = objGeneral.CheckStringIsEmpty(dt.Rows[i]["BLOCKED_STATUS"].ToString(), "0");
                    TOTAL_TIME = objGeneral.CheckStringIsEmpty(dt.Rows[i]["TOTAL_TIME"].ToString(), "0");
                    APP_DATE = objGeneral.getDateTime(dt.Rows[i]["APP_DATE"].ToString());
                    APP_HOUR = objGeneral.checkForSingleQuotes(dt.Rows[i]["APP_HOUR"].ToString());
                    ISALIVE = objGeneral.CheckStringIsEmpty(dt.Rows[i]["ISALIVE"].ToString(), "0");
                    SQL_CUID = dt.Rows[i]["SQL_CUID"].ToString();

                    if (!string.IsNullOrEmpty(APP_ID))
                    {
                        if (i != 0 && iCount != 0)
                        {
                            strInsertQuery.Append(" UNION ALL ");
                        }

                        // APP_ID and the numeric fields are inserted bare; times, date and hour go
                        // inside quote literals. The order matches the INSERT header.
                        string strQuery = " SELECT " + APP_ID + ",'" + START_TIME + "','" + END_TIME + "'," + ACTIVE_PERIOD + "," + SQL_CUID + "," + BLOCKED_STATUS + "," + TOTAL_TIME + ",'" + APP_DATE + "','" + APP_HOUR + "'," + ISALIVE;
                        strInsertQuery.Append(strQuery);
                        strInsertQuery.Append(Environment.NewLine);
                    }
                    // Counts every row that reaches this point, including the unmatched last row
                    // described above.
                    iCount++;
                    // Example: 450 matched rows with a loop count of 200 are sent after rows 199,
                    // 399 and 449.
                    if (dt.Rows.Count == i + 1 || iCount == Config.g_LoopCount)
                    {
                        strInsertQuery.AppendFormat(" GO ");
                        try
                        {
                            objGeneral.ExecuteQuery(strInsertQuery.ToString());
                            objGeneral.UpdateUI_Text("Migrated rows " + iCount.ToString() + " remaining " + (dt.Rows.Count - i).ToString());
                        }
                        catch (Exception ex)
                        {
                            objGeneral.UpdateUI_Text("Unable to migrate this batch of records. ");
                            clsLogToFile.WriteFile("Unable to execute query " + ex.Message + ", StackTrace: " + ex.StackTrace, clsLogToFile.LOGTYPE.LogInfo, true);
                        }
                        strInsertQuery.Length = iCount = 0;
                        strInsertQuery.Append("INSERT INTO APP_LOG_TABLE(APP_MASTER_ID,START_TIME,END_TIME,ACTIVE_PERIOD, COMP_USER_ID,BLOCKED_STATUS,TOTAL_TIME,APP_DATE,APP_HOUR,ISALIVE)");

                    }
                    APP_NAME = "";
                }//For close
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
            }
        }//InsertAPP_LOG_TABLE_Test

        /// <summary>
        /// This method does manual insertion of data.Called when batch insert fails.
        /// </summary>
        /// <param name="dt">Datatable with data</param>
        /// <param name="iStartIndex">iStartIndex- StartRow  eg: iStartIndex = 0 in dt for row 0</param>
        private void InsertURL_LOG_TABLE_MANUAL(DataTable dt, int iStartIndex)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            string URL_ID = "";
            string VISITED_TIME = "";
            string SESSION_PERIOD = "";
            string BROWSER_ID = "";
            string ACTIVE_PERIOD = "";
            string CATEGORY_IDS = "";
            string BLOCK_STATUS = "";
            string KEYWORD = "";
            string SETFLAG = "";
            string SQL_CUID = "";
            string DOMAIN_URL = "";
            string URL = "";
            string DOMAIN_ID = "";
            // The retry window ends at Config.g_LoopCount rows past the start or at the end of the
            // table, whichever comes first. Example: 450 rows, start 400, loop count 200 gives an
            // end of 450.
            int iEndVariable = dt.Rows.Count < iStartIndex + Config.g_LoopCount ? dt.Rows.Count : iStartIndex + Config.g_LoopCount;
            string strInsert = "";
            try
            {
                objGeneral.UpdateUI_Text("Inserting batch manually.... ");
                for (int i = iStartIndex; i < iEndVariable; i++)
                {
                    // Unlike the batch path, the URL is not trimmed here, and it is written as
                    // text rather than looked up.
                    URL = objGeneral.checkForSingleQuotes(dt.Rows[i]["URL"].ToString());
                    DOMAIN_URL = objGeneral.checkForSingleQuotes(dt.Rows[i]["DOMAIN_URL"].ToString()).Trim();
                    // This lookup has no per-row catch. A missing domain, like a failed insert,
                    // ends the manual pass at the outer catch, and later rows in the window are
                    // not tried.
                    DOMAIN_ID = dt_URL_DOMAIN_MST_TABLE.Select("DOMAIN_URL ='" + DOMAIN_URL + "'").First()["DOMAIN_ID"].ToString();
                    VISITED_TIME = objGeneral.getDateTime(dt.Rows[i]["VISITED_TIME"].ToString());
                    if (VISITED_TIME.Contains("0001"))
                        VISITED_TIME = "01-01-1990 12:00:00 AM";
                    SESSION_PERIOD = objGeneral.CheckStringIsEmpty(dt.Rows[i]["SESSION_PERIOD"].ToString(), "0");
                    BROWSER_ID = objGeneral.CheckStringIsEmpty(dt.Rows[i]["BROWSER_ID"].ToString(), "0");
                    ACTIVE_PERIOD = objGeneral.CheckStringIsEmpty(dt.Rows[i]["ACTIVE_PERIOD"].ToString(), "0");
                    CATEGORY_IDS = objGeneral.checkForSingleQuotes(dt.Rows[i]["CATEGORY_IDS"].ToString());
                    BLOCK_STATUS = objGeneral.CheckStringIsEmpty(dt.Rows[i]["BLOCK_STATUS"].ToString(), "0");
                    KEYWORD = objGeneral.checkForSingleQuotes(dt.Rows[i]["KEYWORD"].ToString());
                    SETFLAG = objGeneral.CheckStringIsEmpty(dt.Rows[i]["SETFLAG"].ToString(), "0");
                    SQL_CUID = dt.Rows[i]["SQL_CUID"].ToString();

                    // One INSERT ... VALUES per row, writing the URL text to a URL column; each
                    // statement succeeds or fails on its own.
                    strInsert = "INSERT INTO [dbo].[URL_LOG_TABLE] ([COMPUTER_USER_ID],[URL],[DOMAIN_ID],[VISITED_TIME],[SESSION_PERIOD],[BROWSER_ID] ,[ACTIVE_PERIOD],[CATEGORY_IDS],[BLOCK_STATUS],[KEYWORD],[SETFLAG]) " +
                        "VALUES (" + SQL_CUID + ",'" + URL + "'," + DOMAIN_ID + ",'" + VISITED_TIME + "'," + SESSION_PERIOD + "," + BROWSER_ID + "," + ACTIVE_PERIOD + ",'" + CATEGORY_IDS + "'," + BLOCK_STATUS + ",'" + KEYWORD + "'," + SETFLAG + ")";
                    objGeneral.ExecuteQuery(strInsert.ToString());
                }
            }
            catch (Exception ex)
            {
                // Logs the last statement built, which is the one that failed.
                clsLogToFile.WriteFile("Unable to into data " + Environment.NewLine + "Query: " + strInsert, clsLogToFile.LOGTYPE.LogError, true);
                objGeneral.LogException(ex);
            }
            // This message is shown even when the pass stopped early on an error.
            objGeneral.UpdateUI_Text("Manual insertion of batch completed.... ");
        }//InsertURL_LOG_TABLE_MANUAL

        /// <summary>
        /// This method performs Bulk Copy to SQL
        /// </summary>
        /// <param name="dt">Datatable with Bulk data</param>
        private bool BulkInsertURL_LOG_TABLE(DataTable dt)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            SqlConnection sqlCon;
            bool blnStatus = false;
            try
            {
                // The connection string is read from the registry first; Get_ConnectionString is
                // called only after that.
                objGeneral.GetSQLConnectionStringFromRegistry();
                sqlCon = new SqlConnection(objGeneral.Get_ConnectionString());
                // SqlBulkCopy is built from the connection string and opens its own connection.
                // UseInternalTransaction commits each batch separately, so batches written before
                // a failure stay in the table.
                using (var sqlbulkcopy = new SqlBulkCopy(sqlCon.ConnectionString, SqlBulkCopyOptions.UseInternalTransaction))
                {
                    sqlbulkcopy.DestinationTableName = "dbo.URL_LOG_TABLE";
                    // Maps DataTable columns to destination columns by name. Every source name
                    // listed must exist in dt, or WriteToServer fails.
                    sqlbulkcopy.ColumnMappings.Add("SQL_CUID", "COMPUTER_USER_ID");
                    sqlbulkcopy.ColumnMappings.Add("URL", "URL");
                    sqlbulkcopy.ColumnMappings.Add("SQL_DOMAIN_ID", "DOMAIN_ID");
                    sqlbulkcopy.ColumnMappings.Add("VISITED_TIME", "VISITED_TIME");
                    sqlbulkcopy.ColumnMappings.Add("SESSION_PERIOD", "SESSION_PERIOD");
                    sqlbulkcopy.ColumnMappings.Add("BROWSER_ID", "BROWSER_ID");
                    sqlbulkcopy.ColumnMappings.Add("ACTIVE_PERIOD", "ACTIVE_PERIOD");
                    sqlbulkcopy.ColumnMappings.Add("CATEGORY_IDS", "CATEGORY_IDS");
                    sqlbulkcopy.ColumnMappings.Add("BLOCK_STATUS", "BLOCK_STATUS");
                    sqlbulkcopy.ColumnMappings.Add("KEYWORD", "KEYWORD");
                    sqlbulkcopy.ColumnMappings.Add("SETFLAG", "SETFLAG");
                    sqlCon.Open();
                    sqlbulkcopy.BatchSize = 1000;
                    // Progress fires every 5000 rows, which with a batch size of 1000 means once
                    // every five batches.
                    sqlbulkcopy.NotifyAfter = 5000;
                    sqlbulkcopy.SqlRowsCopied += new SqlRowsCopiedEventHandler(sqlBulkCopyURL_SqlRowsCopied);
                    try
                    {
                        sqlbulkcopy.WriteToServer(dt);
                    }
                    catch (SqlException sqlex)
                    {
                        clsLogToFile.WriteFile("SQLException: " + sqlex.Message + "; " + sqlex.Source, clsLogToFile.LOGTYPE.LogError, true);
                        // The inline comment marks these numbers as the database being down; the
                        // next group is reported to the user as a failed login. Application.Exit
                        // returns to this method, so the manual fallback below still runs.
                        if (sqlex.Number == (-1) || sqlex.Number == 2 || sqlex.Number == 53)//SQL DB is down
                        {
                            MessageBox.Show("Unable to connect to network host.Closing migration tool... ", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Application.Exit();
                        }
                        else if (sqlex.Number == 4060 || sqlex.Number == 18456)
                        {
                            MessageBox.Show("Login failed for user. Closing migration tool... ", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Application.Exit();
                        }
                        clsLogToFile.WriteFile("Starting manual insertion of URLtracking  data...", clsLogToFile.LOGTYPE.LogInfo, true);
                        // Falls back to the statement-based batch insert for the same rows.
                        InsertURL_LOG_TABLE_Test(dt);
                        blnStatus = false;
                    }
                    // Close SQL Connection
                    sqlCon.Close();
                }
                // This runs whenever the using block completes, so the method returns true even
                // after the fallback path set false.
                blnStatus = true;
            }
            catch (System.FormatException ex)
            {
                clsLogToFile.WriteFile("FormatException: " + ex.Message + "; " + ex.Source, clsLogToFile.LOGTYPE.LogError, true);
                // Clears Config.g_blnContinueMigrate as well as the return value when a format
                // error occurs.
                Config.g_blnContinueMigrate = blnStatus = false;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.Message + "; " + ex.Source + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                Config.g_blnContinueMigrate = blnStatus = false;
            }
            return blnStatus;
        }//BulkInsertURL_LOG_TABLE

        /// <summary>
        /// This method performs Bulk Copy to SQL
        /// </summary>
        /// <param name="dt">Datatable with Bulk data</param>
        public bool BulkInsert_BW(DataTable dt)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            SqlConnection sqlCon;
            bool blnStatus = false;
            GeneralMethods objGeneral = new GeneralMethods();
            try
            {
                objGeneral.GetSQLConnectionStringFromRegistry();
                sqlCon = new SqlConnection(objGeneral.Get_ConnectionString());
                // Same bulk-copy setup as the URL version, but writing BW_LOG_TABLE and mapping
                // URL text instead of a master ID.
                using (var sqlbulkcopy = new SqlBulkCopy(sqlCon.ConnectionString, SqlBulkCopyOptions.UseInternalTransaction))
                {
                    sqlbulkcopy.DestinationTableName = "dbo.BW_LOG_TABLE";
                    sqlbulkcopy.ColumnMappings.Add("URL", "URL");
                    sqlbulkcopy.ColumnMappings.Add("VISITED_TIME", "VISITED_TIME");
                    sqlbulkcopy.ColumnMappings.Add("SENT_BYTES", "SENT_BYTES");
                    sqlbulkcopy.ColumnMappings.Add("SQL_CUID", "COMPUTER_USER_ID");
                    sqlbulkcopy.ColumnMappings.Add("RECEIVED_BYTES", "RECEIVED_BYTES");
                    sqlbulkcopy.ColumnMappings.Add("LAST_UPDATED", "LAST_UPDATED");
                    sqlbulkcopy.ColumnMappings.Add("CATEGORY_IDS", "CATEGORY_IDS");
                    sqlCon.Open();
                    sqlbulkcopy.BatchSize = 1000;
                    sqlbulkcopy.NotifyAfter = 5000;
                    sqlbulkcopy.SqlRowsCopied += new SqlRowsCopiedEventHandler(sqlBulkCopy_SqlRowsCopied);
                    try
                    {
                        sqlbulkcopy.WriteToServer(dt);
                        // True only when WriteToServer completes; the fallback path and the outer
                        // catches all leave it false.
                        blnStatus = true;
                    }
                    catch (SqlException sqlex)
                    {
                        clsLogToFile.WriteFile("SQLException: " + sqlex.Message + "; " + sqlex.Source, clsLogToFile.LOGTYPE.LogError, true);
                        if (sqlex.Number == (-1) || sqlex.Number == 2 || sqlex.Number == 53)//SQL DB is down
                        {
                            MessageBox.Show("Unable to connect to network host.Closing migration tool... ", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // ExitThread is called before Exit here; both return, so the manual
                            // insert below still runs afterwards.
                            Application.ExitThread();
                            Application.Exit();
                        }
                        else if (sqlex.Number == 4060 || sqlex.Number == 18456)
                        {
                            MessageBox.Show("Login failed for user. Closing migration tool... ", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Application.ExitThread();
                            Application.Exit();
                        }
                        blnStatus = false;
                        clsLogToFile.WriteFile("Manually inserting BW data", clsLogToFile.LOGTYPE.LogInfo, true);
                        // Passes the same rows to the statement-based inserter, which needs URL,
                        // SQL_CUID and the other columns that InsertBW_LOG_TABLE_Test reads.
                        InsertBW_LOG_TABLE_Test(dt);
                    }
                    // Close SQL Connection                 
                    sqlCon.Close();
                }
            }
            catch (System.FormatException ex)
            {
                clsLogToFile.WriteFile("FormatException: " + ex.Message + "; " + ex.Source, clsLogToFile.LOGTYPE.LogError, true);
                Config.g_blnContinueMigrate = blnStatus = false;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.Message + "; " + ex.Source + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                Config.g_blnContinueMigrate = blnStatus = false;
            }
            return blnStatus;
        }//BulkInsert_BW

        private bool BulkInsertAPP_LOG_TABLE_CURR(DataTable dt)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            SqlConnection sqlCon;
            // Starts as true, so only the SqlException fallback or the outer catch returns false.
            bool blnStatus = true;
            try
            {
                // The statement-based insert runs before the bulk copy, so the rows go through
                // both paths. They go through the statement path a second time if the bulk copy
                // raises a SqlException.
                InsertAPP_LOG_TABLE_CURR_Test(dt);

                objGeneral.GetSQLConnectionStringFromRegistry();
                sqlCon = new SqlConnection(objGeneral.Get_ConnectionString());
                using (var sqlbulkcopy = new SqlBulkCopy(sqlCon.ConnectionString, SqlBulkCopyOptions.UseInternalTransaction))
                {
                    sqlbulkcopy.DestinationTableName = "dbo.APP_LOG_TABLE_CURR";
                    sqlbulkcopy.ColumnMappings.Add("SQL_CUID", "COMP_USER_ID");
                    sqlbulkcopy.ColumnMappings.Add("APP_NAME", "APP_NAME");
                    sqlbulkcopy.ColumnMappings.Add("APP_DESC", "APP_DESC");
                    sqlbulkcopy.ColumnMappings.Add("APP_DATE", "APP_DATE");
                    sqlbulkcopy.ColumnMappings.Add("APP_HOUR", "APP_HOUR");
                    sqlbulkcopy.ColumnMappings.Add("ACTIVE_PERIOD", "ACTIVE_PERIOD");
                    sqlbulkcopy.ColumnMappings.Add("BLOCKED_STATUS", "BLOCKED_STATUS");
                    sqlbulkcopy.ColumnMappings.Add("ISALIVE", "ISALIVE");

                    sqlCon.Open();
                    sqlbulkcopy.BatchSize = 1000;
                    sqlbulkcopy.NotifyAfter = 5000;
                    // Uses the same progress handler as BulkInsert_APP.
                    sqlbulkcopy.SqlRowsCopied += new SqlRowsCopiedEventHandler(sqlBulkCopy_SqlRowsCopiedAPP);

                    try
                    {
                        sqlbulkcopy.WriteToServer(dt);
                    }
                    catch (SqlException sqlex)
                    {
                        clsLogToFile.WriteFile("SQLException: " + sqlex.Message + "; " + sqlex.Source, clsLogToFile.LOGTYPE.LogError, true);
                        if (sqlex.Number == (-1) || sqlex.Number == 2 || sqlex.Number == 53)//SQL DB is down
                        {
                            MessageBox.Show("Unable to connect to network host.Closing migration tool... ", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Application.Exit();
                        }
                        else if (sqlex.Number == 4060 || sqlex.Number == 18456)
                        {
                            MessageBox.Show("Login failed for user. Closing migration tool... ", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Application.Exit();
                        }
                        clsLogToFile.WriteFile("Starting manual insertion of APP_LOG_TABLE_CURR data...", clsLogToFile.LOGTYPE.LogInfo, true);
                        // On a SqlException the statement-based inserter runs again for the whole
                        // table.
                        InsertAPP_LOG_TABLE_CURR_Test(dt);
                        blnStatus = false;
                    }

                    // Close SQL Connection                 
                    sqlCon.Close();
                };
            }
            catch (Exception ex)
            {
                objGeneral.LogException(ex);
                blnStatus = false;
            }
            return blnStatus;
        }//BulkInsertAPP_LOG_TABLE_CURR

        /// <summary>
        /// This method performs Bulk Copy to SQL
        /// </summary>
        /// <param name="dt">Datatable with Bulk data</param>
        private bool BulkInsert_APP(DataTable dt)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            SqlConnection sqlCon;
            bool blnStatus = true;
            GeneralMethods objGeneral = new GeneralMethods();
            // Records the incoming row count in the shared field before any copy starts.
            totalRows = dt.Rows.Count.ToString();

            try
            {
                // This method does not call GetSQLConnectionStringFromRegistry, so it uses
                // whatever Get_ConnectionString currently returns.
                sqlCon = new SqlConnection(objGeneral.Get_ConnectionString());

                using (SqlBulkCopy sqlbulkcopy = new SqlBulkCopy(sqlCon.ConnectionString, SqlBulkCopyOptions.UseInternalTransaction))
                {
                    sqlbulkcopy.DestinationTableName = "dbo.APP_LOG_TABLE";
                    sqlbulkcopy.ColumnMappings.Add("APP_NAME", "APP_NAME");
                    sqlbulkcopy.ColumnMappings.Add("START_TIME", "START_TIME");
                    sqlbulkcopy.ColumnMappings.Add("END_TIME", "END_TIME");
                    sqlbulkcopy.ColumnMappings.Add("ACTIVE_PERIOD", "ACTIVE_PERIOD");
                    sqlbulkcopy.ColumnMappings.Add("SQL_CUID", "COMP_USER_ID");
                    sqlbulkcopy.ColumnMappings.Add("BLOCKED_STATUS", "BLOCKED_STATUS");
                    sqlbulkcopy.ColumnMappings.Add("TOTAL_TIME", "TOTAL_TIME");
                    sqlbulkcopy.ColumnMappings.Add("APP_DESC", "APP_DESC");
                    sqlbulkcopy.ColumnMappings.Add("APP_DATE", "APP_DATE");
                    sqlbulkcopy.ColumnMappings.Add("APP_HOUR", "APP_HOUR");
                    sqlbulkcopy.ColumnMappings.Add("ISALIVE", "ISALIVE");
                    sqlCon.Open();
                    // Batch size and notify interval are both 5000, so progress is reported once
                    // per committed batch.
                    sqlbulkcopy.BatchSize = 5000;
                    sqlbulkcopy.NotifyAfter = 5000;
                    sqlbulkcopy.SqlRowsCopied += new SqlRowsCopiedEventHandler(sqlBulkCopy_SqlRowsCopiedAPP);
                    try
                    {
                        sqlbulkcopy.WriteToServer(dt);
                    }
                    catch (SqlException sqlex)
                    {
                        clsLogToFile.WriteFile("SQLException: " + sqlex.Message + "; " + sqlex.Source, clsLogToFile.LOGTYPE.LogError, true);
                        if (sqlex.Number == (-1) || sqlex.Number == 2 || sqlex.Number == 53)//SQL DB is down
                        {

                            MessageBox.Show("Unable to connect to network host.Closing migration tool... ", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Application.Exit();
                        }
                        else if (sqlex.Number == 4060 || sqlex.Number == 18456)
                        {
                            MessageBox.Show("Login failed for user. Closing migration tool... ", "BelreRix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Application.Exit();
                        }
                        clsLogToFile.WriteFile("Manuallu inserting Application data.....", clsLogToFile.LOGTYPE.LogInfo, true);
                        // Passes the whole table to the statement-based APP_LOG_TABLE inserter,
                        // which resolves APP_ID from dt_APP_MST_TABLE.
                        InsertAPP_LOG_TABLE_Test(dt);
                        blnStatus = false;
                    }
                    // Close SQL Connection                 
                    sqlCon.Close();
                };
            }
            catch (System.FormatException ex)
            {
                clsLogToFile.WriteFile("FormatException: " + ex.Message + "; " + ex.Source, clsLogToFile.LOGTYPE.LogError, true);
                blnStatus = false;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.Message + "; " + ex.Source + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
                blnStatus = false;
            }
            return blnStatus;
        }//BulkInsert_APP

        /// <summary>
        /// This method displays total migrated rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sqlBulkCopy_SqlRowsCopied(object sender, SqlRowsCopiedEventArgs e)
        {
            GeneralMethods objGeneral = new GeneralMethods();
            // The flag is set before every progress message.
            Config.g_blnUpdateText = true;
            // RowsCopied is the running total for the current WriteToServer call, so each message
            // shows the cumulative count.
            objGeneral.UpdateUI_Text("Migrating " + e.RowsCopied.ToString() + " rows...");
        }

        /// <summary>
        /// This method displays total migrated rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sqlBulkCopy_SqlRowsCopiedAPP(object sender, SqlRowsCopiedEventArgs e)
        {
            GeneralMethods objGeneral = new GeneralMethods();
            Config.g_blnUpdateText = true;
            objGeneral.UpdateUI_Text("Migrating " + e.RowsCopied.ToString() + " rows....");
        }

        /// <summary>
        /// This method displays total migrated rows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sqlBulkCopyURL_SqlRowsCopied(object sender, SqlRowsCopiedEventArgs e)
        {
            GeneralMethods objGeneral = new GeneralMethods();
            Config.g_blnUpdateText = true;
            objGeneral.UpdateUI_Text("Migrating " + e.RowsCopied.ToString() + " rows...");
        }

        /// <summary>
        /// Fetches the APP_ID from APP_MASTER_TABLE
        /// </summary>
        /// <param name="strAPP_NAME">Application Name</param>
        /// <param name="strAPP_DESC">Application Description</param>
        /// <returns>the APP_ID, or an empty string if not found</returns>
        public string FetchAPP_ID(string strAPP_NAME, string strAPP_DESC)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            string AppID = "";
            try
            {
                // Rows[0] throws when no row matches. The empty catch turns that, and any query
                // failure, into an empty result. Callers must escape quotes in both arguments,
                // because they are placed inside quote literals.
                AppID = objGeneral.ExecuteQueryDataTable("SELECT DISTINCT APP_ID FROM APP_MASTER_TABLE WHERE UPPER(APP_NAME) =UPPER('" + strAPP_NAME + "') AND UPPER(APP_DESC) =UPPER('" + strAPP_DESC + "')").Rows[0][0].ToString();
            }
            catch (Exception) { }
            // An empty ID is logged with the application name and returned as an empty string.
            if (string.IsNullOrEmpty(AppID))
                clsLogToFile.WriteFile("APP_ID not found for " + strAPP_NAME, clsLogToFile.LOGTYPE.LogInfo, true);
            return AppID;
        }//FetchAPP_ID

        /// <summary>
        /// Fetches the Domain ID
        /// </summary>
        /// <param name="strDOMAIN_NAME">DomainName</param>
        /// <returns>return the DomanID</returns>
        private string FetchDOMAIN_ID(string strDOMAIN_NAME)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            // There is no catch here: when no domain matches, Rows[0] throws to the caller.
            return objGeneral.ExecuteQueryDataTable("SELECT DOMAIN_ID FROM DOMAIN_TABLE WHERE UPPER(DOMAIN_URL) =UPPER('" + strDOMAIN_NAME + "')").Rows[0][0].ToString();
        }//FetchDOMAIN_ID

        /// <summary>
        /// Fetches the URL ID
        /// </summary>
        /// <param name="strURL"></param>
        /// <returns></returns>
        private string FetchURL_ID(string strURL)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            // The URL match ignores letter case; a missing URL throws to the caller.
            return objGeneral.ExecuteQueryDataTable("SELECT URL_ID FROM URL_MASTER_TABLE WHERE UPPER(URL) =UPPER('" + strURL + "')").Rows[0][0].ToString();
        }//FetchURL_ID

        /// <summary>
        /// Fetches the BW_URL_ID
        /// </summary>
        /// <param name="strBW_URL"></param>
        /// <returns></returns>
        private string FetchBW_URL_ID(string strBW_URL)
        {
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGeneral = new GeneralMethods();
            // Uses the same case-insensitive match as FetchURL_ID and also throws when no row is
            // found.
            return objGeneral.ExecuteQueryDataTable("SELECT BW_URL_ID FROM BW_URL_MAST_TABLE WHERE UPPER(BW_URL) =UPPER('" + strBW_URL + "')").Rows[0][0].ToString();
        }//FetchBW_URL_ID
    }
}
