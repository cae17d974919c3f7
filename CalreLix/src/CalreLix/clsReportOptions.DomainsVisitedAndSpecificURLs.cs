/*
 * Builds and shows two Crystal Reports reports: one counts visited domains, the other shows
 * activity on specific URLs, and each has a per-PC or per-user variant chosen by
 * Config.g_blnModePC. Each method joins the caller's user/computer predicate and the clsCustomTime
 * date query into SQL condition text and refuses text over 30000 characters. It then loads that
 * text, the sort, the seven weekday time queries and the idle settings into an obviTor and runs a
 * stored procedure through EvnoLor.ExecuteQueries. A logo table from CLIENT_LOGO_GET is added to
 * the result, which is bound to the report and then either exported as CSV or shown in
 * Config.g_frmCR. Both methods share the field objDB and the global Config.g_frmCR, and set both
 * to null in finally.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace CalreLix
{
	internal partial class clsReportOptions
	{
		private void DomainsVisited(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData)
		{
			string strCondition = "";
			string strSubCondition = "";
			string strRange = "";
			string strReport = "";
			int intSort = 0;
			int recCount = 0;
			Section section = null;
			TextObject txtTitle = null;
			TextObject txtDateRange = null;
			TextObject txtTimeRange = null;
			TextObject lblTimeRange = null;
			DataSet Ds = new DataSet();

			Reports.DomainComp objReport = new Reports.DomainComp();
			Reports.DomainUser objReportUser = new Reports.DomainUser();
			Config.g_frmMessageBox = null;
			obviTor objDataTable = null;
			try
			{
				clsReportOptions objReportOptions = new clsReportOptions();

				Config.g_frmMessageBox = new frmMessageBox();
				// The date query is condition text ready to append; an empty result means no date
				// filter is added below.
				string strDateRange = objclsCustomTime.getDateQuery();
				// This sets the culture for the rest of this thread, so later Convert.ToString
				// calls and the data set locale use Config.g_cLOCALCULTURE. The setting stays in
				// effect after the method returns.
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				string strDateTitle = objclsCustomTime.strDateTitle;
				string strTimeTitle = objclsCustomTime.strTimeTitle;


				if (! String.IsNullOrEmpty(strUserComp))
                {
					// With flag 1 the fragment begins with AND, so the procedure appends it to a
					// WHERE clause of its own. Otherwise it begins with WHERE and stands as a
					// whole clause.
					if (intOmitNoURLData == 1)
					{
						strCondition = " AND " + strUserComp;
					}
					else
					{
						strCondition = " WHERE " + strUserComp;
						// The sub-condition keeps only the user filter, before the date range is
						// ORed onto strCondition below.
						strSubCondition = strCondition;
					}
				}

				if (!String.IsNullOrEmpty(strDateRange))
				{
					if (intOmitNoURLData == 1)
					{
						strCondition = strCondition + " AND " + strDateRange;
					}
					else
					{
						// In this mode the date range sits in both places: ORed into the main
						// condition and passed separately as " AND range" through @STRRANGE.
						strCondition = strCondition + " OR " + strDateRange;
						strRange = " AND " + strDateRange;
					}
				}

				intSort = intSortType;

				// The limit counts both fragments together, because both are sent to the
				// procedure. When it is exceeded, the user is told and the event is logged. The
				// method then returns before any database call, and the finally block still runs.
				if (strCondition.Length + strSubCondition.Length > 30000)
				{
					System.Windows.Forms.MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
					return;
				}

				objDB = new EvnoLor.ExecuteQueries();
				objDataTable = new obviTor();
				if (intOmitNoURLData == 1)
				{
					objDataTable.InsertParam("@STRCONDITION", strCondition);
				}
				else
				{
					// Outside omit mode, each "ULT" in the condition text becomes "GV" before it
					// is sent. The sub-condition below gets the same replacement in both modes,
					// and an empty string stays empty.
					objDataTable.InsertParam("@STRCONDITION", strCondition.Replace("ULT","GV"));
				}
				objDataTable.InsertParam("@STRSUBCONDITION", strSubCondition.Replace("ULT", "GV"));
				objDataTable.InsertParam("@STRRANGE", strRange);
				// The sort code sent is the caller's value plus 5, except sort 3 in PC mode, which
				// becomes 9. Example: 1 gives 6 in either mode; 3 gives 9 for PCs but 8 for users.
				if (Config.g_blnModePC)
				{
					if (intSort == 3)
					{
						objDataTable.InsertParam("@INTSORT", Convert.ToString(intSort + 6));
					}
					else
					{
						objDataTable.InsertParam("@INTSORT", Convert.ToString(intSort + 5));
					}
				}
				else
				{
					objDataTable.InsertParam("@INTSORT", Convert.ToString(intSort + 5));
				}
				objDataTable.InsertParam("@STRSORT", strSort);


				// Index 0 through 6 runs Sunday to Saturday. Each day's custom time query for this
				// report type is passed as its own parameter.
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
				// The omit flag is passed as well, so the procedure can tell which joining scheme
				// built the condition text.
				objDataTable.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

				if (Config.g_blnModePC)
				{
					Ds.Locale = Config.g_cLOCALCULTURE;
					// DoEvents on either side of the blocking procedure call lets the window
					// repaint while the query runs and after it returns.
					Application.DoEvents();
					Ds = objDB.SearchStoredProcedure("DOMAIN_VISITED_GET_PCMODE_BR", objDataTable);
					Application.DoEvents();

					strReport = "Total Domains Visited by PCs";


					// The viewer form is created before the data checks. On the no-data or CSV
					// returns it is never shown, and finally clears the global.
					Config.g_frmCR = new frmCrystalReport();
					if (Ds.Tables.Count != 0)
					{
						dtTable = Ds.Tables[0];
					}

					// A result with no tables ends the method with a message. Nothing is bound and
					// nothing is shown.
					if (Ds.Tables.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
						return;
					}
					// The logo table is appended after the procedure's tables. Report table 1 is
					// bound to Ds.Tables[1], which is the logo table only when the procedure
					// returned exactly one table.
					Ds.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
					objReport.Database.Tables[0].SetDataSource(Ds.Tables[0]);
					objReport.Database.Tables[1].SetDataSource(Ds.Tables[1]);
					Config.g_frmCR.rptViewer.ReportSource = objReport;
					Config.g_frmCR.rptViewer.DisplayGroupTree = true;

					if (recCount > 0)
					{
						ParameterField objPF = new ParameterField();
						ParameterDiscreteValue objPV = new ParameterDiscreteValue();
						objPF = objReport.ParameterFields["RowCount"];
						objPV.Value = recCount;
						objPF.CurrentValues.Add(objPV);
					}

					// This second empty check reads the bound report's row count. It catches a
					// result table that exists but has no rows, which the table-count check lets
					// through.
					if (objReport.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
						return;
					}

					// CSV output takes priority over the viewer. The whole DataSet, logo table
					// included, goes to generateCSVFile, and the method returns without filling
					// the header or showing a form.
					if (Config.isCSVFileFormat)
					{
						generateCSVFile(Ds, "Domains Visited");
						return;
					}

					// Header objects are found by name in PageHeaderSection1 and cast to
					// TextObject. Renaming them in the report layout breaks this lookup.
					section = objReport.PageHeaderSection1;
					txtTitle = (TextObject)section.ReportObjects["txtTitle"];
					txtTitle.Text = strReport;
					txtDateRange = (TextObject)section.ReportObjects["txtDateRange"];
					txtDateRange.Text = strDateTitle;

					// With no time title, both the label and the value are suppressed, so the
					// header shows no empty time row. Otherwise only the value text is set and the
					// label keeps its layout text.
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						lblTimeRange = (TextObject)section.ReportObjects["lblTimeRange"];
						lblTimeRange.ObjectFormat.EnableSuppress = true;
						txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
						txtTimeRange.ObjectFormat.EnableSuppress = true;

					}
					else
					{
						txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
						txtTimeRange.Text = strTimeTitle;
					}

					// Show is modeless, so the method goes on to finally while the report window
					// stays open.
					Config.g_frmCR.Show();
				}
				else
				{
				    // The user branch mirrors the PC branch, with the DomainUser report, a
				    // different procedure name and the title "by Users".
				    objReportUser = new Reports.DomainUser();
					Ds.Locale = Config.g_cLOCALCULTURE;
					Application.DoEvents();
					Ds = objDB.SearchStoredProcedure("DOMAIN_VISTED_GET_USERMODE_BR", objDataTable);
					Application.DoEvents();

					strReport = "Total Domains Visited by Users";

					Config.g_frmCR = new frmCrystalReport();
					if (Ds.Tables.Count != 0)
					{
						dtTable = Ds.Tables[0];
					}

					if (Ds.Tables.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
						return;
					}
					Ds.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
					// Binding order matches the PC branch: the procedure's first table goes to
					// report table 0, and Ds.Tables[1] goes to report table 1.
					objReportUser.Database.Tables[0].SetDataSource(Ds.Tables[0]);
					objReportUser.Database.Tables[1].SetDataSource(Ds.Tables[1]);

					Config.g_frmCR.rptViewer.ReportSource = objReportUser;
					Config.g_frmCR.rptViewer.DisplayGroupTree = true;
					if (recCount > 0)
					{
						ParameterField objPF = new ParameterField();
						ParameterDiscreteValue objPV = new ParameterDiscreteValue();
						objPF = objReportUser.ParameterFields["RowCount"];
						objPV.Value = recCount;
						objPF.CurrentValues.Add(objPV);
					}

					// As in the PC branch, a bound report with no rows gets the no-data message
					// instead of a viewer.
					if (objReportUser.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
						return;
					}

					// The CSV export uses the same file title as the PC branch, so both modes give
					// the same export name.
					if (Config.isCSVFileFormat)
					{
						generateCSVFile(Ds, "Domains Visited");
						return;
					}

					section = objReportUser.PageHeaderSection1;
					txtTitle = (TextObject)section.ReportObjects["txtTitle"];
					txtTitle.Text = strReport;
					txtDateRange = (TextObject)section.ReportObjects["txtDateRange"];
					txtDateRange.Text = strDateTitle;

					// Header handling matches the PC branch, so both report layouts need the
					// objects txtTitle, txtDateRange, lblTimeRange and txtTimeRange.
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						lblTimeRange = (TextObject)section.ReportObjects["lblTimeRange"];
						lblTimeRange.ObjectFormat.EnableSuppress = true;
						txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
						txtTimeRange.ObjectFormat.EnableSuppress = true;

					}
					else
					{
						txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
						txtTimeRange.Text = strTimeTitle;
					}

					Config.g_frmCR.Show();
				}
			}
			catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
			{
				// Each Crystal Reports engine exception type is logged with its HRESULT, message,
				// Data and stack trace, then shown with the same reinstall advice. The method does
				// not rethrow.
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.ReportSource.EnterpriseException ex)
			{
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
			{
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
			{
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
			{
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (Exception ex)
			{
				// The general Exception handler must stay last because it matches every exception.
				// It logs the same details but shows a shorter message.
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			finally
			{
				// Finally runs on every path, early returns included. It sets the field objDB and
				// the global Config.g_frmCR to null, so code reading Config.g_frmCR afterwards
				// gets null even while the viewer is still open.
				objDB = null;
				objDataTable = null;
				section = null;
				txtTitle = null;
				txtDateRange = null;
				txtTimeRange = null;
				lblTimeRange = null;
				Ds = null;
				Config.g_frmCR = null;
				objReport = null;
				objReportUser = null;
			}
		}
				
		private void BrowsingActivityBySpecificURLs(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intProfileID)
		{
			string strCondition = "";
			string strReport = "";
			int intSort = 0;
			int recCount = 0;
			Section section = null;
			TextObject txtTitle = null;
			TextObject txtDateRange = null;
			TextObject txtTimeRange = null;
			TextObject lblTimeRange = null;
			DataSet Ds = new DataSet();
			Config.g_frmMessageBox = null;
			obviTor objDataTable = null;
			Reports.SpecificSitesComp objReport = null;
			Reports.SpecificSiteUser objReportUser = null;

			try
			{
				clsReportOptions objReportOptions = new clsReportOptions();

				Config.g_frmMessageBox = new frmMessageBox();
				string strDateRange = objclsCustomTime.getDateQuery();
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				string strDateTitle = objclsCustomTime.strDateTitle;
				string strTimeTitle = objclsCustomTime.strTimeTitle;

				if (! string.IsNullOrEmpty(strUserComp))
				{
					// The fragment begins with AND, so the procedure must supply its own WHERE
					// clause to append it to.
					strCondition = " AND " + strUserComp;
				}

				if (!string.IsNullOrEmpty(strDateRange))
				{
					strCondition = strCondition + " AND " + strDateRange;
				}

				intSort = intSortType;

                // Only the single condition is measured here, since no sub-condition is built.
                // Over 30000 characters, the method logs the event and returns before any database
                // work.
                if (strCondition.Length   > 30000)
                {
					System.Windows.Forms.MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					BRAddin.SendLogToConsole("Query Condition Length is greater than " + 30000, 0, true);
					return;
				}
				objDB = new EvnoLor.ExecuteQueries();
				objDataTable = new obviTor();
				objDataTable.InsertParam("@STRCONDITION", strCondition);
				// Sort 3 is sent as 9 and any other value as value plus 5, whatever the mode.
				// Example: 2 gives 7.
				if (intSort == 3)
				{
					objDataTable.InsertParam("@INTSORT", Convert.ToString(intSort + 6));
				}
				else
				{
					objDataTable.InsertParam("@INTSORT", Convert.ToString(intSort + 5));
				}
				objDataTable.InsertParam("@STRSORT", strSort);


				// Same weekday layout as DomainsVisited: 0 is Sunday and 6 is Saturday, each taken
				// from getCustomQuery for this report type.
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
				// The profile ID is sent as text, as are the other integer parameters, using the
				// culture set above.
				objDataTable.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));

				if (Config.g_blnModePC)
				{
					// Because the PC report object is created here, it exists only on this path.
					// Finally sets it to null in either case.
					objReport = new Reports.SpecificSitesComp();
					Ds.Locale = Config.g_cLOCALCULTURE;
					Application.DoEvents();
					Ds = objDB.SearchStoredProcedure("SPECIFIC_URLS_GET_PC_BR", objDataTable);
					Application.DoEvents();

					strReport = "Specific URL(s) Activity by PCs";

					Config.g_frmCR = new frmCrystalReport();
					if (Ds.Tables.Count != 0)
					{
						dtTable = Ds.Tables[0];
					}

					if (Ds.Tables.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
						return;
					}
					// The logo table again lands after the procedure's tables, and report table 1
					// is bound to Ds.Tables[1].
					Ds.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
					objReport.Database.Tables[0].SetDataSource(Ds.Tables[0]);
					objReport.Database.Tables[1].SetDataSource(Ds.Tables[1]);
					Config.g_frmCR.rptViewer.ReportSource = objReport;
					Config.g_frmCR.rptViewer.DisplayGroupTree = true;

					if (recCount > 0)
					{
						ParameterField objPF = new ParameterField();
						ParameterDiscreteValue objPV = new ParameterDiscreteValue();
						objPF = objReport.ParameterFields["RowCount"];
						objPV.Value = recCount;
						objPF.CurrentValues.Add(objPV);
					}

					// A bound report with no rows ends the method with the no-data message, and
					// the form is never shown.
					if (objReport.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
						return;
					}

					if (Config.isCSVFileFormat)
					{
						// CSV mode writes the whole DataSet under the title "Specific URL(s)
						// Activity" and skips the viewer.
						generateCSVFile(Ds, "Specific URL(s) Activity");
						return;
					}

					section = objReport.PageHeaderSection1;
					txtTitle = (TextObject)section.ReportObjects["txtTitle"];
					txtTitle.Text = strReport;
					txtDateRange = (TextObject)section.ReportObjects["txtDateRange"];
					txtDateRange.Text = strDateTitle;
					// With an empty time title, the time label and value are hidden; otherwise the
					// value shows the title text.
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						lblTimeRange = (TextObject)section.ReportObjects["lblTimeRange"];
						lblTimeRange.ObjectFormat.EnableSuppress = true;
						txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
						txtTimeRange.ObjectFormat.EnableSuppress = true;

					}
					else
					{
						txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
						txtTimeRange.Text = strTimeTitle;
					}

					Config.g_frmCR.Show();
				}
				else
				{
					// The user branch mirrors the PC branch, with the SpecificSiteUser report, the
					// user procedure and the title "by Users".
					objReportUser = new Reports.SpecificSiteUser();
					Ds.Locale = Config.g_cLOCALCULTURE;
					Application.DoEvents();
					// The same obviTor parameters are sent whichever procedure the mode selects.
					Ds = objDB.SearchStoredProcedure("SPECIFIC_URLS_GET_USER_BR", objDataTable);
					Application.DoEvents();

					strReport = "Specific URL(s) Activity by Users";
					Config.g_frmCR = new frmCrystalReport();
					if (Ds.Tables.Count != 0)
					{
						dtTable = Ds.Tables[0];
					}

					if (Ds.Tables.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
						return;
					}
					Ds.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
					// The result's first table feeds report table 0, and Ds.Tables[1] feeds report
					// table 1, as in the PC branch.
					objReportUser.Database.Tables[0].SetDataSource(Ds.Tables[0]);
					objReportUser.Database.Tables[1].SetDataSource(Ds.Tables[1]);
					Config.g_frmCR.rptViewer.ReportSource = objReportUser;
					Config.g_frmCR.rptViewer.DisplayGroupTree = true;

					if (recCount > 0)
					{
						ParameterField objPF = new ParameterField();
						ParameterDiscreteValue objPV = new ParameterDiscreteValue();
						objPF = objReportUser.ParameterFields["RowCount"];
						objPV.Value = recCount;
						objPF.CurrentValues.Add(objPV);
					}

					// The row check runs after binding, so it reflects the rows the report will
					// actually show.
					if (objReportUser.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
						return;
					}

					if (Config.isCSVFileFormat)
					{
						// The CSV title matches the PC branch, so both modes export under the same
						// name.
						generateCSVFile(Ds, "Specific URL(s) Activity");
						return;
					}

					section = objReportUser.PageHeaderSection1;
					txtTitle = (TextObject)section.ReportObjects["txtTitle"];
					txtTitle.Text = strReport;
					txtDateRange = (TextObject)section.ReportObjects["txtDateRange"];
					txtDateRange.Text = strDateTitle;
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						lblTimeRange = (TextObject)section.ReportObjects["lblTimeRange"];
						lblTimeRange.ObjectFormat.EnableSuppress = true;
						txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
						txtTimeRange.ObjectFormat.EnableSuppress = true;
					}
					else
					{
						txtTimeRange = (TextObject)section.ReportObjects["txtTimeRange"];
						txtTimeRange.Text = strTimeTitle;
					}
					Config.g_frmCR.Show();
				}
			}
			catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
			{
				// The Crystal Reports handlers match those in DomainsVisited: the error is logged
				// with HRESULT and stack trace, and the same reinstall advice is shown.
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.ReportSource.EnterpriseException ex)
			{
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
			{
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
			{
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
			{
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (Exception ex)
			{
				// This catch-all must stay after the specific handlers; it shows the shorter
				// loading-error message.
				BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			finally
			{
				// Runs on every exit, as in DomainsVisited, setting objDB, Config.g_frmCR and both
				// report objects to null.
				objDB = null;
				objDataTable = null;
				section = null;
				txtTitle = null;
				txtDateRange = null;
				txtTimeRange = null;
				lblTimeRange = null;
				Ds = null;
				Config.g_frmCR = null;
				objReport = null;
				objReportUser = null;
			}
		}
	}
}
