/*
 * Builds the employee productivity report either per computer (blnMode true) or per user (blnMode
 * false), exports it, and mails the result. It turns the caller's filter and the custom time
 * object into condition strings, passes them with idle settings and per-weekday queries as named
 * parameters, and runs one summary stored procedure followed by two top-visited calls and one
 * visited-URL call. Summary rows that share a group and name are folded into one row with
 * productive, neutral and unproductive totals and a weighted productivity percentage. Detail rows
 * tagged A, B and C are then added for the same keys, and the combined table is sorted, bound to a
 * Crystal report with a logo sub-report, exported as PDF, Excel or CSV, and handed to sendEmail.
 * An empty summary sends an email without an attachment, errors are logged instead of rethrown,
 * and the finally block disposes the report and calls deleteTempTable on every exit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;
using Crystal = CrystalDecisions.CrystalReports.Engine;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using CrystalDecisions.Shared;
using QuavaTia.Reports_;

namespace QuavaTia.galteRen
{
    internal partial class clsReportOptions
    {
        /// <summary>
        /// Runs entirely on the calling thread. The parameter holder objobviTor is filled, passed
        /// to one stored procedure and cleared, so each later call must insert its own parameters
        /// again. blnMode selects computer or user mode, and intSortType is read against a
        /// different enum in each mode. intReportFormat 0 exports PDF, 1 Excel and 2 CSV; any other
        /// value exports nothing, and only the existence check on strReportFilePath runs.
        /// </summary>
        private void EmployeeProductivityReport(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intReportFormat, string strProfileName)
        {
           

             // Set once a format has been chosen; it is used to check that the export file exists
             // and, on one OS version, to delete it after mailing.
             System.IO.FileInfo objFilePath = null;
            string strCondition = "";
            string strSubCondition = "";
            string strQueryStringRangeTmp = "";
            string strReportName = "";
            int intCounter = 0;

            Crystal.Section Section;
            Crystal.TextObject txtTitle;
            Crystal.TextObject txtDateRange;

            DataSet dsEmpDetail = new DataSet();            //To store Emp productivity
            DataSet dsTopFiveCurrent = new DataSet();       //To store Top 5 Visited(CURRENT)
            DataSet dsTopFivePrior = new DataSet();         //To store Top 5 Visited(PRIOR)
            DataSet dsVisitedTime = new DataSet();          //To store Most Visited Time

            cwDB objcwDB;                                   //  DB Object
            cwDB objcwDBempDetail;                          // For Emp detail
            cwDB objcwDBTopFiveCurrent;                     // For Top 5 Visited Current
            cwDB objcwDBTopFivePrior;                       // For Top 5 Visited Prior
            cwDB objcwDBVisitedTime;                        // For Most Visited Time

            // Named-parameter holder passed to every SearchStoredProcedure call; InsertParam adds
            // a named string value and Clear empties the whole set.
            obviTor objobviTor;                         // Gardenex
            // Table bound to the main Crystal table. Its column set differs by mode, and every
            // positional Rows.Add below must pass values in exactly that column order and count.
            DataTable dtEmployeeRep = null;                     // Gardenex

            EmployeeproductivityPC cryEmployeeproductivityPC = null;       // For Emp reports
            EmployeeproductivityUser cryEmployeeproductivityUser = null;   // For Emp reports

            string strQueryStingDate;                                  // query for custom query
            string strDateTitle;                                       // custom date for the query
            string strDummy;
            string strCompName = null;
            string strComputerAlias = null;
            string strUserName = null;
            string strGroupName = null;
            string strCompGroupName = null;

            double dblResult = 0;
            string strCategoryType = null;
            string strCategoryName = null;
            int intCustomGrade;
            // Running totals for the group currently being folded; they are reset after each group
            // is written and again in the finally block.
            int intProductiveTotalTime = 0;
            int intNeutralTotalTime = 0;
            int intUnproductiveTotalTime = 0;
            int intProductive = 0;
            int intActTimeSum = 0;
            int intVisitedRow = 0;
            // The DataView sort column, chosen from the mode and intSortType and then copied to
            // strField for the sort.
            string strSortColumn = null;
            string strField = null;
            int intRowCount = 0;

            
            FbConnection VconnDb = new FbConnection();
           
            VconnDb = null;
            // Holds one key per distinct group and name pair from the summary result. Detail rows
            // from the other procedures are added only when their key is found here. Each key is
            // the two values joined with no separator.
            List<string> strList = new List<string>();
       

            try
            {
              
                clsReportOptions objclsReportOptions = new clsReportOptions();
               

                objcwDB = new cwDB();
                objcwDBempDetail = new cwDB();
                objcwDBTopFiveCurrent = new cwDB();
                objcwDBTopFivePrior = new cwDB();
                objcwDBVisitedTime = new cwDB();
                objobviTor = new obviTor();

                dtEmployeeRep = new DataTable();

             
                // The date filter text is fetched before the thread culture is changed, and the
                // title strings are read from the same object after the change.
                strQueryStingDate = objclsCustomTime.getDateQuery();
                // From here on, culture-sensitive formatting and parsing on this thread, including
                // the Convert calls below, uses Config.g_cLOCALCULTURE. The setting stays on the
                // thread after this method returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                strDateTitle = objclsCustomTime.strDateTitle;
                strDummy = objclsCustomTime.strTimeTitle;

                strList.Clear();

                // An empty strUserComp leaves both condition strings empty, so no user or computer
                // filter is sent.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    // When rows without URL data are omitted, filter and date share one condition
                    // string. Otherwise the filter also feeds a WHERE-prefixed sub condition, and
                    // the date is sent separately as a range string.
                    if (intOmitNoURLData == (int)OmitNoURLData.checkOmitNoURLData)
                    {
                        strCondition = " AND " + strUserComp;
                    }
                    else
                    {
                        strCondition = " AND" + strUserComp;
                        strSubCondition = "WHERE" + strUserComp;
                    }
                }

                if (!string.IsNullOrEmpty(strQueryStingDate))
                {
                    if (intOmitNoURLData == (int)OmitNoURLData.checkOmitNoURLData)
                    {
                        strCondition = strCondition + " AND " + strQueryStingDate;
                    }
                    else
                    {
                        // Example: a date text D gives a range of " AND D", while strCondition
                        // keeps only the filter part.
                        strQueryStringRangeTmp = " AND " + strQueryStingDate;
                    }
                }

                // Each sort column name must match a column added to dtEmployeeRep in the same
                // mode, because the DataView sort below rejects a column the table does not have.
                if (blnMode)
                {
                    switch (intSortType)
                    {
                        case (int)netVisitSort.checkAcTime:
                            strSortColumn = "ACTIVETIME";
                            break;
                        case (int)netVisitSort.checkProductivity:
                            strSortColumn = "PRODUCTIVITY";
                            break;
                        case (int)netVisitSort.checkCompAlias:
                            strSortColumn = "COMPUTERALIAS";
                            break;
                        case (int)netVisitSort.checkUserName:
                            // In computer mode the user-name choice sorts by COMPUTERNAME, which
                            // is the name column of this table.
                            strSortColumn = "COMPUTERNAME";
                            break;
                        case (int)netVisitSort.checkGroupName:
                            strSortColumn = "COMPUTERGROUPNAME";
                            break;
                        default:
                            strSortColumn = "ACTIVETIME";
                            break;
                    }
                }
                else
                {
                    // The user table has no alias column, so this enum offers user name and group
                    // name instead. Unknown values fall back to ACTIVETIME, as in computer mode.
                    switch (intSortType)
                    {
                        case (int)empGroupSort.checkAcTime:
                            strSortColumn = "ACTIVETIME";
                            break;
                        
                        case (int)empGroupSort.checkProductivity:
                            strSortColumn = "PRODUCTIVITY";
                            break;
                       
                        case (int)empGroupSort.checkUserName:
                            strSortColumn = "USERNAME";
                            break;
                        case (int)empGroupSort.checkGroupName:
                            strSortColumn = "USERGROUPNAME";
                            break;
                        default:
                            strSortColumn = "ACTIVETIME";
                            break;
                    }
                }
                strField = strSortColumn;

                // An over-long condition is only written to both logs; the query still runs with
                // the full string.
                if (strCondition.Length > 31000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }

                // In non-omit mode the condition always has ULT replaced by GV. The same choice is
                // repeated before every later procedure call in both branches.
                if (intOmitNoURLData == (int)OmitNoURLData.checkOmitNoURLData)
                {
                    objobviTor.InsertParam("@STRCONDITION", strCondition);
                }
                else
                {
                    objobviTor.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
                }
                // The sub condition is non-empty only in non-omit mode with a filter, and it
                // always has the same replacement applied.
                objobviTor.InsertParam("@STRSUBCONDITION", strSubCondition.Replace("ULT", "GV"));
                // This is empty in omit mode, where the date is already part of @STRCONDITION.
                objobviTor.InsertParam("@STRRANGE", strQueryStringRangeTmp);

                // One parameter per weekday, from 0 for Sunday through 6 for Saturday, each built
                // by getCustomQuery for the chosen report type.
                objobviTor.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objobviTor.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objobviTor.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objobviTor.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objobviTor.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objobviTor.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objobviTor.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());

                // Numeric options are sent as strings, formatted under the thread culture set
                // above.
                objobviTor.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objobviTor.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objobviTor.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objobviTor.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

                // Both branches follow the same order: summary query, empty check, key list, three
                // detail queries, folding, sort, data binding, export and email. Only the key
                // columns, the procedure names and the page orientation differ.
                if (blnMode)    // Emp productivity PC mode
                {
                    //Creating crystal report object for  Emp productivity  PC mode
                    cryEmployeeproductivityPC = new EmployeeproductivityPC();

                    //Get web mode emp productivity result
                    dsEmpDetail.Locale = Config.g_cLOCALCULTURE;
                    // Only Tables[0] of the result is read. The parameter set, including the
                    // weekday, idle and range values, is cleared right after this call.
                    dsEmpDetail = objcwDB.SearchStoredProcedure("EMPLOYEE_PROD_PCMODE_BR", objobviTor);
                    objobviTor.Clear();

                    //if no data in the query
                    if (dsEmpDetail.Tables[0].Rows.Count <= 0)
                    {
                        // With no summary rows, an email is sent with an empty attachment path and
                        // the method returns. The finally block still disposes the report and
                        // deletes the temp table.
                        clsLogToFile.WriteFile("DEBUG: No data in table.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    

                    // storing all the computer names in arraylist.
                    //we will compair this arraylist with the data obtained in other 3 queries.
                    
                    for (int i = 0; i < dsEmpDetail.Tables[0].Rows.Count; i++)
                    {
                        strCompName = dsEmpDetail.Tables[0].Rows[i]["COMPUTERGROUPNAME"].ToString() + dsEmpDetail.Tables[0].Rows[i]["COMPUTERNAME"].ToString();
                        
                        // IndexOf is a linear search, so building the list costs time in
                        // proportion to rows times distinct keys. Duplicates are skipped, so each
                        // key appears once.
                        dblResult = strList.IndexOf(strCompName);
                        if (dblResult == -1)
                        {
                            strList.Add(strCompName);
                        }

                    }

                    //To get Top 5 Visited (Current & Prior)
                    if (intOmitNoURLData == (int)OmitNoURLData.checkOmitNoURLData)
                    {
                        // Only the condition is sent to the top-visited procedure. The weekday,
                        // idle and range parameters cleared above are not added again.
                        objobviTor.InsertParam("@STRCONDITION", strCondition);
                    }
                    else
                    {
                        objobviTor.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
                    }

                    // The two calls to this procedure differ only in @RPTTYPE: 1 fills the current
                    // result and 3 fills the prior result.
                    objobviTor.InsertParam("@RPTTYPE", "1");
                    // Each detail query uses its own cwDB instance, and only Tables[0] of each
                    // result is read in the loops below.
                    dsTopFiveCurrent = objcwDBTopFiveCurrent.SearchStoredProcedure("TOPN_EMPLOYEE_PROD_PCMODE_BR", objobviTor);
                    objobviTor.Clear();

                    if (intOmitNoURLData == (int)OmitNoURLData.checkOmitNoURLData)
                    {
                        objobviTor.InsertParam("@STRCONDITION", strCondition);
                    }
                    else
                    {
                        objobviTor.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
                    }
                    objobviTor.InsertParam("@RPTTYPE", "3");
                    dsTopFivePrior = objcwDBTopFivePrior.SearchStoredProcedure("TOPN_EMPLOYEE_PROD_PCMODE_BR", objobviTor);
                    objobviTor.Clear();

                    if (intOmitNoURLData == (int)OmitNoURLData.checkOmitNoURLData)
                    {
                        objobviTor.InsertParam("@STRCONDITION", strCondition);
                    }
                    else
                    {
                        objobviTor.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
                    }
                    // The visited-URL procedure receives only the condition, with no report type.
                    dsVisitedTime = objcwDBVisitedTime.SearchStoredProcedure("TOPN_EMPLOYEEURL_PCMODE_BR", objobviTor);

                    DataView dvEmpDetail = dsEmpDetail.Tables[0].DefaultView;
                    // Application.DoEvents processes pending window messages between the queries
                    // and the in-memory work.
                    Application.DoEvents();

                    // This column order fixes the positional order of every Rows.Add in this
                    // branch, twelve values in all: group, computer name and alias as text;
                    // productive, neutral, unproductive and productivity; active time; category
                    // type and name as text; then active period and URL grade.
                    dtEmployeeRep.Columns.Add("COMPUTERGROUPNAME", typeof(String));
                    dtEmployeeRep.Columns.Add("COMPUTERNAME", typeof(String));
                    dtEmployeeRep.Columns.Add("COMPUTERALIAS", typeof(String));
                    dtEmployeeRep.Columns.Add("PRODUCTIVE", typeof(int));
                    dtEmployeeRep.Columns.Add("NEUTRAL", typeof(int));
                    dtEmployeeRep.Columns.Add("UNPRODUCTIVE", typeof(int));
                    dtEmployeeRep.Columns.Add("PRODUCTIVITY", typeof(int));
                    dtEmployeeRep.Columns.Add("ACTIVETIME", typeof(int));
                    dtEmployeeRep.Columns.Add("CATEGORYTYPE", typeof(String));
                    dtEmployeeRep.Columns.Add("CATEGORYNAME", typeof(String));
                    dtEmployeeRep.Columns.Add("ACTIVEPERIOD", typeof(int));
                    dtEmployeeRep.Columns.Add("URLGRADE", typeof(int));

                    // Folds consecutive summary rows that share a group and computer name into one
                    // report row, so rows with the same key must be adjacent; a key that reappears
                    // later starts a second row. When the key changes, the finished group is
                    // written and the index steps back, so the current row is read again as the
                    // first row of the next group.
                    for (int iCntDvEmp = 0; iCntDvEmp < dsEmpDetail.Tables[0].Rows.Count; iCntDvEmp++)
                    {
                        if (!(string.IsNullOrEmpty(dsEmpDetail.Tables[0].Rows[0][1].ToString())))
                        {
                            // intCounter is 0 at the start of a group, so the key comes from the
                            // current row. Inside a group it comes from the previous row, which
                            // holds the group's key.
                            strGroupName = intCounter == 0 ? dsEmpDetail.Tables[0].Rows[iCntDvEmp]["COMPUTERGROUPNAME"].ToString() : dsEmpDetail.Tables[0].Rows[iCntDvEmp - 1]["COMPUTERGROUPNAME"].ToString();
                            strCompName = intCounter == 0 ? dsEmpDetail.Tables[0].Rows[iCntDvEmp]["COMPUTERNAME"].ToString() : dsEmpDetail.Tables[0].Rows[iCntDvEmp - 1]["COMPUTERNAME"].ToString();
                            // CUSTOMGRADE must convert to an int. A database null makes Convert
                            // throw, and the report then ends in the general handler below.
                            intCustomGrade = Convert.ToInt32(dsEmpDetail.Tables[0].Rows[iCntDvEmp]["CUSTOMGRADE"]);
                            if (dsEmpDetail.Tables[0].Rows[iCntDvEmp]["COMPUTERGROUPNAME"].ToString() == strGroupName && dsEmpDetail.Tables[0].Rows[iCntDvEmp]["COMPUTERNAME"].ToString() == strCompName)
                            {
                                // Each grade pair adds the row's ACTIVETIME to one bucket. A grade
                                // outside the six listed values adds nothing, so that time is left
                                // out of both the percentage and the total.
                                if (intCustomGrade == (int)urlCategory.productive || intCustomGrade == (int)urlCategory.completeProd)
                                {
                                    intProductiveTotalTime = Convert.ToInt32(dsEmpDetail.Tables[0].Rows[iCntDvEmp]["ACTIVETIME"]) + intProductiveTotalTime;
                                }
                                if (intCustomGrade == (int)urlCategory.neutral || intCustomGrade == (int)urlCategory.completeNeut)
                                {
                                    intNeutralTotalTime = Convert.ToInt32(dsEmpDetail.Tables[0].Rows[iCntDvEmp]["ACTIVETIME"]) + intNeutralTotalTime;
                                }
                                if (intCustomGrade == (int)urlCategory.nonProductive || intCustomGrade == (int)urlCategory.completeNonProd)
                                {
                                    intUnproductiveTotalTime = Convert.ToInt32(dsEmpDetail.Tables[0].Rows[iCntDvEmp]["ACTIVETIME"]) + intUnproductiveTotalTime;
                                }

                                if (intProductiveTotalTime > 0 || intNeutralTotalTime > 0 || intUnproductiveTotalTime > 0)
                                {
                                    // Neutral time counts half. Example: productive 60, neutral 20
                                    // and unproductive 20 give (60 + 10) * 100 / 100 = 70. The
                                    // guard above avoids dividing by a zero total when no time was
                                    // counted.
                                    dblResult = ((intProductiveTotalTime + (intNeutralTotalTime * 0.5)) * 100d / (intProductiveTotalTime + intNeutralTotalTime + intUnproductiveTotalTime));
                                }
                                else
                                {
                                    dblResult = 0;
                                }
                                // Name and alias are taken from every matching row, so the group's
                                // last row supplies them when the group is written.
                                strCompGroupName = dsEmpDetail.Tables[0].Rows[iCntDvEmp]["COMPUTERGROUPNAME"].ToString();
                                strUserName = dsEmpDetail.Tables[0].Rows[iCntDvEmp]["COMPUTERNAME"].ToString();
                                strComputerAlias = dsEmpDetail.Tables[0].Rows[iCntDvEmp]["COMPUTERALIAS"].ToString();
                                // Convert.ToInt32 rounds to the nearest integer, with halves going
                                // to the even value, so 62.5 becomes 62 and 33.33 becomes 33.
                                intProductive = Convert.ToInt32(dblResult);
                                intActTimeSum = intProductiveTotalTime + intNeutralTotalTime + intUnproductiveTotalTime;

                                // No key change follows the last row, so the final group is
                                // written here.
                                if (iCntDvEmp == (dsEmpDetail.Tables[0].Rows.Count) - 1)
                                {
                                    // A group is written only when it has counted time. A positive
                                    // percentage needs a positive total, so in effect this test
                                    // asks for a total above zero. A group with no counted time
                                    // stays in strList, so its detail rows are still added.
                                    if (intProductive > 0 || intActTimeSum > 0)
                                    {
                                        dtEmployeeRep.Rows.Add(strCompGroupName, strUserName, strComputerAlias, intProductiveTotalTime, intNeutralTotalTime, intUnproductiveTotalTime, intProductive, intActTimeSum, "", "", 0, 0);
                                    }

                                    strCompGroupName = "";
                                    strUserName = "";
                                    strComputerAlias = "";
                                    intProductive = 0;
                                    intActTimeSum = 0;
                                    intProductiveTotalTime = 0;
                                    intNeutralTotalTime = 0;
                                    intUnproductiveTotalTime = 0;
                                }
                                intCounter++;
                            }
                            else
                            {
                                // The key changed: write the group just finished, using the name
                                // and alias saved from its last row, then reset the totals.
                                if (intProductive > 0 || intActTimeSum > 0)
                                {
                                    dtEmployeeRep.Rows.Add(strCompGroupName, strUserName, strComputerAlias, intProductiveTotalTime, intNeutralTotalTime, intUnproductiveTotalTime, intProductive, intActTimeSum, "", "", 0, 0);
                                }
                                strCompGroupName = "";
                                strUserName = "";
                                strComputerAlias = "";
                                intProductive = 0;
                                intActTimeSum = 0;
                                intProductiveTotalTime = 0;
                                intNeutralTotalTime = 0;
                                intUnproductiveTotalTime = 0;
                                // Stepping back makes the loop read this row again with intCounter
                                // 0, so it starts the next group instead of being skipped. Each
                                // key change therefore reads one row twice. The reset counter
                                // makes the key match on that second read, which keeps the loop
                                // moving.
                                iCntDvEmp--;
                                intCounter = 0;
                            }
                        }
                    }

                    for (int i = 0; i < dsTopFiveCurrent.Tables[0].Rows.Count; i++)
                    {
                        //serches the arraylist is getting top visited sites from the same list or not
                        if (!(string.IsNullOrEmpty(dsTopFiveCurrent.Tables[0].Rows[i]["COMPUTERGROUPNAME"].ToString())) && strList.IndexOf(dsTopFiveCurrent.Tables[0].Rows[i]["COMPUTERGROUPNAME"].ToString() + dsTopFiveCurrent.Tables[0].Rows[i]["COMPUTERNAME"].ToString()) > -1)
                        {
                            // Top-visited rows carry only a category name and active time. Their
                            // summary columns are zero, and CATEGORYTYPE A marks them as current
                            // rows.
                            strCategoryName = string.IsNullOrEmpty(dsTopFiveCurrent.Tables[0].Rows[i]["CATEGORYNAME"].ToString()) ? "" : dsTopFiveCurrent.Tables[0].Rows[i]["CATEGORYNAME"].ToString();
                            // An empty ACTIVETIME becomes 0. Text that is not an integer, such as
                            // a decimal, makes Convert.ToInt32 throw, and then the exception is
                            // logged and no email is sent.
                            strDummy = string.IsNullOrEmpty(dsTopFiveCurrent.Tables[0].Rows[i]["ACTIVETIME"].ToString()) ? "0" : dsTopFiveCurrent.Tables[0].Rows[i]["ACTIVETIME"].ToString();

                            //adding the datarow to DataTable
                            dtEmployeeRep.Rows.Add(dsTopFiveCurrent.Tables[0].Rows[i]["COMPUTERGROUPNAME"].ToString(), dsTopFiveCurrent.Tables[0].Rows[i]["COMPUTERNAME"].ToString(), dsTopFiveCurrent.Tables[0].Rows[i]["COMPUTERALIAS"].ToString(), 0, 0, 0, 0, 0, "A", strCategoryName, Convert.ToInt32(strDummy), 0);
                        }
                    }

                    // Prior rows pass the same key filter and are tagged B.
                    for (int i = 0; i < dsTopFivePrior.Tables[0].Rows.Count; i++)
                    {
                        if (!(string.IsNullOrEmpty(dsTopFivePrior.Tables[0].Rows[i]["COMPUTERGROUPNAME"].ToString())) && strList.IndexOf(dsTopFivePrior.Tables[0].Rows[i]["COMPUTERGROUPNAME"].ToString() + dsTopFivePrior.Tables[0].Rows[i]["COMPUTERNAME"].ToString()) > -1)
                        {
                            strCategoryName = string.IsNullOrEmpty(dsTopFivePrior.Tables[0].Rows[i]["CATEGORYNAME"].ToString()) ? "" : dsTopFivePrior.Tables[0].Rows[i]["CATEGORYNAME"].ToString();
                            strDummy = string.IsNullOrEmpty(dsTopFivePrior.Tables[0].Rows[i]["ACTIVETIME"].ToString()) ? "0" : dsTopFivePrior.Tables[0].Rows[i]["ACTIVETIME"].ToString();

                            dtEmployeeRep.Rows.Add(dsTopFivePrior.Tables[0].Rows[i]["COMPUTERGROUPNAME"].ToString(), dsTopFivePrior.Tables[0].Rows[i]["COMPUTERNAME"].ToString(), dsTopFivePrior.Tables[0].Rows[i]["COMPUTERALIAS"].ToString(), 0, 0, 0, 0, 0, "B", strCategoryName, Convert.ToInt32(strDummy), 0);
                        }
                    }

                    // Visited-URL rows are tagged C. CATEGORYNAME holds the URL text, and URLGRADE
                    // holds GRADE, which becomes 0 when empty.
                    for (intVisitedRow = 0; intVisitedRow < dsVisitedTime.Tables[0].Rows.Count; intVisitedRow++)
                    {
                        if (!(string.IsNullOrEmpty(dsVisitedTime.Tables[0].Rows[intVisitedRow]["COMPUTERGROUPNAME"].ToString())) && strList.IndexOf(dsVisitedTime.Tables[0].Rows[intVisitedRow]["COMPUTERGROUPNAME"].ToString() + dsVisitedTime.Tables[0].Rows[intVisitedRow]["COMPUTERNAME"].ToString()) > -1)
                        {
                            strCategoryName = string.IsNullOrEmpty(dsVisitedTime.Tables[0].Rows[intVisitedRow]["URL"].ToString()) ? "" : dsVisitedTime.Tables[0].Rows[intVisitedRow]["URL"].ToString();
                            strDummy = string.IsNullOrEmpty(dsVisitedTime.Tables[0].Rows[intVisitedRow]["ACTIVETIME"].ToString()) ? "0" : dsVisitedTime.Tables[0].Rows[intVisitedRow]["ACTIVETIME"].ToString();
                            strCategoryType = string.IsNullOrEmpty(dsVisitedTime.Tables[0].Rows[intVisitedRow]["GRADE"].ToString()) ? "0" : dsVisitedTime.Tables[0].Rows[intVisitedRow]["GRADE"].ToString();

                            dtEmployeeRep.Rows.Add(dsVisitedTime.Tables[0].Rows[intVisitedRow]["COMPUTERGROUPNAME"].ToString(), dsVisitedTime.Tables[0].Rows[intVisitedRow]["COMPUTERNAME"].ToString(), dsVisitedTime.Tables[0].Rows[intVisitedRow]["COMPUTERALIAS"].ToString(), 0, 0, 0, 0, 0, "C", strCategoryName, Convert.ToInt32(strDummy), Convert.ToInt32(strCategoryType));
                        }
                    }

                    // The sort runs on the combined table, so summary rows and A, B and C rows are
                    // ordered together by the chosen column. The detail rows hold 0 in ACTIVETIME
                    // and PRODUCTIVITY.
                    DataView viewReport = dtEmployeeRep.DefaultView;
                    // strSort is appended as the direction part of the sort expression, for
                    // example ACTIVETIME DESC.
                    viewReport.Sort = strField + " " + strSort;
                    // ToTable copies the rows in sorted order, and that is the order the report
                    // receives.
                    dtEmployeeRep = viewReport.ToTable();

                    strReportName = "Employee Productivity by PCs";

                    // The locale is switched to the invariant culture only after all rows have
                    // been read.
                    dsEmpDetail.Locale = System.Globalization.CultureInfo.InvariantCulture;

                    if ((dsEmpDetail.Tables.Count != 0) && (dsEmpDetail.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    if (dsEmpDetail.Tables.Count <= 0)
                    {
                        clsLogToFile.WriteFile("DEBUG: No data in table.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    //Retriving image from db to add in report
                    dsEmpDetail.Tables.Add(objcwDB.FetchImage("CLIENT_LOGO_GET"));
                    cryEmployeeproductivityPC.Database.Tables[0].SetDataSource(dtEmployeeRep);    // Set Source for main report
                    // Tables[1] is the logo table appended just above, when the summary procedure
                    // returned a single table.
                    cryEmployeeproductivityPC.Database.Tables[1].SetDataSource(dsEmpDetail.Tables[1]);          // Set Source for sub report

                    if (intRowCount > 0)
                    {
                        //for crystal rownumbering (used in excel export)
                        ParameterField rowCntField = new ParameterField();
                        ParameterDiscreteValue rowCnt = new ParameterDiscreteValue();
                        rowCntField = cryEmployeeproductivityPC.ParameterFields["RowCount"];
                        rowCnt.Value = intRowCount;
                        rowCntField.CurrentValues.Add(rowCnt);
                    }

                    //Set report Title & Date
                    Section = cryEmployeeproductivityPC.Section2;
                    // The text objects are looked up by name in Section2 of the report design, so
                    // these names must exist there.
                    txtTitle = (Crystal.TextObject)Section.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportName;
                    txtDateRange = (Crystal.TextObject)Section.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDateTitle;
                    // Computer mode prints portrait; user mode uses landscape.
                    cryEmployeeproductivityPC.PrintOptions.PaperSize = PaperSize.PaperLetter;
                    cryEmployeeproductivityPC.PrintOptions.PaperOrientation = PaperOrientation.Portrait;

                    // For PDF and Excel, Crystal writes the export directly to strReportFilePath.
                    if (intReportFormat == 0)
                    {
                        cryEmployeeproductivityPC.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        cryEmployeeproductivityPC.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, strReportFilePath);
                    }
                    else if (intReportFormat == 2)
                    {
                        // CSV output uses the sorted report table rather than the summary result.
                        // A fresh DataSet holds just that table for the CSV writer.
                        dsEmpDetail = new DataSet();
                        dsEmpDetail.Tables.Add(dtEmployeeRep);
                        generateCSVFile(dsEmpDetail, "Employee Productivity");
                        // The path now comes from strCSVFilePath, so the existence check and the
                        // email below use the CSV file.
                        strReportFilePath = strCSVFilePath;
                    }
                    // The chosen format is stored in shared Config state once the export step is
                    // done.
                    Config.g_formatStatus = intReportFormat;

                    // Here, I would like to check whether the pdf file is created or not.
                    objFilePath = new FileInfo(strReportFilePath);
                    // The email with an attachment is sent only when the export file exists on
                    // disk. In computer mode nothing is sent or logged when it does not exist.
                    if ((objFilePath.Exists))
                    {
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        //  Send email, delete file.
                        if ((Environment.OSVersion.Version.Major.ToString(CultureInfo.InvariantCulture) == "5"))
                        {
                            // The file is deleted after sending only when the OS reports version
                            // 5.1. On any other version it stays at the export path.
                            if ((Environment.OSVersion.Version.Minor.ToString(CultureInfo.InvariantCulture) == "1"))
                            {
                                objFilePath.Delete();
                            }
                        }
                    }
                }
                else        // Emp productivity User mode
                {
                    //Creating crystal report object for  Emp productivity  User mode
                    cryEmployeeproductivityUser = new EmployeeproductivityUser();

                    //Get web mode emp productivity result
                    dsEmpDetail = objcwDB.SearchStoredProcedure("EMPLOYEE_PROD_USERMODE_BR", objobviTor);
                    objobviTor.Clear();

                    //if no data in the query
                    if (dsEmpDetail.Tables[0].Rows.Count <= 0)
                    {
                        // Same early exit as in computer mode: log, send an email without an
                        // attachment, and return.
                        clsLogToFile.WriteFile("DEBUG: No data in table.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    //storing all the user names in arraylist.
                    //we will compair this arraylist with the data obtained in other 3 queries.
                    for (int i = 0; i < dsEmpDetail.Tables[0].Rows.Count; i++)
                    {
                        // User keys join USERGROUPNAME and USERNAME, the same way the detail rows
                        // are checked below.
                        strUserName = dsEmpDetail.Tables[0].Rows[i]["USERGROUPNAME"].ToString() + dsEmpDetail.Tables[0].Rows[i]["USERNAME"].ToString();
                        dblResult = strList.IndexOf(strUserName);
                        if (dblResult == -1)
                        {
                            strList.Add(strUserName);
                        }

                    }

                    //To get Top 5 Visited (Current & Prior)
                    if (intOmitNoURLData == (int)OmitNoURLData.checkOmitNoURLData)
                    {
                        // The three user-mode detail procedures receive the same parameters as in
                        // computer mode: the condition, plus @RPTTYPE for the top-visited calls.
                        objobviTor.InsertParam("@STRCONDITION", strCondition);
                    }
                    else
                    {
                        objobviTor.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
                    }

                    objobviTor.InsertParam("@RPTTYPE", "1");
                    dsTopFiveCurrent = objcwDBTopFiveCurrent.SearchStoredProcedure("TOPN_EMPLOYEE_PROD_USERMODE_BR", objobviTor);
                    objobviTor.Clear();

                    if (intOmitNoURLData == (int)OmitNoURLData.checkOmitNoURLData)
                    {
                        objobviTor.InsertParam("@STRCONDITION", strCondition);
                    }
                    else
                    {
                        objobviTor.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
                    }
                    objobviTor.InsertParam("@RPTTYPE", "3");
                    dsTopFivePrior = objcwDBTopFivePrior.SearchStoredProcedure("TOPN_EMPLOYEE_PROD_USERMODE_BR", objobviTor);
                    objobviTor.Clear();

                    if (intOmitNoURLData == (int)OmitNoURLData.checkOmitNoURLData)
                    {
                        objobviTor.InsertParam("@STRCONDITION", strCondition);
                    }
                    else
                    {
                        objobviTor.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
                    }
                    dsVisitedTime = objcwDBVisitedTime.SearchStoredProcedure("TOPN_EMPLOYEEURL_USERMODE_BR", objobviTor);
                    Application.DoEvents();

                    strReportName = "Employee Productivity by Users";

                    // There is no alias column here, so every Rows.Add in this branch passes
                    // eleven values, with group and user name ahead of the summary numbers.
                    dtEmployeeRep.Columns.Add("USERGROUPNAME", typeof(String));
                    dtEmployeeRep.Columns.Add("USERNAME", typeof(String));
                    dtEmployeeRep.Columns.Add("PRODUCTIVE", typeof(int));
                    dtEmployeeRep.Columns.Add("NEUTRAL", typeof(int));
                    dtEmployeeRep.Columns.Add("UNPRODUCTIVE", typeof(int));
                    dtEmployeeRep.Columns.Add("PRODUCTIVITY", typeof(int));
                    dtEmployeeRep.Columns.Add("ACTIVETIME", typeof(int));
                    dtEmployeeRep.Columns.Add("CATEGORYTYPE", typeof(String));
                    dtEmployeeRep.Columns.Add("CATEGORYNAME", typeof(String));
                    dtEmployeeRep.Columns.Add("ACTIVEPERIOD", typeof(int));
                    dtEmployeeRep.Columns.Add("URLGRADE", typeof(int));

                    // Uses the same adjacent-key folding as computer mode, keyed on USERGROUPNAME
                    // and USERNAME. The step-back on a key change works the same way.
                    for (int iCntDvEmp = 0; iCntDvEmp < dsEmpDetail.Tables[0].Rows.Count; iCntDvEmp++)
                    {
                       

                            // strUserName is overwritten with the key on every pass, so the user
                            // name written to the table is kept in strComputerAlias instead.
                            strGroupName = intCounter == 0 ? dsEmpDetail.Tables[0].Rows[iCntDvEmp]["USERGROUPNAME"].ToString() : dsEmpDetail.Tables[0].Rows[iCntDvEmp - 1]["USERGROUPNAME"].ToString();
                            strUserName = intCounter == 0 ? dsEmpDetail.Tables[0].Rows[iCntDvEmp]["USERNAME"].ToString() : dsEmpDetail.Tables[0].Rows[iCntDvEmp - 1]["USERNAME"].ToString();
                            intCustomGrade = Convert.ToInt32(dsEmpDetail.Tables[0].Rows[iCntDvEmp]["CUSTOMGRADE"]);
                            if (dsEmpDetail.Tables[0].Rows[iCntDvEmp]["USERGROUPNAME"].ToString() == strGroupName && dsEmpDetail.Tables[0].Rows[iCntDvEmp]["USERNAME"].ToString() == strUserName)
                            {
                                if (intCustomGrade == (int)urlCategory.productive || intCustomGrade == (int)urlCategory.completeProd)
                                {
                                    intProductiveTotalTime = Convert.ToInt32(dsEmpDetail.Tables[0].Rows[iCntDvEmp]["ACTIVETIME"]) + intProductiveTotalTime;
                                }
                                if (intCustomGrade == (int)urlCategory.neutral || intCustomGrade == (int)urlCategory.completeNeut)
                                {
                                    intNeutralTotalTime = Convert.ToInt32(dsEmpDetail.Tables[0].Rows[iCntDvEmp]["ACTIVETIME"]) + intNeutralTotalTime;
                                }
                                if (intCustomGrade == (int)urlCategory.nonProductive || intCustomGrade == (int)urlCategory.completeNonProd)
                                {
                                    intUnproductiveTotalTime = Convert.ToInt32(dsEmpDetail.Tables[0].Rows[iCntDvEmp]["ACTIVETIME"]) + intUnproductiveTotalTime;
                                }

                                if (intProductiveTotalTime > 0 || intNeutralTotalTime > 0 || intUnproductiveTotalTime > 0)
                                {
                                    dblResult = ((intProductiveTotalTime + (intNeutralTotalTime * 0.5)) * 100d / (intProductiveTotalTime + intNeutralTotalTime + intUnproductiveTotalTime));
                                }
                                else
                                {
                                    dblResult = 0;
                                }
                                // strGroupName serves as both key and output value. In the
                                // key-change branch it still holds the previous row's group, which
                                // is the group being written.
                                strGroupName = dsEmpDetail.Tables[0].Rows[iCntDvEmp]["USERGROUPNAME"].ToString();
                                strComputerAlias = dsEmpDetail.Tables[0].Rows[iCntDvEmp]["USERNAME"].ToString();
                                intProductive = Convert.ToInt32(dblResult);
                                intActTimeSum = intProductiveTotalTime + intNeutralTotalTime + intUnproductiveTotalTime;

                                // The last row closes the final user group, as in computer mode.
                                if (iCntDvEmp == (dsEmpDetail.Tables[0].Rows.Count) - 1)
                                {
                                    if (intProductive > 0 || intActTimeSum > 0)
                                    {
                                        dtEmployeeRep.Rows.Add(strGroupName, strComputerAlias, intProductiveTotalTime, intNeutralTotalTime, intUnproductiveTotalTime, intProductive, intActTimeSum, "", "", 0, 0);
                                    }

                                    strGroupName = "";
                                    strComputerAlias = "";
                                    intProductive = 0;
                                    intActTimeSum = 0;
                                    intProductiveTotalTime = 0;
                                    intNeutralTotalTime = 0;
                                    intUnproductiveTotalTime = 0;
                                }
                                intCounter++;
                            }
                            else
                            {
                                if (intProductive > 0 || intActTimeSum > 0)
                                {
                                    dtEmployeeRep.Rows.Add(strGroupName, strComputerAlias, intProductiveTotalTime, intNeutralTotalTime, intUnproductiveTotalTime, intProductive, intActTimeSum, "", "", 0, 0);
                                }
                                strGroupName = "";
                                strComputerAlias = "";
                                intProductive = 0;
                                intActTimeSum = 0;
                                intProductiveTotalTime = 0;
                                intNeutralTotalTime = 0;
                                intUnproductiveTotalTime = 0;
                                // Step back so this row is read again as the first row of the next
                                // user's group.
                                iCntDvEmp--;
                                intCounter = 0;
                            }

                     }

                    // Current, prior and URL rows are tagged A, B and C as in computer mode, keyed
                    // on user group and user name.
                    for (int i = 0; i < dsTopFiveCurrent.Tables[0].Rows.Count; i++)
                    {
                        if (!(string.IsNullOrEmpty(dsTopFiveCurrent.Tables[0].Rows[i]["USERGROUPNAME"].ToString())) && strList.IndexOf(dsTopFiveCurrent.Tables[0].Rows[i]["USERGROUPNAME"].ToString() + dsTopFiveCurrent.Tables[0].Rows[i]["USERNAME"].ToString()) > -1)
                        {
                            strCategoryName = string.IsNullOrEmpty(dsTopFiveCurrent.Tables[0].Rows[i]["CATEGORYNAME"].ToString()) ? "" : dsTopFiveCurrent.Tables[0].Rows[i]["CATEGORYNAME"].ToString();
                            strDummy = string.IsNullOrEmpty(dsTopFiveCurrent.Tables[0].Rows[i]["ACTIVETIME"].ToString()) ? "0" : dsTopFiveCurrent.Tables[0].Rows[i]["ACTIVETIME"].ToString();

                            dtEmployeeRep.Rows.Add(dsTopFiveCurrent.Tables[0].Rows[i]["USERGROUPNAME"].ToString(), dsTopFiveCurrent.Tables[0].Rows[i]["USERNAME"].ToString(), 0, 0, 0, 0, 0, "A", strCategoryName, Convert.ToInt32(strDummy), 0);
                        }
                    }

                    for (int i = 0; i < dsTopFivePrior.Tables[0].Rows.Count; i++)
                    {
                        if (!(string.IsNullOrEmpty(dsTopFivePrior.Tables[0].Rows[i]["USERGROUPNAME"].ToString())) && strList.IndexOf(dsTopFivePrior.Tables[0].Rows[i]["USERGROUPNAME"].ToString() + dsTopFivePrior.Tables[0].Rows[i]["USERNAME"].ToString()) > -1)
                        {
                            strCategoryName = string.IsNullOrEmpty(dsTopFivePrior.Tables[0].Rows[i]["CATEGORYNAME"].ToString()) ? "" : dsTopFivePrior.Tables[0].Rows[i]["CATEGORYNAME"].ToString();
                            strDummy = string.IsNullOrEmpty(dsTopFivePrior.Tables[0].Rows[i]["ACTIVETIME"].ToString()) ? "0" : dsTopFivePrior.Tables[0].Rows[i]["ACTIVETIME"].ToString();

                            dtEmployeeRep.Rows.Add(dsTopFivePrior.Tables[0].Rows[i]["USERGROUPNAME"].ToString(), dsTopFivePrior.Tables[0].Rows[i]["USERNAME"].ToString(), 0, 0, 0, 0, 0, "B", strCategoryName, Convert.ToInt32(strDummy), 0);
                        }
                    }

                    for (int i = 0; i < dsVisitedTime.Tables[0].Rows.Count; i++)
                    {
                        if (!(string.IsNullOrEmpty(dsVisitedTime.Tables[0].Rows[i]["USERGROUPNAME"].ToString())) && strList.IndexOf(dsVisitedTime.Tables[0].Rows[i]["USERGROUPNAME"].ToString() + dsVisitedTime.Tables[0].Rows[i]["USERNAME"].ToString()) > -1)
                        {
                            strCategoryName = string.IsNullOrEmpty(dsVisitedTime.Tables[0].Rows[i]["URL"].ToString()) ? "" : dsVisitedTime.Tables[0].Rows[i]["URL"].ToString();
                            strDummy = string.IsNullOrEmpty(dsVisitedTime.Tables[0].Rows[i]["ACTIVETIME"].ToString()) ? "0" : dsVisitedTime.Tables[0].Rows[i]["ACTIVETIME"].ToString();
                            strCategoryType = string.IsNullOrEmpty(dsVisitedTime.Tables[0].Rows[i]["GRADE"].ToString()) ? "0" : dsVisitedTime.Tables[0].Rows[i]["GRADE"].ToString();

                            dtEmployeeRep.Rows.Add(dsVisitedTime.Tables[0].Rows[i]["USERGROUPNAME"].ToString(), dsVisitedTime.Tables[0].Rows[i]["USERNAME"].ToString(), 0, 0, 0, 0, 0, "C", strCategoryName, Convert.ToInt32(strDummy), Convert.ToInt32(strCategoryType));
                        }
                    }

                    // The user-mode sort column is one of this table's columns, because the
                    // empGroupSort switch above never returns a computer column.
                    DataView viewReport = dtEmployeeRep.DefaultView;
                    viewReport.Sort = strField + " " + strSort;
                    dtEmployeeRep = viewReport.ToTable();

                    if ((dsEmpDetail.Tables.Count != 0) && (dsEmpDetail.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    if (dsEmpDetail.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    dsEmpDetail.Tables.Add(objcwDB.FetchImage("CLIENT_LOGO_GET"));
                    cryEmployeeproductivityUser.Database.Tables[0].SetDataSource(dtEmployeeRep);    // Set Source for main report
                    cryEmployeeproductivityUser.Database.Tables[1].SetDataSource(dsEmpDetail.Tables[1]);          // Set Source for sub report

                    if (intRowCount > 0)
                    {
                        //for crystal rownumbering (used in excel export)
                        ParameterField rowCntField = new ParameterField();
                        ParameterDiscreteValue rowCnt = new ParameterDiscreteValue();
                        rowCntField = cryEmployeeproductivityUser.ParameterFields["RowCount"];
                        rowCnt.Value = intRowCount;
                        rowCntField.CurrentValues.Add(rowCnt);
                    }

                    //Set report Title & Date
                    Section = cryEmployeeproductivityUser.Section2;
                    txtTitle = (Crystal.TextObject)Section.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportName;
                    txtDateRange = (Crystal.TextObject)Section.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDateTitle;
                    cryEmployeeproductivityUser.PrintOptions.PaperSize = PaperSize.PaperLetter;
                    // Landscape here, unlike computer mode.
                    cryEmployeeproductivityUser.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                    if (intReportFormat == 0)
                    {
                        clsLogToFile.WriteFile("DEBUG: pdf generation requested for siteVisited.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                        cryEmployeeproductivityUser.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        cryEmployeeproductivityUser.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, strReportFilePath);
                    }
                    else if (intReportFormat == 2)
                    {
                        dsEmpDetail = new DataSet();
                        dsEmpDetail.Tables.Add(dtEmployeeRep);
                        generateCSVFile(dsEmpDetail, "Employee Productivity");
                        strReportFilePath = strCSVFilePath;
                    }
                    Config.g_formatStatus = intReportFormat;

                    // Here, I would like to check whether the pdf file is created or not.
                    objFilePath = new FileInfo(strReportFilePath);
                    // As in computer mode, the email goes out only when the file exists, and the
                    // file is deleted only on OS version 5.1.
                    if ((objFilePath.Exists))
                    {
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        //  Send email, delete file.
                        if ((Environment.OSVersion.Version.Major.ToString(CultureInfo.InvariantCulture) == "5"))
                        {
                            if ((Environment.OSVersion.Version.Minor.ToString(CultureInfo.InvariantCulture) == "1"))
                            {
                                objFilePath.Delete();
                            }
                        }
                    }
                    else
                    {
                        clsLogToFile.WriteFile("DEBUG: pdf file not found at path " + strFilepath, clsLogToFile.LOGTYPE.bcLogInfo, true);
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException IAEx)
            {
                // The C# compiler requires a derived exception type to be caught before its base
                // type, so any new handler must go above the types it derives from, and the
                // general Exception handler must stay last. Each handler writes the HRESULT,
                // message and stack trace to both logs, and the method then returns without
                // sending email.
                clsLogToFile.WriteFile(Marshal.GetHRForException(IAEx) + ": " + IAEx.Message + "\r\n" + IAEx.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(IAEx) + ": " + IAEx.Message + "\r\n" + IAEx.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException objEntEx)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(objEntEx) + ": " + objEntEx.Message + "\r\n" + objEntEx.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objEntEx) + ": " + objEntEx.Message + "\r\n" + objEntEx.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException dsEx)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(dsEx) + ": " + dsEx.Message + "\r\n" + dsEx.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(dsEx) + ": " + dsEx.Message + "\r\n" + dsEx.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException internalEx)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(internalEx) + ": " + internalEx.Message + "\r\n" + internalEx.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(internalEx) + ": " + internalEx.Message + "\r\n" + internalEx.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException EnEx)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(EnEx) + ": " + EnEx.Message + "\r\n" + EnEx.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(EnEx) + ": " + EnEx.Message + "\r\n" + EnEx.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (Exception objEx)
            {
                // Any other failure, including conversion errors on unexpected column values, is
                // logged the same way and not rethrown.
                clsLogToFile.WriteFile(Marshal.GetHRForException(objEx) + ": " + objEx.Message + "\r\n" + objEx.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objEx) + ": " + objEx.Message + "\r\n" + objEx.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                // Runs on every exit, including the early returns after an empty result.
                objcwDB = null;
                objobviTor = null;

                Section = null;
                txtTitle = null;
                txtDateRange = null;

                dsEmpDetail = null;
                // A report object is closed and disposed only if its branch created it; the other
                // object stays null.
                if (cryEmployeeproductivityPC != null)
                {
                    cryEmployeeproductivityPC.Close();
                    cryEmployeeproductivityPC.Dispose();
                }
                if (cryEmployeeproductivityUser != null)
                {
                    cryEmployeeproductivityUser.Close();
                    cryEmployeeproductivityUser.Dispose();
                }
                cryEmployeeproductivityPC = null;
                cryEmployeeproductivityUser = null;

                strCompGroupName = "";
                strComputerAlias = "";
                intProductive = 0;
                intActTimeSum = 0;
                intProductiveTotalTime = 0;
                intNeutralTotalTime = 0;
                intUnproductiveTotalTime = 0;

                strCompGroupName = "";
                strUserName = "";
                strComputerAlias = "";
                dtEmployeeRep = null;

                // The temp table is deleted on every path, including failures and empty results.
                deleteTempTable("TEMPEMPLOYEERPT");
                
                // strList is local, so this only empties it before the method returns.
                strList.Clear();

            }
        }

    }
}
