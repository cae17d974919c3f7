/*
 * Builds the Employee Productivity report, either per computer or per user depending on
 * Config.g_blnModePC. It turns the caller's selection and the custom time settings into condition
 * strings, runs one main stored procedure, and folds its rows into per-group totals for
 * productive, neutral and unproductive time plus a productivity percentage. Three more stored
 * procedures supply top-category and top-URL rows; only rows whose group and name also appear in
 * the main result are kept. The combined table is sorted and then either written to CSV or bound
 * to a Crystal report shown in the shared viewer form. The finally block disposes the data sets
 * and deletes the TEMPEMPLOYEERPT table on every exit path.
 */
using System;
using System.Data;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.VisualBasic;
using System.Collections.Generic;

namespace CalreLix
{
    partial class clsReportOptions
    {
        private void EmployeeProductivityReport(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, System.Data.DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData)
        {
            string strUCondition = "";
            string strUCondition1 = "";
            string strUnComparison = "";
            string stEmployeeProd = "";
            int intTopN = 0;
            CrystalDecisions.CrystalReports.Engine.Section objSection;
            CrystalDecisions.CrystalReports.Engine.TextObject txtTitleObj;
            CrystalDecisions.CrystalReports.Engine.TextObject txtDateObj;
            DataSet dsRepData = new DataSet();
            DataSet topn = new DataSet();
            DataSet topu = new DataSet();
            DataSet dsTopURL = new DataSet();
            DataTable dtCalc = null;
            Reports.EmployeeproductivityPC objCRPC = null;
            Reports.EmployeeproductivityUser objCRUser = null;
            DataView dv = null;
            EvnoLor.ExecuteQueries objExecuteSPTopN = null;
            EvnoLor.ExecuteQueries objExecuteSPTopU = null;
            EvnoLor.ExecuteQueries objExecuteSPTopURL = null;
            Config.g_frmMessageBox = null;

            String compName = null;
            string compAlias = null;
            string userComp = null;
            string userName = null;

            string strCGroup = null;
            string strCName = null;
            int intUProd = 0;
            int intUUnProd = 0;
            int intUNeu = 0;
            int intProdPer = 0;
            int intPeriod = 0;
            int intRow = 0;
            int intGrade = 0;

            string strUGroup = null;
            string strUName = null;

            string strColumnSort;
            string strDateQry;
            string strDateTitle;
            string strTime;
            FbConnection conn = new FbConnection();
            // Holds one key per group+name pair found in the main result. The key is the two
            // strings joined with no separator. Later lookups use it to drop top-N and URL rows
            // for computers or users that have no productivity rows.
            List<string> lstValidComputers = new List<string>();
            obviTor objDataTable = null;
            try
            {
                new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();
                strDateQry = objclsCustomTime.getDateQuery();
                // The thread culture is switched to the configured local culture before any query
                // or formatting runs, so number and date conversions below follow that culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                strDateTitle = objclsCustomTime.strDateTitle;
                strTime = objclsCustomTime.strTimeTitle;
                lstValidComputers.Clear();
                objDB = new EvnoLor.ExecuteQueries();
                objExecuteSPTopN = new EvnoLor.ExecuteQueries();
                objExecuteSPTopU = new EvnoLor.ExecuteQueries();
                objExecuteSPTopURL = new EvnoLor.ExecuteQueries();
                objDataTable = new obviTor();
                dtCalc = new DataTable();
                // With omit set to 1, only strUCondition is built, as " AND " plus the selection.
                // Otherwise the selection also goes into strUCondition1 as a WHERE clause for
                // @STRSUBCONDITION. In that case strUCondition and strUCondition1 are built by
                // plain concatenation with no space added after "AND" or "WHERE".
                if (!string.IsNullOrEmpty(strUserComp) == true )
                {
                    if(intOmitNoURLData == 1)
                    {
                        strUCondition = " AND " + strUserComp;
                    }
                    else
                    {
                        strUCondition = " AND" + strUserComp;
                        strUCondition1 = "WHERE" + strUserComp;
                    }
                }

                // With omit set to 1, the date query is appended to strUCondition, so every stored
                // procedure that receives @STRCONDITION is date-filtered. Otherwise it goes only
                // into strUnComparison, which is passed to the main procedure alone as @STRRANGE.
                if (!string.IsNullOrEmpty(strDateQry) == true)
                {
                    if (intOmitNoURLData == 1)
                    {
                        strUCondition = strUCondition + " AND " + strDateQry;
                    }
                    else
                    {
                        strUnComparison = " AND " + strDateQry;
                    }
                }

                // PC mode allows five sort choices (0 to 4), where index 2 is the alias column.
                // Any value outside that range falls back to ACTIVETIME. The names must match
                // columns added to dtCalc below, or the DataView sort throws.
                if (Config.g_blnModePC == true)
                {
                    switch (intSortType)
                    {
                        case 0:
                            strColumnSort = "COMPUTERGROUPNAME";
                            break;
                        case 1:
                            strColumnSort = "COMPUTERNAME";
                            break;
                        case 2:
                            strColumnSort = "COMPUTERALIAS";
                            break;
                        case 3:
                            strColumnSort = "PRODUCTIVITY";
                            break;
                        case 4:
                            strColumnSort = "ACTIVETIME";
                            break;
                        default:
                            strColumnSort = "ACTIVETIME";
                            break;
                    }
                }
                else
                {
                    // User mode has no alias column, so the indexes shift: 2 is PRODUCTIVITY and 3
                    // is ACTIVETIME. Unknown values again fall back to ACTIVETIME.
                    switch (intSortType)
                    {
                        case 0:
                            strColumnSort = "USERGROUPNAME";
                            break;
                        case 1:
                            strColumnSort = "USERNAME";
                            break;
                        case 2:
                            strColumnSort = "PRODUCTIVITY";
                            break;
                        case 3:
                            strColumnSort = "ACTIVETIME";
                            break;
                        default:
                            strColumnSort = "ACTIVETIME";
                            break;
                    }
                }
                // The combined length of both condition strings is capped at 31000 characters
                // before any query runs. For example, a 30000-character selection yields roughly
                // twice that once it is copied into both strings in non-omit mode, so it is
                // rejected here.
                if ((strUCondition.Length + strUCondition1.Length) > 31000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users. The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 31000);
                    return;
                }
                // The main call's parameter set is built in a fixed order. Outside omit mode,
                // every "ULT" in the condition text is replaced with "GV" before it is passed on,
                // and the same replacement is repeated for each later top-N call.
                if (intOmitNoURLData == 1)
                {
                    objDataTable.InsertParam("@STRCONDITION", strUCondition);
                }
                else
                {
                   objDataTable.InsertParam("@STRCONDITION", strUCondition.Replace("ULT", "GV"));
                }
                // @STRSUBCONDITION is empty when omit is 1, because strUCondition1 is only filled
                // in the other branch.
                objDataTable.InsertParam("@STRSUBCONDITION",strUCondition1.Replace("ULT", "GV"));
                objDataTable.InsertParam("@STRRANGE", strUnComparison);
                // getCustomQuery is called with day indexes 0 through 6, paired with @STRSUNDAY
                // through @STRSATURDAY, together with the report type.
                objDataTable.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objDataTable.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objDataTable.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objDataTable.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objDataTable.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objDataTable.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objDataTable.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                // The idle settings and the omit flag are passed as strings, like every other
                // parameter in this set.
                objDataTable.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objDataTable.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objDataTable.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objDataTable.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));
                if (Config.g_blnModePC == true)
                {
                    objCRPC = new Reports.EmployeeproductivityPC();
                    dsRepData.Locale = Config.g_cLOCALCULTURE;
                    // The main procedure returns one row per group, name and grade combination
                    // with an ACTIVETIME value. Only Tables[0] is read, and the logo table
                    // appended later is expected to land at index 1.
                    dsRepData = objDB.SearchStoredProcedure("EMPLOYEE_PROD_PCMODE_BR", objDataTable);
                    // The parameter object is reused, so it is cleared after each procedure call
                    // and refilled with only the parameters the next call needs.
                    objDataTable.Clear();
                    // An empty main result ends the method at this point; the finally block still
                    // runs and removes the temp table.
                    if (dsRepData.Tables[0].Rows.Count <=0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return ;
                    }
                    // Each distinct COMPUTERGROUPNAME+COMPUTERNAME key is collected once. IndexOf
                    // is a linear search, so this grows quadratically with the row count.
                    for (int nCnt = 0; nCnt < dsRepData.Tables[0].Rows.Count; nCnt++)
                    {
                        string strGETComputerName = dsRepData.Tables[0].Rows[nCnt]["COMPUTERGROUPNAME"].ToString()+dsRepData.Tables[0].Rows[nCnt]["COMPUTERNAME"].ToString();
                        int index = lstValidComputers.IndexOf(strGETComputerName);
                        if (index == -1)
                        {
                            lstValidComputers.Add(strGETComputerName);
                        }
                    }
                    // The top-N and URL procedures receive only @STRCONDITION (and @RPTTYPE for
                    // the first two), so in non-omit mode they get no date range of their own.
                    if (intOmitNoURLData == 1)
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition);
                    }
                    else
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition.Replace("ULT", "GV"));
                    }
                    // The result of report type "1" becomes the "A" category rows below.
                    objDataTable.InsertParam("@RPTTYPE", "1");
                    topn = objExecuteSPTopN.SearchStoredProcedure("TOPN_EMPLOYEE_PROD_PCMODE_BR", objDataTable);
                    objDataTable.Clear();
                    if (intOmitNoURLData == 1)
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition);
                    }
                    else
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition.Replace("ULT", "GV"));
                    }
                    // The result of report type "3" becomes the "B" category rows below.
                    objDataTable.InsertParam("@RPTTYPE", "3");
                    topu = objExecuteSPTopU.SearchStoredProcedure("TOPN_EMPLOYEE_PROD_PCMODE_BR", objDataTable);
                    objDataTable.Clear();
                    if (intOmitNoURLData == 1)
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition);
                    }
                    else
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition.Replace("ULT", "GV"));
                    }
                    // The URL procedure is called with @STRCONDITION only. Its rows become the "C"
                    // rows and carry a per-URL grade.
                    dsTopURL = objExecuteSPTopURL.SearchStoredProcedure("TOPN_EMPLOYEEURL_PCMODE_BR", objDataTable);
                    DataView dvRep = dsRepData.Tables[0].DefaultView;
                    // Lets the WinForms message loop process pending events after the database
                    // calls and before the table work begins.
                    Application.DoEvents();
                    // dtCalc holds both kinds of output row. Summary rows fill the time and
                    // productivity columns and leave CATEGORYTYPE empty. Detail rows set
                    // CATEGORYTYPE to A, B or C and put their own time in ACTIVEPERIOD. Rows.Add
                    // below passes values by position, so the column order here must match every
                    // Add call.
                    dtCalc.Columns.Add("COMPUTERGROUPNAME", typeof(string));
                    dtCalc.Columns.Add("COMPUTERNAME", typeof(string));
                    dtCalc.Columns.Add("COMPUTERALIAS", typeof(string));
                    dtCalc.Columns.Add("PRODUCTIVE", typeof(int));
                    dtCalc.Columns.Add("NEUTRAL", typeof(int));
                    dtCalc.Columns.Add("UNPRODUCTIVE", typeof(int));
                    dtCalc.Columns.Add("PRODUCTIVITY", typeof(int));
                    dtCalc.Columns.Add("ACTIVETIME", typeof(int));
                    dtCalc.Columns.Add("CATEGORYTYPE", typeof(string));
                    dtCalc.Columns.Add("CATEGORYNAME", typeof(string));
                    dtCalc.Columns.Add("ACTIVEPERIOD", typeof(int));
                    dtCalc.Columns.Add("URLGRADE", typeof(int));

                    // A control-break walk over the main rows. Rows with the same group and name
                    // are summed until the key changes, then one summary row is written. This only
                    // merges correctly when the procedure returns each key's rows next to each
                    // other; a key that reappears later produces a second summary row.
                    for (int cntRow = 0; cntRow < dsRepData.Tables[0].Rows.Count; cntRow++)
                    {
                        // This test reads column 1 of the first row, not the current row. It
                        // therefore either admits every row or skips the whole aggregation.
                        if (!string.IsNullOrEmpty(dsRepData.Tables[0].Rows[0][1].ToString()))
                        {
                            // intRow counts rows already taken into the current group. At 0 the
                            // row is compared with itself, which starts a new group; after that it
                            // is compared with the previous row.
                            strCGroup = (intRow == 0) ? dsRepData.Tables[0].Rows[cntRow]["COMPUTERGROUPNAME"].ToString() : dsRepData.Tables[0].Rows[cntRow - 1]["COMPUTERGROUPNAME"].ToString();
                            strCName = (intRow == 0) ? dsRepData.Tables[0].Rows[cntRow]["COMPUTERNAME"].ToString() : dsRepData.Tables[0].Rows[cntRow - 1]["COMPUTERNAME"].ToString();
                            intGrade = Convert.ToInt32(dsRepData.Tables[0].Rows[cntRow]["CUSTOMGRADE"]);

                            if (dsRepData.Tables[0].Rows[cntRow]["COMPUTERGROUPNAME"].ToString() == strCGroup && dsRepData.Tables[0].Rows[cntRow]["COMPUTERNAME"].ToString() == strCName)
                            {
                                // Grades 1 and 4 add to productive time, 2 and 5 to neutral, and 3
                                // and 6 to unproductive. Any other grade is read but adds nothing.
                                if (intGrade == 1 || intGrade == 4)//productive
                                {
                                    intUProd = Convert.ToInt32(dsRepData.Tables[0].Rows[cntRow]["ACTIVETIME"]) + intUProd;
                                }
                                if (intGrade == 2 || intGrade == 5)//neutral
                                {
                                    intUNeu = Convert.ToInt32(dsRepData.Tables[0].Rows[cntRow]["ACTIVETIME"]) + intUNeu;
                                }
                                if (intGrade == 3 || intGrade == 6)//unproductive
                                {
                                    intUUnProd = Convert.ToInt32(dsRepData.Tables[0].Rows[cntRow]["ACTIVETIME"]) + intUUnProd;
                                }
                                // Neutral time counts as half productive. For example, productive
                                // 60, neutral 20 and unproductive 20 give (60 + 10) × 100 / 100 =
                                // 70. Convert.ToInt32 rounds the double to the nearest integer,
                                // with ties going to the even value, so 1 productive and 2
                                // unproductive gives 33.33, which becomes 33. The guard avoids
                                // dividing by zero when all three totals are 0.
                                if (intUProd > 0 || intUUnProd > 0 || intUNeu > 0)
                                { intProdPer = Convert.ToInt32(((intUProd + (.5 * intUNeu)) * 100) / (intUProd + intUNeu + intUUnProd)); }
                                else
                                { intProdPer = 0; }
                                compName = dsRepData.Tables[0].Rows[cntRow]["COMPUTERGROUPNAME"].ToString();
                                userComp = dsRepData.Tables[0].Rows[cntRow]["COMPUTERNAME"].ToString();
                                compAlias = dsRepData.Tables[0].Rows[cntRow]["COMPUTERALIAS"].ToString();
                                intPeriod = intUProd + intUUnProd + intUNeu;
                                // The last row has no following row that could trigger a key
                                // change, so its group is written here instead.
                                if (cntRow == dsRepData.Tables[0].Rows.Count - 1)
                                {
                                    // A group is written only if it has some graded time. A group
                                    // made only of grades outside 1 to 6 leaves both values at 0
                                    // and is dropped.
                                    if (intProdPer > 0 || intPeriod > 0)
                                    {
                                        dtCalc.Rows.Add(compName, userComp, compAlias, intUProd, intUNeu, intUUnProd, intProdPer, intPeriod, "", "",0,0);
                                    }
                                    compName = "";
                                    userComp = "";
                                    compAlias = "";
                                    intProdPer = 0;
                                    intPeriod = 0;
                                    intUProd = 0;
                                    intUUnProd = 0;
                                    intUNeu = 0;
                                }
                                intRow += 1;
                            }
                            else
                            {
                                // The key changed. The previous group's totals, still held in the
                                // variables, are written out and then reset.
                                if (intProdPer > 0 || intPeriod > 0)
                                {
                                    dtCalc.Rows.Add(compName, userComp, compAlias, intUProd, intUNeu, intUUnProd, intProdPer, intPeriod, "", "", 0, 0);
                                }
                                compName = "";
                                userComp = "";
                                compAlias = "";
                                intProdPer = 0;
                                intPeriod = 0;
                                intUProd = 0;
                                intUUnProd = 0;
                                intUNeu = 0;
                                // Stepping the index back makes the loop visit the same row again.
                                // With intRow reset to 0, that row becomes the first row of the
                                // new group instead of being skipped.
                                cntRow -= 1;
                                intRow = 0;
                            }
                        }
                    }
                    // Top-N rows with an empty group name are ignored. The rest are kept only if
                    // their key is in lstValidComputers, and are added with zero totals and
                    // CATEGORYTYPE "A".
                    for (int cnt = 0; cnt < topn.Tables[0].Rows.Count; cnt++)
                    {
                        if (!string.IsNullOrEmpty(topn.Tables[0].Rows[cnt]["COMPUTERGROUPNAME"].ToString()))
                        {
                            int index = lstValidComputers.IndexOf(topn.Tables[0].Rows[cnt]["COMPUTERGROUPNAME"].ToString() + topn.Tables[0].Rows[cnt]["COMPUTERNAME"].ToString());
                            if (index > -1)
                            {
                                // DBNull and empty values become "" for the category and "0" for
                                // time, so Convert.ToInt32 never receives an empty string.
                                string getCategory = (string.IsNullOrEmpty(topn.Tables[0].Rows[cnt]["CATEGORYNAME"].ToString()) == true) ? "" : topn.Tables[0].Rows[cnt]["CATEGORYNAME"].ToString();
                                string getActiveTime = (string.IsNullOrEmpty(topn.Tables[0].Rows[cnt]["ACTIVETIME"].ToString()) == true) ? "0" : topn.Tables[0].Rows[cnt]["ACTIVETIME"].ToString();
                                dtCalc.Rows.Add(topn.Tables[0].Rows[cnt]["COMPUTERGROUPNAME"].ToString(), topn.Tables[0].Rows[cnt]["COMPUTERNAME"].ToString(), topn.Tables[0].Rows[cnt]["COMPUTERALIAS"].ToString(), 0, 0, 0, 0, 0,
                                    "A", getCategory, Convert.ToInt32(getActiveTime),0);
                            }
                        }
                    }
                    // Same filter as the "A" rows, for the report type 3 result, tagged "B".
                    for (int cnt = 0; cnt < topu.Tables[0].Rows.Count; cnt++)
                    {
                        if (!string.IsNullOrEmpty(topu.Tables[0].Rows[cnt]["COMPUTERGROUPNAME"].ToString()))
                        {
                            int index = lstValidComputers.IndexOf(topu.Tables[0].Rows[cnt]["COMPUTERGROUPNAME"].ToString() + topu.Tables[0].Rows[cnt]["COMPUTERNAME"].ToString());
                            if (index > -1)
                            {
                                string getCategory = (string.IsNullOrEmpty(topu.Tables[0].Rows[cnt]["CATEGORYNAME"].ToString()) == true) ? "" : topu.Tables[0].Rows[cnt]["CATEGORYNAME"].ToString();
                                string getActiveTime = (string.IsNullOrEmpty(topu.Tables[0].Rows[cnt]["ACTIVETIME"].ToString()) == true) ? "0" : topu.Tables[0].Rows[cnt]["ACTIVETIME"].ToString();
                                dtCalc.Rows.Add(topu.Tables[0].Rows[cnt]["COMPUTERGROUPNAME"].ToString(), topu.Tables[0].Rows[cnt]["COMPUTERNAME"].ToString(), topu.Tables[0].Rows[cnt]["COMPUTERALIAS"].ToString(), 0, 0, 0, 0, 0,
                                    "B", getCategory, Convert.ToInt32(getActiveTime),0);
                            }
                        }
                    }
                    // URL rows follow the same key filter. The URL goes into CATEGORYNAME, its
                    // time into ACTIVEPERIOD, and its grade into URLGRADE.
                    for (int cnt = 0; cnt < dsTopURL.Tables[0].Rows.Count; cnt++)
                    {
                        if (!string.IsNullOrEmpty(dsTopURL.Tables[0].Rows[cnt]["COMPUTERGROUPNAME"].ToString()))
                        {
                            int index = lstValidComputers.IndexOf(dsTopURL.Tables[0].Rows[cnt]["COMPUTERGROUPNAME"].ToString() + dsTopURL.Tables[0].Rows[cnt]["COMPUTERNAME"].ToString());
                            if (index > -1)
                            {
                                string getURL = (string.IsNullOrEmpty(dsTopURL.Tables[0].Rows[cnt]["URL"].ToString()) == true) ? "" : dsTopURL.Tables[0].Rows[cnt]["URL"].ToString();
                                string getActiveTime = (string.IsNullOrEmpty(dsTopURL.Tables[0].Rows[cnt]["ACTIVETIME"].ToString()) == true) ? "0" : dsTopURL.Tables[0].Rows[cnt]["ACTIVETIME"].ToString();
                                // The grade stays a string here; Rows.Add converts it into the int
                                // URLGRADE column, so a non-numeric grade would throw at that
                                // call.
                                string getUrlGrade = (string.IsNullOrEmpty(dsTopURL.Tables[0].Rows[cnt]["GRADE"].ToString()) == true) ? "0" : dsTopURL.Tables[0].Rows[cnt]["GRADE"].ToString();
                                dtCalc.Rows.Add(dsTopURL.Tables[0].Rows[cnt]["COMPUTERGROUPNAME"].ToString(), dsTopURL.Tables[0].Rows[cnt]["COMPUTERNAME"].ToString(), dsTopURL.Tables[0].Rows[cnt]["COMPUTERALIAS"].ToString(), 0, 0, 0, 0, 0,
                                    "C", getURL, Convert.ToInt32(getActiveTime), getUrlGrade);
                            }
                        }
                    }

                    // Sorts summary rows and detail rows together by the chosen column. strSort is
                    // appended after a space as the sort direction.
                    dv = dtCalc.DefaultView;
                    dv.Sort = strColumnSort + " " + strSort;
                    // ToTable copies the sorted view into a new standalone table, which the CSV
                    // branch below can then add to a fresh DataSet.
                    dtCalc = dv.ToTable();
                    stEmployeeProd = "Employee Productivity by PCs";
                    // The DataSet's locale is set to the invariant culture after its data has been
                    // loaded.
                    dsRepData.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsRepData.Tables.Count != 0)
                    { dtTable = dtCalc; }
                    // By this point Tables[0] has already been indexed above, so this branch is
                    // reached only when the procedure returned at least one table.
                    if (dsRepData.Tables.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    //To bind client logo from DB
                    dsRepData.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    // The report's first table gets the aggregated rows, and its second gets the
                    // logo table, which sits at index 1 only because the main result had exactly
                    // one table.
                    objCRPC.Database.Tables[0].SetDataSource(dtCalc);
                    objCRPC.Database.Tables[1].SetDataSource(dsRepData.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objCRPC;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                    Config.g_frmCR.rptViewer.EnableDrillDown = false;
                    // intTopN is set to 0 at declaration and never changed in this method, so this
                    // RowCount parameter block does not run.
                    if (intTopN > 0)
                    {
                        ParameterField Page = new ParameterField();
                        ParameterDiscreteValue discreteText = new ParameterDiscreteValue();
                        Page = objCRPC.ParameterFields["RowCount"];
                        discreteText.Value = intTopN;
                        Page.CurrentValues.Add(discreteText);
                    }
                    // Every main row may be filtered out (zero time, or the first-row guard),
                    // leaving dtCalc empty even though the procedure returned data; this check
                    // catches that case.
                    if (dtCalc.Rows.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    // In CSV mode the file is written from dtCalc and the method returns before
                    // the viewer form is shown.
                    if (Config.isCSVFileFormat == true)
                    {
                        dsRepData = new DataSet();
                        dsRepData.Tables.Add(dtCalc);
                        generateCSVFile(dsRepData, "Employee Productivity");
                        return;
                    }

                    // The title and date-range text objects are looked up by name in Section2. A
                    // missing name leaves a null reference, and setting Text on it throws into the
                    // general catch.
                    objSection = objCRPC.Section2;
                    txtTitleObj = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitleObj.Text = stEmployeeProd;
                    txtDateObj = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateObj.Text = strDateTitle;
                    // The viewer is shown without blocking, but Config.g_frmCR is set to null in
                    // finally, so only the shown form keeps a reference to it.
                    Config.g_frmCR.Show();
                }
                else
                {
                    // User mode follows the same flow as PC mode, keyed on USERGROUPNAME+USERNAME
                    // and with no alias column.
                    objCRUser = new Reports.EmployeeproductivityUser();
                    // Unlike PC mode, the parameter set is not cleared right after this call; it
                    // is cleared further down, after the key list is built.
                    dsRepData = objDB.SearchStoredProcedure("EMPLOYEE_PROD_USERMODE_BR", objDataTable);
                    if (dsRepData.Tables[0].Rows.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    for (int nCnt = 0; nCnt < dsRepData.Tables[0].Rows.Count; nCnt++)
                    {
                        string strGETComputerName = dsRepData.Tables[0].Rows[nCnt]["USERGROUPNAME"].ToString() + dsRepData.Tables[0].Rows[nCnt]["USERNAME"].ToString();
                        int index = lstValidComputers.IndexOf(strGETComputerName);
                        if (index == -1)
                        {
                            lstValidComputers.Add(strGETComputerName);
                        }
                    }
                    // Clearing here drops the main call's parameters before the top-N parameter
                    // set is built.
                    objDataTable.Clear();
                    if (intOmitNoURLData == 1)
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition);
                    }
                    else
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition.Replace("ULT", "GV"));
                    }
                    objDataTable.InsertParam("@RPTTYPE", "1");
                    topn = objExecuteSPTopN.SearchStoredProcedure("TOPN_EMPLOYEE_PROD_USERMODE_BR", objDataTable);
                    objDataTable.Clear();
                    if (intOmitNoURLData == 1)
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition);
                    }
                    else
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition.Replace("ULT", "GV"));
                    }
                    objDataTable.InsertParam("@RPTTYPE", "3");
                    topu = objExecuteSPTopU.SearchStoredProcedure("TOPN_EMPLOYEE_PROD_USERMODE_BR", objDataTable);
                    objDataTable.Clear();
                    if (intOmitNoURLData == 1)
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition);
                    }
                    else
                    {
                        objDataTable.InsertParam("@STRCONDITION", strUCondition.Replace("ULT", "GV"));
                    }
                    dsTopURL = objExecuteSPTopURL.SearchStoredProcedure("TOPN_EMPLOYEEURL_USERMODE_BR", objDataTable);
                    Application.DoEvents();
                    stEmployeeProd = "Employee Productivity by Users";
                    // Has one column fewer than the PC table, so every Rows.Add in this branch
                    // passes 11 values instead of 12.
                    dtCalc.Columns.Add("USERGROUPNAME", typeof(string));
                    dtCalc.Columns.Add("USERNAME", typeof(string));
                    dtCalc.Columns.Add("PRODUCTIVE", typeof(int));
                    dtCalc.Columns.Add("NEUTRAL", typeof(int));
                    dtCalc.Columns.Add("UNPRODUCTIVE", typeof(int));
                    dtCalc.Columns.Add("PRODUCTIVITY", typeof(int));
                    dtCalc.Columns.Add("ACTIVETIME", typeof(int));
                    dtCalc.Columns.Add("CATEGORYTYPE", typeof(string));
                    dtCalc.Columns.Add("CATEGORYNAME", typeof(string));
                    dtCalc.Columns.Add("ACTIVEPERIOD", typeof(int));
                    dtCalc.Columns.Add("URLGRADE", typeof(int));
                    // The same control-break aggregation as PC mode, without the first-row guard,
                    // so every row is grouped.
                    for (int cntRow = 0; cntRow < dsRepData.Tables[0].Rows.Count; cntRow++)
                    {
                        // The previous row's key is used once the group has started. intRow is
                        // shared with the PC branch, but only one branch runs per call.
                        strUGroup = (intRow == 0) ? dsRepData.Tables[0].Rows[cntRow]["USERGROUPNAME"].ToString() : dsRepData.Tables[0].Rows[cntRow - 1]["USERGROUPNAME"].ToString();
                        strUName = (intRow == 0) ? dsRepData.Tables[0].Rows[cntRow]["USERNAME"].ToString() : dsRepData.Tables[0].Rows[cntRow - 1]["USERNAME"].ToString();
                        intGrade = Convert.ToInt32(dsRepData.Tables[0].Rows[cntRow]["CUSTOMGRADE"]);
                        if (dsRepData.Tables[0].Rows[cntRow]["USERGROUPNAME"].ToString() == strUGroup && dsRepData.Tables[0].Rows[cntRow]["USERNAME"].ToString() == strUName)
                        {
                            if (intGrade == 1 || intGrade == 4)//productive
                            {
                                intUProd = Convert.ToInt32(dsRepData.Tables[0].Rows[cntRow]["ACTIVETIME"]) + intUProd;
                            }
                            if (intGrade == 2 || intGrade == 5)//neutral
                            {
                                intUNeu = Convert.ToInt32(dsRepData.Tables[0].Rows[cntRow]["ACTIVETIME"]) + intUNeu;
                            }
                            if (intGrade == 3 || intGrade == 6)//unproductive
                            {
                                intUUnProd = Convert.ToInt32(dsRepData.Tables[0].Rows[cntRow]["ACTIVETIME"]) + intUUnProd;
                            }
                            if (intUProd > 0 || intUUnProd > 0 || intUNeu>0)
                            { intProdPer = Convert.ToInt32(((intUProd + (.5 * intUNeu)) * 100) / (intUProd + intUNeu + intUUnProd)); }
                            else
                            { intProdPer = 0; }
                            // userComp holds the user group name in this branch, and it is written
                            // to the USERGROUPNAME column.
                            userComp = dsRepData.Tables[0].Rows[cntRow]["USERGROUPNAME"].ToString();
                            userName = dsRepData.Tables[0].Rows[cntRow]["USERNAME"].ToString();
                            intPeriod = intUProd + intUUnProd + intUNeu;
                            if (cntRow == dsRepData.Tables[0].Rows.Count - 1)
                            {
                                if (intProdPer > 0 || intPeriod > 0)
                                {
                                    // The final group is written here, because no later key change
                                    // will trigger it.
                                    dtCalc.Rows.Add(userComp, userName, intUProd, intUNeu, intUUnProd, intProdPer, intPeriod, "", "", 0, 0);
                                }
                                userComp = "";
                                userName = "";
                                intProdPer = 0;
                                intPeriod = 0;
                                intUProd = 0;
                                intUUnProd = 0;
                                intUNeu = 0;
                            }
                            intRow += 1;
                        }
                        else
                        {
                            if (intProdPer > 0 || intPeriod > 0)
                            {
                                dtCalc.Rows.Add(userComp, userName, intUProd, intUNeu, intUUnProd, intProdPer, intPeriod, "", "",0,0);
                            }
                            userComp = "";
                            userName = "";
                            intProdPer = 0;
                            intPeriod = 0;
                            intUProd = 0;
                            intUUnProd = 0;
                            intUNeu = 0;
                            // The row that broke the group is revisited as the first row of the
                            // next group.
                            cntRow -= 1;
                            intRow = 0;
                        }
                    }
                    // Same key filter as in PC mode, producing "A" rows for users found in the
                    // main result.
                    for (int cnt = 0; cnt < topn.Tables[0].Rows.Count; cnt++)
                    {
                        if (!string.IsNullOrEmpty(topn.Tables[0].Rows[cnt]["USERGROUPNAME"].ToString()))
                        {
                            int index = lstValidComputers.IndexOf(topn.Tables[0].Rows[cnt]["USERGROUPNAME"].ToString() + topn.Tables[0].Rows[cnt]["USERNAME"].ToString());
                            if (index > -1)
                            {
                                string getCategory = (string.IsNullOrEmpty(topn.Tables[0].Rows[cnt]["CATEGORYNAME"].ToString()) == true) ? "" : topn.Tables[0].Rows[cnt]["CATEGORYNAME"].ToString();
                                string getActiveTime = (string.IsNullOrEmpty(topn.Tables[0].Rows[cnt]["ACTIVETIME"].ToString()) == true) ? "0" : topn.Tables[0].Rows[cnt]["ACTIVETIME"].ToString();
                                dtCalc.Rows.Add(topn.Tables[0].Rows[cnt]["USERGROUPNAME"].ToString(), topn.Tables[0].Rows[cnt]["USERNAME"].ToString(), 0, 0, 0, 0, 0,
                                    "A", getCategory, Convert.ToInt32(getActiveTime),0);
                            }
                        }
                    }
                    for (int cnt = 0; cnt < topu.Tables[0].Rows.Count; cnt++)
                    {
                        if (!string.IsNullOrEmpty(topu.Tables[0].Rows[cnt]["USERGROUPNAME"].ToString()))
                        {
                            int index = lstValidComputers.IndexOf(topu.Tables[0].Rows[cnt]["USERGROUPNAME"].ToString() + topu.Tables[0].Rows[cnt]["USERNAME"].ToString());
                            if (index > -1)
                            {
                                string getCategory = (string.IsNullOrEmpty(topu.Tables[0].Rows[cnt]["CATEGORYNAME"].ToString()) == true) ? "" : topu.Tables[0].Rows[cnt]["CATEGORYNAME"].ToString();
                                string getActiveTime = (string.IsNullOrEmpty(topu.Tables[0].Rows[cnt]["ACTIVETIME"].ToString()) == true) ? "0" : topu.Tables[0].Rows[cnt]["ACTIVETIME"].ToString();
                                dtCalc.Rows.Add(topu.Tables[0].Rows[cnt]["USERGROUPNAME"].ToString(), topu.Tables[0].Rows[cnt]["USERNAME"].ToString(), 0, 0, 0, 0, 0,
                                    "B", getCategory, Convert.ToInt32(getActiveTime),0);
                            }
                        }
                    }
                    for (int cnt = 0; cnt < dsTopURL.Tables[0].Rows.Count; cnt++)
                    {
                        if (!string.IsNullOrEmpty(dsTopURL.Tables[0].Rows[cnt]["USERGROUPNAME"].ToString()))
                        {
                            int index = lstValidComputers.IndexOf(dsTopURL.Tables[0].Rows[cnt]["USERGROUPNAME"].ToString() + dsTopURL.Tables[0].Rows[cnt]["USERNAME"].ToString());
                            if (index > -1)
                            {
                                string getURL = (string.IsNullOrEmpty(dsTopURL.Tables[0].Rows[cnt]["URL"].ToString()) == true) ? "" : dsTopURL.Tables[0].Rows[cnt]["URL"].ToString();
                                string getActiveTime = (string.IsNullOrEmpty(dsTopURL.Tables[0].Rows[cnt]["ACTIVETIME"].ToString()) == true) ? "0" : dsTopURL.Tables[0].Rows[cnt]["ACTIVETIME"].ToString();
                                string getUrlGrade = (string.IsNullOrEmpty(dsTopURL.Tables[0].Rows[cnt]["GRADE"].ToString()) == true) ? "0" : dsTopURL.Tables[0].Rows[cnt]["GRADE"].ToString();
                                // URL detail rows for users. The grade string is converted by the
                                // table into the int URLGRADE column.
                                dtCalc.Rows.Add(dsTopURL.Tables[0].Rows[cnt]["USERGROUPNAME"].ToString(), dsTopURL.Tables[0].Rows[cnt]["USERNAME"].ToString(), 0, 0, 0, 0, 0,
                                "C", getURL, Convert.ToInt32(getActiveTime), getUrlGrade);
                            }
                        }
                    }
                    // The same sort as PC mode. The user sort names were chosen to match this
                    // table's columns.
                    dv = dtCalc.DefaultView;
                    dv.Sort = strColumnSort + " " + strSort;
                    dtCalc = dv.ToTable();
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsRepData.Tables.Count != 0)
                    { dtTable = dtCalc; }
                    if (dsRepData.Tables.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    //To bind client logo from DB
                    dsRepData.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    // The binding order matches PC mode: aggregated rows go to table 0 and the
                    // logo to table 1.
                    objCRUser.Database.Tables[0].SetDataSource(dtCalc);
                    objCRUser.Database.Tables[1].SetDataSource(dsRepData.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objCRUser;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                    Config.g_frmCR.rptViewer.EnableDrillDown = false;
                    if (intTopN > 0)
                    {
                        ParameterField Page = new ParameterField();
                        ParameterDiscreteValue discreteText = new ParameterDiscreteValue();
                        Page = objCRUser.ParameterFields["RowCount"];
                        discreteText.Value = intTopN;
                        Page.CurrentValues.Add(discreteText);
                    }
                    if (dtCalc.Rows.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    if (Config.isCSVFileFormat == true)
                    {
                        dsRepData = new DataSet();
                        dsRepData.Tables.Add(dtCalc);
                        generateCSVFile(dsRepData, "Employee Productivity");
                        return;
                    }
                    objSection = objCRUser.Section2;
                    txtTitleObj = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitleObj.Text = stEmployeeProd;
                    txtDateObj = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateObj.Text = strDateTitle;
                    Config.g_frmCR.Show();
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException invalidArgs)
            {
                // Each Crystal-specific catch logs the HRESULT, message, Data and stack trace,
                // then shows the same reinstall message. Nothing is rethrown.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(invalidArgs) + ": " + invalidArgs.Message + "\r\n" + invalidArgs.Data + ", " + Environment.NewLine + "\r\n" + invalidArgs.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException entException)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(entException) + ": " + entException.Message + "\r\n" + entException.Data + ", " + Environment.NewLine + "\r\n" + entException.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException dbException)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(dbException) + ": " + dbException.Message + "\r\n" + dbException.Data + ", " + Environment.NewLine + "\r\n" + dbException.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException intException)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(intException) + ": " + intException.Message + "\r\n" + intException.Data + ", " + Environment.NewLine + "\r\n" + intException.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException engException)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(engException) + ": " + engException.Message + "\r\n" + engException.Data + ", " + Environment.NewLine + "\r\n" + engException.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }

            catch (Exception ex)
            {
                // Any other failure, such as a missing column or a conversion error in the loops,
                // lands here with a shorter message box.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs after every return above as well as after exceptions, releasing the query
                // helpers and the shared report form reference.
                objDB = null;
                objDataTable = null;
                objSection = null;
                txtTitleObj = null;
                txtDateObj = null;
                // dsRepData and dtCalc always point at objects created in this method by the time
                // finally runs, so these Dispose calls act on whatever was last assigned,
                // including the CSV DataSet.
                dsRepData.Dispose();
                dtCalc.Dispose();
                objCRPC = null;
                objCRUser = null;
                Config.g_frmCR = null;
                objExecuteSPTopURL = null;
                objExecuteSPTopU = null;
                objExecuteSPTopN = null;
                topn.Dispose();
                topu.Dispose();
                dsTopURL.Dispose();
                compName = "";
                userName = "";
                intProdPer = 0;
                intPeriod = 0;
                intUProd = 0;
                intUUnProd = 0;
                intUNeu = 0;
                compName = "";
                userComp = "";
                compAlias = "";
                // The TEMPEMPLOYEERPT table is deleted on every exit, so each run of the report
                // starts without it.
                deleteTempTable("TEMPEMPLOYEERPT");
                lstValidComputers.Clear();
            }
        }
    }
}
