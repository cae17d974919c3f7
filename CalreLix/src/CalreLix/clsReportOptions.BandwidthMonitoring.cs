/*
 * Builds and shows the bandwidth usage URL-listing report, either per PC or per user depending on
 * Config.g_blnModePC. BandwidthMonitoring offers to turn on bandwidth tracking when it is off,
 * builds SQL condition fragments from the user/computer selection and the custom time's date
 * query, and passes them with the sort, idle and omit settings as obviTor parameters to a stored
 * procedure. It then binds the result and a logo table to a Crystal report shown in the shared
 * Config.g_frmCR viewer, and clears objDB and Config.g_frmCR in finally. BWSumDateDataCheck and
 * BWTotSumDataCheck each scan the first table of a data set for a non-blank value in one column.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Threading;
using System.Runtime.InteropServices; 
using System.Data.OleDb;
using System.Management;
using System.Security.Principal;
using System.Runtime.InteropServices.ComTypes;
using Microsoft.VisualBasic;
using EvnoLor;
using CalreLix.Reports;

namespace CalreLix
{
    /// <summary>
    /// Provides methods to fetch necessary parameters on report options and execute queries with them
    /// </summary>
    internal partial class clsReportOptions
    {
        /// <summary>
        /// strUserComp is a SQL fragment that is joined to the query text after AND or WHERE.
        /// intOmitNoURLData set to 1 changes how the conditions are joined. dtTable is passed by
        /// value, so assigning it here does not reach the caller.
        /// </summary>
        private void BandwidthMonitoring(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData)
        {
            var strCondition = "";
            var strSubCondition = "";
            var strRange = "";
            string reportTitle = "";
            int intsort;

            int intRowCount = 0;

            TextObject objTextObj = null;
            TextObject objTextObj1 = null;
            TextObject objTimeRangeTitleObj = null;
            CrystalDecisions.CrystalReports.Engine.Section section = null;

            DataSet dsURLData = new DataSet();
            clsReportOptions objReport = null;
            obviTor objTable = null;
            // Clears the general message box global before this run; the bandwidth message box is
            // kept in a separate global.
            Config.g_frmMessageBox = null;

            try
            {
                objReport = new clsReportOptions();
                // A new bandwidth message box is created on every run, but it is shown (modally)
                // only if the user agrees to enable tracking.
                Config.g_frmMessagebox_bandwidth = new frmMessagebox_bandwidth();
                string date_query = objclsCustomTime.getDateQuery();
                // The thread culture is switched before the date and time titles are read, and
                // finally does not restore it, so the change stays on this thread after the method
                // returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string dateRange = objclsCustomTime.strDateTitle;
                string timeRange = objclsCustomTime.strTimeTitle;

                // Answering No does not stop the report; it is still built from whatever data
                // already exists.
                if (!objReport.GetBandwidthTrackingStatus())
                {
                    if (MessageBox.Show("Bandwidth tracking is not enabled. Would you like to enable it?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        UpdateEnableBandwidthTracking(1);
                        Config.g_frmMessagebox_bandwidth.ShowDialog();
                    }
                }
                /// This will generate the condition string for passing into the stored procedure
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    // With intOmitNoURLData 1, strCondition starts with AND and strSubCondition
                    // stays empty. Otherwise both get the same WHERE clause; for example,
                    // strUserComp "U" gives " WHERE U" in both.
                    if (intOmitNoURLData == 1)
                    {
                        strCondition = " AND " + strUserComp;
                    }
                    else
                    {
                        strCondition = " WHERE " + strUserComp;
                        strSubCondition = strCondition;
                    }
                }

                if (!string.IsNullOrEmpty(date_query))
                {
                    // When omitting, the date filter is ANDed, so rows must match both filters.
                    // Otherwise it is ORed into strCondition and also put alone in strRange.
                    // Example with omit 0, user "U" and date "D": strCondition " WHERE U OR D",
                    // strSubCondition " WHERE U", strRange " AND D".
                    if(intOmitNoURLData == 1)
                    {
                        strCondition = strCondition + " AND " + date_query;
                    }
                    else
                    {
                        strCondition = strCondition + " OR " + date_query;
                        strRange = " AND " + date_query;
                    }
                }
                intsort = intSortType;

                // size check
                if ((strCondition.Length) + (strSubCondition.Length) > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, (int)BRAddin.LogTypes.Error, true);
                    return;
                }
                // objDB is a class field rather than a local; it is created here and set to null
                // in finally.
                objDB = new EvnoLor.ExecuteQueries();
                objTable = new obviTor();
                if (intOmitNoURLData == 1)
                {
                    objTable.InsertParam("@STRCONDITION", strCondition);
                }
                else
                {
                    // string.Replace is case-sensitive and changes every "ULT" in the text,
                    // including ones inside longer words. The main condition gets this replacement
                    // only when intOmitNoURLData is not 1, while the sub-condition always gets it.
                    objTable.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV")); 
                }
                objTable.InsertParam("@STRSUBCONDITION", strSubCondition.Replace("ULT", "GV"));
                objTable.InsertParam("@STRRANGE", strRange);

                // The offset differs by mode: intSortType 2 sends "7" in PC mode and "8" in user
                // mode, so any change to the sort numbering must keep both offsets in step.
                if (Config.g_blnModePC)
                    objTable.InsertParam("@INTSORT", Convert.ToString(intsort + 5)); // Sort type params were added adjusting those params till they get updated on sp level
                else
                    objTable.InsertParam("@INTSORT", Convert.ToString(intsort + 6)); // Sort type params were added adjusting those params till they get updated on sp level

                objTable.InsertParam("@STRSORT", strSort);
                // All seven day parameters are always sent as empty strings.
                objTable.InsertParam("@STRSUNDAY", "");
                objTable.InsertParam("@STRMONDAY", "");
                objTable.InsertParam("@STRTUESDAY", "");
                objTable.InsertParam("@STRWEDNESDAY", "");
                objTable.InsertParam("@STRTHURSDAY", "");
                objTable.InsertParam("@STRFRIDAY", "");
                objTable.InsertParam("@STRSATURDAY", "");

                // Integer settings are sent as strings through Convert.ToString, as InsertParam
                // takes them here.
                objTable.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));

                objTable.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));

                objTable.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

                objTable.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

                // The PC and user branches differ only in report class, stored procedure name and
                // title, so a change to one branch usually has to be mirrored in the other.
                if (Config.g_blnModePC)
                {
                    BWHCOMP rptTest = new BWHCOMP();
                    // DoEvents lets the UI process pending messages before and after the stored
                    // procedure call, which blocks this thread.
                    System.Windows.Forms.Application.DoEvents();

                    dsURLData = objDB.SearchStoredProcedure("BANDWIDTH_GET_PC_BR", objTable);
                    System.Windows.Forms.Application.DoEvents();

                    reportTitle = "Bandwidth Usage (URL Listing) – by PCs";

                    dsURLData.Locale = CultureInfo.InvariantCulture;
                    // The viewer form is created before the data checks. On an early return,
                    // finally sets the global to null and the form is never shown.
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsURLData.Tables.Count != 0)
                    {
                        dtTable = dsURLData.Tables[0];
                    }
                    // Returns with an information message when URLDataCheck finds nothing to
                    // report.
                    if (!URLDataCheck(dsURLData))
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    // The report binds its first two tables to dsURLData's first two tables by
                    // position. The appended logo table is Tables[1] only when the procedure
                    // returned exactly one table.
                    dsURLData.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    rptTest.Database.Tables[0].SetDataSource(dsURLData.Tables[0]);
                    rptTest.Database.Tables[1].SetDataSource(dsURLData.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = rptTest;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    if (intRowCount > 0)
                    {
                        ParameterField objParameter = new ParameterField();
                        ParameterDiscreteValue objValue = new ParameterDiscreteValue();

                        objParameter = rptTest.ParameterFields["RowCount"];
                        objValue.Value = intRowCount;
                        objParameter.CurrentValues.Add(objValue);
                    }

                    // This is a second emptiness check, made against the report's own rows after
                    // binding, because the data set check alone may pass.
                    if (rptTest.Rows.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    // The page header must contain text objects named txtTitle, txtDateRange,
                    // lblTimeRange and txtTimeRange for these casts and assignments to work.
                    section = rptTest.PageHeaderSection1;

                    objTextObj = (TextObject)section.ReportObjects["txtTitle"];
                    objTextObj.Text = reportTitle;

                    objTextObj1 = (TextObject)section.ReportObjects["txtDateRange"];
                    objTextObj1.Text = dateRange;

                    // With no time title, both the label and the value are suppressed so the
                    // header shows no empty time line. Otherwise only the value text is set and
                    // the label is left as designed.
                    if (string.IsNullOrEmpty(timeRange))
                    {
                        objTimeRangeTitleObj = (TextObject)section.ReportObjects["lblTimeRange"];
                        objTimeRangeTitleObj.ObjectFormat.EnableSuppress = true;
                        objTextObj = (TextObject)section.ReportObjects["txtTimeRange"];
                        objTextObj.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTextObj = (TextObject)section.ReportObjects["txtTimeRange"];
                        objTextObj.Text = timeRange;
                    }
                    // Show returns at once, so finally clears Config.g_frmCR while the viewer
                    // window is still open.
                    Config.g_frmCR.Show();
                }
                else
                {
                    // Mirrors the PC branch, using BWHUSER and BANDWIDTH_GET_USER_BR.
                    BWHUSER rptTest = new BWHUSER();
                    System.Windows.Forms.Application.DoEvents();

                    dsURLData = objDB.SearchStoredProcedure("BANDWIDTH_GET_USER_BR", objTable);
                    System.Windows.Forms.Application.DoEvents();

                    reportTitle = "Bandwidth Usage (URL Listing) – by Users";

                    dsURLData.Locale = CultureInfo.InvariantCulture;
                    Config.g_frmCR = new frmCrystalReport();
                    if (dsURLData.Tables.Count != 0)
                    {
                        dtTable = dsURLData.Tables[0];
                    }
                    if (!URLDataCheck(dsURLData))
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                    dsURLData.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                    rptTest.Database.Tables[0].SetDataSource(dsURLData.Tables[0]);
                    rptTest.Database.Tables[1].SetDataSource(dsURLData.Tables[1]);
                    Config.g_frmCR.rptViewer.ReportSource = rptTest;
                    Config.g_frmCR.rptViewer.DisplayGroupTree = true;

                    if (intRowCount > 0)
                    {
                        ParameterField objParameter = new ParameterField();
                        ParameterDiscreteValue objValue = new ParameterDiscreteValue();

                        objParameter = rptTest.ParameterFields["RowCount"];
                        objValue.Value = intRowCount;
                        objParameter.CurrentValues.Add(objValue);
                    }

                    if (rptTest.Rows.Count <= 0)
                    {
                        Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }

                    section = rptTest.PageHeaderSection1;

                    objTextObj = (TextObject)section.ReportObjects["txtTitle"];
                    objTextObj.Text = reportTitle;

                    objTextObj1 = (TextObject)section.ReportObjects["txtDateRange"];
                    objTextObj1.Text = dateRange;

                    if (string.IsNullOrEmpty(timeRange))
                    {
                        objTimeRangeTitleObj = (TextObject)section.ReportObjects["lblTimeRange"];
                        objTimeRangeTitleObj.ObjectFormat.EnableSuppress = true;
                        objTextObj = (TextObject)section.ReportObjects["txtTimeRange"];
                        objTextObj.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTextObj = (TextObject)section.ReportObjects["txtTimeRange"];
                        objTextObj.Text = timeRange;
                    }

                    Config.g_frmCR.Show();
                }


            }
            catch (InvalidArgumentException exp)
            {
                // Each Crystal-specific exception logs its HRESULT, message, Data and stack trace,
                // then shows the same critical message. The catches are ordered from specific to
                // general, and C# requires the plain Exception catch to come last.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.Data + ", " + System.Environment.NewLine + "\r\n" + exp.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.Data + ", " + System.Environment.NewLine + "\r\n" + exp.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (DataSourceException exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.Data + ", " + System.Environment.NewLine + "\r\n" + exp.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (InternalException exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.Data + ", " + System.Environment.NewLine + "\r\n" + exp.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (EngineException exp)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.Data + ", " + System.Environment.NewLine + "\r\n" + exp.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception exp)
            {
                // Any other failure, including ones from the database call or from a missing
                // report object, is logged the same way but shown with a different message.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.Data + ", " + System.Environment.NewLine + "\r\n" + exp.StackTrace, (int)BRAddin.LogTypes.Error, true);
                Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs on every exit path, including the early returns for no data and for an
                // oversized condition.
                objDB = null;
                objTable = null;
                section = null;
                objTextObj = null;
                objTextObj1 = null;
                objTimeRangeTitleObj = null;
                dsURLData = null;

                Config.g_frmCR = null;
                objReport = null;
            }
        }
        
        /// <summary>
        /// This function checks for the presence of any data for the Bandwidth Summary, By Date/Time report.
        /// </summary>
        /// <param name="dsURLData"></param>
        /// <returns></returns>
        public bool BWSumDateDataCheck(DataSet dsURLData)
        {
            // Returns true at the first row whose CURRENTDATE, converted with ToString and
            // trimmed, is non-empty. DBNull converts to an empty string, so rows with null dates
            // count as no data.
            int i;
            bool checkStatus = false;
            try
            {
                // A data set with no tables, or with a first table that has no rows, leaves
                // checkStatus false.
                if (dsURLData.Tables.Count >= 1)
                {
                    for (i = 0; i <= dsURLData.Tables[0].Rows.Count - 1; i++)
                    {
                        if (dsURLData.Tables[0].Rows[i]["CURRENTDATE"].ToString().Trim() != "")
                        {
                            checkStatus = true;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else
                {
                    checkStatus = false;
                }
            }
            catch (Exception exp)
            {
                // A null data set or a missing CURRENTDATE column throws; the exception is logged
                // and the method returns false, because checkStatus is set to true only on
                // success.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.Data + ", " + System.Environment.NewLine + "\r\n" + exp.StackTrace, (int)BRAddin.LogTypes.Error, true);
            }
            
            return checkStatus;
        }
        
        /// <summary>
        /// This function checks for the presence of any data for the Bandwidth Summary Total.
        /// </summary>
        /// <param name="dsURLData"></param>
        /// <returns></returns>
        public bool BWTotSumDataCheck(DataSet dsURLData)
        {
            // Uses the same scan as BWSumDateDataCheck but tests TOTAL_BYTES, so a table whose
            // byte totals are all null or blank reports no data.
            int i;
            bool checkStatus = false;
            try
            {
                if (dsURLData.Tables.Count >= 1)
                {
                    for (i = 0; i <= dsURLData.Tables[0].Rows.Count - 1; i++)
                    {
                        // The value is compared as trimmed text, so a numeric 0 gives "0" and
                        // counts as data, while DBNull does not.
                        if (dsURLData.Tables[0].Rows[i]["TOTAL_BYTES"].ToString().Trim() != "")
                        {
                            checkStatus = true;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else
                {
                    checkStatus = false;
                }
            }
            catch (Exception exp)
            {
                // As in BWSumDateDataCheck, errors such as a missing TOTAL_BYTES column are only
                // logged, and the caller receives false.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.Data + ", " + System.Environment.NewLine + "\r\n" + exp.StackTrace, (int)BRAddin.LogTypes.Error, true);
            }
            
            return checkStatus;
        }        
    }
}
