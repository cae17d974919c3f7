/*
 * Builds and shows two Crystal Reports views: application usage for specific applications, and a
 * domain summary, each in a per-PC or per-user form chosen by Config.g_blnModePC. Each method
 * first turns the computer/user selection and the date condition from clsCustomTime into a SQL
 * condition string, and stops with a message if that string exceeds 30000 characters. It then
 * packs the condition with sort, per-weekday time queries and idle settings into an obviTor
 * parameter set and runs a stored procedure through ExecuteQueries. A logo table is appended to
 * the result, and the first two tables are bound to the report. Header text objects are then
 * filled and the viewer form is shown. Empty results lead either to a tracking-disabled dialog or
 * to a "no data" box. Both methods use the objDB field and the globals Config.g_frmCR and
 * Config.g_frmMessageBox; objDB and g_frmCR are cleared in each finally block.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

using EvnoLor;
using Microsoft.VisualBasic;
using System.Drawing;
namespace CalreLix
{
    partial class clsReportOptions
    {
        private void ActivityBySpecificAPPs(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intProfileID)
        {
            string strFilter = "";
            string strReportTitle = "";
            string strReportDataRange = "";
            // Working copy of the sort choice; only this copy is read when intSortRef is derived
            // below.
            int intSortValue = intSortType;
            CrystalDecisions.CrystalReports.Engine.Section objSection;
            CrystalDecisions.CrystalReports.Engine.TextObject objTxtReportTitle, objTxtDateRange;
            DataSet dsUHRData = new DataSet();
            // A separate clsReportOptions instance, used here only to ask whether application
            // tracking is enabled when there are no rows.
            clsReportOptions objLocal = null;
            obviTor cwData = null;
            Reports.SpecificAppsComp objRpt = null;
            // The global dialog is cleared before a new one is created inside the try, so a dialog
            // from an earlier report is not reused.
            Config.g_frmMessageBox = null;

            try
            {
                objLocal = new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();
                // An empty or null date query means no date piece is added to the condition below.
                string strDateQuery = objclsCustomTime.getDateQuery();
                // Sets the calling thread's culture to the configured local culture; nothing in
                // this method restores the previous culture afterwards.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;


                // The text ends with "under" and is put in the dialog's lblDescription, with the
                // dialog's lnkLink moved to (298, 58) beside it, whenever application tracking is
                // reported as off.
                this.lblDescriptionText = "Please enable the \"Application Tracking\" checkbox under";

                // The application-specific date title is preferred. Only a null value falls back
                // to strDateTitle; an empty string is kept as the title.
                if (objclsCustomTime.strDateTitleApp == null)
                    strReportDataRange = objclsCustomTime.strDateTitle;
                else
                    strReportDataRange = objclsCustomTime.strDateTitleApp;

                // Maps the UI sort index to the value sent as @INTSORT: 0 becomes 7, 1 becomes 9,
                // 2 becomes 11. Any other value passes through unchanged, so 3 stays 3. The result
                // is kept in the instance field intSortRef.
                this.intSortRef = intSortValue == 0 ? 7 : intSortValue == 1 ? 9 : intSortValue == 2 ? 11 : intSortValue;

                // Each piece carries its own leading " AND ". With a selection U and a date query
                // D, the condition is " AND U AND D"; with neither, it stays empty.
                if (!string.IsNullOrEmpty(strUserComp))
                    strFilter = " AND " + strUserComp;

                if (!string.IsNullOrEmpty(strDateQuery))
                    strFilter += " AND " + strDateQuery;

                // The limit is checked before any database work. The early return still runs the
                // finally block, so objDB and the global viewer reference are cleared even here.
                if (strFilter.Length > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }

                // objDB is an instance field, not a local. The finally block sets it back to null,
                // so it only holds a value while this method runs.
                objDB = new ExecuteQueries();

                cwData = new obviTor();
                // Every occurrence of ULT.COMPUTER_USER_ID in the condition is rewritten to
                // ALTV.COMP_USER_ID before the condition is sent. The strFilter variable itself
                // keeps the original text.
                cwData.InsertParam("@STRCONDITION", strFilter.Replace("ULT.COMPUTER_USER_ID", "ALTV.COMP_USER_ID"));
                cwData.InsertParam("@INTSORT", Convert.ToString(this.intSortRef));
                cwData.InsertParam("@STRSORT", strSort);
                // getCustomQuery indexes 0 to 6 map to the Sunday through Saturday parameters.
                // Each result is sent as text via ToString.
                cwData.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                cwData.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                cwData.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                cwData.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                cwData.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                cwData.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                cwData.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                // All parameters are passed as strings, so the integer settings are converted with
                // Convert.ToString.
                cwData.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                cwData.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                cwData.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                cwData.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));

                // The two branches differ only in the report class, stored procedure name, title
                // and the field that receives the row count; the data checks and header filling
                // are the same.
                if (Config.g_blnModePC)
                {
                    objRpt = new Reports.SpecificAppsComp();
                    dsUHRData.Locale = Config.g_cLOCALCULTURE;
                    // DoEvents before and after the blocking stored-procedure call lets pending
                    // window messages be processed, so the UI can repaint around the query.
                    System.Windows.Forms.Application.DoEvents();
                    dsUHRData = objDB.SearchStoredProcedure("SPECIFIC_APPS_GET_PC_BR", cwData);
                    System.Windows.Forms.Application.DoEvents();
                    strReportTitle = "Specific Application Usage  (PCs)";

                    // The returned DataSet replaces the one created earlier, so its Locale is set
                    // to the invariant culture here, after the query.
                    dsUHRData.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    // The viewer form is created before the empty-data checks. On an early return
                    // it is never shown, and the finally block drops the global reference to it.
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsUHRData.Tables.Count != 0)
                        dtTable = dsUHRData.Tables[0];

                    // No result tables at all: if application tracking is off, the explanatory
                    // dialog with its link is shown; otherwise a plain "no data" box is shown. The
                    // method returns either way.
                    if (dsUHRData.Tables.Count <= 0)
                    {
                        if (!objLocal.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = lblDescriptionText;
                            Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }

                    // The logo table is added after the procedure's tables. The report's table 1
                    // is bound to dsUHRData.Tables[1], which is the logo table when the procedure
                    // returns exactly one table.
                    dsUHRData.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    objRpt.Database.Tables[0].SetDataSource(dsUHRData.Tables[0]);
                    objRpt.Database.Tables[1].SetDataSource(dsUHRData.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objRpt;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    // The row count of the first table goes into the field objSpecificRpt. Zero
                    // rows lead to the same dialog-or-message choice as an empty DataSet.
                    objSpecificRpt = dsUHRData.Tables[0].Rows.Count;
                    objSection = objRpt.PageHeaderSection1;

                    if (objSpecificRpt <= 0)
                    {
                        if (!objLocal.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = lblDescriptionText;
                            Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }

                    // The header section's txtTitle and txtDateRange objects are found by name and
                    // cast to TextObject; their Text values are set before the viewer is shown.
                    objTxtReportTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];
                    objTxtReportTitle.Text = strReportTitle;

                    objTxtDateRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    objTxtDateRange.Text = strReportDataRange;

                    // The viewer is shown modelessly, so the method continues into the finally
                    // block while the form stays open.
                    Config.g_frmCR.Show();
                }
                else
                {
                    // User mode uses a locally declared report object, so this branch does not set
                    // objRpt. It calls SPECIFIC_APPS_GET_USER_BR with the same parameter set.
                    Reports.SpecificAppUser objRptUser = new Reports.SpecificAppUser();
                    dsUHRData.Locale = Config.g_cLOCALCULTURE;
                    System.Windows.Forms.Application.DoEvents();
                    dsUHRData = objDB.SearchStoredProcedure("SPECIFIC_APPS_GET_USER_BR", cwData);
                    System.Windows.Forms.Application.DoEvents();
                    strReportTitle = "Specific Application Usage  (Users)";

                    dsUHRData.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsUHRData.Tables.Count != 0)
                        dtTable = dsUHRData.Tables[0];

                    if (dsUHRData.Tables.Count <= 0)
                    {
                        if (!objLocal.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = lblDescriptionText;
                            Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }

                    dsUHRData.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    objRptUser.Database.Tables[0].SetDataSource(dsUHRData.Tables[0]);
                    objRptUser.Database.Tables[1].SetDataSource(dsUHRData.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objRptUser;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;


                    // The user-mode row count is stored in the separate field objSpecificRptUser.
                    objSpecificRptUser = dsUHRData.Tables[0].Rows.Count;
                    objSection = objRptUser.PageHeaderSection1;



                    if (objSpecificRptUser <= 0)
                    {
                        if (!objLocal.GetApplicationTrackingStatus())
                        {
                            Config.g_frmMessageBox.lblDescription.Text = lblDescriptionText;
                            Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                        return;
                    }

                    objTxtReportTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];
                    objTxtReportTitle.Text = strReportTitle;

                    objTxtDateRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    objTxtDateRange.Text = strReportDataRange;

                    Config.g_frmCR.Show();
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException crInitException)
            {
                /*
                     * Error when the crystal report's components can't be loaded
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(crInitException) + ": " + crInitException.Message + "\r\n" + crInitException.Data + ", " + Environment.NewLine + "\r\n" + crInitException.StackTrace, 0, true);

                // Each Crystal-specific handler logs the HRESULT, message, Data and stack trace to
                // the console, then shows the same critical message. Exceptions not matched by
                // these handlers fall through to the general handler at the end.
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException crInitException)
            {
                /*
                     * Error when the crystal report's components can't be loaded
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(crInitException) + ": " + crInitException.Message + "\r\n" + crInitException.Data + ", " + Environment.NewLine + "\r\n" + crInitException.StackTrace, 0, true);

                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException crInitException)
            {
                /*
                     * Error when the crystal report's components can't be loaded
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(crInitException) + ": " + crInitException.Message + "\r\n" + crInitException.Data + ", " + Environment.NewLine + "\r\n" + crInitException.StackTrace, 0, true);

                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException crInitException)
            {
                /*
                     * Error when the crystal report's components can't be loaded
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(crInitException) + ": " + crInitException.Message + "\r\n" + crInitException.Data + ", " + Environment.NewLine + "\r\n" + crInitException.StackTrace, 0, true);

                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException crInitException)
            {
                /*
                     * Error when the crystal report's components can't be loaded
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(crInitException) + ": " + crInitException.Message + "\r\n" + crInitException.Data + ", " + Environment.NewLine + "\r\n" + crInitException.StackTrace, 0, true);

                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                /*
                     * General error
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);

                // The general handler logs in the same format but shows a shorter message. In
                // every case the method returns normally.
                Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);

            }
            finally
            {
                // Runs on every exit, including the early returns. Clearing Config.g_frmCR drops
                // only the global reference; a form already shown stays open.
                // Config.g_frmMessageBox is not cleared, so a dialog shown above stays reachable
                // through it.
                objDB = null;
                cwData = null;
                objSection = null;
                objTxtReportTitle = null;
                objTxtDateRange = null;
                dsUHRData = null;
                Config.g_frmCR = null;
                objLocal = null;
                objRpt = null;

            }
        }

        private void DomainSummary(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData)
        {
            string strFilter = "";
            // strFilterSub and strFilterRange only receive text when intOmitNoURLData is not 1.
            // Otherwise they stay empty and are still sent as parameters.
            string strFilterSub = "";
            string strFilterRange = "";
            string strReportTitle = "";
            string strReportDataRange = "";
            string strReportTimeRange = "";
            int intSortValue = intSortType;
            CrystalDecisions.CrystalReports.Engine.Section objSection;
            CrystalDecisions.CrystalReports.Engine.TextObject objTxtReportTitle, objTxtDateRange, objTxtTimeRange, objLblTimeRange;
            DataSet dsUHRData = new DataSet();
            clsReportOptions objLocal = null;
            obviTor cwData = null;
            // Separate report fields for PC and user mode; both are cleared in the finally block.
            Reports.DomnComp objRpt = null;
            Reports.DomnUser objRptUser = null;
            Config.g_frmMessageBox = null;

            try
            {
                objLocal = new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();
                string strDateQuery = objclsCustomTime.getDateQuery();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                // Unlike ActivityBySpecificAPPs, this method always uses strDateTitle and also
                // takes a time title, which decides whether the header shows a time range.
                strReportDataRange = objclsCustomTime.strDateTitle;
                strReportTimeRange = objclsCustomTime.strTimeTitle;

                intSortValue = intSortType;
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    // With selection U and date query D and intOmitNoURLData equal to 1, the
                    // condition is " AND U AND D". For any other value it is " WHERE U OR D", with
                    // strFilterSub " WHERE U" and strFilterRange " AND D".
                    if (intOmitNoURLData == 1)
                        strFilter = " AND " + strUserComp;
                    else
                    {
                        strFilter = " WHERE " + strUserComp;
                        strFilterSub = strFilter;
                    }
                }

                if (!string.IsNullOrEmpty(strDateQuery))
                {
                    if (intOmitNoURLData == 1)
                        strFilter += " AND " + strDateQuery;
                    else
                    {
                        strFilter += " OR " + strDateQuery;
                        strFilterRange = " AND " + strDateQuery;
                    }
                }

                // The limit covers the main condition and the sub-condition together. For example,
                // 20000 plus 12000 characters is rejected even though each string alone is under
                // 30000.
                if (strFilter.Length + strFilterSub.Length > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }

                objDB = new ExecuteQueries();

                cwData = new obviTor();
                // When intOmitNoURLData is not 1, every occurrence of the substring "ULT" is
                // replaced by "GV" in the condition. The sub-condition always gets this
                // replacement, but it is empty when the flag is 1.
                if (intOmitNoURLData == 1)
                    cwData.InsertParam("@STRCONDITION", strFilter);
                else
                    cwData.InsertParam("@STRCONDITION", strFilter.Replace("ULT", "GV"));
                cwData.InsertParam("@STRSUBCONDITION", strFilterSub.Replace("ULT", "GV"));
                // The range string holds only the date piece, led by " AND ", and is empty when
                // intOmitNoURLData is 1 or there is no date query.
                cwData.InsertParam("@STRRANGE", strFilterRange);
                // Sort values are offset rather than looked up. In PC mode 2 becomes 7, while 0
                // and 1 become 4 and 5. In user mode 0, 1 and 2 become 4, 5 and 6.
                if (Config.g_blnModePC)
                {
                    if (intSortValue == 2)
                        cwData.InsertParam("@INTSORT", Convert.ToString(intSortValue + 5));
                    else
                        cwData.InsertParam("@INTSORT", Convert.ToString(intSortValue + 4));
                }
                else
                    cwData.InsertParam("@INTSORT", Convert.ToString(intSortValue + 4));
                cwData.InsertParam("@STRSORT", strSort);
                cwData.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                cwData.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                cwData.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                cwData.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                cwData.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                cwData.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                cwData.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                cwData.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                cwData.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                cwData.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                // This report sends @OMIT_DATA and no @PROFILE_ID, unlike the application report.
                cwData.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

                if (Config.g_blnModePC)
                {
                    // Unlike the application report, no local-culture Locale is set before the
                    // query; only the invariant culture is applied to the returned DataSet.
                    objRpt = new Reports.DomnComp();
                    System.Windows.Forms.Application.DoEvents();
                    dsUHRData = objDB.SearchStoredProcedure("DOMAIN_SUMMARY_GET_PC_BR", cwData);
                    System.Windows.Forms.Application.DoEvents();
                    strReportTitle = "Domains Summary by PCs";

                    dsUHRData.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsUHRData.Tables.Count != 0)
                        dtTable = dsUHRData.Tables[0];

                    // With no result tables, URL tracking status (not application tracking)
                    // decides between the explanatory dialog, whose text is set inline here, and
                    // the plain "no data" box.
                    if (dsUHRData.Tables.Count <= 0)
                    {
                        if (!objLocal.GetURLTrackingStatus())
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

                    // The logo table is appended after the procedure's tables, and report tables 0
                    // and 1 are bound to DataSet tables 0 and 1, as in the application report.
                    dsUHRData.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    objRpt.Database.Tables[0].SetDataSource(dsUHRData.Tables[0]);
                    objRpt.Database.Tables[1].SetDataSource(dsUHRData.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objRpt;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    // Emptiness is checked through the report object's Rows collection after
                    // binding, not through the DataTable's row count. Zero rows take the same
                    // dialog-or-message path as a missing table.
                    if (objRpt.Rows.Count <= 0)
                    {
                        if (!objLocal.GetURLTrackingStatus())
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

                    objSection = objRpt.PageHeaderSection1;

                    objTxtReportTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];
                    objTxtReportTitle.Text = strReportTitle;

                    objTxtDateRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    objTxtDateRange.Text = strReportDataRange;

                    // An empty or null time title suppresses both the lblTimeRange label and the
                    // txtTimeRange field so the header shows no time line. Otherwise only
                    // txtTimeRange gets its text, and the label stays as the report defines it.
                    if (string.IsNullOrEmpty(strReportTimeRange))
                    {
                        objLblTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["lblTimeRange"];
                        objLblTimeRange.ObjectFormat.EnableSuppress = true;

                        objTxtTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTxtTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTxtTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTxtTimeRange.Text = strReportTimeRange;
                    }

                    // Shown modelessly; the finally block then clears the global reference while
                    // the form stays open.
                    Config.g_frmCR.Show();
                }
                else
                {
                    // User mode uses the objRptUser field and DOMAIN_SUMMARY_GET_USER_BR with the
                    // same parameter set. Its checks and header handling repeat the PC branch.
                    objRptUser = new Reports.DomnUser();
                    System.Windows.Forms.Application.DoEvents();

                    dsUHRData = objDB.SearchStoredProcedure("DOMAIN_SUMMARY_GET_USER_BR", cwData);

                    System.Windows.Forms.Application.DoEvents();
                    strReportTitle = "Domains Summary by Users";

                    dsUHRData.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsUHRData.Tables.Count != 0)
                        dtTable = dsUHRData.Tables[0];

                    if (dsUHRData.Tables.Count <= 0)
                    {
                        if (!objLocal.GetURLTrackingStatus())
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

                    dsUHRData.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    objRptUser.Database.Tables[0].SetDataSource(dsUHRData.Tables[0]);
                    objRptUser.Database.Tables[1].SetDataSource(dsUHRData.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objRptUser;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    // Same row check through the report object's Rows as in PC mode. When URL
                    // tracking is off, the dialog is shown with its link moved to (298, 58).
                    if (objRptUser.Rows.Count <= 0)
                    {
                        if (!objLocal.GetURLTrackingStatus())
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

                    objSection = objRptUser.PageHeaderSection1;

                    objTxtReportTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];
                    objTxtReportTitle.Text = strReportTitle;

                    objTxtDateRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    objTxtDateRange.Text = strReportDataRange;

                    // Same time-range rule as PC mode: an empty title hides both the label and the
                    // field, and a non-empty title fills only txtTimeRange.
                    if (string.IsNullOrEmpty(strReportTimeRange))
                    {
                        objLblTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["lblTimeRange"];
                        objLblTimeRange.ObjectFormat.EnableSuppress = true;

                        objTxtTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTxtTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTxtTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTxtTimeRange.Text = strReportTimeRange;
                    }

                    Config.g_frmCR.Show();
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException crInitException)
            {
                /*
                     * Error when the crystal report's components can't be loaded
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(crInitException) + ": " + crInitException.Message + "\r\n" + crInitException.Data + ", " + Environment.NewLine + "\r\n" + crInitException.StackTrace, 0, true);

                // Same Crystal-specific logging and critical message as in ActivityBySpecificAPPs;
                // unmatched exceptions reach the general handler below.
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException crInitException)
            {
                /*
                     * Error when the crystal report's components can't be loaded
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(crInitException) + ": " + crInitException.Message + "\r\n" + crInitException.Data + ", " + Environment.NewLine + "\r\n" + crInitException.StackTrace, 0, true);

                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException crInitException)
            {
                /*
                     * Error when the crystal report's components can't be loaded
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(crInitException) + ": " + crInitException.Message + "\r\n" + crInitException.Data + ", " + Environment.NewLine + "\r\n" + crInitException.StackTrace, 0, true);

                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException crInitException)
            {
                /*
                     * Error when the crystal report's components can't be loaded
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(crInitException) + ": " + crInitException.Message + "\r\n" + crInitException.Data + ", " + Environment.NewLine + "\r\n" + crInitException.StackTrace, 0, true);

                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException crInitException)
            {
                /*
                     * Error when the crystal report's components can't be loaded
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(crInitException) + ": " + crInitException.Message + "\r\n" + crInitException.Data + ", " + Environment.NewLine + "\r\n" + crInitException.StackTrace, 0, true);

                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                /*
                     * General error
                     */
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);

                // The general handler logs the exception and shows a shorter message. The method
                // returns normally, so the caller is not told that the report failed.
                Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs on every exit, including the early returns for an oversized condition or
                // missing data, so objDB and Config.g_frmCR are always null once this method
                // finishes.
                objDB = null;
                cwData = null;
                objSection = null;
                objTxtReportTitle = null;
                objTxtDateRange = null;
                objTxtTimeRange = null;
                objLblTimeRange = null;
                dsUHRData = null;
                objRpt = null;
                objRptUser = null;
                Config.g_frmCR = null;
                objLocal = null;
            }
        }
        
    }
}
