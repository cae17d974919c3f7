/*
 * Builds and shows the bandwidth reports: a daily summary and a total summary, each by PC or by
 * user depending on Config.g_blnModePC. Both methods follow the same path. They read the date
 * query and titles from the clsCustomTime object, offer to turn on bandwidth tracking, and
 * assemble the SQL condition strings. These go, with sort, idle and weekday values, into an
 * obviTor parameter set for a stored procedure; the result is checked, given the client logo
 * table, bound to a Crystal report whose page header is filled, and shown in a frmCrystalReport
 * window. Both methods share the objDB field and the Config.g_frmCR and
 * Config.g_frmMessagebox_bandwidth globals, which each call replaces with new instances. Errors
 * are logged through BRAddin.SendLogToConsole and reported in a message box rather than rethrown.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using EvnoLor;
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Globalization;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CalreLix.Reports;

namespace CalreLix
{
    partial class clsReportOptions
    {
        #region Bandwidth Reports

        /// <summary>
        /// Displays the bandwidth summary report
        /// </summary>
        /// <param name="strUserComp">Query Condition</param>
        /// <param name="dtTable">Contains the data required to generate the report</param>
        /// <param name="objclsCustomTime">Custom Time</param>
        private void BandwidthSummary(string strUserComp, int intSortType, string strSort,
                                         int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable,
                                         int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData)
        {
            // The three condition strings start empty and are built only from non-empty inputs.
            // With no user/computer condition and no date query, all three SQL parameters are sent
            // as empty strings.
            string strRange = "";
            string strFilter = "";
            string strURLFilter = "";
            string strReportTitle = "";
            int intUser = 0;
            int intRowCount = 0;
            // The header objects are declared outside the try so the finally block can clear them
            // whatever path the method takes.
            Section objPageHeaderSecObj = null;
            TextObject objTitleObj = null;
            TextObject objDateRangeObj = null;
            TextObject objTimeRangeObj = null;
            TextObject objLblTimeRangeObj = null;
            DataSet objDataSet = new DataSet();
            clsReportOptions objclsReportOptions = null;
            obviTor objtabParam = null;

            // Clears the generic message box global; this method uses
            // Config.g_frmMessagebox_bandwidth instead, which is created fresh at the start of the
            // try.
            Config.g_frmMessageBox = null;


            try
            {
                // A separate clsReportOptions instance is created only to ask for the tracking
                // status; the enable call further down runs on the current instance instead.
                objclsReportOptions = new clsReportOptions();
                Config.g_frmMessagebox_bandwidth = new frmMessagebox_bandwidth();
                // getDateQuery is called before the thread culture is switched to
                // Config.g_cLOCALCULTURE, so any culture-dependent formatting inside it uses the
                // culture the thread had on entry.
                string strQuery = objclsCustomTime.getDateQuery();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                // The date and time titles read here are reused for the header text at the end; an
                // empty time title is what later hides the time range fields.
                string strRangeTitle = objclsCustomTime.strDateTitle;
                string strTimeRangeTitle = objclsCustomTime.strTimeTitle;


                String strTrackingMessage = Environment.NewLine + "Tracking Options > " + "\"Enable Bandwidth Tracking\"";
                // If tracking is off, the user is asked once. Answering Yes stores the enabled
                // flag through UpdateEnableBandwidthTracking(1) and then blocks on the modal
                // bandwidth dialog. Either answer lets the report continue with whatever data
                // already exists.
                if (!objclsReportOptions.GetBandwidthTrackingStatus())
                {
                    if (MessageBox.Show("Bandwidth tracking is not enabled. Would you like to enable it?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        UpdateEnableBandwidthTracking(1);
                        Config.g_frmMessagebox_bandwidth.ShowDialog();
                    }
                }

                // intOmitNoURLData chooses between two shapes of condition. With 1, each part is
                // prefixed by AND: user condition X and date query Q give " AND X AND Q", and the
                // sub-condition and range stay empty. Otherwise the user part starts a WHERE and
                // is copied to the sub-condition, while the date part is joined to the range with
                // OR and also kept alone with AND: " WHERE X OR Q", " WHERE X", " AND Q".
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    if (intOmitNoURLData == 1)
                    {
                        strRange = " AND " + strUserComp;
                    }
                    else
                    {
                        strRange = " WHERE " + strUserComp;
                        strURLFilter = strRange;
                    }
                }
                // If only a date query is present in the non-omit mode, strRange becomes " OR Q"
                // with no WHERE in front, because the WHERE comes only from the user/computer
                // condition.
                if (!string.IsNullOrEmpty(strQuery))
                {
                    if (intOmitNoURLData == 1)
                    {
                        strRange = strRange + " AND " + strQuery;
                    }
                    else
                    {
                        strRange = strRange + " OR " + strQuery;
                        strFilter = " AND " + strQuery;
                    }
                }


                // intUser only copies the sort type so the mode-dependent offset below can be
                // added to it.
                intUser = intSortType;

                // Guards the combined size of the two condition strings; more than 30000
                // characters aborts with a message and a log entry before any database object is
                // created. Example: a 16000-character strRange plus a 15000-character strURLFilter
                // totals 31000 and is rejected. In omit mode strURLFilter is empty, so only
                // strRange counts.
                if ((strRange.Length + strURLFilter.Length) > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }


                // objDB is a class field rather than a local, so it is replaced here and cleared
                // in finally for the whole instance.
                objDB = new EvnoLor.ExecuteQueries();
                objtabParam = new obviTor();
                if (intOmitNoURLData == 1)
                {
                    // In omit mode the condition goes through unchanged. In the other mode every
                    // case-sensitive occurrence of ULT in it is replaced with GV. The
                    // sub-condition is always rewritten this way, and the date-only strFilter
                    // never is.
                    objtabParam.InsertParam("@STRCONDITION", strRange);
                }
                else
                {
                    objtabParam.InsertParam("@STRCONDITION", strRange.Replace("ULT", "GV"));
                }
                objtabParam.InsertParam("@STRSUBCONDITION", strURLFilter.Replace("ULT", "GV"));
                objtabParam.InsertParam("@STRRANGE", strFilter);

                // The sort code sent to the procedure is the caller's sort type offset by 6 in PC
                // mode and by 7 in user mode, so sort type 2 becomes "8" for PCs and "9" for
                // users.
                if (Config.g_blnModePC)
                {
                    objtabParam.InsertParam("@INTSORT", Convert.ToString(intUser + 6));
                }
                else
                {
                    objtabParam.InsertParam("@INTSORT", Convert.ToString(intUser + 7));
                }

                objtabParam.InsertParam("@STRSORT", strSort);
                // All seven weekday parameters are passed as empty strings on every call; no
                // weekday filter is built here.
                objtabParam.InsertParam("@STRSUNDAY", "");
                objtabParam.InsertParam("@STRMONDAY", "");
                objtabParam.InsertParam("@STRTUESDAY", "");
                objtabParam.InsertParam("@STRWEDNESDAY", "");
                objtabParam.InsertParam("@STRTHURSDAY", "");
                objtabParam.InsertParam("@STRFRIDAY", "");
                objtabParam.InsertParam("@STRSATURDAY", "");
                // The idle settings and the omit flag are sent as their decimal string forms; for
                // example, an idle time of 15 becomes "15".
                objtabParam.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objtabParam.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objtabParam.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objtabParam.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

                //Display the bandwidth summary by computer
                if (Config.g_blnModePC)
                {
                    // The report document is created before the stored procedure runs; if either
                    // data check below fails, it is dropped without being shown.
                    BWHSUMCOMP objRptDocObj = new BWHSUMCOMP();
                    // DoEvents before and after the stored procedure call lets the window process
                    // pending messages while this method runs the query synchronously.
                    Application.DoEvents();

                    // The daily PC data comes from BANDWIDTH_SUM_GET_PC_BR using the parameter set
                    // built above; the returned DataSet replaces the empty one created at the top.
                    objDataSet = objDB.SearchStoredProcedure("BANDWIDTH_SUM_GET_PC_BR", objtabParam);
                    Application.DoEvents();
                    strReportTitle = "Daily Bandwidth Usage by PCs";
                    // The result DataSet is set to the invariant culture while the thread runs
                    // under the local culture set earlier, so comparisons inside the DataSet don't
                    // follow the user's locale.
                    objDataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    // A new viewer form replaces Config.g_frmCR before the data check, so a run
                    // that ends in the no-data message leaves the global pointing at an unshown
                    // form until finally clears it.
                    Config.g_frmCR = new frmCrystalReport();
                    if (objDataSet.Tables.Count != 0)
                    {
                        dtTable = objDataSet.Tables[0];
                    }

                    // BWSumDateDataCheck judges the raw procedure result before the logo table is
                    // appended. A false result shows the no-data message and returns, and finally
                    // still runs.
                    if (!BWSumDateDataCheck(objDataSet))
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }

                    // The logo table from CLIENT_LOGO_GET is appended after the procedure's
                    // tables, so report table 1 receives the logo only when the procedure returned
                    // exactly one table; with more, it gets the procedure's second table instead.
                    objDataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    objRptDocObj.Database.Tables[0].SetDataSource(objDataSet.Tables[0]);
                    objRptDocObj.Database.Tables[1].SetDataSource(objDataSet.Tables[1]);
                    // The viewer is given the report and its group tree is shown, but the form
                    // stays hidden until the header has been filled.
                    Config.g_frmCR.rptViewer.ReportSource = objRptDocObj;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    if (intRowCount > 0)
                    {
                        //total number of rows in db
                        ParameterField paramLogin = new ParameterField();
                        ParameterDiscreteValue paramLoginValue = new ParameterDiscreteValue();
                        paramLogin = objRptDocObj.ParameterFields["RowCount"];
                        paramLoginValue.Value = intRowCount;
                        paramLogin.CurrentValues.Add(paramLoginValue);
                    }

                    // A second emptiness check works on the rows of the bound report itself. Zero
                    // rows gives the same no-data message even when the DataSet check passed.
                    if (objRptDocObj.Rows.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }


                    objPageHeaderSecObj = objRptDocObj.PageHeaderSection1;
                    // Text objects are fetched by name from the page header and cast to
                    // TextObject. If txtTitle, txtDateRange, lblTimeRange or txtTimeRange is
                    // renamed in the report layout, these lookups fail and the run lands in one of
                    // the catch blocks.
                    objTitleObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtTitle"];
                    objTitleObj.Text = strReportTitle;
                    objDateRangeObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtDateRange"];
                    objDateRangeObj.Text = strRangeTitle;
                    // With no time title, both the time range label and its value are suppressed,
                    // so the header shows neither the label nor an empty value. Otherwise only the
                    // value text is set and the label keeps its layout text.
                    if (string.IsNullOrEmpty(strTimeRangeTitle))
                    {
                        objLblTimeRangeObj = (TextObject)objPageHeaderSecObj.ReportObjects["lblTimeRange"];
                        objLblTimeRangeObj.ObjectFormat.EnableSuppress = true;
                        objTimeRangeObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtTimeRange"];
                        objTimeRangeObj.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTimeRangeObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtTimeRange"];
                        objTimeRangeObj.Text = strTimeRangeTitle;
                    }
                    // Show is modeless, so the method returns while the report window stays open.
                    // The finally block then clears the global reference, which does not close the
                    // form.
                    Config.g_frmCR.Show();
                }


                    //Display the bandwidth summary by user
                    else
                    {
                        // The user branch mirrors the PC branch step for step, differing only in
                        // the BWHSUMUSER document, the BANDWIDTH_SUM_GET_USER_BR procedure and the
                        // title. A change to the shared steps has to be made in both branches to
                        // keep them alike.
                        BWHSUMUSER objRptDocObj = new BWHSUMUSER();
                        Application.DoEvents();

                        objDataSet = objDB.SearchStoredProcedure("BANDWIDTH_SUM_GET_USER_BR", objtabParam);
                        Application.DoEvents();
                        strReportTitle = "Daily Bandwidth Usage by Users";
                        objDataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;
                        Config.g_frmCR = new frmCrystalReport();
                        if (objDataSet.Tables.Count != 0)
                        {
                            dtTable = objDataSet.Tables[0];
                        }

                        if (!BWSumDateDataCheck(objDataSet))
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                            return;
                        }

                        objDataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                        objRptDocObj.Database.Tables[0].SetDataSource(objDataSet.Tables[0]);
                        objRptDocObj.Database.Tables[1].SetDataSource(objDataSet.Tables[1]);
                        Config.g_frmCR.rptViewer.ReportSource = objRptDocObj;
                        Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                        if (intRowCount > 0)
                        {
                            //total number of rows in db
                            ParameterField paramLogin = new ParameterField();
                            ParameterDiscreteValue paramLoginValue = new ParameterDiscreteValue();

                            paramLogin = objRptDocObj.ParameterFields["RowCount"];
                            paramLoginValue.Value = intRowCount;
                            paramLogin.CurrentValues.Add(paramLoginValue);
                        }

                        if (objRptDocObj.Rows.Count <= 0)
                        {
                            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                            return;
                        }

                        objPageHeaderSecObj = objRptDocObj.PageHeaderSection1;
                        objTitleObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtTitle"];
                        objTitleObj.Text = strReportTitle;
                        objDateRangeObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtDateRange"];
                        objDateRangeObj.Text = strRangeTitle;
                        if (string.IsNullOrEmpty(strTimeRangeTitle))
                        {
                            objLblTimeRangeObj = (TextObject)objPageHeaderSecObj.ReportObjects["lblTimeRange"];
                            objLblTimeRangeObj.ObjectFormat.EnableSuppress = true;
                            objTimeRangeObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtTimeRange"];
                            objTimeRangeObj.ObjectFormat.EnableSuppress = true;
                        }
                        else
                        {
                            objTimeRangeObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtTimeRange"];
                            objTimeRangeObj.Text = strTimeRangeTitle;
                        }
                        Config.g_frmCR.Show();
                    }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
            {
                // Each handler logs the HRESULT from Marshal.GetHRForException, the message, the
                // Data collection and the stack trace, then shows a modal error. Nothing is
                // rethrown, so the caller gets no signal that the report failed.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (EngineException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                // The general handler catches everything the Crystal-specific handlers above do
                // not, such as database or null-reference errors, and shows a shorter message.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // finally runs after every return in the try as well as after each catch. It
                // clears the locals, the objDB field and the Config.g_frmCR global.
                objDB = null;
                objtabParam = null;
                if (objPageHeaderSecObj != null) objPageHeaderSecObj = null;
                if (objTitleObj != null) objTitleObj = null;
                if (objDateRangeObj != null) objDateRangeObj = null;
                if (objTimeRangeObj != null) objTimeRangeObj = null;
                if (objLblTimeRangeObj != null) objLblTimeRangeObj = null;
                objDataSet = null;
                if (Config.g_frmCR != null) Config.g_frmCR = null;
                objclsReportOptions = null;
            }
        }


        /// <summary>
        /// Display bandwidth total summary
        /// </summary>
        /// <param name="strUserComp">Query Condition</param>
        /// <param name="dtTable">Contains the data required to generate the report</param>
        /// <param name="objclsCustomTime">Custom Time</param>
        private void BandwidthTotalSummary(string strUserComp, int intSortType, string strSort,
                                          int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable,
                                          int intReportType, clsCustomTime objclsCustomTime)
        {


            // Follows the same sequence as BandwidthSummary but has no omit flag. The condition
            // always takes the WHERE/OR shape, both condition strings are always rewritten from
            // ULT to GV, and no @OMIT_DATA parameter is sent.
            string strRange = "";
            string strFilter = "";
            string strURLFilter = "";
            string strReportTitle = "";
            int intUser = 0;
            int intRowCount = 0;
            Section objPageHeaderSecObj = null;


            TextObject objTitleObj = null;
            TextObject objDateRangeObj = null;
            DataSet objDataSet = new DataSet();
            clsReportOptions objclsReportOptions = null;
            obviTor objtabParam = null;
            Config.g_frmMessageBox = null;

            try
            {
                // Setup, the tracking prompt and culture handling are the same as in
                // BandwidthSummary, including calling getDateQuery before the culture switch.
                objclsReportOptions = new clsReportOptions();
                Config.g_frmMessagebox_bandwidth = new frmMessagebox_bandwidth();
                string strQuery = objclsCustomTime.getDateQuery();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strRangeTitle = objclsCustomTime.strDateTitle;
                string strTimeRangeTitle = objclsCustomTime.strTimeTitle;

                String strTrackingMessage = Environment.NewLine + "Tracking Options > " + "\"Enable Bandwidth Tracking\"";
                if (!objclsReportOptions.GetBandwidthTrackingStatus())
                {
                    if (MessageBox.Show("Bandwidth tracking is not enabled. Would you like to enable it?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        UpdateEnableBandwidthTracking(1);
                        Config.g_frmMessagebox_bandwidth.ShowDialog();
                    }
                }

                // Example: user condition X and date query Q give strRange " WHERE X OR Q",
                // strURLFilter " WHERE X" and strFilter " AND Q". With no user condition, strRange
                // is just " OR Q".
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strRange = " WHERE " + strUserComp;
                    strURLFilter = strRange;
                }
                if (!string.IsNullOrEmpty(strQuery))
                {
                    strRange = strRange + " OR " + strQuery;
                    strFilter = " AND " + strQuery;
                }


                intUser = intSortType;

                // This is the same 30000-character guard as in the daily summary. Here
                // strURLFilter is filled whenever a user condition exists, so a 10000-character
                // condition alone already adds over 20000 characters toward the limit.
                if ((strRange.Length + strURLFilter.Length) > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }


                objDB = new EvnoLor.ExecuteQueries();
                objtabParam = new obviTor();

                objtabParam.InsertParam("@STRCONDITION", strRange.Replace("ULT", "GV"));
                objtabParam.InsertParam("@STRSUBCONDITION", strURLFilter.Replace("ULT", "GV"));
                objtabParam.InsertParam("@STRRANGE", strFilter);

                // The sort offsets match the daily summary: 6 in PC mode, 7 in user mode.
                if (Config.g_blnModePC)
                {
                    objtabParam.InsertParam("@INTSORT", Convert.ToString(intUser + 6));
                }
                else
                {
                    objtabParam.InsertParam("@INTSORT", Convert.ToString(intUser + 7));
                }

                objtabParam.InsertParam("@STRSORT", strSort);
                objtabParam.InsertParam("@STRSUNDAY", "");
                objtabParam.InsertParam("@STRMONDAY", "");
                objtabParam.InsertParam("@STRTUESDAY", "");
                objtabParam.InsertParam("@STRWEDNESDAY", "");
                objtabParam.InsertParam("@STRTHURSDAY", "");
                objtabParam.InsertParam("@STRFRIDAY", "");
                objtabParam.InsertParam("@STRSATURDAY", "");
                objtabParam.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objtabParam.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objtabParam.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

                //Display the bandwidth summary by computer totals
                if (Config.g_blnModePC)
                {
                    // PC totals use BWHTOTSUMCOMP with BANDWIDTH_TOT_SUM_GET_PC_BR, and the result
                    // is checked with BWTotSumDataCheck instead of the daily check.
                    BWHTOTSUMCOMP objRptDocObj = new BWHTOTSUMCOMP();
                    Application.DoEvents();

                    objDataSet = objDB.SearchStoredProcedure("BANDWIDTH_TOT_SUM_GET_PC_BR", objtabParam);
                    Application.DoEvents();
                    strReportTitle = "Bandwidth Summary by PC";
                    objDataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;

                    Config.g_frmCR = new frmCrystalReport();
                    if (objDataSet.Tables.Count != 0)
                    {
                        dtTable = objDataSet.Tables[0];

                    }

                    // BWTotSumDataCheck, like the daily check, runs on the raw result before the
                    // logo table is added; a false result returns through finally.
                    if (!BWTotSumDataCheck(objDataSet))
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }

                    // As in the daily report, the logo lands at table index 1 only if the
                    // procedure returned a single table.
                    objDataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    objRptDocObj.Database.Tables[0].SetDataSource(objDataSet.Tables[0]);
                    objRptDocObj.Database.Tables[1].SetDataSource(objDataSet.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objRptDocObj;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    if (intRowCount > 0)
                    {
                        //total number of rows in db
                        ParameterField paramLogin = new ParameterField();
                        ParameterDiscreteValue paramLoginValue = new ParameterDiscreteValue();
                        paramLogin = objRptDocObj.ParameterFields["RowCount"];
                        paramLoginValue.Value = intRowCount;
                        paramLogin.CurrentValues.Add(paramLoginValue);
                    }

                    // This check works on the rows of the bound report, as in the daily summary.
                    if (objRptDocObj.Rows.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }

                    // Totals reports take their header from Section1 and set only the title and
                    // the date range; there is no time range field to fill or suppress.
                    objPageHeaderSecObj = objRptDocObj.Section1;
                    objTitleObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtTitle"];
                    objTitleObj.Text = strReportTitle;
                    objDateRangeObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtDateRange"];
                    objDateRangeObj.Text = strRangeTitle;
                    // The form is shown modeless and the method returns, after which finally drops
                    // the global reference.
                    Config.g_frmCR.Show();
                }
                else
                {
                    // User totals repeat the PC totals steps with BWHTOTSUMUSER,
                    // BANDWIDTH_TOT_SUM_GET_USER_BR and their own title.
                    BWHTOTSUMUSER objRptDocObj = new BWHTOTSUMUSER();
                    Application.DoEvents();

                    objDataSet = objDB.SearchStoredProcedure("BANDWIDTH_TOT_SUM_GET_USER_BR", objtabParam);
                    Application.DoEvents();
                    strReportTitle = "Bandwidth Summary by User";
                    objDataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;

                    Config.g_frmCR = new frmCrystalReport();
                    if (objDataSet.Tables.Count != 0)
                    {
                        dtTable = objDataSet.Tables[0];
                    }

                    if (!BWTotSumDataCheck(objDataSet))
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }

                    objDataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    objRptDocObj.Database.Tables[0].SetDataSource(objDataSet.Tables[0]);
                    objRptDocObj.Database.Tables[1].SetDataSource(objDataSet.Tables[1]);

                    Config.g_frmCR.rptViewer.ReportSource = objRptDocObj;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    if (intRowCount > 0)
                    {
                        //total number of rows in db
                        ParameterField paramLogin = new ParameterField();
                        ParameterDiscreteValue paramLoginValue = new ParameterDiscreteValue();

                        paramLogin = objRptDocObj.ParameterFields["RowCount"];
                        paramLoginValue.Value = intRowCount;
                        paramLogin.CurrentValues.Add(paramLoginValue);
                    }

                    if (objRptDocObj.Rows.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }

                    objPageHeaderSecObj = objRptDocObj.Section1;
                    objTitleObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtTitle"];
                    objTitleObj.Text = strReportTitle;
                    objDateRangeObj = (TextObject)objPageHeaderSecObj.ReportObjects["txtDateRange"];
                    objDateRangeObj.Text = strRangeTitle;
                    Config.g_frmCR.Show();
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
            {
                // Error handling matches the daily summary. The Crystal-specific exceptions share
                // the reinstall message, anything else gets the general loading message, and none
                // is rethrown.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (EngineException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Cleanup mirrors the daily summary and also runs after the early size-limit and
                // no-data returns.
                objDB = null;
                objtabParam = null;
                if (objPageHeaderSecObj != null) objPageHeaderSecObj = null;
                if (objTitleObj != null) objTitleObj = null;
                if (objDateRangeObj != null) objDateRangeObj = null;
                objDataSet = null;
                if (Config.g_frmCR != null) Config.g_frmCR = null;
                objclsReportOptions = null;
            }
        }
        #endregion



    }
}
