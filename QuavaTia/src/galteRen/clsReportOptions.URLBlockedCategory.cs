/*
 * Builds and delivers the blocked-URL-by-category report for one profile. The method turns the
 * user or computer filter and the custom time window into SQL fragments. It passes them, with the
 * sort, idle and per-weekday settings, to one of two stored procedures chosen by blnMode. The
 * result rows and a client logo table are bound to the matching Crystal report, which is exported
 * as PDF, Excel or CSV and handed to sendEmail, or an empty path is mailed when there is no data.
 * Exceptions are logged to both the file log and the email log rather than rethrown, and the
 * finally block releases the report objects.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;

namespace QuavaTia.galteRen
{
    partial class clsReportOptions
    {
        /// <summary>
        /// strUserComp is a ready-made SQL predicate spliced straight into the condition text.
        /// intOmitNoURLData of 1 joins the user and date filters with AND, and any other value
        /// switches to the WHERE/OR form traced below. intReportFormat selects 0 for PDF, 1 for
        /// Excel and 2 for CSV. blnFullUpload is passed by reference to sendEmail on every path
        /// that mails.
        /// </summary>
        private void URLBlockedCategory(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus,
            int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intReportFormat, string strProfileName, int intOmitNoURLData)
        {
            FileInfo fileInfo = null;
            // The three condition strings start empty, so a missing user filter or date query
            // leaves the matching stored-procedure parameter as an empty string.
            string strCondition = "";
            string stringESubCondition = "";
            string strTimeCondition = "";
            string strTitle = "";
            int intSort = 0;
            int intRowCount = 0;
            CrystalDecisions.CrystalReports.Engine.Section objSection;
            CrystalDecisions.CrystalReports.Engine.TextObject objReportTitle;
            CrystalDecisions.CrystalReports.Engine.TextObject objReportTitle1;
            CrystalDecisions.CrystalReports.Engine.TextObject objReportTitle2;
            CrystalDecisions.CrystalReports.Engine.TextObject objReportTitle3;
            DataSet dstUserList = new DataSet();
            cwDB objcwDB;
            obviTor objobviTor;
            QuavaTia.Reports_.CategoryBlockedURLsPC objCategoryPC = null;
            QuavaTia.Reports_.CategoryBlockedURLsUser objCategoryUser = null;

            try
            {
                // The date query is fetched before the thread culture changes on the next line, so
                // only the title strings built afterwards use Config.g_cLOCALCULTURE.
                string strDateCondition = objclsCustomTime.getDateQuery();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strRangeDate;
                // With no preset date title, the header shows the short start and end dates joined
                // by " to ", formatted in the culture set just above.
                if (objclsCustomTime.strDateTitle == string.Empty)
                    strRangeDate = objclsCustomTime.dtStartDate.ToShortDateString() + " to " + objclsCustomTime.dtEndDate.ToShortDateString();
                else
                    strRangeDate = objclsCustomTime.strDateTitle;
                // Whether strTimeRange is empty decides below if the time range label and value
                // are shown or suppressed.
                string strTimeRange = objclsCustomTime.strTimeTitle;
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    // Example with omit on: user filter U and date D give " AND U AND D", and both
                    // the sub-condition and the range stay empty.
                    if (intOmitNoURLData == 1)
                        strCondition = " AND " + strUserComp;
                    else
                    {
                        // With omit off, the user filter opens a WHERE clause and is also kept
                        // alone as the sub-condition, so the procedure receives the user filter
                        // both with and without the date part.
                        strCondition = " WHERE " + strUserComp;
                        stringESubCondition = strCondition;
                    }
                }
                // A date query is appended even when there is no user filter, so the condition can
                // then begin with AND or OR rather than WHERE.
                if (!string.IsNullOrEmpty(strDateCondition))
                {
                    if (intOmitNoURLData == 1)
                        strCondition += " AND " + strDateCondition;
                    else
                    {
                        // Example with omit off: U and D give " WHERE U OR D" as the condition and
                        // " AND D" as the range.
                        strCondition += " OR " + strDateCondition;
                        strTimeCondition = " AND " + strDateCondition;
                    }
                }
                intSort = intSortType;

                // The length check only writes an error log entry and an info email log entry; the
                // query still runs with the full condition.
                if (strCondition.Length > 31000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }

                objcwDB = new cwDB();
                objobviTor = new obviTor();

                // Only when omit is off does every "ULT" in the condition become "GV" before it is
                // passed; the sub-condition on the next parameter always gets the same
                // replacement.
                if (intOmitNoURLData == 1)
                    objobviTor.InsertParam("@STRCONDITION", strCondition);
                else
                    objobviTor.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV")); // temp code for timecondition not to be added

                objobviTor.InsertParam("@STRSUBCONDITION", stringESubCondition.Replace("ULT", "GV"));
                objobviTor.InsertParam("@STRRANGE", strTimeCondition);
                // Sort codes are shifted before being sent: 3 becomes 9, 4 becomes 11, and any
                // other value gains 5, so 0 becomes 5 and 2 becomes 7.
                if (intSort == 3)
                    objobviTor.InsertParam("@INTSORT", Convert.ToString(intSort + 6));
                else if (intSort == 4)
                    objobviTor.InsertParam("@INTSORT", Convert.ToString(intSort + 7));
                else
                    objobviTor.InsertParam("@INTSORT", Convert.ToString(intSort + 5));

                objobviTor.InsertParam("@STRSORT", strSort);
                // getCustomQuery is called once per weekday index, 0 for Sunday through 6 for
                // Saturday, each with the same report type.
                objobviTor.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objobviTor.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objobviTor.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objobviTor.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objobviTor.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objobviTor.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objobviTor.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                // The numeric settings go to the procedure as strings, like every other
                // InsertParam value here.
                objobviTor.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objobviTor.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objobviTor.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objobviTor.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

                // The two branches differ only in stored procedure, report class and title, so any
                // change to one branch needs the same change in the other.
                if (blnMode)/// If computer mode
                {
                    objCategoryPC = new QuavaTia.Reports_.CategoryBlockedURLsPC();
                    dstUserList.Locale = Config.g_cLOCALCULTURE;
                    // DoEvents pumps the Windows message queue before and after the blocking
                    // database call, so a hosting form can repaint.
                    Application.DoEvents();
                    dstUserList = objcwDB.SearchStoredProcedure("CATEGORY_URL_BLOCK_PCMODE_BR", objobviTor);
                    Application.DoEvents();
                    strTitle = "URL Blocked Category by PCs";

                    // A result with no tables, or with a first table holding no rows, still sends
                    // the email with an empty attachment path and then returns; the finally block
                    // still runs and closes the report.
                    if (dstUserList.Tables.Count != 0 && dstUserList.Tables[0].Rows.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    else if (dstUserList.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    // The logo table is appended after the procedure's tables, so Tables[1] below
                    // is the logo only when the procedure returned a single table.
                    dstUserList.Tables.Add(objcwDB.FetchImage("CLIENT_LOGO_GET"));

                    // Report table 0 takes the query rows and report table 1 takes the second
                    // table of the dataset.
                    objCategoryPC.Database.Tables[0].SetDataSource(dstUserList.Tables[0]);
                    objCategoryPC.Database.Tables[1].SetDataSource(dstUserList.Tables[1]);

                    if (intRowCount > 0)
                    {
                        CrystalDecisions.Shared.ParameterField objParamField = new CrystalDecisions.Shared.ParameterField();
                        CrystalDecisions.Shared.ParameterDiscreteValue objdiscreate = new CrystalDecisions.Shared.ParameterDiscreteValue();
                        objParamField = objCategoryPC.ParameterFields["RowCount"];
                        objdiscreate.Value = intRowCount;
                        objParamField.CurrentValues.Add(objdiscreate);
                    }
                    // The page header must contain txtTitle, txtDateRange, lblTimeRange and
                    // txtTimeRange; a missing or differently typed object throws, and that error
                    // is only logged.
                    objSection = objCategoryPC.PageHeaderSection1;
                    objReportTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];
                    objReportTitle.Text = strTitle;
                    objReportTitle1 = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    objReportTitle1.Text = strRangeDate;
                    // Without a time title, both the label and its value are suppressed instead of
                    // printing an empty time range.
                    if (string.IsNullOrEmpty(strTimeRange))
                    {
                        objReportTitle3 = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["lblTimeRange"];
                        objReportTitle3.ObjectFormat.EnableSuppress = true;

                        objReportTitle2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        objReportTitle2.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objReportTitle2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        objReportTitle2.Text = strTimeRange;
                    }

                    objCategoryPC.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperLetter;
                    objCategoryPC.PrintOptions.PaperOrientation = CrystalDecisions.Shared.PaperOrientation.Landscape;

                    // Any format other than 0, 1 or 2 exports nothing, so the existence check
                    // below can only find a file already present at strReportFilePath.
                    if (intReportFormat == 0)// 0 - PDF
                        objCategoryPC.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, strReportFilePath);
                    else if (intReportFormat == 1)// 1 - Excel
                        objCategoryPC.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, strReportFilePath);
                    else if (intReportFormat == 2)// 2 - CSV
                    {
                        // generateCSVFile receives the whole dataset, logo table included, and its
                        // output path is read from strCSVFilePath. That path replaces the
                        // requested one, so the check and the email use the CSV file.
                        generateCSVFile(dstUserList, "URL Blocked Categories");
                        strReportFilePath = strCSVFilePath;
                    }
                    // The chosen format is stored in the shared Config.g_formatStatus before
                    // mailing.
                    Config.g_formatStatus = intReportFormat;
                    // Mail is sent only when the output file exists; otherwise nothing is sent and
                    // the method ends without logging.
                    fileInfo = new FileInfo(strReportFilePath);
                    if (fileInfo.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        // The file is deleted after mailing only when the OS version is exactly
                        // 5.1; on any other version the report file stays on disk.
                        if (Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                fileInfo.Delete();
                            }
                        }
                    }
                }
                else /// If user mode
                {
                    objCategoryUser = new QuavaTia.Reports_.CategoryBlockedURLsUser();
                    dstUserList.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    // The user-mode procedure receives the same parameter set built above for the
                    // computer-mode procedure.
                    dstUserList = objcwDB.SearchStoredProcedure("CATEGORY_URL_BLOCK_USER_BR", objobviTor);
                    Application.DoEvents();
                    strTitle = "URL Blocked Category by Users";

                    // Same empty-result rule as computer mode: the email still goes out with no
                    // attachment path.
                    if (dstUserList.Tables.Count != 0 && dstUserList.Tables[0].Rows.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    else if (dstUserList.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    dstUserList.Tables.Add(objcwDB.FetchImage("CLIENT_LOGO_GET"));

                    objCategoryUser.Database.Tables[0].SetDataSource(dstUserList.Tables[0]);
                    objCategoryUser.Database.Tables[1].SetDataSource(dstUserList.Tables[1]);

                    if (intRowCount > 0)
                    {
                        CrystalDecisions.Shared.ParameterField objParamField = new CrystalDecisions.Shared.ParameterField();
                        CrystalDecisions.Shared.ParameterDiscreteValue objdiscreate = new CrystalDecisions.Shared.ParameterDiscreteValue();
                        objParamField = objCategoryUser.ParameterFields["RowCount"];
                        objdiscreate.Value = intRowCount;
                        objParamField.CurrentValues.Add(objdiscreate);
                    }
                    objSection = objCategoryUser.PageHeaderSection1;
                    objReportTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];
                    objReportTitle.Text = strTitle;
                    objReportTitle1 = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    objReportTitle1.Text = strRangeDate;
                    if (string.IsNullOrEmpty(strTimeRange))
                    {
                        objReportTitle3 = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["lblTimeRange"];
                        objReportTitle3.ObjectFormat.EnableSuppress = true;

                        objReportTitle2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        objReportTitle2.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objReportTitle2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        objReportTitle2.Text = strTimeRange;
                    }

                    objCategoryUser.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperLetter;
                    objCategoryUser.PrintOptions.PaperOrientation = CrystalDecisions.Shared.PaperOrientation.Landscape;

                    if (intReportFormat == 0)// 0 - PDF
                        objCategoryUser.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, strReportFilePath);
                    else if (intReportFormat == 1)// 1 - Excel
                        objCategoryUser.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.Excel, strReportFilePath);
                    else if (intReportFormat == 2)// 2 - CSV
                    {
                        // Both modes write the CSV under the same "URL Blocked Categories" title.
                        generateCSVFile(dstUserList, "URL Blocked Categories");
                        strReportFilePath = strCSVFilePath;
                    }
                    Config.g_formatStatus = intReportFormat;
                    fileInfo = new FileInfo(strReportFilePath);
                    if (fileInfo.Exists)
                    {
                        // As in computer mode, the email is sent before the optional delete, so
                        // the attachment is read while the file still exists.
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        if (Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                fileInfo.Delete();
                            }
                        }
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException err)
            {
                // Each handler logs the HRESULT from Marshal.GetHRForException, the message and
                // the stack trace to both the error log and the email log. It then swallows the
                // exception, so the caller sees a normal return, and no mail goes out unless
                // sendEmail ran before the failure.
                clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException err)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException err)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException err)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException err)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (Exception err)
            {
                // The general handler catches anything not matched above, including failures in
                // sendEmail, the export or the file deletion, and logs it the same way.
                clsLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                // This closes and disposes the report objects and drops references. The dataset
                // is not disposed here.
                objcwDB = null;
                objobviTor = null;
                objSection = null;
                objReportTitle1 = null;
                objReportTitle2 = null;
                objReportTitle = null;
                objReportTitle3 = null;
                dstUserList = null;
                fileInfo = null;
                // Close and Dispose run only for the report that was actually created, since the
                // other mode's variable stays null.
                if (objCategoryPC != null)
                {
                    objCategoryPC.Close();
                    objCategoryPC.Dispose();
                }
                if (objCategoryUser != null)
                {
                    objCategoryUser.Close();
                    objCategoryUser.Dispose();
                }
                objCategoryPC = null;
                objCategoryUser = null;
            }
        }
    }
}
