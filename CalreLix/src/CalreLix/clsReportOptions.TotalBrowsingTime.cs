/*
 * Builds and shows a Crystal Reports "Total Browsing Time" report for either PCs or users. It
 * joins the caller's user/computer filter and the custom time-range condition into one condition
 * string. It passes that string, with the sort, per-weekday time and idle-time settings, to a
 * stored procedure, then binds the returned rows plus a client logo table to the report. The
 * global Config.g_blnModePC picks the PC or the user procedure and report class. Both branches
 * fill in the page-header title, date range and optional time range, then show the viewer form
 * held in Config.g_frmCR, while empty results and Crystal errors end in a message box instead.
 */
namespace CalreLix
{
    using Microsoft.VisualBasic;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using EvnoLor;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Management;
    using System.Threading;
    using System.Windows.Forms;

    internal partial class clsReportOptions
    {
        /// <summary>
        /// objclsCustomTime supplies the date condition, the date and time title strings and one
        /// time fragment per weekday, each built with intReportType. strUserComp and strSort are
        /// passed through as text. The three idle-related integers are sent as decimal strings.
        /// Nothing is returned: the outcome is either a shown report form or a message.
        /// </summary>
        private void TotalBrowsingTime(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
        {
            string strCondition = "";
            string strTitle = "";
            int intSort;
            int rowCount = 0;
            Section pageHeaderSection1;
            TextObject titleField;
            TextObject dateField;
            TextObject timeField;
            TextObject lblTimeField;
            DataSet dsTemp = new DataSet();
            clsReportOptions objclsReportOptions = null;
            Config.g_frmMessageBox = null;
            string strCustomTimeConditon;
            string strReportDateTitle;
            string strReportTimeTitle;
            obviTor dt;
            Reports.TotalComp objTotalCompReport;
            Reports.TotalUser objTotalUserReport;
            try
            {
                objclsReportOptions = new clsReportOptions();
                // A new message box form is created on every call, so the label text and link
                // position set below start from the form's own defaults each time.
                Config.g_frmMessageBox = new frmMessageBox();

                strCustomTimeConditon = objclsCustomTime.getDateQuery();
                // The thread culture is changed here and is not restored on exit, so code that
                // runs later on this thread keeps Config.g_cLOCALCULTURE.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                strReportDateTitle = objclsCustomTime.strDateTitle;
                strReportTimeTitle = objclsCustomTime.strTimeTitle;
                intSort = intSortType;

                // Each non-empty piece gets a leading " AND ". With filter "A" and time condition
                // "B" the result is " AND A AND B"; with neither, the condition stays empty.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                }

                if (!string.IsNullOrEmpty(strCustomTimeConditon))
                {
                    strCondition = strCondition + " AND " + strCustomTimeConditon;
                }

                // The length check runs before any database call. A 30001-character condition
                // shows the message, logs the limit and returns, and the finally block still
                // clears the fields.
                if (strCondition.Length > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }

                // Values 0 and 1 are swapped and any other value passes unchanged. For example,
                // intSortType 0 becomes 1, which is sent below as "4".
                if (intSort == 0)
                {
                    intSort = 1;
                }
                else if (intSort == 1)
                {
                    intSort = 0;
                }

                // objDB is a class-level field, not a local. It is assigned here and nulled in
                // finally, so it only holds this call's query object while the method runs.
                objDB = new ExecuteQueries();
                dt = new obviTor();
                dt.InsertParam("@STRCONDITION", strCondition);
                dt.InsertParam("@INTSORT", Convert.ToString(intSort + 3)); // Incremented the Intsort by 3. so that in the stored prcedure we can identify between UVSWAT and BrowseReporter
                dt.InsertParam("@STRSORT", strSort);
                // Day indices 0 to 6 line up with the Sunday to Saturday parameter names, so the
                // order of these seven calls must match the parameter names.
                dt.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                dt.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                dt.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                dt.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                dt.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                dt.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                dt.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                dt.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                dt.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                dt.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

                // Both branches follow the same steps and differ only in the procedure name, the
                // report class and the title text.
                if (Config.g_blnModePC)
                {
                    objTotalCompReport = new Reports.TotalComp();
                    dsTemp = objDB.SearchStoredProcedure("BROWSING_TIME_GET_PC_BR", dt);
                    strTitle = "Total Browsing Time (PCs)";
                    // An invariant locale on the DataSet keeps its culture-dependent operations
                    // from following the thread culture set above.
                    dsTemp.Locale = CultureInfo.InvariantCulture;

                    // The viewer form is created before the emptiness checks. On an early return
                    // it is never shown and the finally block drops the global reference.
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsTemp.Tables.Count != 0)
                    {
                        dtTable = dsTemp.Tables[0];
                    }

                    // With no result tables, the message depends on GetURLTrackingStatus, called
                    // on a separate instance made at the start. If tracking is off, the custom
                    // message box is shown with its link moved to (298, 58) beside the label text;
                    // otherwise a plain information box is shown.
                    if (dsTemp.Tables.Count <= 0)
                    {
                        if (objclsReportOptions.GetURLTrackingStatus() == false)
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }
                    // The logo table is appended after the procedure's tables. If the procedure
                    // returned one table, the logo becomes Tables[1].
                    dsTemp.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                    //Initialize report with data set for PC
                    objTotalCompReport.Database.Tables[0].SetDataSource(dsTemp.Tables[0]);
                    // Report table 0 takes the procedure's first result table and report table 1
                    // takes dsTemp.Tables[1], in that order.
                    objTotalCompReport.Database.Tables[1].SetDataSource(dsTemp.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objTotalCompReport;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    //pass row count to the parameter filed
                    if (rowCount > 0)
                    {
                        ParameterField pRowCount = new ParameterField();
                        ParameterDiscreteValue dvRowCount = new ParameterDiscreteValue();
                        pRowCount = objTotalCompReport.ParameterFields["RowCount"];
                        dvRowCount.Value = rowCount;
                        pRowCount.CurrentValues.Add(dvRowCount);
                    }
                    // This second check looks at the rows the report itself holds after binding.
                    // It covers a procedure that returns a table with no rows, and gives the same
                    // two messages as the check above.
                    if (objTotalCompReport.Rows.Count <= 0)
                    {
                        if (objclsReportOptions.GetURLTrackingStatus() == false)
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }

                    //Report Title,Date and Time
                    pageHeaderSection1 = objTotalCompReport.PageHeaderSection1;
                    // The page-header objects txtTitle, txtDateRange, lblTimeRange and
                    // txtTimeRange are looked up by name and cast to TextObject, so they must
                    // exist as text objects in the report design.
                    titleField = (TextObject)pageHeaderSection1.ReportObjects["txtTitle"];
                    titleField.Text = strTitle;
                    dateField = (TextObject)pageHeaderSection1.ReportObjects["txtDateRange"];
                    dateField.Text = strReportDateTitle;

                    // With no time title, both the label and the value are suppressed, so the
                    // header shows no empty time-range line.
                    if (string.IsNullOrEmpty(strReportTimeTitle))
                    {
                        lblTimeField = (TextObject)pageHeaderSection1.ReportObjects["lblTimeRange"];
                        lblTimeField.ObjectFormat.EnableSuppress = true;
                        timeField = (TextObject)pageHeaderSection1.ReportObjects["txtTimeRange"];
                        timeField.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        timeField = (TextObject)pageHeaderSection1.ReportObjects["txtTimeRange"];
                        timeField.Text = strReportTimeTitle;
                    }
                    // Show is non-modal, so the method goes straight on to finally. Nulling
                    // Config.g_frmCR there clears only the global reference, and the shown form
                    // stays open.
                    Config.g_frmCR.Show();
                }
                else
                {
                    // The user branch repeats the PC steps with the user procedure and the
                    // TotalUser report class.
                    objTotalUserReport = new Reports.TotalUser();
                    dsTemp = objDB.SearchStoredProcedure("BROWSING_TIME_GET_USER_BR", dt);
                    strTitle = "Total Browsing Time (Users)";

                    dsTemp.Locale = CultureInfo.InvariantCulture;

                    Config.g_frmCR = new frmCrystalReport();
                    if (dsTemp.Tables.Count != 0)
                    {
                        // As in the PC branch, dtTable is only reassigned locally, and the
                        // emptiness test below still relies on the table count.
                        dtTable = dsTemp.Tables[0];
                    }

                    if (dsTemp.Tables.Count <= 0)
                    {
                        if (objclsReportOptions.GetURLTrackingStatus() == false)
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }
                    // The logo table is appended after the user procedure's tables, the same way
                    // as in the PC branch.
                    dsTemp.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                    //Initialize report with data set for User
                    objTotalUserReport.Database.Tables[0].SetDataSource(dsTemp.Tables[0]);
                    // Report table 1 takes the logo table when the user procedure returned a
                    // single table.
                    objTotalUserReport.Database.Tables[1].SetDataSource(dsTemp.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objTotalUserReport;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    //pass row count to the parameter filed
                    if (rowCount > 0)
                    {
                        ParameterField pRowCount = new ParameterField();
                        ParameterDiscreteValue dvRowCount = new ParameterDiscreteValue();
                        pRowCount = objTotalUserReport.ParameterFields["RowCount"];
                        dvRowCount.Value = rowCount;
                        pRowCount.CurrentValues.Add(dvRowCount);
                    }
                    // The same row-count check as the PC branch, with the same two possible
                    // messages, applied to the user report after binding.
                    if (objTotalUserReport.Rows.Count <= 0)
                    {
                        if (objclsReportOptions.GetURLTrackingStatus() == false)
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }

                    //Report Title,Date and Time
                    pageHeaderSection1 = objTotalUserReport.PageHeaderSection1;
                    // These lookups need the same four named text objects in the TotalUser
                    // report's page header as in TotalComp.
                    titleField = (TextObject)pageHeaderSection1.ReportObjects["txtTitle"];
                    titleField.Text = strTitle;
                    dateField = (TextObject)pageHeaderSection1.ReportObjects["txtDateRange"];
                    dateField.Text = strReportDateTitle;

                    // An empty time title suppresses both the time-range label and its value here
                    // as well.
                    if (string.IsNullOrEmpty(strReportTimeTitle))
                    {
                        lblTimeField = (TextObject)pageHeaderSection1.ReportObjects["lblTimeRange"];
                        lblTimeField.ObjectFormat.EnableSuppress = true;
                        timeField = (TextObject)pageHeaderSection1.ReportObjects["txtTimeRange"];
                        timeField.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        timeField = (TextObject)pageHeaderSection1.ReportObjects["txtTimeRange"];
                        timeField.Text = strReportTimeTitle;
                    }
                    // The user report form is shown non-modally, as in the PC branch, before
                    // finally clears the global.
                    Config.g_frmCR.Show();
                }
            }
            catch (InvalidArgumentException err)
            {
                // The five Crystal-specific handlers all log the HRESULT, message, data and stack
                // trace to the console, then show the same missing-component message. They must
                // stay above the general Exception handler, which C# requires to come last.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException err)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException((err)) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (DataSourceException err)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (InternalException err)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (EngineException err)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception err)
            {
                // Any other exception, including database or cast failures, is logged the same way
                // but shown with the shorter loading-error text.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.Data + ", " + Environment.NewLine + "\r\n" + err.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // The finally block also runs after every early return. It clears the objDB field
                // and the Config.g_frmCR global along with the locals, so no reference from this
                // call is kept in shared state.
                objDB = null;
                dt = null;
                pageHeaderSection1 = null;
                titleField = null;
                dateField = null;
                timeField = null;
                lblTimeField = null;
                dsTemp = null;
                objTotalCompReport = null;
                objTotalUserReport = null;
                Config.g_frmCR = null;
                objclsReportOptions = null;
            }
        }
    }
}
