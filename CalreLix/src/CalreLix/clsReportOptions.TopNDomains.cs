/*
 * Builds and shows two Crystal Reports listings of the top N domains, one ranked by hits and one
 * by browsing time, each in a PC-mode or user-mode form chosen by Config.g_blnModePC. Each method
 * checks N and prefixes the user/computer and date filters with " AND ". It packs these, the
 * weekday time filters and the idle-time settings into an obviTor parameter set and runs a stored
 * procedure through the objDB field. The returned table and a separately fetched logo table become
 * the report's two data sources. Header text is then filled in and the shared Config.g_frmCR
 * viewer is shown. Errors are logged and shown in a message box rather than thrown, and a finally
 * block clears objDB and Config.g_frmCR on every exit.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.VisualBasic;

using EvnoLor;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CalreLix.Reports;
using CrystalDecisions.ReportSource;

namespace CalreLix
{
    partial class clsReportOptions
    {
        #region Query for Top N Domains By No of Hits
        /// <summary>
        /// Runs the hits query and displays its report. strUserComp and the date text from
        /// objclsCustomTime are sent as condition text without a leading AND, because " AND " is
        /// added here. The method returns early with a message when N is below 1, when the
        /// condition is too long, or when there is no data.
        /// </summary>
        private void TopNDomainsbyHits(string strUserComp, int intSortType, string strSort, int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType,clsCustomTime objclsCustomTime)
        {
            string strCondition = "";
            string strTitle = "";
            int intValue = 0;

            CrystalDecisions.CrystalReports.Engine.Section objDTopRSection;
            CrystalDecisions.CrystalReports.Engine.TextObject objPageHeading;
            CrystalDecisions.CrystalReports.Engine.TextObject objPageLine1;
            CrystalDecisions.CrystalReports.Engine.TextObject objPageLine3;
            CrystalDecisions.CrystalReports.Engine.TextObject objPageLine2;
            DataSet dsGetDomain = new DataSet();
            // The global dialog is cleared and then replaced with a new instance inside the try,
            // so each call starts with a fresh frmMessageBox object.
            Config.g_frmMessageBox = null;
            try{
                clsReportOptions objReportOp = new clsReportOptions();
                Config.g_frmMessageBox=new frmMessageBox ();
                // getDateQuery runs before the thread culture is switched on the next line, so its
                // text is built under whatever culture the thread had on entry.
                String strDateCondition = objclsCustomTime.getDateQuery();
                // Nothing in this method restores the previous culture, so the thread keeps
                // Config.g_cLOCALCULTURE after the method returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                String strDateTitle = objclsCustomTime.strDateTitle;
                String strTimeTitle = objclsCustomTime.strTimeTitle;

                // Turning intTopN into text and parsing it back yields the same number in
                // intValue, and the rest of the method uses intValue.
                if (!int.TryParse(Convert.ToString(intTopN), out intValue))
                {
                    Interaction.MsgBox("The Number 'N' should be a valid number.", MsgBoxStyle.Exclamation, Config.g_cSTRMSGTITLE);
                    return;
                }

                // Zero or a negative N stops here, so from this point on intValue is at least 1.
                if (intValue < 1)
                {
                    Interaction.MsgBox("The Number 'N' should be greater than zero.", MsgBoxStyle.Exclamation, Config.g_cSTRMSGTITLE);
                    return;
                }
                
                // A null or empty user/computer filter leaves strCondition as "", so both
                // condition parameters are sent empty.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                }

                // The date condition gets the same leading " AND ", but only when it is non-empty.
                if (!string.IsNullOrEmpty(strDateCondition))
                {
                    strDateCondition = " AND " + strDateCondition;
                }
                

                // Max Query Length Should Be 30000 
                if(strCondition.Length+strCondition.Length > 30000)
                {
                    // The check adds the user/computer condition's length to itself. A
                    // 15,001-character filter gives 30,002 and is refused, while 15,000 characters
                    // gives exactly 30,000 and passes.
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The limit is also logged, so the console records why no report appeared.
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }

                // The class-level field is set fresh here and nulled in the finally block, so it
                // holds this ExecuteQueries instance only while the call runs.
                objDB = new ExecuteQueries();

                //Forming Input Params which are to be passed to SP
                obviTor dtParam = new obviTor();
                // Replace is case-sensitive and acts on every "ULT" anywhere in the text, values
                // included. For example, " AND ULT.Name='x'" becomes " AND GV.Name='x'".
                // @STRCONDITION2 receives the condition unchanged.
                dtParam.InsertParam("@STRCONDITION1", strCondition.Replace ("ULT", "GV"));//NEW ADMIN TOOL HOTFIX:Order By fails when facility column name is in where clause.
                dtParam.InsertParam("@STRCONDITION2", strCondition);
                //added for enhancement util-66(custom time picker)
                dtParam.InsertParam("@STRDATECONDITION", strDateCondition);
                // N goes to the procedure as text, and the same number is later set as the
                // report's RowCount parameter.
                dtParam.InsertParam("@TOPCOUNT", Convert.ToString(intValue));
                dtParam.InsertParam("@STRSORT", strSort);
                // Day indexes 0 through 6 match Sunday through Saturday in the parameter names,
                // and each is built for the given report type.
                dtParam.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                dtParam.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                dtParam.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                dtParam.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                dtParam.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                dtParam.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                dtParam.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                // The three idle settings are not checked here; they reach the procedure as
                // decimal strings.
                dtParam.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                dtParam.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                dtParam.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

                // The mode flag picks both the stored procedure and the report class. The two
                // branches otherwise differ only in the "(PCs)" or "(Users)" title suffix.
                if (Config.g_blnModePC)
                {
                    TNSBHCWA objCWRptDoc = new TNSBHCWA();
                    //Executing SP and getting back resultset in a dataset which will be the 
                    //datasource for crystal report
                    dsGetDomain = objDB.SearchStoredProcedure("DOMAIN_BYHITS_GET_PCMODE_BR", dtParam);
                    // With N = 10 the title reads "Top 10 Domains by Hits (PCs)".
                    strTitle = "Top " + intValue + " Domains by Hits (PCs)";
                    // The dataset locale is set to invariant culture, whatever culture the thread
                    // was given earlier.
                    dsGetDomain.Locale = CultureInfo.InvariantCulture;

                    // The viewer form is created before the data checks. After an early return
                    // below, Config.g_frmCR points at a form that is never shown until the finally
                    // block clears it.
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsGetDomain.Tables.Count != 0)
                    {
                        dtTable = dsGetDomain.Tables[0];
                    }
                    //Return if the dataset has no tables
                    if (dsGetDomain.Tables.Count <= 0)
                    {
                        // An empty dataset stops here, before any table is read by index.
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    // The logo table is appended after the procedure's result, so it sits at index
                    // 1 only when the procedure returned exactly one table. Report table 1 is
                    // bound to whatever sits at that index.
                    dsGetDomain.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    //Setting datasource to report

                    objCWRptDoc.Database.Tables[0].SetDataSource(dsGetDomain.Tables[0]);
                    // Report tables are bound by position: report table 0 takes the domain rows
                    // and report table 1 takes dataset table 1.
                    objCWRptDoc.Database.Tables[1].SetDataSource(dsGetDomain.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objCWRptDoc;
                    // Turns on the viewer's group tree pane for this report.
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    // intValue is at least 1 by now, so this block always runs and RowCount
                    // receives N, for example 10.
                    if (intValue > 0)
                    {
                        ParameterField pfieldPreferences = new ParameterField();
                        ParameterDiscreteValue pFieldValue = new ParameterDiscreteValue();

                        // The ParameterField created above is replaced by the report's own
                        // "RowCount" field, and the discrete value is added to that field's
                        // current values.
                        pfieldPreferences = objCWRptDoc.ParameterFields["RowCount"];
                        pFieldValue.Value = intValue;
                        pfieldPreferences.CurrentValues.Add(pFieldValue);
                    }
                    //Return if the report has no rows
                    if (objCWRptDoc.Rows.Count <= 0)
                    {
                        // Report rows are checked only after the data sources and RowCount are
                        // set. A result with no report rows ends here without showing the viewer.
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }

                    // The page header must contain objects named txtTitle, txtDateRange,
                    // lblTimeRange and txtTimeRange. A missing name fails inside the try and is
                    // handled by the catch blocks below.
                    objDTopRSection = objCWRptDoc.PageHeaderSection1;
                    objPageHeading = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTitle"];
                    objPageHeading.Text = strTitle;
                    objPageLine1 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtDateRange"];
                    objPageLine1.Text = strDateTitle;
                    //added for enhancement util-66 for custom time picker
                    if (string.IsNullOrEmpty(strTimeTitle))
                    {
                        // With no time title, both the label and its value box are suppressed, so
                        // the header shows only the date range.
                        objPageLine3 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["lblTimeRange"];
                        objPageLine3.ObjectFormat.EnableSuppress = true;
                        objPageLine2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTimeRange"];
                        objPageLine2.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        // With a time title, only the value text is set, and lblTimeRange stays as
                        // the report defines it.
                        objPageLine2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTimeRange"];
                        objPageLine2.Text = strTimeTitle;
                    }
                    // Show opens the viewer without blocking, so control goes straight on to the
                    // finally block while the form stays open.
                    Config.g_frmCR.Show();
                }
                else
                {
                    TNSBHUWA objCWRptDoc = new TNSBHUWA();
                    //Executing SP and getting back resultset in a dataset which will be the 
                    //datasource for crystal report
                    dsGetDomain = objDB.SearchStoredProcedure("DOMAIN_BYHITS_GET_USERMODE_BR", dtParam);
                    // For N = 10 this reads "Top 10 Domains by Hits (Users)".
                    strTitle = "Top " + intValue + " Domains by Hits (Users)";
                    dsGetDomain.Locale = CultureInfo.InvariantCulture;

                    Config.g_frmCR = new frmCrystalReport();
                    if (dsGetDomain.Tables.Count != 0)
                    {
                        dtTable = dsGetDomain.Tables[0];
                    }

                    //Return if the dataset has no tables
                    if (dsGetDomain.Tables.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    dsGetDomain.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    //Setting datasource to report
                    objCWRptDoc.Database.Tables[0].SetDataSource(dsGetDomain.Tables[0]);
                    objCWRptDoc.Database.Tables[1].SetDataSource(dsGetDomain.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = objCWRptDoc;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    if (intValue > 0)
                    {
                        ParameterField pfieldPreferences = new ParameterField();
                        ParameterDiscreteValue pFieldValue = new ParameterDiscreteValue();

                        pfieldPreferences = objCWRptDoc.ParameterFields["RowCount"];
                        pFieldValue.Value = intValue;
                        pfieldPreferences.CurrentValues.Add(pFieldValue);
                    }
                    //Return if the report has no rows
                    if (objCWRptDoc.Rows.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }

                    objDTopRSection = objCWRptDoc.PageHeaderSection1;
                    objPageHeading = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTitle"];
                    objPageHeading.Text = strTitle;
                    objPageLine1 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtDateRange"];
                    objPageLine1.Text = strDateTitle;
                    //added for enhancement util-66 for custom time picker
                    if (string.IsNullOrEmpty(strTimeTitle))
                    {
                        objPageLine3 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["lblTimeRange"];
                        objPageLine3.ObjectFormat.EnableSuppress = true;
                        objPageLine2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTimeRange"];
                        objPageLine2.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objPageLine2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTimeRange"];
                        objPageLine2.Text = strTimeTitle;
                    }
                    Config.g_frmCR.Show();
                }
        }
    #region exception
    catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
    {
        // Each handler logs the HRESULT from Marshal.GetHRForException, the message, the Data
        // property and the stack trace, then shows a message box. No handler rethrows, so the
        // caller sees an ordinary return.
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        // All five Crystal-specific handlers show this same reinstall message. They are listed
        // before the general Exception handler, which gets only what they don't match.
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    catch (CrystalDecisions.ReportSource.EnterpriseException ex)
    {
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
    {
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
    {
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
    {
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    catch (Exception ex)
    {
        // Any other exception raised in the try lands here with a shorter message, for example
        // from the database helper or a report object lookup.
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    finally
    {
        // Runs on every exit, including the early returns and the path after Show. It clears the
        // objDB field and the global viewer reference, but does not close a form that is already
        // shown.
        objDB = null;
        dsGetDomain = null;

        objDTopRSection = null;
        objPageHeading = null;
        objPageLine1 = null;
        objPageLine2 = null;
        objPageLine3 = null;
        // After this line Config.g_frmCR is null even while the report window is open, so the
        // shown viewer can no longer be reached through this global.
        Config.g_frmCR = null;
    }
    #endregion
        }
        #endregion
        #region Query for Top N Domains By Browsing Time
        private void TopNDomainsbyBrowsingTime(string strUserComp, int intSortType, string strSort, int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType,clsCustomTime objclsCustomTime)
        {
            string strCondition = "";
            string strTitle = "";
            int intSort = 0;
            int intValue = 0;

            CrystalDecisions.CrystalReports.Engine.Section objDTopRSection;
            CrystalDecisions.CrystalReports.Engine.TextObject objPageHeading;
            CrystalDecisions.CrystalReports.Engine.TextObject objPageLine1;
            CrystalDecisions.CrystalReports.Engine.TextObject objPageLine3;
            CrystalDecisions.CrystalReports.Engine.TextObject objPageLine2;
            DataSet dsGetDomain = new DataSet();
            Config.g_frmMessageBox = null;
            try{
                clsReportOptions objReportOp = new clsReportOptions();
                Config.g_frmMessageBox=new frmMessageBox ();
                String strDateCondition = objclsCustomTime.getDateQuery();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                String strDateTitle = objclsCustomTime.strDateTitle;
                String strTimeTitle = objclsCustomTime.strTimeTitle;
                // intSort starts as the caller's sort type and is remapped only after validation
                // has passed.
                intSort = intSortType;

                if (!int.TryParse(Convert.ToString(intTopN), out intValue))
                {
                    Interaction.MsgBox("The Number 'N' should be a valid number.", MsgBoxStyle.Exclamation, Config.g_cSTRMSGTITLE);
                    return;
                }

                if (intValue < 1)
                {
                    Interaction.MsgBox("The Number 'N' should be greater than zero.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    return;
                }
                
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                }

                if (!string.IsNullOrEmpty(strDateCondition))
                {
                    strDateCondition = " AND " + strDateCondition;
                }

                // Max Query Length Should Be 30000 
                if (strCondition.Length + strCondition.Length > 30000)
                {
                    // As in the hits report, the user/computer condition's length is counted
                    // twice, so a filter over 15,000 characters is refused.
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
                    return;
                }

                // Swaps 0 and 1 and leaves all other values as they are: 0 becomes 1, 1 becomes 0,
                // and 2 stays 2.
                intSort = (intSort == 0 ? 1 : (intSort == 1 ? 0 : intSort));
                objDB = new ExecuteQueries();

                //Forming Input Params which are to be passed to SP
                obviTor dtParam = new obviTor();
                dtParam.InsertParam("@STRCONDITION1", strCondition.Replace ("ULT", "GV"));//NEW ADMIN TOOL HOTFIX:Order By fails when facility column name is in where clause.
                dtParam.InsertParam("@STRCONDITION2", strCondition);
                dtParam.InsertParam("@STRDATECONDITION", strDateCondition);
                dtParam.InsertParam("@TOPCOUNT", Convert.ToString(intValue));
                // The remapped value is offset by 2 before it is sent. Sort type 0 goes out as
                // "3", 1 as "2" and 2 as "4".
                dtParam.InsertParam("@INTSORT", Convert.ToString(intSort + 2));
                dtParam.InsertParam("@STRSORT", strSort);
                dtParam.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                dtParam.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                dtParam.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                dtParam.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                dtParam.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                dtParam.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                dtParam.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                dtParam.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                dtParam.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                dtParam.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

                if (Config.g_blnModePC)
                {
                    TNSBBTCWA objCWRptDoc = new TNSBBTCWA();
                    
                    //Executing SP and getting back resultset in a dataset which will be the 
                    //datasource for crystal report
                    dsGetDomain = objDB.SearchStoredProcedure("DOMAIN_BYBROWSING_GET_PCMODE_BR", dtParam);

                    //Remove rows without a domain URL
                    for (int i = dsGetDomain.Tables[0].Rows.Count - 1; i >= 0; i--)
                    {
                        // The loop runs from the last row to the first, so removing a row never
                        // shifts the index of a row not yet visited.
                        System.Data.DataRow row = dsGetDomain.Tables[0].Rows[i];

                        // ToString turns a DBNull value into "", so rows with a null DOMAINURL are
                        // dropped as well as rows holding an empty string.
                        if (String.IsNullOrEmpty((row["DOMAINURL"].ToString())))
                        {
                            // For a row in Unchanged state, Delete only marks it. The
                            // AcceptChanges call that follows then removes a deleted row from the
                            // table, while for a kept row it just commits its current values.
                            row.Delete();
                        }
                        row.AcceptChanges();
                    }
                    
                    // With N = 25 this reads "Top 25 Domains by Browsing Time (PCs)".
                    strTitle = "Top " + intValue + " Domains by Browsing Time (PCs)";
                    dsGetDomain.Locale = CultureInfo.InvariantCulture;
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsGetDomain.Tables.Count != 0)
                    {
                        dtTable = dsGetDomain.Tables[0];
                    }

                    //Return if the dataset has no tables
                    if (dsGetDomain.Tables.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    // Binding works as in the hits report: the logo table lands at index 1 only if
                    // the procedure returned one table.
                    dsGetDomain.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    //Setting datasource to report
                    objCWRptDoc.Database.Tables[0].SetDataSource(dsGetDomain.Tables[0]);
                    objCWRptDoc.Database.Tables[1].SetDataSource(dsGetDomain.Tables[1]);

                    Config.g_frmCR.rptViewer.ReportSource = objCWRptDoc;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    if (intValue > 0)
                    {
                        ParameterField pfieldPreferences = new ParameterField();
                        ParameterDiscreteValue pFieldValue = new ParameterDiscreteValue();

                        // RowCount again receives N, which is at least 1 at this point.
                        pfieldPreferences = objCWRptDoc.ParameterFields["RowCount"];
                        pFieldValue.Value = intValue;
                        pfieldPreferences.CurrentValues.Add(pFieldValue);
                    }

                    //Return if the report has no rows
                    if (objCWRptDoc.Rows.Count <= 0)
                    {
                        // Rows removed by the blank-domain loop no longer count, so a result made
                        // only of such rows ends here with "No data available".
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }

                    //apply title and time range heading
                    objDTopRSection = objCWRptDoc.PageHeaderSection1;
                    objPageHeading = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTitle"];
                    objPageHeading.Text = strTitle;
                    objPageLine1 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtDateRange"];
                    objPageLine1.Text = strDateTitle;
                    //added for enhancement util-66 for custom time picker
                    if (string.IsNullOrEmpty(strTimeTitle))
                    {
                        // An empty time title hides both time-range objects; otherwise only
                        // txtTimeRange receives the text.
                        objPageLine3 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["lblTimeRange"];
                        objPageLine3.ObjectFormat.EnableSuppress = true;
                        objPageLine2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTimeRange"];
                        objPageLine2.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objPageLine2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTimeRange"];
                        objPageLine2.Text = strTimeTitle;
                    }
                    Config.g_frmCR.Show();
                }
                else
                {
                    // The user-mode branch binds the procedure's rows as returned, without the
                    // blank-domain loop used in PC mode.
                    TNSBBTUWA objCWRptDoc = new TNSBBTUWA();

                    //Executing SP and getting back resultset in a dataset which will be the 
                    //datasource for crystal report
                    dsGetDomain = objDB.SearchStoredProcedure("DOMAIN_BYBROWSING_GET_UMODE_BR", dtParam);
                    // With N = 25 this reads "Top 25 Domains by Browsing Time (Users)".
                    strTitle = "Top " + intValue + " Domains by Browsing Time (Users)";
                    dsGetDomain.Locale = CultureInfo.InvariantCulture;
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsGetDomain.Tables.Count != 0)
                    {
                        dtTable = dsGetDomain.Tables[0];
                    }


                    //Return if the dataset has no tables
                    if (dsGetDomain.Tables.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    dsGetDomain.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    //Setting datasource to report
                    objCWRptDoc.Database.Tables[0].SetDataSource(dsGetDomain.Tables[0]);
                    objCWRptDoc.Database.Tables[1].SetDataSource(dsGetDomain.Tables[1]);


                    Config.g_frmCR.rptViewer.ReportSource = objCWRptDoc;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    if (intValue > 0)
                    {
                        ParameterField pfieldPreferences = new ParameterField();
                        ParameterDiscreteValue pFieldValue = new ParameterDiscreteValue();

                        pfieldPreferences = objCWRptDoc.ParameterFields["RowCount"];
                        pFieldValue.Value = intValue;
                        pfieldPreferences.CurrentValues.Add(pFieldValue);
                    }

                    //Return if the report has no rows
                    if (objCWRptDoc.Rows.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }

                    objDTopRSection = objCWRptDoc.PageHeaderSection1;
                    objPageHeading = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTitle"];
                    objPageHeading.Text = strTitle;
                    objPageLine1 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtDateRange"];
                    objPageLine1.Text = strDateTitle;
                    //added for enhancement util-66 for custom time picker
                    if (string.IsNullOrEmpty(strTimeTitle))
                    {
                        objPageLine3 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["lblTimeRange"];
                        objPageLine3.ObjectFormat.EnableSuppress = true;
                        objPageLine2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTimeRange"];
                        objPageLine2.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objPageLine2 = (CrystalDecisions.CrystalReports.Engine.TextObject)objDTopRSection.ReportObjects["txtTimeRange"];
                        objPageLine2.Text = strTimeTitle;
                    }
                    // Non-blocking show, so the finally block runs right after while the viewer
                    // remains open.
                    Config.g_frmCR.Show();
                }
        }
    #region exception
    catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
    {
        // Handling matches the hits report: each exception is logged with its HRESULT and stack
        // trace, shown to the user and not rethrown.
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    catch (CrystalDecisions.ReportSource.EnterpriseException ex)
    {
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
    {
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
    {
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
    {
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    catch (Exception ex)
    {
        // Any exception not matched by the Crystal-specific handlers above ends here.
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
    }
    finally
    {
        // Cleanup runs on every exit path and clears objDB and the global viewer reference, as in
        // the hits report.
        objDB = null;
        dsGetDomain = null;
        objDTopRSection = null;
        objPageHeading = null;
        objPageLine1 = null;
        objPageLine2 = null;
        objPageLine3 = null;
        Config.g_frmCR = null;
    }
    #endregion
        }
        #endregion
    }
}
