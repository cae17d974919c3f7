using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using FirebirdSql.Data.FirebirdClient;

using QuavaTia.Reports_;

namespace QuavaTia.galteRen
{
    /// <summary>
    /// This class builds scheduled reports, exports them to a file and emails them. strCSVFilePath
    /// is static, so one CSV export's path is shared by every instance and thread.
    /// </summary>
    internal partial class clsReportOptions
    {

        /// <summary>
        /// Description: This method is used for generating the keywords searched by time report and emailing it
        /// Parameters: strUserComp - user or computer details, intSortType - sort type, strSort -
        /// sort option, intIdleStatus - idle status, intDisplayUrlStatus - url status, intIdleTime -
        /// idle time, intReportType - report type,objclsCustomTime - custom time object
        /// </summary>
        private void KeywordSearchReport(string strUserComp, int intSortType, string strSort, int intIdleStatus,
        int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intReportFormat, string strProfileName)
        {
            FileInfo fi = null;
            string userCondition = "";
            string userCondition1 = "";
            string dateWiseCondition = "";
            string big_title = "";
            int sortType = 0;
            int intRowCount = 0;

            Section MySection2 = null;
            TextObject MyTextObject2 = null;
            TextObject MyDateObject = null;
            DataSet dsKeywordSearch = new DataSet();
           

            cwDB objcwDB;
            obviTor paramTable;
            KeywordPC objKeyPC = null;
            Keyworduser objKeyUser = null;

            try
            {
                clsReportOptions objclsResultValue = new clsReportOptions();

                string strDateQuery = objclsCustomTime.getDateQuery();

                // The thread culture is set before any titles or values are turned into text, so
                // the report's dates and numbers follow the configured culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                string strDateTitle = objclsCustomTime.strDateTitle;
                string strTimeTitle = objclsCustomTime.strTimeTitle;

                // When intOmitNoURLData is 1, both conditions are appended with a leading AND.
                // Otherwise the sub-condition opens with WHERE, so the sub-query text must not
                // already carry its own WHERE clause. strUserComp is joined into the SQL text as
                // it is given.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    if (intOmitNoURLData == 1)
                    {
                        userCondition = " AND " + strUserComp;
                        userCondition1 = " AND" + strUserComp;
                    }
                    else
                    {
                        userCondition = " AND" + strUserComp;
                        userCondition1 = " WHERE" + strUserComp;
                    }
                }

                // When intOmitNoURLData is 1, the date filter is folded into the sub-condition and
                // @STRRANGE stays empty. Otherwise the date filter travels alone in @STRRANGE and
                // the sub-condition holds only the user or computer filter. An empty date query
                // leaves both unchanged.
                if (!string.IsNullOrEmpty(strDateQuery))
                {
                    if (intOmitNoURLData == 1)
                    {
                        // This rebuilds userCondition1 from userCondition, so the WHERE or AND
                        // form set above is replaced and the sub-condition always starts with "
                        // AND ".
                        userCondition1 = userCondition + " AND " + strDateQuery;
                    }
                    else
                    {
                        dateWiseCondition = " AND " + strDateQuery;
                    }
                }

                // The stored procedures receive the sort column as one text value offset by two
                // from the caller's index, so an intSortType of 0 is sent as "2" and 3 is sent as
                // "5".
                sortType = intSortType + 2;

                // This only logs the oversized condition and carries on, so the query is still run
                // with the full text.
                if (userCondition.Length > 31000) //32767
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);

                }

                objcwDB = new cwDB();
                paramTable = new obviTor();

           
                if (intOmitNoURLData == 1)
                {
                    // Every "ULT" in the condition becomes "GV" before it is passed. Both branches
                    // send the same value, so the omit flag does not change @STRCONDITION.
                    paramTable.InsertParam("@STRCONDITION", userCondition.Replace("ULT","GV"));
                }
                else
                {
                    paramTable.InsertParam("@STRCONDITION", userCondition.Replace("ULT", "GV"));
                }

                paramTable.InsertParam("@STRSUBCONDITION", userCondition1.Replace("ULT", "GV"));
                paramTable.InsertParam("@STRRANGE", dateWiseCondition);
                paramTable.InsertParam("@INTSORT", Convert.ToString(sortType));
                paramTable.InsertParam("@STRSORT", strSort);

                // The day queries are passed in order from Sunday (0) to Saturday (6), each built
                // for the chosen report type.
                paramTable.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                paramTable.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                paramTable.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                paramTable.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                paramTable.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                paramTable.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                paramTable.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());

                paramTable.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                paramTable.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                paramTable.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                paramTable.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

                if (blnMode)
                {
                    objKeyPC = new KeywordPC();
                    dsKeywordSearch.Locale = Config.g_cLOCALCULTURE;
                    dsKeywordSearch = objcwDB.SearchStoredProcedure("KEYWORDS_GET_PCMODE_BR", paramTable);
                    big_title = "Keywords Searched by Time  (PCs)";
                    
                    Application.DoEvents();
                    // When the procedure returns a table with no rows, an email is sent with an
                    // empty attachment path and the method stops without building a report. When
                    // it returns no tables at all, the else branch below logs the empty result and
                    // also sends the empty notice.
                    if (dsKeywordSearch.Tables.Count != 0 && dsKeywordSearch.Tables[0].Rows.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    else
                    {
                        if (dsKeywordSearch.Tables.Count > 0)
                        {
                            // The logo table is added after the result set, so it becomes
                            // Tables[1]. The report binds Tables[0] to the keyword data and
                            // Tables[1] to the logo, so this order must not change.
                            dsKeywordSearch.Tables.Add(objcwDB.FetchImage("CLIENT_LOGO_GET"));

                            objKeyPC.Database.Tables[0].SetDataSource(dsKeywordSearch.Tables[0]);
                            objKeyPC.Database.Tables[1].SetDataSource(dsKeywordSearch.Tables[1]);

                            // intRowCount is set to zero above and is not changed afterwards, so
                            // the RowCount report parameter is filled only if that value is
                            // changed.
                            if (intRowCount > 0)
                            {
                                CrystalDecisions.Shared.ParameterField rowCount;
                                CrystalDecisions.Shared.ParameterDiscreteValue rowValue;

                                rowCount = new CrystalDecisions.Shared.ParameterField();
                                rowValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
                                rowCount = objKeyPC.ParameterFields["RowCount"];
                                rowValue.Value = intRowCount;
                                rowCount.CurrentValues.Add(rowValue);
                            }
                            MySection2 = objKeyPC.Section2;

                            // "txtTitle" and "txtDateRange" must exist in Section2 of the report,
                            // or the lookup or the cast fails and the error is caught and logged
                            // below.
                            MyTextObject2 = (TextObject)MySection2.ReportObjects["txtTitle"];
                            MyTextObject2.Text = big_title;

                            MyDateObject = (TextObject)MySection2.ReportObjects["txtDateRange"];
                            MyDateObject.Text = strDateTitle;

                            // The PC-mode report prints in portrait on letter paper, and the
                            // user-mode report prints in landscape.
                            objKeyPC.PrintOptions.PaperSize = PaperSize.PaperLetter;
                            objKeyPC.PrintOptions.PaperOrientation = PaperOrientation.Portrait;
                          
                            // Format 0 writes a spreadsheet and format 1 writes a PDF to
                            // strReportFilePath. Format 2 writes a CSV file, and the path is then
                            // replaced with the one stored in the static strCSVFilePath. Any other
                            // value exports nothing, so the file check below only finds a file
                            // that is already there.
                            if (intReportFormat == 0)
                            {
                                objKeyPC.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                            }
                            else if (intReportFormat == 1)
                            {
                                objKeyPC.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                            }
                            else if (intReportFormat == 2)
                            {
                                generateCSVFile(dsKeywordSearch, "Keywords Searched by Time");
                                strReportFilePath = clsReportOptions.strCSVFilePath;
                            }
                            // The chosen format is kept in a global setting before sendEmail runs.
                            Config.g_formatStatus = intReportFormat;
                            fi = new FileInfo(strReportFilePath);

                            // The report is emailed only when the exported file exists. In PC
                            // mode, a missing file gives no message and sends no email.
                            if (fi.Exists)
                            {
                                sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                                // The file is deleted after sending only when the Windows version
                                // is exactly 5.1. On every other version it stays at the report
                                // path.
                                if (Environment.OSVersion.Version.Major.ToString() == "5") //XP or 2003
                                {
                                    if (Environment.OSVersion.Version.Minor.ToString() == "1")
                                    {
                                        fi.Delete();
                                    }
                                }
                            }
                        }
                        else
                        {
                            clsLogToFile.WriteFile("DEBUG: No data in table.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                            sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                            return;
                        }
                    }
                }
                else
                {
                    objKeyUser = new Keyworduser();
                    dsKeywordSearch.Locale = Config.g_cLOCALCULTURE;
                    dsKeywordSearch = objcwDB.SearchStoredProcedure("KEYWORDS_GET_USERMODE_BR", paramTable);
                    big_title = "Keywords Searched by Time  (Users)";
                   
                    Application.DoEvents();

                    // The user-mode branch applies the same empty-result rules and the same
                    // table-binding order as PC mode.
                    if (dsKeywordSearch.Tables.Count != 0 && dsKeywordSearch.Tables[0].Rows.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    else if (dsKeywordSearch.Tables.Count > 0)
                    {
                        dsKeywordSearch.Tables.Add(objcwDB.FetchImage("CLIENT_LOGO_GET"));

                        objKeyUser.Database.Tables[0].SetDataSource(dsKeywordSearch.Tables[0]);
                        objKeyUser.Database.Tables[1].SetDataSource(dsKeywordSearch.Tables[1]);

                        if (intRowCount > 0)
                        {
                            CrystalDecisions.Shared.ParameterField rowCount;
                            CrystalDecisions.Shared.ParameterDiscreteValue rowValue;

                            rowCount = new CrystalDecisions.Shared.ParameterField();
                            rowValue = new CrystalDecisions.Shared.ParameterDiscreteValue();
                            rowCount = objKeyUser.ParameterFields["RowCount"];
                            rowValue.Value = intRowCount;
                            rowCount.CurrentValues.Add(rowValue);
                        }
                        MySection2 = objKeyUser.Section2;

                        MyTextObject2 = (TextObject)MySection2.ReportObjects["txtTitle"];
                        MyTextObject2.Text = big_title;

                        MyDateObject = (TextObject)MySection2.ReportObjects["txtDateRange"];
                        MyDateObject.Text = strDateTitle;

                        objKeyUser.PrintOptions.PaperSize = PaperSize.PaperLetter;
                        objKeyUser.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                     
                        if(intReportFormat == 0)
                        {
                            objKeyUser.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                        }
                        else if (intReportFormat == 1)
                        {
                            objKeyUser.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                        }
                        else if (intReportFormat == 2)
                        {
                            generateCSVFile(dsKeywordSearch, "Keywords Searched by Time");
                            strReportFilePath = clsReportOptions.strCSVFilePath;
                        }
                        
                        Config.g_formatStatus = intReportFormat;

                        fi = new FileInfo(strReportFilePath);

                        if (fi.Exists)
                        {
                            sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                            if (Environment.OSVersion.Version.Major.ToString() == "5") //XP or 2003
                            {
                                if (Environment.OSVersion.Version.Minor.ToString() == "1")
                                {
                                    fi.Delete();
                                }
                            }
                        }
                        else
                        {
                            // This message logs the strFilepath field, which is separate from the
                            // path that was checked.
                            clsLogToFile.WriteFile("DEBUG: pdf file not found at path " + strFilepath, clsLogToFile.LOGTYPE.bcLogInfo, true);
                        }
                    }
                    else
                    {
                        clsLogToFile.WriteFile("DEBUG: No data in table.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                }

            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException invArgumentExp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(invArgumentExp) + ": " + invArgumentExp.Message + "\r\n" + invArgumentExp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(invArgumentExp) + ": " + invArgumentExp.Message + "\r\n" + invArgumentExp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException ReportSource)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ReportSource) + ": " + ReportSource.Message + "\r\n" + ReportSource.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ReportSource) + ": " + ReportSource.Message + "\r\n" + ReportSource.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException dataSourceExp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(dataSourceExp) + ": " + dataSourceExp.Message + "\r\n" + dataSourceExp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(dataSourceExp) + ": " + dataSourceExp.Message + "\r\n" + dataSourceExp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);

            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException intExp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(intExp) + ": " + intExp.Message + "\r\n" + intExp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(intExp) + ": " + intExp.Message + "\r\n" + intExp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException engineExp)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(engineExp) + ": " + engineExp.Message + "\r\n" + engineExp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(engineExp) + ": " + engineExp.Message + "\r\n" + engineExp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (Exception err)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                objcwDB = null;
                paramTable = null;

                MySection2 = null;
                MyTextObject2 = null;
                MyDateObject = null;

                dsKeywordSearch = null;
                if (objKeyPC != null)
                {
                    objKeyPC.Close();
                    objKeyPC.Dispose();
                }
                if (objKeyUser != null)
                {
                    objKeyUser.Close();
                    objKeyUser.Dispose();
                }
                objKeyPC = null;
                objKeyUser = null;
            }
        }
    }
}
