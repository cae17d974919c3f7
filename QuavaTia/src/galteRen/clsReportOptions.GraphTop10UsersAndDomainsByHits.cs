using System;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Runtime.InteropServices;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using QuavaTia.Reports_;
//---------------Common directives for all kind of reporrts are ending here---------------

namespace QuavaTia.galteRen
{
    internal partial class clsReportOptions
    {
        #region GraphTop10UsersByBrowsingTime

        /// <summary>
        /// Builds the "Top 10 Users by Active Browsing Time" chart. It runs TOPTEN_USER_GET_BR,
        /// binds the result and the client logo to the TOPUBOT report, exports the report to
        /// strReportFilePath and emails it to strEmailAddress. When no data comes back, an email
        /// without an attachment is sent instead.
        /// </summary>
        private void GraphTop10UsersByBrowsingTime(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intOperatorID, int intOperatorRole, int intReportFormat, string strProfileName)
        {
            #region Variable Declarations

            FileInfo objFileInfo = null;

            string strQueryCondition = "";
            string strTitle = "";

            int intRowCount = 0;

            bool blnDateTimeCondition = false;

            //Section object to hold the section object of the report
            Section objSection = null;

            //Variables to hold the date and time to be displayed as parameters in the report
            TextObject objTxtTitle = null;
            TextObject objTxtDT = null;
            TextObject objPlaceHolderDT = null;
            TextObject objPlaceHolderTR = null;

            //Declared for storing values from DB
            DataSet objDataSet = new DataSet();

            //Declare Database Wrapper, parameter, datatable objecct
            cwDB objDB;
            obviTor objDataTable;

            //Declare crystal Report object
            TOPUBOT objReport = null;

            #endregion Variable Declarations

            // Every failure inside this block is logged and swallowed, so the caller never sees an
            // exception. If the failure happens before sendEmail, no email goes out for this
            // report.
            try
            {
                #region Report Conditions

                //Get search condition from custom time.
                string strDateTimeFilter = objclsCustomTime.getDateQuery();

                //Report Title and Date Range.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                // The culture is switched first so that ToShortDateString uses the configured
                // local format. When no preset title exists, the range reads "<start> to <end>"
                // from the two dates; otherwise strDateTitle is used as is.
                string strReportTitle = objclsCustomTime.strDateTitle == string.Empty ? objclsCustomTime.dtStartDate.ToShortDateString() + " to " + objclsCustomTime.dtEndDate.ToShortDateString() : objclsCustomTime.strDateTitle;
                string strTimeRange = objclsCustomTime.strTimeTitle;

                //Search conditions.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    // strUserComp is appended as a raw SQL condition after " AND ", so it must be
                    // a complete boolean expression. A null or empty value adds no user or
                    // computer filter.
                    strQueryCondition = " AND " + strUserComp;
                }

                if (!string.IsNullOrEmpty(strDateTimeFilter))
                {
                    //Date Time
                    strQueryCondition += " AND " + strDateTimeFilter;
                }
                // The flag is set whether or not a date filter exists, so the header section below
                // is always selected.
                blnDateTimeCondition = true;

                // Going over the limit is only logged; the full condition is still passed to the
                // procedure. The general log records it as an error and the email log as info.
                if (strQueryCondition.Length > 32000)
                {
                    //Log to file
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }

                #endregion Report Conditions

                #region Report Data

                //Create Database wrapper object and the parameter,gardenex object
                objDB = new cwDB();
                objDataTable = new obviTor();

                //Insert condition parameter into the obviTor object.
                objDataTable.InsertParam("@STRCONDITION", strQueryCondition);
                // Day indexes run from 0 for Sunday to 6 for Saturday, the same order as
                // DayOfWeek. Each parameter carries that day's time condition for the chosen
                // report type.
                objDataTable.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objDataTable.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objDataTable.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objDataTable.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objDataTable.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objDataTable.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objDataTable.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                // All parameters are sent as strings. For example, an idle time of 15 is passed as
                // "15".
                objDataTable.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objDataTable.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objDataTable.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objDataTable.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objDataTable.InsertParam("@OPERATOR_ROLE", Convert.ToString(intOperatorRole));
                
                //Fetch the report values from the Database.
                objDataSet = objDB.SearchStoredProcedure("TOPTEN_USER_GET_BR", objDataTable);

                #endregion Report Data

                #region Report Object Initialisation

                //Intialize the crystal report objects.
                objReport = new TOPUBOT();

                 //Report Title
                strTitle = "Top 10 Users by Active Browsing Time";

                //Set the DataSet locale to the invariant culture.
                objDataSet.Locale = CultureInfo.InvariantCulture;

                //Check whether the number of tables present in the dataset is non-zero
                //and the number of rows in the first table is zero.

                #endregion Report Object Initialisation

                #region Null Check

                if (objDataSet.Tables.Count != 0)
                {
                    // A first table with no rows counts as "no data": recipients get an email
                    // without an attachment and nothing is exported. The finally block still runs
                    // after the return.
                    if (objDataSet.Tables[0].Rows.Count <= 0)
                    {
                        //Send mail without the report attached.
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                }

                //Check whether the number of tables present in the dataset is non-zero.
                if (objDataSet.Tables.Count > 0)
                {
                    //Add the client logo to the DataSet.
                    objDataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                    //Fetch the data from the DataSet to the Report
                    objReport.Database.Tables[0].SetDataSource(objDataSet.Tables[0]);
                    // Table 1 is the logo table only when the procedure returns exactly one table,
                    // because the logo is appended after the procedure's tables. If the procedure
                    // returns a second table, that table is bound here instead of the logo.
                    objReport.Database.Tables[1].SetDataSource(objDataSet.Tables[1]);

                    //We need to display the total number of rows in the report.
                    //Checking if row count is more than 0.
                    if (intRowCount > 0)
                    {
                        //Fetching the RowCount parameter in the report
                        ParameterField objParameterField = new ParameterField();
                        ParameterDiscreteValue objparameterDiscreteValue = new ParameterDiscreteValue();
                        objParameterField = objReport.ParameterFields["RowCount"];

                        //Setting the row count value
                        objparameterDiscreteValue.Value = intRowCount;

                        //Adding the setting values as current value in the fields
                        objParameterField.CurrentValues.Add(objparameterDiscreteValue);
                    }

                    if (blnDateTimeCondition)
                    {
                        // Every ReportObjects lookup below depends on this section, so the named
                        // text objects must live in ReportHeaderSection1 of the report design.
                        objSection = objReport.ReportHeaderSection1;
                    }

                    //Set the Report Title.
                    objTxtTitle = (TextObject)(objSection.ReportObjects["txtTitle"]);
                    // txtTitle, txtDateRange, lblTimeRange and txtTimeRange must exist as text
                    // objects in that section. Any other object type fails the cast and is caught
                    // by the handlers below.
                    objTxtTitle.Text = strTitle;

                    //Set the Date Range.
                    objTxtDT = (TextObject)(objSection.ReportObjects["txtDateRange"]);
                    objTxtDT.Text = strReportTitle;

                    //Set the Time Range and its place holder text.
                    if (string.IsNullOrEmpty(strTimeRange))
                    {
                        objPlaceHolderTR = ((TextObject)(objSection.ReportObjects["lblTimeRange"]));
                        // When there is no time range, both the label and the value are suppressed
                        // so that no label is left without a value.
                        objPlaceHolderTR.ObjectFormat.EnableSuppress = true;

                        // objTxtDT is reused here for the time-range field after holding the
                        // date-range field.
                        objTxtDT = (TextObject)(objSection.ReportObjects["txtTimeRange"]);
                        objTxtDT.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTxtDT = (TextObject)(objSection.ReportObjects["txtTimeRange"]);
                        objTxtDT.Text = strTimeRange;
                    }

                    //Set the Paper Size and Orientation.
                    objReport.PrintOptions.PaperSize = PaperSize.PaperLetter;
                    // Print options must be set before the export below, which applies them.
                    // Format 0 exports PDF and 1 exports Excel. Any other value writes no file, so
                    // an email goes out only if a file already exists at the path.
                    objReport.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                    //Create the Report
                    //Check the delivery format
                    if (intReportFormat == 0)
                    {
                        //Export the report into our required format
                        objReport.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        //Export the report into our required format
                        objReport.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }


                    //Export Attachement type to global variable
                    Config.g_formatStatus = intReportFormat;

                    //Create fileinfo object representing the created report.
                    objFileInfo = new FileInfo(strReportFilePath);

                    //Check whether the report was created or not.
                    if (objFileInfo.Exists)
                    {
                        //Now send the email.
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);

                        //Check whether the os is of the Windows 2000 / XP / Server 2003 family
                        if (Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            //Check whether the os is Windows XP
                            if (Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                //Delete the report created.
                                objFileInfo.Delete();
                            }
                        }
                    }

                }
                else
                {
                    //Send mail without the report attached.
                    sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                    // Reached when the procedure returned no tables at all. Recipients still get
                    // an email without an attachment, and the finally block still runs.
                    return;
                }

                #endregion Null Check

                #region Exceptions

            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // Each handler writes the HRESULT, message and stack trace as an error to both the
                // general log and the email log.
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (System.Exception exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                //DESTROYING THE OBJECTS

                //Report Configuration
                objDB = null;
                objDataTable = null;

                //Report Creation
                objSection = null;
                objTxtTitle = null;
                objTxtDT = null;
                objPlaceHolderDT = null;
                objPlaceHolderTR = null;

                objDataSet = null;

                //Crystal Report Object
                if (objReport != null)
                {
                    objReport.Close();
                    objReport.Dispose();
                }
                objReport = null;

                //File infor GC
                objFileInfo = null;
            }


            #endregion Exceptions

        }








        #endregion GraphTop10UsersByBrowsingTime

        #region GraphTop10DomainsByHits

        /// <summary>
        /// Builds the "Top 10 Domains By Hits" chart from TOPTEN_DOMAINSBYHIT_GET_BR and the
        /// TOPSBOH report. The export, email and error handling follow the same steps as the users
        /// chart. strUserComp is not added to the query condition here, so the result covers the
        /// date filter only.
        /// </summary>
        private void GraphTop10DomainsByHits(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intOperatorID, int intOperatorRole, int intReportFormat, string strProfileName)
        {
            #region Variable Declarations

            FileInfo objFileInfo = null;

            string strQueryCondition = "";
            string strTitle = "";

            int intRowCount = 0;

            bool blnDateTimeCondition = false;

            //Section object to hold the section object of the report
            Section objSection = null;

            //Variables to hold the date and time to be displayed as parameters in the report
            TextObject objTxtTitle = null;
            TextObject objTxtDT = null;
            TextObject objPlaceHolderDT = null;
            TextObject objPlaceHolderTR = null;

            //Declared for storing values from DB
            DataSet objDataSet = new DataSet();

            //Declare Database Wrapper, parameter, datatable objecct
            cwDB objDB;
            obviTor objDataTable;

            //Declare crystal Report object
            TOPSBOH objReport = null;

            #endregion Variable Declarations

            try
            {
                #region Report Conditions

                //Get search condition from custom time.
                string strDateTimeFilter = objclsCustomTime.getDateQuery();

                //Report Title and Date Range.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                // The culture is set first so that the short dates follow the configured local
                // format. The preset strDateTitle wins whenever it is not empty.
                string strReportTitle = objclsCustomTime.strDateTitle == string.Empty ? objclsCustomTime.dtStartDate.ToShortDateString() + " to " + objclsCustomTime.dtEndDate.ToShortDateString() : objclsCustomTime.strDateTitle;
                string strTimeRange = objclsCustomTime.strTimeTitle;

                //Search conditions.


                if (!string.IsNullOrEmpty(strDateTimeFilter))
                {
                    //Date Time
                    strQueryCondition = " AND " + strDateTimeFilter;
                }
                // The flag is always true, so the header section is always picked up below.
                blnDateTimeCondition = true;

                // This method uses a limit of 200 characters instead of 32000, because the
                // condition holds only the date filter. Going over it is only logged and the query
                // still runs.
                if (strQueryCondition.Length > 200)
                {
                    //Log to file
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 200, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 200, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }

                #endregion Report Conditions

                #region Report Data

                //Create Database wrapper object and the parameter,gardenex object
                objDB = new cwDB();
                objDataTable = new obviTor();

                //Insert condition parameter into the obviTor object.
                objDataTable.InsertParam("@STRCONDITION", strQueryCondition);
                // Day indexes run from 0 for Sunday to 6 for Saturday, matching DayOfWeek, and
                // each index yields that day's time condition.
                objDataTable.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objDataTable.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objDataTable.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objDataTable.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objDataTable.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objDataTable.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objDataTable.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                objDataTable.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objDataTable.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objDataTable.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objDataTable.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objDataTable.InsertParam("@OPERATOR_ROLE", Convert.ToString(intOperatorRole));

                //Intialize the crystal report objects.
                objReport = new TOPSBOH();
                
                //Fetch the report values from the Database.
                objDataSet = objDB.SearchStoredProcedure("TOPTEN_DOMAINSBYHIT_GET_BR", objDataTable);

                #endregion Report Data

                #region Report Object Initialisation

                //Report Title
                strTitle = "Top 10 Domains By Hits";

                //Set the DataSet locale to the invariant culture.
                objDataSet.Locale = CultureInfo.InvariantCulture;

                //Check whether the number of tables present in the dataset is non-zero
                //and the number of rows in the first table is zero.

                #endregion Report Object Initialisation

                #region Null Check

                if (objDataSet.Tables.Count != 0)
                {
                    // An empty first table means no data. The email is sent without an attachment
                    // and the method returns before any export; the finally block still runs.
                    if (objDataSet.Tables[0].Rows.Count <= 0)
                    {
                        //Send mail without the report attached.
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                }

                //Check whether the number of tables present in the dataset is non-zero.
                if (objDataSet.Tables.Count > 0)
                {
                    //Add the client logo to the DataSet.
                    objDataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                    //Fetch the data from the DataSet to the Report
                    objReport.Database.Tables[0].SetDataSource(objDataSet.Tables[0]);
                    // Table 1 is the logo only when the procedure returns a single table, since
                    // the logo is appended after the procedure's results.
                    objReport.Database.Tables[1].SetDataSource(objDataSet.Tables[1]);

                    //We need to display the total number of rows in the report.
                    //Checking if row count is more than 0.
                    if (intRowCount > 0)
                    {
                        //Fetching the RowCount parameter in the report
                        ParameterField objParameterField = new ParameterField();
                        ParameterDiscreteValue objparameterDiscreteValue = new ParameterDiscreteValue();
                        objParameterField = objReport.ParameterFields["RowCount"];

                        //Setting the row count value
                        objparameterDiscreteValue.Value = intRowCount;

                        //Adding the setting values as current value in the fields
                        objParameterField.CurrentValues.Add(objparameterDiscreteValue);
                    }

                    if (blnDateTimeCondition)
                    {
                        // This section must contain txtTitle, txtDateRange, lblTimeRange and
                        // txtTimeRange as text objects, or the casts below throw and the error is
                        // logged.
                        objSection = objReport.ReportHeaderSection1;
                    }

                    //Set the Report Title.
                    objTxtTitle = (TextObject)(objSection.ReportObjects["txtTitle"]);
                    objTxtTitle.Text = strTitle;

                    //Set the Date Range.
                    objTxtDT = (TextObject)(objSection.ReportObjects["txtDateRange"]);
                    objTxtDT.Text = strReportTitle;

                    //Set the Time Range and its place holder text.
                    if (string.IsNullOrEmpty(strTimeRange))
                    {
                        objPlaceHolderTR = ((TextObject)(objSection.ReportObjects["lblTimeRange"]));
                        // Both the label and the value are hidden together when no time range is
                        // set.
                        objPlaceHolderTR.ObjectFormat.EnableSuppress = true;

                        objTxtDT = (TextObject)(objSection.ReportObjects["txtTimeRange"]);
                        objTxtDT.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTxtDT = (TextObject)(objSection.ReportObjects["txtTimeRange"]);
                        objTxtDT.Text = strTimeRange;
                    }

                    //Set the Paper Size and Orientation.
                    objReport.PrintOptions.PaperSize = PaperSize.PaperLetter;
                    // Print options must be set before the export so that they take effect. Only
                    // format 0 (PDF) and format 1 (Excel) produce a file.
                    objReport.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                    //Create the Report
                    //Check the delivery format
                    if (intReportFormat == 0)
                    {
                        //Export the report into our required format
                        objReport.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        //Export the report into our required format
                        objReport.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }


                    //Export Attachement type to global variable
                    Config.g_formatStatus = intReportFormat;

                    //Create fileinfo object representing the created report.
                    objFileInfo = new FileInfo(strReportFilePath);

                    //Check whether the report was created or not.
                    if (objFileInfo.Exists)
                    {
                        //Now send the email.
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);

                        //Check whether the os is of the Windows 2000 / XP / Server 2003 family
                        if (Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            //Check whether the os is Windows XP
                            if (Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                //Delete the report created.
                                objFileInfo.Delete();
                            }
                        }
                    }

                }
                else
                {
                    //Send mail without the report attached.
                    sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                    // The procedure returned no tables, so recipients get an email with no
                    // attachment.
                    return;
                }

                #endregion Null Check

                #region Exceptions

            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // Each handler writes the HRESULT, message and stack trace as an error to both
                // logs, and no exception reaches the caller.
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (System.Exception exp)
            {
                //Log to file
                clsLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(exp) + ": " + exp.Message + "\r\n" + exp.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                //DESTROYING THE OBJECTS

                //Report Configuration
                objDB = null;
                objDataTable = null;

                //Report Creation
                objSection = null;
                objTxtTitle = null;
                objTxtDT = null;
                objPlaceHolderDT = null;
                objPlaceHolderTR = null;

                objDataSet = null;

                //Crystal Report Object
                if (objReport != null)
                {
                    objReport.Close();
                    objReport.Dispose();
                }
                objReport = null;

                //File infor GC
                objFileInfo = null;
            }


            #endregion Exceptions

        }

        #endregion GraphTop10DomainsByHits
    }
}
