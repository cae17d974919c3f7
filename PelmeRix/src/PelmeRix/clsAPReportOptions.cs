/*
 * Builds device-access and USB file-operation reports. It loads rows through named stored
 * procedures and shows them in a Crystal Reports viewer form, or for two report variants writes
 * them to a CSV file. GenerateReport checks the PC/User selection and the time range from
 * clsCustomTime, switches the thread culture, and dispatches to one private builder per report
 * type. Each builder turns the selection and date filter into condition strings, adds per-weekday
 * custom queries, picks the PC or User variant from Config.g_blnModePC, fills the header fields
 * and shows the shared viewer. The remaining public methods each wrap one stored procedure call
 * for device history or per-group report options.
 */
using System;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using EvnoLor;
using Microsoft.VisualBasic;
using System.Collections;
using System.Threading;
using System.Data;

namespace PelmeRix
{


	/// <summary>
	/// Report options plus the methods that run the report and option stored procedures. The query
	/// executor and the result table are instance fields that each call overwrites, so calls on one
	/// instance share them.
	/// </summary>
	public class clsAPReportOptions
	{
		/*  selects the report
		 *  =====REPORTS=========
		 *    USB File Operations
		 *    All Devices Accessed
		 *    Access of Allowed Devices
		 *    Access of Blocked Devices
		 *    Allowed vs. Denied Access
		 *    Top N Active Machines
		 */
		public enum reportType
		{
			/// <summary>
			/// The numeric values matter. GenerateReport treats every value from USBFileOperations
			/// (0) through TopNActiveMachines (5) as a known report and runs the selection check
			/// for it, and its switch compares the incoming int against these values cast to int.
			/// Reordering or renumbering changes which builder runs.
			/// </summary>
			USBFileOperations = 0,
			AllDevicesAccessed = 1,
			AccessOfAllowedDevices = 2,
			AccessOfBlockedDevices = 3,
			AllowedVsDeniedAccess = 4,
			TopNActiveMachines = 5
		}

		//Object to hold Report Options
		public object objRpt;
		/// <summary>
		/// Public date and time option strings. The report builders in this class read the date
		/// range and titles from the clsCustomTime argument, not from these fields.
		/// </summary>
		public string g_strStartDate;
		public string g_strEndDate;
		public string g_strStartTime;
		public string g_strEndTime;

		// Holds the selected report type
		public int g_intReportType;

		//Holds the option selected in Preview Screen
		public int g_intSortBy;
		/// <summary>
		/// Preview-screen choices kept as plain integers. GenerateReport receives sort, period and
		/// top count as arguments rather than reading these fields.
		/// </summary>
		public int g_intOrderType;
		public int g_intReportPeriod;
		public int g_intIdleStatus;

		//This holds the number of days
		public int g_LastNDays = 7;

		/// <summary>
		/// Period choices. GenerateReport compares its intPeriod argument with ALL (0), so an empty
		/// date condition is accepted only for that period and every other period must come with a
		/// range.
		/// </summary>
		public enum g_Period
		{
			/// <summary>
			/// ALL is the only value GenerateReport checks by name. The other values are just
			/// compared as ints wherever the period is stored.
			/// </summary>
			ALL = 0,
			TODAY = 1,
			YESTERDAY = 2,
			LASTNDAYS = 3,
			LASTMONTH = 4,
			CUSTOM = 5
		}
		// This holds the Timespan details as an string
		public string g_strDefaultTimeSpan = "111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111";
		/// <summary>
		/// One time span string per weekday, Sunday to Saturday, matching the order of the weekDays
		/// enum at the end of the class. All start empty.
		/// </summary>
		public string g_strTimeSpanSun = "";
		public string g_strTimeSpanMon = "";
		public string g_strTimeSpanTue = "";
		public string g_strTimeSpanWed = "";
		public string g_strTimeSpanThu = "";
		public string g_strTimeSpanFri = "";
		public string g_strTimeSpanSat = "";

		// This holds the Top Count
		public int g_intTopCount = 10;
		//This holds the Idle Time
		public int g_intIdleTime = 20;

		/// <summary>
		/// Database executor for the current call only. Every method that touches the database
		/// assigns a new ExecuteQueries here and sets the field back to null in its finally block,
		/// so nothing survives between calls.
		/// </summary>
		private EvnoLor.ExecuteQueries objDB;
		/// <summary>
		/// Result holder for the two DataTable-returning methods. Each resets it to a new empty
		/// table before the query, so a failed query returns an empty table instead of the previous
		/// call's rows.
		/// </summary>
		private DataTable dt;
		public string strFile_Operations = "";


        /// <summary>
        /// Entry point for all six reports. htHashTable holds the PCs or users picked in the
        /// selection window, turned into a condition string by clsPCUser_AP. intPeriod only gates
        /// the empty-range check. intTopN reaches only the Top N report. intSort reaches the USB
        /// and Top N reports, and strOrderBy only the USB report. Problems are reported through
        /// message boxes and the log, never thrown to the caller.
        /// </summary>
        public void GenerateReport(Hashtable htHashTable, int intReportType, ref DataTable dtTable, clsCustomTime objclsCustomTime, int intTopN, int intPeriod, int intSort, string strOrderBy)
        {
            // Stays empty when the report type is out of range, because the selection step below
            // is skipped in that case.
            string strCondition = "";
            string strSelection = "";
            clsPCUser_AP cls_PCUser = null;
            // Defaults to true and is set again inside the range check, so only an empty selection
            // turns it false.
            Boolean blnContinue = true;

            try
            {
                // Created before the type check so the selection can be converted. It is released
                // in finally on every path, including the early returns.
                cls_PCUser = new clsPCUser_AP();
                // If the selected report is one of the known report types
                if (intReportType >= Convert.ToInt32(reportType.USBFileOperations) & intReportType <= Convert.ToInt32(reportType.TopNActiveMachines))
                {
                    blnContinue = true;
                    // In PC mode and in User mode alike, an empty hashtable stops the report. The
                    // mode only changes what the entries in the hashtable are.
                    if (Config.g_blnModePC)
                    {
                        if (htHashTable.Count == 0)
                        {
                            blnContinue = false;
                        }
                    }
                    else
                    {
                        if (htHashTable.Count == 0)
                        {
                            blnContinue = false; // If no PCs are selected exit
                        }
                    }

                    // Only a non-empty selection is converted. An empty one falls to the message
                    // below.
                    if (blnContinue)
                    {
                        // The builders splice this string after " WHERE " or " AND ", so it has to
                        // fit into the condition text the stored procedures receive.
                        strSelection = cls_PCUser.getPCUserCondition(htHashTable); // A hashtable is sended and computer names are fetched
                    }
                    else
                    {
                        // Shows the message and returns without building anything. The finally
                        // block still runs, so the culture is restored and the helper is released.
                        Interaction.MsgBox("No PCs or Users selected.\r\n\r\nPlease select at least one PC or User from the \"PCs/Users\" window.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
                        return;
                    }
                }
                // The builders call getDateQuery again themselves. This result is used only for
                // the range check just below.
                strCondition = objclsCustomTime.getDateQuery();

                // To display the Report date and time it should not be null.
                // So restrict the user from viewing the report until he selects a timespan.
                if (strCondition == "" && intPeriod != Convert.ToInt32(g_Period.ALL))
                {
                    Interaction.MsgBox("Time range is not selected.\r\n\r\nPlease select time ranges.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
                    return;
                }

                // Set after validation so the message boxes above run under the culture the thread
                // already had. The builders set the same culture again, and finally always
                // switches back to Config.g_cENGLISHCULTURE.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                string strDateTitle = objclsCustomTime.strDateTitle;
                string strTimeTitle = objclsCustomTime.strTimeTitle;

                // Each case matches one reportType value. The builder shows the viewer, writes a
                // CSV, or shows a "No data" message on its own, and this method does nothing with
                // the result afterwards.
                switch (intReportType)
                {
                    case (int)reportType.USBFileOperations:
                        // The USB builder alone gets the sort column, the sort flag and the
                        // file-operation filter field.
                        USBFileOperations(strSelection, dtTable, intReportType, objclsCustomTime, intSort, strOrderBy, strFile_Operations);
                        break;
                    case (int)reportType.AllDevicesAccessed:
                        AllDevicesAccessed(strSelection, dtTable, intReportType, objclsCustomTime);
                        break;
                    case (int)reportType.AccessOfAllowedDevices:
                        AccessOfAllowedDevices(strSelection, dtTable, intReportType, objclsCustomTime);
                        break;
                    case (int)reportType.AccessOfBlockedDevices:
                        AccessOfBlockedDevices(strSelection, dtTable, intReportType, objclsCustomTime);
                        break;
                    case (int)reportType.AllowedVsDeniedAccess:
                        AllowedVsDenied(strSelection, dtTable, intReportType, objclsCustomTime);
                        break;
                    case (int)reportType.TopNActiveMachines:
                        // Top N takes no PC/User selection string, even though the selection was
                        // checked above. It filters by operator id and role inside its own
                        // parameters instead.
                        TopNActiveMachines(dtTable, intReportType, objclsCustomTime, intTopN, intSort);
                        break;
                    // Reached only for types outside 0..5, because the range check above covers
                    // exactly the switch cases.
                    default:
                        APAddin.SendLogToConsole("Unknown Report Type Selection");
                        break;
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
            {
                // Each Crystal engine failure is logged with its HRESULT, message, Data and stack
                // trace, then reported in a critical message box. C# rejects a catch clause that
                // an earlier clause already covers, so the narrower exception types must stay
                // ahead of the broader ones in this chain.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                // Any other failure gets the same log line but a shorter message box text.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization error while loading.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
            }
            finally
            {
                // Runs after every path, including the early returns. It forces a collection,
                // drops the selection helper and resets the thread culture to English, so later
                // code on this thread does not keep formatting with the local culture.
                System.GC.Collect();
                cls_PCUser = null;
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
            }
        }

        /// <summary>
		/// This function reports All Devices Accessed
		/// </summary>
		private void AllDevicesAccessed(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
        {
            // Runs the "All Devices Accessed" report. strUserComp is the selection condition from
            // GenerateReport and may be empty. Three strings are built: strCondition for the main
            // filter, strSubCondition holding only the selection, and strRange holding only the
            // date filter. They go to DEVICES_ACCESSED_ALL_PCMODE_AP or
            // DEVICES_ACCESSED_ALL_USER_AP depending on Config.g_blnModePC.
            string strCondition = "";
            string strSubCondition = "";
			string strRange = "";
			string strReportHeader = "";
			string strReportSubHeader = "";
			
			// Passed to the report's RowCount parameter only when it is greater than zero.
			int intRowCount = 0;
			Section objSection;
			TextObject objHeader;
			TextObject objSubTitle;
			TextObject objDateRange;
			TextObject objTime;
			TextObject objTimeTitle;
   
			// Replaced by the DataSet returned from the stored procedure. The finally block sets
			// it to null.
			DataSet dsReport = new DataSet();
			obviTor deReport;

			try
			{
				// Read before the culture switch, so the date filter text is produced under
				// whatever culture the thread had on entry. The titles below are read after the
				// switch.
				string strDateRange = objclsCustomTime.getDateQuery();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				string strDateTitle = objclsCustomTime.strDateTitle;
				string strTimeTitle = objclsCustomTime.strTimeTitle;
			
                // An empty selection leaves strCondition and strSubCondition as empty strings.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " WHERE " + strUserComp;
                    strSubCondition = strCondition;
                }
                
                // Trace with selection P and date filter D: strCondition becomes " WHERE P OR D",
                // strSubCondition " WHERE P" and strRange " AND D". With no date filter, strRange
                // stays empty.
                if (!string.IsNullOrEmpty(strDateRange))
                {
					strCondition = strCondition + " OR " + strDateRange;
					strRange = " AND " + strDateRange;
				}

                // Only writes a log entry. The procedure is still called with the full condition
                // string.
                if (strCondition.Length > 31000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000);
                }
                
                objDB = new EvnoLor.ExecuteQueries();
				
				// Parameter names must match the stored procedure's parameters. Every value is
				// sent as a string.
				deReport = new obviTor();
				deReport.InsertParam("@STRCONDITION",strCondition);
				deReport.InsertParam("@STRSUBCONDITION",strSubCondition);
				deReport.InsertParam("@STRRANGE",strRange);
				// Day indexes 0 to 6 run Sunday to Saturday, the same order as the weekDays enum.
				// intReportType is passed along so clsCustomTime can shape the custom time query
				// for this report.
				deReport.InsertParam("@STRSUNDAY",objclsCustomTime.getCustomQuery(0,intReportType).ToString());
				deReport.InsertParam("@STRMONDAY",objclsCustomTime.getCustomQuery(1,intReportType).ToString());
				deReport.InsertParam("@STRTUESDAY",objclsCustomTime.getCustomQuery(2,intReportType).ToString());
				deReport.InsertParam("@STRWEDNESDAY",objclsCustomTime.getCustomQuery(3,intReportType).ToString());
				deReport.InsertParam("@STRTHURSDAY",objclsCustomTime.getCustomQuery(4,intReportType).ToString());
				deReport.InsertParam("@STRFRIDAY",objclsCustomTime.getCustomQuery(5,intReportType).ToString());
				deReport.InsertParam("@STRSATURDAY",objclsCustomTime.getCustomQuery(6,intReportType).ToString());
				// Always sent as "0" by this report.
				deReport.InsertParam("@OMIT_DATA", "0");
									
				// Config.g_blnModePC picks the PC-grouped report class and procedure. Otherwise
				// the User variant below is used, with its own report class, procedure and
				// sub-header.
				if (Config.g_blnModePC)
                {
                    PelmeRix.Reports.rptAllDevicesAccessedPC objRpt = new PelmeRix.Reports.rptAllDevicesAccessedPC();
                    dsReport.Locale = Config.g_cLOCALCULTURE;
                    // Lets the UI handle pending window messages before and after the query, which
                    // may take a while.
                    System.Windows.Forms.Application.DoEvents();
					// The returned DataSet replaces the empty one created at the start. Its first
					// table feeds the report.
					dsReport = objDB.SearchStoredProcedure("DEVICES_ACCESSED_ALL_PCMODE_AP" , deReport);
					System.Windows.Forms.Application.DoEvents();

					strReportHeader = "All Devices Accessed";
					strReportSubHeader = "(by PCs)";
                    // A fresh viewer form is stored in the shared Config.g_frmCR for each run. The
                    // finally block clears that reference.
                    Config.g_frmCR = new frmCrystalReport();

					if (dsReport.Tables.Count != 0)
					{
						dtTable = dsReport.Tables[0];
					}
					

					// No table at all means the procedure returned nothing usable. The user sees a
					// message, and the method leaves before any header text is set.
					if (dsReport.Tables.Count > 0)
					{
						// The report is bound to the first result table before the row check
						// below, which reads the rows through the report object.
						objRpt.SetDataSource(dsReport.Tables[0]);
                        
						Config.g_frmCR.rptViewer.ReportSource = objRpt;
						// The PC variant of this report shows the group tree, the User variant
						// hides it.
						Config.g_frmCR.rptViewer.DisplayGroupTree = true;
                        
					}
					else
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}
					if (intRowCount > 0)
					{
						ParameterField objRowCount = new ParameterField();
						ParameterDiscreteValue discreteValueRowCount = new ParameterDiscreteValue();
						objRowCount = objRpt.ParameterFields["RowCount"];
						discreteValueRowCount.Value = intRowCount;
						objRowCount.CurrentValues.Add(discreteValueRowCount);
					}
					// A table with zero rows also ends in the "No data" message. No viewer or CSV
					// file is produced.
					if (objRpt.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
                    }

                    // In CSV mode the rows are saved to a file instead of being shown. "All
                    // Devices Accessed" must match, character for character, the name
                    // generateCSVFile compares against. The return skips the header fields and
                    // leaves the viewer form unshown.
                    if (Config.isCSVFileFormat == true)
                    {
                        generateCSVFile(dsReport, "All Devices Accessed");
                        return;
                    }


					// Header fields are looked up by name in Section2. A name missing from the
					// report design makes the lookup or the Text assignment fail, and the failure
					// lands in one of the catch blocks below.
					objSection = objRpt.Section2;
					objHeader = (TextObject) objSection.ReportObjects["txtTitle"];
					objHeader.Text = strReportHeader;
					objSubTitle = (TextObject) objSection.ReportObjects["txtSubTitle"];
					objSubTitle.Text = strReportSubHeader;
					objDateRange = (TextObject) objSection.ReportObjects["txtDateRange"];
					objDateRange.Text = strDateTitle;
					
					// With no time title, both the label and the value for the time range are
					// suppressed so the header shows no empty time line. Otherwise only the value
					// text is set.
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						objTimeTitle = (TextObject) objSection.ReportObjects["lblTimeRange"];
						objTimeTitle.ObjectFormat.EnableSuppress = true;
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.ObjectFormat.EnableSuppress = true;
					}
					else
					{
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.Text = strTimeTitle;
					}
					
					// Show is non-modal, so the method returns while the viewer stays open.
					Config.g_frmCR.Show();
				}
				else
				{
                    // User-mode branch. It uses the same parameters with the user-grouped
                    // procedure and report class. This branch has no CSV check and always goes to
                    // the viewer.
                    PelmeRix.Reports.rptAllDevicesAccessedUser objRpt = new PelmeRix.Reports.rptAllDevicesAccessedUser();
                    dsReport.Locale = Config.g_cLOCALCULTURE;
                    System.Windows.Forms.Application.DoEvents();
					dsReport = objDB.SearchStoredProcedure("DEVICES_ACCESSED_ALL_USER_AP" , deReport);
					System.Windows.Forms.Application.DoEvents();

					strReportHeader = "All Devices Accessed";
					strReportSubHeader = "(by Users)";
					Config.g_frmCR = new frmCrystalReport();

					if (dsReport.Tables.Count != 0)
					{
						dtTable = dsReport.Tables[0];
					}
                    if (dsReport.Tables.Count > 0)
                    {
                        objRpt.SetDataSource(dsReport.Tables[0]);
						Config.g_frmCR.rptViewer.ReportSource = objRpt;
						// The group tree is hidden for the user-grouped variant of this report.
						Config.g_frmCR.rptViewer.DisplayGroupTree = false;
					}
					else
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}
					if (intRowCount > 0)
					{
						ParameterField objRowCount = new ParameterField();
						ParameterDiscreteValue discreteValueRowCount = new ParameterDiscreteValue();
						objRowCount = objRpt.ParameterFields["RowCount"];
						discreteValueRowCount.Value = intRowCount;
						objRowCount.CurrentValues.Add(discreteValueRowCount);
					}
					// As in the PC branch, an empty bound table stops with the "No data" message.
					if (objRpt.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
                    }


					objSection = objRpt.Section2;
					objHeader = (TextObject) objSection.ReportObjects["txtTitle"];
					objHeader.Text = strReportHeader;
					objSubTitle = (TextObject) objSection.ReportObjects["txtSubTitle"];
					objSubTitle.Text = strReportSubHeader;
					objDateRange = (TextObject) objSection.ReportObjects["txtDateRange"];
					objDateRange.Text = strDateTitle;
					
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						objTimeTitle = (TextObject) objSection.ReportObjects["lblTimeRange"];
						objTimeTitle.ObjectFormat.EnableSuppress = true;
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.ObjectFormat.EnableSuppress = true;
					}
					else
					{
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.Text = strTimeTitle;
					}
					
					Config.g_frmCR.Show();
				}
			}
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
            {
                // Same logging and message pattern as GenerateReport. The specific Crystal types
                // stay ahead of EngineException and Exception.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
                Interaction.MsgBox("Crystal Report initialization error while loading.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			finally
			{
				// Clears the executor, the locals and Config.g_frmCR on every path. A viewer form
				// already shown stays open, because the form is not closed here.
				objDB = null;
                deReport = null;
				objSection = null;
				objHeader = null;
				objSubTitle = null;
				objDateRange = null;
				objTime = null;
				objTimeTitle = null;
				dsReport = null;
                Config.g_frmCR = null;
			}
		}

		/// <summary>
		/// This function reports Access of Allowed Devices
		/// </summary>
		private void AccessOfAllowedDevices(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
		{
            // Runs the "Access of Allowed Devices" report. The condition strings and parameters
            // are built exactly as in AllDevicesAccessed. Only the procedures
            // (DEVICES_ALLOWED_PCMODE_AP / DEVICES_ALLOWED_USERMODE_AP), the report classes and
            // the group-tree setting differ. This report has no CSV output.
            string strCondition = "";
            string strSubCondition = "";
			string strRange = "";
			string strReportHeader = "";
			string strReportSubHeader = "";
			
			int intRowCount = 0;
			Section objSection;
			TextObject objHeader;
			TextObject objSubTitle;
			TextObject objDateRange;
			TextObject objTime;
			TextObject objTimeTitle;
			DataSet dsReport = new DataSet();
			obviTor deReport;

			try
			{
				// Read before the culture switch, as in the other builders.
				string strDateRange = objclsCustomTime.getDateQuery();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				string strDateTitle = objclsCustomTime.strDateTitle;
				string strTimeTitle = objclsCustomTime.strTimeTitle;
			
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " WHERE " + strUserComp;
                    strSubCondition = strCondition;
                }
                
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    // Same shape as before: selection P and date D give " WHERE P OR D" here, and
                    // " AND D" in strRange.
                    strCondition = strCondition + " OR " + strDateRange;
					strRange = " AND " + strDateRange;
				}

                // Logging only. The query still runs.
                if (strCondition.Length > 31000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000);
                }
				
				objDB = new EvnoLor.ExecuteQueries();
				
				deReport = new obviTor();
				deReport.InsertParam("@STRCONDITION", strCondition);
				deReport.InsertParam("@STRSUBCONDITION", strSubCondition);
                deReport.InsertParam("@STRRANGE", strRange);
				// Weekday custom queries for Sunday (0) through Saturday (6), built for this
				// report type.
				deReport.InsertParam("@STRSUNDAY",objclsCustomTime.getCustomQuery(0,intReportType).ToString());
				deReport.InsertParam("@STRMONDAY",objclsCustomTime.getCustomQuery(1,intReportType).ToString());
				deReport.InsertParam("@STRTUESDAY",objclsCustomTime.getCustomQuery(2,intReportType).ToString());
				deReport.InsertParam("@STRWEDNESDAY",objclsCustomTime.getCustomQuery(3,intReportType).ToString());
				deReport.InsertParam("@STRTHURSDAY",objclsCustomTime.getCustomQuery(4,intReportType).ToString());
				deReport.InsertParam("@STRFRIDAY",objclsCustomTime.getCustomQuery(5,intReportType).ToString());
				deReport.InsertParam("@STRSATURDAY",objclsCustomTime.getCustomQuery(6,intReportType).ToString());
				deReport.InsertParam("@OMIT_DATA", "0");
								
				// The PC/User switch chooses the report class, the procedure and the sub-header
				// text.
				if (Config.g_blnModePC)
                {
                    PelmeRix.Reports.rptAllowedDevicesPC objRpt = new PelmeRix.Reports.rptAllowedDevicesPC();
                    dsReport.Locale = Config.g_cLOCALCULTURE;
                    System.Windows.Forms.Application.DoEvents();
					// The DoEvents calls around the query let the UI keep processing messages.
					dsReport = objDB.SearchStoredProcedure("DEVICES_ALLOWED_PCMODE_AP" , deReport);
					System.Windows.Forms.Application.DoEvents();

					strReportHeader = "Access of Allowed Devices";
					strReportSubHeader = "(by PCs)";
                    Config.g_frmCR = new frmCrystalReport();
					if (dsReport.Tables.Count != 0)
					{
						dtTable = dsReport.Tables[0];
					}

					// No result table leads to the message and return. Nothing is shown.
					if (dsReport.Tables.Count > 0)
					{
						objRpt.SetDataSource(dsReport.Tables[0]);
						Config.g_frmCR.rptViewer.ReportSource = objRpt;
						// For this report the PC variant hides the group tree and the User variant
						// shows it, the reverse of All Devices Accessed.
						Config.g_frmCR.rptViewer.DisplayGroupTree = false;
					}
					else
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}
					if (intRowCount > 0)
					{
						ParameterField objRowCount = new ParameterField();
						ParameterDiscreteValue discreteValueRowCount = new ParameterDiscreteValue();
						objRowCount = objRpt.ParameterFields["RowCount"];
						discreteValueRowCount.Value = intRowCount;
						objRowCount.CurrentValues.Add(discreteValueRowCount);
					}
					// Zero bound rows also stop before the header is filled.
					if (objRpt.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}


					// Header texts go into the same named Section2 fields as in the other reports.
					objSection = objRpt.Section2;
					objHeader = (TextObject) objSection.ReportObjects["txtTitle"];
					objHeader.Text = strReportHeader;
					objSubTitle = (TextObject) objSection.ReportObjects["txtSubTitle"];
					objSubTitle.Text = strReportSubHeader;
					objDateRange = (TextObject) objSection.ReportObjects["txtDateRange"];
					objDateRange.Text = strDateTitle;
					
					// The time range line is hidden when there is no time title.
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						objTimeTitle = (TextObject) objSection.ReportObjects["lblTimeRange"];
						objTimeTitle.ObjectFormat.EnableSuppress = true;
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.ObjectFormat.EnableSuppress = true;
					}
					else
					{
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.Text = strTimeTitle;
					}
					
					// Non-modal show. The method continues into finally while the form stays open.
					Config.g_frmCR.Show();
				}
				else
				{
                    PelmeRix.Reports.rptAllowedDevicesUser objRpt = new PelmeRix.Reports.rptAllowedDevicesUser();
                    dsReport.Locale = Config.g_cLOCALCULTURE;
                    System.Windows.Forms.Application.DoEvents();
					// User-mode procedure for allowed devices. It uses the same parameter set as
					// the PC branch.
					dsReport = objDB.SearchStoredProcedure("DEVICES_ALLOWED_USERMODE_AP" , deReport);
					System.Windows.Forms.Application.DoEvents();

					strReportHeader = "Access of Allowed Devices";
					strReportSubHeader = "(by Users)";
					Config.g_frmCR = new frmCrystalReport();
					if (dsReport.Tables.Count != 0)
					{
						dtTable = dsReport.Tables[0];
					}

					if (dsReport.Tables.Count > 0)
					{
						objRpt.SetDataSource(dsReport.Tables[0]);
						Config.g_frmCR.rptViewer.ReportSource = objRpt;
						// The user-grouped allowed-devices report shows the group tree.
						Config.g_frmCR.rptViewer.DisplayGroupTree = true;
					}
					else
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}
					if (intRowCount > 0)
					{
						ParameterField objRowCount = new ParameterField();
						ParameterDiscreteValue discreteValueRowCount = new ParameterDiscreteValue();
						objRowCount = objRpt.ParameterFields["RowCount"];
						discreteValueRowCount.Value = intRowCount;
						objRowCount.CurrentValues.Add(discreteValueRowCount);
					}
					// An empty result stops with the same message as in the PC branch.
					if (objRpt.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}


					objSection = objRpt.Section2;
					objHeader = (TextObject) objSection.ReportObjects["txtTitle"];
					objHeader.Text = strReportHeader;
					objSubTitle = (TextObject) objSection.ReportObjects["txtSubTitle"];
					objSubTitle.Text = strReportSubHeader;
					objDateRange = (TextObject) objSection.ReportObjects["txtDateRange"];
					objDateRange.Text = strDateTitle;
					
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						objTimeTitle = (TextObject) objSection.ReportObjects["lblTimeRange"];
						objTimeTitle.ObjectFormat.EnableSuppress = true;
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.ObjectFormat.EnableSuppress = true;
					}
					else
					{
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.Text = strTimeTitle;
					}
					
					Config.g_frmCR.Show();
				}
			}
			catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.ReportSource.EnterpriseException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization error while loading.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			finally
			{
				// Cleanup runs on all paths, including the "No data" returns.
				objDB = null;
                deReport = null;
				objSection = null;
				objHeader = null;
				objSubTitle = null;
				objDateRange = null;
				objTime = null;
				objTimeTitle = null;
				dsReport = null;
				Config.g_frmCR = null;
				objSubTitle = null;
			}
		}

		/// <summary>
		///  This function reports Access of Blocked Devices
		/// </summary>
		private void AccessOfBlockedDevices(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
		{

            // Runs the "Access of Blocked Devices" report. It uses the same condition construction
            // and parameter set as the allowed-devices report, with DEVICES_BLOCKED_PCMODE_AP or
            // DEVICES_BLOCKED_USERMODE_AP and the matching report classes. There is no CSV path.
            string strCondition = "";
            string strSubCondition = "";
			string strRange = "";
			string strReportHeader = "";
			string strReportSubHeader = "";
			
			int intRowCount = 0;
			
			Section objSection;
			TextObject objHeader;
			TextObject objSubTitle;
			TextObject objDateRange;
			TextObject objTime;
			TextObject objTimeTitle;

			DataSet dsReport = new DataSet();
			obviTor deReport;

			try
			{
				// The date filter is taken before the thread culture is switched to the local one.
				string strDateRange = objclsCustomTime.getDateQuery();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				string strDateTitle = objclsCustomTime.strDateTitle;
				string strTimeTitle = objclsCustomTime.strTimeTitle;
			
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " WHERE " + strUserComp;
                    strSubCondition = strCondition;
                }
                
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    // strCondition and strRange both receive the date filter: one joined with OR
                    // after the WHERE clause, the other with a leading AND.
                    strCondition = strCondition + " OR " + strDateRange;
					strRange = " AND " + strDateRange;
				}

                if (strCondition.Length > 31000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000);
                }
				
				//Create and fetch paramenters to aquery 
				objDB = new EvnoLor.ExecuteQueries();
				// The parameter names and order match the other device builders, so the procedures
				// share one signature.
				deReport = new obviTor();
				deReport.InsertParam("@STRCONDITION",strCondition);
				deReport.InsertParam("@STRSUBCONDITION",strSubCondition);
				deReport.InsertParam("@STRRANGE",strRange);
				deReport.InsertParam("@STRSUNDAY",objclsCustomTime.getCustomQuery(0,intReportType).ToString());
				deReport.InsertParam("@STRMONDAY",objclsCustomTime.getCustomQuery(1,intReportType).ToString());
				deReport.InsertParam("@STRTUESDAY",objclsCustomTime.getCustomQuery(2,intReportType).ToString());
				deReport.InsertParam("@STRWEDNESDAY",objclsCustomTime.getCustomQuery(3,intReportType).ToString());
				deReport.InsertParam("@STRTHURSDAY",objclsCustomTime.getCustomQuery(4,intReportType).ToString());
				deReport.InsertParam("@STRFRIDAY",objclsCustomTime.getCustomQuery(5,intReportType).ToString());
				deReport.InsertParam("@STRSATURDAY",objclsCustomTime.getCustomQuery(6,intReportType).ToString());
				deReport.InsertParam("@OMIT_DATA", "0");
								
                // The mode flag chooses between the PC-grouped and user-grouped variants.
                if (Config.g_blnModePC)
                {
                    PelmeRix.Reports.rptBlockedDevicesPC objRpt = new PelmeRix.Reports.rptBlockedDevicesPC();
                    dsReport.Locale = Config.g_cLOCALCULTURE;
                    System.Windows.Forms.Application.DoEvents();
					dsReport = objDB.SearchStoredProcedure("DEVICES_BLOCKED_PCMODE_AP" , deReport);
					System.Windows.Forms.Application.DoEvents();

					// This header string is the one written into txtTitle below.
					strReportHeader = "Access of  Blocked Devices";
					strReportSubHeader = "(by PCs)";
					Config.g_frmCR = new frmCrystalReport();
					if (dsReport.Tables.Count != 0)
					{
						dtTable = dsReport.Tables[0];
					}


					// A missing result table is reported to the user, and the method returns
					// early.
					if (dsReport.Tables.Count > 0)
					{
						objRpt.SetDataSource(dsReport.Tables[0]);
						Config.g_frmCR.rptViewer.ReportSource = objRpt;
						// Group tree hidden for PCs and shown for users, as in the allowed-devices
						// report.
						Config.g_frmCR.rptViewer.DisplayGroupTree = false;
					}
					else
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}
					if (intRowCount > 0)
					{
						ParameterField objRowCount = new ParameterField();
						ParameterDiscreteValue discreteValueRowCount = new ParameterDiscreteValue();
						objRowCount = objRpt.ParameterFields["RowCount"];
						discreteValueRowCount.Value = intRowCount;
						objRowCount.CurrentValues.Add(discreteValueRowCount);
					}
					// Zero rows after binding also leads to the "No data" message.
					if (objRpt.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}


					objSection = objRpt.Section2;
					objHeader = (TextObject) objSection.ReportObjects["txtTitle"];
					objHeader.Text = strReportHeader;
					objSubTitle = (TextObject) objSection.ReportObjects["txtSubTitle"];
					objSubTitle.Text = strReportSubHeader;
					objDateRange = (TextObject) objSection.ReportObjects["txtDateRange"];
					objDateRange.Text = strDateTitle;
					
					// An empty time title hides both time range objects.
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						objTimeTitle = (TextObject) objSection.ReportObjects["lblTimeRange"];
						objTimeTitle.ObjectFormat.EnableSuppress = true;
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.ObjectFormat.EnableSuppress = true;
					}
					else
					{
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.Text = strTimeTitle;
					}
					
					Config.g_frmCR.Show();
				}
				else
				{
                    PelmeRix.Reports.rptBlockedDevicesUser objRpt = new PelmeRix.Reports.rptBlockedDevicesUser();
                    dsReport.Locale = Config.g_cLOCALCULTURE;
                    System.Windows.Forms.Application.DoEvents();
					// Procedure for the user-grouped blocked-devices report.
					dsReport = objDB.SearchStoredProcedure("DEVICES_BLOCKED_USERMODE_AP" , deReport);
					System.Windows.Forms.Application.DoEvents();

					strReportHeader = "Access of  Blocked Devices";
					strReportSubHeader = "(by Users)";
					Config.g_frmCR = new frmCrystalReport();
					if (dsReport.Tables.Count != 0)
					{
						dtTable = dsReport.Tables[0];
					}


					if (dsReport.Tables.Count > 0)
					{
						objRpt.SetDataSource(dsReport.Tables[0]);
						Config.g_frmCR.rptViewer.ReportSource = objRpt;
						Config.g_frmCR.rptViewer.DisplayGroupTree = true;
					}
					else
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}
					if (intRowCount > 0)
					{
						ParameterField objRowCount = new ParameterField();
						ParameterDiscreteValue discreteValueRowCount = new ParameterDiscreteValue();
						objRowCount = objRpt.ParameterFields["RowCount"];
						discreteValueRowCount.Value = intRowCount;
						objRowCount.CurrentValues.Add(discreteValueRowCount);
					}
					// Same empty-result check as the PC branch.
					if (objRpt.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}


					objSection = objRpt.Section2;
					objHeader = (TextObject) objSection.ReportObjects["txtTitle"];
					objHeader.Text = strReportHeader;
					objSubTitle = (TextObject) objSection.ReportObjects["txtSubTitle"];
					objSubTitle.Text = strReportSubHeader;
					objDateRange = (TextObject) objSection.ReportObjects["txtDateRange"];
					objDateRange.Text = strDateTitle;
					
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						objTimeTitle = (TextObject) objSection.ReportObjects["lblTimeRange"];
						objTimeTitle.ObjectFormat.EnableSuppress = true;
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.ObjectFormat.EnableSuppress = true;
					}
					else
					{
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.Text = strTimeTitle;
					}
					
					Config.g_frmCR.Show();
				}
			}
			catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.ReportSource.EnterpriseException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization error while loading.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			finally
			{
				// Releases references and the shared viewer form reference whatever the outcome.
				objDB = null;
				deReport = null;
				objSection = null;
				objHeader = null;
				objSubTitle = null;
				objDateRange = null;
				objTime = null;
				objTimeTitle = null;
				dsReport = null;
				Config.g_frmCR = null;
				objSubTitle = null;
			}
		}

		/// <summary>
		/// This function reports Allowed vs. Denied Access
		/// </summary>
		private void AllowedVsDenied(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime)
		{
            // Runs the "Allowed vs. Denied Access" report with the same condition strings and
            // parameters as the other device builders. Its procedures are
            // DEVICES_ALLOW_BLOCK_PCMODE_AP and DEVICES_ALLOW_BLOCK_USERMODE_AP, and its report
            // classes are named AllowedVsBlocked. No CSV path.
            string strCondition = "";
            string strSubCondition = "";
			string strRange = "";
			string strReportHeader = "";
			string strReportSubHeader = "";
			
			int intRowCount = 0;
			
			Section objSection;
			TextObject objHeader;
			TextObject objSubTitle;
			TextObject objDateRange;
			TextObject objTime;
			TextObject objTimeTitle;
			
			DataSet dsReport = new DataSet();
			obviTor deReport;

			try
			{
				// Date filter first, then the culture switch, then the titles, as in the other
				// builders.
				string strDateRange = objclsCustomTime.getDateQuery();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				string strDateTitle = objclsCustomTime.strDateTitle;
				string strTimeTitle = objclsCustomTime.strTimeTitle;
			
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " WHERE " + strUserComp;
                    strSubCondition = strCondition;
                }
                
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    // Example: selection P and date D give " WHERE P OR D", with strSubCondition "
                    // WHERE P" and strRange " AND D".
                    strCondition = strCondition + " OR " + strDateRange;
					strRange = " AND " + strDateRange;
				}

                if (strCondition.Length > 31000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000);
                }
				
				//Create and fetch paramenters to aquery 
				objDB = new EvnoLor.ExecuteQueries();
				deReport = new obviTor();
				deReport.InsertParam("@STRCONDITION",strCondition);
				deReport.InsertParam("@STRSUBCONDITION",strSubCondition);
				deReport.InsertParam("@STRRANGE",strRange);
				// These weekday queries use intReportType 4 when reached from GenerateReport.
				// RemoveDeviceHistory passes 4 as well.
				deReport.InsertParam("@STRSUNDAY",objclsCustomTime.getCustomQuery(0,intReportType).ToString());
				deReport.InsertParam("@STRMONDAY",objclsCustomTime.getCustomQuery(1,intReportType).ToString());
				deReport.InsertParam("@STRTUESDAY",objclsCustomTime.getCustomQuery(2,intReportType).ToString());
				deReport.InsertParam("@STRWEDNESDAY",objclsCustomTime.getCustomQuery(3,intReportType).ToString());
				deReport.InsertParam("@STRTHURSDAY",objclsCustomTime.getCustomQuery(4,intReportType).ToString());
				deReport.InsertParam("@STRFRIDAY",objclsCustomTime.getCustomQuery(5,intReportType).ToString());
				deReport.InsertParam("@STRSATURDAY",objclsCustomTime.getCustomQuery(6,intReportType).ToString());
				deReport.InsertParam("@OMIT_DATA", "0");
							
                // Mode choice between the PC and User report variants.
                if (Config.g_blnModePC)
                {
                    PelmeRix.Reports.rptAllowedVsBlockedPC objRpt = new PelmeRix.Reports.rptAllowedVsBlockedPC();
                    dsReport.Locale = Config.g_cLOCALCULTURE;
                    System.Windows.Forms.Application.DoEvents();
					dsReport = objDB.SearchStoredProcedure("DEVICES_ALLOW_BLOCK_PCMODE_AP" , deReport);
					System.Windows.Forms.Application.DoEvents();

					strReportHeader = "Allowed vs. Denied Access";
					strReportSubHeader = "(by PCs)";
					Config.g_frmCR = new frmCrystalReport();
					if (dsReport.Tables.Count != 0)
					{
						dtTable = dsReport.Tables[0];
					}

					// Missing result table leads to the message and an early return.
					if (dsReport.Tables.Count > 0)
					{
						objRpt.SetDataSource(dsReport.Tables[0]);  // This is used to allot Data to the object as a paramenter
						Config.g_frmCR.rptViewer.ReportSource = objRpt; // This is used to specify the Viwer to export the report
						// For this report the PC variant shows the group tree and the User variant
						// hides it.
						Config.g_frmCR.rptViewer.DisplayGroupTree = true;
					}
					else
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}
					if (intRowCount > 0)
					{
						ParameterField objRowCount = new ParameterField();
						ParameterDiscreteValue discreteValueRowCount = new ParameterDiscreteValue();
						objRowCount = objRpt.ParameterFields["RowCount"];
						discreteValueRowCount.Value = intRowCount;
						objRowCount.CurrentValues.Add(discreteValueRowCount);
					}
					// Empty bound data leads to the message. No viewer is shown.
					if (objRpt.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}


					objSection = objRpt.Section2; // Page header fields are dealt with in section 2
					objHeader = (TextObject) objSection.ReportObjects["txtTitle"]; //This takes up the text object which has been initalized in the Crystal report
					objHeader.Text = strReportHeader; // This sets the text for the text box in the crystal report that prints the header
					objSubTitle = (TextObject) objSection.ReportObjects["txtSubTitle"];
					objSubTitle.Text = strReportSubHeader;
					objDateRange = (TextObject) objSection.ReportObjects["txtDateRange"];
					objDateRange.Text = strDateTitle;
					
					// The time range objects are suppressed when no time title is set.
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						objTimeTitle = (TextObject) objSection.ReportObjects["lblTimeRange"];
						objTimeTitle.ObjectFormat.EnableSuppress = true;
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.ObjectFormat.EnableSuppress = true;
					}
					else
					{
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.Text = strTimeTitle;
					}
					
					// Non-modal show of the viewer form.
					Config.g_frmCR.Show();
				}
				else
				{
                    PelmeRix.Reports.rptAllowedVsBlockedUser objRpt = new PelmeRix.Reports.rptAllowedVsBlockedUser();
                    dsReport.Locale = Config.g_cLOCALCULTURE;
                    System.Windows.Forms.Application.DoEvents();
					// User-mode procedure for the allowed-versus-denied comparison.
					dsReport = objDB.SearchStoredProcedure("DEVICES_ALLOW_BLOCK_USERMODE_AP" , deReport);
					System.Windows.Forms.Application.DoEvents();

					strReportHeader = "Allowed vs. Denied Access";
					strReportSubHeader = "(by Users)";
					Config.g_frmCR = new frmCrystalReport();
					if (dsReport.Tables.Count != 0)
					{
						dtTable = dsReport.Tables[0];
					}

					if (dsReport.Tables.Count > 0)
					{
						objRpt.SetDataSource(dsReport.Tables[0]);  // This is used to allot Data to the object as a paramenter
						Config.g_frmCR.rptViewer.ReportSource = objRpt; // This is used to specify the Viwer to export the report
						Config.g_frmCR.rptViewer.DisplayGroupTree = false;
					}
					else
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}
					if (intRowCount > 0)
					{
						ParameterField objRowCount = new ParameterField();
						ParameterDiscreteValue discreteValueRowCount = new ParameterDiscreteValue();
						objRowCount = objRpt.ParameterFields["RowCount"];
						discreteValueRowCount.Value = intRowCount;
						objRowCount.CurrentValues.Add(discreteValueRowCount);
					}
					// Same empty-result check as the PC branch.
					if (objRpt.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}


					objSection = objRpt.Section2; // Page header fields are dealt with in section 2
					objHeader = (TextObject) objSection.ReportObjects["txtTitle"]; //This takes up the text object which has been initalized in the Crystal report
					objHeader.Text = strReportHeader; // This sets the text for the text box in the crystal report that prints the header
					objSubTitle = (TextObject) objSection.ReportObjects["txtSubTitle"];
					objSubTitle.Text = strReportSubHeader;
					objDateRange = (TextObject) objSection.ReportObjects["txtDateRange"];
					objDateRange.Text = strDateTitle;
					
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						objTimeTitle = (TextObject) objSection.ReportObjects["lblTimeRange"];
						objTimeTitle.ObjectFormat.EnableSuppress = true;
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.ObjectFormat.EnableSuppress = true;
					}
					else
					{
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.Text = strTimeTitle;
					}
					
					Config.g_frmCR.Show();
				}
			}
			catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.ReportSource.EnterpriseException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization error while loading.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			finally
			{
				// Releases references and clears Config.g_frmCR on every path.
				objDB = null;
				deReport = null;
				objSection = null;
				objHeader = null;
				objSubTitle = null;
				objDateRange = null;
				objTime = null;
				objTimeTitle = null;
				dsReport = null;
				Config.g_frmCR = null;
				objSubTitle = null;
			}

		}

		/// <summary>
		/// This function reporsts the Top N Active Computers
		/// </summary>
		private void TopNActiveMachines(DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intTopN, int intSort)
		{
            // Runs the "Top N Active Machines" report. It does not depend on the PC/User mode and
            // takes no selection string: only the date filter, the count, the sort flag and the
            // operator id and role go to TOPTEN_ACTIVE_COMPUTERS_AP. Unlike the other builders
            // there is no sub-title and no zero-row check after binding.
            string strCondition = "";
			string strReportHeader = "";
			
			int intRowCount = 0;

			Section objSection;
			TextObject objHeader;
			TextObject objDateRange;
			TextObject objTime;
			TextObject objTimeTitle;
			
			DataSet dsReport = new DataSet();
			obviTor deReport;

			try
			{
				// Read before the culture switch, as elsewhere.
				string strDateRange = objclsCustomTime.getDateQuery();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				string strDateTitle = objclsCustomTime.strDateTitle;
				string strTimeTitle = objclsCustomTime.strTimeTitle;
			
                // Unlike the device builders, the date filter is prefixed with AND and there is no
                // WHERE part. Date D gives strCondition " AND D", and with no date filter it stays
                // empty.
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    strCondition = strCondition + " AND " + strDateRange;
				}

                // Only logs when the condition grows past the limit.
                if (strCondition.Length > 32000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000);
                }
				objDB = new EvnoLor.ExecuteQueries();
				deReport = new obviTor();
				deReport.InsertParam("@STRCONDITION",strCondition);
				// The count is sent as text. An intTopN of 10 is sent as "10".
				deReport.InsertParam("@TOPCOUNT",intTopN.ToString());
				deReport.InsertParam("@STRSUNDAY",objclsCustomTime.getCustomQuery(0,intReportType).ToString());
				deReport.InsertParam("@STRMONDAY",objclsCustomTime.getCustomQuery(1,intReportType).ToString());
				deReport.InsertParam("@STRTUESDAY",objclsCustomTime.getCustomQuery(2,intReportType).ToString());
				deReport.InsertParam("@STRWEDNESDAY",objclsCustomTime.getCustomQuery(3,intReportType).ToString());
				deReport.InsertParam("@STRTHURSDAY",objclsCustomTime.getCustomQuery(4,intReportType).ToString());
				deReport.InsertParam("@STRFRIDAY",objclsCustomTime.getCustomQuery(5,intReportType).ToString());
				deReport.InsertParam("@STRSATURDAY",objclsCustomTime.getCustomQuery(6,intReportType).ToString());
				// The sort choice from GenerateReport, sent as text.
				deReport.InsertParam("@INTSORT",intSort.ToString());
				// The operator id and role come from static values on APAddin, so the caller does
				// not pass them.
				deReport.InsertParam("@OPERATOR_ID",Convert.ToString(APAddin.intAPOperatorId));
            	deReport.InsertParam("@OPERATOR_ROLE",Convert.ToString(APAddin.intAPOperatorRole));

                PelmeRix.Reports.rptTopNActiveMachines objRpt = new PelmeRix.Reports.rptTopNActiveMachines();
                dsReport.Locale = Config.g_cLOCALCULTURE;
                // There are no DoEvents calls around this query, unlike the device builders.
                dsReport = objDB.SearchStoredProcedure("TOPTEN_ACTIVE_COMPUTERS_AP" , deReport);
				// Example: intTopN 10 gives the header "Top 10 Active Machines".
				strReportHeader = "Top " + intTopN + " Active Machines";
				Config.g_frmCR = new frmCrystalReport();
				
				if (dsReport.Tables.Count != 0)
				{
					dtTable = dsReport.Tables[0];
				}


				// A missing result table shows the message and returns. A table with zero rows is
				// still shown in the viewer, because this builder has no row check.
				if (dsReport.Tables.Count > 0)
				{
					objRpt.SetDataSource(dsReport.Tables[0]);
					Config.g_frmCR.rptViewer.ReportSource = objRpt; // This is used to specify the Viwer to export the report
					// The group tree is always shown for this report.
					Config.g_frmCR.rptViewer.DisplayGroupTree = true;
				}
				else
				{
					Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
					return;
				}
				if (intRowCount > 0)
				{
					ParameterField objRowCount = new ParameterField();
					ParameterDiscreteValue discreteValueRowCount = new ParameterDiscreteValue();
					//Get the current 'Rows' crystal report paramenter
					objRowCount = objRpt.ParameterFields["RowCount"];

					discreteValueRowCount.Value = intRowCount;
					//Add the value that we had got into a temporary object
					objRowCount.CurrentValues.Add(discreteValueRowCount);
				}

				// Only the title and date/time fields are set here. This report has no sub-title
				// object to fill.
				objSection = objRpt.Section2; // Page header fields are dealt with in section 2
				objHeader = (TextObject) objSection.ReportObjects["txtTitle"]; //This takes up the text object which has been initalized in the Crystal report
				objHeader.Text = strReportHeader; // This sets the text for the text box in the crystal report that prints the header
				objDateRange = (TextObject) objSection.ReportObjects["txtDateRange"];
				objDateRange.Text = strDateTitle;
				
				// The time range line is suppressed when the time title is empty.
				if (string.IsNullOrEmpty(strTimeTitle))
				{
					objTimeTitle = (TextObject) objSection.ReportObjects["lblTimeRange"];
					objTimeTitle.ObjectFormat.EnableSuppress = true;
					objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
					objTime.ObjectFormat.EnableSuppress = true;
				}
				else
				{
					objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
					objTime.Text = strTimeTitle;
				}
				
				// Non-modal show. Cleanup in finally only clears references.
				Config.g_frmCR.Show();
			}
			catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.ReportSource.EnterpriseException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization error while loading.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			finally
			{
				// Same cleanup as the other builders, with no sub-title field to clear.
				objDB = null;
				deReport = null;
				objSection = null;
				objHeader = null;
				objDateRange = null;
				objTime = null;
				objTimeTitle = null;
				dsReport = null;
				Config.g_frmCR = null;
				
			}

		}

		/// <summary>
		/// This function reports  USB File Operations report
		/// </summary>
		private void USBFileOperations(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intSort, string strOrderBy, string strFile_Operations)
		{
            // Runs the "USB File Transfer History" report. The selection and date filter are both
            // joined with AND into one condition, with no WHERE part. Sort column, sort order and
            // the file-operation filter go to USB_FILE_OPERATIONS_PCMODE_AP or
            // USB_FILE_OPERATIONS_USERMODE_AP. The PC variant can save a CSV file instead of
            // showing the viewer.
            string strCondition = "";
			string strReportHeader = "";
			string strReportSubHeader = "";
			
			int intRowCount = 0;
			
			Section objSection;
			TextObject objHeader;
			TextObject objSubTitle;
			TextObject objDateRange;
			TextObject objTime;
			TextObject objTimeTitle;

            DataSet dsReport = new DataSet();
			obviTor deReport;

			try
			{
				// The date filter is read before the culture switch.
				string strDateRange = objclsCustomTime.getDateQuery();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				string strDateTitle = objclsCustomTime.strDateTitle;
				string strTimeTitle = objclsCustomTime.strTimeTitle;
			
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    // An empty selection leaves the condition empty, so only the date filter, if
                    // any, is added below.
                    strCondition = " AND " + strUserComp;
                }
                
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    // Example: selection P and date D give " AND P AND D". Date alone gives " AND
                    // D".
                    strCondition = strCondition + " AND " + strDateRange;
				}

                // The length check only logs. The query still runs.
                if (strCondition.Length > 32000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000);
                }
				
				objDB = new EvnoLor.ExecuteQueries();

				deReport = new obviTor();
				deReport.InsertParam("@STRCONDITION",strCondition);
				// Sunday (0) to Saturday (6) custom time queries, built for the USB report type.
				deReport.InsertParam("@STRSUNDAY",objclsCustomTime.getCustomQuery(0,intReportType).ToString());
				deReport.InsertParam("@STRMONDAY",objclsCustomTime.getCustomQuery(1,intReportType).ToString());
				deReport.InsertParam("@STRTUESDAY",objclsCustomTime.getCustomQuery(2,intReportType).ToString());
				deReport.InsertParam("@STRWEDNESDAY",objclsCustomTime.getCustomQuery(3,intReportType).ToString());
				deReport.InsertParam("@STRTHURSDAY",objclsCustomTime.getCustomQuery(4,intReportType).ToString());
				deReport.InsertParam("@STRFRIDAY",objclsCustomTime.getCustomQuery(5,intReportType).ToString());
				deReport.InsertParam("@STRSATURDAY",objclsCustomTime.getCustomQuery(6,intReportType).ToString());

				// strOrderBy is the sort column from GenerateReport. ToString on a string returns
				// the same string, and a null strOrderBy throws here and ends in the catch blocks.
				deReport.InsertParam("@STRSORT", strOrderBy.ToString());
				// The sort direction comes from shared Config state rather than from a parameter.
				deReport.InsertParam("@ORDER_TYPE", Config.strSortOrder.ToString());

				// Get all file operations
				deReport.InsertParam("@FILE_OPERATIONS", strFile_Operations);

                // The mode flag selects the PC or User variant.
                if (Config.g_blnModePC)
                {
                    PelmeRix.Reports.rptUSBFileOperationsPC objRpt = new PelmeRix.Reports.rptUSBFileOperationsPC();
                    dsReport.Locale = Config.g_cLOCALCULTURE;
                    // There are no DoEvents calls around this query, unlike the device builders.
                    dsReport = objDB.SearchStoredProcedure("USB_FILE_OPERATIONS_PCMODE_AP" , deReport);

					// This header must match the "USB File Transfer History" literal in
					// generateCSVFile, which decides which columns are removed.
					strReportHeader = "USB File Transfer History";
					strReportSubHeader = "(by PCs)";
					Config.g_frmCR = new frmCrystalReport();
					if (dsReport.Tables.Count != 0)
					{
						dtTable = dsReport.Tables[0];
					}
					

					// A missing result table shows the message and returns early.
					if (dsReport.Tables.Count > 0)
					{
						objRpt.SetDataSource(dsReport.Tables[0]);
						Config.g_frmCR.rptViewer.ReportSource = objRpt;
						// The PC variant shows the group tree and the User variant hides it.
						Config.g_frmCR.rptViewer.DisplayGroupTree = true;
					}
					else
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}
					if (intRowCount > 0)
					{
						ParameterField objRowCount = new ParameterField();
						ParameterDiscreteValue discreteValueRowCount = new ParameterDiscreteValue();
						objRowCount = objRpt.ParameterFields["RowCount"];
						discreteValueRowCount.Value = intRowCount;
						objRowCount.CurrentValues.Add(discreteValueRowCount);
					}
					// Zero rows stop before any CSV or viewer output.
					if (objRpt.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
                    }

                    // In CSV mode the rows are written to a file and the method returns before
                    // filling the header and showing the form.
                    if (Config.isCSVFileFormat == true)
                    {
                        generateCSVFile(dsReport, "USB File Transfer History");
                        return;
                    }


					// Header fields are located by name in Section2 of the report design.
					objSection = objRpt.Section2;
					objHeader = (TextObject) objSection.ReportObjects["txtTitle"];
					objHeader.Text = strReportHeader;
					objSubTitle = (TextObject) objSection.ReportObjects["txtSubTitle"];
					objSubTitle.Text = strReportSubHeader;
					objDateRange = (TextObject) objSection.ReportObjects["txtDateRange"];
					objDateRange.Text = strDateTitle;
					
					// Without a time title, both time range objects are suppressed.
					if (string.IsNullOrEmpty(strTimeTitle))
                    {
						objTimeTitle = (TextObject) objSection.ReportObjects["lblTimeRange"];
						objTimeTitle.ObjectFormat.EnableSuppress = true;
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.ObjectFormat.EnableSuppress = true;
					}
					else
					{
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.Text = strTimeTitle;
					}
					
					// Non-modal show of the viewer form.
					Config.g_frmCR.Show();
				}
				else
				{
                    PelmeRix.Reports.rptUSBFileOperationsUser objRpt = new PelmeRix.Reports.rptUSBFileOperationsUser();
                    dsReport.Locale = Config.g_cLOCALCULTURE;
                    // User-mode procedure with the same parameters. This branch has no CSV check
                    // and always goes to the viewer.
                    dsReport = objDB.SearchStoredProcedure("USB_FILE_OPERATIONS_USERMODE_AP" , deReport);

					strReportHeader = "USB File Transfer History";
					strReportSubHeader = "(by Users)";
					Config.g_frmCR = new frmCrystalReport();
					if (dsReport.Tables.Count != 0)
					{
						dtTable = dsReport.Tables[0];
					}
					

					if (dsReport.Tables.Count > 0)
					{
						objRpt.SetDataSource(dsReport.Tables[0]);
						Config.g_frmCR.rptViewer.ReportSource = objRpt;
						// The group tree is hidden for the user-grouped USB report.
						Config.g_frmCR.rptViewer.DisplayGroupTree = false;
					}
					else
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}
					if (intRowCount > 0)
					{
						ParameterField objRowCount = new ParameterField();
						ParameterDiscreteValue discreteValueRowCount = new ParameterDiscreteValue();
						objRowCount = objRpt.ParameterFields["RowCount"];
						discreteValueRowCount.Value = intRowCount;
						objRowCount.CurrentValues.Add(discreteValueRowCount);
					}
					// As in the PC branch, empty data ends with the message.
					if (objRpt.Rows.Count <= 0)
					{
						Interaction.MsgBox("No data available to report on.", Constants.vbInformation, Config.g_cSTRMSGTITLE);
						return;
					}


					objSection = objRpt.Section2;
					objHeader = (TextObject) objSection.ReportObjects["txtTitle"];
					objHeader.Text = strReportHeader;
					objSubTitle = (TextObject) objSection.ReportObjects["txtSubTitle"];
					objSubTitle.Text = strReportSubHeader;
					objDateRange = (TextObject) objSection.ReportObjects["txtDateRange"];
					objDateRange.Text = strDateTitle;
					
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						objTimeTitle = (TextObject) objSection.ReportObjects["lblTimeRange"];
						objTimeTitle.ObjectFormat.EnableSuppress = true;
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.ObjectFormat.EnableSuppress = true;
					}
					else
					{
						objTime = (TextObject) objSection.ReportObjects["txtTimeRange"];
						objTime.Text = strTimeTitle;
					}
					// Non-modal show. finally then clears the shared form reference.
					Config.g_frmCR.Show();
				}
			}
			catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.ReportSource.EnterpriseException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization Error. Some of the components of CrystalReport may be missing. Reinstalling the application may fix the problem.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			catch (Exception ex)
			{
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
				Interaction.MsgBox("Crystal Report initialization error while loading.", Constants.vbCritical, Config.g_cSTRMSGTITLE);
			}
			finally
			{
				// Cleanup runs on every path, including the CSV return.
				objDB = null;
				deReport = null;
				objSection = null;
				objHeader = null;
				objSubTitle = null;
				objDateRange = null;
				objTime = null;
				objTimeTitle = null;
				dsReport = null;
				Config.g_frmCR = null;
			}
		}

        /// <summary>
        /// Writes the first table of objDS to a user-chosen CSV file. The table is changed in place
        /// first: DEVICE_NAME is trimmed, and for the two known headers some columns are removed
        /// and COMPUTER_ALIAS is moved. strHeader serves as both the default file name and the
        /// switch for the column changes. Cancelling the dialog writes nothing. Any failure, such
        /// as a missing column, is only logged, with no message box.
        /// </summary>
        private void generateCSVFile(DataSet objDS, string strHeader) {


            string strFileName = "";
            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            // Only .csv files are offered in the dialog.
            saveFileDialog.Filter = "CSV Files (*.csv)|*.csv";
            // The header text doubles as the suggested file name, for example "USB File Transfer
            // History".
            saveFileDialog.FileName = strHeader;
                
            try
            {
                // Everything happens only after the user confirms a file name. Any other dialog
                // result leaves the table unchanged.
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    strFileName = saveFileDialog.FileName;
                    /* Header */
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();

                    // Each row must have a DEVICE_NAME column. Otherwise the indexer throws, and
                    // the whole export ends in the catch block.
                    foreach (DataRow dr in objDS.Tables[0].Rows)
                    {

                        // Cuts the name at the first '(' when that character is not at position 0.
                        // Example: "Disk (E:)" becomes "Disk " with the trailing space kept. A
                        // name starting with '(' or with no '(' stays as it is.
                        dr["DEVICE_NAME"] = dr["DEVICE_NAME"].ToString().IndexOf('(') > 0 ? dr["DEVICE_NAME"].ToString().Substring(0, (dr["DEVICE_NAME"].ToString().IndexOf('('))) : dr["DEVICE_NAME"].ToString();
                        // Commits the edit on the table after each row, so the table carries no
                        // pending changes once the loop ends.
                        objDS.Tables[0].AcceptChanges();
                    }

                    // The literal must match the header the USB builder passes. Any other header,
                    // such as a new report's name, skips both column branches.
                    if (strHeader == "USB File Transfer History")
                    {
                        // Drops the listed columns from the USB table. A column name absent from
                        // the result table makes Remove throw, and the export is logged and
                        // abandoned.
                        objDS.Tables[0].Columns.Remove("USB_DRIVE");
                        objDS.Tables[0].Columns.Remove("GROUPPARENT");
                        objDS.Tables[0].Columns.Remove("FILE_SIZE");
                        objDS.Tables[0].Columns.Remove("FILE_OLDNAME");
                        objDS.Tables[0].Columns.Remove("FILE_DATE");
                        objDS.Tables[0].Columns.Remove("DEVICE_CONNECTED");
                        objDS.Tables[0].Columns.Remove("ACCESS_DURATION");
                        objDS.Tables[0].Columns.Remove("DEVICE_APR_ID");
                        objDS.Tables[0].Columns.Remove("ACCESS_TIME");

                        // Moves COMPUTER_ALIAS to the third position (ordinal 2), after the
                        // removals, so the index counts only the remaining columns.
                        objDS.Tables[0].Columns["COMPUTER_ALIAS"].SetOrdinal(2);
                    }
                    else if (strHeader == "All Devices Accessed")
                    {
                        // Only these two columns are dropped for the All Devices Accessed export.
                        objDS.Tables[0].Columns.Remove("GROUPPARENT");
                        objDS.Tables[0].Columns.Remove("ACCESS_DATE");

                        // The same third-position move as for the USB export.
                        objDS.Tables[0].Columns["COMPUTER_ALIAS"].SetOrdinal(2);
                    }

                    // The header line lists column names unquoted, separated by commas, with a
                    // newline after the last. Example: columns A, B, C give "A,B,C\n".
                    for (int i = 0; i < objDS.Tables[0].Columns.Count; i++)
                    {
                        sb.Append(objDS.Tables[0].Columns[i].ColumnName);
                        sb.Append(i == objDS.Tables[0].Columns.Count - 1 ? '\n' : ',');
                    }

                    /* Content */
                    foreach (DataRow dr in objDS.Tables[0].Rows)
                    {
                        // Every value is wrapped in double quotes and separated by commas.
                        // Example: a row 1, x, 2 becomes "\"1\",\"x\",\"2\"\n". DBNull values come
                        // out as empty quoted fields.
                        for (int i = 0; i < objDS.Tables[0].Columns.Count; i++)
                        {
                            sb.Append("\"" + dr[i].ToString() + "\"");
                            sb.Append(i == objDS.Tables[0].Columns.Count - 1 ? '\n' : ',');
                        }
                    }
                    // Writes the whole text in one call, replacing any existing file at that path.
                    System.IO.File.WriteAllText(strFileName, sb.ToString());
                    // The confirmation names the full path chosen in the dialog.
                    System.Windows.Forms.MessageBox.Show("The report has been save to: " + strFileName, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only. The user sees no message for a failed export.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace);
            }
        }




        /// <summary>
        /// This function Removes  device history based on the condition. 
		/// </summary>
		public int RemoveDeviceHistory(string strCondition, int intMode, clsCustomTime objclsCustomTime)
		{
			// Stays 0 if the procedure fails. Callers cannot tell a failure apart from a result of
			// zero.
			int intRetVal = 0;
            obviTor objParam;
            try
            {
                // Removes device history matching strCondition through DEVICE_LOG_REMOVE_AP.
                // intMode is sent as @CUSTOM_TYPE, and the weekday queries are built with report
                // type 4, the value of reportType.AllowedVsDeniedAccess.
                objDB = new EvnoLor.ExecuteQueries();
                objParam = new obviTor();
                objParam.InsertParam("@STRCONDITION",strCondition);
                objParam.InsertParam("@CUSTOM_TYPE",Convert.ToString(intMode));
                // Sunday (0) to Saturday (6), each built for report type 4.
                objParam.InsertParam("@STRSUNDAY",objclsCustomTime.getCustomQuery(0,4).ToString());
                objParam.InsertParam("@STRMONDAY",objclsCustomTime.getCustomQuery(1,4).ToString());
                objParam.InsertParam("@STRTUESDAY",objclsCustomTime.getCustomQuery(2,4).ToString());
                objParam.InsertParam("@STRWEDNESDAY",objclsCustomTime.getCustomQuery(3,4).ToString());
                objParam.InsertParam("@STRTHURSDAY",objclsCustomTime.getCustomQuery(4,4).ToString());
                objParam.InsertParam("@STRFRIDAY",objclsCustomTime.getCustomQuery(5,4).ToString());
                objParam.InsertParam("@STRSATURDAY",objclsCustomTime.getCustomQuery(6,4).ToString());
                // The scalar result becomes the return value. Convert.ToInt32 gives 0 for a null
                // result, and a value it cannot convert throws into the catch, which also leaves
                // 0.
                intRetVal = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("DEVICE_LOG_REMOVE_AP", objParam));
            }
            catch (Exception ex)
            {
                // Logs the HRESULT, message and stack trace and falls through to return the
                // default.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally {
                objDB = null;
			    objParam = null;
            }
			return intRetVal;
		}

        public DataTable GetComputer_ID_DeviceHistory(string strCondition, int intMode)
        {
            // A fresh empty table, so a failure returns an empty table rather than an older
            // result.
            dt = new DataTable();
            obviTor objParam;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParam = new obviTor();
                // Every occurrence of "DLT" in the condition is replaced with "CUT" before it is
                // sent. A condition without that text passes through unchanged.
                objParam.InsertParam("@STRCONDITION", strCondition.Replace("DLT", "CUT"));
                objParam.InsertParam("@CUSTOM_TYPE", Convert.ToString(intMode));
                // @CUSTOM_TYPE carries intMode as text, as in RemoveDeviceHistory.
                dt = objDB.SearchStoredProcedureDataTable("DEVICE_GET_COMPUTER_ID_AP", objParam);
            }
            catch (Exception ex)
            {
                // On failure the empty table created above is returned.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParam = null;
            }
            return dt;
        }

        public void UpdateEnableDeviceReport(string strGroupID, int intEnableDeviceReport, int intEnableUSBReport)
        {
            obviTor objParam;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objParam = new obviTor();
                // The group id is already a string. The flag below is sent as its decimal text,
                // for example 1 becomes "1".
                objParam.InsertParam("@GROUP_ID", System.Convert.ToString(strGroupID));
                objParam.InsertParam("@ENABLE_DEVICE_REPORT", System.Convert.ToString(intEnableDeviceReport));
                objDB.ExecuteStoredProcedure("GROUP_SET_ENABLE_DEVICE_REPORT", objParam);
            }
            catch (Exception ex)
            {
                // Failures are only logged. The caller gets no signal that the update did not
                // happen.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParam = null;
            }
        }

        /// <summary>
        /// Reads one group's device report flag from GROUP_GET_ENABLE_DEVICE_REPORT. It returns 0
        /// when the procedure returns null, blank text, or anything that fails to convert.
        /// </summary>
        public int GetEnableDeviceReport(string strGroupID)
        {
            int retVal = 0;
            object retStatus = null;
            obviTor objParam;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objParam = new obviTor();
                objParam.InsertParam("@GROUP_ID", System.Convert.ToString(strGroupID));
                retStatus = objDB.ExecuteStoredProcedureScalar("GROUP_GET_ENABLE_DEVICE_REPORT", objParam);
                // Null and whitespace-only results skip the conversion, so retVal stays 0. Text
                // such as "abc" passes this test but makes ToInt32 throw, which is logged, and 0
                // is returned.
                if ((retStatus != null) && (retStatus.ToString().Trim() != "")){
                    retVal = System.Convert.ToInt32(retStatus);
				}
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParam = null;
            }
            return retVal;
        }

        public DataTable GetDeviceReportOptions(string strGroupID)
        {
            // Reset to an empty table so a failure returns no rows.
            dt = new DataTable();
            obviTor objParam;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParam = new obviTor();
                objParam.InsertParam("@GROUP_ID", Convert.ToString(strGroupID));

                // Returns the report option columns for one group as the procedure delivers them.
                // They are read by whatever caller uses this table.
                dt = objDB.SearchStoredProcedureDataTable("GROUP_GET_AP_REPORT_OPTIONS_AP", objParam);
            }
            catch (Exception ex)
            {
                // The empty table from above is returned after logging.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParam = null;
            }
            return dt;
        }

        /// <summary>
        /// Writes both report flags for one group through GROUP_SET_AP_REPORT_OPTIONS_AP. Each
        /// integer is sent as its decimal text.
        /// </summary>
        public void UpdateEnableDeviceReportOptions(string strGroupID, int intEnableDeviceReport, int intEnableUSBReport)
        {
            obviTor objParam;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();

                objParam = new obviTor();
                objParam.InsertParam("@GROUP_ID", System.Convert.ToString(strGroupID));
                objParam.InsertParam("@ENABLE_DEVICE_REPORT", System.Convert.ToString(intEnableDeviceReport));
                objParam.InsertParam("@ENABLE_USB_REPORT", System.Convert.ToString(intEnableUSBReport));
                objDB.ExecuteStoredProcedure("GROUP_SET_AP_REPORT_OPTIONS_AP", objParam);
            }
            catch (Exception ex)
            {
                // Logged only. The caller is not told about a failed update.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParam = null;
            }
        }

        /// <summary>
        /// Day numbering 0 (Sunday) to 6 (Saturday). It matches the first argument the builders and
        /// RemoveDeviceHistory pass to getCustomQuery for each weekday parameter.
        /// </summary>
        public enum weekDays
        {
            SUNDAY = 0,
            MONDAY = 1,
            TUESDAY = 2,
            WEDNESDAY = 3,
            THURSDAY = 4,
            FRIDAY = 5,
            SATURDAY = 6
        }
	}
}
