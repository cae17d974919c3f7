/*
 * Builds and shows two Crystal Reports about application use for the selected computers or users:
 * a detailed tracking report and a usage summary. Each method turns the user/computer filter and
 * the date range from objclsCustomTime into SQL condition text. It stops early when that text
 * grows past 30000 characters. Otherwise it packs the conditions, a sort code, per-weekday time
 * filters and idle settings into an obviTor parameter set and runs a PC-mode or user-mode stored
 * procedure, chosen by Config.g_blnModePC. The result tables plus a client logo table feed the
 * report, whose title and date range text are set before it opens in a new frmCrystalReport held
 * in Config.g_frmCR. Empty results lead either to a prompt to enable Application Tracking or to a
 * no-data message.
 */
using CalreLix.Reports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace CalreLix
{
    partial class clsReportOptions
    {
        private void ApplicationTracking(string strUserComp, int intSortType, string strSort, int intIdleStatus,
            int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData)
        {
            string strQuery = "";
            string strSubQuery = "";
            string strAppType = "";
            int intSort = 0;
            int intPageCount = 0;
            Section ps = default(Section);
            TextObject reportTitle = default(TextObject);
            TextObject txtDateRange = default(TextObject);
            DataSet objdsReport = new DataSet();
            string strCUIDs = "";
            // A second instance of this class, used only to ask GetApplicationTrackingStatus
            // whether tracking is enabled when no data comes back.
            clsReportOptions objclsReportOptions = null;
            // Reset before the try block. The frmMessageBox created below stays referenced by this
            // global after the method ends, because finally does not clear it.
            Config.g_frmMessageBox = null;
            clsPCUser objclsPCUsers = new clsPCUser();
            obviTor objDT = null;
            // Only one of these two report objects is created on a run, depending on
            // Config.g_blnModePC.
            CalreLix.Reports.ApplicationTracking_PC objrpt = null;
            CalreLix.Reports.ApplicationTracking_User objrptUser = null;

            try
            {
                objclsReportOptions = new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();
                // The condition from getDateQuery names a VISITED_TIME column; the Replace
                // retargets it to ALT.START_TIME. An empty result means no date filter is added.
                string g_strDateRange = objclsCustomTime.getDateQuery().Replace("VISITED_TIME", "ALT.START_TIME").ToString();
                // From here on this thread formats with Config.g_cLOCALCULTURE, which also governs
                // the Convert.ToString calls for the numeric parameters below.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string constDateTitle = objclsCustomTime.strDateTitle;
                string constTimeTitle = objclsCustomTime.strTimeTitle;

                // strUserComp must not be null, since Replace runs before the emptiness check. For
                // example "ULT.COMPUTER_USER_ID IN (4,9)" becomes "GV.COMPUTER_USER_ID IN (4,9)".
                strUserComp = strUserComp.Replace("ULT.COMPUTER_USER_ID", "GV.COMPUTER_USER_ID");
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    // With omit mode 1 the filter is prefixed with AND; otherwise it opens with
                    // WHERE, giving for example " WHERE GV.COMPUTER_USER_ID IN (4,9)". An empty
                    // strUserComp leaves strQuery empty.
                    if (intOmitNoURLData == 1)
                    {
                        strQuery = " AND " + strUserComp;
                    }
                    else
                    {
                        strQuery = " WHERE " + strUserComp;
                    }
                }
                // The selected ID list comes from global configuration, not from strUserComp, and
                // is sent on its own as @STRCUID.
                strCUIDs = Config.g_strCompUserID;
                if (!string.IsNullOrEmpty(g_strDateRange))
                {
                    // In both modes the date range is appended to strQuery. Only the non-omit mode
                    // also copies it into strSubQuery for @STRRANGE; in omit mode strSubQuery
                    // stays empty. With a date condition D the example gives " WHERE
                    // GV.COMPUTER_USER_ID IN (4,9) AND D" and strSubQuery " AND D".
                    if (intOmitNoURLData == 1)
                    {
                        strQuery = strQuery + " AND " + g_strDateRange;
                    }
                    else
                    {
                        strQuery = strQuery + " AND " + g_strDateRange;
                        strSubQuery = " AND " + g_strDateRange;
                    }
                }

                intSort = intSortType;
                // Size guard: the condition text and the ID list together may not exceed 30000
                // characters. If they do, the user is asked to pick fewer computers or users, the
                // limit is logged, and the method returns before any database object is made;
                // finally still runs.
                if (strQuery.Length + strCUIDs.Length > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }

                // objDB is a member of this class rather than a local. It is created for each run
                // and set to null again in finally.
                objDB = new EvnoLor.ExecuteQueries();
                objDT = new obviTor();
                if (intOmitNoURLData == 1)
                {
                    objDT.InsertParam("@STRCONDITION", strQuery);
                }
                else
                {
                    objDT.InsertParam("@STRCONDITION", strQuery);
                }
                objDT.InsertParam("@STRCUID", strCUIDs);
                objDT.InsertParam("@STRRANGE", strSubQuery);

                // Sort code sent to the procedure: intSortType 0 becomes 5 and 1 becomes 7.
                if (intSort == 1)
                {
                    objDT.InsertParam("@INTSORT", Convert.ToString(intSort + 6));
                }
                else
                {
                    objDT.InsertParam("@INTSORT", Convert.ToString((intSort + 5)));
                }

                // strSort is passed through unchanged.
                objDT.InsertParam("@STRSORT", strSort);
                // One time-of-day condition per weekday, index 0 for Sunday through 6 for
                // Saturday. Each is built for intReportType and retargeted from VISITED_TIME to
                // ALT.START_TIME, like the date range.
                objDT.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                objDT.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                objDT.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                objDT.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                objDT.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                objDT.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                objDT.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).Replace("VISITED_TIME", "ALT.START_TIME").ToString());
                // The idle settings and the omit flag travel as strings, for example an idle time
                // of 5 is sent as "5".
                objDT.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objDT.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objDT.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objDT.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));
                // Config.g_blnModePC picks the PC-mode procedure and report; otherwise the
                // user-mode pair is used. Both branches take the same steps with different
                // procedure names, report classes and header sections.
                if (Config.g_blnModePC)
                {
                    objrpt = new CalreLix.Reports.ApplicationTracking_PC();

                    objdsReport.Locale = Config.g_cLOCALCULTURE;

                    // DoEvents before and after the blocking stored procedure call lets the UI
                    // process pending messages such as repaints.
                    Application.DoEvents();
                    objdsReport = objDB.SearchStoredProcedure("APP_TRACK_GET_PCMODE_BR", objDT);
                    Application.DoEvents();

                    strAppType = "Total Applications Tracked by PCs";

                    // The viewer form is created before the emptiness checks; when one of them
                    // returns early, the form is never shown.
                    Config.g_frmCR = new frmCrystalReport();

                    if (objdsReport.Tables.Count != 0)
                    {
                        dtTable = objdsReport.Tables[0];
                    }
                    // No result set at all: if GetApplicationTrackingStatus reports tracking as
                    // off, the custom message box asks the user to enable the Application Tracking
                    // checkbox, with its link placed at (330, 43). Otherwise a plain no-data
                    // message appears. In both cases the method returns.
                    if (objdsReport.Tables.Count <= 0)
                    {
                        if (!objclsReportOptions.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"Application Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(330, 43);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }
                    // The logo table from CLIENT_LOGO_GET is added after the procedure's tables.
                    // Report table 0 binds to the first result set and report table 1 to the
                    // dataset's second table, so the table order in objdsReport must match the
                    // report's database tables.
                    objdsReport.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    objrpt.Database.Tables[0].SetDataSource(objdsReport.Tables[0]);
                    objrpt.Database.Tables[1].SetDataSource(objdsReport.Tables[1]);
                    // The viewer shows the report with its group tree panel visible.
                    Config.g_frmCR.rptViewer.ReportSource = objrpt;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    if (intPageCount > 0)
                    {
                        ParameterField paramField = new ParameterField();
                        ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();

                        paramField = objrpt.ParameterFields["RowCount"];
                        paramDiscreteValue.Value = intPageCount;
                        paramField.CurrentValues.Add(paramDiscreteValue);

                    }
                    // A second empty check, on the report's own row count after binding, gives the
                    // same prompt-or-message outcome as the table check above.
                    if (objrpt.Rows.Count <= 0)
                    {
                        if (!objclsReportOptions.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"Application Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(330, 43);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;

                    }

                    // The PC tracking report keeps its title and date range text objects in the
                    // PageHeader section. Setting their Text replaces the designer text before the
                    // form is shown.
                    ps = objrpt.PageHeader;
                    reportTitle = (TextObject)ps.ReportObjects["txtTitle"];
                    reportTitle.Text = strAppType;
                    txtDateRange = (TextObject)ps.ReportObjects["txtDateRange"];
                    txtDateRange.Text = constDateTitle;
                    // Show is modeless, so the method goes on into finally while the window stays
                    // open.
                    Config.g_frmCR.Show();
                }
                else //USER
                {
                    // User mode mirrors the PC branch, using APP_TRACK_GET_USERMODE_BR and
                    // ApplicationTracking_User.
                    objrptUser = new CalreLix.Reports.ApplicationTracking_User();

                    objdsReport.Locale = Config.g_cLOCALCULTURE;

                    Application.DoEvents();
                    objdsReport = objDB.SearchStoredProcedure("APP_TRACK_GET_USERMODE_BR", objDT);
                    Application.DoEvents();

                    strAppType = "Total Applications Tracked by Users";

                    Config.g_frmCR = new frmCrystalReport();

                    if (objdsReport.Tables.Count != 0)
                    {
                        dtTable = objdsReport.Tables[0];
                    }
                    if (objdsReport.Tables.Count <= 0)
                    {
                        if (!objclsReportOptions.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"Application Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(330, 43);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }
                    objdsReport.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    objrptUser.Database.Tables[0].SetDataSource(objdsReport.Tables[0]);
                    objrptUser.Database.Tables[1].SetDataSource(objdsReport.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objrptUser;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    if (intPageCount > 0)
                    {
                        ParameterField paramField = new ParameterField();
                        ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();

                        paramField = objrptUser.ParameterFields["RowCount"];
                        paramDiscreteValue.Value = intPageCount;
                        paramField.CurrentValues.Add(paramDiscreteValue);

                    }
                    if (objrptUser.Rows.Count <= 0)
                    {
                        if (!objclsReportOptions.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"Application Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(330, 43);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }

                    // In the user tracking report the title and date range text objects sit in
                    // Section2 rather than in PageHeader.
                    ps = objrptUser.Section2;
                    reportTitle = (TextObject)ps.ReportObjects["txtTitle"];
                    reportTitle.Text = strAppType;
                    txtDateRange = (TextObject)ps.ReportObjects["txtDateRange"];
                    txtDateRange.Text = constDateTitle;
                    Config.g_frmCR.Show();
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException err)
            {
                // Crystal engine and enterprise errors are caught from the specific types down to
                // EngineException. Each logs the HRESULT from Marshal.GetHRForException, the
                // message, Data and stack trace, then shows the same critical message.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException err)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException err)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException err)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException err)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception e)
            {
                // Any other exception is logged with the same detail and reported with a shorter
                // loading message. Nothing is rethrown to the caller.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.Data + ", " + Environment.NewLine + "\r\n" + e.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs after every exit, including the early returns. Config.g_frmCR is cleared
                // even when a viewer was shown and stays open, so code that reads that global
                // afterward sees null.
                objDB = null;
                objDT = null;
                ps = null;
                reportTitle = null;
                txtDateRange = null;
                objdsReport = null;
                Config.g_frmCR = null;
                objrpt = null;
                objrptUser = null;
                objclsReportOptions = null;
            }
        }

        private void ApplicationTrackingSummary(string strUserComp, int intSortType, string strSort, int intIdleStatus,
            int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData)
        {
            string strQuery = "";
            string strSubQuery = "";
            string strCondition = "";
            string strAppType = "";
            string strRange = "";
            int intSort = 0;
            int intPageCount = 0;
            Section ps = default(Section);
            TextObject reportTitle = default(TextObject);
            TextObject txtDateRange = default(TextObject);
            DataSet objdsReport = new DataSet();
            string strCUIDs = "";
            clsReportOptions objclsReportOptions = null;
            Config.g_frmMessageBox = null;
            clsPCUser objclsPCUsers = new clsPCUser();
            obviTor objDT = null;
            // Only one of these two summary report objects is created on a run, depending on
            // Config.g_blnModePC.
            CalreLix.Reports.ApplicationSummary_PC objrpt = null;
            CalreLix.Reports.ApplicationSummary_User objrptUser = null;
            try
            {
                objclsReportOptions = new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();
                // Date condition retargeted from VISITED_TIME to ALTV.APP_DATE; an empty result
                // means no date filter.
                string g_strDateRange = objclsCustomTime.getDateQuery().Replace("VISITED_TIME", "ALTV.APP_DATE").ToString();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string constDateTitle;
                // An application-specific date title takes precedence when it is set; otherwise
                // the general date title is used.
                if (objclsCustomTime.strDateTitleApp == null)
                {
                    constDateTitle = objclsCustomTime.strDateTitle;
                }
                else
                {
                    constDateTitle = objclsCustomTime.strDateTitleApp;
                }
                    
                // strUserComp must not be null. For example "ULT.COMPUTER_USER_ID IN (4,9)"
                // becomes "ALTV.COMP_USER_ID IN (4,9)".
                strUserComp = strUserComp.Replace("ULT.COMPUTER_USER_ID", "ALTV.COMP_USER_ID");
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    if (intOmitNoURLData == 1)
                    {
                        strQuery = " AND " + strUserComp;
                    }
                    else
                    {
                        // In non-omit mode the WHERE-prefixed filter is also kept in strSubQuery.
                        // It is sent as @STRSUBCONDITION and is not extended by the date range
                        // step below.
                        strQuery = " WHERE " + strUserComp;
                        strSubQuery = strQuery;
                    }
                }

                strCUIDs = Config.g_strCompUserID;
                // Condition on the global ID list, for example IDs "4,9" give "WHERE
                // GV.COMPUTER_USER_ID IN (4,9)". It replaces strQuery below when intOmitNoURLData
                // is not 1.
                strCondition = "WHERE GV.COMPUTER_USER_ID IN (" + strCUIDs + ")";

                if (!string.IsNullOrEmpty(g_strDateRange))
                {
                    // The date range always extends strQuery; non-omit mode also keeps it on its
                    // own in strRange for @STRRANGE.
                    if (intOmitNoURLData == 1)
                    {
                        strQuery = strQuery + " AND " + g_strDateRange;
                    }
                    else
                    {
                        strQuery = strQuery + " AND " + g_strDateRange;
                        strRange = " AND " + g_strDateRange;
                    }
                }

                // Sort codes differ by mode. intSortType 0 gives 5 in both modes; 1 gives 8 in PC
                // mode and 7 in user mode; 2 gives 9 and 8.
                if (Config.g_blnModePC)
                {
                    if (intSortType == 0)
                    {
                        intSort = intSortType + 5;
                    }
                    else
                    {
                        intSort = intSortType + 7;
                    }
                }
                else
                {
                    if (intSortType == 0)
                    {
                        intSort = intSortType + 5;
                    }
                    else
                    {
                        intSort = intSortType + 6;
                    }
                }

                // Here the 30000-character limit covers strQuery plus strSubQuery, measured before
                // strQuery may be swapped for strCondition. Over the limit, the user is told, the
                // limit is logged and the method returns.
                if (strQuery.Length + strSubQuery.Length > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }


                objDB = new EvnoLor.ExecuteQueries();
                objDT = new obviTor();
                // Non-omit mode: @STRCONDITION becomes the ID-list condition, and the filter and
                // date range arrive through @STRSUBCONDITION and @STRRANGE. Omit mode 1:
                // @STRCONDITION carries " AND filter AND date", and the other two stay empty.
                if (intOmitNoURLData != 1)
                    strQuery = strCondition;

                objDT.InsertParam("@STRCONDITION", strQuery);
                objDT.InsertParam("@STRSUBCONDITION", strSubQuery);
                objDT.InsertParam("@STRRANGE", strRange);
                objDT.InsertParam("@INTSORT", Convert.ToString(intSort));
                objDT.InsertParam("@STRSORT", strSort);
                // Weekday conditions, Sunday at index 0 through Saturday at 6, retargeted to
                // ALTV.APP_DATE.
                objDT.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objDT.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objDT.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objDT.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objDT.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objDT.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objDT.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objDT.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objDT.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objDT.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objDT.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));
                if (Config.g_blnModePC)
                {
                    objrpt = new CalreLix.Reports.ApplicationSummary_PC();

                    Application.DoEvents();
                    objdsReport = objDB.SearchStoredProcedure("APP_SUMMARY_GET_PC_BR", objDT);
                    Application.DoEvents();

                    strAppType = "Application Usage Summary  (PCs)";

                    Config.g_frmCR = new frmCrystalReport();

                    // The summary treats a first table with no rows as empty and gives the same
                    // prompt-or-message outcome. It reads Tables[0] directly, so it relies on the
                    // procedure returning at least one table.
                    if (objdsReport.Tables[0].Rows.Count > 0)
                    {
                        dtTable = objdsReport.Tables[0];
                    }
                    else
                    {
                        if (!objclsReportOptions.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"Application Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(330, 43);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }
                    // The logo table is appended and bound as in ApplicationTracking: report
                    // tables 0 and 1 take dataset tables 0 and 1.
                    objdsReport.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    objrpt.Database.Tables[0].SetDataSource(objdsReport.Tables[0]);
                    objrpt.Database.Tables[1].SetDataSource(objdsReport.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objrpt;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                    if (intPageCount > 0)
                    {
                        ParameterField paramField = new ParameterField();
                        ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();

                        paramField = objrpt.ParameterFields["RowCount"];
                        paramDiscreteValue.Value = intPageCount;
                        paramField.CurrentValues.Add(paramDiscreteValue);

                    }
                    // Second empty check, on the bound report's row count, with the same outcome
                    // as the table check above.
                    if (objrpt.Rows.Count <= 0)
                    {
                        if (!objclsReportOptions.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"Application Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(330, 43);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }

                    // When the first row's APPLNAME is empty, the class-level strnoResult gets a
                    // no-applications text; the report is still shown.
                    if (objdsReport.Tables[0].Rows[0]["APPLNAME"].ToString().Length < 1)
                    {
                        strnoResult = "No Applications to display.";
                    }

                    // Both summary reports hold their title and date range text objects in
                    // Section2.
                    ps = objrpt.Section2;
                    reportTitle = (TextObject)ps.ReportObjects["txtTitle"];
                    reportTitle.Text = strAppType;
                    txtDateRange = (TextObject)ps.ReportObjects["txtDateRange"];
                    txtDateRange.Text = constDateTitle;
                    Config.g_frmCR.Show();
                }
                else //USER
                {
                    // User mode uses APP_SUMMARY_GET_USER_BR and ApplicationSummary_User. It takes
                    // the same steps as the PC branch, except the APPLNAME check.
                    objrptUser = new CalreLix.Reports.ApplicationSummary_User();

                    objdsReport.Locale = Config.g_cLOCALCULTURE;

                    Application.DoEvents();
                    objdsReport = objDB.SearchStoredProcedure("APP_SUMMARY_GET_USER_BR", objDT);
                    Application.DoEvents();

                    strAppType = "Application Usage Summary  (Users)";

                    Config.g_frmCR = new frmCrystalReport();

                    if (objdsReport.Tables[0].Rows.Count > 0)
                    {
                        dtTable = objdsReport.Tables[0];
                    }
                    else
                    {
                        if (!objclsReportOptions.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"Application Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(330, 43);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }
                    objdsReport.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    objrptUser.Database.Tables[0].SetDataSource(objdsReport.Tables[0]);
                    objrptUser.Database.Tables[1].SetDataSource(objdsReport.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objrptUser;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                    if (intPageCount > 0)
                    {
                        ParameterField paramField = new ParameterField();
                        ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();

                        paramField = objrptUser.ParameterFields["RowCount"];
                        paramDiscreteValue.Value = intPageCount;
                        paramField.CurrentValues.Add(paramDiscreteValue);

                    }
                    if (objrptUser.Rows.Count <= 0)
                    {
                        if (!objclsReportOptions.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"Application Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(330, 43);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }

                    ps = objrptUser.Section2;
                    reportTitle = (TextObject)ps.ReportObjects["txtTitle"];
                    reportTitle.Text = strAppType;
                    txtDateRange = (TextObject)ps.ReportObjects["txtDateRange"];
                    txtDateRange.Text = constDateTitle;
                    Config.g_frmCR.Show();
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException err)
            {
                // Same handling as in ApplicationTracking: specific Crystal types first, each
                // logged with HRESULT, message, Data and stack trace, followed by a critical
                // message.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException err)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException err)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException err)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException err)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception e)
            {
                // Remaining exceptions are logged the same way and reported with the loading
                // message; nothing is rethrown.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.Data + ", " + Environment.NewLine + "\r\n" + e.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Clears the same references as in ApplicationTracking, leaving Config.g_frmCR
                // null while any shown viewer stays open.
                objDB = null;
                objDT = null;
                ps = null;
                reportTitle = null;
                txtDateRange = null;
                objdsReport = null;
                Config.g_frmCR = null;
                objrpt = null;
                objrptUser = null;
                objclsReportOptions = null;
            }
        }
    }
}
