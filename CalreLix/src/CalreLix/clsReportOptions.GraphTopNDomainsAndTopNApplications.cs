/*
 * Builds and shows two Crystal Reports top-N charts: domains ranked by total browsing time, and
 * applications ranked by active time. Each has a PC variant and a user variant, and
 * Config.g_blnModePC picks between them. Each method checks N, prefixes the user/computer and date
 * conditions with " AND ", and rejects an oversized condition. It then packs the conditions, a
 * sort code, one time filter per weekday and the idle settings into an obviTor parameter set and
 * runs a stored procedure through the shared objDB field. The result tables and a client logo
 * table are bound to the report, N is set as its RowCount parameter, and the header text is filled
 * before the shared Config.g_frmCR viewer is shown.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices; //required by Addin
using EvnoLor; //for general exception and other handling
using System.Collections;//for sorting a string array
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared; //required by CR
using CrystalDecisions.Windows.Forms;//required by CR ParameterDictionary


namespace CalreLix
{
    partial class clsReportOptions
    {
        /// <summary>
        /// Shows the top-N domains by total browsing time. intTopN is N, intSortType 0 and 1 are
        /// swapped before being sent, and objclsCustomTime supplies the date condition, the date
        /// and time titles and one time filter per weekday. Every outcome, including a bad N and
        /// empty results, reaches the user as a message box rather than a return value or an
        /// exception.
        /// </summary>
        private void GraphTopNDomainsbyBrowsingTime(String strUserComp, int intSortType, String strSort, int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, System.Data.DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
        {
            string strCondition = "";
            string strReportTitle = "";
            int intSort = 0;
            int intCount = 0;

            // Holds whichever report section carries the title, date and time text; the PC and
            // user reports take it from different sections.
            Section sectionReportFooter = null;

            TextObject txtReportTitle = null;
            TextObject txtDateRange = null;
            TextObject txtTimeRange = null;
            TextObject txtTimeRangeLabel = null;

            DataSet dsReportSource = new DataSet();
            // Config.g_frmMessageBox is shared state; it is reset here and a new form is created
            // inside try.
            Config.g_frmMessageBox = null;
            obviTor objParams = null;

            try
            {
                clsReportOptions objclsReportOptions = new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();

                // Built before the thread culture is changed below, so any formatting in
                // getDateQuery that depends on the current culture sees the culture the thread had
                // on entry.
                String strSelectionDate = objclsCustomTime.getDateQuery();

                // The configured local culture applies for the rest of the method and is not
                // restored afterwards.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                String strDateTitle = objclsCustomTime.strDateTitle;
                // An empty or null time title later hides both the time range label and its value
                // in the report header.
                String strTimeTitle = (objclsCustomTime.strTimeTitle);
                intSort = intSortType;

                // intCount takes the value of intTopN; the range check below is what rejects
                // unusable values.
                if (int.TryParse(Convert.ToString(intTopN), out intCount) == false)
                {

                    Microsoft.VisualBasic.Interaction.MsgBox("The Number 'N' should be a valid number.", Microsoft.VisualBasic.MsgBoxStyle.Exclamation, Config.g_cSTRMSGTITLE);
                    return;
                }

                // N must be at least 1; with 0 or a negative N a message is shown and no query
                // runs.
                if (intCount < 1)
                {
                    Microsoft.VisualBasic.Interaction.MsgBox("The Number 'N' should be greater than zero.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    return;
                }

                // A null or empty selection leaves strCondition empty, so the procedure gets no
                // extra user/computer filter; otherwise the text is prefixed with " AND ".
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                }
                // The date condition from objclsCustomTime is prefixed the same way and goes to
                // @STRDATECONDITION.
                if (!string.IsNullOrEmpty(strSelectionDate))
                {
                    strSelectionDate = " AND " + strSelectionDate;
                }
                // The condition's length is counted twice, so a condition longer than 15000
                // characters (15001 + 15001 = 30002) stops here with a message and a console log
                // entry. The date condition is not counted.
                if (strCondition.Length + strCondition.Length > 30000)
                {
                    System.Windows.Forms.MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }

                // Swaps sort types 0 and 1 and passes any other value through. The value is sent
                // as intSort + 2, so intSortType 0 sends "3", 1 sends "2" and 2 would send "4".
                if (intSort == 0)
                {
                    intSort = 1;
                }
                else if (intSort == 1)
                {
                    intSort = 0;
                }

                // objDB is a field of the class, not a local; it is replaced on each call and
                // cleared in finally.
                objDB = new ExecuteQueries();

                objParams = new obviTor();

                // For the first condition, every occurrence of the text ULT anywhere in the string
                // becomes GV, while @STRCONDITION2 keeps the original. An empty condition stays
                // empty in both.
                objParams.InsertParam("@STRCONDITION1", strCondition.Replace("ULT", "GV"));
                objParams.InsertParam("@STRCONDITION2", strCondition);
                objParams.InsertParam("@STRDATECONDITION", strSelectionDate);
                objParams.InsertParam("@TOPCOUNT", Convert.ToString(intCount));
                objParams.InsertParam("@INTSORT", Convert.ToString(intSort + 2));
                objParams.InsertParam("@STRSORT", strSort);
                // One time-of-day filter per weekday, Sunday (0) through Saturday (6), each built
                // by objclsCustomTime for intReportType.
                objParams.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objParams.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objParams.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objParams.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objParams.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objParams.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objParams.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                // The idle settings are passed as strings. obviTor parameters here are all
                // given as text, including numeric values.
                objParams.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objParams.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objParams.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

                // The global mode flag picks the report class, the stored procedure and the title
                // suffix. Both branches otherwise follow the same steps, apart from the section
                // that holds the header text.
                if (Config.g_blnModePC == true)
                {
                    Reports.GRAPHTNSBBTCWA objReport = new Reports.GRAPHTNSBBTCWA();

                    // Runs the procedure with the parameters built above and replaces the empty
                    // DataSet created at the start.
                    dsReportSource = objDB.SearchStoredProcedure("DOMAIN_BYBROWSING_GET_PCMODE_BR", objParams);

                    // With N = 10 the title reads "Top 10 Domains by Total Time (PCs)".
                    strReportTitle = "Top " + intCount + " Domains by Total Time (PCs)";
                    // The returned set compares strings under the invariant culture, independent
                    // of the thread culture set earlier.
                    dsReportSource.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    // A new viewer form is stored in the shared Config.g_frmCR before any data
                    // check, so it exists even when there is nothing to show; finally clears the
                    // field either way.
                    Config.g_frmCR = new frmCrystalReport();

                    if (dsReportSource.Tables.Count != 0)
                    {
                        dtTable = dsReportSource.Tables[0];
                    }

                    // Reached only when the procedure returned at least one table; otherwise the
                    // same no-data message is shown.
                    if (dsReportSource.Tables.Count > 0)
                    {
                        // The logo table is appended after the procedure's tables, so when the
                        // procedure returns one table the logo becomes Tables[1], the table that
                        // report table 1 is bound to. Binding is by position, so the table order
                        // must match the report's.
                        dsReportSource.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                        objReport.Database.Tables[0].SetDataSource(dsReportSource.Tables[0]);
                        objReport.Database.Tables[1].SetDataSource(dsReportSource.Tables[1]);

                        Config.g_frmCR.rptViewer.ReportSource = objReport;

                        // The group tree is shown and drill-down is turned off for this chart.
                        Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                        Config.g_frmCR.rptViewer.EnableDrillDown = false;

                        // N is at least 1 by this point, so this block always runs and passes N to
                        // the report's RowCount parameter as a single discrete value.
                        if (intCount > 0)
                        {

                            ParameterField objParameterFields = new ParameterField();
                            ParameterDiscreteValue objParameterDiscreteValue = new ParameterDiscreteValue();

                            objParameterFields = objReport.ParameterFields["RowCount"];

                            objParameterDiscreteValue.Value = intCount;
                            objParameterFields.CurrentValues.Add(objParameterDiscreteValue);
                        }
                        // Rows counts what the report holds after binding; with zero rows the
                        // no-data message is shown and the viewer is never displayed.
                        if (objReport.Rows.Count > 0)
                        {
                            // In the PC report the title, date and time text objects are in
                            // Section2; each name looked up must match an object in that section.
                            sectionReportFooter = objReport.Section2;

                            txtReportTitle = (TextObject)sectionReportFooter.ReportObjects["txtTitle"];
                            txtReportTitle.Text = strReportTitle;

                            txtDateRange = (TextObject)sectionReportFooter.ReportObjects["txtDateRange"];
                            txtDateRange.Text = strDateTitle;

                            // With no time title, both the label and the value are suppressed so
                            // no empty heading appears. With a title, only the value text is set
                            // and the label keeps its designed text.
                            if (String.IsNullOrEmpty(strTimeTitle))
                            {
                                txtTimeRangeLabel = (TextObject)sectionReportFooter.ReportObjects["lblTimeRange"];
                                txtTimeRangeLabel.ObjectFormat.EnableSuppress = true;

                                txtTimeRange = (TextObject)sectionReportFooter.ReportObjects["txtTimeRange"];
                                txtTimeRange.ObjectFormat.EnableSuppress = true;
                            }
                            else
                            {
                                txtTimeRange = (TextObject)sectionReportFooter.ReportObjects["txtTimeRange"];
                                txtTimeRange.Text = strTimeTitle;
                            }

                            // Show returns at once, so the method goes on to finally while the
                            // viewer stays open.
                            Config.g_frmCR.Show();

                        }
                        else
                        {
                            Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                    }
                    else
                    {
                        Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    }
                }
                else
                {
                    // User mode mirrors the PC branch, with its own report class, procedure and
                    // title suffix.
                    Reports.GRAPHTNSBBTUWA objReport = new Reports.GRAPHTNSBBTUWA();

                    // Same parameter set as the PC branch, run against the user-mode procedure.
                    dsReportSource = objDB.SearchStoredProcedure("DOMAIN_BYBROWSING_GET_UMODE_BR", objParams);

                    strReportTitle = "Top " + intCount + " Domains by Total Time (Users)";
                    dsReportSource.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    Config.g_frmCR = new frmCrystalReport();

                    if (dsReportSource.Tables.Count != 0)
                    {
                        dtTable = dsReportSource.Tables[0];
                    }

                    if (dsReportSource.Tables.Count > 0)
                    {
                        dsReportSource.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                        objReport.Database.Tables[0].SetDataSource(dsReportSource.Tables[0]);
                        objReport.Database.Tables[1].SetDataSource(dsReportSource.Tables[1]);

                        Config.g_frmCR.rptViewer.ReportSource = objReport;
                        Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                        Config.g_frmCR.rptViewer.EnableDrillDown = false;

                        if (intCount > 0)
                        {

                            ParameterField objParameterFields = new ParameterField();
                            ParameterDiscreteValue objParameterDiscreteValue = new ParameterDiscreteValue();

                            objParameterFields = objReport.ParameterFields["RowCount"];

                            objParameterDiscreteValue.Value = intCount;
                            objParameterFields.CurrentValues.Add(objParameterDiscreteValue);
                        }
                        if (objReport.Rows.Count > 0)
                        {

                            // In the user report the header text is in PageHeaderSection1 rather
                            // than Section2.
                            sectionReportFooter = objReport.PageHeaderSection1;

                            txtReportTitle = (TextObject)sectionReportFooter.ReportObjects["txtTitle"];
                            txtReportTitle.Text = strReportTitle;

                            txtDateRange = (TextObject)sectionReportFooter.ReportObjects["txtDateRange"];
                            txtDateRange.Text = strDateTitle;

                            // Same suppress rule as the PC report: without a time title, both the
                            // label and the value are hidden.
                            if (String.IsNullOrEmpty(strTimeTitle))
                            {
                                txtTimeRangeLabel = (TextObject)sectionReportFooter.ReportObjects["lblTimeRange"];
                                txtTimeRangeLabel.ObjectFormat.EnableSuppress = true;

                                txtTimeRange = (TextObject)sectionReportFooter.ReportObjects["txtTimeRange"];
                                txtTimeRange.ObjectFormat.EnableSuppress = true;
                            }
                            else
                            {
                                txtTimeRange = (TextObject)sectionReportFooter.ReportObjects["txtTimeRange"];
                                txtTimeRange.Text = strTimeTitle;
                            }

                            Config.g_frmCR.Show();

                        }
                        else
                        {
                            Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                    }
                    else
                    {
                        Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException exc)
            {
                // Each Crystal-specific handler logs the HRESULT, message, data and stack trace to
                // the console, then shows the same component error message.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException exc)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException exc)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException exc)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException exc)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception exc)
            {
                // The general Exception handler must stay last, because C# rejects a catch placed
                // after a catch of its base type; it shows its own, shorter message.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization error while loading.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs on every exit path, including the early returns for a bad N or an oversized
                // condition, and clears the shared objDB field.
                objDB = null;
                objParams = null;
                sectionReportFooter = null;
                txtReportTitle = null;
                txtDateRange = null;
                txtTimeRange = null;
                txtTimeRangeLabel = null;
                dsReportSource = null;
                // Only the global reference is dropped; a viewer already shown stays open.
                Config.g_frmCR = null;
            }
        }
        /// <summary>
        ///Retrieves top N application by the active time.
        /// </summary>
        /// <param name="strUserComp">string containing sql query from the USER/PC selection</param>
        /// <param name="intSortType">integer - ascending popular = 0 vs descending least popular =1</param>
        /// <param name="strSort">string - 'Computer','User' or standard Application names</param>
        /// <param name="intTopN">the N in top N</param>
        /// <param name="intIdleStatus">whether idle time is to be included in the activity measures - 0 include - 1 exclude</param>
        /// <param name="intDisplayUrlStatus">whether idle time will be shown or not  - 0 include - 1 exclude</param>
        /// <param name="intIdleTime">idle time stated by user</param>
        /// <param name="dtTable">app version for non default selection</param>
        /// <param name="intReportType">whether report type is standard reporting or 'active time'</param>
        /// <param name="objclsCustomTime">Daily schedule for report</param>
        private void TopNApplicationbyActiveTime(String strUserComp, int intSortType, String strSort, int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, System.Data.DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
        {
            string strCondition = "";
            string strReportTitle = "";
            int intSort = 0;
            int intCount = 0;

            Section sectionReportFooter = null;

            TextObject txtReportTitle = null;
            TextObject txtDateRange = null;

            DataSet dsReportSource = new DataSet();
            clsReportOptions objclsReportOptions = null;
            Config.g_frmMessageBox = null;
            obviTor objParams = null;

            try
            {
                // A separate instance, used only to call GetApplicationTrackingStatus when the
                // user report is empty.
                objclsReportOptions = new clsReportOptions();
                // Created up front because the user branch shows it when application tracking is
                // off.
                Config.g_frmMessageBox = new frmMessageBox();


                String strSelectionDate = objclsCustomTime.getDateQuery();

                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                String strDateTitle;
                // Only a null strDateTitleApp falls back to the general date title. An empty
                // string is used as is and leaves the date text blank.
                if (objclsCustomTime.strDateTitleApp == null)
                {
                    strDateTitle = objclsCustomTime.strDateTitle;
                }
                else
                {
                    strDateTitle = objclsCustomTime.strDateTitleApp;
                }
                // This report's sort code is offset by 4 with no 0/1 swap, so intSortType 0 sends
                // "4" and 1 sends "5".
                intSort = (intSortType + 4);

                if (int.TryParse(Convert.ToString(intTopN), out intCount) == false)
                {

                    Microsoft.VisualBasic.Interaction.MsgBox("The Number 'N' should be a valid number.", Microsoft.VisualBasic.MsgBoxStyle.Exclamation, Config.g_cSTRMSGTITLE);
                    return;
                }

                if (intCount < 1)
                {
                    Microsoft.VisualBasic.Interaction.MsgBox("The Number 'N' should be greater than zero.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    return;
                }

                // Condition building matches the domain report: null or empty input leaves no
                // filter, and anything else is prefixed with " AND ".
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                }
                if (!string.IsNullOrEmpty(strSelectionDate))
                {
                    strSelectionDate = " AND " + strSelectionDate;
                }
                // Same limit as the domain report: the condition's length is counted twice, so
                // more than 15000 characters stops the report.
                if (strCondition.Length + strCondition.Length > 30000)
                {
                    System.Windows.Forms.MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }

                objDB = new ExecuteQueries();

                objParams = new obviTor();

                // Only the exact text ALTV.COMP_USER_ID is rewritten to GV.COMPUTER_USER_ID for
                // the first condition; the rest of the text is unchanged, and @STRCONDITION2 keeps
                // the original.
                objParams.InsertParam("@STRCONDITION1", strCondition.Replace("ALTV.COMP_USER_ID", "GV.COMPUTER_USER_ID"));
                objParams.InsertParam("@STRCONDITION2", strCondition);
                objParams.InsertParam("@STRDATECONDITION", strSelectionDate);
                objParams.InsertParam("@TOPCOUNT", Convert.ToString(intCount));
                objParams.InsertParam("@INTSORT", Convert.ToString(intSort));
                objParams.InsertParam("@STRSORT", strSort);
                objParams.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString()); //0=Sunday
                objParams.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objParams.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objParams.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objParams.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objParams.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objParams.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString()); //6=Saturday
                // Idle settings are passed the same way as in the domain report, so both
                // procedures get the same parameter names; only the condition rewrite and the sort
                // code differ.
                objParams.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objParams.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objParams.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

                // Unlike the domain report, this report sets no time range text and leaves
                // drill-down at the viewer's default.
                if (Config.g_blnModePC == true)
                {
                    Reports.TopNAppPC objReport = new Reports.TopNAppPC();

                    dsReportSource = objDB.SearchStoredProcedure("APPL_ACTIVETIME_GET_PCMODE_BR", objParams);

                    // With N = 5 the title reads "Top 5 Application Usage  (PCs)", double space
                    // included.
                    strReportTitle = "Top " + intCount + " Application Usage  (PCs)";
                    dsReportSource.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    Config.g_frmCR = new frmCrystalReport();

                    if (dsReportSource.Tables.Count != 0)
                    {
                        dtTable = dsReportSource.Tables[0];
                    }

                    if (dsReportSource.Tables.Count > 0)
                    {
                        // Same binding as the domain report: the logo table follows the
                        // procedure's tables, and report tables are bound by position.
                        dsReportSource.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                        objReport.Database.Tables[0].SetDataSource(dsReportSource.Tables[0]);
                        objReport.Database.Tables[1].SetDataSource(dsReportSource.Tables[1]);

                        Config.g_frmCR.rptViewer.ReportSource = objReport;
                        Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                        if (intCount > 0)
                        {

                            ParameterField objParameterFields = new ParameterField();
                            ParameterDiscreteValue objParameterDiscreteValue = new ParameterDiscreteValue();

                            objParameterFields = objReport.ParameterFields["RowCount"];

                            objParameterDiscreteValue.Value = intCount;
                            objParameterFields.CurrentValues.Add(objParameterDiscreteValue);
                        }
                        // An empty PC report always shows the plain no-data message; only the user
                        // branch checks whether application tracking is on.
                        if (objReport.Rows.Count > 0)
                        {
                            //section header
                            sectionReportFooter = objReport.Section2;

                            //set title
                            txtReportTitle = (TextObject)sectionReportFooter.ReportObjects["txtTitle"];
                            txtReportTitle.Text = strReportTitle;

                            //set date range
                            txtDateRange = (TextObject)sectionReportFooter.ReportObjects["txtDateRange"];
                            txtDateRange.Text = strDateTitle;

                            Config.g_frmCR.Show();

                        }
                        else
                        {
                            Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                    }
                    else
                    {
                        Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    }
                }
                else
                {
                    Reports.TopNAppUSER objReport = new Reports.TopNAppUSER();

                    dsReportSource = objDB.SearchStoredProcedure("APPL_ACTIVETIME_GET_USERMODE_BR", objParams);

                    strReportTitle = "Top " + intCount + " Application Usage  (Users)";
                    dsReportSource.Locale = System.Globalization.CultureInfo.InvariantCulture;
                    Config.g_frmCR = new frmCrystalReport();

                    if (dsReportSource.Tables.Count != 0)
                    {
                        dtTable = dsReportSource.Tables[0];
                    }


                    if (dsReportSource.Tables.Count > 0)
                    {
                        dsReportSource.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                        objReport.Database.Tables[0].SetDataSource(dsReportSource.Tables[0]);
                        objReport.Database.Tables[1].SetDataSource(dsReportSource.Tables[1]);

                        Config.g_frmCR.rptViewer.ReportSource = objReport;
                        Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                        // N goes to the report's RowCount parameter exactly as in the PC branch.
                        if (intCount > 0)
                        {

                            ParameterField objParameterFields = new ParameterField();
                            ParameterDiscreteValue objParameterDiscreteValue = new ParameterDiscreteValue();

                            objParameterFields = objReport.ParameterFields["RowCount"];

                            objParameterDiscreteValue.Value = intCount;
                            objParameterFields.CurrentValues.Add(objParameterDiscreteValue);
                        }
                        // Rows is checked after binding; the user report takes its header text
                        // from Section3, not the PC report's Section2.
                        if (objReport.Rows.Count > 0)
                        {
                            //section header
                            sectionReportFooter = objReport.Section3;

                            //set title
                            txtReportTitle = (TextObject)sectionReportFooter.ReportObjects["txtTitle"];
                            txtReportTitle.Text = strReportTitle;

                            //set date range
                            txtDateRange = (TextObject)sectionReportFooter.ReportObjects["txtDateRange"];
                            txtDateRange.Text = strDateTitle;

                            Config.g_frmCR.Show();

                        }
                        else
                        {
                            // With no data, GetApplicationTrackingStatus decides the message.
                            // False sets the shared message box's description, moves lnkLink to
                            // (298, 58) and shows the box; true shows the plain no-data message.
                            if (objclsReportOptions.GetApplicationTrackingStatus() == false)
                            {
                                Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"APP Tracking\" checkbox under";
                                Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                                Config.g_frmMessageBox.Show();
                            }
                            else
                            {
                                Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                            }

                        }
                    }
                    else
                    {
                        // The same tracking check runs when the procedure returned no tables at
                        // all.
                        if (objclsReportOptions.GetApplicationTrackingStatus() == false)
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"APP Tracking\" checkbox under";
                            Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                            Config.g_frmMessageBox.Show();
                        }
                        else
                        {
                            Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        }
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException exc)
            {
                // Handlers, log format and messages match the domain report.
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException exc)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException exc)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException exc)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException exc)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception exc)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + "\r\n" + exc.Data + ", " + Environment.NewLine + "\r\n" + exc.StackTrace, 0, true);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization error while loading.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Clears the same shared fields as the domain report plus the helper instance.
                // Config.g_frmMessageBox is not cleared, so a message box shown above keeps its
                // global reference.
                objDB = null;
                objParams = null;
                sectionReportFooter = null;
                txtReportTitle = null;
                txtDateRange = null;
                dsReportSource = null;
                Config.g_frmCR = null;
                objclsReportOptions = null;
            }
        }

    }
}
