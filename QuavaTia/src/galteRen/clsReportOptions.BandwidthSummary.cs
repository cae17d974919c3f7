/*
 * Produces the daily bandwidth summary report, per computer or per user, from a stored procedure
 * and passes the result to sendEmail. BandwidthSummary turns the selection and date filters into
 * SQL condition text and passes it, with the sort and idle-time settings, as named parameters to
 * one of two stored procedures chosen by blnMode. If BWSumDateDataCheck rejects the result,
 * sendEmail gets an empty path and nothing is exported. Otherwise the result tables and a logo
 * table are bound to a Crystal report, its page header is filled, and the report is exported to
 * strReportFilePath before sendEmail gets that path. Errors are logged, not rethrown, and the
 * report object is closed and disposed in finally.
 */
using System;
using System.Data;
using System.Threading;
using System.ServiceProcess;
using System.IO;
using System.Globalization;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security;
using System.Resources;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Web.Security;
using System.Runtime.InteropServices;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using QuavaTia;

namespace QuavaTia.galteRen
{
    partial class clsReportOptions
    {
        /// <summary>
        /// Builds and delivers one report run and returns nothing, so callers learn of failure only
        /// through the logs. strUserComp and the date query from objclsCustomTime are raw SQL
        /// fragments joined as text. intOmitNoURLData (1 or other) decides how they are joined,
        /// blnMode picks the per-computer (true) or per-user (false) report, and intReportFormat
        /// picks PDF (0) or Excel (1).
        /// </summary>
        private void BandwidthSummary(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intReportFormat, string strProfileName, int intOmitNoURLData)
        {
            // Set after export to test that the output file exists and, on one OS version, to
            // delete it.
            FileInfo objFile = null;
            // Holds the report title written into txtTitle, not a query.
            string strSubQuery1 = "";
            // Date range with a leading AND, sent as @STRRANGE; stays empty when intOmitNoURLData
            // is 1 or there is no date query.
            string strSubQuery = "";
            // Main condition sent as @STRCONDITION; it starts with AND when intOmitNoURLData is 1,
            // with WHERE otherwise, and is empty when neither filter is given.
            string strQuery = "";
            // Selection condition alone with its WHERE, sent as @STRSUBCONDITION; filled only when
            // intOmitNoURLData is not 1.
            string strQuery1 = "";
            int intData = 0;
            int iRowCount = 0;

            // These header objects are found by name in PageHeaderSection1, so both report designs
            // must keep the names txtTitle, txtDateRange, txtTimeRange and lblTimeRange.
            CrystalDecisions.CrystalReports.Engine.Section objSection = null;
            CrystalDecisions.CrystalReports.Engine.TextObject txtTitle = null;
            CrystalDecisions.CrystalReports.Engine.TextObject txtDateRange = null;
            CrystalDecisions.CrystalReports.Engine.TextObject txtTimeRange = null;
            CrystalDecisions.CrystalReports.Engine.TextObject lblTimeRange = null;

            //Data Set Object
            DataSet objDataSet = new DataSet();

            cwDB objDB;
            obviTor objDataTable;
            // Only one of the two report objects is created in a call, chosen by blnMode; finally
            // closes whichever one is not null.
            QuavaTia.Reports_.BWHSUMCOMP objBWHSUMCOMP = null;
            QuavaTia.Reports_.BWHSUMUSER objBWHSUMUSER = null;
            try
            {
                // May be empty, in which case no date filter is added and @STRRANGE stays empty.
                string strSubQuery2 = objclsCustomTime.getDateQuery();

                // Set before strDate is built, so ToShortDateString formats the dates in the
                // configured culture; the culture stays in place on this thread after the method
                // returns.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                // A custom date title from objclsCustomTime wins; only when it is empty is a
                // "<start> to <end>" text built from the two dates.
                string strDate = objclsCustomTime.strDateTitle == string.Empty ? objclsCustomTime.dtStartDate.ToShortDateString() + " to " + objclsCustomTime.dtEndDate.ToShortDateString() : objclsCustomTime.strDateTitle;

                // A null or empty time title later hides both time objects in the header.
                string strTime = objclsCustomTime.strTimeTitle;


                // Trace with selection U and date query D: with intOmitNoURLData 1 the condition
                // becomes " AND U AND D"; otherwise it becomes " WHERE U OR D", with strQuery1 "
                // WHERE U" and strSubQuery " AND D".
                if (!System.String.IsNullOrEmpty(strUserComp))
                {
                    if (intOmitNoURLData == 1)
                    {
                        strQuery = " AND " + strUserComp;
                    }
                    else
                    {
                        strQuery = " WHERE " + strUserComp;
                        // Copied before the date filter is appended, so the sub-condition carries
                        // the selection only.
                        strQuery1 = strQuery;
                    }
                }
                if (!System.String.IsNullOrEmpty(strSubQuery2))
                {
                    if (intOmitNoURLData == 1)
                    {
                        strQuery = strQuery + " AND " + strSubQuery2;
                    }
                    else
                    {
                        // When no-URL rows are kept, the date filter is joined with OR in the main
                        // condition. It is also passed on its own, with a leading AND, as
                        // @STRRANGE.
                        // With no selection the range is ANDed, continuing the procedure's join
                        // condition.
                        strQuery = strQuery + (strQuery == "" ? " AND " : " OR ") + strSubQuery2;
                        strSubQuery = " AND " + strSubQuery2;
                    }

                }

                intData = intSortType;

                // Only logs when the condition passes 31000 characters; the query still runs with
                // the full text.
                if (strQuery.Length > 31000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsLogToFile.LOGTYPE.bcLogError, true);
                }

                string strWeekdayCondition = "";
                string strWeekendCondition = "";

                // objDataTable collects named parameters through InsertParam and is handed to
                // SearchStoredProcedure, so every parameter must be inserted before that call.
                objDB = new cwDB();
                objDataTable = new obviTor();

                if (intOmitNoURLData == 1)
                {
                    objDataTable.InsertParam("@STRCONDITION", strQuery);
                }
                else
                {
                    // When no-URL rows are kept, every occurrence of the text ULT in the condition
                    // is replaced by GV, including any inside values that came with the selection
                    // fragment.
                    objDataTable.InsertParam("@STRCONDITION", strQuery.Replace("ULT", "GV"));
                }

                // Replaced in both modes; when intOmitNoURLData is 1, strQuery1 is empty and the
                // replace changes nothing.
                objDataTable.InsertParam("@STRSUBCONDITION", strQuery1.Replace("ULT", "GV"));
                objDataTable.InsertParam("@STRRANGE", strSubQuery);

                if (blnMode == true)
                {
                    // The sort code is offset by 6 for the per-computer procedure and by 7 for the
                    // per-user one, so sort type 2 is sent as "8" or "9".
                    objDataTable.InsertParam("@INTSORT", Convert.ToString(intData + 6));
                }
                else
                {
                    objDataTable.InsertParam("@INTSORT", Convert.ToString(intData + 7));
                }
                objDataTable.InsertParam("@STRSORT", strSort);
                // Sunday to Thursday take strWeekdayCondition and Friday and Saturday take
                // strWeekendCondition. Both are empty strings here.
                objDataTable.InsertParam("@STRSUNDAY", strWeekdayCondition);
                objDataTable.InsertParam("@STRMONDAY", strWeekdayCondition);
                objDataTable.InsertParam("@STRTUESDAY", strWeekdayCondition);
                objDataTable.InsertParam("@STRWEDNESDAY", strWeekdayCondition);
                objDataTable.InsertParam("@STRTHURSDAY", strWeekdayCondition);
                objDataTable.InsertParam("@STRFRIDAY", strWeekendCondition);
                objDataTable.InsertParam("@STRSATURDAY", strWeekendCondition);

                // The numeric settings are sent as strings, like every other parameter here.
                objDataTable.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objDataTable.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objDataTable.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objDataTable.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));
                if (blnMode == true)//Per Computer version
                {
                    objBWHSUMCOMP = new QuavaTia.Reports_.BWHSUMCOMP();
                    // DoEvents around the blocking query lets pending Windows Forms messages be
                    // handled just before and just after it.
                    System.Windows.Forms.Application.DoEvents();
                    objDataSet = objDB.SearchStoredProcedure("BANDWIDTH_SUM_GET_PC_BR", objDataTable);
                    System.Windows.Forms.Application.DoEvents();
                    strSubQuery1 = "Daily Bandwidth Usage by PCs";
                    // Set on the returned data set, so locale-sensitive comparisons in its tables
                    // use the invariant culture rather than the thread culture set above.
                    objDataSet.Locale = CultureInfo.InvariantCulture;
                    if (objDataSet.Tables.Count != 0)
                    {
                        // When the data check fails, sendEmail gets an empty path and the method
                        // returns before the report is filled; finally still closes the report
                        // object.
                        if (!BWSumDateDataCheck(objDataSet))
                        {
                            sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                            return;
                        }
                    }
                    // Evaluated again even when the procedure returned no tables, so an empty data
                    // set also takes the empty-path sendEmail exit.
                    if (BWSumDateDataCheck(objDataSet) == false)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    // The logo table is appended after the procedure's tables, so Tables[1] below
                    // is the procedure's second result set or, if it returned only one, this logo
                    // table.
                    objDataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                    // Bound by index, so the order of the procedure's result sets must match the
                    // report's table order.
                    objBWHSUMCOMP.Database.Tables[0].SetDataSource(objDataSet.Tables[0]);
                    objBWHSUMCOMP.Database.Tables[1].SetDataSource(objDataSet.Tables[1]);

                    //Passing RowCount Parameter to Report 

                    if (iRowCount > 0)
                    {

                        ParameterField paramField = new ParameterField();
                        ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();
                        paramField = objBWHSUMCOMP.ParameterFields["RowCount"];
                        paramDiscreteValue.Value = iRowCount;
                        paramField.CurrentValues.Add(paramDiscreteValue);
                    }

                    //Assigning section to new section.
                    objSection = objBWHSUMCOMP.PageHeaderSection1;


                    //Assigning report object of the section to a new object.
                    txtTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];

                    // Assigning value to the textobject.
                    txtTitle.Text = strSubQuery1;

                    txtDateRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    // Shows either the custom date title or the built start-to-end text.
                    txtDateRange.Text = strDate;

                    // With no time title, both the label and the value are suppressed; otherwise
                    // only the value's text is set and the label keeps its design text.
                    if (String.IsNullOrEmpty(strTime) == true)
                    {
                        lblTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        txtTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        txtTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        txtTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        txtTimeRange.Text = strTime;
                    }

                    //Paper Orientation
                    objBWHSUMCOMP.PrintOptions.PaperSize = PaperSize.PaperLetter;
                    objBWHSUMCOMP.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                    // A format other than 0 or 1 exports nothing, and the existence check below
                    // then decides from whatever file is already at the path.
                    if (intReportFormat == 0)
                    {
                        objBWHSUMCOMP.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        objBWHSUMCOMP.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }
                    // Shared Config.g_formatStatus is written before sendEmail runs, even for an
                    // unsupported format value.
                    Config.g_formatStatus = intReportFormat;
                    objFile = new FileInfo(strReportFilePath);
                    // sendEmail gets the report path only when a file exists at strReportFilePath.
                    if (objFile.Exists == true)
                    {
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        // The version parts are compared as strings, and the file is deleted only
                        // on OS version 5.1, after sendEmail has returned; on every other version
                        // it is kept.
                        if (System.Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (System.Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                objFile.Delete();
                            }
                        }
                    }
                }
                else//Per User version
                {

                    // The per-user branch follows the per-computer one step for step and differs
                    // only in procedure name, report class, title and the sort offset set earlier.
                    objBWHSUMUSER = new QuavaTia.Reports_.BWHSUMUSER();
                    System.Windows.Forms.Application.DoEvents();
                    objDataSet = objDB.SearchStoredProcedure("BANDWIDTH_SUM_GET_USER_BR", objDataTable);
                    System.Windows.Forms.Application.DoEvents();
                    strSubQuery1 = "Daily Bandwidth Usage by Users";
                    objDataSet.Locale = CultureInfo.InvariantCulture;
                    if (objDataSet.Tables.Count != 0)
                    {
                        if (!BWSumDateDataCheck(objDataSet))
                        {
                            sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                            return;
                        }
                    }
                    // Same empty-data exit as the per-computer branch, reached also when no tables
                    // came back.
                    if (BWSumDateDataCheck(objDataSet) == false)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    objDataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                    // Same index binding as above, so the per-user procedure must return its
                    // result sets in the report's table order.
                    objBWHSUMUSER.Database.Tables[0].SetDataSource(objDataSet.Tables[0]);
                    objBWHSUMUSER.Database.Tables[1].SetDataSource(objDataSet.Tables[1]);


                    //Passing RowCount Parameter to Report 

                    if (iRowCount > 0)
                    {

                        ParameterField paramField = new ParameterField();
                        ParameterDiscreteValue paramDiscreteValue = new ParameterDiscreteValue();
                        paramField = objBWHSUMUSER.ParameterFields["RowCount"];
                        paramDiscreteValue.Value = iRowCount;
                        paramField.CurrentValues.Add(paramDiscreteValue);
                    }
                    objSection = objBWHSUMUSER.PageHeaderSection1;


                    txtTitle = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strSubQuery1;

                    txtDateRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDate;

                    if (String.IsNullOrEmpty(strTime))
                    {
                        lblTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        txtTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        txtTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {


                        txtTimeRange = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTimeRange"];
                        txtTimeRange.Text = strTime;
                    }

                    //Paper Orientation
                    objBWHSUMUSER.PrintOptions.PaperSize = PaperSize.PaperLetter;
                    objBWHSUMUSER.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                    // Same format rule as the per-computer branch: only 0 and 1 export a file.
                    if (intReportFormat == 0)
                    {
                        objBWHSUMUSER.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        objBWHSUMUSER.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }
                    Config.g_formatStatus = intReportFormat;
                    objFile = new FileInfo(strReportFilePath);
                    if (objFile.Exists == true)
                    {
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        // Same 5.1-only deletion as the per-computer branch, done after sendEmail
                        // has been given the path.
                        if (System.Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (System.Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                objFile.Delete();
                            }
                        }
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException excrystal)
            {
                // Each catch writes the HRESULT from Marshal.GetHRForException, the message and
                // the stack trace to both the general log and the email log, then lets the method
                // return normally.
                clsLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(excrystal)) + ": " + excrystal.Message + "\r\n" + excrystal.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(excrystal)) + ": " + excrystal.Message + "\r\n" + excrystal.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException excrystal)
            {
                clsLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(excrystal)) + ": " + excrystal.Message + "\r\n" + excrystal.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(excrystal)) + ": " + excrystal.Message + "\r\n" + excrystal.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException excrystal)
            {
                clsLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(excrystal)) + ": " + excrystal.Message + "\r\n" + excrystal.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(excrystal)) + ": " + excrystal.Message + "\r\n" + excrystal.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException excrystal)
            {
                clsLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(excrystal)) + ": " + excrystal.Message + "\r\n" + excrystal.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(excrystal)) + ": " + excrystal.Message + "\r\n" + excrystal.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException excrystal)
            {
                clsLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(excrystal)) + ": " + excrystal.Message + "\r\n" + excrystal.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(excrystal)) + ": " + excrystal.Message + "\r\n" + excrystal.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (Exception exc)
            {
                // Catches everything the Crystal-specific handlers above do not, including
                // failures thrown by the database calls, FileInfo or sendEmail.
                clsLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(exc)) + ": " + exc.Message + "\r\n" + exc.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Convert.ToString(Marshal.GetHRForException(exc)) + ": " + exc.Message + "\r\n" + exc.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                objDB = null;
                objDataTable = null;

                objSection = null;
                txtTitle = null;
                txtDateRange = null;
                txtTimeRange = null;
                lblTimeRange = null;

                objDataSet = null;
                // Close then Dispose releases the report document; this also runs on the early
                // empty-data returns, and only the branch that ran leaves a non-null object.
                if (objBWHSUMCOMP != null)
                {
                    objBWHSUMCOMP.Close();
                    objBWHSUMCOMP.Dispose();
                }
                if (objBWHSUMUSER != null)
                {
                    objBWHSUMUSER.Close();
                    objBWHSUMUSER.Dispose();
                }
                objBWHSUMCOMP = null;
                objBWHSUMUSER = null;
                objFile = null;
            }
        }
    }
}
