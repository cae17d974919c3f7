/*
 * Builds and displays two Crystal Reports charts: one ranks the ten PCs and one ranks the ten
 * users with the most active browsing time. Both methods follow the same path. They join the
 * user/computer filter and the date filter into one condition string and stop early if it is too
 * long. They then call a stored procedure with that condition, seven per-weekday parameters,
 * idle-time settings and the operator's id and role. If data comes back, they bind it and a logo
 * table to the report, fill in the header text and show the viewer form. Both share objDB,
 * Config.g_frmMessageBox, Config.g_frmCR and the thread culture, and report any exception through
 * BRAddin.SendLogToConsole and a message box.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace CalreLix
{
    internal partial class clsReportOptions
    {
        /// <summary>
        /// graph top 10 computers by browsing time (active time)
        /// </summary>
        /// <param name="strUserComp">string that contains the user and computer ids</param>
        /// <param name="intIdleStatus">int that contains the status of idle time(1 = display, 2 = exclude)</param>
        /// <param name="intDisplayUrlStatus">int that contains the status of display of idle time urls</param>
        /// <param name="intIdleTime">int that contains the value of idle time in seconds</param>
        /// <param name="dtTable">datatable where reported data will be stored</param>
        /// <param name="intReportType">int that contains reporttypeid, indicating what report to generate</param>
        /// <param name="objclsCustomTime">an instance of the class clsCustomTime</param>
        private void GraphTop10ComputersByBrowsingTime(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, 
                                                        DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
        {
            // Stays empty when neither a user/computer filter nor a date condition is supplied, so
            // an empty string is then sent as @STRCONDITION.
            string strCondition = "";
            string strReportTitle = "";
            int intRowCount = 0;

            bool booIsReportHasSubTitle = false;
            CrystalDecisions.CrystalReports.Engine.Section CR_Section = null;

            CrystalDecisions.CrystalReports.Engine.TextObject CR_lblReportTitle = null;
            CrystalDecisions.CrystalReports.Engine.TextObject CR_lblDateTitle = null;
            CrystalDecisions.CrystalReports.Engine.TextObject CR_lblTimeTitle = null;
            CrystalDecisions.CrystalReports.Engine.TextObject CR_lblTimeRange = null;
            // Starts as an empty DataSet and is replaced by whatever SearchStoredProcedure
            // returns.
            DataSet dsWeeklyReport = new DataSet();			 
            clsReportOptions objclsReportOptions = null;
            // The global message box is reset before the try and recreated as the first steps
            // inside it, so the empty-data branches below always use a new form.
            Config.g_frmMessageBox = null;
            obviTor objTable = null;
            Reports.TOPCBOT cryRpt_TOPCBOT = null;
            try
            {                
                // A separate clsReportOptions instance is created here; it is used only to ask
                // GetURLTrackingStatus which message to show when there is no data.
                objclsReportOptions = new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();
                // The date condition is read from objclsCustomTime before the thread culture is
                // switched on the next line.
                String Condition = objclsCustomTime.getDateQuery();
                // Sets the current thread's culture to Config.g_cLOCALCULTURE. Nothing in this
                // method restores it, so the setting remains after the method returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDateTitle = objclsCustomTime.strDateTitle;
                string strTimeTitle = objclsCustomTime.strTimeTitle;
                // Each non-empty part is prefixed with " AND ". For example, strUserComp "A" and
                // Condition "B" give " AND A AND B", and only a date condition "B" gives " AND B".
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                }
                if (!string.IsNullOrEmpty(Condition))
                {
                    strCondition += " AND " + Condition;
                }
                booIsReportHasSubTitle = true;
                // Guards the size of the combined condition before any database work. A
                // 30001-character condition shows the message and returns, while exactly 30000
                // characters still proceeds.
                if (strCondition.Length > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.",
                                    "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The early return still runs the finally block, which clears the locals and
                    // the global viewer reference.
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                   return;
                }
                // objDB is not declared in this method, so it is a member outside it; a new
                // EvnoLor.ExecuteQueries is assigned on each call and set to null in finally.
                objDB = new EvnoLor.ExecuteQueries();
                objTable = new obviTor();
                // Parameters are collected by name in the obviTor object and handed to
                // SearchStoredProcedure together.
                objTable.InsertParam("@STRCONDITION",strCondition);
                // getCustomQuery is called with day indexes 0 through 6 in the same order as the
                // parameter names, Sunday to Saturday, each with the same intReportType.
                objTable.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objTable.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objTable.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objTable.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objTable.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objTable.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objTable.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                // Every value is passed as a string, including the idle-time status, the URL
                // display status and the idle time in seconds.
                objTable.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objTable.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objTable.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                // The operator id and role come from static members of BRAddin, so the procedure
                // receives whoever is set there at call time.
                objTable.InsertParam("@OPERATOR_ID", Convert.ToString(BRAddin.intBROperatorId));
                objTable.InsertParam("@OPERATOR_ROLE", Convert.ToString(BRAddin.intBROperatorRole));
                // The first table of the result holds the ranked rows; the report binds to it
                // below.
                dsWeeklyReport = objDB.SearchStoredProcedure("TOPTEN_COMPUTER_GET_BR", objTable);                
                cryRpt_TOPCBOT = new Reports.TOPCBOT();
                strReportTitle = "Top 10 PCs by Active Browsing Time";
				
                // Setting Locale to the invariant culture makes the DataSet's culture-sensitive
                // operations independent of the local culture just set on the thread.
                dsWeeklyReport.Locale = System.Globalization.CultureInfo.InvariantCulture;
                // The viewer form is created before the data checks. On the empty-data paths it is
                // never shown, and finally clears the global reference.
                Config.g_frmCR = new frmCrystalReport();

                if (dsWeeklyReport.Tables.Count != 0)
                    dtTable = dsWeeklyReport.Tables[0];
                
                // No result tables at all: nothing is bound, a message is shown and the method
                // returns.
                if (dsWeeklyReport.Tables.Count <= 0) //body of table contains no records
                {
                    // When URL tracking is off, the user is told to enable it instead of just
                    // being told that no data exists.
                    if (!objclsReportOptions.GetURLTrackingStatus()) 
                    {
                        Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                        // Moves the box's link control before showing it; Show is modeless, so the
                        // method continues on to return.
                        Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298,58);
                        Config.g_frmMessageBox.Show();
                    }
                    else
                    {
                        // The VisualBasic MsgBox is modal and blocks until the user closes it.
                        Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    }
                    return;
                } 
                else
                {                    
                    // Tables.Add appends the logo table after the procedure's tables, so it is
                    // Tables[1] when the procedure returns a single table.
                    dsWeeklyReport.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    // Report table 0 gets the ranked data and report table 1 gets the table at
                    // dataset index 1; the order of the report's tables must match these indexes.
                    cryRpt_TOPCBOT.Database.Tables[0].SetDataSource(dsWeeklyReport.Tables[0]);
                    cryRpt_TOPCBOT.Database.Tables[1].SetDataSource(dsWeeklyReport.Tables[1]);
                    // The report is attached to the viewer here, but the form is shown only after
                    // the row check and header setup below.
                    Config.g_frmCR.rptViewer.ReportSource = cryRpt_TOPCBOT;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                    if (intRowCount > 0)
                    {
                        CrystalDecisions.Shared.ParameterField pfRow = new CrystalDecisions.Shared.ParameterField();
                        CrystalDecisions.Shared.ParameterDiscreteValue pdvRow = new CrystalDecisions.Shared.ParameterDiscreteValue();
                        pfRow = cryRpt_TOPCBOT.ParameterFields["RowCount"];
                        pdvRow.Value = intRowCount;
                        pfRow.CurrentValues.Add(pdvRow);
                    }


                    // Tables can exist with zero rows. This case shows the same messages as the
                    // no-table case, and the viewer, although already given its source, is not
                    // shown.
                    if (dsWeeklyReport.Tables[0].Rows.Count <= 0)//records contains no rows
                    {
                        if (!objclsReportOptions.GetURLTrackingStatus())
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
                    else
                    {
                        //setting of title information of the header of the report
                        if (booIsReportHasSubTitle)
                            CR_Section = cryRpt_TOPCBOT.ReportHeaderSection1;

                        // CR_Section holds ReportHeaderSection1, because booIsReportHasSubTitle
                        // was set true before the query. The header objects are looked up there by
                        // name and cast to TextObject, so the report template must contain text
                        // objects with these names.
                        CR_lblReportTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)CR_Section.ReportObjects["txtTitle"];
                        CR_lblReportTitle.Text = strReportTitle;
                        CR_lblDateTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)CR_Section.ReportObjects["txtDateRange"];
                        CR_lblDateTitle.Text = strDateTitle;
                        // With no time title, both the caption and the value object are
                        // suppressed, so the header shows no empty time line.
                        if (string.IsNullOrEmpty(strTimeTitle))
                        {
                            CR_lblTimeTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)CR_Section.ReportObjects["lblTimeRange"];
                            CR_lblTimeTitle.ObjectFormat.EnableSuppress = true;

                            CR_lblTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)CR_Section.ReportObjects["txtTimeRange"];
                            CR_lblTimeRange.ObjectFormat.EnableSuppress = true;
                        }
                        else
                        {
                            // Only the value text is set here; the lblTimeRange caption keeps its
                            // template text and stays visible.
                            CR_lblTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)CR_Section.ReportObjects["txtTimeRange"];
                            CR_lblTimeRange.Text = strTimeTitle;
                        }
                        // Show is modeless, so the method goes on into finally and clears
                        // Config.g_frmCR while the form stays open.
                        Config.g_frmCR.Show();
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException crInitE)
            {
                // Each Crystal exception type gets its own clause with the same logging and
                // message. Clauses are tested in order, so the general Exception clause must stay
                // last.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(crInitE) + ": " + crInitE.Message + "\r\n"
                        + crInitE.Data + ", " + Environment.NewLine + "\r\n" + crInitE.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException crInitE)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(crInitE) + ": " + crInitE.Message + "\r\n"
                                + crInitE.Data + ", " + Environment.NewLine + "\r\n" + crInitE.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException crInitE)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(crInitE) + ": " + crInitE.Message + "\r\n"
                                + crInitE.Data + ", " + Environment.NewLine + "\r\n" + crInitE.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException crInitE)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(crInitE) + ": " + crInitE.Message + "\r\n"
                        + crInitE.Data + ", " + Environment.NewLine + "\r\n" + crInitE.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException crInitE)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(crInitE) + ": " + crInitE.Message + "\r\n"
                        + crInitE.Data + ", " + Environment.NewLine + "\r\n" + crInitE.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                // Anything not matched above, including database or cast failures, is logged with
                // its HRESULT, message, Data and stack trace, then reported with a shorter
                // message.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n"
                        + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization error while loading.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs on every exit, including the early returns and after a caught exception,
                // and drops the references to the query objects, report objects and dataset.
                objDB = null;
                objTable = null;
                CR_Section = null;
                CR_lblReportTitle = null;
                CR_lblDateTitle = null;
                CR_lblTimeTitle = null;
                CR_lblTimeRange = null;
                dsWeeklyReport = null;
                cryRpt_TOPCBOT = null;
                // This clears only the global reference; a form already shown stays open and keeps
                // its report source.
                Config.g_frmCR = null;
                objclsReportOptions = null;
            }
        }

        /// <summary>
        /// graph top 10 users by browsing time (active time)
        /// </summary>
        /// <param name="strUserComp">string that contains the user and computer ids</param>
        /// <param name="intIdleStatus">int that contains the status of idle time(1 = display, 2 = exclude)</param>
        /// <param name="intDisplayUrlStatus">int that contains the status of display of idle time urls</param>
        /// <param name="intIdleTime">int that contains the value of idle time in seconds</param>
        /// <param name="dtTable">datatable where reported data will be stored</param>
        /// <param name="intReportType">int that contains reporttypeid, indicating what report to generate</param>
        /// <param name="objclsCustomTime">an instance of the class clsCustomTime</param>
        private void GraphTop10UsersByBrowsingTime(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime,
                                                        DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
        {
            // Same steps as the PC version above; the stored procedure, report class and title
            // differ.
            string strCondition = "";
            string strReportTitle = "";
            int intRowCount = 0;

            bool booIsReportHasSubTitle = false;
            CrystalDecisions.CrystalReports.Engine.Section CR_Section = null;

            CrystalDecisions.CrystalReports.Engine.TextObject CR_lblReportTitle = null;
            CrystalDecisions.CrystalReports.Engine.TextObject CR_lblDateTitle = null;
            CrystalDecisions.CrystalReports.Engine.TextObject CR_lblTimeTitle = null;
            CrystalDecisions.CrystalReports.Engine.TextObject CR_lblTimeRange = null;
            DataSet dsWeeklyReport = new DataSet();
            clsReportOptions objclsReportOptions = null;
            Config.g_frmMessageBox = null;
            obviTor objTable = null;
            Reports.TOPUBOT cryRpt_TOPUBOT = null;
            try
            {               
                // Used only to query GetURLTrackingStatus on the empty-data paths.
                objclsReportOptions = new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();
                String Condition = objclsCustomTime.getDateQuery();
                // As in the PC version, the thread culture switch happens after the date condition
                // is read and is not restored.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDateTitle = objclsCustomTime.strDateTitle;
                string strTimeTitle = objclsCustomTime.strTimeTitle;
                // Builds the same " AND "-prefixed condition, for example " AND A AND B" from a
                // user filter "A" and a date condition "B".
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                }
                if (!string.IsNullOrEmpty(Condition))
                {
                    strCondition += " AND " + Condition;
                }
                booIsReportHasSubTitle = true;
                // The same 30000-character limit applies, checked before any parameter or database
                // work.
                if (strCondition.Length > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.",
                                    "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }
                objDB = new EvnoLor.ExecuteQueries();
                objTable = new obviTor();
                // The parameter names and their order match the PC version, so both procedures
                // receive an identical set of inputs.
                objTable.InsertParam("@STRCONDITION",strCondition);
                // Day indexes 0 to 6 map Sunday through Saturday, each built for the given
                // intReportType.
                objTable.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objTable.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objTable.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objTable.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objTable.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objTable.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objTable.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                objTable.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objTable.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objTable.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objTable.InsertParam("@OPERATOR_ID", Convert.ToString(BRAddin.intBROperatorId));
                objTable.InsertParam("@OPERATOR_ROLE", Convert.ToString(BRAddin.intBROperatorRole));
                // TOPTEN_USER_GET_BR supplies the ranked user rows in its first table.
                dsWeeklyReport = objDB.SearchStoredProcedure("TOPTEN_USER_GET_BR", objTable);
                cryRpt_TOPUBOT = new Reports.TOPUBOT();
                strReportTitle = "Top 10 Users by Active Browsing Time";
				
                dsWeeklyReport.Locale = System.Globalization.CultureInfo.InvariantCulture;
                // Created before the data checks and cleared in finally whether or not it is
                // shown.
                Config.g_frmCR = new frmCrystalReport();
                if (dsWeeklyReport.Tables.Count != 0)
                    dtTable = dsWeeklyReport.Tables[0];

                // No result tables: the user sees the URL Tracking hint or the no-data message,
                // and the method returns without binding the report.
                if (dsWeeklyReport.Tables.Count <= 0) //body of table contains no records
                {
                    if (!objclsReportOptions.GetURLTrackingStatus())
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
                else
                {
                    // The logo table is appended last, so report table 1 binds to dataset index 1,
                    // which is the logo when the procedure returns a single table.
                    dsWeeklyReport.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    // The report's table order must match these two dataset indexes for the chart
                    // and logo to bind correctly.
                    cryRpt_TOPUBOT.Database.Tables[0].SetDataSource(dsWeeklyReport.Tables[0]);
                    cryRpt_TOPUBOT.Database.Tables[1].SetDataSource(dsWeeklyReport.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = cryRpt_TOPUBOT;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                    if (intRowCount > 0)
                    {
                        CrystalDecisions.Shared.ParameterField pfRow = new CrystalDecisions.Shared.ParameterField();
                        CrystalDecisions.Shared.ParameterDiscreteValue pdvRow = new CrystalDecisions.Shared.ParameterDiscreteValue();
                        pfRow = cryRpt_TOPUBOT.ParameterFields["RowCount"];
                        pdvRow.Value = intRowCount;
                        pfRow.CurrentValues.Add(pdvRow);
                    }

                    
                    // Handles a result whose first table exists but has no rows, with the same
                    // messages as the no-table case.
                    if (dsWeeklyReport.Tables[0].Rows.Count <= 0)//records contains no rows
                    {
                        if (!objclsReportOptions.GetURLTrackingStatus())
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
                    else
                    {
                        //setting of title information of the header of the report
                        if (booIsReportHasSubTitle)
                           CR_Section = cryRpt_TOPUBOT.ReportHeaderSection1;

                        // The header objects txtTitle, txtDateRange, lblTimeRange and txtTimeRange
                        // are found by name in ReportHeaderSection1 of the user report.
                        CR_lblReportTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)CR_Section.ReportObjects["txtTitle"];
                        CR_lblReportTitle.Text = strReportTitle;
                        CR_lblDateTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)CR_Section.ReportObjects["txtDateRange"];
                        CR_lblDateTitle.Text = strDateTitle;                        
                        // An empty time title hides both the time caption and its value; otherwise
                        // only the value text is replaced.
                        if (string.IsNullOrEmpty(strTimeTitle))
                        {
                            CR_lblTimeTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)CR_Section.ReportObjects["lblTimeRange"];
                            CR_lblTimeTitle.ObjectFormat.EnableSuppress = true;

                            CR_lblTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)CR_Section.ReportObjects["txtTimeRange"];
                            CR_lblTimeRange.ObjectFormat.EnableSuppress = true;
                        }
                        else
                        {
                            CR_lblTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)CR_Section.ReportObjects["txtTimeRange"];
                            CR_lblTimeRange.Text = strTimeTitle;
                        }
                        // Modeless display; the finally block then clears the global viewer
                        // reference while the form stays open.
                        Config.g_frmCR.Show();
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException crInitE)
            {
                // The Crystal-specific clauses log the HRESULT, message, Data and stack trace,
                // then show the same initialization message.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(crInitE) + ": " + crInitE.Message + "\r\n"
                        + crInitE.Data + ", " + Environment.NewLine + "\r\n" + crInitE.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException crInitE)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(crInitE) + ": " + crInitE.Message + "\r\n"
                                + crInitE.Data + ", " + Environment.NewLine + "\r\n" + crInitE.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException crInitE)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(crInitE) + ": " + crInitE.Message + "\r\n"
                                + crInitE.Data + ", " + Environment.NewLine + "\r\n" + crInitE.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException crInitE)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(crInitE) + ": " + crInitE.Message + "\r\n"
                        + crInitE.Data + ", " + Environment.NewLine + "\r\n" + crInitE.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException crInitE)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(crInitE) + ": " + crInitE.Message + "\r\n"
                        + crInitE.Data + ", " + Environment.NewLine + "\r\n" + crInitE.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                // Catch-all for errors not matched by the Crystal clauses above, with a shorter
                // message to the user.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n"
                        + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization error while loading.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs on every exit path and clears the same references as the PC version,
                // including the global viewer form.
                objDB = null;
                objTable = null;
                CR_Section = null;
                CR_lblReportTitle = null;
                CR_lblDateTitle = null;
                CR_lblTimeTitle = null;
                CR_lblTimeRange = null;
                dsWeeklyReport = null;
                cryRpt_TOPUBOT = null;
                Config.g_frmCR = null;
                objclsReportOptions = null;
            }
        }
    }
}
