using System;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using QuavaTia.Reports_;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.Net.Mail;
using System.Net.Mime;
using System.Globalization;
using System.Threading;
#pragma warning disable 1591
namespace QuavaTia.galteRen
{
    internal partial class clsReportOptions
    {
        /// <summary>
        /// Builds the bandwidth summary by PC when blnMode is true and by user when it is false. It
        /// exports the report to strReportFilePath and mails it to strEmailAddress. Errors are
        /// logged, not rethrown, so the caller never learns of a failure.
        /// </summary>
        private void BandwidthTotalSummary(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intReportFormat, string strProfileName)
        {
            FileInfo reportFile = default(FileInfo);
            string strWhereCondition = "";
            string strTitle = "";
            string strSubFinalWhereCndn = "";
            string strDateWhereCndn = "";
            int intReportOrder = 0;
            int intRowCount = 0;
            Section reportSection = null;
            TextObject txtTitle = null;
            TextObject txtDateRange = null;
            DataSet dsData = new DataSet();
            cwDB db = null;
            obviTor dtparam = null;

            BWHTOTSUMCOMP rptBWHTotSumComp = null;
            BWHTOTSUMUSER rptBWHTotSumUsr = null;

            try
            {
                // The date query is built before the thread culture changes, so it uses whatever
                // culture the thread already had. The new culture stays on the thread after this
                // method returns.
                string strDateCondition = objclsCustomTime.getDateQuery();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                // With no custom date title, the range reads "<start> to <end>", each date in the
                // short date pattern of the culture set above.
                string strDateRange = objclsCustomTime.strDateTitle == string.Empty ? objclsCustomTime.dtStartDate.ToShortDateString() + " to " + objclsCustomTime.dtEndDate.ToShortDateString() : objclsCustomTime.strDateTitle;
                string strTimeRange = objclsCustomTime.strTimeTitle;

                if (!(string.IsNullOrEmpty(strUserComp)))
                {
                    // strSubFinalWhereCndn keeps only the user or computer filter. The date filter
                    // reaches the procedure separately through @STRRANGE, with a leading " AND ".
                    strWhereCondition = " WHERE " + strUserComp;
                    strSubFinalWhereCndn = strWhereCondition;
                }

                if (!(string.IsNullOrEmpty(strDateCondition)))
                {
                    // With no selection the range is ANDed, continuing the procedure's join
                    // condition.
                    strWhereCondition = strWhereCondition + (strWhereCondition == "" ? " AND " : " OR ") + strDateCondition;
                    strDateWhereCndn = " AND " + strDateCondition;
                }

                intReportOrder = intSortType;

                // An over-long condition is only logged and the query still runs. The limit here
                // is 31000, while the hourly report uses 32000.
                if (strWhereCondition.Length > 31000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsLogToFile.LOGTYPE.bcLogError, true);
                }

                db = new cwDB();
                dtparam = new obviTor();
                
                // Replace changes every occurrence of "ULT" in the filter text to "GV", including
                // any inside quoted values.
                dtparam.InsertParam("@STRCONDITION", strWhereCondition.Replace("ULT", "GV"));
                dtparam.InsertParam("@STRSUBCONDITION", strSubFinalWhereCndn.Replace("ULT", "GV"));
                dtparam.InsertParam("@STRRANGE", strDateWhereCndn);
                // The sort code sent depends on the mode. For intSortType 2, the PC report sends 8
                // and the user report sends 9.
                if (blnMode)
                {
                    dtparam.InsertParam("@INTSORT", Convert.ToString(intReportOrder + 6));
                }
                else
                {
                    dtparam.InsertParam("@INTSORT", Convert.ToString(intReportOrder + 7));
                }
                dtparam.InsertParam("@STRSORT", strSort);
                // All day-of-week parameters are sent empty in this summary. The hourly report
                // instead passes a single time window through @STRRANGE.
                dtparam.InsertParam("@STRSUNDAY", "");
                dtparam.InsertParam("@STRMONDAY", "");
                dtparam.InsertParam("@STRTUESDAY", "");
                dtparam.InsertParam("@STRWEDNESDAY", "");
                dtparam.InsertParam("@STRTHURSDAY", "");
                dtparam.InsertParam("@STRFRIDAY", "");
                dtparam.InsertParam("@STRSATURDAY", "");

                // The idle settings are passed as strings, like every other parameter in this
                // table.
                dtparam.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                dtparam.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                dtparam.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

                if (blnMode)
                {
                    rptBWHTotSumComp = new BWHTOTSUMCOMP();
                    // DoEvents pumps pending window messages only at these two points. The UI
                    // stays unresponsive while the stored procedure itself runs.
                    System.Windows.Forms.Application.DoEvents();
                    dsData = db.SearchStoredProcedure("BANDWIDTH_TOT_SUM_GET_PC_BR", dtparam);
                    System.Windows.Forms.Application.DoEvents();
                    strTitle = "Bandwidth Summary by PC";
                    dsData.Locale = System.Globalization.CultureInfo.InvariantCulture;

                    // Both branches send the mail with an empty attachment path and return before
                    // anything is exported, whenever BWTotSumDataCheck returns false.
                    if ((dsData.Tables.Count != 0) && (BWTotSumDataCheck(dsData) == false))
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    else if (BWTotSumDataCheck(dsData) == false)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    // Tables.Add appends the logo table. Report table 1 binds to the logo only if
                    // the procedure returned exactly one table.
                    dsData.Tables.Add(db.FetchImage("CLIENT_LOGO_GET"));
                    rptBWHTotSumComp.Database.Tables[0].SetDataSource(dsData.Tables[0]);
                    rptBWHTotSumComp.Database.Tables[1].SetDataSource(dsData.Tables[1]);

                    if (intRowCount > 0)
                    {
                        ParameterField pfRowCount = new ParameterField();
                        ParameterDiscreteValue pdvValue = new ParameterDiscreteValue();
                        pfRowCount = rptBWHTotSumComp.ParameterFields["RowCount"];
                        pdvValue.Value = intRowCount;
                        pfRowCount.CurrentValues.Add(pdvValue);
                    }

                    // The text objects are looked up by name, so "txtTitle" and "txtDateRange"
                    // must match the names in the report layout.
                    reportSection = rptBWHTotSumComp.Section1;
                    txtTitle = (TextObject)reportSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strTitle;

                    txtDateRange = (TextObject)reportSection.ReportObjects["txtDateRange"];

                    txtDateRange.Text = strDateRange;

                    rptBWHTotSumComp.PrintOptions.PaperSize = PaperSize.PaperLetter;
                    rptBWHTotSumComp.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                    // Only 0 (PDF) and 1 (Excel) produce an export.
                    if (intReportFormat == 0)
                    {
                        rptBWHTotSumComp.ExportToDisk(ExportFormatType.PortableDocFormat,strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptBWHTotSumComp.ExportToDisk(ExportFormatType.Excel,strReportFilePath);
                    }

                    // Set before sendEmail is called below, for every format value.
                    Config.g_formatStatus = intReportFormat;
                    reportFile = new FileInfo(strReportFilePath);

                    if (reportFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);

                        // The file is deleted after mailing only when the OS version is exactly
                        // 5.1 (Windows XP). On every other version it stays at strReportFilePath.
                        if (System.Environment.OSVersion.Version.Major.ToString() == "5") {
                             if  (System.Environment.OSVersion.Version.Minor.ToString() == "1") {
                                reportFile.Delete();
                             }
                        }
                    }
                }
                else
                {
                    // Same flow as the PC branch, using the user procedure and report.
                    rptBWHTotSumUsr = new BWHTOTSUMUSER();
                    System.Windows.Forms.Application.DoEvents();
                    dsData = db.SearchStoredProcedure("BANDWIDTH_TOT_SUM_GET_USER_BR", dtparam);
                    System.Windows.Forms.Application.DoEvents();
                    strTitle = "Bandwidth Summary by User";
                    dsData.Locale = System.Globalization.CultureInfo.InvariantCulture;

                    // Either branch means no report: the mail goes out without an attachment and
                    // the method returns.
                    if ((dsData.Tables.Count != 0) && (BWTotSumDataCheck(dsData) == false))
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    else if (BWTotSumDataCheck(dsData) == false)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    // The logo becomes report table 1 only if the user procedure returned a single
                    // table.
                    dsData.Tables.Add(db.FetchImage("CLIENT_LOGO_GET"));
                    rptBWHTotSumUsr.Database.Tables[0].SetDataSource(dsData.Tables[0]);
                    rptBWHTotSumUsr.Database.Tables[1].SetDataSource(dsData.Tables[1]);

                    if (intRowCount > 0)
                    {
                        ParameterField pfRowCount = new ParameterField();
                        ParameterDiscreteValue pdvValue = new ParameterDiscreteValue();
                        pfRowCount = rptBWHTotSumUsr.ParameterFields["RowCount"];
                        pdvValue.Value = intRowCount;
                        pfRowCount.CurrentValues.Add(pdvValue);
                    }

                    reportSection = rptBWHTotSumUsr.Section1;
                    txtTitle = (TextObject)reportSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strTitle;

                    txtDateRange = (TextObject)reportSection.ReportObjects["txtDateRange"];

                    txtDateRange.Text = strDateRange;

                    rptBWHTotSumUsr.PrintOptions.PaperSize = PaperSize.PaperLetter;
                    rptBWHTotSumUsr.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                    // Only 0 (PDF) and 1 (Excel) produce an export.
                    if (intReportFormat == 0)
                    {
                        rptBWHTotSumUsr.ExportToDisk(ExportFormatType.PortableDocFormat,strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptBWHTotSumUsr.ExportToDisk(ExportFormatType.Excel,strReportFilePath);
                    }

                    Config.g_formatStatus = intReportFormat;
                    reportFile = new FileInfo(strReportFilePath);

                    if (reportFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        // The file is deleted only on OS version 5.1, and only after sendEmail
                        // returns.
                        if (System.Environment.OSVersion.Version.Major.ToString() == "5") {
                             if  (System.Environment.OSVersion.Version.Minor.ToString() == "1") {
                                reportFile.Delete();
                             }
                        }
                    }
                }
            }
            catch (InvalidArgumentException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (EnterpriseException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (DataSourceException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (InternalException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (EngineException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                // The report documents are closed and disposed, and the references cleared.
                db = null;
                dtparam = null;
                reportSection = null;
                txtTitle = null;
                txtDateRange = null;
                dsData = null;
                if (rptBWHTotSumComp != null)
                {
                    rptBWHTotSumComp.Close();
                    rptBWHTotSumComp.Dispose();
                }
                if (rptBWHTotSumUsr != null)
                {
                    rptBWHTotSumUsr.Close();
                    rptBWHTotSumUsr.Dispose();
                }
                rptBWHTotSumComp = null;
                rptBWHTotSumUsr = null;
                reportFile = null;
            }
        }

        /// <summary>
        /// Builds the hourly active browsing report for the single day given by dtStartDate. Export
        /// and mail happen only in the user mode, when blnMode is false.
        /// </summary>
        private void GraphHourlyBrowsing(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intReportFormat, string strProfileName)
        {
            FileInfo reportFile = null;
            string strWhereCondition = "";
            string strTitle = "";
            int intRowCount = 0;
            string strTimeWhereCndn = "";
            bool blnTitle = false;

            Section reportSection = null;
            TextObject txtTitle = null;
            TextObject lblTime = null;
            TextObject txtTimeRange = null;
            TextObject txtDateRange = null;
            DataSet dsData = new DataSet();
            cwDB db = null;
            obviTor dtparam = null;
            UBOTHOUR rptUsrBrwHour = null;

            try
            {
                string strDateCondition = objclsCustomTime.getDateQuery();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                // With no custom title, only the start date is shown, since the report covers one
                // day.
                string strDateRange = objclsCustomTime.strDateTitle == string.Empty ? objclsCustomTime.dtStartDate.ToShortDateString() : objclsCustomTime.strDateTitle;
                string strTimeRange = objclsCustomTime.strTimeTitle;

                if (!(string.IsNullOrEmpty(strUserComp)))
                {
                    // Both filters begin with " AND ", unlike the summary, which starts its
                    // condition with " WHERE ".
                    strWhereCondition = " AND " + strUserComp;
                }

                if (!(string.IsNullOrEmpty(strDateCondition)))
                {
                    strWhereCondition = strWhereCondition + " AND " + strDateCondition;
                }

                // The condition is logged to both logs and the query still runs.
                if (strWhereCondition.Length > 32000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }

                if (!(string.IsNullOrEmpty(objclsCustomTime.dtStartDate.ToString())))
                {
                    // The index passed to getCustomQuery runs from Sunday as 0 to Saturday as 6,
                    // the same numbering as DayOfWeek.
                    switch (objclsCustomTime.dtStartDate.DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            strTimeWhereCndn = objclsCustomTime.getCustomQuery(0, intReportType).ToString();
                            break;
                        case DayOfWeek.Monday:
                            strTimeWhereCndn = objclsCustomTime.getCustomQuery(1, intReportType).ToString();
                            break;
                        case DayOfWeek.Tuesday:
                            strTimeWhereCndn = objclsCustomTime.getCustomQuery(2, intReportType).ToString();
                            break;
                        case DayOfWeek.Wednesday:
                            strTimeWhereCndn = objclsCustomTime.getCustomQuery(3, intReportType).ToString();
                            break;
                        case DayOfWeek.Thursday:
                            strTimeWhereCndn = objclsCustomTime.getCustomQuery(4, intReportType).ToString();
                            break;
                        case DayOfWeek.Friday:
                            strTimeWhereCndn = objclsCustomTime.getCustomQuery(5, intReportType).ToString();
                            break;
                        case DayOfWeek.Saturday:
                            strTimeWhereCndn = objclsCustomTime.getCustomQuery(6, intReportType).ToString();
                            break;
                    }
                }

                // With no custom window, the whole day is used. The start and end times are
                // separated by '#'.
                if (string.IsNullOrEmpty(strTimeWhereCndn))
                {
                    strTimeWhereCndn = "00:00:00#23:59:59";
                }

                blnTitle = true;
                db = new cwDB();
                dtparam = new obviTor();
                dtparam.InsertParam("@STRCONDITION", strWhereCondition.Replace("ULT", "GV"));
                // When g_isdbFBorSQL is 0, the browse date follows the local short date pattern.
                // Any other value sends the fixed "MM/dd/yyyy" form, independent of culture.
                if (Config.g_isdbFBorSQL == 0)
                {
                    dtparam.InsertParam("@BROWSE_DATE", Strings.Format(System.Convert.ToDateTime(objclsCustomTime.dtStartDate), Convert.ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern)));
                }
                else
                {
                    dtparam.InsertParam("@BROWSE_DATE", objclsCustomTime.dtStartDate.ToString("MM/dd/yyyy"));
                }

                // @STRRANGE carries the time window here, whereas the summary uses it for the date
                // filter.
                dtparam.InsertParam("@STRRANGE", strTimeWhereCndn);
                dtparam.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                dtparam.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                dtparam.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

                if (blnMode == false)
                {
                    rptUsrBrwHour = new UBOTHOUR();
                    // Unlike the summary, this path makes no DoEvents calls around the query.
                    dsData = db.SearchStoredProcedure("HOURLY_BROWSING_GET_USERDATA_BR", dtparam);
                    strTitle = "Hourly Active Browsing Time";
                    dsData.Locale = System.Globalization.CultureInfo.InvariantCulture;

                    // No tables, or an empty first table, sends the mail with no attachment and
                    // skips the export.
                    if ((dsData.Tables.Count != 0) && (dsData.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    else if (dsData.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    // The logo is appended, so report table 1 binds to it only when the procedure
                    // returned one table.
                    dsData.Tables.Add(db.FetchImage("CLIENT_LOGO_GET"));
                    rptUsrBrwHour.Database.Tables[0].SetDataSource(dsData.Tables[0]);
                    rptUsrBrwHour.Database.Tables[1].SetDataSource(dsData.Tables[1]);

                    if (intRowCount > 0)
                    {
                        ParameterField pfRowCount = new ParameterField();
                        ParameterDiscreteValue pdvValue = new ParameterDiscreteValue();
                        pfRowCount = rptUsrBrwHour.ParameterFields["RowCount"];
                        pdvValue.Value = intRowCount;
                        pfRowCount.CurrentValues.Add(pdvValue);
                    }

                    if (blnTitle == true)
                    {
                        // The title, date and time objects are all read from the report header
                        // section.
                        reportSection = rptUsrBrwHour.ReportHeaderSection1;
                    }

                    txtTitle = (TextObject)reportSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strTitle;
                    txtDateRange = (TextObject)reportSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDateRange;

                    // With no time title, both the label and the value are suppressed, so no empty
                    // time line prints.
                    if (string.IsNullOrEmpty(strTimeRange))
                    {
                        lblTime = (TextObject)reportSection.ReportObjects["lblTimeRange"];
                        lblTime.ObjectFormat.EnableSuppress = true;
                        txtTimeRange = (TextObject)reportSection.ReportObjects["txtTimeRange"];
                        txtTimeRange.ObjectFormat.EnableSuppress = true;

                    }
                    else
                    {
                        txtTimeRange = (TextObject)reportSection.ReportObjects["txtTimeRange"];
                        txtTimeRange.Text = strTimeRange;
                    }

                    rptUsrBrwHour.PrintOptions.PaperSize = PaperSize.PaperLetter;
                    rptUsrBrwHour.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                    // Only 0 (PDF) and 1 (Excel) produce an export.
                    if (intReportFormat == 0)
                    {
                        rptUsrBrwHour.ExportToDisk(ExportFormatType.PortableDocFormat,strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptUsrBrwHour.ExportToDisk(ExportFormatType.Excel,strReportFilePath);
                    }

                    Config.g_formatStatus = intReportFormat;
                    reportFile = new FileInfo(strReportFilePath);

                    if (reportFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        // The file is deleted after mailing only on OS version 5.1. On every other
                        // version it is kept.
                        if (System.Environment.OSVersion.Version.Major.ToString() == "5") {
                             if  (System.Environment.OSVersion.Version.Minor.ToString() == "1") {
                                reportFile.Delete();
                             }
                        }
                    }
                }
            }
            catch (InvalidArgumentException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (EnterpriseException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (DataSourceException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (InternalException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (EngineException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                db = null;
                dtparam = null;
                reportSection = null;
                txtTitle = null;
                lblTime = null;
                txtTimeRange = null;
                txtDateRange = null;
                dsData = null;
                if (rptUsrBrwHour != null)
                {
                    rptUsrBrwHour.Close();
                    rptUsrBrwHour.Dispose();
                }
                rptUsrBrwHour = null;
                reportFile = null;
            }
        }
    }
}
