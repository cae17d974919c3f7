/*
 * Copies browsing-control settings from the Firebird database into the configured target database,
 * one table at a time. InsertDetails runs a fixed sequence of reader/writer pairs. Each reader
 * sets the shared Config.g_isdbFBorSQL flag to 0, loads the source rows into a DataTable and hands
 * it to its writer. The writer switches the flag to Config.g_intDataBaseType before issuing its
 * own statements. Because the flag is global, a writer must set it before its first query, and the
 * flag is left at the target value when the run ends. Depending on the table, a writer appends
 * rows, upserts them, updates only existing rows, or clears the table and reloads it.
 */
using obviTor = DBCompression.obviTor;
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using FBtoSQL.MigrateTables;


namespace FBtoSQL.MigrateTables
{
    /// <summary>
    /// Holds no fields; every method creates its own GeneralMethods, so only the Config flag links
    /// the steps.
    /// </summary>
    public class clsBrowseControl
    {
        /// <summary>
        /// Runs each table migration in turn and posts a status line before each one. Each step
        /// catches and logs its own exceptions, so a failure in one table does not stop the later
        /// ones. BROWSERLIST_DEFAULT_LIST must run before BROWSERLIST_DET_TABLE_BC, because the
        /// detail writer looks up each program's BID by EXE_NAME in the target's
        /// BROWSERLIST_TABLE_BC.
        /// </summary>
        public void InsertDetails()
        {
            GeneralMethods objGen = new GeneralMethods();
            try
            {
                objGen.UpdateUI_Text("Migrating BYPASS_IP_TABLE....    ");
                BYPASS_IP_TABLE();

                objGen.UpdateUI_Text("Migrating BYPASS_COMMON_TABLE....    ");
                BYPASS_COMMON_TABLE();

                objGen.UpdateUI_Text("Migrating EXCLUDE_TABLE....    ");
                EXCLUDE_TABLE();

                objGen.UpdateUI_Text("Migrating CATEGORY_RPT_TABLE....    ");
                CATEGORY_RPT_TABLE();

                objGen.UpdateUI_Text("Migrating HTTPS_EXCLUSION_LIST_BC....    ");
                HTTPS_EXCLUSION_LIST_BC();

                objGen.UpdateUI_Text("Migrating URL_SET_GRADE....    ");
                URL_SET_GRADE();

                objGen.UpdateUI_Text("Migrating SPECIFIC_CATEGORY_TABLE_BR....    ");
                SPECIFIC_CATEGORY_TABLE_BR();

                objGen.UpdateUI_Text("Migrating EXE_APP_TABLE....    ");
                EXE_APP_TABLE();

                objGen.UpdateUI_Text("Migrating BROWSERLIST_DEFAULT_LIST....    ");
                BROWSERLIST_DEFAULT_LIST();

                objGen.UpdateUI_Text("Migrating BROWSERLIST_DET_TABLE_BC....    ");
                BROWSERLIST_DET_TABLE_BC();
            }
            catch (Exception ex)
            {
                // The table methods catch Exception themselves, so this mostly sees errors from
                // UpdateUI_Text or from LogException inside a step's catch.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the program list from the source. BID is selected, but the writer never uses it,
        /// so the target assigns its own BID values.
        /// </summary>
        private void BROWSERLIST_DEFAULT_LIST()
        {
            //from FB to FB
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dt = null;
            string CommandT = "";
            try
            {
                // The flag is already 0 here, so this query runs against the source, as the
                // comment above says.
                CommandT = "SELECT BID,EXE_NAME,EXE_DESC,DEFAULT_ FROM BROWSERLIST_TABLE_BC;";
                dt = new DataTable();
                dt = objGen.ExecuteQueryDataTable(CommandT);
                Insert_BROWSERLIST_DEFAULT_LIST(dt);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// Upserts each program by name. A case-insensitive match (UPPER on both sides) only has
        /// its DEFAULT_ overwritten and keeps its existing EXE_DESC. A program with no match is
        /// inserted with its name, description and DEFAULT_.
        /// </summary>
        private void Insert_BROWSERLIST_DEFAULT_LIST(DataTable dt)
        {
            //from FB to SQL
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string CommandString = "";
            string EXE_NAME = "";
            string EXE_DESC = "";
            string DEFAULT_ = "";
            try
            {
                // The try wraps the whole loop, so one failing row stops the remaining rows of
                // this table, and the exception is logged once.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Single quotes are doubled so the text can sit inside a SQL string literal;
                    // for example, it's becomes it''s. Text fields pass " " to CheckStringIsEmpty.
                    EXE_NAME = objGen.CheckStringIsEmpty(dt.Rows[i]["EXE_NAME"].ToString().Replace("'", "''"), " ");
                    EXE_DESC = objGen.CheckStringIsEmpty(dt.Rows[i]["EXE_DESC"].ToString().Replace("'", "''"), " ");
                    // DEFAULT_ is placed in the SQL without quotes, so it has to be numeric. Its
                    // empty case passes "1", and no quote doubling is done.
                    DEFAULT_ = objGen.CheckStringIsEmpty(dt.Rows[i]["DEFAULT_"].ToString(), "1");

                    CommandString = "SELECT COUNT(BID) FROM BROWSERLIST_TABLE_BC WHERE UPPER(EXE_NAME) = UPPER('" + EXE_NAME + "')";
                    // COUNT returns a single row, so Rows[0][0] always exists. Its text is parsed
                    // to an int.
                    int iCount = Convert.ToInt32(objGen.ExecuteQueryDataTable(CommandString).Rows[0][0].ToString());
                    if (iCount != 0)
                    {
                        CommandString = "UPDATE BROWSERLIST_TABLE_BC SET DEFAULT_ =" + DEFAULT_ + " WHERE UPPER(EXE_NAME) = UPPER('" + EXE_NAME + "')";
                    }
                    else
                    {
                        CommandString = "INSERT INTO BROWSERLIST_TABLE_BC(EXE_NAME,EXE_DESC,DEFAULT_) VALUES ( '" + EXE_NAME + "','" + EXE_DESC + "'," + DEFAULT_ + ")";
                    }
                    objGen.ExecuteQuery(CommandString);
                }
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }


        /// <summary>
        /// Reads the program-to-group links. The joins bring in EXE_NAME, GROUP_NAME and GROUP_TYPE
        /// because the writer resolves the target's IDs from these names instead of copying the
        /// source IDs. Because the joins are INNER, a link whose BID or GROUP_ID has no parent row
        /// in the source is left out.
        /// </summary>
        private void BROWSERLIST_DET_TABLE_BC()
        {
            //from FB to FB
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dt = null;
            string CommandT = "";
            try
            {
                CommandT = "SELECT BDT.BID,BLT.EXE_NAME, BDT.GROUP_ID, GT.GROUP_NAME,GT.GROUP_TYPE, BDT.SHOW FROM BROWSERLIST_DET_TABLE_BC BDT " + System.Environment.NewLine +
                          " INNER JOIN BROWSERLIST_TABLE_BC BLT ON BLT.BID = BDT.BID  " + System.Environment.NewLine +
                          " INNER JOIN GROUP_TABLE GT ON GT.GROUP_ID = BDT.GROUP_ID;";
                dt = new DataTable();
                dt = objGen.ExecuteQueryDataTable(CommandT);
                Insert_BROWSERLIST_DET_TABLE_BC(dt);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// Clears the target detail table, then rebuilds it row by row, using BID and GROUP_ID
        /// values that are looked up in the target.
        /// </summary>
        private void Insert_BROWSERLIST_DET_TABLE_BC(DataTable dt)
        {
            //from FB to SQL
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string CommandString = "";
            string BID = "";
            string GroupID = "";
            string iCount = "";
            string strShow = "";
            try
            {
                // Because of this DELETE, the count below is normally 0. It is non-zero only when
                // an earlier row in this run produced the same BID and group pair.
                CommandString = "DELETE FROM BROWSERLIST_DET_TABLE_BC ";
                objGen.ExecuteQuery(CommandString);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The group is resolved by name and type through GetGroupID, so a group's ID
                    // can differ between the two databases.
                    GroupID = objGen.GetGroupID(dt.Rows[i]["GROUP_NAME"].ToString(), dt.Rows[i]["GROUP_TYPE"].ToString());
                    // Takes Rows[0] of the name lookup. If the program is missing from the target,
                    // the table is empty and Rows[0] throws, which ends the loop for all remaining
                    // rows.
                    BID = objGen.ExecuteQueryDataTable("SELECT BID FROM BROWSERLIST_TABLE_BC WHERE UPPER(EXE_NAME) = UPPER('" + dt.Rows[i]["EXE_NAME"].ToString().Replace("'", "''") + "')").Rows[0][0].ToString();
                    // iCount is kept as a string and compared with "0" below, so it depends on the
                    // count's text being exactly "0".
                    iCount = objGen.ExecuteQueryDataTable("SELECT COUNT(BID) FROM BROWSERLIST_DET_TABLE_BC WHERE BID = " + BID + " AND GROUP_ID =" + GroupID).Rows[0][0].ToString();
                    // SHOW is numeric and unquoted in the SQL; its empty case passes "0".
                    strShow = objGen.CheckStringIsEmpty(dt.Rows[i]["SHOW"].ToString(), "0");

                    if (iCount == "0")
                    {
                        CommandString = "INSERT INTO BROWSERLIST_DET_TABLE_BC (BID,GROUP_ID, SHOW) VALUES(" + BID + "," + GroupID + "," + strShow + ")";
                        objGen.ExecuteQuery(CommandString);
                    }
                    else
                    {
                        // This UPDATE filters on BID alone, so it sets SHOW on every row for that
                        // program, whatever its GROUP_ID.
                        CommandString = "UPDATE BROWSERLIST_DET_TABLE_BC SET SHOW = " + strShow + " WHERE BID = " + BID;
                        objGen.ExecuteQuery(CommandString);
                    }
                }
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
                // Lookups do not assign CommandString, so the logged text is the last statement
                // built before the failure, such as the DELETE or the previous row's INSERT.
                clsLogToFile.WriteFile("Insert_BROWSERLIST_DET_TABLE_BC: " + CommandString, clsLogToFile.LOGTYPE.LogError, true);
            }

        }

        /// <summary>
        /// Reads the bypass IP list. IP_ID is selected but not written, so the target generates its
        /// own IDs.
        /// </summary>
        private void BYPASS_IP_TABLE()
        {
            //from FB to FB
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dt = null;
            string CommandT = "";
            try
            {
                CommandT = "SELECT IP_ID,IP_ADDRESS FROM BYPASS_IP_TABLE ;";
                dt = new DataTable();
                dt = objGen.ExecuteQueryDataTable(CommandT);
                Insert_BYPASS_IP_TABLE(dt);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// Appends every source IP without clearing the target or checking for duplicates, so
        /// existing rows stay alongside the copied ones.
        /// </summary>
        private void Insert_BYPASS_IP_TABLE(DataTable dt)
        {
            //from FB to SQL
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string CommandString = "";
            string IP_ADDRESS = "";

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // An empty address passes "0" to CheckStringIsEmpty. The quotes are doubled
                    // afterwards, inside the INSERT text.
                    IP_ADDRESS = objGen.CheckStringIsEmpty(dt.Rows[i]["IP_ADDRESS"].ToString(), "0");

                    CommandString = "INSERT INTO BYPASS_IP_TABLE (IP_ADDRESS) VALUES ('" + IP_ADDRESS.Replace("'", "''") + "')";
                    objGen.ExecuteQuery(CommandString);
                }
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }

        /// <summary>
        /// Reads the bypass program names and descriptions.
        /// </summary>
        private void BYPASS_COMMON_TABLE()
        {
            //from FB to FB
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dt = null;
            string CommandT = "";
            try
            {
                CommandT = "SELECT EXE_NAME,EXE_DESC FROM BYPASS_COMMON_TABLE ;";
                dt = new DataTable();
                dt = objGen.ExecuteQueryDataTable(CommandT);
                Insert_BYPASS_COMMON_TABLE(dt);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// Inserts only the programs whose name has no case-insensitive match in the target; rows
        /// that already exist are left unchanged.
        /// </summary>
        private void Insert_BYPASS_COMMON_TABLE(DataTable dt)
        {
            //from FB to SQL
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string CommandString = "";
            string EXE_NAME = "";
            string EXE_DESC = "";

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Unlike EXE_DESC, EXE_NAME is not passed through CheckStringIsEmpty, so an
                    // empty name is checked and inserted as ''.
                    EXE_NAME = dt.Rows[i]["EXE_NAME"].ToString().Replace("'", "''");
                    EXE_DESC = objGen.CheckStringIsEmpty(dt.Rows[i]["EXE_DESC"].ToString().Replace("'", "''"), "");

                    CommandString = "SELECT COUNT(EXE_NAME) FROM BYPASS_COMMON_TABLE WHERE UPPER(EXE_NAME)=UPPER('" + EXE_NAME + "')";
                    int iCount = Convert.ToInt32(objGen.ExecuteQueryDataTable(CommandString).Rows[0][0].ToString());
                    if (iCount == 0)
                    {
                        CommandString = "INSERT INTO BYPASS_COMMON_TABLE(EXE_NAME,EXE_DESC) VALUES ('" + EXE_NAME + "','" + EXE_DESC + "')";
                        objGen.ExecuteQuery(CommandString);
                    }
                }
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }

        /// <summary>
        /// Reads the excluded URLs.
        /// </summary>
        private void EXCLUDE_TABLE()
        {
            //from FB to FB
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dt = null;
            string CommandT = "";
            try
            {
                CommandT = "SELECT EXCLUDE_URL FROM EXCLUDE_TABLE ;";
                dt = new DataTable();
                dt = objGen.ExecuteQueryDataTable(CommandT);
                Insert_EXCLUDE_TABLE(dt);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// Appends each URL without clearing the target or checking for duplicates.
        /// </summary>
        private void Insert_EXCLUDE_TABLE(DataTable dt)
        {
            //from FB to SQL
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string CommandString = "";
            string EXCLUDE_URL = "";

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    EXCLUDE_URL = dt.Rows[i]["EXCLUDE_URL"].ToString();

                    CommandString = "INSERT INTO EXCLUDE_TABLE(EXCLUDE_URL) VALUES ('" + EXCLUDE_URL.Replace("'", "''") + "')";
                    objGen.ExecuteQuery(CommandString);
                }
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }

        /// <summary>
        /// Reads category names and grades keyed by CATEGORY_ID.
        /// </summary>
        private void CATEGORY_RPT_TABLE()
        {
            //from FB to FB
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dt = null;
            string CommandT = "";
            try
            {
                CommandT = "SELECT  CATEGORY_ID, CATEGORY_NAME, DEFAULT_GRADE, CUSTOM_GRADE FROM  CATEGORY_RPT_TABLE ;";
                dt = new DataTable();
                dt = objGen.ExecuteQueryDataTable(CommandT);
                Update_CATEGORY_RPT_TABLE(dt);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// Only updates categories that already exist in the target, matched by CATEGORY_ID. Source
        /// categories with no matching ID change nothing, because no INSERT is issued.
        /// </summary>
        private void Update_CATEGORY_RPT_TABLE(DataTable dt)
        {
            //from FB to SQL
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string CommandString = "";
            string CATEGORY_ID = "";
            string CATEGORY_NAME = "";
            string DEFAULT_GRADE = "";
            string CUSTOM_GRADE = "";

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CATEGORY_ID = dt.Rows[i]["CATEGORY_ID"].ToString();
                    CATEGORY_NAME = dt.Rows[i]["CATEGORY_NAME"].ToString().Replace("'", "''");
                    // Both grades and CATEGORY_ID go into the SQL without quotes, so they must be
                    // numeric text. Only CATEGORY_NAME is quote-escaped.
                    DEFAULT_GRADE = dt.Rows[i]["DEFAULT_GRADE"].ToString();
                    CUSTOM_GRADE = dt.Rows[i]["CUSTOM_GRADE"].ToString();

                    CommandString = "UPDATE CATEGORY_RPT_TABLE SET CATEGORY_NAME='" + CATEGORY_NAME
                                  + "', DEFAULT_GRADE =" + DEFAULT_GRADE + ",CUSTOM_GRADE =" + CUSTOM_GRADE
                                  + " WHERE CATEGORY_ID=" + CATEGORY_ID;

                    objGen.ExecuteQuery(CommandString);
                }
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }

        /// <summary>
        /// Reads the HTTPS exclusion entries.
        /// </summary>
        private void HTTPS_EXCLUSION_LIST_BC()
        {
            //from FB to FB
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dt = null;
            string CommandT = "";
            try
            {
                CommandT = "SELECT EXCLUSION_LIST FROM HTTPS_EXCLUSION_LIST_BC ;";
                dt = new DataTable();
                dt = objGen.ExecuteQueryDataTable(CommandT);
                InsertHTTPS_EXCLUSION_LIST_BC(dt);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// Passes each entry to the HTTPS_SET_EXCLUSIONLIST_BC stored procedure instead of building
        /// SQL text. For that reason the value is not quote-escaped. Each call uses OPERATION_TYPE
        /// "0".
        /// </summary>
        private void InsertHTTPS_EXCLUSION_LIST_BC(DataTable dt)
        {
            //from FB to SQL
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string EXCLUSION_LIST = "";
            obviTor dtViolation = new obviTor();
            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    EXCLUSION_LIST = dt.Rows[i]["EXCLUSION_LIST"].ToString();

                    // A fresh obviTor is made for each row, so the parameters from the previous
                    // call do not carry over into the next one.
                    dtViolation = new obviTor();
                    dtViolation.InsertParam("@OPERATION_TYPE", "0");
                    dtViolation.InsertParam("@EXCLUSION_LIST", EXCLUSION_LIST);

                    objGen.ExecuteStoredProcedure("HTTPS_SET_EXCLUSIONLIST_BC", dtViolation);
                }

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }

        /// <summary>
        /// Reads the URL-to-grade pairs.
        /// </summary>
        private void URL_SET_GRADE()
        {
            //from FB to FB
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dt = null;
            string CommandT = "";
            try
            {
                CommandT = "SELECT SET_URL,SET_GRADE FROM URL_SET_GRADE ;";
                dt = new DataTable();
                dt = objGen.ExecuteQueryDataTable(CommandT);
                InsertURL_SET_GRADE(dt);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// Appends one row per URL without clearing the target. SET_URL is quoted and escaped,
        /// while SET_GRADE is inserted as an unquoted number.
        /// </summary>
        private void InsertURL_SET_GRADE(DataTable dt)
        {
            //from FB to SQL
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string CommandString = "";
            string SET_URL = "";
            string SET_GRADE = "";
            obviTor dtViolation = new obviTor();

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    SET_URL = dt.Rows[i]["SET_URL"].ToString();
                    SET_GRADE = dt.Rows[i]["SET_GRADE"].ToString();

                    CommandString = "INSERT INTO URL_SET_GRADE (SET_URL,SET_GRADE) VALUES('" + SET_URL.Replace("'", "''") + "'," + SET_GRADE + ")";
                    objGen.ExecuteQuery(CommandString);
                }

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }

        /// <summary>
        /// Reads the selected category IDs.
        /// </summary>
        private void SPECIFIC_CATEGORY_TABLE_BR()
        {
            //from FB to FB
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dt = null;
            string CommandT = "";
            try
            {
                CommandT = "SELECT CATEGORY_ID FROM SPECIFIC_CATEGORY_TABLE_BR ;";
                dt = new DataTable();
                dt = objGen.ExecuteQueryDataTable(CommandT);
                InsertSPECIFIC_CATEGORY_TABLE_BR(dt);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// Appends each CATEGORY_ID as an unquoted numeric value, without clearing the target
        /// first.
        /// </summary>
        private void InsertSPECIFIC_CATEGORY_TABLE_BR(DataTable dt)
        {
            //from FB to SQL
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string CommandString = "";
            string CATEGORY_ID = "";
            obviTor dtViolation = new obviTor();

            try
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    CATEGORY_ID = dt.Rows[i]["CATEGORY_ID"].ToString();

                    CommandString = "INSERT INTO SPECIFIC_CATEGORY_TABLE_BR (CATEGORY_ID) VALUES(" + CATEGORY_ID + ")";
                    objGen.ExecuteQuery(CommandString);
                }

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }

        /// <summary>
        /// Reads the DEFAULT_IDS column from DRILL_DOWN_DEFAULT and passes it to
        /// InsertDRILL_DOWN_DEFAULT.
        /// </summary>
        private void DRILL_DOWN_DEFUALT()
        {
            //from FB to FB
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dt = null;
            string CommandT = "";
            try
            {
                CommandT = "SELECT DEFAULT_IDS  FROM DRILL_DOWN_DEFAULT ;";
                dt = new DataTable();
                dt = objGen.ExecuteQueryDataTable(CommandT);
                InsertDRILL_DOWN_DEFAULT(dt);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// Replaces the target table: it deletes every row first, then inserts each source value
        /// unquoted. An empty source therefore leaves the target empty.
        /// </summary>
        private void InsertDRILL_DOWN_DEFAULT(DataTable dt)
        {
            //from FB to SQL
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string CommandString = "";
            string DEFAULT_IDS = "";
            obviTor dtViolation = new obviTor();

            try
            {
                CommandString = "DELETE FROM DRILL_DOWN_DEFAULT";
                objGen.ExecuteQuery(CommandString);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DEFAULT_IDS = dt.Rows[i]["DEFAULT_IDS"].ToString();

                    CommandString = "INSERT INTO DRILL_DOWN_DEFAULT(DEFAULT_IDS) VALUES (" + DEFAULT_IDS + ")";
                    objGen.ExecuteQuery(CommandString);
                }

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }

        /// <summary>
        /// Reads EX_APP_NAME values from EX_APP_TABLE in the source.
        /// </summary>
        private void EXE_APP_TABLE()
        {
            //from FB to FB
            Config.g_isdbFBorSQL = 0;
            GeneralMethods objGen = new GeneralMethods();
            DataTable dt = null;
            string CommandT = "";
            try
            {
                CommandT = "SELECT EX_APP_NAME FROM EX_APP_TABLE ;";
                dt = new DataTable();
                dt = objGen.ExecuteQueryDataTable(CommandT);
                InsertEX_APP_TABLE(dt);
            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }

        }
        /// <summary>
        /// Deletes everything in the target EX_APP_TABLE, then inserts each source name with its
        /// quotes doubled. If the delete fails, the catch logs it and nothing is inserted.
        /// </summary>
        private void InsertEX_APP_TABLE(DataTable dt)
        {
            //from FB to SQL
            Config.g_isdbFBorSQL = Config.g_intDataBaseType;
            GeneralMethods objGen = new GeneralMethods();
            string CommandString = "";
            string EX_APP_NAME = "";
            obviTor dtViolation = new obviTor();

            try
            {
                CommandString = "DELETE FROM EX_APP_TABLE";
                objGen.ExecuteQuery(CommandString);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    EX_APP_NAME = dt.Rows[i]["EX_APP_NAME"].ToString();

                    CommandString = "INSERT INTO EX_APP_TABLE(EX_APP_NAME) VALUES ('" + EX_APP_NAME.Replace("'", "''") + "')";
                    objGen.ExecuteQuery(CommandString);
                }

            }
            catch (Exception ex)
            {
                objGen.LogException(ex);
            }
        }
    }

}
