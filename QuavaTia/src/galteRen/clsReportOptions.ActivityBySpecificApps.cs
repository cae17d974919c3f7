/*
 * Builds and emails a specific-application usage report. It joins the user/computer filter and the
 * date query into one SQL condition, then passes it to a stored procedure along with sort,
 * idle-time, per-weekday time and profile values. The blnMode flag picks the pair used:
 * SPECIFIC_APPS_GET_PC_BR with the SpecificAppsComp report, or SPECIFIC_APPS_GET_USER_BR with
 * SpecificAppUser. The result tables and a client logo table are bound to the report, and the
 * title and date-range text are set. The report is exported to Excel or PDF at strReportFilePath
 * and sent through sendEmail. Exceptions are logged and not rethrown, and finally closes and
 * disposes the report document.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.IO;
using System.Linq;
using System.Threading;

namespace QuavaTia.galteRen
{
    partial class clsReportOptions
    {
        #region Applications reports

        //This proceedure would Generate the report for SpecificApps based on the complete user.
        private void ActivityBySpecificAPPs(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intProfileID, int intReportFormat, string strProfileName)
        {
            // These locals are declared outside the try so that finally can close and dispose
            // whichever report document was created, even after an exception.
            cwDB objcwDBSpecificApp = null;
            obviTor objDTTABLE = null;
            Reports_.SpecificAppsComp objCRSpecificApp = null;
            Reports_.SpecificAppUser objCRSpecificUser = null;
            DataSet objDSSpecialRs = new DataSet();
            string strCondition = "";
            string strReportTitle = "";
            int intTemp = intSortType;
            int intRecords = 0;
            int intSort;
            FileInfo OldFileInfo = null;
            Section objSection = null;
            TextObject objText = null;
            TextObject objText2 = null;
            string strDate;

            try
            {
                //Generate query
                string strDateQuery = objclsCustomTime.getDateQuery();
               
                // The configured culture is set on the current thread before ToShortDateString
                // formats the range, and the change stays on the thread after this method returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                // With no strDateTitle, the range is built from the start and end dates, for
                // example "3/1/2024 to 3/31/2024" in an en-US culture.
                if (objclsCustomTime.strDateTitle == string.Empty)
                    strDate = objclsCustomTime.dtStartDate.ToShortDateString() + " to " + objclsCustomTime.dtEndDate.ToShortDateString();
                else
                    strDate = objclsCustomTime.strDateTitle;

                // Whatever the previous step chose, strDate ends up as strDateTitleApp when that
                // is non-null, and otherwise as strDateTitle.
                if (objclsCustomTime.strDateTitleApp == null)
                    strDate = objclsCustomTime.strDateTitle;
                else
                    strDate = objclsCustomTime.strDateTitleApp;
              

                // Maps the caller's sort index to the value sent to the procedure: 0 gives 7, 1
                // gives 1+8=9, 2 gives 2+9=11, and any other value passes through unchanged.
                switch (intSortType)
                {
                    case 0:
                        // Sort type 0 becomes 7.
                        intSort = intSortType + 7;
                        break;
                    case 1:
                        // Sort type 1 becomes 9.
                        intSort = intSortType + 8;
                        break;
                    case 2:
                        // Sort type 2 becomes 11.
                        intSort = intSortType + 9;
                        break;
                    default:
                        // Values outside 0 to 2, including negatives, are sent as given.
                        intSort = intSortType;
                        break;
                }

                // The mapped value overwrites intSortType, and that is what later goes out as
                // @INTSORT.
                intSortType = intSort;

                // Each non-empty fragment gets a leading " AND ", so the condition is either empty
                // or starts with " AND ". For example, "X" and "Y" give " AND X AND Y".
                if (!string.IsNullOrEmpty(strUserComp))
                    strCondition += " AND " + strUserComp;
                if (!string.IsNullOrEmpty(strDateQuery))
                    strCondition += " AND " + strDateQuery;
                // An over-long condition is only logged, as an error to the file log and as info
                // to the email log, and the run continues with the full string.
                if (strCondition.Length > 32000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 30000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 30000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }

                // Every occurrence of the substring ULT becomes ALTV, even inside longer names, so
                // ULT.USER_ID turns into ALTV.USER_ID.
                strCondition = strCondition.Replace("ULT", "ALTV");

                // Parameters are collected on objDTTABLE as strings, and the numeric ones are
                // converted with Convert.ToString before being passed to the procedure.
                objcwDBSpecificApp = new cwDB();
                objDTTABLE = new obviTor();
                objDTTABLE.InsertParam("@STRCONDITION", strCondition.Replace("ULT.COMPUTER_USER_ID", "ALTV.COMP_USER_ID"));
                objDTTABLE.InsertParam("@INTSORT", System.Convert.ToString(intSortType));
                objDTTABLE.InsertParam("@STRSORT", strSort);
                // Seven weekday parameters run from index 0 (Sunday) to 6 (Saturday). Each one
                // comes from getCustomQuery for that day and the report type.
                objDTTABLE.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objDTTABLE.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objDTTABLE.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objDTTABLE.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objDTTABLE.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objDTTABLE.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objDTTABLE.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                objDTTABLE.InsertParam("@IDLE_TIME_STATUS", System.Convert.ToString(intIdleStatus));
                objDTTABLE.InsertParam("@DISPLAY_IDLETIME_URLS", System.Convert.ToString(intDisplayUrlStatus));
                objDTTABLE.InsertParam("@IDLE_TIME", System.Convert.ToString(intIdleTime));
                // The profile ID is the last parameter added before the branch, and both
                // procedures receive the same parameter set.
                objDTTABLE.InsertParam("@PROFILE_ID", System.Convert.ToString(intProfileID));
               


                //Specific App PC Usage Report
                if (blnMode)
                {
                    // The report document is created before the query runs, so finally disposes it
                    // even when the procedure call throws.
                    objCRSpecificApp = new Reports_.SpecificAppsComp();
                    // The locale is set on the DataSet that exists at this point, and the next
                    // assignment replaces that DataSet with the one the procedure returns.
                    objDSSpecialRs.Locale = Config.g_cLOCALCULTURE;
                    //Fill Dataset Structure based on CRYSTAL REPORTS
                    System.Windows.Forms.Application.DoEvents();
                    // The DoEvents calls before and after let pending window messages be processed
                    // around the blocking stored-procedure call.
                    objDSSpecialRs = objcwDBSpecificApp.SearchStoredProcedure("SPECIFIC_APPS_GET_PC_BR", objDTTABLE);
                    System.Windows.Forms.Application.DoEvents();
                    // This title is later written into the txtTitle text object in the page
                    // header.
                    strReportTitle = "Specific Application Usage  (PCs)";
                    // The Tables.Count check comes first so that Tables[0] is never read from an
                    // empty set. A first table with no rows sends the email with an empty file
                    // path and returns without exporting, and finally still runs.
                    if (objDSSpecialRs.Tables.Count != 0 && objDSSpecialRs.Tables[0].Rows.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    // No result tables at all also means an email with an empty file path and an
                    // early return.
                    if (objDSSpecialRs.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    //Get client image 
                    objDSSpecialRs.Tables.Add(objcwDBSpecificApp.FetchImage("CLIENT_LOGO_GET"));

                    //map all the tables within the stored procedure to the crysatl reports
                    objCRSpecificApp.Database.Tables[0].SetDataSource(objDSSpecialRs.Tables[0]);
                    // Report table 1 takes DataSet table 1. If the procedure returns a single
                    // table, that index holds the logo table just added.
                    objCRSpecificApp.Database.Tables[1].SetDataSource(objDSSpecialRs.Tables[1]);

                    //Export to remote destination filename.pdf
                    ParameterField paramField;
                    ParameterDiscreteValue paramDiscrete;
                    // RowCount is given a value only when intRecords is positive, and intRecords
                    // starts at 0 in this method.
                    if (intRecords > 0)
                    {
                        paramField = new ParameterField();
                        paramDiscrete = new ParameterDiscreteValue();
                        paramField = objCRSpecificApp.ParameterFields["RowCount"];
                        paramDiscrete.Value = intRecords;
                        paramField.CurrentValues.Add(paramDiscrete);
                    }
                    // The header text objects are found by name. If a name is missing, or the
                    // object is not a TextObject, the exception falls through to the catch blocks
                    // and nothing is exported.
                    objSection = objCRSpecificApp.PageHeaderSection1;
                    objText = (TextObject)objSection.ReportObjects[("txtTitle")];
                    objText.Text = strReportTitle;
                    //CHANGE THE RANGE OF DATE HERE
                    objText2 = (TextObject)objSection.ReportObjects[("txtDateRange")];
                    objText2.Text = strDate;

                    // Paper size and orientation are set before the export so the output uses A4
                    // landscape.
                    objCRSpecificApp.PrintOptions.PaperSize = PaperSize.PaperA4;
                    objCRSpecificApp.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                    // A format of 0 exports Excel and 1 exports PDF. Any other value exports
                    // nothing, and the check that follows then depends on whatever file already
                    // sits at the path.
                    if (intReportFormat == 0) // Format's is based on Excel
                        objCRSpecificApp.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    else if (intReportFormat == 1) // Format's is based on PDF
                        objCRSpecificApp.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);

                    // The chosen format is stored in shared Config state even when no export took
                    // place.
                    Config.g_formatStatus = intReportFormat;
                    // Email with an attachment happens only if a file exists at the path, and
                    // App_track is set true first.
                    OldFileInfo = new FileInfo(strReportFilePath);
                    if (OldFileInfo.Exists)
                    {
                        App_track = true;
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        // The file is deleted after sending only when the OS version is 5.1. On
                        // any other version it stays on disk.
                        if (Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                OldFileInfo.Delete();
                            }
                        }
                    }
                }
                else
                {
                    //Specific Application User Usage Report
                    objCRSpecificUser = new Reports_.SpecificAppUser();
                    //Fill Dataset Structure based on CRYSTAL REPORTS
                    objDSSpecialRs.Locale = Config.g_cLOCALCULTURE;

                    // Same message pumping around the user-level procedure call as in the PC
                    // branch.
                    System.Windows.Forms.Application.DoEvents();
                    objDSSpecialRs = objcwDBSpecificApp.SearchStoredProcedure("SPECIFIC_APPS_GET_USER_BR", objDTTABLE);
                    System.Windows.Forms.Application.DoEvents();



                    strReportTitle = "Specific Application Usage  (Users)";
                    // Same empty-result handling as the PC branch: an email with no file, then an
                    // early return.
                    if (objDSSpecialRs.Tables.Count != 0 && objDSSpecialRs.Tables[0].Rows.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    // An empty table set takes the same early return.
                    if (objDSSpecialRs.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

                    //Get client image 
                    objDSSpecialRs.Tables.Add(objcwDBSpecificApp.FetchImage("CLIENT_LOGO_GET"));


                    //map all the tables within the stored procedure to the crysatl reports
                    objCRSpecificUser.Database.Tables[0].SetDataSource(objDSSpecialRs.Tables[0]);
                    // Table binding follows the PC branch, so with a single result table the logo
                    // fills report table 1.
                    objCRSpecificUser.Database.Tables[1].SetDataSource(objDSSpecialRs.Tables[1]);

                    //Export to remote destination filename.pdf
                    ParameterField paramField;
                    ParameterDiscreteValue paramDiscrete;
                    // As in the PC branch, this block runs only when intRecords is positive.
                    if (intRecords > 0)
                    {
                        paramField = new ParameterField();
                        paramDiscrete = new ParameterDiscreteValue();
                        paramField = objCRSpecificUser.ParameterFields["RowCount"];
                        paramDiscrete.Value = intRecords;
                        paramField.CurrentValues.Add(paramDiscrete);
                    }

                    // The same named header objects must exist in this report layout, or the catch
                    // blocks handle the failure.
                    objSection = objCRSpecificUser.PageHeaderSection1;
                    objText = (TextObject)objSection.ReportObjects[("txtTitle")];
                    objText.Text = strReportTitle;
                    //CHANGE THE RANGE OF DATE HERE
                    objText2 = (TextObject)objSection.ReportObjects[("txtDateRange")];
                    objText2.Text = strDate;




                    // The user report is also set to A4 landscape before export.
                    objCRSpecificUser.PrintOptions.PaperSize = PaperSize.PaperA4;
                    objCRSpecificUser.PrintOptions.PaperOrientation = PaperOrientation.Landscape;
                    // The format codes match the PC branch: 0 for Excel, 1 for PDF, and nothing
                    // exported otherwise.
                    if (intReportFormat == 0)// Format's is based on Excel
                        objCRSpecificUser.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    else if (intReportFormat == 1) // Format's is based on PDF
                        objCRSpecificUser.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);

                    // The format is recorded in shared state here too, whether or not a file was
                    // written.
                    Config.g_formatStatus = intReportFormat;
                    OldFileInfo = new FileInfo(strReportFilePath);
                    // Sending depends on the file existing at the path after the export attempt.
                    if (OldFileInfo.Exists)
                    {
                        App_track = true;
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);

                        // As in the PC branch, the sent file is removed only on OS version 5.1.
                        if (Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                OldFileInfo.Delete();
                            }
                        }
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException e)
            {
                // Each handler writes the HRESULT, message and stack trace to both the file log
                // and the email log as errors. Nothing is rethrown, so the caller gets no failure
                // signal.
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException e)
            {
                // EnterpriseException is logged the same way to both logs.
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException e)
            {
                // Data-source failures during binding or export are logged the same way.
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException e)
            {
                // Internal engine failures are logged the same way.
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException e)
            {
                // Other engine exceptions not matched by the clauses above are logged here.
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (Exception e)
            {
                // As the last clause, this one catches anything the earlier clauses do not,
                // including casts, file and database errors.
                clsLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile((System.Runtime.InteropServices.Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                // The report documents are closed and disposed, then the references are cleared.
                if (objCRSpecificApp != null) { objCRSpecificApp.Close(); objCRSpecificApp.Dispose(); }
                // Each document is closed and then disposed. Only the document created in the
                // chosen branch is non-null, and neither exists if the failure came before the
                // branch.
                if (objCRSpecificUser != null) { objCRSpecificUser.Close(); objCRSpecificUser.Dispose(); }
                // The remaining references are cleared, and the database helper and the parameter
                // holder are not disposed here.
                objcwDBSpecificApp = null;
                objDTTABLE = null;
                objSection = null;
                objText = null;
                objText2 = null;
                objDSSpecialRs = null;
                objCRSpecificApp = null;
                objCRSpecificUser = null;
            }
        }

        #endregion
    }
}
