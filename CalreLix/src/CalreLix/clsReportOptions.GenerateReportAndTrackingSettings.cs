/*
 * Sends a report request to the right report builder after checking the PC/user selection and the
 * time range. It also reads and writes the tracking, upload-frequency and subscription settings
 * that the reports and the category prompts rely on. GenerateReport builds a PC/user condition and
 * a sort direction, switches the thread to the local culture, and hands the caller's DataTable to
 * one builder. Its finally block always restores the English culture. Most settings methods put a
 * new ExecuteQueries into the shared objDB field, run one stored procedure with parameters held in
 * an obviTor, and clear objDB in finally, so overlapping calls on one instance share that field.
 * Row readers keep the last row's value, and most methods log failures to the console and return a
 * default instead of throwing.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using EvnoLor;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.Data;


namespace CalreLix
{
	partial class clsReportOptions
	{
		#region READ_REPORT_DATATABLE
		/// <summary>
		/// Runs the checks and hands the work to one builder; the report itself is whatever that
		/// builder writes into dtTable. intPeriod is only compared against g_Period.ALL.
		/// intCategoryType chooses between the allowed and blocked variants of the two category
		/// reports. strSelCat reaches only SpecificCategoryReport, and blockStatus reaches only
		/// TopNCategorySummary.
		/// </summary>
		public void GenerateReport(Hashtable htHashTable, int intReportType, int intOrder, int intSortType, 
			int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime ,ref DataTable dtTable, 
			clsCustomTime objclsCustomTime, int intPeriod, int intProfileID, int intOmitNoURLData, 
            int intCategoryType, string strSelCat
            , int blockStatus)
		{
			string strDateCondition = "";
			string strPCUserCondition = "";
			 string strDisplayOrder = "";
            // Reset at the start of every call, even when the call then stops at one of the early
            // returns below.
            Config.g_strCompUserID = string.Empty;
            clsPCUser objclsPCUser = null;

			try
			{
                // A new dialog instance is created on every call, but only the two category
                // branches show it, and only after tracking has been switched on.
                Config.g_frmMessagebox_bandwidth = new frmMessagebox_bandwidth();
				objclsPCUser = new clsPCUser();

				
				//TO GET COMPUTERID AND USERID
				if (htHashTable.Count > 0)
				{
					// getPCUserCondition turns the selected PCs and users into the condition text
					// that is passed unchanged to every builder.
					strPCUserCondition = objclsPCUser.getPCUserCondition(htHashTable);
				}
				else
				{
					// An empty selection ends the method here, but the finally block still runs,
					// so the GC call and the culture reset happen on this path too.
					Microsoft.VisualBasic.Interaction.MsgBox("No PCs or Users selected.\r\n\r\nPlease select at least one PC or User from the \"PCs/Users\" window.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
					return;
				}

                // TO GET THE CONDITION

                strDateCondition = objclsCustomTime.getDateQuery();
				
				// An empty date condition is accepted only when the period is ALL. For example,
				// period ALL with no custom range goes on with "", while any other period with ""
				// stops at the message below.
				if (strDateCondition == "" && intPeriod != Convert.ToInt32(g_Period.ALL))
				{
					Microsoft.VisualBasic.Interaction.MsgBox("Time range is not selected.\r\n\r\nPlease select time ranges.", Microsoft.VisualBasic.MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
					return;
				}

                //provide the correct culture else will throw exception
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

				//TO GET DATE-TIME TITLE
				string strDateTimetitle;
				string strTimetitle;
				strDateTimetitle = objclsCustomTime.strDateTitle;
				strTimetitle = objclsCustomTime.strTimeTitle;
				
				// Only 0 gives ascending order; every other value, including negatives, gives
				// "DESC". The chosen text is passed to the builders as strDisplayOrder.
				if (intOrder == 0)
				{
					strDisplayOrder = "ASC";
				}
				else
				{
					strDisplayOrder = "DESC";
				}
				
				// Every case passes the same PC/user condition, the same dtTable reference and the
				// same objclsCustomTime. The graph cases take no sort arguments, the Top-N and
				// application-by-hour cases also get intTopN, and only the specific-URL and
				// specific-application reports get intProfileID.
				switch (intReportType)
				{
					case (int)clsReportOptions.g_ReportType.SITES_VISITED:
						SitesVisited(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus,intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData);
						break;
					case (int)clsReportOptions.g_ReportType.DOMAINS_VISITED:
						DomainsVisited(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData);
						break;
					case (int)clsReportOptions.g_ReportType.BROWSING_ACTIVITY_BY_SPECIFIC_URL:
						BrowsingActivityBySpecificURLs(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intProfileID);
						break;
					case (int)clsReportOptions.g_ReportType.TOP_N_DOMAINS_BY_HITS:
						TopNDomainsbyHits(strPCUserCondition, intSortType, strDisplayOrder, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.TOP_N_DOMAINS_BY_BROWSING_TIME:
						TopNDomainsbyBrowsingTime(strPCUserCondition, intSortType, strDisplayOrder, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.DOMAIN_SUMMARY:
						DomainSummary(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime,intOmitNoURLData);
						break;
					case (int)clsReportOptions.g_ReportType.TOTAL_BROWSING_TIME:
						TotalBrowsingTime(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.URL_CATEGORY:
						// This checks the stored CATEGORY_FILTERING setting. The report below runs
						// whatever the user answers; answering No only skips enabling tracking and
						// the confirmation dialog.
						if (GetCategoryFilteringStatus() == false)
						{
							DialogResult dlgRes = MessageBox.Show("Category tracking is disabled." + "Would you like to enable it?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if (dlgRes == DialogResult.Yes)
							{
								// Writes 1 through SETTINGS_SET_ENABLE_CAT_FILTER before the
								// dialog is shown, so the setting is already stored when the user
								// sees the confirmation.
								UpdateEnableCategoryFiltering(1);
                                Config.g_frmMessagebox_bandwidth.lblDesc1.Text = "Category Tracking is now enabled.";
                                Config.g_frmMessagebox_bandwidth.lblEnablebw.Text = ">\"Enable Category Tracking.\"";
                                Config.g_frmMessagebox_bandwidth.ShowDialog();

								// The message is wrapped in g_Chr separators: separator, GALTEREN,
								// separator, BRO, separator. This branch sends it to the console
								// after enabling tracking. The CATEGORY_SUMMARY branch enables
								// tracking the same way but sends nothing.
								string strMain = Config.g_Chr + "GALTEREN"+ Config.g_Chr + "BRO" + Config.g_Chr;
                            
								BRAddin.SendMessageToConsole(strMain);
							} 

							
						}

						// 1 builds the allowed-category report and 0 builds the blocked one. Any
						// other value matches neither branch, so nothing is written to dtTable.
						if (intCategoryType == 1)
						{
							URLCategory(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData);
						}
						else if (intCategoryType == 0)
						{
                           
                            URLBlockedCategory(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData);
							
						}
						break;
					case (int)clsReportOptions.g_ReportType.CATEGORY_SUMMARY:
						// Uses the same prompt and the same enabling step as the URL_CATEGORY
						// case.
						if (GetCategoryFilteringStatus() == false)
						{
							DialogResult dlgRes = MessageBox.Show("Category tracking is disabled." + "Would you like to enable it?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
							if (dlgRes == DialogResult.Yes)
							{
								UpdateEnableCategoryFiltering(1);
                                Config.g_frmMessagebox_bandwidth.lblDesc1.Text = "Category Tracking is now enabled.";
                                Config.g_frmMessagebox_bandwidth.lblEnablebw.Text = ">\"Enable Category Tracking.\"";
                                Config.g_frmMessagebox_bandwidth.ShowDialog();
							} 

							
						}

						// Same 1/0 split as the URL_CATEGORY case: 1 gives the summary, 0 gives
						// the blocked summary, and other values produce no report.
						if(intCategoryType == 1)
						{
						CategorySummary(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime,intOmitNoURLData);
						}
						else if (intCategoryType == 0)
						{
							CategoryBlockedSummary(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData);
						}
						break;
					case (int)clsReportOptions.g_ReportType.BANDWIDTH_MONITORING:
						BandwidthMonitoring(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime,intOmitNoURLData);
						break;
					case (int)clsReportOptions.g_ReportType.BANDWIDTH_SUMMARY:
						BandwidthSummary(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData);
						break;
					case (int)clsReportOptions.g_ReportType.BANDWIDTH_TOTAL_SUMMARY:
						BandwidthTotalSummary(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.GRAPH_HOURLY_BROWSING:
						GraphHourlyBrowsing(strPCUserCondition, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType,  objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.GRAPH_BROWSING_ACTIVITY_BY_DAY:
						GraphBrowsingByDay(strPCUserCondition, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.GRAPH_TOP_10_COMPUTERS_BY_BROWSING_TIME:
						GraphTop10ComputersByBrowsingTime(strPCUserCondition, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.GRAPH_TOP_10_USERS_BY_BROWSING_TIME:
						GraphTop10UsersByBrowsingTime(strPCUserCondition, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.GRAPH_TOP_10_DOMAINS_BY_HITS:
						GraphTop10DomainsByHits(strPCUserCondition, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.GRAPH_TOP_10_DOMAINS_BY_BROWSING_TIME:
						GraphTop10DomainsByBrowsingTime(strPCUserCondition, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.APPLICATION_TRACKING_SUMMARY:
						ApplicationTrackingSummary(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData);
						break;
					case (int)clsReportOptions.g_ReportType.ACTIVITY_BY_SPECIFIC_APPLICATIONS:
						ActivityBySpecificAPPs(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intProfileID);
						break;
					case (int)clsReportOptions.g_ReportType.TOP_N_APPLICATIONS_BY_ACTIVE_TIME:
						TopNApplicationbyActiveTime(strPCUserCondition, intSortType, strDisplayOrder, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.GRAPH_APP_BY_HOUR:
						GraphApplicationbyHour(strPCUserCondition, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					//ADVANCED REPORTS
					case (int)clsReportOptions.g_ReportType.KEYWORDSEARCHREPORT:
						KeywordSearchReport(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData);
						break;
					case (int)clsReportOptions.g_ReportType.TOPNKEYWORDSHITS:
						KeywordsbyHits(strPCUserCondition, intSortType, strDisplayOrder, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
						break;
					case (int)clsReportOptions.g_ReportType.SOCIALNETWORKACTVITYREPORT:
						SocialNetworkActvityReport(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData);
						break;
					case (int)clsReportOptions.g_ReportType.EMPPRODUCTIVITYREPORT:
						EmployeeProductivityReport(strPCUserCondition, intSortType, strDisplayOrder, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData);
						break;

                    //NEW REPORTS

                    case (int)clsReportOptions.g_ReportType.SPECIFICCATEGORYREPORT:
                        // The only case that passes strSelCat on to its builder.
                        SpecificCategoryReport(strPCUserCondition, intSortType, strDisplayOrder, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData, strSelCat);
                        break;

                    case (int)clsReportOptions.g_ReportType.TOP_N_DOMAINS_BY_BROWSING_TIME_GRAPH:
                        GraphTopNDomainsbyBrowsingTime(strPCUserCondition, intSortType, strDisplayOrder, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime);
                        break;

                    case (int)clsReportOptions.g_ReportType.BROWSING_CATEGORY_SUMMARY:
                        // The only case that passes blockStatus on to its builder.
                        TopNCategorySummary(strPCUserCondition, intSortType, strDisplayOrder, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, dtTable, intReportType, objclsCustomTime, intOmitNoURLData, blockStatus);

                        break;

                    default:
						// An unrecognised report type is only logged. No message is shown to the
						// user, and dtTable is left as the caller passed it.
						BRAddin.SendLogToConsole(@"Unknown Report Type Selection", 0, true);
						break;
				}
			}
            		catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
			{
				// Each Crystal Reports exception type is logged with its HRESULT, message, Data
				// collection and stack trace, and then the same critical dialog is shown. These
				// specific catches come before the general Exception catch, so they are tried
				// first.
				BRAddin.SendLogToConsole(
					Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" +
					ex.StackTrace, 0, true);
				Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.ReportSource.EnterpriseException ex)
			{
				BRAddin.SendLogToConsole(
					Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" +
					ex.StackTrace, 0, true);
				Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
			{
				BRAddin.SendLogToConsole(
					Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" +
					ex.StackTrace, 0, true);
				Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
			{
				BRAddin.SendLogToConsole(
					Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" +
					ex.StackTrace, 0, true);
				Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
			{
				BRAddin.SendLogToConsole(
					Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" +
					ex.StackTrace, 0, true);
				Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			catch (Exception ex)
			{
				// Any other exception is logged in the same format, but the dialog shows a shorter
				// loading-error text.
				BRAddin.SendLogToConsole(
					Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" +ex.Data+ ", "
					+ Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
				Microsoft.VisualBasic.Interaction.MsgBox("Crystal Report initialization error while loading.", Microsoft.VisualBasic.MsgBoxStyle.Critical, Config.g_cSTRMSGTITLE);
			}
			finally
			{
				// A full collection is forced after every call, including the early returns for an
				// empty selection or a missing time range.
				System.GC.Collect();
				objclsPCUser = null;
				// Runs on every path, so the thread ends in the English culture even when the
				// method returned before it switched to the local one.
				Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
			}
		}

        

        #endregion READ_REPORT_DATATABLE


        #region news186_CheckRegistration_Rep_Group
        public DataTable getItemsofGroup(string strProcedure, int intParent)
		{
			DataTable dtTable = new DataTable();

			try
			{
				objDB = new ExecuteQueries();
				obviTor objDT = new obviTor();
				objDT.InsertParam("@PARENT", Convert.ToString(intParent));
				dtTable = objDB.SearchStoredProcedureDataTable(strProcedure, objDT);
				
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				objDB = null;
			}
			return dtTable;
		}
		#endregion news186_CheckRegistration_Rep_Group

		#region news192_BRAddinBRSubscription
		/// <summary>
		/// Builds a SELECT from caller-supplied names, but only after both names pass the patterns
		/// below. For example, "COMPUTER_NAME, USER_NAME" or "*" pass as the field list. "NAME;
		/// DELETE" fails because ";" and inner spaces are outside the allowed letters, digits, "_",
		/// "$" and ".". A failed check throws ArgumentException, which the catch rethrows to the
		/// caller.
		/// </summary>
		public DataTable getAllComputersUsers(string strFieldName, string strTableName)
		{
			DataTable dtTable = new DataTable();

			try
			{
				objDB = new ExecuteQueries();
				obviTor objDT = new obviTor();
				if (!Regex.IsMatch(strFieldName, @"^\s*(\*|[A-Za-z_][A-Za-z0-9_$\.]*)(\s*,\s*[A-Za-z_][A-Za-z0-9_$\.]*)*\s*$")
					|| !Regex.IsMatch(strTableName, @"^\s*[A-Za-z_][A-Za-z0-9_$\.]*\s*$"))
				{
					throw new ArgumentException("Invalid field or table name.");
				}
				// Only the first table of the returned DataSet is used.
				dtTable = objDB.FillDataSet("SELECT " + strFieldName + " FROM " + strTableName).Tables[0];
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				objDB = null;
			}
			return dtTable;
		}

		/// <summary>
		/// Reads the settings row from SETTINGS_GET_REPORT_OPTIONS. On any failure, including a
		/// result with no tables, the error is logged and a new empty DataTable is returned, never
		/// null.
		/// </summary>
		public DataTable GetAdvancedReportOptions()
		{

			DataTable dtTable = new DataTable();

			try
			{
				objDB = new ExecuteQueries();
				obviTor objDT = new obviTor();
				dtTable = objDB.SearchStoredProcedure("SETTINGS_GET_REPORT_OPTIONS", objDT).Tables[0];
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				objDB = null;
			}
			return dtTable;
		}

		/// <summary>
		/// Returns true only when URL_TRACKING equals 1. Each call runs the settings procedure
		/// again through GetAdvancedReportOptions.
		/// </summary>
		public bool GetURLTrackingStatus()
		{
			int intUrlTracking = 0;
			DataTable dtTable = new DataTable();
			bool tmpResult = false;


			try
			{
				dtTable = GetAdvancedReportOptions();

				if (dtTable != null)
				{
					// If several rows come back, the last row's value wins. With no rows the value
					// stays 0, which gives false.
					for(int i=0; i<dtTable.Rows.Count;i++)
					{
						// A DBNull here makes Convert.ToInt32 throw; the catch logs it and the
						// method returns false.
						intUrlTracking = Convert.ToInt32(dtTable.Rows[i]["URL_TRACKING"]);
					}

				}

				if (intUrlTracking == 1)
				{
					tmpResult = true;
				}
				else
				{
					tmpResult = false;
				}

			
				
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			
			return tmpResult;
		}

		/// <summary>
		/// Follows the same pattern as GetURLTrackingStatus but reads the BW_TRACKING column. Only
		/// the value 1 gives true, and an empty table or a read error gives false.
		/// </summary>
		public bool GetBandwidthTrackingStatus()
		{
			int intBWTracking = 0;
			DataTable dtTable = new DataTable();
			bool tmpResult = false;


			try
			{
				dtTable = GetAdvancedReportOptions();

				if (dtTable != null)
				{
					for(int i=0; i<dtTable.Rows.Count;i++)
					{
						intBWTracking = Convert.ToInt32(dtTable.Rows[i]["BW_TRACKING"]);
					}

				}

				if (intBWTracking == 1)
				{
					tmpResult = true;
				}
				else
				{
					tmpResult = false;
				}
			
				
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			
			
			return tmpResult;
		}

		/// <summary>
		/// Follows the same pattern but reads CATEGORY_FILTERING. GenerateReport uses this result
		/// to decide whether to offer enabling category tracking before the category reports.
		/// </summary>
		public bool GetCategoryFilteringStatus()
		{
			DataTable dtTable = new DataTable();
			int intCategoryFiltering = 0;
			bool tmpResult = false;
			

			try
			{
				dtTable = GetAdvancedReportOptions();

				if (dtTable != null)
				{
					for(int i=0; i<dtTable.Rows.Count;i++)
					{
						intCategoryFiltering = Convert.ToInt32(dtTable.Rows[i]["CATEGORY_FILTERING"]);
					}

				}

				if (intCategoryFiltering == 1)
				{
					tmpResult = true;
				}
				else
				{
					tmpResult = false;
				}

			
				
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
					
			return tmpResult;
		}

		/// <summary>
		/// Follows the same pattern but reads APP_TRACKING. Only the value 1 gives true.
		/// </summary>
		public bool GetApplicationTrackingStatus()
		{
			DataTable dtTable = new DataTable();
			int intAppTracking = 0;
			bool tmpResult = false;
			

			try
			{
				dtTable = GetAdvancedReportOptions();

				if (dtTable != null)
				{
					for(int i=0; i<dtTable.Rows.Count;i++)
					{
						intAppTracking = Convert.ToInt32(dtTable.Rows[i]["APP_TRACKING"]);
					}

				}

				if (intAppTracking == 1)
				{
					tmpResult = true;
				}
				else
				{
					tmpResult = false;
				}

			
				
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
					
			return tmpResult;
		}


		/// <summary>
		/// Decides from the registry and the two registrations whether the category option should
		/// be shown, and returns that decision. The day counts and the subscription check are
		/// queried only when the solution key exists, so otherwise they stay at 0 and false.
		/// </summary>
		private bool HideCategoryStatus()
		{
			bool bBrSolutionInstalled = false;
			bool bCFSubscriptionRegistered = false;
			int intBrDaysLeft = 0;
			int intCFDaysLeft = 0;
			bool bDisplayCategoryOption = false;

			try
			{
				bBrSolutionInstalled = registry.CheckSolutionRegKeyExists(1);

				if(bBrSolutionInstalled == true)
				{
					intBrDaysLeft = getDaysLeft(1);
				}

				if(bBrSolutionInstalled == true)
				{
					bCFSubscriptionRegistered = ContentSubscriptionExist();
				}
				if( bCFSubscriptionRegistered == true)
				{
					intCFDaysLeft = getContentFilterDaysLeft();
				}

				// A valid solution and a valid subscription give false. For example, 12 solution
				// days with a registered subscription and 5 days left give false.
				if(bBrSolutionInstalled == true && intBrDaysLeft > 0 && bCFSubscriptionRegistered != false && intCFDaysLeft > 0)
				{
					bDisplayCategoryOption = false;
				}
				else
				{
					// Without the solution key the result is true, whatever the subscription
					// state.
					if(bBrSolutionInstalled == false)
					{
						bDisplayCategoryOption = true;
					}
					else if(bBrSolutionInstalled == true && intBrDaysLeft > 0 && !(bCFSubscriptionRegistered))
					{
						bDisplayCategoryOption = true;
					}
					else if(bBrSolutionInstalled == true && intBrDaysLeft > 0)
					{
						// Reached only when the first test failed, so the subscription's days are
						// at most 0. With 12 solution days and 0 subscription days the result is
						// true; with -3 it stays false. If the solution days are 0 or fewer, none
						// of these branches match and the result is false.
						if(bCFSubscriptionRegistered == true && intCFDaysLeft >= 0)
						{
							bDisplayCategoryOption = true;
						}
					}
				}

			}
			catch(Exception ex)
			{
				// If an exception is raised, the result is still false, because the decision steps
				// come after all the calls that could throw.
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			
			return bDisplayCategoryOption;

		}

		/// <summary>
		/// Stores the URL tracking flag through SETTINGS_SET_ENABLE_URL_TRACK, sent as a string.
		/// Only a FormatException is caught here; any other exception reaches the caller after
		/// finally clears objDB.
		/// </summary>
		public void UpdateEnableURLTracking(int intEnableURLTracking)
		{
			try
			{
		
				
				objDB = new ExecuteQueries();
				obviTor objDT = new obviTor();
				objDT.InsertParam("@URL_TRACKING", Convert.ToString(intEnableURLTracking));
				objDB.ExecuteStoredProcedure("SETTINGS_SET_ENABLE_URL_TRACK", objDT);
				
			
			}
			catch (FormatException ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				 objDB = null;
			}
		}

		/// <summary>
		/// Stores the bandwidth tracking flag both in the database and in the plug-in registry
		/// entry. Failures of any kind are logged, not thrown.
		/// </summary>
		public void UpdateEnableBandwidthTracking(int intEnableBandwidthTracking)
		{
			try
			{
				
				objDB = new ExecuteQueries();
				obviTor objDT = new obviTor();
				objDT.InsertParam("@BW_TRACKING", Convert.ToString(intEnableBandwidthTracking));
				objDB.ExecuteStoredProcedure("SETTINGS_SET_ENABLE_BW_TRACK", objDT);
				// Runs only after the stored procedure succeeded. If the procedure throws, the
				// registry value is left unchanged while the database call has failed.
				registry.setRegistryEntryPluggin(@"\BrowseReporter", "BWTracking", intEnableBandwidthTracking.ToString());
				
			
			}
			catch (FormatException ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				 objDB = null;
			}
		}

		/// <summary>
		/// Stores the category filtering flag; GenerateReport calls this with 1 when the user
		/// agrees to enable tracking. Errors are logged, not thrown.
		/// </summary>
		public void UpdateEnableCategoryFiltering(int intEnableCategoryFiltering)
		{
			try
			{
			
				
				objDB = new ExecuteQueries();
				obviTor objDT = new obviTor();
				objDT.InsertParam("@CATEGORY_FILTERING", Convert.ToString(intEnableCategoryFiltering));
				objDB.ExecuteStoredProcedure("SETTINGS_SET_ENABLE_CAT_FILTER", objDT);
				
			
			}
			catch (FormatException ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				 objDB = null;
			}
		}

		/// <summary>
		/// Stores the application tracking flag through SETTINGS_SET_ENABLE_APP_TRACK; errors are
		/// logged, not thrown.
		/// </summary>
		public void UpdateEnableApplicationTracking(int intEnableApplicationTracking)
		{
			try
			{
				
				objDB = new ExecuteQueries();
				obviTor objDT = new obviTor();
				objDT.InsertParam("@APP_TRACKING", Convert.ToString(intEnableApplicationTracking));
				objDB.ExecuteStoredProcedure("SETTINGS_SET_ENABLE_APP_TRACK", objDT);
				

			}
			catch (FormatException ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				 objDB = null;
			}
		}

		/// <summary>
		/// Builds a g_Chr-delimited message. For example, 1, 0, 30 becomes sep GALTEREN sep BRO sep 1
		/// sep 0 sep 30 sep, with a trailing separator. It returns "" only if building the string
		/// fails.
		/// </summary>
		public string getReportOptions(int intURLTracking, int intBWTracking, int intUploadFrequency)
		{
			string strMain = "";

			try
			{
				strMain = Config.g_Chr + "GALTEREN"+Config.g_Chr + "BRO" + Config.g_Chr + intURLTracking + Config.g_Chr + intBWTracking + Config.g_Chr + intUploadFrequency + Config.g_Chr;
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}

			return strMain;
			
		}

		/// <summary>
		/// Saves the upload frequency through SETTINGS_SET_UPLOAD_FREQ_BR; errors are logged and
		/// the method returns normally.
		/// </summary>
		public void UpdateUploadFrequency(int intUploadFrequency)
		{
			try
			{
				
				objDB = new ExecuteQueries();
				obviTor objDT = new obviTor();
				objDT.InsertParam("@UPLOAD_FREQUENCY", Convert.ToString(intUploadFrequency));
				objDB.ExecuteStoredProcedure("SETTINGS_SET_UPLOAD_FREQ_BR", objDT);
				
			
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				 objDB = null;
			}
		}

		/// <summary>
		/// Reads the upload frequency as a single value. A null result becomes 0, and any failure,
		/// such as a DBNull or text that is not a number, is logged and also returns 0.
		/// </summary>
		public int GetUploadFrequency()
		{
			int intUploadFrequency = 0;

			try
			{
				
				objDB = new ExecuteQueries();
				obviTor objDT = new obviTor();
				intUploadFrequency = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("SETTINGS_GET_UPLOAD_FREQ_BR", objDT));
				
			}
			catch (FormatException ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				 objDB = null;
			}

			return intUploadFrequency;
			
		}

		/// <summary>
		/// Returns the decrypted DAYS_MORE value from CF_REGISTRATION_GET_DETAILS. The last row
		/// wins, and the result is 0 when there are no rows or the decryption or conversion fails.
		/// </summary>
		public int getContentFilterDaysLeft()
		{
			int intLeft = 0;
		
			obviTor objDT = null; 
			DataSet objDS = null;

			crypto objCry;
			try
			{
				objCry = new crypto();
				objDS = new DataSet();
				
				objDB = new ExecuteQueries();
				objDT = new obviTor();
				
				objDS = objDB.SearchStoredProcedure("CF_REGISTRATION_GET_DETAILS", objDT);

				foreach(DataRow myRow in objDS.Tables[0].Rows) 
				{
					intLeft = Convert.ToInt32(objCry.DecryptString(myRow["DAYS_MORE"].ToString()));
				}
			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				 objDB = null;
				 objDT = null;
				 objDS = null;
				objCry = null;
				

			}

			return intLeft;
		}

        /// <summary>
        /// Returns the trimmed CFActive value from the BrowseControl subkey under the plug-in path
        /// in HKLM. It returns "0" when either key is missing or the value is blank.
        /// </summary>
        public string GetCFActive()
        {
            string strActive = "0";

            RegistryKey rk = null;
            RegistryKey rkSub = null;

            try
            {
                // The parent key is opened only to check that it exists; the value itself is read
                // from the subkey.
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registry.strPluginRegistryPath);
                if (rk != null)
                {
                    rkSub = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(registry.strPluginRegistryPath + "\\BrowseControl");
					// If the CFActive value is absent, GetValue returns null and ToString throws;
					// the catch logs this and the default "0" is returned.
					if (rkSub != null && ((rkSub.GetValue("CFActive").ToString().Trim()) != ""))
                    {
                        strActive = ((rkSub.GetValue("CFActive").ToString().Trim()));
                    }
                    rkSub = null;
                }
            }
            catch (Exception objException)
            {
				BRAddin.SendLogToConsole(Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, 0, true);
            }
            finally
            {
                rk = null;
                rkSub = null;
            }

            return strActive;
        }

		

		/// <summary>
		/// Asks CF_SUBSCRIPTION_EXIST for RETVAL and keeps the last row's value.
		/// </summary>
		public bool ContentSubscriptionExist()
		{
			bool bSubscriptionExists = false;
			int intSubscriptionExists = 0;

			DataSet objDS = null;
			
			obviTor objDT = null; 


			try
			{
				objDS = new DataSet();
				
				objDB = new ExecuteQueries();
				objDT = new obviTor();
				objDS = objDB.SearchStoredProcedure("CF_SUBSCRIPTION_EXIST", objDT);

				foreach(DataRow myRow in objDS.Tables[0].Rows) 
				{
					intSubscriptionExists = Convert.ToInt32(myRow["RETVAL"]);
				}

				// Only 1 gives true. A value of 0, any other number, an empty result or an error
				// gives false.
				if(intSubscriptionExists == 0)
				{
					bSubscriptionExists = false;
				}
				else if(intSubscriptionExists == 1)
				{
					bSubscriptionExists = true;
				}

			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				 objDB = null;
				 objDT = null;
				 
				 objDS = null;
			}

			return bSubscriptionExists;
		}


		#endregion news192_BRAddinBRSubscription


		#region news217_getDaySolutions
		/// <summary>
		/// Decrypts DAYS_MORE from REGISTRATION_GET for the given solution number;
		/// HideCategoryStatus calls it with 1. The last row wins, and the result is 0 when there
		/// are no rows or on any error.
		/// </summary>
		public int getDaysLeft(int intSolution)
		{
			int intLeft = 0;

			DataTable dtTable = new DataTable();

			crypto objCry;
			obviTor objDT = null;

			try
			{
				objCry = new crypto();
				objDB = new ExecuteQueries();
				objDT = new obviTor();
				objDT.InsertParam("@SOLUTION", Convert.ToString(intSolution));
				dtTable = objDB.SearchStoredProcedureDataTable("REGISTRATION_GET", objDT);

				if (dtTable != null)
				{
					for(int i=0; i<dtTable.Rows.Count;i++)
					{
						intLeft = Convert.ToInt32(objCry.DecryptString(dtTable.Rows[i]["DAYS_MORE"].ToString()));
					}

				}

			}
			catch (Exception ex)
			{
				BRAddin.SendLogToConsole (Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			
			

			finally
			{
				 objDB = null;
				 objDT = null;
				 objCry = null;
			}

			return intLeft;
		}
		#endregion news217_getDaySolutions

		#region 
		/// <summary>
		/// Returns the table from PROXY_GET_SETTINGS_BR. On failure it logs the error and returns
		/// an empty table.
		/// </summary>
		public DataTable getProxySettings()
		{
			DataTable dtTable = new DataTable();

			try
			{


				objDB = new ExecuteQueries();
				obviTor objDT = new obviTor();
				dtTable = objDB.SearchStoredProcedureDataTable("PROXY_GET_SETTINGS_BR", objDT);	
				
	
			}
			catch (Exception ex)
			{
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
			}
			finally
			{
				 objDB = null;
			}

			return dtTable;
		}
		#endregion

    }

}
