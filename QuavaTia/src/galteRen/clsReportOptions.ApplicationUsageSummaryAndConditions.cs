/*
 * Builds SQL filter text for application-usage reports and renders those reports through Crystal
 * Reports. getPCUserCondition combines conditions for type 1 hashtable keys from
 * getConditionFromCollection with conditions for type 0 and 2 keys from
 * getConditionFromGroupCollection. Both builders pass long ID lists through GetCondition, which
 * splits them into chunks, and both append the IDs they find to the shared Config.g_strCompUserID.
 * ApplicationUsageSummary takes a filter string, renames its columns and adds a date condition. It
 * then runs a PC or user stored procedure, binds the result and a logo table to a report, exports
 * it to PDF or Excel and hands the file to sendEmail. The other methods run one procedure or query
 * each and return its table, scalar or joined IDs.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace QuavaTia.galteRen
{
    internal partial class clsReportOptions
    {
        /// <summary>
        /// Builds the parameter set for the summary procedure, picks the PC report when blnMode is
        /// true and the user report otherwise, then exports and emails the result. An empty result
        /// still calls sendEmail, with an empty report path, and returns early. Every exception is
        /// caught and written to the general log and the email log. The caller therefore gets no
        /// signal of failure, and no email is sent for it.
        /// </summary>
        private void ApplicationUsageSummary(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intReportFormat, string strProfileName, int intOmitNoURLData)
        {
            FileInfo objFile;
            string strDateQueryCondition = "";
            string strTimeCondition = "";
            string strRangeCondition = "";
            string strTitle = "";
            int intSortinfo = 0;
            int intTopCount = 0;
            DataSet dsSearch = new DataSet();
            obviTor cwParam;
            try
            {
                clsReportOptions clsReportOption = new clsReportOptions();
                // The custom-time filter is written against VISITED_TIME; renaming it to
                // ALT.START_TIME lets the same filter apply here. An empty filter leaves
                // strTimeCondition empty and skips the date clauses below.
                strTimeCondition = objclsCustomTime.getDateQuery().Replace("VISITED_TIME", "ALT.START_TIME");
                // Changing the thread culture affects every culture-sensitive conversion that
                // follows on this thread, and it stays in effect after the method returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                var strRptTime = objclsCustomTime.strDateTitle;
                // Any ULT.COMPUTER_USER_ID reference in the incoming filter is renamed to
                // ALT.COMP_USER_ID; a filter naming other columns passes through unchanged.
                strUserComp = strUserComp.Replace("ULT.COMPUTER_USER_ID", "ALT.COMP_USER_ID");
                // With intOmitNoURLData equal to 1 the user filter is prefixed with AND, otherwise
                // with WHERE. Example: filter "(X)" with omit 0 gives " WHERE (X)". When the
                // filter is empty but a date condition exists, the text starts with " AND "
                // instead.
                if (!string.IsNullOrEmpty(strUserComp))
                    strDateQueryCondition = intOmitNoURLData == 1 ? " AND " + strUserComp : " WHERE " + strUserComp;
                if (strTimeCondition.Length > 0)
                {
                    strDateQueryCondition = strDateQueryCondition + " AND " + strTimeCondition;
                    // strRangeCondition gets the date clause only when intOmitNoURLData is not 1.
                    // With 1 it stays empty, and the date clause reaches the procedure only inside
                    // @STRCONDITION.
                    if (intOmitNoURLData != 1)
                    {
                        strRangeCondition = " AND " + strTimeCondition;
                    }
                }
                intSortinfo = intSortType;
                // The length check only writes a log line; the condition is still passed to the
                // procedure unchanged.
                if (strDateQueryCondition.Length > 31000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsLogToFile.LOGTYPE.bcLogNoHeader);
                }

                var objDB = new cwDB();
                {
                    cwParam = new obviTor();
                    if (intOmitNoURLData == 1)
                    {
                        cwParam.InsertParam("@STRCONDITION", strDateQueryCondition);
                    }
                    else
                    {
                        cwParam.InsertParam("@STRCONDITION", strDateQueryCondition);
                    }
                    // Config.g_strCompUserID is the comma-joined list that
                    // getConditionFromCollection and getConditionFromGroupCollection append to; it
                    // is sent as it stands.
                    cwParam.InsertParam("@STRCUID", Config.g_strCompUserID);
                    cwParam.InsertParam("@STRRANGE", strRangeCondition);
                    // Sort type 1 becomes 7 and every other value is offset by 5, so 0 becomes 5
                    // and 2 also becomes 7.
                    if (intSortinfo == 1)
                    {
                        cwParam.InsertParam("@INTSORT", Convert.ToString(intSortinfo + 6));
                    }
                    else
                    {
                        cwParam.InsertParam("@INTSORT", Convert.ToString(intSortinfo + 5));
                    }
                    cwParam.InsertParam("@STRSORT", strSort);
                    // Indexes 0 through 6 fill the Sunday to Saturday parameters in order, each
                    // with VISITED_TIME renamed as for the main date condition.
                    cwParam.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                    cwParam.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                    cwParam.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                    cwParam.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                    cwParam.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                    cwParam.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                    cwParam.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                    cwParam.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                    cwParam.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                    cwParam.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                    cwParam.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

                    // true selects the PC procedure and report, false the user procedure and
                    // report; both paths then bind, label, export and send in the same order.
                    if (blnMode)
                    {
                        {
                            using (var rptPCSummary = new QuavaTia.Reports_.ApplicationSummary_PC())
                            {
                                dsSearch.Locale = Config.g_cLOCALCULTURE;
                                // DoEvents lets the Windows Forms message loop handle pending
                                // messages before and after the procedure call, so the window
                                // keeps responding around it.
                                System.Windows.Forms.Application.DoEvents();
                                dsSearch = objDB.SearchStoredProcedure("APP_SUMMARY_GET_PC_BR", cwParam);
                                System.Windows.Forms.Application.DoEvents();
                                strTitle = "Total Applications Tracked by PCs";
                                // There are two early exits. If the first table has no rows, or no
                                // tables came back at all, the email is sent with an empty report
                                // path and the method returns without exporting. Only the no-table
                                // case is logged.
                                if (!(dsSearch.Tables.Count == 0))
                                {
                                    if (dsSearch.Tables[0].Rows.Count <= 0)
                                    {
                                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                                        return;
                                    }
                                }
                                if (dsSearch.Tables.Count <= 0)
                                {
                                    clsLogToFile.WriteFile("DEBUG: No data in table.", clsLogToFile.LOGTYPE.bcLogInfo);
                                    sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                                    return;
                                }
                                // The logo table is appended after the procedure's tables. When
                                // the procedure returns a single table, the logo becomes
                                // Tables[1], which is bound to the report's second table below.
                                dsSearch.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                                rptPCSummary.Database.Tables[0].SetDataSource(dsSearch.Tables[0]);
                                rptPCSummary.Database.Tables[1].SetDataSource(dsSearch.Tables[1]);

                                if (intTopCount > 0)
                                {
                                    CrystalDecisions.Shared.ParameterField objPF = default(CrystalDecisions.Shared.ParameterField);
                                    CrystalDecisions.Shared.ParameterDiscreteValue objPDV = default(CrystalDecisions.Shared.ParameterDiscreteValue);
                                    objPF = new CrystalDecisions.Shared.ParameterField();
                                    objPDV = new CrystalDecisions.Shared.ParameterDiscreteValue();
                                    objPF = rptPCSummary.ParameterFields["RowCount"];
                                    objPDV.Value = intTopCount;
                                    objPF.CurrentValues.Add(objPDV);
                                }

                                CrystalDecisions.CrystalReports.Engine.Section objSec = null;
                                CrystalDecisions.CrystalReports.Engine.TextObject txtTitle = null;
                                CrystalDecisions.CrystalReports.Engine.TextObject txtRange = null;
                                // Section2 must hold text objects named txtTitle and txtDateRange.
                                // If one is missing, an exception is raised, the catch blocks log
                                // it and no email is sent.
                                objSec = rptPCSummary.Section2;
                                txtTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)objSec.ReportObjects["txtTitle"];
                                txtTitle.Text = strTitle;
                                txtRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSec.ReportObjects["txtDateRange"];
                                txtRange.Text = strRptTime;

                                // Format 0 exports PDF and 1 exports Excel. Any other value
                                // exports nothing, and the existence check below then finds
                                // whatever file already sits at strReportFilePath.
                                if (intReportFormat == 0)
                                {
                                    rptPCSummary.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, strReportFilePath);
                                }
                                else if (intReportFormat == 1)
                                {
                                    rptPCSummary.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, strReportFilePath);
                                }
                                // The chosen format is stored in shared config state even when no
                                // export took place.
                                Config.g_formatStatus = intReportFormat;
                                objFile = new FileInfo(strReportFilePath);
                                // The email carrying the report path is sent only when a file
                                // exists at the path; otherwise the method ends without sending
                                // anything.
                                if (objFile.Exists)
                                {
                                    App_track = true;
                                    sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                                    // The exported file is deleted after sending only when the OS
                                    // version reads 5.1; on every other version it stays at
                                    // strReportFilePath.
                                    if (Environment.OSVersion.Version.Major.ToString() == "5")
                                    {
                                        if (Environment.OSVersion.Version.Minor.ToString() == "1")
                                        {
                                            objFile.Delete();
                                        }
                                    }
                                }
                            }

                        }
                    }
                    else
                    {
                        // Mirrors the PC branch using APP_SUMMARY_GET_USER_BR and the user report,
                        // with extra debug log lines around the export and the send.
                        using (var rptUserSummary = new QuavaTia.Reports_.ApplicationSummary_User())
                        {
                            dsSearch.Locale = Config.g_cLOCALCULTURE;
                            System.Windows.Forms.Application.DoEvents();
                            dsSearch = objDB.SearchStoredProcedure("APP_SUMMARY_GET_USER_BR", cwParam);
                            System.Windows.Forms.Application.DoEvents();
                            strTitle = "Total Applications Tracked by Users";
                            if (!(dsSearch.Tables.Count == 0))
                            {
                                if (dsSearch.Tables[0].Rows.Count <= 0)
                                {
                                    sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                                    return;
                                }
                            }
                            if (dsSearch.Tables.Count <= 0)
                            {
                                clsLogToFile.WriteFile("DEBUG: No data in table.", clsLogToFile.LOGTYPE.bcLogInfo);
                                sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                                return;
                            }
                            dsSearch.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                            rptUserSummary.Database.Tables[0].SetDataSource(dsSearch.Tables[0]);
                            rptUserSummary.Database.Tables[1].SetDataSource(dsSearch.Tables[1]);

                            if (intTopCount > 0)
                            {
                                CrystalDecisions.Shared.ParameterField objPF = default(CrystalDecisions.Shared.ParameterField);
                                CrystalDecisions.Shared.ParameterDiscreteValue objPDV = default(CrystalDecisions.Shared.ParameterDiscreteValue);
                                objPF = new CrystalDecisions.Shared.ParameterField();
                                objPDV = new CrystalDecisions.Shared.ParameterDiscreteValue();
                                objPF = rptUserSummary.ParameterFields["RowCount"];
                                objPDV.Value = intTopCount;
                                objPF.CurrentValues.Add(objPDV);
                            }

                            CrystalDecisions.CrystalReports.Engine.Section objSec = null;
                            CrystalDecisions.CrystalReports.Engine.TextObject txtTitle = default(CrystalDecisions.CrystalReports.Engine.TextObject);
                            CrystalDecisions.CrystalReports.Engine.TextObject txtRange = default(CrystalDecisions.CrystalReports.Engine.TextObject);

                            objSec = rptUserSummary.Section2;
                            txtTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)objSec.ReportObjects["txtTitle"];

                            txtTitle.Text = strTitle;
                            txtRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSec.ReportObjects["txtDateRange"];
                            txtRange.Text = strRptTime;
                            if (intReportFormat == 0)
                            {
                                clsLogToFile.WriteFile("DEBUG: pdf generation requested for siteVisited.", clsLogToFile.LOGTYPE.bcLogInfo);
                                rptUserSummary.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, strReportFilePath);
                            }
                            else if (intReportFormat == 1)
                            {
                                rptUserSummary.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, strReportFilePath);
                            }
                            Config.g_formatStatus = intReportFormat;
                            clsLogToFile.WriteFile("DEBUG: pdf pathfor siteVisited." + strFilepath, clsLogToFile.LOGTYPE.bcLogInfo);
                            objFile = new FileInfo(strReportFilePath);
                            if (objFile.Exists)
                            {
                                App_track = true;
                                clsLogToFile.WriteFile("DEBUG: pdf file sent for email." + strEmailAddress + "; " + strReportFilePath + "; " + strProfileName, clsLogToFile.LOGTYPE.bcLogInfo);
                                sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                                if (Environment.OSVersion.Version.Major.ToString() == "5")
                                {
                                    if (Environment.OSVersion.Version.Minor.ToString() == "1")
                                    {
                                        objFile.Delete();
                                    }
                                }
                            }
                            else
                            {
                                // When no file exists, only this log line is written and no email
                                // is sent.
                                clsLogToFile.WriteFile("DEBUG: pdf file not found at path " + strFilepath, clsLogToFile.LOGTYPE.bcLogInfo);
                            }
                        }
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
            {
                // Each Crystal Reports exception type is handled the same way: the HRESULT,
                // message and stack trace go to both the general log and the email log.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError);
            }
            catch (Exception ex)
            {
                // Any other exception is logged in the same way, so no exception leaves this
                // method.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError);
            }
        }
        public DataTable getItemsofGroup(string strProcedure, int intParent)
        {
            DataTable dtTable = null;
            cwDB objcwdb;
            obviTor cwParam;
            try
            {
                objcwdb = new cwDB();
                cwParam = new obviTor();
                cwParam.InsertParam("@PARENT", Convert.ToString(intParent));
                dtTable = objcwdb.SearchStoredProcedureDataTable(strProcedure, cwParam);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                objcwdb = null;
                cwParam = null;
            }
            return dtTable;
        }
        /// <summary>
        /// Builds the text "SELECT field FROM table" from the two arguments and runs it through
        /// SearchStoredProcedureDataTable with an empty parameter set. Example: "COL" and "TBL"
        /// give "SELECT COL FROM TBL". Returns null when the call throws.
        /// </summary>
        public DataTable getAllComputersUsers(string strFieldName, string strTableName)
        {
            cwDB objDBO;
            obviTor cwParam;
            DataTable dtSet = null;
            try
            {
                objDBO = new cwDB();
                cwParam = new obviTor();
                dtSet = objDBO.SearchStoredProcedureDataTable("SELECT " + strFieldName + " FROM " + strTableName, cwParam);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                objDBO = null;
                cwParam = null;
            }
            return dtSet;
        }
        /// <summary>
        /// Returns the scalar from LICENSE_GET_PC_NAME_BR for the computer name, converted to int.
        /// A null scalar converts to 0. A non-numeric string raises FormatException, which is
        /// logged and leaves 0. Other exceptions, such as a DBNull result or a failed call, reach
        /// the caller.
        /// </summary>
        public int CheckBRLicence(string strComputerName)
        {
            int intRowCount = 0;
            cwDB objCWDB;
            obviTor cwParam;
            try
            {
                objCWDB = new cwDB();
                cwParam = new obviTor();
                cwParam.InsertParam("@COMPUTER_NAME", strComputerName);
                intRowCount = Convert.ToInt32(objCWDB.ExecuteStoredProcedureScalar("LICENSE_GET_PC_NAME_BR", cwParam));
            }
            catch (FormatException era)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(era) + ": " + era.Message + "\r\n" + era.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                objCWDB = null;
                cwParam = null;
            }
            return intRowCount;
        }
        /// <summary>
        /// Turns a bracketed, comma-separated ID list into an IN condition, using strRootCondition
        /// as the column prefix, and splits lists longer than 1490 values into OR-joined chunks.
        /// intType 1 strips a leading AND from the prefix and returns " AND (...)". intType 2
        /// returns the condition wrapped in parentheses with no AND. On an exception, such as input
        /// shorter than two characters, it logs and returns null.
        /// </summary>
        private string GetCondition(string strRootCondition, string strRootChilds, int intType)
        {
            string GetConditionRet = default(string);
            string strConditionQry = "";
            string strBrace = "()";
            string[] sarValues = null;
            int intItrl = 0;
            string strSet = "";
            int intCnt = 0;
            int intStart = 0;
            int intMax = 1490;
            try
            {
                // The first and last characters are dropped as the enclosing brackets, so "(12,
                // 13)" becomes "12, 13". Splitting on commas keeps the space before 13.
                strRootChilds = strRootChilds.Substring(1, strRootChilds.Length - 2);
                sarValues = strRootChilds.Split(',');
                // Trace for " AND ULT.COMPUTER_USER_ID IN ": trimmed length minus 3 equals the
                // length from index 4 up to, but not including, the trailing space. The result is
                // " ULT.COMPUTER_USER_ID IN". The AND is added back once, around the whole
                // condition, at the end.
                if (intType == 1 && strRootCondition.Trim().ToString().StartsWith("AND"))
                {
                    strRootCondition = strRootCondition.Substring(4, strRootCondition.Trim().Length - 3);
                }
                // Each chunk covers indexes intStart to intMax inclusive, which is 1491 values,
                // and the loop runs length/1490 + 1 times. Example with 3000 values: chunks
                // 0–1490, 1491–2981 and 2982–2999. With 2982 values, the third pass finds intStart
                // equal to the length and the guard below skips it.
                if (sarValues.Length > 1490)
                {
                    intItrl = sarValues.Length / 1490;
                    for (intCnt = 0; intCnt <= intItrl; intCnt++)
                    {
                        if (sarValues.Length > intStart)
                        {

                            for (int i = intStart; i <= intMax; i++)
                            {
                                
                                // Stops the last, shorter chunk at the end of the array.
                                if(i > sarValues.Length -1)
                                {
                                    
                                    break; 
                                }
                                strSet = strSet + sarValues[i] + ",";
                                
                            }
                            // Drops the trailing comma and wraps the chunk, then adds prefix +
                            // (values) + "OR "; the final "OR " is removed after the loop.
                            strSet = strSet.Substring(0, strSet.Length - 1);
                            strSet = strBrace.Insert(1, strSet);
                            // Both bounds advance by 1491, the size of one chunk, so consecutive
                            // chunks neither overlap nor skip an index.
                            intStart = intStart + 1490 + 1;
                            intMax = intMax + 1490 + 1;
                            strConditionQry = strConditionQry + strRootCondition + strSet + "OR ";
                            strSet = "";
                        }
                    }
                    // Type 1 only drops the last "OR ". Type 2 also wraps all chunks in
                    // parentheses so the ORs stay grouped.
                    if (intType == 1)
                    {
                        strConditionQry = strConditionQry.Substring(0, strConditionQry.Length - 3);
                    }
                    else if (intType == 2)
                    {
                        strConditionQry = strBrace.Insert(1, (strConditionQry.Substring(0, strConditionQry.Length - 3)));
                    }
                }
                else
                {
                    // Short lists: type 1 gives " ULT.COMPUTER_USER_ID IN(12, 13)". Type 2 with "
                    // GV.USER_ID IN " and "(3, 4)" gives "( GV.USER_ID IN (3, 4))".
                    if (intType == 1)
                    {
                        strConditionQry = strRootCondition + strBrace.Insert(1, strRootChilds);
                    }
                    else if (intType == 2)
                    {
                        strConditionQry = strBrace.Insert(1, (strRootCondition + strBrace.Insert(1, strRootChilds)));
                    }
                }
                // Type 1 gets its AND and outer parentheses here on both paths, giving " AND (
                // ULT.COMPUTER_USER_ID IN(12, 13))". The parentheses keep chunked ORs inside the
                // AND.
                if (intType == 1)
                {
                    strConditionQry = " AND " + strBrace.Insert(1, strConditionQry);
                }
                GetConditionRet = strConditionQry;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                sarValues = null;
            }
            return GetConditionRet;
        }
        /// <summary>
        /// Joins the type 1 condition and the group condition with OR and wraps the result in
        /// parentheses. Example: "(A)" and "(B)" give "((A) OR (B))". With one side empty, the
        /// other is wrapped alone; with both empty, the result is an empty string. Both builders
        /// append to Config.g_strCompUserID, and nothing here clears it.
        /// </summary>
        public string getPCUserCondition(Hashtable htHashTable, ref bool blnFullUpload, bool blnMode)
        {
            string strCondition = "";
            string strBrace = "()";
            string strGCondition = "";
            try
            {
                strCondition = getConditionFromCollection(htHashTable);
                strGCondition = getConditionFromGroupCollection(htHashTable);
                if (strCondition.Trim() != "" & strGCondition.Trim() != "")
                {
                    strCondition = strCondition + " OR " + strGCondition;
                }
                else if (strGCondition.Trim() != "")
                {
                    strCondition = strGCondition;
                }
                if (strCondition.Trim() != "")
                {
                    strCondition = strBrace.Insert(1, strCondition);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            return strCondition;
        }
        /// <summary>
        /// For each type 1 key, looks up an ID for each member of its Collection through
        /// getPCUserId and builds one parenthesised term per key, joined with OR in hashtable
        /// enumeration order. Keys of other types are ignored. On an exception, it logs and returns
        /// the terms built so far.
        /// </summary>
        private string getConditionFromCollection(Hashtable htHashTable)
        {
            string strCond = "";
            Collection cVTemp = null;
            Hashtable col = null;
            string strPID = "";
            string strCID = "";
            string strFieldName = "";
            string strRetValue = "";
            string strTemp = "";
            string strBrace = "()";
            int intUser = 0;
            int intTypeVal = 0;
            int intIDVal = 0;
            try
            {
                // g_blnModePC selects the column compared with the key ID and the flag passed to
                // getPCUserId for members. PC mode uses GV.COMPUTER_ID with 1; otherwise
                // GV.USER_ID with 0.
                if (g_blnModePC)
                {
                    strFieldName = " GV.COMPUTER_ID = ";
                    strCID = " AND ULT.COMPUTER_USER_ID IN ";
                    // Initialize the Hash table collection  
                    col = htHashTable;
                    intIDVal = 0;
                    intUser = 1;
                }
                else
                {
                    strFieldName = " GV.USER_ID = ";
                    strCID = " AND ULT.COMPUTER_USER_ID IN ";
                    // Initialize the Hash table collection
                    col = htHashTable;
                    intIDVal = 1;
                    intUser = 0;
                }
                // For application tracking the member column becomes ALTV.COMP_USER_ID; the
                // comparison with "Application" is exact and case-sensitive.
                if (Config.g_strRptTrackingType == "Application")
                {
                    strCID = strCID.Replace("ULT.COMPUTER_USER_ID", "ALTV.COMP_USER_ID");
                }
                // Keys must be puIDKey values; any other key type fails the foreach cast and ends
                // the loop in the catch block.
                foreach (puIDKey key in col.Keys)
                {

                    if (Convert.ToInt32(key.Type) == 1)
                    {
                        intTypeVal = Convert.ToInt32(key.ID);
                        strPID = getPCUserId(Convert.ToInt32(Convert.ToString(key.ID)), intTypeVal, intIDVal);
                        cVTemp = ((Collection)col[key]);
                        strTemp = "";
                        // Collection indexes start at 1. A member whose lookup returns empty is
                        // skipped: while strTemp is still empty, the next result simply replaces
                        // it, and later empty results are not joined.
                        for (int intPosition = 1; intPosition <= cVTemp.Count; intPosition++)
                        {
                            if (string.IsNullOrEmpty(strTemp.Trim()))
                            {
                                strRetValue = getPCUserId(Convert.ToInt32(cVTemp[intPosition].ToString()), intTypeVal, intUser);
                                strTemp = strRetValue;
                            }
                            else
                            {
                                strRetValue = getPCUserId(Convert.ToInt32(cVTemp[intPosition].ToString()), intTypeVal, intUser);
                                if (strRetValue.Trim() != "")
                                {
                                    strTemp = strTemp + ", " + strRetValue;
                                }
                            }
                        }
                        // An empty list becomes "0" so that GetCondition always receives a
                        // non-empty bracketed list and the IN clause stays valid SQL.
                        if (string.IsNullOrEmpty(strTemp.Trim()))
                        {
                            strTemp = "0";
                        }
                        // The IDs are also appended to the shared Config.g_strCompUserID,
                        // comma-joined with whatever earlier keys or calls added. For example,
                        // "12, 13" followed by "0" gives "12, 13,0".
                        Config.g_strCompUserID = Config.g_strCompUserID.Length == 0 ? strTemp : Config.g_strCompUserID + "," + strTemp;
                        strTemp = strBrace.Insert(1, strTemp);
                        // Building the condition qry
                        if (string.IsNullOrEmpty(strCond.Trim()))
                        {
                            // Trace with key ID 7 and members "(12, 13)": " GV.COMPUTER_ID = " +
                            // "7" + " AND ( ULT.COMPUTER_USER_ID IN(12, 13))", wrapped once more,
                            // gives "( GV.COMPUTER_ID = 7 AND ( ULT.COMPUTER_USER_ID IN(12,
                            // 13)))".
                            strCond = strBrace.Insert(1, strFieldName + System.Convert.ToString(intTypeVal) + GetCondition(strCID, strTemp, 1));
                        }
                        else
                        {
                            strCond = strCond + " OR " + strBrace.Insert(1, strFieldName + System.Convert.ToString(intTypeVal) + GetCondition(strCID, strTemp, 1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                cVTemp = null;
                col = null;
            }
            return strCond;
        }
        /// <summary>
        /// Handles keys of type 0 and 2. For each key, member values are looked up through
        /// getPCUserIdForGroup into strTemp and also kept raw in strParent. Type 2 keys produce a
        /// group test on the key's child groups plus an AND clause on strTemp. Type 0 keys produce
        /// an IN test on the raw member values. Terms join with OR, and on an exception the terms
        /// built so far are returned.
        /// </summary>
        private string getConditionFromGroupCollection(Hashtable htHashTable)
        {
            string strCond = "";
            Collection cVTemp = null;
            Hashtable col = null;
            string strCID = "";
            string strFieldName = "";
            string strCondns = "";
            string strTemp = "";
            string strBrace = "()";
            string strI = "";
            string strParent = "";
            int intUser = 0;
            string strTypeVal = "";
            string strRetValue = "";
            string strChildGroups = "";
            try
            {
                if (g_blnModePC)
                {
                    strFieldName = " GV.GROUP_ID IN () OR GV.PARENT_ID IN ()";
                    strCID = " AND ULT.COMPUTER_USER_ID IN ";
                    // Initialize the Hash table collection  
                    col = htHashTable;
                    strI = " GV.USER_ID IN ";
                    intUser = 1;
                }
                else
                {
                    strFieldName = " GV.GROUP_ID IN () OR GV.PARENT_ID IN ()";
                    strCID = " AND ULT.COMPUTER_USER_ID IN ";
                    // Initialize the Hash table collection
                    col = htHashTable;
                    strI = " GV.COMPUTER_ID IN ";
                    intUser = 0;
                }
                if (Config.g_strRptTrackingType == "Application")
                {
                    strCID = strCID.Replace("ULT.COMPUTER_USER_ID", "ALTV.COMP_USER_ID");
                }
                foreach (puIDKey key in col.Keys)
                {
                    // Only type 0 and type 2 keys are handled here; type 1 keys are covered by
                    // getConditionFromCollection.
                    if (Convert.ToInt32(key.Type) == 0 | Convert.ToInt32(key.Type) == 2)
                    {
                        strTypeVal = System.Convert.ToString(key.ID);
                        // strTemp is cleared at the end of every handled key, so this block runs
                        // for each type 0 or type 2 key.
                        if (string.IsNullOrEmpty(strTemp.Trim()))
                        {
                            cVTemp = ((Collection)col[key]);
                            strTemp = "";
                            for (int intPosition = 1; intPosition <= cVTemp.Count; intPosition++)
                            {
                                if (string.IsNullOrEmpty(strTemp.Trim()))
                                {
                                    strParent = cVTemp[intPosition].ToString();
                                    strRetValue = getPCUserIdForGroup(Convert.ToInt32(cVTemp[intPosition].ToString()), Convert.ToInt32(strTypeVal), intUser);
                                    strTemp = strRetValue;
                                }
                                else
                                {
                                    strRetValue = getPCUserIdForGroup(Convert.ToInt32(cVTemp[intPosition].ToString()), Convert.ToInt32(strTypeVal), intUser);
                                    if (strRetValue != "")
                                    {
                                        strTemp = strTemp + ", " + strRetValue;
                                    }
                                    if (cVTemp[intPosition].ToString() != "")
                                    {
                                        strParent = strParent + ", " + cVTemp[intPosition].ToString();
                                    }
                                }
                            }
                            // Both lists default to "0" so that GetCondition always gets a
                            // non-empty bracketed list.
                            if (string.IsNullOrEmpty(strTemp.Trim()))
                            {
                                strTemp = "0";
                            }
                            if (strParent.Trim() == "")
                            {
                                strParent = "0";
                            }
                            // As with type 1 keys, the looked-up IDs go into the shared
                            // Config.g_strCompUserID, including for type 0 keys, whose condition
                            // does not use them.
                            Config.g_strCompUserID = Config.g_strCompUserID.Length == 0 ? strTemp : Config.g_strCompUserID + "," + strTemp;
                            strTemp = strBrace.Insert(1, strTemp);
                            strParent = strBrace.Insert(1, strParent);
                        }
                        // Type 2 keys test GV.GROUP_ID and GV.PARENT_ID against the key's child
                        // groups; the key ID itself appears only if GET_CHILDREN returns it.
                        if (Convert.ToInt32(key.Type) != 0)
                        {
                            // Both "()" placeholders receive the same child list. Children "4, 5"
                            // give "( GV.GROUP_ID IN (4, 5) OR GV.PARENT_ID IN (4, 5))". With no
                            // children found both lists take "0", as strTemp and strParent do.
                            strChildGroups = getChildGroups(strTypeVal);
                            if (strChildGroups.Trim() == "")
                            {
                                strChildGroups = "0";
                            }
                            strCondns = strBrace.Insert(1, strFieldName.Replace("()", strBrace.Insert(1, strChildGroups)));
                            // Building the condition qry
                            if (string.IsNullOrEmpty(strCond.Trim()))
                            {
                                // The group test and its AND clause are not wrapped together.
                                // Because SQL binds AND tighter than OR, each key's group test
                                // still pairs with its own ID list once terms are joined with OR.
                                strCond = strCondns + GetCondition(strCID, strTemp, 1);
                            }
                            else
                            {
                                strCond = strCond + " OR " + strCondns + GetCondition(strCID, strTemp, 1);
                            }
                        }
                        else
                        {
                            // A type 0 key appends its condition with OR, like the other keys. In
                            // PC mode it filters on GV.USER_ID, in user mode on GV.COMPUTER_ID.
                            strCond = string.IsNullOrEmpty(strCond.Trim()) ? GetCondition(strI, strParent, 2) : strCond + " OR " + GetCondition(strI, strParent, 2);
                        }
                        // Clearing the per-key values lets the next key start fresh and keeps the
                        // empty-strTemp check above true.
                        strTemp = "";
                        strParent = "";
                        strCondns = "";
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                cVTemp = null;
                col = null;
            }
            return strCond;
        }
        /// <summary>
        /// Runs GET_CHILDREN for the group and joins the GROUP_ID column of all rows with ", ",
        /// such as "4, 5". No rows yield an empty string. An exception is logged and the IDs
        /// gathered so far are returned.
        /// </summary>
        public string getChildGroups(string strGroupID)
        {
            cwDB objcwSet;
            obviTor cwParam;
            DataTable dsGChildren = null;
            string strGroupIDs = "";
            try
            {
                objcwSet = new cwDB();
                cwParam = new obviTor();
                cwParam.InsertParam("@GROUP_ID", strGroupID);
                dsGChildren = objcwSet.SearchStoredProcedureDataTable("GET_CHILDREN", cwParam);
                for (int iRowCount = 0; iRowCount < dsGChildren.Rows.Count; iRowCount++)
                {

                    if (string.IsNullOrEmpty(strGroupIDs.Trim()))
                    {
                        strGroupIDs = Convert.ToString(dsGChildren.Rows[iRowCount]["GROUP_ID"]);
                    }
                    else
                    {
                        strGroupIDs = strGroupIDs + ", " + Convert.ToString(dsGChildren.Rows[iRowCount]["GROUP_ID"]);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError);
            }
            finally
            {
                objcwSet = null;
                cwParam = null;
                dsGChildren = null;
            }
            return strGroupIDs;
        }
    }
}
