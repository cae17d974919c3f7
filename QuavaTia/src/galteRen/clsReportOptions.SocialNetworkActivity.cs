#region "References"

using System;
using System.Data;
using System.Threading;
using QuavaTia.Reports_;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.VisualBasic;
using System.IO;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
using FirebirdSql.Data.FirebirdClient;

#endregion
namespace QuavaTia.galteRen
{
    partial class clsReportOptions
    {
        /// <summary>
        /// Builds the social media activity report in PC mode (blnMode true) or user mode, exports
        /// it to strReportFilePath as PDF (intReportFormat 0) or Excel (1) and e-mails it; an empty
        /// result set sends the e-mail with no attachment. Every exception is logged to both log
        /// files and never rethrown, so callers cannot tell a failed run from a successful one.
        /// </summary>
        private void SocialNetworkActvityReport(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intReportFormat, string strProfileName)
        {
            FileInfo shortcut;
            string condition = "";
            string strSubCondition="";
            string strRange = "";

            int sortNum = 0;

            int recordCount = 0;
            Section section;
            TextObject textBox_title;
            TextObject textobject1;
            DataSet ds= new DataSet();
            try
            {
                clsReportOptions _temp_clsReportOptions = new clsReportOptions();
                string strDS = objclsCustomTime.getDateQuery();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                string strDateTitle = objclsCustomTime.strDateTitle;
                string strTimeTitle = objclsCustomTime.strTimeTitle;
                //---------------- bring this to excute when no define user and computer from the report
                if ((string.IsNullOrEmpty(strUserComp) == false))
                {
                    if (intOmitNoURLData == 1)
                    {
                        condition = " AND " + strUserComp;
                    }
                    else
                    {
                        // Unlike the omit branch, no space follows AND and WHERE here, so
                        // strUserComp must begin with a space or the clause runs into the keyword.
                        condition = " AND" + strUserComp;
                        // The same user/computer filter goes to the subquery as its own WHERE
                        // clause, because in this mode the date range travels separately in
                        // @STRRANGE.
                        strSubCondition = " WHERE" + strUserComp;
                    }

                }

                if ((string.IsNullOrEmpty(strDS) == false))
                {
                    if (intOmitNoURLData == 1)
                    {
                        // When rows without URL data are omitted, the subquery filter is the user
                        // filter plus the date range, replacing the WHERE form; with an empty
                        // strUserComp it starts " AND " + the date query.
                        strSubCondition = condition + " AND " + strDS;
                    }
                    else
                    {
                        strRange = " AND " + strDS;
                    }
                }

                // Maps the sort choice to the column number the stored procedure sorts by. With
                // g_isdbFBorSQL == 0 it is 1 for sort type 0, else type + 2 (type 1 gives 3);
                // otherwise PC mode gives 6 or type + 7 and user mode gives 4 or type + 5.
                if (Config.g_isdbFBorSQL == 0)
                {
                    sortNum = intSortType == 0 ? intSortType + 1 : intSortType + 2;
                }
                else
                {
                    if (blnMode)
                    {
                        sortNum = intSortType == 0 ? intSortType + 6 : intSortType + 7;
                    }
                    else
                    {
                        sortNum = intSortType == 0 ? intSortType + 4 : intSortType + 5;
                    }
                }

                // Past 31000 characters the condition is only logged to both logs; the query still
                // runs with the full string.
                if (condition.Length > 31000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }
                cwDB objDB = new cwDB();
                obviTor objDT = new obviTor();
                DataTable dt = new DataTable();
                if (intOmitNoURLData == 1)
                {
                    // Table alias ULT in the caller's filter is rewritten to GV, which the stored
                    // procedure's query expects; both branches pass the same value.
                    objDT.InsertParam("@STRCONDITION", condition.Replace("ULT", "GV"));
                }
                else
                {
                    objDT.InsertParam("@STRCONDITION", condition.Replace("ULT", "GV"));
                }
                objDT.InsertParam("@STRSUBCONDITION", strSubCondition.Replace("ULT", "GV"));
                objDT.InsertParam("@STRRANGE", strRange);
                objDT.InsertParam("@INTSORT", Convert.ToString(sortNum));
                objDT.InsertParam("@STRSORT", strSort);
                // One time-window clause per weekday, indexed 0 = Sunday to 6 = Saturday, built
                // for the chosen report type.
                objDT.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objDT.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objDT.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objDT.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objDT.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objDT.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objDT.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                objDT.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objDT.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objDT.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objDT.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

                if (blnMode)
                {
                    using (SpcSocialPC objrptSortConfigs = new SpcSocialPC())
                    {
                    ds.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    // The locale set on ds above is lost here, since ds is replaced by the DataSet
                    // the call returns.
                    ds = objDB.SearchStoredProcedure("SP_SOCIAL_GET_PCMODE_BR", objDT);
                    // An empty first table means no activity in range, so the recipient gets the
                    // no-data e-mail and nothing is exported.
                    if (ds.Tables.Count != 0)
                    {
                        if(ds.Tables[0].Rows.Count <= 0)
                        {
                            sendEmail(strEmailAddress, "",ref blnFullUpload, intReportType, strProfileName);
                            return;
                        }
                    }
                    string strTitle = "Social Media Activity by PCs";
                    if (ds.Tables.Count > 0)
                    {
                        // The logo is appended as the second table; the report's
                        // Database.Tables[1] binds to it, so it must be added after the result set
                        // and before binding.
                        ds.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                        //setting up the database
                        objrptSortConfigs.Database.Tables[0].SetDataSource(ds.Tables[0]);
                        objrptSortConfigs.Database.Tables[1].SetDataSource(ds.Tables[1]);

                        //setting up the boes with parameter
                        if (recordCount > 0)
                        {
                            ParameterField parameterField1 = new ParameterField();
                            ParameterDiscreteValue parameterDiscreteValue1 = new ParameterDiscreteValue();
                            parameterField1 = objrptSortConfigs.ParameterFields["RowCount"];
                            parameterDiscreteValue1.Value = recordCount;
                            parameterField1.CurrentValues.Add(parameterDiscreteValue1);
                        }
                        // txtTitle and txtDateRange must exist in Section2 of the report design; a
                        // missing name fails the cast or lookup and lands in the catch blocks.
                        section = objrptSortConfigs.Section2;
                        textBox_title = (TextObject)section.ReportObjects["txtTitle"];
                        textBox_title.Text = strTitle;
                        textobject1 = (TextObject)section.ReportObjects["txtDateRange"];
                        textobject1.Text = strDateTitle;

                        objrptSortConfigs.PrintOptions.PaperSize = PaperSize.PaperLetter;
                        objrptSortConfigs.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                        // Any format other than 0 or 1 exports nothing; the file check below then
                        // skips the e-mail unless a file is already at that path.
                        if (intReportFormat == 0)
                        {
                            objrptSortConfigs.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                        }
                        else if (intReportFormat == 1)
                        {
                            objrptSortConfigs.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                        }
                        // Recorded globally for later code that reads the last format used.
                        Config.g_formatStatus=intReportFormat;
                        shortcut = new FileInfo(strReportFilePath);
                        // The report is mailed only when the export actually produced a file.
                        if (shortcut.Exists)
                        {
                            sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                            // The exported file is deleted after mailing only on OS version 5.1;
                            // on every other version it stays at strReportFilePath.
                            if (System.Environment.OSVersion.Version.Major.ToString() == "5")
                            {
                                if (System.Environment.OSVersion.Version.Minor.ToString() == "1")
                                {
                                    shortcut.Delete();
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached only when the procedure returned no tables at all, as opposed to
                        // an empty table handled above.
                        clsLogToFile.WriteFile("DEBUG: No data in table.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    }
                }
                else
                {
                    using (SpcSocialUser objrptSortConfigs = new SpcSocialUser())
                    {
                    ds.Locale = Config.g_cLOCALCULTURE;
                    // In this branch DoEvents runs after the query rather than before it, so the
                    // UI is not pumped while the procedure runs.
                    ds = objDB.SearchStoredProcedure("SP_SOCIAL_GET_USERMODE_BR", objDT);
                    Application.DoEvents();
                    string strTitle = "Social Media Activity by Users";
                    if (ds.Tables.Count != 0)
                    {
                        if (ds.Tables[0].Rows.Count <= 0)
                        {
                            sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                            return;
                        }
                    }
                    if(ds.Tables.Count > 0)
                    {
                        // As in PC mode, the logo table must be second so the report's Tables[1]
                        // binds to it.
                        ds.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                        //setting up the database
                        objrptSortConfigs.Database.Tables[0].SetDataSource(ds.Tables[0]);
                        objrptSortConfigs.Database.Tables[1].SetDataSource(ds.Tables[1]);

                        //setting up the boes with parameter
                        if (recordCount > 0)
                        {
                            ParameterField parameterField1 = new ParameterField();
                            ParameterDiscreteValue parameterDiscreteValue1 = new ParameterDiscreteValue();
                            parameterField1 = objrptSortConfigs.ParameterFields["RowCount"];
                            parameterDiscreteValue1.Value = recordCount;
                            parameterField1.CurrentValues.Add(parameterDiscreteValue1);
                        }
                        section = objrptSortConfigs.Section2;
                        textBox_title = (TextObject)section.ReportObjects["txtTitle"];
                        textBox_title.Text = strTitle;
                        textobject1 = (TextObject)section.ReportObjects["txtDateRange"];
                        textobject1.Text = strDateTitle;

                        objrptSortConfigs.PrintOptions.PaperSize = PaperSize.PaperLetter;
                        objrptSortConfigs.PrintOptions.PaperOrientation = PaperOrientation.Landscape;
                 
                        // Same format rule as PC mode: only 0 (PDF) and 1 (Excel) export.
                        if (intReportFormat == 0)
                        {
                            clsLogToFile.WriteFile("DEBUG: pdf generation requested for siteVisited.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                            objrptSortConfigs.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                        }
                        else if (intReportFormat == 1)
                        {
                            objrptSortConfigs.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                        }
                        Config.g_formatStatus=intReportFormat;
                        shortcut = new FileInfo(strReportFilePath);
                        if (shortcut.Exists)
                        {
                            sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                            // Deleted after mailing only on OS version 5.1, as in PC mode.
                            if (System.Environment.OSVersion.Version.Major.ToString() == "5")
                            {
                                if (System.Environment.OSVersion.Version.Minor.ToString() == "1")
                                {
                                    shortcut.Delete();
                                }
                            }
                        }
                        else
                        {
                            clsLogToFile.WriteFile("DEBUG: pdf file not found at path " + strFilepath, clsLogToFile.LOGTYPE.bcLogInfo, true);
                        }
                    }
                    else
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    }
                }


            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
            {
                // The HRESULT is prefixed so COM-level Crystal errors can be told apart in the
                // log; each failure goes to both the general log and the e-mail log.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException je)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(je) + ": " + je.Message + "\r\n" + je.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(je) + ": " + je.Message + "\r\n" + je.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException je)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(je) + ": " + je.Message + "\r\n" + je.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(je) + ": " + je.Message + "\r\n" + je.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException je)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(je) + ": " + je.Message + "\r\n" + je.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(je) + ": " + je.Message + "\r\n" + je.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException je)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(je) + ": " + je.Message + "\r\n" + je.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(je) + ": " + je.Message + "\r\n" + je.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (System.Exception je)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(je) + ": " + je.Message + "\r\n" + je.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(Marshal.GetHRForException(je) + ": " + je.Message + "\r\n" + je.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
        }
    }
}
