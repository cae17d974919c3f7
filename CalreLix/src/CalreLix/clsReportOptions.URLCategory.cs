/*
 * Builds and shows the URL category report, either per PC or per user as Config.g_blnModePC
 * selects. URLCategory turns the user/computer filter and the date query from objclsCustomTime
 * into condition strings. It packs them, along with the sort, per-weekday time, idle and omit
 * settings, into one obviTor parameter set and runs one of two stored procedures through objDB.
 * The first result table and a fetched logo table are bound to a Crystal report, which is then
 * either exported through generateCSVFile or shown in Config.g_frmCR with its header text filled
 * in. Empty results lead to a URL tracking prompt or a no-data message, and objDB and
 * Config.g_frmCR are cleared on every exit.
 */
using CrystalDecisions.CrystalReports.Engine;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CalreLix
{
	internal partial class clsReportOptions
	{
		

		/// <summary>
		/// objclsCustomTime must not be null: it is dereferenced at once inside the try, so a null
		/// lands in the general catch and shows the loading error. Only intOmitNoURLData == 1 takes
		/// the AND-only path; any other value takes the OR path with a sub-condition and a range.
		/// </summary>
		private void URLCategory(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData)
		{
			// All three condition strings start empty, so when there is no filter and no date
			// query, empty strings are sent as the procedure parameters.
			string strCondition = "";
			string strSubCondition = "";
			string strRange = "";
			string strTitle = null;
			int intSortType2 = 0;
			Section section = null;
			TextObject txtTitle = null;
			TextObject txtDateRange = null;
			TextObject txtTimeRange = null;
			TextObject lblTimeRange = null;
			DataSet dataSet = new DataSet();
			clsReportOptions reportOptions = null;
			// The shared prompt form is reset here and recreated inside the try, so each call
			// fills in a fresh instance.
			Config.g_frmMessageBox = null;
			try
			{
				try
				{
					reportOptions = new clsReportOptions();
					Config.g_frmMessageBox = new frmMessageBox();
					string dateQuery = objclsCustomTime.getDateQuery();
					// The date query and titles are read around this switch: getDateQuery runs
					// under the culture in effect on entry, while later formatting on this thread
					// uses Config.g_cLOCALCULTURE.
					System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
					string strDateTitle = objclsCustomTime.strDateTitle;
					string strTimeTitle = objclsCustomTime.strTimeTitle;
					// The checked context makes integer overflow throw here, but the arithmetic
					// below that could matter is wrapped in unchecked.
					checked
					{
						if (!string.IsNullOrEmpty(strUserComp))
						{
							if (intOmitNoURLData == 1)
							{
								// When rows without URL data are omitted, the user/computer filter
								// is appended to a condition that already has a WHERE, so it
								// starts with AND; strSubCondition stays empty, so no sub-condition is sent.
								strCondition = " AND " + strUserComp;
							}
							else
							{
								// Example: strUserComp "X" gives strCondition " WHERE X" and the
								// same text as strSubCondition.
								strCondition = " WHERE " + strUserComp;
								strSubCondition = strCondition;
							}
						}
						if (!string.IsNullOrEmpty(dateQuery))
						{
							if (intOmitNoURLData == 1)
							{
								strCondition += " AND " + dateQuery;
							}
							else
							{
								// Example: with "X" and dateQuery "D", strCondition becomes "
								// WHERE X OR D" and strRange " AND D". With an empty strUserComp,
								// strCondition is just " OR D".
								strCondition += " OR " + dateQuery;
								strRange = " AND " + dateQuery;
							}
						}
						intSortType2 = intSortType;
						// The combined text of both conditions is capped at 30000 characters.
						// Above that the user is told, a log line is sent, and the method returns
						// before any query runs.
						if (unchecked(Strings.Len(strCondition) + Strings.Len(strSubCondition)) > 30000)
						{
							Interaction.MsgBox("Please select a smaller size of computers/users.  The current selection is too large for the report generation.", MsgBoxStyle.Information, "BrowseReporter");
							BRAddin.SendLogToConsole("Query Condition Length is greater than " + Conversions.ToString(30000), 0, true);
							// Returning here still runs the finally block, which clears objDB and
							// Config.g_frmCR.
							return;
						}
						// objDB is a shared field, so it is only created once the condition has
						// passed the length check.
						objDB = new EvnoLor.ExecuteQueries();
						obviTor obviTor = new obviTor();
						if (intOmitNoURLData == 1)
						{
							obviTor.InsertParam("@STRCONDITION", strCondition);
						}
						else
						{
							// On the OR path, every occurrence of "ULT" in the condition is
							// replaced with "GV" before it is sent; on the AND path the text goes
							// unchanged.
							obviTor.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
						}
						// The sub-condition is always rewritten the same way; on the AND path it
						// is empty and stays empty.
						obviTor.InsertParam("@STRSUBCONDITION", strSubCondition.Replace("ULT", "GV"));
						obviTor.InsertParam("@STRRANGE", strRange);
						// The sort code is shifted before it is sent. For example, 3 becomes 9 and
						// 4 becomes 11, while any other value gets +5, so 1 becomes 6 and 2
						// becomes 7.
						if (intSortType2 == 3)
						{
							obviTor.InsertParam("@INTSORT", Conversions.ToString(unchecked(intSortType2 + 6)));
						}
						else if (intSortType2 == 4)
						{
							obviTor.InsertParam("@INTSORT", Conversions.ToString(unchecked(intSortType2 + 7)));
						}
						else
						{
							obviTor.InsertParam("@INTSORT", Conversions.ToString(unchecked(intSortType2 + 5)));
						}
						obviTor.InsertParam("@STRSORT", strSort);
						// One custom time query per weekday is passed, index 0 through 6 for
						// Sunday through Saturday, each built for the same intReportType.
						obviTor.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
						obviTor.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
						obviTor.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
						obviTor.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
						obviTor.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
						obviTor.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
						obviTor.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
						// The idle settings and the omit flag are sent as their decimal string
						// form, for example intIdleTime 5 as "5".
						obviTor.InsertParam("@IDLE_TIME_STATUS", Conversions.ToString(intIdleStatus));
						obviTor.InsertParam("@DISPLAY_IDLETIME_URLS", Conversions.ToString(intDisplayUrlStatus));
						obviTor.InsertParam("@IDLE_TIME", Conversions.ToString(intIdleTime));
						obviTor.InsertParam("@OMIT_DATA", Conversions.ToString(intOmitNoURLData));
						// The category condition the upgraded procedures take: none, every category.
						obviTor.InsertParam("@CATEGORY_CONDITION", "");
						// PC mode picks the PC report class and the CATEGORY_URL_PCMODE_BR
						// procedure; otherwise the user report and CATEGORY_URL_USER_BR are used.
						if (Config.g_blnModePC)
						{
							CalreLix.Reports.CategoryURLsPC cR = new CalreLix.Reports.CategoryURLsPC();
							dataSet.Locale = Config.g_cLOCALCULTURE;
							// DoEvents before and after the blocking query lets the UI process
							// pending messages.
							Application.DoEvents();
							dataSet = objDB.SearchStoredProcedure("CATEGORY_URL_PCMODE_BR", obviTor);
							Application.DoEvents();
							strTitle = "URL Category by PCs";
							// A new viewer form is created before the result is checked, and it is
							// only shown on the non-empty, non-CSV path.
							Config.g_frmCR = new frmCrystalReport();
							if (dataSet.Tables.Count != 0)
							{
								dtTable = dataSet.Tables[0];
							}
							// With no result table, the message depends on the tracking setting: a
							// prompt to enable URL tracking if it is off, otherwise a plain
							// no-data box.
							if (dataSet.Tables.Count <= 0)
							{
								if (!reportOptions.GetURLTrackingStatus())
								{
									Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
									// The link label is moved to a fixed spot so that it sits
									// after the shortened description text.
									Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
									Config.g_frmMessageBox.Show();
								}
								else
								{
									Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
								}
							}
							else
							{
								// The logo table is appended after the gardenex, so it becomes
								// table index 1, which the report's second table binds to.
								dataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
								// The report's first table takes the procedure result and its
								// second takes the logo, so the table order must match the
								// report's table order.
								cR.Database.Tables[0].SetDataSource(dataSet.Tables[0]);
								cR.Database.Tables[1].SetDataSource(dataSet.Tables[1]);
								Config.g_frmCR.rptViewer.ReportSource = cR;
								Config.g_frmCR.rptViewer.DisplayGroupTree = true;
								// ShowStatus is passed as the string "1" to show the category
								// status and "0" to hide it, the inverse of HideCategoryStatus.
								if (!HideCategoryStatus())
								{
									cR.SetParameterValue("ShowStatus", "1");
								}
								else
								{
									cR.SetParameterValue("ShowStatus", "0");
								}
								// A second empty check runs on the report's own row count after
								// binding, with the same two messages as the missing-table case.
								if (cR.Rows.Count <= 0)
								{
									if (!reportOptions.GetURLTrackingStatus())
									{
										Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
										Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
										Config.g_frmMessageBox.Show();
									}
									else
									{
										Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
									}
								}
								else
								{
									// In CSV mode the whole data set is handed to generateCSVFile
									// and the viewer form is not shown.
									if (Config.isCSVFileFormat)
									{
										generateCSVFile(dataSet, "URL Categories Visited");
									}
									else
									{
										section = cR.PageHeaderSection1;
										txtTitle = (TextObject)section.ReportObjects["txtTitle"];
										txtTitle.Text = strTitle;
										txtDateRange = (TextObject)section.ReportObjects["txtDateRange"];
										txtDateRange.Text = strDateTitle;
										// With no time title, both the time label and its text are
										// suppressed, so the header shows no time row; otherwise
										// only the text is set.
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
										// The form is shown rather than opened modally, so this
										// method goes on to its finally block while the viewer
										// stays open.
										Config.g_frmCR.Show();
									}
								}
							}
						}
						else
						{
							// The user branch repeats the PC branch step for step, differing only
							// in the report class, the procedure name and the title.
							CalreLix.Reports.CategoryURLsUser cR2 = new CalreLix.Reports.CategoryURLsUser();
							dataSet.Locale = Config.g_cLOCALCULTURE;
							Application.DoEvents();
							dataSet = objDB.SearchStoredProcedure("CATEGORY_URL_USER_BR", obviTor);
							Application.DoEvents();
							strTitle = "URL Category by Users";
							Config.g_frmCR = new frmCrystalReport();
							if (dataSet.Tables.Count != 0)
							{
								dtTable = dataSet.Tables[0];
							}
							if (dataSet.Tables.Count <= 0)
							{
								if (!reportOptions.GetURLTrackingStatus())
								{
									Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
									Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
									Config.g_frmMessageBox.Show();
								}
								else
								{
									Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
								}
							}
							else
							{
								// As in the PC branch, the logo table is appended second so it
								// binds to the report's second table.
								dataSet.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));
								cR2.Database.Tables[0].SetDataSource(dataSet.Tables[0]);
								cR2.Database.Tables[1].SetDataSource(dataSet.Tables[1]);
								Config.g_frmCR.rptViewer.ReportSource = cR2;
								Config.g_frmCR.rptViewer.DisplayGroupTree = true;
								if (!HideCategoryStatus())
								{
									cR2.SetParameterValue("ShowStatus", "1");
								}
								else
								{
									cR2.SetParameterValue("ShowStatus", "0");
								}
								// The same post-binding row check as the PC branch, with the same
								// messages.
								if (cR2.Rows.Count <= 0)
								{
									if (!reportOptions.GetURLTrackingStatus())
									{
										Config.g_frmMessageBox.lblDescription.Text = "Please enable the \"URL Tracking\" checkbox under";
										Config.g_frmMessageBox.lnkLink.Location = new Point(298, 58);
										Config.g_frmMessageBox.Show();
									}
									else
									{
										Interaction.MsgBox("No data available to report on.", MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
									}
								}
								else
								{
									// CSV output uses the same title in both branches.
									if (Config.isCSVFileFormat)
									{
										generateCSVFile(dataSet, "URL Categories Visited");
									}
									else
									{
										section = cR2.PageHeaderSection1;
										txtTitle = (TextObject)section.ReportObjects["txtTitle"];
										txtTitle.Text = strTitle;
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
										// Once shown, clearing Config.g_frmCR in the finally block
										// drops only the reference and does not close the form.
										Config.g_frmCR.Show();
									}
								}
							}
						}
					}
				}
				catch (InvalidArgumentException ex)
				{
					// Each Crystal-specific exception logs its HRESULT, message, data and stack
					// trace, then shows the same initialization error. These catches must stay
					// before the general Exception catch, or they would never be reached.
					BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
					Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
				}
				catch (CrystalDecisions.ReportSource.EnterpriseException ex2)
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
					// Any other failure, including a failed query or a null objclsCustomTime, is
					// logged the same way but shows a shorter loading error.
					BRAddin.SendLogToConsole(Marshal.GetHRForException(ex6) + ": " + ex6.Message + "\r\n" + ex6.Data + ", " + Environment.NewLine + "\r\n" + ex6.StackTrace, 0, true);
					Interaction.MsgBox("Crystal Report initialization error while loading.", MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
				}
			}
			finally
			{
				// Both shared references are cleared on every exit path: a normal finish, the
				// early return, or a caught exception.
				objDB = null;
				Config.g_frmCR = null;
			}
		}
	}
}
