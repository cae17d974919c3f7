/*
 * Builds and shows the "URL Blocked Category" report, either by PCs or by users, from a stored
 * procedure result bound to a Crystal Reports document. It first composes SQL condition fragments
 * from the user/computer selection and the date filter, then refuses selections whose combined
 * conditions exceed 30,000 characters. Next it packs those fragments, sort settings, one
 * custom-time query per weekday and the idle and omit flags into an obviTor parameter set for the
 * procedure. It then binds the first result table and a client logo table to the report, fills the
 * page header and opens the viewer form, or writes a CSV file instead. It uses the class field
 * objDB and the globals Config.g_frmCR and Config.g_frmMessageBox, and clears them in the finally
 * block.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CalreLix
{
    partial class clsReportOptions
    {
        /// <summary>
        /// Returns nothing: its outcome is a shown viewer form, a CSV file, a message box or a
        /// logged error, and every exit path, including the early returns, passes through the
        /// finally block.
        /// </summary>
        private void URLBlockedCategory(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType,
            clsCustomTime objclsCustomTime, int intOmitNoURLData)
        {
            // strCondition goes to the procedure as @STRCONDITION, strSubCondition as
            // @STRSUBCONDITION and strRange as @STRRANGE, and all three start empty.
            string strCondition = "";
            string strSubCondition = "";
            string strRange = "";
            string strTitle;
            // intRowCount stays 0 in the shown code, so the RowCount parameter blocks below are
            // skipped.
            int intSort = 0;
            int intRowCount = 0;
            Section sectionHeader = null;
            TextObject txtReportTitle = null;

            DataSet objDs = new DataSet();
             clsReportOptions objclsReportOptions = null;
             // The global message box is reset here and recreated inside the try, so a form left
             // over from an earlier report is not reused.
             Config.g_frmMessageBox = null;

            try
            {
                // This separate instance is used only to call GetURLTrackingStatus when the report
                // comes back empty.
                objclsReportOptions = new clsReportOptions();
                Config.g_frmMessageBox = new frmMessageBox();
                // The date condition is read before the thread culture changes on the next line,
                // while the date and time titles are read after it.
                string strReportTypeInd = objclsCustomTime.getDateQuery();
                // Setting the culture on the current thread lasts beyond this method and affects
                // any later formatting on the same thread.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDateRange, strTimeRange;
                strDateRange = objclsCustomTime.strDateTitle;
                strTimeRange  = objclsCustomTime.strTimeTitle;
                // Traced example with selection "X" and date condition "D": when intOmitNoURLData
                // is 1, strCondition becomes " AND X AND D" and the other two fragments stay
                // empty.
                if (!string.IsNullOrEmpty(strUserComp))
                {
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
                if (!string.IsNullOrEmpty(strReportTypeInd))
                {
                    if (intOmitNoURLData == 1)
                    {
                        strCondition = strCondition + " AND " + strReportTypeInd;
                    }
                    else
                    {
                        strCondition = strCondition + " OR " + strReportTypeInd;
                        strRange = " AND " + strReportTypeInd;
                    }
                }
                intSort = intSortType;
                // The two fragments are measured together before any database object exists, so,
                // for example, 29,990 plus 20 characters stops here and only the finally block
                // runs.
                if(strCondition.Length + strSubCondition.Length > 30000)
                {
                    MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000);
                    return;
                }

                // objDB is a field shared with the rest of the partial class, so it is assigned
                // here and set back to null in the finally block.
                objDB = new EvnoLor.ExecuteQueries();
                obviTor objobviTor = new obviTor();

                // The replacement is a plain substring swap, so every occurrence of "ULT" anywhere
                // in the text becomes "GV", including inside user or computer names.
                if (intOmitNoURLData == 1)
                {
                    objobviTor.InsertParam("@STRCONDITION", strCondition);
                }
                else
                {
                    objobviTor.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
                }
                objobviTor.InsertParam("@STRSUBCONDITION", strSubCondition.Replace("ULT", "GV"));
                objobviTor.InsertParam("@STRRANGE", strRange);
                // Traced values: a sort type of 0 sends 5, 1 sends 6, 2 sends 7, and 3 sends 9
                // instead of 8.
                if (intSort == 3)
                {
                    objobviTor.InsertParam("@INTSORT", Convert.ToString(intSort + 6));
                }
                else
                {
                    objobviTor.InsertParam("@INTSORT", Convert.ToString(intSort + 5));
                }
                objobviTor.InsertParam("@STRSORT", strSort);
                // Indexes 0 to 6 line up with the Sunday-to-Saturday parameter names, and each
                // result is converted to a string for the procedure.
                objobviTor.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objobviTor.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objobviTor.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objobviTor.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objobviTor.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objobviTor.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objobviTor.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());

                // The integer settings are passed as strings because every parameter here goes in
                // through the same string-valued InsertParam call.
                objobviTor.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objobviTor.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objobviTor.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

                objobviTor.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

                // The PC and user branches differ only in the report class, the procedure name and
                // the title, so any change to one usually has to be made in the other too.
                if (Config.g_blnModePC == true)
                {
                    CalreLix.Reports.CategoryBlockedURLsPC objCategoryBlockedUrlspc = new CalreLix.Reports.CategoryBlockedURLsPC();
                    objDs.Locale = Config.g_cLOCALCULTURE;
                    // DoEvents runs on both sides of the blocking procedure call so the window can
                    // process its pending messages before and after the query.
                    Application.DoEvents();
                    // The Locale set just above belongs to the empty DataSet that this call
                    // replaces.
                    objDs = objDB.SearchStoredProcedure("CATEGORY_URL_BLOCK_PCMODE_BR", objobviTor);
                    Application.DoEvents();
                    strTitle = "URL Blocked Category by PCs";
                    Config.g_frmCR = new frmCrystalReport();
                    if (objDs.Tables.Count != 0)
                    {
                        dtTable = objDs.Tables[0];
                    }
                    if (objDs.Tables.Count > 0)
                    {
                        // The logo table is appended after the procedure's tables, so binding it
                        // as report table 1 assumes the procedure returned exactly one table. With
                        // two result tables, index 1 would be the procedure's second table.
                        objDs.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                        objCategoryBlockedUrlspc.Database.Tables[0].SetDataSource(objDs.Tables[0]);
                        objCategoryBlockedUrlspc.Database.Tables[1].SetDataSource(objDs.Tables[1]);
                        // The viewer form was created before the table count check, so it exists
                        // even when nothing is shown.
                        Config.g_frmCR.rptViewer.ReportSource = objCategoryBlockedUrlspc;
                        Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                        if (intRowCount > 0)
                        {
                            ParameterField pmsrRowCount = new ParameterField();
                            ParameterDiscreteValue val1 = new ParameterDiscreteValue();
                            pmsrRowCount = objCategoryBlockedUrlspc.ParameterFields["RowCount"];
                            val1.Value = intRowCount;
                            pmsrRowCount.CurrentValues.Add(val1);
                        }
                        // Emptiness is judged by the report document's rows after binding, not by
                        // the DataTable, and the CSV and header steps are skipped when it is
                        // empty.
                        if (objCategoryBlockedUrlspc.Rows.Count <= 0)
                        {
                            // When URL tracking is off, the user gets the non-modal message box
                            // with its link placed at (298, 58) instead of the plain "no data"
                            // notice.
                            if (objclsReportOptions.GetURLTrackingStatus() == false)
                            {
                                Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                                Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                                Config.g_frmMessageBox.Show();
                            }
                            else
                            {
                                Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                            }
                            return;
                        }
                        // The CSV writer receives the whole DataSet, including the appended logo
                        // table, and the return means the viewer form is never shown in this mode.
                        if (Config.isCSVFileFormat)
                        {
                            generateCSVFile(objDs, "URL Blocked Categories");
                            return;
                        }
                        sectionHeader = objCategoryBlockedUrlspc.PageHeaderSection1;
                        // The header objects are found by name in PageHeaderSection1, so the
                        // report layout must contain these TextObjects. A different object type
                        // under one of these names fails the cast and ends up in the general
                        // handler.
                        txtReportTitle = (TextObject)sectionHeader.ReportObjects["txtTitle"];
                        txtReportTitle.Text = strTitle;

                        TextObject txtDateRange;
                        txtDateRange = (TextObject)sectionHeader.ReportObjects["txtDateRange"];
                        txtDateRange.Text = strDateRange;

                        // An empty time title hides both the label and the value, rather than
                        // leaving a label with nothing beside it.
                        if (string.IsNullOrEmpty(strTimeRange)) //hide the header
                        {
                            TextObject lblTimeRange;
                            TextObject txtTimeRange;
                            lblTimeRange = (TextObject)sectionHeader.ReportObjects["lblTimeRange"];
                            lblTimeRange.ObjectFormat.EnableSuppress = true;
                            txtTimeRange = (TextObject)sectionHeader.ReportObjects["txtTimeRange"];
                            txtTimeRange.ObjectFormat.EnableSuppress = true;
                        }
                        else
                        {
                            TextObject txtTimeRange;
                            txtTimeRange = (TextObject)sectionHeader.ReportObjects["txtTimeRange"];
                            txtTimeRange.Text = strTimeRange;
                        }

                        // Show is non-modal, so the method goes on to its finally block while the
                        // viewer stays open.
                        Config.g_frmCR.Show();
                    }
                    else
                    {
                        if (objclsReportOptions.GetURLTrackingStatus() == false)
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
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
                    // The variable keeps the same name as in the PC branch but holds the per-user
                    // report class, filled from the user procedure.
                    CalreLix.Reports.CategoryBlockedURLsUser objCategoryBlockedUrlspc = new CalreLix.Reports.CategoryBlockedURLsUser();
                    objDs.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objDs = objDB.SearchStoredProcedure("CATEGORY_URL_BLOCK_USER_BR", objobviTor);
                    Application.DoEvents();
                    strTitle = "URL Blocked Category by Users";
                    Config.g_frmCR = new frmCrystalReport();
                    if (objDs.Tables.Count != 0)
                    {
                        dtTable = objDs.Tables[0];
                    }
                    if (objDs.Tables.Count > 0)
                    {
                        // The same ordering assumption as in the PC branch applies: the logo table
                        // must end up at index 1.
                        objDs.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
                        objCategoryBlockedUrlspc.Database.Tables[0].SetDataSource(objDs.Tables[0]);
                        objCategoryBlockedUrlspc.Database.Tables[1].SetDataSource(objDs.Tables[1]);
                        Config.g_frmCR.rptViewer.ReportSource = objCategoryBlockedUrlspc;
                        Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                        if (intRowCount > 0) 
                        {
                            ParameterField pmsrRowCount = new ParameterField();
                            ParameterDiscreteValue val1 = new ParameterDiscreteValue();
                            pmsrRowCount = objCategoryBlockedUrlspc.ParameterFields["RowCount"];

                            val1.Value = intRowCount;
                            pmsrRowCount.CurrentValues.Add(val1);
                        }
                        // An empty user report gets the same tracking check and early return as
                        // the PC branch.
                        if (objCategoryBlockedUrlspc.Rows.Count <= 0)
                        {
                            if (objclsReportOptions.GetURLTrackingStatus() == false)
                            {
                                Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
                                Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
                                Config.g_frmMessageBox.Show();
                            }
                            else
                            {
                                Microsoft.VisualBasic.Interaction.MsgBox("No data available to report on.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                            }
                            return;
                        }
                        // The CSV export uses the same file label as the PC branch, so both modes
                        // write under "URL Blocked Categories".
                        if (Config.isCSVFileFormat)
                        {
                            generateCSVFile(objDs, "URL Blocked Categories");
                            return;
                        }

                        sectionHeader = objCategoryBlockedUrlspc.PageHeaderSection1;
                        txtReportTitle = (TextObject)sectionHeader.ReportObjects["txtTitle"];
                        txtReportTitle.Text = strTitle;

                        TextObject txtDateRange;
                        txtDateRange = (TextObject)sectionHeader.ReportObjects["txtDateRange"];
                        txtDateRange.Text = strDateRange;

                        // The time-range header is hidden the same way as in the PC branch when no
                        // time title exists.
                        if (string.IsNullOrEmpty(strTimeRange)) //hide the header
                        {
                            TextObject lblTimeRange;
                            TextObject txtTimeRange;
                            lblTimeRange = (TextObject)sectionHeader.ReportObjects["lblTimeRange"];
                            lblTimeRange.ObjectFormat.EnableSuppress = true;
                            txtTimeRange = (TextObject)sectionHeader.ReportObjects["txtTimeRange"];
                            txtTimeRange.ObjectFormat.EnableSuppress = true;
                        }
                        else
                        {
                            TextObject txtTimeRange;
                            txtTimeRange = (TextObject)sectionHeader.ReportObjects["txtTimeRange"];
                            txtTimeRange.Text = strTimeRange;
                        }

                        Config.g_frmCR.Show();
                    }
                    else
                    {
                        if (objclsReportOptions.GetURLTrackingStatus() == false)
                        {
                            Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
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
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException Ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.Data + ", " + Environment.NewLine + "\r\n" + Ex.StackTrace);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException Ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.Data + ", " + Environment.NewLine + "\r\n" + Ex.StackTrace);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException Ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.Data + ", " + Environment.NewLine + "\r\n" + Ex.StackTrace);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException Ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.Data + ", " + Environment.NewLine + "\r\n" + Ex.StackTrace);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException Ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.Data + ", " + Environment.NewLine + "\r\n" + Ex.StackTrace);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception Ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(Ex) + ": " + Ex.Message + "\r\n" + Ex.Data + ", " + Environment.NewLine + "\r\n" + Ex.StackTrace);
                Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization error while loading.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Clearing these references does not close a viewer that was already shown. The
                // next report run creates fresh forms and a fresh objDB.
                objDB = null;
                objDs = null;
                Config.g_frmCR = null;
                objclsReportOptions =null;
            }
        }

    }
}
