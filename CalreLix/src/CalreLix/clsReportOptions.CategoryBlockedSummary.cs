/*
 * Builds and shows the URL category blocked summary report, either by PC or by user depending on
 * Config.g_blnModePC. CategoryBlockedSummary turns the user/computer selection and the date query
 * from the clsCustomTime object into condition text. It passes that text, with sort, weekday and
 * idle-time values, to a stored procedure through ExecuteQueries, and appends a separately fetched
 * logo table. It then binds the tables to the matching Crystal report, fills its title, date and
 * time texts, and shows it in a new frmCrystalReport held in Config.g_frmCR. URLDataCheck
 * separately reports whether the first table of a data set holds any non-blank URL value.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using EvnoLor;
using CalreLix;
using CalreLix.Reports;
using Application = System.Windows.Forms.Application;
using Interaction = Microsoft.VisualBasic.Interaction;
using MessageBox = System.Windows.Forms.MessageBox;
using MsgBoxStyle = Microsoft.VisualBasic.MsgBoxStyle;


namespace CalreLix
{
	internal partial class clsReportOptions
	{
		/// <summary>
		/// Builds and displays the report in one pass; nothing is returned, and every outcome is
		/// either a shown viewer, a message to the user, or a console log entry. When
		/// intOmitNoURLData is 1 the filters are joined with AND; any other value switches to
		/// WHERE/OR joining and also fills the sub and range conditions.
		/// </summary>
		private void CategoryBlockedSummary(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData)
		{
			string strCondition = "";
			string strSubCondition = "";
			string strRangeCondition = "";
			string strReportTitle = "";
			int intFlag = 0;
			int intRowCount = 0;

			Section currentSection = null;
			TextObject rptTitle = null;
			TextObject rptDateTitle = null;
			TextObject rptTimeTitle = null;
			TextObject lblTimeRange = null;
			DataSet dsReport = new DataSet();
			clsReportOptions clsRepOptions = null;
			CategoryBlockedSummaryPC objReportPC = null;
			CategoryBlockedSummaryUser objReportUser = null;
			// A fresh message box form is created for each call, so the URL-tracking prompt below
			// never reuses a form from an earlier report.
			Config.g_frmMessageBox = null;
			try
			{
				clsRepOptions = new clsReportOptions();
				Config.g_frmMessageBox = new frmMessageBox();
				// The date query is read before the thread culture is switched to
				// Config.g_cLOCALCULTURE.
				string strCustomQuery = objclsCustomTime.getDateQuery();
				Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				string strDateTitle = objclsCustomTime.strDateTitle;
				string strTimeTitle = objclsCustomTime.strTimeTitle;
				intFlag = intSortType;

				// With strUserComp "X" and date query "D": when the omit flag is 1, strCondition
				// becomes " AND X AND D" and both other conditions stay empty. Otherwise
				// strCondition becomes " WHERE X OR D", strSubCondition becomes " WHERE X", and
				// strRangeCondition becomes " AND D".
				if (!string.IsNullOrEmpty(strUserComp))
				{
					if (intOmitNoURLData == 1)
					{ strCondition = " AND " + strUserComp; }
					else
					{
						strCondition = " WHERE " + strUserComp;
						strSubCondition = strCondition;
					}
				}
				if (!string.IsNullOrEmpty(strCustomQuery))
				{
					if (intOmitNoURLData == 1)
					{ strCondition = strCondition + " AND " + strCustomQuery; }
					else
					{
						strCondition = strCondition + " OR " + strCustomQuery;
						strRangeCondition = " AND " + strCustomQuery;
					}
				}

				// The limit applies to the combined length of both condition strings. Exceeding it
				// shows a message, logs the length, and returns before any database work; the
				// finally block still runs.
				if (strCondition.Length + strSubCondition.Length > 30000)
				{
					MessageBox.Show("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", "BrowseReporter", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					BRAddin.SendLogToConsole(@"Query Condition Length is greater than " + 30000.ToString(), 0, true);
					return;
				}
				else
				{
					objDB = new ExecuteQueries();
					obviTor objCWTable = new obviTor();

					// Outside omit mode, every occurrence of "ULT" in the condition text is
					// replaced with "GV" before it reaches the procedure. The sub-condition is
					// always rewritten this way.
					if (intOmitNoURLData == 1)
					{ objCWTable.InsertParam("@STRCONDITION", strCondition); }
					else
					{ objCWTable.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV")); }
					objCWTable.InsertParam("@STRSUBCONDITION", strSubCondition.Replace("ULT", "GV"));
					objCWTable.InsertParam("@STRRANGE", strRangeCondition);
					// Sort code: in PC mode a sort type of 1 gives 7 and any other type gives type
					// + 5. For example, 0 gives 5 and 2 also gives 7. In user mode every type
					// gives type + 5.
					if (Config.g_blnModePC == true)
					{
						if (intFlag == 1)
						{ objCWTable.InsertParam("@INTSORT", Convert.ToString(intFlag + 6)); }
						else
						{ objCWTable.InsertParam("@INTSORT", Convert.ToString(intFlag + 5)); }
					}
					else
					{ objCWTable.InsertParam("@INTSORT", Convert.ToString(intFlag + 5)); }
					objCWTable.InsertParam("@STRSORT", strSort);
					// Days 0 through 6 are passed in Sunday-to-Saturday order, each built by
					// getCustomQuery for the same report type.
					objCWTable.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
					objCWTable.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
					objCWTable.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
					objCWTable.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
					objCWTable.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
					objCWTable.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
					objCWTable.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
					// Numeric options are converted to strings, like every other parameter passed
					// through InsertParam.
					objCWTable.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
					objCWTable.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
					objCWTable.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
					objCWTable.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

					// Only the report object for the current mode is created; the other stays null
					// for the rest of the call.
					if (Config.g_blnModePC)
					{
						objReportPC = new CategoryBlockedSummaryPC();

						// DoEvents before and after the blocking procedure call lets the UI
						// process pending messages.
						Application.DoEvents();
						dsReport = objDB.SearchStoredProcedure("CATEGORY_BLOCKED_SUMMARY_PC_BR", objCWTable);
						Application.DoEvents();
						strReportTitle = "URL Category Blocked Summary by PCs";
					}
					else
					{
						objReportUser = new CategoryBlockedSummaryUser();

						Application.DoEvents();
						dsReport = objDB.SearchStoredProcedure("CATEGORY_BLOCK_SUMMARY_USER_BR", objCWTable);
						Application.DoEvents();
						strReportTitle = "URL Category Blocked Summary by Users";
					}

					// An invariant locale on the data set keeps its comparisons and formatting
					// independent of the thread culture set above.
					dsReport.Locale = CultureInfo.InvariantCulture;
					Config.g_frmCR = new frmCrystalReport();

					// dtTable receives the first result table, but the binding below reads from
					// dsReport directly.
					if (dsReport.Tables.Count != 0)
						dtTable = dsReport.Tables[0];
					// When no table comes back, URL tracking being off triggers the tracking
					// prompt; otherwise a plain no-data message appears. Either way the method
					// returns before any report is shown.
					if (dsReport.Tables.Count <= 0)
					{
						if (clsRepOptions.GetURLTrackingStatus() == false)
						{
							Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
							// The link is placed beside the label text, which ends mid-sentence
							// and leads into the link.
							Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
							Config.g_frmMessageBox.Show();
						}
						else
						{
							Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
						}
						return;
					}
					// The report binds Tables[0] and Tables[1], so the logo table lands at index 1
					// only when the procedure returns exactly one table.
					dsReport.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));


					if (Config.g_blnModePC)
					{
						objReportPC.Database.Tables[0].SetDataSource(dsReport.Tables[0]);
						objReportPC.Database.Tables[1].SetDataSource(dsReport.Tables[1]);

						Config.g_frmCR.rptViewer.ReportSource = objReportPC;
						Config.g_frmCR.rptViewer.DisplayGroupTree = true;

						// The RowCount report parameter is set only when intRowCount is positive;
						// otherwise the report keeps its own default.
						if (intRowCount > 0)
						{
							ParameterField objParam = new ParameterField();
							ParameterDiscreteValue objParamDV = new ParameterDiscreteValue();
							objParam = (ParameterField)objReportPC.ParameterFields["RowCount"];
							objParamDV.Value = intRowCount;
							objParam.CurrentValues.Add(objParamDV);
						}
						// Rows are counted on the bound report, so an empty first table takes the
						// same tracking-or-no-data path as a missing table.
						if (objReportPC.Rows.Count <= 0)
						{
							if (clsRepOptions.GetURLTrackingStatus() == false)
							{
								Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
								Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
								Config.g_frmMessageBox.Show();
							}
							else
							{
								Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
							}
							return;
						}
						// Text objects are looked up by name in Section1. A name missing from the
						// report design makes the cast or lookup fail, which lands in the catch
						// blocks below.
						currentSection = objReportPC.Section1;
						rptTitle = (TextObject)currentSection.ReportObjects["txtTitle"];
						rptTitle.Text = strReportTitle;
						rptDateTitle = (TextObject)currentSection.ReportObjects["txtDateRange"];
						rptDateTitle.Text = strDateTitle;

						// With no time title, both the label and the value are suppressed so no
						// empty "time range" line prints. Otherwise only the value text is set.
						if (string.IsNullOrEmpty(strTimeTitle))
						{
							lblTimeRange = (TextObject)currentSection.ReportObjects["lblTimeRange"];
							lblTimeRange.ObjectFormat.EnableSuppress = true;
							rptTimeTitle = (TextObject)currentSection.ReportObjects["txtTimeRange"];
							rptTimeTitle.ObjectFormat.EnableSuppress = true;
						}
						else
						{
							rptTimeTitle = (TextObject)currentSection.ReportObjects["txtTimeRange"];
							rptTimeTitle.Text = strTimeTitle;
						}
						Config.g_frmCR.Show();
					}
					else
					{
						// The user branch mirrors the PC branch step for step, using the user
						// report object.
						objReportUser.Database.Tables[0].SetDataSource(dsReport.Tables[0]);
						objReportUser.Database.Tables[1].SetDataSource(dsReport.Tables[1]);

						Config.g_frmCR.rptViewer.ReportSource = objReportUser;
						Config.g_frmCR.rptViewer.DisplayGroupTree = true;

						if (intRowCount > 0)
						{
							ParameterField objParam = new ParameterField();
							ParameterDiscreteValue objParamDV = new ParameterDiscreteValue();
							objParam = (ParameterField)objReportUser.ParameterFields["RowCount"];
							objParamDV.Value = intRowCount;
							objParam.CurrentValues.Add(objParamDV);
						}
						if (objReportUser.Rows.Count <= 0)
						{
							if (clsRepOptions.GetURLTrackingStatus() == false)
							{
								Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
								Config.g_frmMessageBox.lnkLink.Location = new System.Drawing.Point(298, 58);
								Config.g_frmMessageBox.Show();
							}
							else
							{
								Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
							}
							return;
						}
						currentSection = objReportUser.Section1;
						rptTitle = (TextObject)currentSection.ReportObjects["txtTitle"];
						rptTitle.Text = strReportTitle;
						rptDateTitle = (TextObject)currentSection.ReportObjects["txtDateRange"];
						rptDateTitle.Text = strDateTitle;

						if (string.IsNullOrEmpty(strTimeTitle))
						{
							lblTimeRange = (TextObject)currentSection.ReportObjects["lblTimeRange"];
							lblTimeRange.ObjectFormat.EnableSuppress = true;
							rptTimeTitle = (TextObject)currentSection.ReportObjects["txtTimeRange"];
							rptTimeTitle.ObjectFormat.EnableSuppress = true;
						}
						else
						{
							rptTimeTitle = (TextObject)currentSection.ReportObjects["txtTimeRange"];
							rptTimeTitle.Text = strTimeTitle;
						}
						Config.g_frmCR.Show();
					}
				}
			}
			catch (InvalidArgumentException ex1)
			{
				// Each Crystal-specific exception is logged with its HRESULT, message, Data and
				// stack trace, and then reported as a component initialization error.
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex1) + ": " + ex1.Message + "\r\n" + ex1.Data + ", " + Environment.NewLine + "\r\n" + ex1.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (EnterpriseException ex2)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex2) + ": " + ex2.Message + "\r\n" + ex2.Data + ", " + Environment.NewLine + "\r\n" + ex2.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (DataSourceException ex3)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex3) + ": " + ex3.Message + "\r\n" + ex3.Data + ", " + Environment.NewLine + "\r\n" + ex3.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (InternalException ex4)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex4) + ": " + ex4.Message + "\r\n" + ex4.Data + ", " + Environment.NewLine + "\r\n" + ex4.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (EngineException ex5)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex5) + ": " + ex5.Message + "\r\n" + ex5.Data + ", " + Environment.NewLine + "\r\n" + ex5.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (Exception ex6)
			{
				// Any other exception is logged the same way but shown with a more general loading
				// message.
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex6) + ": " + ex6.Message + "\r\n" + ex6.Data + ", " + Environment.NewLine + "\r\n" + ex6.StackTrace, 0, true);
				Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			finally
			{
				// All local report references are cleared, along with the shared objDB field and
				// Config.g_frmCR. This happens even after a successful Show.
				objDB = null;
				currentSection = null;
				rptTitle = null;
				rptDateTitle = null;
				rptTimeTitle = null;
				lblTimeRange = null;
				dsReport = null;
				objReportPC = null;
				objReportUser = null;
				Config.g_frmCR = null;
				clsRepOptions = null;
			}
		}
		/// <summary>
		/// Returns true as soon as any row in the first table has a URL value that is not blank
		/// after trimming. An empty table or a data set with no tables gives false.
		/// </summary>
		public bool URLDataCheck(DataSet dsURLData)
		{
			int intCount = 0;
			bool blnFlag = false;
			try
			{
				if (dsURLData.Tables.Count >= 1)
				{
					// The loop stops at the first non-blank URL, so the cost depends on how early
					// such a row appears.
					for (intCount = 0; intCount <= dsURLData.Tables[0].Rows.Count - 1; intCount++)
					{
						// A DBNull value converts to an empty string, so null URLs count as blank.
						// A missing "URL" column throws and is caught below.
						if (dsURLData.Tables[0].Rows[intCount]["URL"].ToString().Trim() != "")
						{
							blnFlag = true;
							break;
						}
					}

				}
				else
				{
					blnFlag = false;
				}
			}
			catch (Exception ex)
			{
				// Any exception, including a null data set, is logged. The method then returns the
				// current flag, which is still false because the loop exits as soon as it becomes
				// true.
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
			}
			return blnFlag;
		}
	}
}
