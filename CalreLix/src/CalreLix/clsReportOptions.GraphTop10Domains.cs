/*
 * Builds and shows two Crystal Reports charts of the top ten domains, one ranked by hits and one
 * by active browsing time, for the date and weekday time window held by a clsCustomTime object.
 * Each method turns the date condition into an AND fragment and rejects it past 200 characters. It
 * then packs the fragment, the per-weekday conditions, the idle settings and the operator values
 * into parameters for a stored procedure, and binds the procedure's first table plus a logo table
 * to the report. An empty result leads to a URL tracking prompt or a no-data message instead of a
 * report. Both methods share the class field objDB and the globals Config.g_frmMessageBox and
 * Config.g_frmCR, and any failure is logged and reported in a message box.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Windows.Forms;

namespace CalreLix
{
    partial class clsReportOptions
    {
        #region Declarations
        #endregion

        #region Reporting Methods
        /// <summary>
        /// Create top 10 domains by hits graph
        /// </summary>
        private void GraphTop10DomainsByHits(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
        {
            // strQuery holds the fragment sent as @STRCONDITION; it stays an empty string when
            // clsCustomTime supplies no date condition.
            string strQuery = "";
            string strTitle = "";
            int intRowCount = 0;
            bool isReportHeader = false;
            // The section whose text objects receive the title and range captions; it is assigned
            // only in the isReportHeader branch further down.
            Section reportSection = null;
            TextObject objTextObject = null;
            TextObject objDateRangeTextObject = null;
            TextObject objTimeRangeTextObject = null;
            TextObject objlblTimeRangeTextObject = null;
            // This empty DataSet is replaced by whatever SearchStoredProcedure returns.
            DataSet dsTempDataSet = new DataSet();
            clsReportOptions objReportOptions = null;
            // Clears the shared message box reference before the try block, so a failure before
            // the new form is created leaves no earlier form in Config.g_frmMessageBox.
            Config.g_frmMessageBox = null;
            obviTor params_table = null;
            // TOPSBOH is the report class filled here; both methods in this file reach their
            // report's tables and header objects by the same positions and names.
            CalreLix.Reports.TOPSBOH objrpt = null;
            try
            {
                #region Initializing Variables
                // A separate clsReportOptions instance is created only to ask GetURLTrackingStatus
                // when the result turns out empty.
                objReportOptions = new clsReportOptions();
                // The message box form is prepared up front, but its label and link are filled and
                // it is shown only when the URL tracking prompt is needed.
                Config.g_frmMessageBox = new frmMessageBox();
                //Set query
                string strDateQuery = objclsCustomTime.getDateQuery();
                // Switches the current thread to the configured local culture after the date query
                // is built; the culture is not restored here, so it stays in effect for later code
                // on this thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDateTitle = "";
                string strTimeTitle = "";
                // Both captions are written into the report header near the end, and an empty time
                // caption hides the time range fields altogether.
                strDateTitle = objclsCustomTime.strDateTitle;
                strTimeTitle = objclsCustomTime.strTimeTitle;
                #endregion

                #region Set Condition, Title, Row Count

                // The " AND " prefix adds five characters that count toward the 200-character
                // limit below; with no date condition strQuery stays empty and passes that check.
                if (!string.IsNullOrEmpty(strDateQuery))
                {
                    strQuery = " AND " + strDateQuery;
                }
                // Set unconditionally, so the branch further down always selects
                // ReportHeaderSection1 before its text objects are read.
                isReportHeader = true;

                // Caps the condition at 200 characters. A 196-character date query becomes 201
                // characters with the prefix and is refused, while 195 gives exactly 200 and is
                // allowed. On refusal the user is told to shrink the selection, and the method
                // returns before any database call.
                if (strQuery.Length > 200)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter",
                                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The refusal is also logged as an error so it appears in the console.
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 200, (int)BRAddin.LogTypes.Error, true);
                    return;
                }
                #endregion

                // objDB is a class field rather than a local, so the finally block resets it for
                // the whole instance.
                objDB = new EvnoLor.ExecuteQueries();
                params_table = new obviTor();
                // params_table collects the named values handed to SearchStoredProcedure;
                // @STRCONDITION carries the date fragment built above.
                params_table.InsertParam("@STRCONDITION", strQuery);
                // getCustomQuery is called with indices 0 to 6, mapped to Sunday through Saturday,
                // together with the report type, giving one weekday condition per parameter, each
                // converted to text.
                params_table.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                params_table.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                params_table.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                params_table.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                params_table.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                params_table.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                params_table.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                // The idle settings go in as decimal text; for example, an idle time of 5 becomes
                // "5".
                params_table.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                params_table.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                params_table.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                // The operator id and role come from BRAddin statics and are sent with every
                // query.
                params_table.InsertParam("@OPERATOR_ID", Convert.ToString(BRAddin.intBROperatorId));
                params_table.InsertParam("@OPERATOR_ROLE", Convert.ToString(BRAddin.intBROperatorRole));
                //Instanciate crystal report
                objrpt = new CalreLix.Reports.TOPSBOH();
                //Execute SP
                dsTempDataSet = objDB.SearchStoredProcedure("TOPTEN_DOMAINSBYHIT_GET_BR", params_table);
                
                //Set report title
                strTitle = "Top 10 Domains By Hits";
                // Setting the dataset locale to the invariant culture keeps its sorting and
                // comparisons independent of the local culture set on the thread above.
                dsTempDataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;
                // The viewer form is created before the emptiness checks, so it exists even when
                // the method returns early; the finally block drops the global reference either
                // way.
                Config.g_frmCR = new frmCrystalReport();
                if (dsTempDataSet.Tables.Count != 0)
                {
                    dtTable = dsTempDataSet.Tables[0];
                }
                // No result table at all means there is nothing to report. If URL tracking is off,
                // the prepared message box asks the user to enable it; otherwise a plain no-data
                // message appears. Either way the viewer is never shown.
                if (dsTempDataSet.Tables.Count <= 0)
                {
                    if (!objReportOptions.GetURLTrackingStatus())
                    {
                        Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                        Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                        Config.g_frmMessageBox.Show();
                    }
                    else
                    {
                        // MsgBox from Microsoft.VisualBasic is modal and uses the application
                        // title from Config.g_cSTRMSGTITLE.
                        Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    }
                    return;
                }

                // Appends the table fetched with "CLIENT_LOGO_GET"; when the procedure returned a
                // single table, this one becomes Tables[1] and feeds the report's second table.
                dsTempDataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET")); 
             
                // The report tables are matched by position, not name: report table 0 gets the
                // domain rows and report table 1 gets dataset table 1.
                objrpt.Database.Tables[0].SetDataSource(dsTempDataSet.Tables[0]);
                objrpt.Database.Tables[1].SetDataSource(dsTempDataSet.Tables[1]);

                // Hands the filled report to the viewer on the new form and turns on the viewer's
                // group tree panel.
                Config.g_frmCR.rptViewer.ReportSource = objrpt;
                Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                if (intRowCount > 0)
                {
                    ParameterField objPField = new ParameterField();
                    ParameterDiscreteValue objPDiscreteValue = new ParameterDiscreteValue();
                    objPField = (ParameterField)objrpt.ParameterFields["RowCount"];
                    objPDiscreteValue.Value = intRowCount;
                    objPField.CurrentValues.Add(objPDiscreteValue);
                }
                
                // Second emptiness check: a table can exist yet hold no rows, and the same URL
                // tracking or no-data message is shown before returning without opening the
                // viewer.
                if (dsTempDataSet.Tables[0].Rows.Count <= 0)
                {
                    if (!objReportOptions.GetURLTrackingStatus())
                    {
                        Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                        Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                        Config.g_frmMessageBox.Show();
                    }
                    else
                    {
                        Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    }
                    return;
                }
                if (isReportHeader)
                {
                    reportSection = objrpt.ReportHeaderSection1;
                }
                // Header objects are looked up by name, so the report design must keep txtTitle,
                // txtDateRange, lblTimeRange and txtTimeRange under exactly these names.
                objTextObject = (TextObject)reportSection.ReportObjects["txtTitle"];
                objTextObject.Text = strTitle;
                objDateRangeTextObject = (TextObject)reportSection.ReportObjects["txtDateRange"];
                objDateRangeTextObject.Text = strDateTitle;
                // With no time caption, both the label and the value of the time range are
                // suppressed, so the header shows no empty time line. Otherwise only the value
                // text is replaced and the label stays as designed.
                if (string.IsNullOrEmpty(strTimeTitle))
                {
                    objlblTimeRangeTextObject = (TextObject)reportSection.ReportObjects["lblTimeRange"];
                    objlblTimeRangeTextObject.ObjectFormat.EnableSuppress = true;
                    objTimeRangeTextObject = (TextObject)reportSection.ReportObjects["txtTimeRange"];
                    objTimeRangeTextObject.ObjectFormat.EnableSuppress = true;
                }
                else
                {
                    objTimeRangeTextObject = (TextObject)reportSection.ReportObjects["txtTimeRange"];
                    objTimeRangeTextObject.Text = strTimeTitle;
                }
                // Show opens the viewer modelessly and returns at once, so the window stays open
                // after the finally block clears Config.g_frmCR.
                Config.g_frmCR.Show();
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException iex)
            {
                // Each Crystal-specific handler logs the HRESULT, message, data and stack trace as
                // an error, then tells the user the report engine could not initialize. Handlers
                // are tried top to bottom.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(iex) + ": " + iex.Message + "\r\n" + iex.Data + ", " + System.Environment.NewLine + "\r\n" + iex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException eex)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(eex) + ": " + eex.Message + "\r\n" + eex.Data + ", " + System.Environment.NewLine + "\r\n" + eex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException eopex)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(eopex) + ": " + eopex.Message + "\r\n" + eopex.Data + ", " + System.Environment.NewLine + "\r\n" + eopex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException intex)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(intex) + ": " + intex.Message + "\r\n" + intex.Data + ", " + System.Environment.NewLine + "\r\n" + intex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException enex)
            {
                // EngineException is caught after the more specific Crystal handlers above it, so
                // it sees only engine errors those did not match.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(enex) + ": " + enex.Message + "\r\n" + enex.Data + ", " + System.Environment.NewLine + "\r\n" + enex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                // Any failure not matched above, including one raised by the stored procedure call
                // or the logo fetch, gets the shorter loading message after the same logging.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization error while loading.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs on every exit, including the early returns and the 200-character refusal:
                // locals and the objDB field are released, and Config.g_frmCR is cleared even
                // though a shown viewer is still open.
                objDB = null;
                params_table = null;
                reportSection = null;
                objTextObject = null;
                objDateRangeTextObject = null;
                objTimeRangeTextObject = null;
                objlblTimeRangeTextObject = null;
                dsTempDataSet = null;
                objrpt = null;
                // Only the viewer reference is cleared here; Config.g_frmMessageBox keeps pointing
                // at the form created in this call.
                Config.g_frmCR = null;
                objReportOptions = null;
            }
        }

        /// <summary>
        /// Create top 10 domains by time graph
        /// </summary>
        private void GraphTop10DomainsByBrowsingTime(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
        {
            // Follows GraphTop10DomainsByHits step for step; only the report class, the stored
            // procedure name and the title differ, so keep the two in step when changing either.
            string strQuery = "";
            string strTitle = "";
            int intRowCount = 0;
            bool isReportHeader = false;
            Section reportSection = null;
            TextObject objTextObject = null;
            TextObject objDateRangeTextObject = null;
            TextObject objTimeRangeTextObject = null;
            TextObject objlblTimeRangeTextObject = null;
            DataSet dsTempDataSet = new DataSet();
            clsReportOptions objReportOptions = null;
            Config.g_frmMessageBox = null;
            obviTor params_table = null;
            // TOPSBOT is the report class filled here, reached by the same table positions and
            // header object names as in the hits method.
            CalreLix.Reports.TOPSBOT objrpt = null;
            try
            {
                #region Initializing Variables
                objReportOptions = new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();
                //Set query
                string strDateQuery = objclsCustomTime.getDateQuery();
                // As in the hits method, the thread culture changes after the date query is built
                // and is not restored afterwards.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDateTitle = "";
                string strTimeTitle = "";
                strDateTitle = objclsCustomTime.strDateTitle;
                strTimeTitle = objclsCustomTime.strTimeTitle;
                #endregion

                #region Set Condition, Title, Row Count

                if (!string.IsNullOrEmpty(strDateQuery))
                {
                    // The five-character " AND " prefix counts toward the limit, so a
                    // 196-character date query is refused and a 195-character one passes.
                    strQuery = " AND " + strDateQuery;
                }
                isReportHeader = true;

                // Over 200 characters, the user is asked to shrink the selection, an error is
                // logged and the method returns before touching the database.
                if (strQuery.Length > 200)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter",
                                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 200, (int)BRAddin.LogTypes.Error, true);
                    return;
                }
                #endregion

                // Assigns the shared objDB field, which the finally block below resets.
                objDB = new EvnoLor.ExecuteQueries();
                params_table = new obviTor();
                params_table.InsertParam("@STRCONDITION", strQuery);
                // Weekday indices 0 to 6 again map to Sunday through Saturday, each passed with
                // the report type.
                params_table.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                params_table.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                params_table.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                params_table.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                params_table.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                params_table.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                params_table.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                params_table.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                params_table.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                params_table.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                params_table.InsertParam("@OPERATOR_ID", Convert.ToString(BRAddin.intBROperatorId));
                params_table.InsertParam("@OPERATOR_ROLE", Convert.ToString(BRAddin.intBROperatorRole));
                //Instanciate crystal report
                objrpt = new CalreLix.Reports.TOPSBOT();
                //Execute SP
                dsTempDataSet = objDB.SearchStoredProcedure("TOPTEN_DOMAINSBYTIME_GET_BR", params_table);
                
                //Set report title
                strTitle = "Top 10 Domains by Active Browsing Time";
                // Invariant locale on the dataset keeps comparisons independent of the thread
                // culture set above.
                dsTempDataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;
                Config.g_frmCR = new frmCrystalReport();
                if (dsTempDataSet.Tables.Count != 0)
                {
                    dtTable = dsTempDataSet.Tables[0];
                }
                // With no result table, either the URL tracking prompt or the no-data message is
                // shown, and the viewer is never displayed.
                if (dsTempDataSet.Tables.Count <= 0)
                {
                    if (!objReportOptions.GetURLTrackingStatus())
                    {
                        Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                        Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                        Config.g_frmMessageBox.Show();
                    }
                    else
                    {
                        Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    }
                    return;
                }

                // The logo table becomes Tables[1] when the procedure returned a single table,
                // matching report table 1 below.
                dsTempDataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
            
                // Binding is positional: domain rows go to report table 0 and the logo table to
                // report table 1.
                objrpt.Database.Tables[0].SetDataSource(dsTempDataSet.Tables[0]);
                objrpt.Database.Tables[1].SetDataSource(dsTempDataSet.Tables[1]);

                Config.g_frmCR.rptViewer.ReportSource = objrpt;
                Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                if (intRowCount > 0)
                {
                    ParameterField objPField = new ParameterField();
                    ParameterDiscreteValue objPDiscreteValue = new ParameterDiscreteValue();
                    objPField = (ParameterField)objrpt.ParameterFields["RowCount"];
                    objPDiscreteValue.Value = intRowCount;
                    objPField.CurrentValues.Add(objPDiscreteValue);
                }
                
                // A table with no rows is also treated as empty, with the same prompt or message
                // and an early return.
                if (dsTempDataSet.Tables[0].Rows.Count <= 0)
                {
                    if (!objReportOptions.GetURLTrackingStatus())
                    {
                        Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                        Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                        Config.g_frmMessageBox.Show();
                    }
                    else
                    {
                        Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    }
                    return;
                }
                if (isReportHeader)
                {
                    reportSection = objrpt.ReportHeaderSection1;
                }
                // The header object names must exist in the TOPSBOT design under exactly these
                // names.
                objTextObject = (TextObject)reportSection.ReportObjects["txtTitle"];
                objTextObject.Text = strTitle;
                objDateRangeTextObject = (TextObject)reportSection.ReportObjects["txtDateRange"];
                objDateRangeTextObject.Text = strDateTitle;
                // An empty time caption suppresses both the time label and the value; otherwise
                // only the value text is set.
                if (string.IsNullOrEmpty(strTimeTitle))
                {
                    objlblTimeRangeTextObject = (TextObject)reportSection.ReportObjects["lblTimeRange"];
                    objlblTimeRangeTextObject.ObjectFormat.EnableSuppress = true;
                    objTimeRangeTextObject = (TextObject)reportSection.ReportObjects["txtTimeRange"];
                    objTimeRangeTextObject.ObjectFormat.EnableSuppress = true;
                }
                else
                {
                    objTimeRangeTextObject = (TextObject)reportSection.ReportObjects["txtTimeRange"];
                    objTimeRangeTextObject.Text = strTimeTitle;
                }
                // Opens the viewer modelessly, so it outlives the finally block that clears
                // Config.g_frmCR.
                Config.g_frmCR.Show();
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException iex)
            {
                // Crystal-specific failures are logged with HRESULT, message and stack trace, then
                // reported as an initialization error; the handlers are tried in order.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(iex) + ": " + iex.Message + "\r\n" + iex.Data + ", " + System.Environment.NewLine + "\r\n" + iex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException eex)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(eex) + ": " + eex.Message + "\r\n" + eex.Data + ", " + System.Environment.NewLine + "\r\n" + eex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException eopex)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(eopex) + ": " + eopex.Message + "\r\n" + eopex.Data + ", " + System.Environment.NewLine + "\r\n" + eopex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException intex)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(intex) + ": " + intex.Message + "\r\n" + intex.Data + ", " + System.Environment.NewLine + "\r\n" + intex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException enex)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(enex) + ": " + enex.Message + "\r\n" + enex.Data + ", " + System.Environment.NewLine + "\r\n" + enex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                // Anything the Crystal handlers did not match ends here with the shorter loading
                // message.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization error while loading.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs on every exit path and releases the same references as in the hits method,
                // leaving an already shown viewer open.
                objDB = null;
                params_table = null;
                reportSection = null;
                objTextObject = null;
                objDateRangeTextObject = null;
                objTimeRangeTextObject = null;
                objlblTimeRangeTextObject = null;
                dsTempDataSet = null;
                objrpt = null;
                Config.g_frmCR = null;
                objReportOptions = null;
            }
        }
        #endregion
    }
}
