using System;
using System.Data;
using System.Threading;
using System.Runtime.InteropServices;
using CrystalDecisions.CrystalReports.Engine;
using CalreLix.Reports;
using Microsoft.VisualBasic;

namespace CalreLix
{
    internal partial class clsReportOptions
    {
        /// <summary>
        /// Top N categories by browsing time (all, or only the blocked ones), as the server's
        /// e-mailed report builds it, shown in the report viewer or written as CSV.
        /// </summary>
        private void TopNCategorySummary(string strUserComp, int intSortType, string strSort, int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData, int blockStatus)
        {
            string strTitle = " Top " + intTopN + (blockStatus == 0 ? " Categories" : " Blocked Categories") + " by Browsing Time" + (Config.g_blnModePC ? " (PCs)" : " (Users)");
            obviTor objParam = new obviTor();
            objParam.InsertParam("@TOPN", Convert.ToString(intTopN));
            objParam.InsertParam("@SORTBY", Convert.ToString(intSortType + 2));
            objParam.InsertParam("@SORTORDER", strSort);
            // No further condition on the categories: the blocked ones are chosen when the work
            // table is filled.
            objParam.InsertParam("@CATEGORY_CONDITION", "");
            CategoryReport(strUserComp, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, intOmitNoURLData,
                Config.g_blnModePC ? "TOPN_CATEGORY_SUMMARY_PCMODE" : "TOPN_CATEGORY_SUMMARY_USERMODE", "@BLOCKED_STATUS", Convert.ToString(blockStatus),
                Config.g_blnModePC ? "TOPN_CATEGORY_PC_SUMMARY" : "TOPN_CATEGORY_USER_SUMMARY", objParam, strTitle, dtTable);
        }

        /// <summary>
        /// The drill down of the categories chosen in the category picker: their users and URLs,
        /// sorted as the report options' custom sort boxes say.
        /// </summary>
        private void SpecificCategoryReport(string strUserComp, int intSortType, string strSort, int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData, string strSelCat)
        {
            // The procedures take the chosen category IDs as an SQL list.
            strSelCat = "(" + strSelCat + ")";
            obviTor objParam = new obviTor();
            objParam.InsertParam("@TOPN", Convert.ToString(intTopN));
            objParam.InsertParam("@SELCAT", strSelCat);
            // The procedure orders by column positions (1 up); the user sort it raises by one
            // itself.
            objParam.InsertParam("@SORTBYCAT", Convert.ToString(Config.customCboSortCat + 1));
            objParam.InsertParam("@SORTTYPECAT", Config.customCboOrderCat == 0 ? "ASC" : "DESC");
            objParam.InsertParam("@SORTBYUSER", Convert.ToString(Config.customCboSortUser));
            objParam.InsertParam("@SORTTYPEUSER", Config.customCboOrderUser == 0 ? "ASC" : "DESC");
            objParam.InsertParam("@SORTBYDET", Convert.ToString(Config.customCboSortDet + 1));
            objParam.InsertParam("@SORTTYPEDET", Config.customCboOrderDet == 0 ? "ASC" : "DESC");
            CategoryReport(strUserComp, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, intOmitNoURLData,
                "CUSTOM_CAT_USER_BR", "@SELCATEGORY", strSelCat, "TOPN_CATEGORY_URL_USER", objParam, " Category Drill Down" + (Config.g_blnModePC ? " (PCs)" : " (Users)"), dtTable);
        }

        /// <summary>
        /// Fills the work table (TEMPTOPNCATEGORY, or TEMPCUSTOMREPORT for the drill down) for the
        /// period and PCs/users by the fill procedure, whose last parameter tells the categories,
        /// reads the report rows from it and shows them; the work rows are removed at the end.
        /// </summary>
        private void CategoryReport(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData, string strFillProcedure, string strCategoryParam, string strCategories, string strProcedure, obviTor objReportParam, string strTitle, DataTable dtTable)
        {
            string strCondition = "";
            string strSubCondition = "";
            string strRange = "";
            DataSet dsReport;
            ReportClass objReport;
            try
            {
                Config.g_frmMessageBox = new frmMessageBox();
                string strDateRange = objclsCustomTime.getDateQuery();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                    if (intOmitNoURLData != 1)
                        strSubCondition = " WHERE " + strUserComp;
                }
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    if (intOmitNoURLData == 1)
                        strCondition = strCondition + " AND " + strDateRange;
                    else
                        strRange = " AND " + strDateRange;
                }

                obviTor objParam = new obviTor();
                objParam.InsertParam("@STRCONDITION", intOmitNoURLData == 1 ? strCondition : strCondition.Replace("ULT", "GV"));
                objParam.InsertParam("@STRSUBCONDITION", strSubCondition.Replace("ULT", "GV"));
                objParam.InsertParam("@STRRANGE", strRange);
                for (int intDay = 0; intDay < 7; intDay++)
                    objParam.InsertParam("@STR" + ((Config.weekDays)intDay).ToString().ToUpper(), objclsCustomTime.getCustomQuery(intDay, intReportType));
                objParam.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objParam.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objParam.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objParam.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));
                objParam.InsertParam(strCategoryParam, strCategories);

                objDB = new EvnoLor.ExecuteQueries();
                objDB.ExecuteStoredProcedure(strFillProcedure, objParam);
                dsReport = objDB.SearchStoredProcedure(strProcedure, objReportParam);
                if (dsReport.Tables.Count == 0 || dsReport.Tables[0].Rows.Count == 0)
                {
                    Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    return;
                }
                dtTable = dsReport.Tables[0];
                if (Config.isCSVFileFormat)
                {
                    generateCSVFile(dsReport, strTitle.Trim());
                    return;
                }
                dsReport.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                if (strProcedure == "TOPN_CATEGORY_URL_USER")
                    objReport = new ACategorytopNUser();
                else if (Config.g_blnModePC)
                    objReport = new TopNCatSummaryPC();
                else
                    objReport = new TopNCategorySummaryUser();
                // The page header (the report's second section) holds the title and the range.
                Section objSection = objReport.ReportDefinition.Sections[1];
                objReport.Database.Tables[0].SetDataSource(dsReport.Tables[0]);
                objReport.Database.Tables[1].SetDataSource(dsReport.Tables[1]);
                ((TextObject)objSection.ReportObjects["txtTitle"]).Text = strTitle;
                ((TextObject)objSection.ReportObjects["txtDateRange"]).Text = objclsCustomTime.strDateTitle;

                Config.g_frmCR = new frmCrystalReport();
                Config.g_frmCR.rptViewer.ReportSource = objReport;
                Config.g_frmCR.rptViewer.DisplayGroupTree = false;
                Config.g_frmCR.Show();
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                deleteTempTable(strProcedure == "TOPN_CATEGORY_URL_USER" ? "TEMPCUSTOMREPORT" : "TEMPTOPNCATEGORY");
                objDB = null;
            }
        }

        /// <summary>
        /// True when an active time of the first table reaches an hour (3600 seconds), so the
        /// column is shown in minutes.
        /// </summary>
        private bool findMax(DataSet objDS)
        {
            foreach (DataColumn col in objDS.Tables[0].Columns)
            {
                if (col.ColumnName.ToUpper().Contains("TIME") && col.DataType != typeof(string) && col.DataType != typeof(DateTime))
                {
                    foreach (DataRow row in objDS.Tables[0].Rows)
                    {
                        if (row[col] != DBNull.Value && Convert.ToDouble(row[col]) >= 3600)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Empties a work table a report filled for itself (the table stays for the next run).
        /// </summary>
        private void deleteTempTable(string strTableName)
        {
            try
            {
                new EvnoLor.ExecuteQueries().ExecuteQuery("DELETE FROM " + strTableName);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }
    }
}
