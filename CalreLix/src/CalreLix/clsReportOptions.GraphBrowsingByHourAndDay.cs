/*
 * Builds and shows two Crystal Reports graphs of active browsing time for a user or computer
 * selection: an hourly graph for the single start day, and a by-day graph for a seven-day range.
 * Both methods follow the same path. They read the dates, time titles and per-weekday time ranges
 * from clsCustomTime and load them with the idle settings into an obviTor parameter set. They then
 * run a stored procedure through the shared objDB field, append the logo table, bind both tables
 * to a typed report, fill the header text objects and show the global Config.g_frmCR viewer. Both
 * set the current thread culture to Config.g_cLOCALCULTURE, and neither shows a report when
 * Config.g_blnModePC is true. Crystal engine failures and any other exception are logged to the
 * console and reported in a message box rather than rethrown.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EvnoLor;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace CalreLix
{
    partial class clsReportOptions
    {
        /// <summary>
        /// Builds the hourly graph for the day in objclsCustomTime.dtStartDate. The filter string
        /// is built from strUserComp plus the date query, and the time range is taken for that
        /// day's weekday. It stops early with a message when the date query is empty, the filter
        /// exceeds 30000 characters, or no data comes back.
        /// </summary>
        private void GraphHourlyBrowsing(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
        {
            string strCondition = "";
            string strReportTitle = "";
            int intStatic = 0;
            // Holds the time range for the start day's weekday, sent as @STRRANGE; it falls back
            // to the whole day when nothing is configured.
            string strCustomRange = "";
            bool blnDateRange = false;

            Section section = null;

            TextObject txtTitle;
            TextObject txtDateRnage;
            TextObject txtTimeRange;
            TextObject lblTimeRange;

            DataSet dset = new DataSet();
            // A separate clsReportOptions instance, used here only to ask GetURLTrackingStatus
            // which empty-data message to show.
            clsReportOptions objReport = null;
            // The shared message form is cleared before the try, so a form left over from an
            // earlier report is not reused. A new one is created as the first step inside the try.
            Config.g_frmMessageBox = null;

            try
            {
                objReport = new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();
                string strDateCondition = objclsCustomTime.getDateQuery();
                // Switches the thread culture before any date or number formatting below. The
                // culture is not restored afterwards, so later code on this thread keeps it.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                String strDateTitle = objclsCustomTime.strDateTitle;
                String strTimeTitle = objclsCustomTime.strTimeTitle;
                // Each piece of the filter gets a leading " AND ". For example, a selection "X"
                // and a date query "D" give " AND X AND D", ready to append to the procedure's own
                // WHERE clause.
                if (!String.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                }
                // An empty date query means no date is selected, and this report has nothing to
                // run on. The user is told so and the method returns before any database work.
                if (!string.IsNullOrEmpty(strDateCondition))
                {
                    strCondition = strCondition + " AND " + strDateCondition;
                }
                else
                {
                    Interaction.MsgBox("Select the date to view report.", MsgBoxStyle.Exclamation, Config.g_cSTRMSGTITLE);
                    return;
                }
                // Caps the combined filter at 30000 characters. A larger selection is refused with
                // a message and logged, and no query is sent.
                if (strCondition.Length > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", 
                        "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000,0,true);
                    return;
                }
                if (!String.IsNullOrEmpty(objclsCustomTime.dtStartDate.ToString()))
                {
                    // Maps the weekday to getCustomQuery's day index, from 0 for Sunday to 6 for
                    // Saturday, which matches the DayOfWeek enum values. For example, a Wednesday
                    // start date asks for index 3.
                    switch (objclsCustomTime.dtStartDate.DayOfWeek)
                    {
                        case DayOfWeek.Monday:
                            strCustomRange = objclsCustomTime.getCustomQuery(1, intReportType).ToString();
                            break;
                        case DayOfWeek.Tuesday:
                            strCustomRange = objclsCustomTime.getCustomQuery(2, intReportType).ToString();
                            break;
                        case DayOfWeek.Wednesday:
                            strCustomRange = objclsCustomTime.getCustomQuery(3, intReportType).ToString();
                            break;
                        case DayOfWeek.Thursday:
                            strCustomRange = objclsCustomTime.getCustomQuery(4, intReportType).ToString();
                            break;
                        case DayOfWeek.Friday:
                            strCustomRange = objclsCustomTime.getCustomQuery(5, intReportType).ToString();
                            break;
                        case DayOfWeek.Saturday:
                            strCustomRange = objclsCustomTime.getCustomQuery(6, intReportType).ToString();
                            break;
                        case DayOfWeek.Sunday:
                            strCustomRange = objclsCustomTime.getCustomQuery(0, intReportType).ToString();
                            break;
                        default:
                            break;
                    }
                }
                // With no configured range for that weekday, the whole day is used: start and end
                // times joined by '#'.
                if (String.IsNullOrEmpty(strCustomRange))
                {
                    strCustomRange = "00:00:00#23:59:59";
                }
                blnDateRange = true;
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                objDB = new ExecuteQueries();
                obviTor ht = new obviTor();
                // Every occurrence of "ULT" in the filter text is replaced with "GV" before it is
                // sent as @STRCONDITION. This includes occurrences inside other words or values.
                ht.InsertParam("@STRCONDITION", strCondition.Replace("ULT","GV"));
                // The date text format depends on g_chkdbFBorSQL. When it is 0, the local
                // culture's short date pattern is used; otherwise the fixed month/day/year form is
                // used.
                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    ht.InsertParam("@BROWSE_DATE", Strings.Format((object)Convert.ToDateTime(objclsCustomTime.dtStartDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()));
                }
                else
                {
                    // In a custom format string, '/' is replaced by the current culture's date
                    // separator. That culture was set to the local culture just above, so the
                    // separator follows it.
                    ht.InsertParam("@BROWSE_DATE", objclsCustomTime.dtStartDate.ToString("MM/dd/yyyy"));
                }
                ht.InsertParam("@STRRANGE", strCustomRange);
                ht.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                ht.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                ht.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                // When g_blnModePC is true, no report is built. Control falls straight to finally
                // with no message.
                if (!Config.g_blnModePC)
                {
                    Reports.UBOTHOUR crUBOTHour = new Reports.UBOTHOUR();
                    dset.Locale = Config.g_cLOCALCULTURE;
                    // The DataSet is replaced by the procedure's result, so the Locale assigned to
                    // the earlier instance does not carry over.
                    dset = objDB.SearchStoredProcedure("HOURLY_BROWSING_GET_USERDATA_BR", ht);
                    strReportTitle = "Hourly Active Browsing Time";
                    Config.g_frmCR = new frmCrystalReport();
                    if (dset.Tables.Count != 0)
                    {
                        dtTable = dset.Tables[0];
                    }
                    // With no result tables, GetURLTrackingStatus decides the message. If tracking
                    // is off, the user is prompted to turn it on; otherwise they are told there is
                    // no data.
                    if (dset.Tables.Count <= 0)
                    {
                        if (!objReport.GetURLTrackingStatus()) 
                        {
                            // Fills the shared message form and moves its link to (298, 58) so it
                            // follows the label text. Show is non-modal, so the method returns
                            // while the form stays open.
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }
                    // Appends the logo image table after the procedure's tables. When the
                    // procedure returns a single table, the logo becomes index 1, which the
                    // report's second table is bound to next.
                    dset.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    // The report's table order must match: table 0 gets the hourly data and table
                    // 1 the logo.
                    crUBOTHour.Database.Tables[0].SetDataSource(dset.Tables[0]);

                    crUBOTHour.Database.Tables[1].SetDataSource(dset.Tables[1]);

                    Config.g_frmCR.rptViewer.ReportSource = crUBOTHour;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                    if (intStatic > 0)
                    {
                        ParameterField crParameterField = new ParameterField();
                        ParameterDiscreteValue crParameterValue = new ParameterDiscreteValue();
                        crParameterField = crUBOTHour.ParameterFields["RowCount"];
                        crParameterValue.Value = intStatic;
                        crParameterField.CurrentValues.Add(crParameterValue);
                    }
                    // Checks the report's own row count after binding, and gives the same
                    // URL-tracking or no-data messages as the earlier check on the result tables.
                    if (crUBOTHour.Rows.Count <= 0)
                    {
                        if (!objReport.GetURLTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }
                    // blnDateRange is set to true before this point, so the text objects below are
                    // looked up in the report header section.
                    if (blnDateRange)
                    {
                        section = crUBOTHour.ReportHeaderSection1;
                    }
                    // Header text objects are found by name. Renaming txtTitle, txtDateRange,
                    // lblTimeRange or txtTimeRange in the report layout makes these casts fail at
                    // run time.
                    txtTitle = (TextObject)section.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtDateRnage = (TextObject)section.ReportObjects["txtDateRange"];
                    txtDateRnage.Text = strDateTitle;
                    // With no time title, both the label and the value object are suppressed, so
                    // the header shows no empty time line. Otherwise only the value text is set.
                    if (String.IsNullOrEmpty(strTimeTitle))
                    {
                        lblTimeRange = (TextObject)section.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
                        txtTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
                        txtTimeRange.Text = strTimeTitle;
                    }
                    // The viewer is shown non-modally. The finally block then clears
                    // Config.g_frmCR, so the global does not keep pointing at this viewer.
                    Config.g_frmCR.Show();
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
            {
                // Logs the HRESULT from Marshal.GetHRForException together with the message and
                // stack trace. The user then sees a reinstall hint, because these Crystal
                // exceptions come from the report engine rather than from the data.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                    + "\r\n" + ex.StackTrace,0,true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of " +
                    "CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                    + "\r\n" + ex.StackTrace,0,true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of " +
                    "CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                    + "\r\n" + ex.StackTrace, 0,true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of " +
                     "CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                    + "\r\n" + ex.StackTrace,0,true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of " +
                    "CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                     + "\r\n" + ex.StackTrace,0,true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of " +
                    "CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                    + "\r\n" + ex.StackTrace,0,true);
                // Any other failure, including database errors from the stored procedure call,
                // ends here with a generic loading message.
                Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs on every exit, including the early returns. It clears the shared objDB
                // field and Config.g_frmCR as well as the locals.
                objDB = null;
                dtTable = null;
                section = null;
                txtTitle = null;
                txtDateRnage = null;
                txtTimeRange = null;
                lblTimeRange = null;
                dset = null;
                objReport = null;
                Config.g_frmCR = null;
                objReport = null;
            }
        }

        /// <summary>
        /// Builds the by-day graph for a seven-day range taken from objclsCustomTime. It sends the
        /// start and end dates, a time range for each of the seven weekdays and the idle settings
        /// to the weekly procedure. It stops early when the range is not exactly a week apart, the
        /// filter is too long, or no data comes back.
        /// </summary>
        private void GraphBrowsingByDay(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
        {
            string strCondition = "";
            string strReportTitle = "";
            int intStatic = 0;
            bool blnDateRange = false;

            Section section = null;

            TextObject txtTitle;
            TextObject txtDateRnage;
            TextObject txtTimeRange;
            TextObject lblTimeRange;

            DataSet dset = new DataSet();
            clsReportOptions objReport = null;
            Config.g_frmMessageBox = null;

            try
            {
                objReport = new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();
                string strDateCondition = objclsCustomTime.getDateQuery();
               // The thread culture is set before the dates are formatted for the range check and
               // the parameters, and it stays set for this thread afterwards.
               Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
               String strDateTitle = objclsCustomTime.strDateTitle;
               String strTimeTitle = objclsCustomTime.strTimeTitle;
               // Unlike the hourly method, the date condition is not added to strCondition. The
               // range reaches the procedure only through @START_DATE and @END_DATE.
               if (!String.IsNullOrEmpty(strDateCondition))
                {
                    strDateCondition = " AND " + strDateCondition;
                }
                if (!String.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                }
                // blnDateRange is fixed to true here, so the header section lookup further down
                // always runs.
                blnDateRange = true;
                if (strCondition.Length + strCondition.Length > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.",
                            "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }
                // Both sides of the non-short-circuit '|' are evaluated. The range is rejected
                // when start and end give the same short date in the English pattern, or when
                // their day difference is not exactly 6. For example, a Sunday to the following
                // Saturday gives 6 and passes, while a five-day span gives 5 and is rejected.
                if (Strings.Format((object)objclsCustomTime.dtStartDate, Config.g_cENGLISHCULTURE.DateTimeFormat.ShortDatePattern.ToString()) ==
                   Strings.Format((object)objclsCustomTime.dtEndDate, Config.g_cENGLISHCULTURE.DateTimeFormat.ShortDatePattern.ToString()) |
                DateAndTime.DateDiff(DateInterval.Day, objclsCustomTime.dtStartDate, objclsCustomTime.dtEndDate,
                    FirstDayOfWeek.System, FirstWeekOfYear.System) != 6)
                {
                    Interaction.MsgBox("Select a week range to view the report.", MsgBoxStyle.Exclamation, Config.g_cSTRMSGTITLE);
                    return;
                }
                objDB = new ExecuteQueries();
                obviTor ht = new obviTor();
                // The same filter, after the "ULT" to "GV" replacement, is sent under two names,
                // @STRCONDITION and @STRCONDITION1.
                ht.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
                ht.InsertParam("@STRCONDITION1", strCondition.Replace("ULT", "GV"));
                // Formats both dates the same way as the hourly method: the local short date
                // pattern when g_chkdbFBorSQL is 0, otherwise month/day/year.
                if (gwConfig.g_chkdbFBorSQL == 0)
                {
                    ht.InsertParam("@START_DATE", Strings.Format((object)Convert.ToDateTime(objclsCustomTime.dtStartDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()));
                    ht.InsertParam("@END_DATE", Strings.Format((object)Convert.ToDateTime(objclsCustomTime.dtEndDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()));
                }
                else
                {
                    ht.InsertParam("@START_DATE", objclsCustomTime.dtStartDate.ToString("MM/dd/yyyy"));
                    ht.InsertParam("@END_DATE", objclsCustomTime.dtEndDate.ToString("MM/dd/yyyy"));
                }
                // Sends one time range per weekday, indexed 0 for Sunday through 6 for Saturday as
                // in the hourly mapping. No whole-day fallback is applied here, so whatever
                // getCustomQuery returns is passed as it is.
                ht.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                ht.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                ht.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                ht.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                ht.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                ht.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                ht.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                ht.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                ht.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                ht.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                if (!Config.g_blnModePC)
                {
                    Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                    Reports.UBOTDAY crUBOTDay = new Reports.UBOTDAY();
                    dset.Locale = Config.g_cLOCALCULTURE;
                    // The DataSet is replaced by the weekly procedure's result, discarding the
                    // Locale set on the instance just above.
                    dset = objDB.SearchStoredProcedure("BROWSING_WEEKLY_GET_USER_BR", ht);
                    // Returns with a no-data message when the procedure gives no table, or when
                    // its first table has no rows. This happens before the viewer form is created.
                    if (dset.Tables.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    else if (dset.Tables[0].Rows.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    for (int index = 0; index < dset.Tables[0].Rows.Count; index++)
                    {
                        if (System.Convert.ToInt32(dset.Tables[0].Rows[index]["SESSIONPERIOD"]) > 0)
                        {
                            break;
                        }
                    }
                    // The title is set only after the data checks, and it is written into the
                    // header's txtTitle object below.
                    strReportTitle = "Weekly Active Browsing Time";
                    Config.g_frmCR = new frmCrystalReport();
                    if (dset.Tables.Count != 0)
                    {
                        dtTable = dset.Tables[0];
                    }
                    if (dset.Tables.Count <= 0)
                    {
                        if (!objReport.GetURLTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }
                    // As in the hourly method, the logo table is appended after the data, so
                    // report table 0 takes the weekly data and table 1 takes the logo.
                    dset.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    crUBOTDay.Database.Tables[0].SetDataSource(dset.Tables[0]);

                    crUBOTDay.Database.Tables[1].SetDataSource(dset.Tables[1]);

                    Config.g_frmCR.rptViewer.ReportSource = crUBOTDay;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                    if (intStatic > 0)
                    {
                        ParameterField crParameterField = new ParameterField();
                        ParameterDiscreteValue crParameterValue = new ParameterDiscreteValue();
                        crParameterField = crUBOTDay.ParameterFields["RowCount"];
                        crParameterValue.Value = intStatic;
                        crParameterField.CurrentValues.Add(crParameterValue);
                    }
                    // Checks the bound report's row count and, when it is empty, shows the
                    // URL-tracking prompt or the no-data message and returns without showing the
                    // viewer.
                    if (crUBOTDay.Rows.Count <= 0)
                    {
                        if (!objReport.GetURLTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }
                    if (blnDateRange)
                    {
                        section = crUBOTDay.ReportHeaderSection1;
                    }
                    // Fills the same named header objects as the hourly report, so the UBOTDAY
                    // layout must define txtTitle, txtDateRange, lblTimeRange and txtTimeRange.
                    txtTitle = (TextObject)section.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtDateRnage = (TextObject)section.ReportObjects["txtDateRange"];
                    txtDateRnage.Text = strDateTitle;
                    // Suppresses both the time label and the time value when no time title is set,
                    // so the header shows no empty time line.
                    if (String.IsNullOrEmpty(strTimeTitle))
                    {
                        lblTimeRange = (TextObject)section.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
                        txtTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
                        txtTimeRange.Text = strTimeTitle;
                    }
                    // Shows the viewer non-modally; finally then clears the global reference to
                    // it.
                    Config.g_frmCR.Show();
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
            {
                // Crystal engine exceptions are logged with their HRESULT and stack trace, and the
                // user is advised that reinstalling may restore missing report components.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                    + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of " +
                    "CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                    + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of " +
                    "CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                    + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of " +
                     "CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                    + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of " +
                    "CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                     + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of " +
                    "CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                // Any other failure, such as a database error or a missing text object in the
                // layout, is logged and reported with the generic loading message.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " +
                    ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine
                    + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs on every exit, including the validation returns. It clears the shared objDB
                // field and Config.g_frmCR along with the locals.
                objDB = null;
                dtTable = null;
                section = null;
                txtTitle = null;
                txtDateRnage = null;
                txtTimeRange = null;
                lblTimeRange = null;
                dset = null;
                objReport = null;
                Config.g_frmCR = null;
                objReport = null;
            }
        }

    }
}
