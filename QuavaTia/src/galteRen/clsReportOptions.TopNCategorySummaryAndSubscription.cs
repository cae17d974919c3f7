/*
 * Builds the Top N category summary report for either PCs or users, exports it to disk, emails it,
 * and also answers licence questions such as days left, subscription presence and whether
 * categories should be hidden. TopNCategorySummary turns the user or computer filter and the date
 * range into condition strings. It runs one stored procedure with those filters, then a second one
 * for the top N rows, binds the result and a logo table to a Crystal report, exports the report
 * and mails the file. Whatever the outcome, its finally block disposes the report objects and
 * drops a temp table. HideCategoryStatus combines RegistrationCheck, getDaysLeft,
 * ContentSubscriptionExist and getContentFilterDaysLeft into one yes-or-no answer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

using QuavaTia.Reports_;

using System.ComponentModel;

using QuavaTia;

using System.Security.Cryptography;

namespace QuavaTia.galteRen
{   
    partial class clsReportOptions
    {

        #region Top N Report

        #region Top N Category Summary

        //---------------------------------------------------------------------------
        //TopN Category Summary
        //---------------------------------------------------------------------------
        private void TopNCategorySummary(string strUserComp,                        // User and Computers
                                     int intSortType,                            // Time or Hits
                                     string strSort,
                                     int intTopN,
                                     int intIdleStatus,                          //Status of Idle Time monitoring
                                     int intDisplayUrlStatus,                    // Display URLs during Idle Time
                                     int intIdleTime,
                                     int intReportType,
                                     clsCustomTime objclsCustomTime,
                                     int intOmitNoURLData,
                                     string strReportFilePath,
                                     string strEmailAddress,
                                     bool blnFullUpload,
                                     bool blnMode,
                                     int intReportFormat,
                                     string strProfileName,
                                     int blockStatus)
        {

            System.IO.FileInfo objFileInfo = null;

            // strCondition carries the user or computer filter, and the date range too when
            // intOmitNoURLData is 1. strSubCondition and strRange are filled only when
            // intOmitNoURLData is not 1.
            string strCondition = "";
            string strSubCondition = "";
            string strRange = "";
            string strReportTitle = "";

            int intRowCount = 0;

           
            CrystalDecisions.CrystalReports.Engine.Section objSection;
            CrystalDecisions.CrystalReports.Engine.TextObject txtTitleObject;
            CrystalDecisions.CrystalReports.Engine.TextObject txtDateRangeObject;

            DataSet dsGetCategorySummary = new DataSet();

            // Two database objects are used: objDB runs the procedure that takes the filters, and
            // objDB1 runs the summary search and the logo fetch.
            cwDB objDB = null;
            cwDB objDB1 = null;

            obviTor objCustomParam, objCustomParam1;

            TopNCatSummaryPC objTopNCatSummaryPC=null;
            TopNCategorySummaryUser objTopNCatSummaryUser = null;
            clsReportOptions objMain;

            try
            {

                objMain = new clsReportOptions();
                
                string strdateRange = objclsCustomTime.getDateQuery();
                // The culture is switched after the date query has been built, so it affects only
                // the later work on this thread, such as the Convert.ToString calls for
                // parameters. It stays set on the thread after this method returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                string strDateTitle = objclsCustomTime.strDateTitle;
                string strTimeTitle = objclsCustomTime.strTimeTitle;

                objDB = new cwDB();
                objDB1 = new cwDB();

                objTopNCatSummaryPC = new TopNCatSummaryPC();
                objCustomParam1 = new obviTor();

                // With intOmitNoURLData equal to 1, the user filter goes only into strCondition.
                // Otherwise it also becomes a WHERE clause in strSubCondition.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    if (intOmitNoURLData == 1)
                    {
                        strCondition = " AND " + strUserComp;
                    }
                    else
                    {
                        strCondition = " AND" + strUserComp;
                        strSubCondition = "WHERE" + strUserComp;
                    }
                }
                // With intOmitNoURLData equal to 1, the date range is appended to strCondition.
                // Otherwise it is passed separately as @STRRANGE, so the two modes send the date
                // filter through different parameters.
                if (!string.IsNullOrEmpty(strdateRange))
                {
                    if (intOmitNoURLData == 1)
                    {
                        strCondition = strCondition + " AND " + strdateRange;
                    }
                    else
                    {
                        strRange = " AND " + strdateRange;
                    }
                }


                objCustomParam = new obviTor();

                // The combined filter text is capped at 31000 characters. Above that nothing is
                // queried and no email is sent, but the finally block still runs, so the PC report
                // object is disposed and the temp table is dropped.
                if (strCondition.Length + strSubCondition.Length > 31000)
                {
                    //storing in logger
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsLogToFile.LOGTYPE.bcLogError,true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                    return;
                }
                // When rows without URL data are kept, every "ULT" in the condition is rewritten
                // to "GV". The sub-condition is always rewritten, but it is empty when
                // intOmitNoURLData is 1.
                if (intOmitNoURLData == 1)
                {
                    objCustomParam.InsertParam("@STRCONDITION", strCondition);
                }
                else
                {
                    objCustomParam.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
                }
                objCustomParam.InsertParam("@STRSUBCONDITION", strSubCondition.Replace("ULT", "GV"));
                objCustomParam.InsertParam("@STRRANGE", strRange);
                // getCustomQuery is called with day indexes 0 to 6, matched in order to the Sunday
                // through Saturday parameters. Each call also gets the report type.
                objCustomParam.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objCustomParam.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objCustomParam.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objCustomParam.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objCustomParam.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objCustomParam.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objCustomParam.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                // The idle, omit and blocked settings are passed as decimal strings under the
                // culture set above, for example intIdleTime 15 becomes "15".
                objCustomParam.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objCustomParam.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objCustomParam.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objCustomParam.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));
                objCustomParam.InsertParam("@BLOCKED_STATUS", Convert.ToString(blockStatus));
                
                // blnMode true selects the per-PC procedures and report. False selects the
                // per-user ones, and the two branches otherwise repeat the same steps.
                if (blnMode)
                {
                    // This call runs before the summary search and is the only one given the
                    // filter parameters. The search below receives just the top-N and sort
                    // settings.
                    objDB.ExecuteStoredProcedure("TOPN_CATEGORY_SUMMARY_PCMODE", objCustomParam);

                    //Parameters
                    objCustomParam1.InsertParam("@TOPN", Convert.ToString(intTopN));
                    // The sort type is shifted by two before it is sent, so intSortType 0 is sent
                    // as "2" and 1 as "3".
                    objCustomParam1.InsertParam("@SORTBY", Convert.ToString(intSortType+2));
                    objCustomParam1.InsertParam("@SORTORDER", strSort);
                    
                    dsGetCategorySummary = objDB1.SearchStoredProcedure("TOPN_CATEGORY_PC_SUMMARY", objCustomParam1);
                    // When the summary returns no rows, sendEmail is called with an empty file
                    // path and the method returns before any export. The finally block still runs.
                    if (dsGetCategorySummary.Tables[0].Rows.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }


                    // The logo table is appended to the same DataSet. The report's first two
                    // tables are then bound by position, index 0 and index 1.
                    dsGetCategorySummary.Tables.Add(objDB1.FetchImage("CLIENT_LOGO_GET"));                    

                    objTopNCatSummaryPC.Database.Tables[0].SetDataSource(dsGetCategorySummary.Tables[0]);
                    objTopNCatSummaryPC.Database.Tables[1].SetDataSource(dsGetCategorySummary.Tables[1]);

                    if (intRowCount > 0)
                    {
                        ParameterField objRecordCount = new ParameterField();
                        ParameterDiscreteValue objDiscreteRecord = new ParameterDiscreteValue();
                        objRecordCount = objTopNCatSummaryPC.ParameterFields["RowCount"];
                        objDiscreteRecord.Value = intRowCount;
                        objRecordCount.CurrentValues.Add(objDiscreteRecord);
                    }

                    // blockStatus 0 gives the normal title and any other value gives the
                    // blocked-categories title. For example, intTopN 10 yields " Top 10 Categories
                    // by Browsing Time (PCs)".
                    if (blockStatus == 0)
                    {
                        strReportTitle = " Top " + intTopN + " Categories by Browsing Time (PCs)";
                    }
                    else
                    {
                        strReportTitle = " Top " + intTopN + " Blocked Categories by Browsing Time (PCs)";
                    }

                    // The title and date range are written into the text objects named txtTitle
                    // and txtDateRange in Section2. The cast to TextObject requires those objects
                    // to be text objects.
                    objSection = objTopNCatSummaryPC.Section2;
                    txtTitleObject = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitleObject.Text = strReportTitle;
                    txtDateRangeObject = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRangeObject.Text = strDateTitle;

                    // Only the PC branch sets A4 portrait paper, and it does so before the export.
                    objTopNCatSummaryPC.PrintOptions.PaperSize = PaperSize.PaperA4;
                    objTopNCatSummaryPC.PrintOptions.PaperOrientation = PaperOrientation.Portrait;

                    //Export to Disk
                    if (intReportFormat == 0)
                    {
                        // Format 0 exports PDF and 1 exports Excel. Any other value exports
                        // nothing, so the exists check below only passes if a file is already at
                        // that path.
                        objTopNCatSummaryPC.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        objTopNCatSummaryPC.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }

                    // The chosen format is stored in shared Config state after the export step,
                    // whether or not a file was written.
                    Config.g_formatStatus = intReportFormat;

                    //Check File exist & Send email
                    objFileInfo = new System.IO.FileInfo(strReportFilePath);

                    // The email is sent only when the export file is on disk. The file is then
                    // deleted only when the reported OS version is exactly 5.1; on any other
                    // version it stays on disk.
                    if (objFileInfo.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        if (System.Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (System.Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                objFileInfo.Delete();
                            }
                        }



                    }
                }
                else
                {
                    // The user-mode report object is created only on this branch, and the finally
                    // block closes and disposes it.
                    objTopNCatSummaryUser = new TopNCategorySummaryUser();

                    // The user branch runs the user-mode procedure with the same filter parameters
                    // as the PC branch.
                    objDB.ExecuteStoredProcedure("TOPN_CATEGORY_SUMMARY_USERMODE", objCustomParam);

                    //Parameters
                    objCustomParam1.InsertParam("@TOPN", Convert.ToString(intTopN));
                    objCustomParam1.InsertParam("@SORTBY", Convert.ToString(intSortType+2));
                    objCustomParam1.InsertParam("@SORTORDER", strSort);

                    // Unlike the PC branch, the row count is not checked here, so an empty result
                    // is still bound, exported and mailed.
                    dsGetCategorySummary = objDB1.SearchStoredProcedure("TOPN_CATEGORY_USER_SUMMARY", objCustomParam1);

                    dsGetCategorySummary.Tables.Add(objDB1.FetchImage("CLIENT_LOGO_GET"));                    

                    // Binding happens by position as in the PC branch, with the search result at
                    // index 0 and the next table at index 1.
                    objTopNCatSummaryUser.Database.Tables[0].SetDataSource(dsGetCategorySummary.Tables[0]);
                    objTopNCatSummaryUser.Database.Tables[1].SetDataSource(dsGetCategorySummary.Tables[1]);

                    if (intRowCount > 0)
                    {
                        ParameterField objRecordCount = new ParameterField();
                        ParameterDiscreteValue objDiscreteRecord = new ParameterDiscreteValue();
                        objRecordCount = objTopNCatSummaryUser.ParameterFields["RowCount"];
                        objDiscreteRecord.Value = intRowCount;
                        objRecordCount.CurrentValues.Add(objDiscreteRecord);
                    }

                    if (blockStatus == 0)
                    {
                        strReportTitle = " Top " + intTopN + " Categories by Browsing Time (Users)";
                    }
                    else
                    {
                        strReportTitle = " Top " + intTopN + " Blocked Categories by Browsing Time (Users)";
                    }
                    
                    objSection = objTopNCatSummaryUser.Section2;
                    txtTitleObject = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitleObject.Text = strReportTitle;
                    txtDateRangeObject = (CrystalDecisions.CrystalReports.Engine.TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRangeObject.Text = strDateTitle;
                    //Export to Disk

                    if (intReportFormat == 0)
                    {
                        // Format 0 gives PDF and 1 gives Excel. No paper size or orientation is
                        // set in this branch before exporting.
                        objTopNCatSummaryUser.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        objTopNCatSummaryUser.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }

                    Config.g_formatStatus = intReportFormat;

                    //Check File exist & Send email
                    objFileInfo = new System.IO.FileInfo(strReportFilePath);

                    if (objFileInfo.Exists)
                    {
                        // The email is sent only when the file exists, and the file is deleted
                        // afterward only on OS version 5.1.
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        if (System.Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (System.Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                objFileInfo.Delete();
                            }
                        }



                    }
                }

                
            }//End of Try
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException rex)
            {
                //storing in logger
                clsLogToFile.WriteFile((Marshal.GetHRForException(rex) + ": " + rex.Message + "\r\n" + rex.StackTrace), clsLogToFile.LOGTYPE.bcLogError,true);
                // Each Crystal exception type is written with its HRESULT, message and stack trace
                // to both the error log and the email log. The method then returns normally, so
                // callers get no sign of failure.
                clsEmailLogToFile.WriteFile((Marshal.GetHRForException(rex) + ": " + rex.Message + "\r\n" + rex.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);



            }
            catch (CrystalDecisions.ReportSource.EnterpriseException rex)
            {
                //storing in logger
                clsLogToFile.WriteFile((Marshal.GetHRForException(rex) + ": " + rex.Message + "\r\n" + rex.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile((Marshal.GetHRForException(rex) + ": " + rex.Message + "\r\n" + rex.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);


            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException rex)
            {
                //storing in logger
                clsLogToFile.WriteFile((Marshal.GetHRForException(rex) + ": " + rex.Message + "\r\n" + rex.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile((Marshal.GetHRForException(rex) + ": " + rex.Message + "\r\n" + rex.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);

                
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException rex)
            {
                //storing in logger
                clsLogToFile.WriteFile((Marshal.GetHRForException(rex) + ": " + rex.Message + "\r\n" + rex.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile((Marshal.GetHRForException(rex) + ": " + rex.Message + "\r\n" + rex.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);


            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException rex)
            {
                //storing in logger
                clsLogToFile.WriteFile((Marshal.GetHRForException(rex) + ": " + rex.Message + "\r\n" + rex.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile((Marshal.GetHRForException(rex) + ": " + rex.Message + "\r\n" + rex.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);


            }
            catch (Exception ex)
            {
                //storing in logger
                clsLogToFile.WriteFile((Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                // Any other exception is logged the same way as the Crystal-specific ones. The
                // specific catches come first, so this one handles only what they do not.
                clsEmailLogToFile.WriteFile((Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace), clsEmailLogToFile.LOGTYPE.galterenLogError, true);


            }
            finally
            {
                // The finally block runs on every exit path, including the length-limit return and
                // the empty-result return.
                objCustomParam = null;
                objCustomParam1 = null;

                objSection = null;
                txtTitleObject = null;
                txtDateRangeObject = null;
                dsGetCategorySummary = null;

                // The PC report object is created before the try body splits by mode, so it is
                // closed and disposed even in user mode or after an early return. The user report
                // exists only if the user branch was reached.
                if (objTopNCatSummaryPC != null)
                {
                    objTopNCatSummaryPC.Close();
                    objTopNCatSummaryPC.Dispose();
                }
                if (objTopNCatSummaryUser != null)
                {
                    objTopNCatSummaryUser.Close();
                    objTopNCatSummaryUser.Dispose();
                }
                objTopNCatSummaryPC = null;

                // TEMPTOPNCATEGORY is dropped on every exit, whether or not a report was produced.
                deleteTempTable("TEMPTOPNCATEGORY");
            }
        }
        #endregion
        #endregion

        #region Registration Check - Days Left

        //---------------------------------------------------------------------------
        //for getting days left
        //---------------------------------------------------------------------------
        public int getDaysLeft(int intSolution)
        {
            // Returns 0 when no registration row is found or when the lookup fails before any row
            // has been read.
            int retVal = 0;
            DataTable dtResult = null;
            cwDB objDB=null;
            obviTor objCustomParam;
            crypto objcrypto;

            try
            {
                objcrypto = new crypto();
                objDB = new cwDB();
                objCustomParam = new obviTor();
                objCustomParam.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                dtResult = objDB.SearchStoredProcedureDataTable("REGISTRATION_GET", objCustomParam);
                // Each row overwrites retVal with its decrypted DAYS_MORE value, so with several
                // rows the last one wins. For example, rows decrypting to "30" then "12" return
                // 12.
                for (int i = 0; i < dtResult.Rows.Count; i++)
                {
                  retVal = Convert.ToInt32(objcrypto.DecryptString(dtResult.Rows[i]["DAYS_MORE"].ToString()));
                }
            }
            catch (Exception ex)
            {
                 // A decrypt or conversion failure is logged and swallowed. retVal keeps whatever
                 // an earlier row set, or 0 if no row was read.
                 clsLogToFile.WriteFile((Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                 dtResult = null;
            }
            finally
            {
                objDB = null;
                objCustomParam = null;
                dtResult = null;
                objcrypto = null;
            }
            return retVal;

        }
        #endregion
        //---------------------------------------------------------------------------
       

       

        //---------------------------------------------------------------------------
        //for checking sub exist for CF also
        //---------------------------------------------------------------------------
        public bool ContentSubscriptionExist()
        {
            // Stays false unless the last row's RETVAL is exactly 1.
            bool result = false;
            cwDB objCustomDatabase;
            obviTor objCustomParam;
     
            int intRetVal = 0;
            System.Data.DataSet dsResult = null;

            try
            {
                dsResult = new DataSet();
                objCustomDatabase = new cwDB();
                objCustomParam = new obviTor();

                // CF_SUBSCRIPTION_EXIST is called with an empty parameter set, and only the last
                // row of the first table counts.
                dsResult = objCustomDatabase.SearchStoredProcedure("CF_SUBSCRIPTION_EXIST", objCustomParam);
                foreach (System.Data.DataRow drRow in dsResult.Tables[0].Rows)
                {
                    intRetVal = Convert.ToInt32(drRow["RETVAL"]);
                }
                // A RETVAL other than 0 or 1, such as 2, leaves result false, and so does an empty
                // table.
                if (intRetVal == 0)
                {
                    result = false;
                }
                else if (intRetVal == 1)
                {
                    result = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile((Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objCustomDatabase = null;
                objCustomParam = null;
                dsResult = null;
            }
            return result;
        }

        //---------------------------------------------------------------------------
        //for checking Registration status
        //---------------------------------------------------------------------------
        public bool RegistrationCheck(int intSolution)
        {
            cwDB objDB=null;
            obviTor objCustomParam;
            int intRetVal = 0;
            bool retVal=false;
            try
            {
                objDB = new cwDB();
                objCustomParam = new obviTor();
                objCustomParam.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                // The scalar is converted to an int, and any positive count means registered. A
                // result of 0, a null scalar or any caught exception yields false.
                intRetVal = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("REGISTRATION_GET_SOLUTION_EXIST", objCustomParam));
                if (intRetVal > 0)
                {
                    retVal = true;
                }
                else
                {
                    retVal = false;
                }
                
            }
            catch (Exception ex)
            {
               clsLogToFile.WriteFile((Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
                
            }
            finally
            {
                objDB = null;
                objCustomParam = null;
            }
            return retVal;

        }
        #region Hide Category option
        //---------------------------------------------------------------------------
        //for get Hide Category Status 
        //---------------------------------------------------------------------------
        public bool HideCategoryStatus()
        {
            // Returns true when categories should be hidden. Only a registration with positive
            // days left plus a content subscription with positive days left returns false.
            bool blnIsRegistered = false;
            bool blnIsSubExist = false;
            int intDaysResult = 0;
            int intSubResult = 0;

            bool retval = false;

            try
            {
                // Solution 1 is checked first. The days-left and subscription lookups run only
                // when it is registered, so for an unregistered solution their values stay at 0
                // and false.
                blnIsRegistered = RegistrationCheck(1);

                if (blnIsRegistered)
                {
                    intDaysResult = getDaysLeft(1);
                }
                if (blnIsRegistered)
                {
                    blnIsSubExist = ContentSubscriptionExist();
                }
                // Content-filter days are read only when a subscription exists. Otherwise
                // intSubResult stays 0.
                if (blnIsSubExist)
                {
                    intSubResult = getContentFilterDaysLeft();
                } 

                // The first case is the fully licensed one. For example, 30 days left with a
                // subscription and 5 content days gives false, so nothing is hidden.
                if (blnIsRegistered && intDaysResult > 0 && blnIsSubExist != false && intSubResult > 0)
                {
                    retval = false;
                }
                else if (blnIsRegistered == false)
                {
                    // Not registered always hides, whatever the other values.
                    retval = true;
                }
                else if (blnIsRegistered && intDaysResult > 0 && blnIsSubExist == false)
                {
                    // Registered with days left but no content subscription hides.
                    retval = true;
                }
                else if (blnIsRegistered && intDaysResult > 0)
                {
                    // This case is reached only when the subscription exists and intSubResult is
                    // not positive. A value of 0 hides, but a negative value such as -3 leaves
                    // retval false. A registration with 0 or fewer days left also ends as false.
                    if (blnIsSubExist && intSubResult >= 0)
                    {
                        retval = true;
                    }
                }

            }
            catch (System.FormatException rex)
            {
                // Only FormatException is caught here, and any other exception propagates to the
                // caller. The helper methods catch and log their own exceptions.
                clsLogToFile.WriteFile((Marshal.GetHRForException(rex) + ": " + rex.Message + "\r\n" + rex.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return retval;
        }
        #endregion
        #region Registration Check - Days Left


        //---------------------------------------------------------------------------
        //for getting days left
        //---------------------------------------------------------------------------
        public int getContentFilterDaysLeft()
        {
            // Returns 0 when no content-filter registration row exists or when the lookup fails
            // before any row is read.
            int retVal = 0;
            cwDB objDB = null;
            obviTor objCustomParam = null;
            System.Data.DataSet dsRegValidate = null;

            crypto objcrypto;

            try
            {
                objcrypto = new crypto();
                dsRegValidate = new DataSet();
                objDB = new cwDB();
                objCustomParam = new obviTor();
                // CF_REGISTRATION_GET_DETAILS is called with an empty parameter set, and only the
                // first table of the result is read.
                dsRegValidate = objDB.SearchStoredProcedure("CF_REGISTRATION_GET_DETAILS", objCustomParam);
                foreach (System.Data.DataRow drRow in dsRegValidate.Tables[0].Rows)
                {
                    // Each row's DAYS_MORE is decrypted and converted, and the last row overwrites
                    // any earlier one. A value that cannot be decrypted or converted is logged by
                    // the catch below.
                    retVal = Convert.ToInt32(objcrypto.DecryptString(drRow["DAYS_MORE"].ToString()));

                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile((Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objCustomParam = null;
                dsRegValidate = null;
                objcrypto = null;


            }
            return retVal;

        }

        #endregion
    }
}
