/*
 * Builds two Crystal Reports views: a top-N applications-by-hour graph and a
 * keywords-searched-by-time list. Each method turns the caller's user/computer filter, the date
 * and per-weekday filters from clsCustomTime, and the idle-time settings into named string
 * parameters. It then runs a PC-mode or user-mode stored procedure chosen by Config.g_blnModePC,
 * appends the client logo table, binds both tables to the report and fills the title and date text
 * objects. The class field objDB and the global forms in Config are shared with the rest of the
 * class; both methods create them anew and clear objDB in their finally blocks.
 */
using System;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;  
using EvnoLor;

namespace CalreLix
{
  partial class clsReportOptions
  {
    /// <summary>
    /// Shows the top-N applications graph, either per PC or per user. Control runs in this order:
    /// validate N, build the SQL condition strings, fill the parameter set, run the procedure, then
    /// bind and show the report. When there is no data, the method returns early and shows either
    /// an "enable APP Tracking" prompt or a plain no-data message instead of the graph.
    /// </summary>
    private void GraphApplicationbyHour(string strUserComp, int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
    {
      string strQueryCondition = "";
      string strTitleReport = "";
      int intTopCount = 0;
      CrystalDecisions.CrystalReports.Engine.Section headerText = null;
      TextObject txtObjTitle = null;
      TextObject txtObjDateRange = null;
      DataSet _MyDataSetGraph = new DataSet();
      String strSundayCondition = null;
      String strMondayCondition = null;
      String strTuesdayCondition = null;
      String strWednesdayCondition = null;
      String strThursdayCondition = null;
      String strFridayCondition = null;
      String strSaturdayCondition = null;
      clsReportOptions clsrptOption = null;
      // The shared message box reference is cleared before the try, so a later failure in this
      // method cannot reuse a form left over from an earlier report.
      Config.g_frmMessageBox = null;
      obviTor param;
      Reports.GraphApplicationPC crApp;
      Reports.GraphApplicationUser crAppuser;

      try
      {
        // A separate instance is needed only to call GetApplicationTrackingStatus when the result
        // is empty.
        clsrptOption = new clsReportOptions();

        Config.g_frmMessageBox = new frmMessageBox();
        // The date condition is read before the culture switch, so any culture-sensitive
        // formatting inside getDateQuery uses the thread's previous culture.
        string strDateCondition = objclsCustomTime.getDateQuery();
        // The culture change stays in effect for this thread after the method returns, because
        // nothing here restores it. It also governs how the numbers below are turned into strings.
        Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
        string strDateTitle = "";
        // An application-specific date title takes precedence; the general date title is used only
        // when strDateTitleApp is null.
        if (objclsCustomTime.strDateTitleApp == null)
          strDateTitle = objclsCustomTime.strDateTitle;
        else
          strDateTitle = objclsCustomTime.strDateTitleApp;


        if (!int.TryParse(Convert.ToString(intTopN), out intTopCount))
        {
          Interaction.MsgBox("The Number 'N' should be a valid number.", MsgBoxStyle.Exclamation, Config.g_cSTRMSGTITLE);
          return;
        }
        else
        {
          // N must be at least 1. For example, intTopN = 0 shows the message and no query runs.
          if (intTopCount < 1)
          {
            Interaction.MsgBox("The Number 'N' should be greater than zero.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
            return;
          }


        }

        // Indexes 0 to 6 map Sunday to Saturday. Every VISITED_TIME column reference in each day's
        // filter is rewritten to ALTV.APP_HOUR, so the weekday time windows filter the application
        // hour column instead.
        strSundayCondition = objclsCustomTime.getCustomQuery(0, intReportType).Replace("VISITED_TIME", "ALTV.APP_HOUR").ToString();
        strMondayCondition = objclsCustomTime.getCustomQuery(1, intReportType).Replace("VISITED_TIME", "ALTV.APP_HOUR").ToString();
        strTuesdayCondition = objclsCustomTime.getCustomQuery(2, intReportType).Replace("VISITED_TIME", "ALTV.APP_HOUR").ToString();
        strWednesdayCondition = objclsCustomTime.getCustomQuery(3, intReportType).Replace("VISITED_TIME", "ALTV.APP_HOUR").ToString();
        strThursdayCondition = objclsCustomTime.getCustomQuery(4, intReportType).Replace("VISITED_TIME", "ALTV.APP_HOUR").ToString();
        strFridayCondition = objclsCustomTime.getCustomQuery(5, intReportType).Replace("VISITED_TIME", "ALTV.APP_HOUR").ToString();
        strSaturdayCondition = objclsCustomTime.getCustomQuery(6, intReportType).Replace("VISITED_TIME", "ALTV.APP_HOUR").ToString();


        // Each non-empty condition gets a leading " AND " so the stored procedure can append it
        // directly to an existing WHERE clause. Empty conditions stay empty and add nothing.
        if (!String.IsNullOrEmpty(strUserComp))
          strQueryCondition = " AND " + strUserComp;

        if (!String.IsNullOrEmpty(strDateCondition))
          strDateCondition = " AND " + strDateCondition;

        // This sum counts strQueryCondition twice, so the 30000 limit is reached once that
        // condition is longer than 15000 characters. For example, 15001 characters gives 30002,
        // and the method stops before any database call.
        if ((strQueryCondition.Length + strQueryCondition.Length) > 30000)
        {
          System.Windows.Forms.MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
          BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
          return;
        }

        // The new query executor is stored in the shared class field, and the finally block sets
        // it back to null.
        objDB = new ExecuteQueries();

        param = new obviTor();

        // The procedure receives the same filter in two forms: @STRCONDITION1 has each
        // ALTV.COMP_USER_ID reference renamed to GV.COMPUTER_USER_ID, and @STRCONDITION2 keeps the
        // original ALTV names.
        param.InsertParam("@STRCONDITION1", strQueryCondition.Replace("ALTV.COMP_USER_ID", "GV.COMPUTER_USER_ID"));
        param.InsertParam("@STRCONDITION2", strQueryCondition);
        param.InsertParam("@STRDATECONDITION", strDateCondition);
        // All numeric settings are passed as strings, formatted under the culture set above.
        param.InsertParam("@TOPCOUNT", Convert.ToString(intTopCount));
        param.InsertParam("@STRSUNDAY", strSundayCondition);
        param.InsertParam("@STRMONDAY", strMondayCondition);
        param.InsertParam("@STRTUESDAY", strTuesdayCondition);
        param.InsertParam("@STRWEDNESDAY", strWednesdayCondition);
        param.InsertParam("@STRTHURSDAY", strThursdayCondition);
        param.InsertParam("@STRFRIDAY", strFridayCondition);
        param.InsertParam("@STRSATURDAY", strSaturdayCondition);
        param.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
        param.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
        param.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

        // PC mode and user mode differ only in the stored procedure, the report class, the title
        // suffix and which header sections hold the text objects.
        if (Config.g_blnModePC)
        {

          crApp = new CalreLix.Reports.GraphApplicationPC();

          _MyDataSetGraph.Locale = Config.g_cLOCALCULTURE;
          Application.DoEvents();
          // Application.DoEvents first lets pending window messages be handled, because this
          // stored-procedure call blocks the UI thread until it returns.
          _MyDataSetGraph = objDB.SearchStoredProcedure("GRAPH_APPL_GET_PCMODE_BR", param);
          // With N = 10, the title is "Top 10 Applications  (PCs)", including the double space
          // before the parenthesis.
          strTitleReport = "Top " + intTopCount + " Applications  (PCs)";

          // A new graph viewer form replaces whatever Config.g_frmCRGraph held, so only the latest
          // graph is reachable through the global.
          Config.g_frmCRGraph = new frmCRGraph();
          if (_MyDataSetGraph.Tables.Count != 0)
            dtTable = _MyDataSetGraph.Tables[0];
          // No result tables at all means nothing can be bound. If application tracking is off,
          // the custom message box points the user to the APP Tracking checkbox; otherwise a plain
          // no-data message is shown.
          if (_MyDataSetGraph.Tables.Count <= 0)
          {
            // The label text is set and the link is moved to a fixed position before Show, so the
            // link appears next to the sentence. Show opens the box without blocking.
            if (!clsrptOption.GetApplicationTrackingStatus())
            {
              Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"APP Tracking\" checkbox under";
              Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
              Config.g_frmMessageBox.Show();
            }
            else
              Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
            return;
          }
          // The logo table is appended after the procedure's results. Report table 0 is bound to
          // the first result table and report table 1 to dataset table 1, which is the logo when
          // the procedure returns one table.
          _MyDataSetGraph.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
          crApp.Database.Tables[0].SetDataSource(_MyDataSetGraph.Tables[0]);
          crApp.Database.Tables[1].SetDataSource(_MyDataSetGraph.Tables[1]);

          Config.g_frmCRGraph.rptGraphVwr.ReportSource = crApp;
          // The group tree and drill-down are turned off for the graph viewer, which keeps the
          // chart as a single flat view.
          Config.g_frmCRGraph.rptGraphVwr.DisplayGroupTree = false;
          Config.g_frmCRGraph.rptGraphVwr.EnableDrillDown = false;

          //Parameter value assignment
          if (intTopCount > 0)
          {
            // N is sent to the report's RowCount parameter when the report defines one. If
            // ParameterFields has no such entry, PF is null and the value is skipped.
            ParameterField PF = new ParameterField();
            ParameterDiscreteValue PV = new ParameterDiscreteValue();
            PF = (ParameterField)crApp.ParameterFields["RowCount"];
            PV.Value = intTopCount;
            if (PF != null)
              PF.CurrentValues.Add(PV);
          }

          // This second check covers a result table that exists but has zero rows. It runs after
          // binding, so the report object is built but never shown.
          if (_MyDataSetGraph.Tables[0].Rows.Count <= 0)
          {
            if (!clsrptOption.GetApplicationTrackingStatus())
            {
              Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"APP Tracking\" checkbox under";
              Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
              Config.g_frmMessageBox.Show();
            }
            else
              Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
            return;
          }

          // The title and date range text objects are looked up by name in the PC report's
          // Section2. A missing name would give null and fail at the Text assignment, which lands
          // in a catch block.
          headerText = crApp.Section2;
          txtObjTitle = (TextObject)headerText.ReportObjects["txtTitle"];
          txtObjTitle.Text = strTitleReport;
          txtObjDateRange = (TextObject)headerText.ReportObjects["txtDateRange"];
          txtObjDateRange.Text = strDateTitle;
          Section headerTextIdle = crApp.GroupHeaderSection5;
          // The idle-time column header in the PC layout is the text object Text12 in
          // GroupHeaderSection5.
          TextObject headerTextIdleTime = (TextObject)headerTextIdle.ReportObjects["Text12"];

          // When findMax returns true, the column header reads minutes; otherwise it reads
          // seconds.
          if (findMax(_MyDataSetGraph))
            headerTextIdleTime.Text = "Active Time (Min)";
          else
            headerTextIdleTime.Text = "Active Time (Sec)";

          // The viewer is shown without blocking, so the method returns while the graph stays
          // open.
          Config.g_frmCRGraph.Show();
        }
        else
        {
          // User mode follows the same steps as the PC branch, but uses the user report class and
          // the user-mode procedure.
          crAppuser = new CalreLix.Reports.GraphApplicationUser();

          Application.DoEvents();
          // Unlike the PC branch, the dataset's Locale is not set here before it is replaced by
          // the procedure result.
          _MyDataSetGraph = objDB.SearchStoredProcedure("GRAPH_APPL_GET_USERMODE_BR", param);
          // With N = 5, the title is "Top 5 Applications  (Users)".
          strTitleReport = "Top " + intTopCount + " Applications  (Users)";

          Config.g_frmCRGraph = new frmCRGraph();
          if (_MyDataSetGraph.Tables.Count != 0)
            dtTable = _MyDataSetGraph.Tables[0];
          if (_MyDataSetGraph.Tables.Count <= 0)
          {
            if (!clsrptOption.GetApplicationTrackingStatus())
            {
              Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"APP Tracking\" checkbox under";
              Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
              Config.g_frmMessageBox.Show();
            }
            else
              Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
            return;
          }
          _MyDataSetGraph.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
          crAppuser.Database.Tables[0].SetDataSource(_MyDataSetGraph.Tables[0]);
          crAppuser.Database.Tables[1].SetDataSource(_MyDataSetGraph.Tables[1]);

          Config.g_frmCRGraph.rptGraphVwr.ReportSource = crAppuser;
          Config.g_frmCRGraph.rptGraphVwr.DisplayGroupTree = false;
          Config.g_frmCRGraph.rptGraphVwr.EnableDrillDown = false;

          //Parameter value assignment
          if (intTopCount > 0)
          {
            ParameterField PF = new ParameterField();
            ParameterDiscreteValue PV = new ParameterDiscreteValue();
            PF = (ParameterField)crAppuser.ParameterFields["RowCount"];
            PV.Value = intTopCount;
            if (PF != null)
              PF.CurrentValues.Add(PV);
          }

          if (_MyDataSetGraph.Tables[0].Rows.Count <= 0)
          {
            if (!clsrptOption.GetApplicationTrackingStatus())
            {
              Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"APP Tracking\" checkbox under";
              Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
              Config.g_frmMessageBox.Show();
            }
            else
              Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
            return;
          }

          // In the user layout, the title and date text objects are in Section1, not Section2.
          headerText = crAppuser.Section1;
          txtObjTitle = (TextObject)headerText.ReportObjects["txtTitle"];
          txtObjTitle.Text = strTitleReport;
          txtObjDateRange = (TextObject)headerText.ReportObjects["txtDateRange"];
          txtObjDateRange.Text = strDateTitle;      
          

          // The user layout's idle-time header is Text15 in GroupHeaderSection4, and it gets the
          // same minutes-or-seconds choice.
          Section headerTextIdle = crAppuser.GroupHeaderSection4;
          TextObject headerTextIdleTime = (TextObject)headerTextIdle.ReportObjects["Text15"];

          if (findMax(_MyDataSetGraph))
            headerTextIdleTime.Text = "Active Time (Min)";
          else
            headerTextIdleTime.Text = "Active Time (Sec)";
        
          // The user graph is shown without blocking, just like the PC graph.
          Config.g_frmCRGraph.Show();
        }


      }
      catch (InvalidArgumentException ex)
      {
        // Each Crystal Reports exception is logged with its HRESULT, message, Data and stack
        // trace, then the user sees the same reinstall advice. The general Exception handler must
        // stay last, because C# rejects a base-class catch placed before a derived one.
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
      catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
      {
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
      }
      catch (Exception ex)
      {
        // Any other failure, such as a database error or a failed text-object cast, is logged the
        // same way but shows a shorter load-error message.
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
      }
      finally
      {
        // Cleanup runs on every path, including the early returns. Only objDB and the
        // Config.g_frmCR global reach outside the method; the rest are locals. The open graph form
        // stays reachable through Config.g_frmCRGraph.
        objDB = null;
        _MyDataSetGraph = null;
        param = null;
        headerText = null;
        txtObjTitle = null;
        txtObjDateRange = null;
        _MyDataSetGraph = null;
        crApp = null;
        crAppuser = null;
        Config.g_frmCR = null;
        clsrptOption = null;
        strSundayCondition = null;
        strMondayCondition = null;
        strTuesdayCondition = null;
        strWednesdayCondition = null;
        strThursdayCondition = null;
        strFridayCondition = null;
        strSaturdayCondition = null;
      }
    }

    /// <summary>
    /// Shows the keywords-searched-by-time list, either per PC or per user, or writes it to CSV
    /// when Config.isCSVFileFormat is set. intOmitNoURLData controls how the user filter and the
    /// date filter are split between the main condition, the subquery condition and the range
    /// parameter.
    /// </summary>
    private void KeywordSearchReport(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData)
    {
      string strQueryCondition = "";
      string strSubQueryCondition = "";
      string strDateCondition = "";
      string strTitleReport = "";
      int intSortCount = 0;
      int intTopCount = 0;
      CrystalDecisions.CrystalReports.Engine.Section headerText = null;
      TextObject txtObjTitle = null;
      TextObject txtObjDateRange = null;
      DataSet _MyDataSetrpt = new DataSet();
      // As in the graph report, the shared message box reference is cleared before a new one is
      // created inside the try.
      Config.g_frmMessageBox = null;
      obviTor param1;
      Reports.KeywordPC crList;
      Reports.Keyworduser crListUser;

      try
      {
        clsReportOptions clsrptOption = new clsReportOptions();

        Config.g_frmMessageBox = new frmMessageBox();

        string strTimeCondition = objclsCustomTime.getDateQuery();
        Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
        // This report always uses the general date title, not the application-specific one.
        string strDateTitle = objclsCustomTime.strDateTitle;
        string strTimeTitle = objclsCustomTime.strTimeTitle;

        // With omit = 1, the filter is " AND " + filter for both conditions. Otherwise the main
        // condition gets " AND" and the subquery gets " WHERE", with no space after the keyword.
        // For example, filter "X" with omit = 0 gives " ANDX" and " WHEREX".
        if (!String.IsNullOrEmpty(strUserComp))
        {
          if (intOmitNoURLData == 1)
          {
            strQueryCondition = " AND " + strUserComp;
            strSubQueryCondition = " AND" + strUserComp;
          }
          else
          {
            strQueryCondition = " AND" + strUserComp;
            strSubQueryCondition = " WHERE" + strUserComp;
          }
        }
          

        // With omit = 1, the date filter is joined onto the subquery: filter "X" and date "D" give
        // " AND X AND D", and @STRRANGE stays empty. With any other value, the date goes only to
        // @STRRANGE as " AND D".
        if (!String.IsNullOrEmpty(strTimeCondition))
        {
          if (intOmitNoURLData == 1)
          {
            // This assignment is built from strQueryCondition. If the user filter is empty, the
            // subquery condition becomes just " AND " + the date filter.
            strSubQueryCondition = strQueryCondition + " AND " + strTimeCondition;
          }
          else
          { 
            strDateCondition = " AND " + strTimeCondition;
          }
        }

        // The sort selection is shifted by two before it is passed as @INTSORT. For example,
        // intSortType = 1 is sent as 3.
        intSortCount = intSortType + 2;

        // Unlike the graph report, the limit applies to the sum of the two distinct conditions.
        // For example, 20000 + 10001 characters exceeds 30000 and stops the report.
        if ((strQueryCondition.Length + strSubQueryCondition.Length) > 30000)
        {
          System.Windows.Forms.MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
          BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
          return;
        }
        
        objDB = new ExecuteQueries();

        param1 = new obviTor();

        // Both branches store the same value. Replace renames every occurrence of the text ULT to
        // GV, anywhere in the string.
        if (intOmitNoURLData == 1)
          param1.InsertParam("@STRCONDITION", strQueryCondition.Replace("ULT", "GV"));
        else
          param1.InsertParam("@STRCONDITION", strQueryCondition.Replace("ULT", "GV"));

        param1.InsertParam("@STRSUBCONDITION", strSubQueryCondition.Replace("ULT", "GV"));
        // @STRRANGE is non-empty only when omit is not 1 and a date filter exists.
        param1.InsertParam("@STRRANGE", strDateCondition);
        param1.InsertParam("@INTSORT", Convert.ToString(intSortCount));
        param1.InsertParam("@STRSORT", strSort);
        // Here the weekday filters are passed unchanged, with no column rename as in the graph
        // report.
        param1.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
        param1.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
        param1.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
        param1.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
        param1.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
        param1.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
        param1.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
        param1.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
        param1.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
        param1.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
        // The omit flag is also passed to the procedure, so the SQL side knows which of the two
        // condition layouts it received.
        param1.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));
        
        if (Config.g_blnModePC)
        {

          crList = new CalreLix.Reports.KeywordPC();

          _MyDataSetrpt.Locale = Config.g_cLOCALCULTURE;
          // In PC mode, the procedure runs before the DoEvents call, and the first result table is
          // checked for rows before anything is bound.
          _MyDataSetrpt = objDB.SearchStoredProcedure("KEYWORDS_GET_PCMODE_BR", param1);
          Application.DoEvents();
          if (_MyDataSetrpt.Tables[0].Rows.Count <= 0)
          {
            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
            return;
          }
          strTitleReport = "Keywords Searched by Time  (PCs)";

          // A new list viewer form replaces whatever Config.g_frmCR held.
          Config.g_frmCR = new frmCrystalReport();
          if (_MyDataSetrpt.Tables.Count != 0)
            dtTable = _MyDataSetrpt.Tables[0];
          if (_MyDataSetrpt.Tables.Count <= 0)
          {
            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
            return;
          }
          // The appended logo table becomes dataset table 1 when the procedure returns one table,
          // and report table 1 is bound to it.
          _MyDataSetrpt.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
          
          crList.Database.Tables[0].SetDataSource(_MyDataSetrpt.Tables[0]);
          crList.Database.Tables[1].SetDataSource(_MyDataSetrpt.Tables[1]);

          Config.g_frmCR.rptViewer.ReportSource = crList;
          // The list viewer shows its group tree, unlike the graph viewer, but drill-down stays
          // off.
          Config.g_frmCR.rptViewer.DisplayGroupTree = true;
          Config.g_frmCR.rptViewer.EnableDrillDown = false;

          //Parameter value assignment
          if (intTopCount > 0)
          {
            ParameterField PF = new ParameterField();
            ParameterDiscreteValue PV = new ParameterDiscreteValue();
            PF = (ParameterField)crList.ParameterFields["RowCount"];
            PV.Value = intTopCount;            
            PF.CurrentValues.Add(PV);
          }        
          

          // In CSV mode, the dataset, including the appended logo table, goes to generateCSVFile,
          // and the viewer form is created but never shown.
          if (Config.isCSVFileFormat == true)
          {
            generateCSVFile(_MyDataSetrpt, "Keywords Searched by Time");
            return;
          }

          // The title and date range text objects are looked up by name in Section2 of the PC
          // keyword report.
          headerText = crList.Section2;
          txtObjTitle = (TextObject)headerText.ReportObjects["txtTitle"];
          txtObjTitle.Text = strTitleReport;
          txtObjDateRange = (TextObject)headerText.ReportObjects["txtDateRange"];
          txtObjDateRange.Text = strDateTitle;

          // The report is shown without blocking. The finally block then clears the Config.g_frmCR
          // global, but the form stays open.
          Config.g_frmCR.Show();
        }
        else
        {
          crListUser = new CalreLix.Reports.Keyworduser();

          _MyDataSetrpt.Locale = Config.g_cLOCALCULTURE;
          // In user mode, the procedure runs first and the table count is checked before binding;
          // the row check comes later, through the report object.
          _MyDataSetrpt = objDB.SearchStoredProcedure("KEYWORDS_GET_USERMODE_BR", param1);
          Application.DoEvents();
          strTitleReport = "Keywords Searched by Time  (Users)";

          Config.g_frmCR = new frmCrystalReport();
          if (_MyDataSetrpt.Tables.Count != 0)
            dtTable = _MyDataSetrpt.Tables[0];
          if (_MyDataSetrpt.Tables.Count <= 0)
          {
            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
            return;
          }
          _MyDataSetrpt.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
          crListUser.Database.Tables[0].SetDataSource(_MyDataSetrpt.Tables[0]);
          crListUser.Database.Tables[1].SetDataSource(_MyDataSetrpt.Tables[1]);

          Config.g_frmCR.rptViewer.ReportSource = crListUser;
          Config.g_frmCR.rptViewer.DisplayGroupTree = true;
          Config.g_frmCR.rptViewer.EnableDrillDown = false;

          //Parameter value assignment
          if (intTopCount > 0)
          {
            ParameterField PF = new ParameterField();
            ParameterDiscreteValue PV = new ParameterDiscreteValue();
            PF = (ParameterField)crListUser.ParameterFields["RowCount"];
            PV.Value = intTopCount;
            PF.CurrentValues.Add(PV);
          }
          if (crListUser.Rows.Count <= 0)
          {
            Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
            return;
          }

          // In CSV mode, the user-mode data is written after the row check and before any header
          // text is set.
          if (Config.isCSVFileFormat == true)
          {
            generateCSVFile(_MyDataSetrpt, "Keywords Searched by Time");
            return;
          }

          // The user keyword layout also keeps its title and date text in Section2.
          headerText = crListUser.Section2;
          txtObjTitle = (TextObject)headerText.ReportObjects["txtTitle"];
          txtObjTitle.Text = strTitleReport;
          txtObjDateRange = (TextObject)headerText.ReportObjects["txtDateRange"];
          txtObjDateRange.Text = strDateTitle;

          Config.g_frmCR.Show();
        }
      }
      catch (InvalidArgumentException ex)
      {
        // These handlers match the graph report: each Crystal Reports exception logs full details
        // and shows the reinstall advice.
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
      catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
      {
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
      }
      catch (Exception ex)
      {
        // Any other exception is logged, and the user sees the shorter load-error message.
        BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
        Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
      }
      finally
      {
        // This cleanup also runs after the early no-data and CSV returns. It clears the shared
        // objDB field and the Config.g_frmCR global, which was set to this method's viewer form.
        objDB = null;
        param1 = null;  
        headerText = null;
        txtObjTitle = null;
        txtObjDateRange = null;
        _MyDataSetrpt = null;
        Config.g_frmCR = null;
        crList = null;
        crListUser = null;
      }
    }
  }
}
