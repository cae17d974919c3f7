/*
 * Builds and sends the "Top N domains by hits" report, as either a per-PC or a per-user variant
 * depending on blnMode. The method turns the user/computer condition, the date filter, a custom
 * time query for each weekday and the idle settings into string parameters for a stored procedure.
 * It binds the result tables and a logo table to a Crystal report, then fills the header text. It
 * exports the report to PDF or Excel at strReportFilePath and passes that path to sendEmail.
 * Errors are logged rather than thrown, and the finally block closes and disposes whichever report
 * object was created.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;

namespace QuavaTia.galteRen
{
    partial class clsReportOptions
    {
        /// <summary>
        /// strUserComp is an SQL condition fragment without its leading connector. intReportFormat
        /// 0 exports PDF and 1 exports Excel. Any other value skips the export, so whether an email
        /// is sent then depends only on whether a file already exists at strReportFilePath.
        /// </summary>
        private void TopNDomainsbyHits(string strUserComp, int intSortType, String strSort, int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, String strReportFilePath, String strEmailAddress, bool blnFullUpload, bool blnMode, int intReportFormat, String strProfileName)
        {

            // Set after the export and used to check that the output file exists before emailing
            // it and, on one OS version, deleting it.
            FileInfo fileobj = null;

            string strCondition = "";
            string strTitle = "";

            // This one value drives the title text, the @TOPCOUNT parameter and the report's
            // RowCount parameter.
            int intTop = 0;

            Section sectionReportHeader = null;
            TextObject txtTitle = default(TextObject);
            TextObject txtDaterange = default(TextObject);
            TextObject txtTimerange = default(TextObject);
            TextObject lblTimeRange = default(TextObject);

            // This empty DataSet is replaced by the stored procedure result in whichever branch
            // runs.
            DataSet dsDomainByHits = new DataSet();
            cwDB Getdetails;
            obviTor FetchDetails;

            // Only one of these two report objects is created per call, chosen by blnMode. Both
            // start null so the finally block can tell which one needs closing.
            QuavaTia.Reports_.TNSBHCWA objcwTopNDomainsbyHits = null;
            QuavaTia.Reports_.TNSBHUWA objcwTopNDomainsbyHits1 = null;

            try
            {
                intTop = intTopN;

                String strDateFilter = objclsCustomTime.getDateQuery();

                // The thread culture is set before the date title is built, because
                // ToShortDateString on the next lines formats with the current culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                // If the custom time object has no date title, its start and end dates are joined
                // as "<start> to <end>" in short-date form. Otherwise its own title is used
                // unchanged.
                String strDateTitle = objclsCustomTime.strDateTitle == String.Empty ? objclsCustomTime.dtStartDate.ToShortDateString() + " to " + objclsCustomTime.dtEndDate.ToShortDateString() : objclsCustomTime.strDateTitle;
                String strTimeTitle = objclsCustomTime.strTimeTitle;

                // The " AND " connector is added only for a non-empty input, so an empty or null
                // strUserComp leaves strCondition as "".
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                }

                if (!string.IsNullOrEmpty(strDateFilter))
                    strDateFilter = " AND " + strDateFilter;

                // An over-long condition is only logged to both logs. The query still runs with
                // the full string.
                if (strCondition.Length > 30000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 30000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 30000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }

                Getdetails = new cwDB();
                FetchDetails = new obviTor();

                // @STRCONDITION1 gets the condition with every case-sensitive "ULT" replaced by
                // "GV", including matches inside longer words. @STRCONDITION2 gets it unchanged.
                FetchDetails.InsertParam("@STRCONDITION1", strCondition.Replace("ULT", "GV"));
                FetchDetails.InsertParam("@STRCONDITION2", strCondition);
                FetchDetails.InsertParam("@STRDATECONDITION", strDateFilter);
                // All parameters, numbers included, are passed as strings.
                FetchDetails.InsertParam("@TOPCOUNT", Convert.ToString(intTop));
                FetchDetails.InsertParam("@STRSORT", strSort);
                // Indexes 0 to 6 are passed in parameter order Sunday to Saturday, and each is
                // combined with intReportType.
                FetchDetails.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                FetchDetails.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                FetchDetails.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                FetchDetails.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                FetchDetails.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                FetchDetails.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                FetchDetails.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                FetchDetails.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                FetchDetails.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                FetchDetails.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

                // These are declared outside the branches but only assigned when intTop is greater
                // than zero.
                ParameterField RowCount;
                ParameterDiscreteValue RowCountValue;

                ParameterField RowCount1;
                ParameterDiscreteValue RowCountValue1;


                //PC Mode
                if (blnMode)
                {
                    objcwTopNDomainsbyHits = new Reports_.TNSBHCWA();
                    // In PC mode the parameters go to the PC-mode procedure, and the result feeds
                    // TNSBHCWA.
                    dsDomainByHits = Getdetails.SearchStoredProcedure("DOMAIN_BYHITS_GET_PCMODE_BR", FetchDetails);

                    strTitle = "Top " + intTop + " Domains by Hits (PCs)";

                    // The DataSet locale is set to the invariant culture, independent of the
                    // thread culture set earlier.
                    dsDomainByHits.Locale = System.Globalization.CultureInfo.InvariantCulture;

                    // Both cases, a first table with no rows or no tables at all, call sendEmail
                    // with an empty path and return. The return still runs the finally block, so
                    // the report object is disposed.
                    if (dsDomainByHits.Tables.Count != 0 && dsDomainByHits.Tables[0].Rows.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    else if (dsDomainByHits.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }


                    // The logo table is appended after the procedure's tables. If the procedure
                    // returns a single table, the logo lands at index 1 and feeds report table 1.
                    dsDomainByHits.Tables.Add(Getdetails.FetchImage("CLIENT_LOGO_GET"));

                    objcwTopNDomainsbyHits.Database.Tables[0].SetDataSource(dsDomainByHits.Tables[0]);
                    objcwTopNDomainsbyHits.Database.Tables[1].SetDataSource(dsDomainByHits.Tables[1]);

                    if (intTop > 0)
                    {
                        // The new ParameterField is immediately replaced by the report's own
                        // "RowCount" field below. Only the discrete value object is actually used.
                        RowCount = new ParameterField();
                        RowCountValue = new ParameterDiscreteValue();

                        RowCount = objcwTopNDomainsbyHits.ParameterFields["RowCount"];
                        RowCountValue.Value = intTop;
                        RowCount.CurrentValues.Add(RowCountValue);
                    }

                    // Header objects are looked up by name. If the report layout lacks one, the
                    // cast or property access throws and one of the catch blocks below handles it.
                    sectionReportHeader = objcwTopNDomainsbyHits.PageHeaderSection1;
                    txtTitle = (TextObject)sectionReportHeader.ReportObjects["txtTitle"];
                    txtTitle.Text = strTitle;

                    txtDaterange = (TextObject)sectionReportHeader.ReportObjects["txtDateRange"];
                    txtDaterange.Text = strDateTitle;

                    // With no time title, both the label and the value are suppressed, so the
                    // header shows no empty time row.
                    if (string.IsNullOrEmpty(strTimeTitle))
                    {
                        lblTimeRange = (TextObject)sectionReportHeader.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;

                        txtTimerange = (TextObject)sectionReportHeader.ReportObjects["txtTimeRange"];
                        txtTimerange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        txtTimerange = (TextObject)sectionReportHeader.ReportObjects["txtTimeRange"];
                        txtTimerange.Text = strTimeTitle;
                    }

                    //set the page to A4 portrait
                    objcwTopNDomainsbyHits.PrintOptions.PaperSize = PaperSize.PaperA4;
                    // A4 portrait is set before the export so that the exported file uses it.
                    objcwTopNDomainsbyHits.PrintOptions.PaperOrientation = CrystalDecisions.Shared.PaperOrientation.Portrait;


                    if (intReportFormat == 0)
                    {
                        objcwTopNDomainsbyHits.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        objcwTopNDomainsbyHits.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }
                    // The global format status is recorded whether or not an export happened.
                    Config.g_formatStatus = intReportFormat;

                    fileobj = new FileInfo(strReportFilePath);
                    // An email with the attachment path is sent only when the file exists after
                    // the export step.
                    if (fileobj.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);

                        // The OS version is compared as strings. Only version 5.1 deletes the
                        // report file after it is sent, and every other version leaves it on disk.
                        if (System.Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (System.Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                fileobj.Delete();
                            }
                        }
                    }
                }
                //User Mode
                else
                {
                    // User mode mirrors the PC branch, but with TNSBHUWA, the user-mode procedure
                    // and a "(Users)" title.
                    objcwTopNDomainsbyHits1 = new Reports_.TNSBHUWA();
                    dsDomainByHits = Getdetails.SearchStoredProcedure("DOMAIN_BYHITS_GET_USERMODE_BR", FetchDetails);

                    strTitle = "Top " + intTop + " Domains by Hits (Users)";

                    dsDomainByHits.Locale = System.Globalization.CultureInfo.InvariantCulture;

                    // This is the same empty-result handling as in PC mode: sendEmail gets an
                    // empty path and the method returns.
                    if (dsDomainByHits.Tables.Count != 0 && dsDomainByHits.Tables[0].Rows.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    else if (dsDomainByHits.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    // The logo is again appended last, so the table-index rule described for PC
                    // mode applies here as well.
                    dsDomainByHits.Tables.Add(Getdetails.FetchImage("CLIENT_LOGO_GET"));

                    objcwTopNDomainsbyHits1.Database.Tables[0].SetDataSource(dsDomainByHits.Tables[0]);
                    objcwTopNDomainsbyHits1.Database.Tables[1].SetDataSource(dsDomainByHits.Tables[1]);

                    // RowCount is left unset when intTop is zero or negative.
                    if (intTop > 0)
                    {
                        RowCount1 = new ParameterField();
                        RowCountValue1 = new ParameterDiscreteValue();

                        RowCount1 = objcwTopNDomainsbyHits1.ParameterFields["RowCount"];
                        RowCountValue1.Value = intTop;
                        RowCount1.CurrentValues.Add(RowCountValue1);
                    }

                    sectionReportHeader = objcwTopNDomainsbyHits1.PageHeaderSection1;
                    txtTitle = (TextObject)sectionReportHeader.ReportObjects["txtTitle"];
                    txtTitle.Text = strTitle;

                    txtDaterange = (TextObject)sectionReportHeader.ReportObjects["txtDateRange"];
                    txtDaterange.Text = strDateTitle;

                    // This is the same suppression rule as in PC mode when no time title is
                    // supplied.
                    if (string.IsNullOrEmpty(strTimeTitle))
                    {
                        lblTimeRange = (TextObject)sectionReportHeader.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;

                        txtTimerange = (TextObject)sectionReportHeader.ReportObjects["txtTimeRange"];
                        txtTimerange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        txtTimerange = (TextObject)sectionReportHeader.ReportObjects["txtTimeRange"];
                        txtTimerange.Text = strTimeTitle;
                    }

                    //set the page to A4 portrait
                    objcwTopNDomainsbyHits1.PrintOptions.PaperSize = PaperSize.PaperA4;
                    objcwTopNDomainsbyHits1.PrintOptions.PaperOrientation = CrystalDecisions.Shared.PaperOrientation.Portrait;


                    // This is the same format mapping: 0 gives PDF, 1 gives Excel, and anything
                    // else writes nothing.
                    if (intReportFormat == 0)
                    {
                        objcwTopNDomainsbyHits1.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        objcwTopNDomainsbyHits1.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }
                    Config.g_formatStatus = intReportFormat;

                    fileobj = new FileInfo(strReportFilePath);
                    if (fileobj.Exists)
                    {
                        // The user-mode report is sent only if the file is present at
                        // strReportFilePath.
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);

                        // This is the same version 5.1 check as in PC mode, and it governs whether
                        // the sent file is removed.
                        if (System.Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (System.Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                fileobj.Delete();
                            }
                        }
                    }
                }

            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
            {
                // Each handler writes the HRESULT, message and stack trace to both the general log
                // and the email log. Nothing is rethrown, so callers see a normal return after a
                // failure.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException ex)
            {
                // This is the same logging as every other handler: the HRESULT from
                // Marshal.GetHRForException, then the message and stack trace.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
            {
                // Data source failures from binding the result tables end up here and are logged
                // the same way.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
            {
                // Crystal internal exceptions are logged identically, one entry per log.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
            {
                // This catches Crystal engine errors that the more specific handlers above did not
                // take.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (Exception ex)
            {
                // This last handler takes everything else, including database, cast and file
                // errors, with the same pair of log entries.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                // The finally block runs on every path, including the early returns for empty
                // results and every caught exception.
                Getdetails = null;
                FetchDetails = null;
                sectionReportHeader = null;
                txtTitle = null;
                txtDaterange = null;
                txtTimerange = null;
                lblTimeRange = null;
                dsDomainByHits = null;
                // Close is called before Dispose on the PC-mode report. It is skipped when that
                // branch did not run.
                if (objcwTopNDomainsbyHits != null)
                {
                    objcwTopNDomainsbyHits.Close();
                    objcwTopNDomainsbyHits.Dispose();
                }
                // In user mode the user-mode report is the one closed and disposed, because only
                // it was created.
                if (objcwTopNDomainsbyHits1 != null)
                {
                    objcwTopNDomainsbyHits1.Close();
                    objcwTopNDomainsbyHits1.Dispose();
                }
                // The references are cleared after disposal so that no disposed report object
                // stays reachable from these locals.
                objcwTopNDomainsbyHits = null;
                objcwTopNDomainsbyHits1 = null;
                fileobj = null;
            }
        }
    }
}
