/*
 * Builds device-access and USB file-operation reports for the selected PCs or users.
 * GenerateReport checks that a selection and a time range exist, then dispatches on the report
 * type to a private builder. Most builders combine the filter and date fragments into condition
 * strings, add one custom-time string per weekday from clsCustomTime, and run a stored procedure
 * chosen by Config.g_blnModePC. The first result table then goes either to a Telerik report in a
 * new viewer window or, when Config.isCSVFileFormat is set, to a CSV file the user saves. The
 * remaining public methods read and write per-group report settings and device history through
 * further stored procedures.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Telerik.Reporting;

namespace PelmeRix.Telerik_Reports_AP
{
    /// <summary>
    /// Report options are held as public fields. The objDB field is per-call database state: each
    /// database method creates it at the start and sets it to null in its finally block, so
    /// overlapping calls on one instance would share it.
    /// </summary>
    public class clsTelerikReportOptions
    {
        #region Variable Declaration

        public Object objRpt;
        public String g_strStartDate;
        public String g_strEndDate;
        public String g_strStartTime;
        public String g_strEndTime;
        public int g_intReportType;
        public int g_intSortBy;
        public int g_intOrderType;
        public int g_intReportPeriod;
        public int g_LastNDays = 7;
        public int g_intIdleStatus;
        public string g_strDefaultTimeSpan = "111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111";
        public string g_strTimeSpanSun = "";
        public string g_strTimeSpanMon = "";
        public string g_strTimeSpanTue = "";
        public string g_strTimeSpanWed = "";
        public string g_strTimeSpanThu = "";
        public string g_strTimeSpanFri = "";
        public string g_strTimeSpanSat = "";
        public int g_intTopCount = 10;
        public int g_intIdleTime = 20;

        /// <summary>
        /// Database helper, created fresh by each method that runs a stored procedure and cleared
        /// in that method's finally block.
        /// </summary>
        private EvnoLor.ExecuteQueries objDB;
        /// <summary>
        /// Result table shared by GetComputer_ID_DeviceHistory and GetDeviceReportOptions. Each
        /// call assigns a new table to it before querying, so a table returned earlier is not
        /// replaced in place by a later call.
        /// </summary>
        private DataTable dt;
        public string strFile_Operations = "";
      
        #endregion
 #region  Enums
        //Report Periods
        public enum g_Period
        {
            //period
            ALL = 0,
            TODAY = 1,
            YESTERDAY = 2,
            LASTNDAYS = 3,
            LASTMONTH = 4,
            CUSTOM = 5
        }
        //Define weekdays based on integer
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
        //Report Type 
        public enum reportType
        {
               /// <summary>
               /// GenerateReport switches on these values. USBFileTransfer is 10 rather than the
               /// next number, so the report types do not form one contiguous range starting at 0.
               /// </summary>
               USBFileOperations = 0,                  
               USBFileTransfer=10,      
               AllDevicesAccessed = 1,         
               AccessOfAllowedDevices = 2,       
               AccessOfBlockedDevices = 3,    
               AllowedVsDeniedAccess = 4,       
               TopNActiveMachines = 5          
        };
 #endregion

        #region Generate Report
       
        /// <summary>
        /// Entry point for the reports. It validates the selection and the time range, switches the
        /// thread culture, and hands off to the builder matching intReportType. htHashTable holds
        /// the selected PCs or users, and clsPCUser_AP turns it into a condition fragment. When
        /// validation fails it shows a message and returns without a report. Exceptions raised
        /// inside its try block are logged and shown to the user rather than thrown.
        /// </summary>
        public void GenerateReport(
            Hashtable htHashTable,
            int intReportType,
             ref DataTable dtTable,
              clsCustomTime objclsCustomTime,
          int intTopN,
          int intPeriod,
          int intSort,
          string strOrderBy,
            int intomitData
            )
        {
            string strUserComp = "";
            clsPCUser_AP objclsPCUsers = null;
            Boolean PCUsersAvailable = true;
            try
            {
                objclsPCUsers = new clsPCUser_AP();

                // A PC/User selection is only required when the type falls between the bounds
                // taken from clsAPReportOptions.reportType. Outside that range strUserComp stays
                // empty and no selection is demanded.
                if (intReportType >= Convert.ToInt32(clsAPReportOptions.reportType.USBFileOperations) && intReportType <= Convert.ToInt32(clsAPReportOptions.reportType.TopNActiveMachines))
                {
                    PCUsersAvailable = true;

                    // Both modes apply the same test: an empty hashtable means nothing was
                    // selected.
                    if (Config.g_blnModePC)
                    {
                       
                        if (htHashTable.Count == 0)
                        {
                            PCUsersAvailable = false;
                        }
                    }
                    else
                    {
                        if (htHashTable.Count == 0)
                        {
                            PCUsersAvailable = false;
                        }
                    }
                    if (PCUsersAvailable)
                    {
                        // The returned fragment is later joined into each builder's condition
                        // string with AND or WHERE.
                        strUserComp = objclsPCUsers.getPCUserCondition(htHashTable);
                    }
                    else
                    {
                        Interaction.MsgBox("No PCs or Users selected.\r\n\r\nPlease select at least one PC or User from the \"PCs/Users\" window.",
                        MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                        return;
                    }
                }


                // A time range is required unless the period is ALL, so an empty date query with
                // any other period stops here. With ALL, an empty date query is accepted and the
                // builders add no date condition.
                if (objclsCustomTime.getDateQuery((int)clsCustomTime.QueryType.DATERANGE) == "" &&
                    intPeriod != Convert.ToInt32(clsAPReportOptions.g_Period.ALL))
                {
                    Interaction.MsgBox("Time range is not selected.\r\n\r\nPlease select time ranges.",
                    MsgBoxStyle.Information, Config.g_cSTRMSGTITLE);
                    return;
                }

                // The builders also set this culture themselves. The finally block below is what
                // switches the thread back to English once the report has been dispatched.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDateRangeTitle = objclsCustomTime.strDateTitle;
                string strTimeRangeTitle = objclsCustomTime.strTimeTitle;


                // Each case passes strUserComp plus its report-specific arguments. Only
                // TopNActiveMachines receives intTopN, and only the two USB cases receive
                // strOrderBy and the strFile_Operations field.
                switch (intReportType)
                {
                    case (int)reportType.USBFileOperations:
                        {
                            USBFileOperations(strUserComp, dtTable, intReportType, objclsCustomTime, intSort, strOrderBy, strFile_Operations,intomitData);
                            break;
                        }
                    // The USB file transfer type reaches USBFileTransfer with the same arguments
                    // as the file operations case.
                    case (int)reportType.USBFileTransfer:
                        {
                            USBFileTransfer(strUserComp, dtTable, intReportType, objclsCustomTime, intSort, strOrderBy, strFile_Operations,intomitData);
                            break;
                        }
                    case (int)reportType.AllDevicesAccessed:
                        {
                            AllDevicesAccessed(strUserComp, dtTable, intReportType, objclsCustomTime,intomitData);
                            break;
                        }
                    case (int)reportType.AccessOfAllowedDevices:
                        {
                            AccessOfAllowedDevices(strUserComp, dtTable, intReportType, objclsCustomTime,intomitData);
                            break;
                        }
                    case (int)reportType.AccessOfBlockedDevices:
                        {
                            AccessOfBlockedDevices(strUserComp, dtTable, intReportType, objclsCustomTime,intomitData);
                            break;
                        }
                    case (int)reportType.AllowedVsDeniedAccess:
                        {
                            AllowedVsDenied(strUserComp, dtTable, intReportType, objclsCustomTime,intomitData);
                            break;
                        }
                    case (int)reportType.TopNActiveMachines:
                        {
                            TopNActiveMachines(strUserComp, dtTable, intReportType, objclsCustomTime, intTopN,intSort, intomitData);
                            break;
                        }
                    // An unrecognised type is only logged: no message box is shown and no report
                    // is produced.
                    default:
                        APAddin.SendLogToConsole("Unknown Report Type Selection", 0, true);
                        break;
                }

                return;
            }
            catch (Exception ex)
            {
                // The builders catch exceptions inside their own try blocks. This handler
                // therefore sees failures from the validation steps above and from builder code
                // that runs before those blocks, such as creating the report objects.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                MessageBox.Show("Crystal Report initialization error while loading.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                // This block runs on every exit, including the early returns after the message
                // boxes. That way the English culture is restored even when no report was built.
                GC.Collect();
                objclsPCUsers = null;
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
            }
        }
        //USB File Operations Report
        private void USBFileOperations(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intSort, string strOrderBy, string strFile_Operations,int intomitData)
        {
            // Builds the USB file operations report. It joins the user and date fragments with
            // AND, maps the sort choice, runs the PC-mode or user-mode stored procedure, and asks
            // for confirmation when the result is very large. It then shows the report or writes a
            // CSV. Empty results end with an information message; exceptions are logged and end
            // with an error message.
            DataSet objRS = new DataSet();
            Telerik.Reporting.InstanceReportSource instanceReportSourceViewReport = new Telerik.Reporting.InstanceReportSource();
            frmTelerikReportViewer_AP objfrmTelerikReportViewer_AP_ = new frmTelerikReportViewer_AP();
            rptFileOperationTransferWithoutTable objrptFileOperationTransferWithoutTable = new rptFileOperationTransferWithoutTable();
            rptFileOperationTransferWithoutTable_User objrptFileOperationTransferWithoutTable_User = new rptFileOperationTransferWithoutTable_User();
            string strCondition = "";
            string days = "";
            string strDateRange = "";
            string strDateRangeTitle;
            obviTor objSPParameters;
            try
            {
                // An empty result from the date query means no date restriction is added to the
                // condition below.
                strDateRange = objclsCustomTime.getDateQuery(0);
                //Setting thread para to locale
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                strDateRangeTitle = objclsCustomTime.strDateTitle;
                string strTimeRangeTitle = objclsCustomTime.strTimeTitle;

                // Both fragments are prefixed with AND. Example: user fragment U and date fragment
                // D give " AND U AND D"; with neither fragment the condition stays empty.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " + strUserComp;
                }
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    strCondition += " AND " + strDateRange;
                }

                // This only writes a log entry; an over-long condition is still sent to the stored
                // procedure.
                if (strCondition.Length > 32000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000, 0, true);
                }


                // Turns the caller's sort choice into the number sent as @ORDER_TYPE. Example:
                // choice 3 becomes 12. Any value outside 1 to 4, including 0, becomes 16, the same
                // result as choice 2.
                switch (intSort)
                {
                    case 1: //PCName
                        intSort = 8;
                        break;
                    case 2: //UserName
                        intSort = 16;
                        break;
                    case 3:  //Device Name
                        intSort = 12;
                        break;
                    case 4:  //OP Type
                        intSort = 21;
                        break;
                    default: //PCName
                        intSort = 16;
                        break;
                }

                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();

                // Parameter names must match the ones the stored procedure declares. Every value
                // is passed as a string, including numbers such as the mapped sort value.
                objSPParameters.InsertParam("@STRCONDITION", strCondition);
                // Each weekday gets its own custom-time string from clsCustomTime, built for this
                // report type. The seven calls differ only in the day slot.
                objSPParameters.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery((int)weekDays.SUNDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery((int)weekDays.MONDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery((int)weekDays.TUESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery((int)weekDays.WEDNESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery((int)weekDays.THURSDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery((int)weekDays.FRIDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery((int)weekDays.SATURDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRSORT", strOrderBy.ToString());
                objSPParameters.InsertParam("@ORDER_TYPE", intSort.ToString());
                objSPParameters.InsertParam("@FILE_OPERATIONS", strFile_Operations);
                
                


                // Computer mode and user mode call different stored procedures and fill different
                // report layouts; otherwise the two branches follow the same steps.
                if (Config.g_blnModePC)
                {
                    objRS.Locale = Config.g_cLOCALCULTURE;
                    objRS = objDB.SearchStoredProcedure("USB_FILE_OPERATIONS_PCMODE_AP", objSPParameters);
                    // This check guards the Tables[0] accesses that follow. An empty or missing
                    // result ends here with an information message, and the finally block still
                    // runs.
                    if (!checkTableContainsRows(objRS))
                    {
                        MessageBox.Show("No data available to report on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // Only this report asks about page count; rptType 0 selects the
                    // 18-rows-per-page estimate in displayReportMessage. A No answer ends the
                    // method with nothing shown or saved.
                    if (!displayReportMessage(objRS.Tables[0].Rows.Count, 0))
                        return;
                    // The header always shows the date title. The day count is added only when the
                    // title contains the text "to".
                    objrptFileOperationTransferWithoutTable.txtDate.Value = "Date: " + strDateRangeTitle;
                    // Example: if dtStartDate and dtEndDate are seven days apart, txtDays shows
                    // "(7 days)". A zero-day difference leaves txtDays empty.
                    if (strDateRangeTitle.Contains("to"))
                    {
                        days = calculateDays(strDateRangeTitle, objclsCustomTime);
                        objrptFileOperationTransferWithoutTable.txtDays.Value = (days != "0") ? "(" + days + " days)" : "";
                    }
                    
                    // The report binds directly to the first result table, and the
                    // InstanceReportSource wraps the report object for the viewer.
                    objrptFileOperationTransferWithoutTable.DataSource = objRS.Tables[0];
                    instanceReportSourceViewReport.ReportDocument = objrptFileOperationTransferWithoutTable;
                }
                else
                {
                    objRS.Locale = Config.g_cLOCALCULTURE;
                    objRS = objDB.SearchStoredProcedure("USB_FILE_OPERATIONS_USERMODE_AP", objSPParameters);
                    if (!checkTableContainsRows(objRS))
                    {
                        MessageBox.Show("No data available to report on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    if (!displayReportMessage(objRS.Tables[0].Rows.Count, 0))
                        return;
                    objrptFileOperationTransferWithoutTable_User.txtDate.Value = "Date: " + strDateRangeTitle;
                    if (strDateRangeTitle.Contains("to"))
                    {
                        days = calculateDays(strDateRangeTitle, objclsCustomTime);
                        objrptFileOperationTransferWithoutTable_User.txtDays.Value = (days != "0") ? "(" + days + " days)" : "";
                    }
                    objrptFileOperationTransferWithoutTable_User.DataSource = objRS.Tables[0];
                    instanceReportSourceViewReport.ReportDocument = objrptFileOperationTransferWithoutTable_User;
                }
                // Config.isCSVFileFormat chooses between the on-screen viewer and the CSV export.
                // The CSV writer reads objRS itself, so objRS must still hold the results at this
                // point.
                if (!Config.isCSVFileFormat)
                {
                    LoadTelerikReport(instanceReportSourceViewReport);
                }
                else
                {
                    // The CSV title, which is also the suggested file name, names the current
                    // mode.
                    generateCSVFile_USB_File_Operations(objRS, (Config.g_blnModePC ? "File Operations (Computers)" : "File Operations (Users)"), Config.g_blnModePC);
                }
                    return;
            }
            catch (Exception ex)
            {
                // Errors are logged with a report-specific prefix, then the user sees a generic
                // failure message.
                APAddin.SendLogToConsole("USB File Operations Reprot: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                MessageBox.Show("Unable to run the report.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {

                // Clearing the objDB field here leaves it null until the next database method
                // creates a new one.
                objDB = null;
                objSPParameters = null;
                objRS = null;
            }
        }

        private void USBFileTransfer(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intSort, string strOrderBy, string strFile_Operations,int intomitData)
        {
        }

        //Device Accessed Reports
        private void AllDevicesAccessed(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime,int intomitData)
        {
            // Builds the all-devices-accessed report. Three condition strings give the stored
            // procedure the PC/User filter and the date range both separately and combined. It
            // then follows the same mode branch, empty check, title and output steps as the USB
            // report. Unlike the USB report, it sends @OMIT_DATA and does not ask about page
            // count.
            string strCondition = "";
            string strSubCondition = "";
            string strRange = "";
            string strDateRange = "";
            string days = "";
            string strDateRangeTitle;
            DataSet objRS = new DataSet();
            Telerik.Reporting.InstanceReportSource instanceReportSourceViewReport = new Telerik.Reporting.InstanceReportSource();
            rptAllDeviceAccessed objrptAllDeviceAccessed = new rptAllDeviceAccessed();
            rptAllDeviceAccessed_User objrptAllDeviceAccessed_User = new rptAllDeviceAccessed_User();
            obviTor objSPParameters;
            try
            {
                
                // An empty date query leaves both the date part of @STRCONDITION and @STRRANGE
                // empty.
                strDateRange = objclsCustomTime.getDateQuery((int)clsCustomTime.QueryType.DATERANGE);
                //Setting thread para to locale
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                strDateRangeTitle = objclsCustomTime.strDateTitle;
                string strTimeRangeTitle = objclsCustomTime.strTimeTitle;

                // From here on, the weekday custom-time strings are requested for report type 2,
                // whatever value the caller passed.
                intReportType = 2;

                // Worked example: user fragment U and date fragment D give @STRCONDITION " WHERE U
                // OR D", @STRSUBCONDITION " WHERE U" and @STRRANGE " AND D". With no date
                // fragment, the first two are equal and the range is empty.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " WHERE " + strUserComp;
                    strSubCondition = strCondition;
                }
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    strCondition += " OR " + strDateRange;
                    strRange = " AND " + strDateRange;
                }
                
                // The length is logged, but the query still runs whatever its length.
                if (strCondition.Length > 31000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000, 0, true);
                }
                
                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();

                objSPParameters.InsertParam("@STRCONDITION", strCondition);
                objSPParameters.InsertParam("@STRSUBCONDITION", strSubCondition);
                objSPParameters.InsertParam("@STRRANGE", strRange);
                objSPParameters.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery((int)weekDays.SUNDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery((int)weekDays.MONDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery((int)weekDays.TUESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery((int)weekDays.WEDNESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery((int)weekDays.THURSDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery((int)weekDays.FRIDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery((int)weekDays.SATURDAY, intReportType).ToString());
                
                // intomitData travels as text, like every other parameter sent here.
                objSPParameters.InsertParam("@OMIT_DATA", intomitData.ToString());
                

                if (Config.g_blnModePC)
                {
                    objRS.Locale = Config.g_cLOCALCULTURE;
                    // Lets the window process pending messages, such as repaints and queued UI
                    // events, before the stored procedure call blocks the thread.
                    Application.DoEvents();
                    objRS = objDB.SearchStoredProcedure("DEVICES_ACCESSED_ALL_PCMODE_AP", objSPParameters);
                    // No rows ends the report with an information message. The finally block still
                    // clears the shared state.
                    if (!checkTableContainsRows(objRS))
                    {
                        MessageBox.Show("No data available to report on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    objrptAllDeviceAccessed.txtDate.Value ="Date: " + strDateRangeTitle;
                    if (strDateRangeTitle.Contains("to"))
                    {
                        days = calculateDays(strDateRangeTitle, objclsCustomTime);
                        objrptAllDeviceAccessed.txtDays.Value = (days != "0") ? "(" + days + " days)" : "";
                    }
                    objrptAllDeviceAccessed.DataSource = objRS.Tables[0];
                    instanceReportSourceViewReport.ReportDocument = objrptAllDeviceAccessed;
                }
                else
                {
                    objRS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objRS = objDB.SearchStoredProcedure("DEVICES_ACCESSED_ALL_USER_AP", objSPParameters);
                    if (!checkTableContainsRows(objRS))
                    {
                        MessageBox.Show("No data available to report on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    objrptAllDeviceAccessed_User.txtDate.Value = "Date: " + strDateRangeTitle;
                    if (strDateRangeTitle.Contains("to"))
                    {
                        days = calculateDays(strDateRangeTitle, objclsCustomTime);
                        objrptAllDeviceAccessed_User.txtDays.Value = (days != "0") ? "(" + days + " days)" : "";
                    }
                    objrptAllDeviceAccessed_User.DataSource = objRS.Tables[0];
                    instanceReportSourceViewReport.ReportDocument = objrptAllDeviceAccessed_User;
                }
                // The device-accessed, allowed and blocked reports share one CSV writer; only the
                // title passed to it differs.
                if (!Config.isCSVFileFormat)
                {
                    LoadTelerikReport(instanceReportSourceViewReport);
                }
                else
                {
                    generateCSVFile_DeviceAccessed(objRS, (Config.g_blnModePC ? "All Devices Accessed (Computers)" : "All Devices Accessed (Users)"), Config.g_blnModePC);
                }
                    return;
            }
            catch (Exception ex)
            {
                // The failure is logged with its HRESULT and stack trace, and the user sees a
                // generic message; nothing is rethrown.
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                MessageBox.Show("Unable to run the report.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {

                objDB = null;
                objSPParameters = null;
                objRS = null;
            }
        }

        /// <summary>
        /// Same flow as AllDevicesAccessed, but using the allowed-device stored procedures and
        /// layouts. Here the weekday strings use the report type the caller passed, which is the
        /// value GenerateReport dispatched on.
        /// </summary>
        private void AccessOfAllowedDevices(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime,int intomitData)
        {

            string strCondition = "";
            string strSubCondition = "";
            string strRange = "";
            string strDateRange = "";
            string days = "";
            string strDateRangeTitle;
            DataSet objRS = new DataSet();
            Telerik.Reporting.InstanceReportSource instanceReportSourceViewReport = new Telerik.Reporting.InstanceReportSource();
            rptAllowedDeviceAccessed objrptAllowedDeviceAccessed = new rptAllowedDeviceAccessed();
            rptAllowedDeviceAccessed_User objrptAllowedDeviceAccessed_User = new rptAllowedDeviceAccessed_User();
            obviTor objSPParameters;
            try
            {
                strDateRange = objclsCustomTime.getDateQuery((int)clsCustomTime.QueryType.DATERANGE);

                //Setting thread para to locale
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                strDateRangeTitle = objclsCustomTime.strDateTitle;
                string strTimeRangeTitle = objclsCustomTime.strTimeTitle;
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " WHERE " + strUserComp;
                    strSubCondition = strCondition;
                }
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    strCondition += " OR " + strDateRange;
                    strRange = " AND " + strDateRange;
                }

                if (strCondition.Length > 31000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000, 0, true);
                }

                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();

                objSPParameters.InsertParam("@STRCONDITION", strCondition);
                objSPParameters.InsertParam("@STRSUBCONDITION", strSubCondition);
                objSPParameters.InsertParam("@STRRANGE", strRange);
                objSPParameters.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery((int)weekDays.SUNDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery((int)weekDays.MONDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery((int)weekDays.TUESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery((int)weekDays.WEDNESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery((int)weekDays.THURSDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery((int)weekDays.FRIDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery((int)weekDays.SATURDAY, intReportType).ToString());
                
                objSPParameters.InsertParam("@OMIT_DATA", intomitData.ToString());

                if (Config.g_blnModePC)
                {
                    objRS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objRS = objDB.SearchStoredProcedure("DEVICES_ALLOWED_PCMODE_AP", objSPParameters);
                    if (!checkTableContainsRows(objRS))
                    {
                        MessageBox.Show("No data available to report on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    objrptAllowedDeviceAccessed.txtDate.Value = "Date: " + strDateRangeTitle;
                    if (strDateRangeTitle.Contains("to"))
                    {
                        days = calculateDays(strDateRangeTitle, objclsCustomTime);
                        objrptAllowedDeviceAccessed.txtDays.Value = (days != "0") ? "(" + days + " days)" : "";
                    }
                    objrptAllowedDeviceAccessed.DataSource = objRS.Tables[0];
                    instanceReportSourceViewReport.ReportDocument = objrptAllowedDeviceAccessed;
                }
                else
                {
                    objRS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objRS = objDB.SearchStoredProcedure("DEVICES_ALLOWED_USERMODE_AP", objSPParameters);
                    if (!checkTableContainsRows(objRS))
                    {
                        MessageBox.Show("No data available to report on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    objrptAllowedDeviceAccessed_User.txtDate.Value = "Date: " + strDateRangeTitle;
                    if (strDateRangeTitle.Contains("to"))
                    {
                        days = calculateDays(strDateRangeTitle, objclsCustomTime);
                        objrptAllowedDeviceAccessed_User.txtDays.Value = (days != "0") ? "(" + days + " days)" : "";
                    }
                    objrptAllowedDeviceAccessed_User.DataSource = objRS.Tables[0];
                    instanceReportSourceViewReport.ReportDocument = objrptAllowedDeviceAccessed_User;
                }
                if (!Config.isCSVFileFormat)
                {
                    LoadTelerikReport(instanceReportSourceViewReport);
                }
                else
                {
                    // Reuses the device-accessed CSV layout, whose last column is ACCESS_TIME.
                    generateCSVFile_DeviceAccessed(objRS, (Config.g_blnModePC ? "Allowed Devices Accessed (Computers)" : "Allowed Devices Accessed (Users)"), Config.g_blnModePC);
                }
                    return;
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                MessageBox.Show("Unable to run the report.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {

                objDB = null;
                objSPParameters = null;
                objRS = null;
            }

        }
        /// <summary>
        /// Same flow as AccessOfAllowedDevices, using the blocked-device stored procedures and
        /// layouts. Its failure message reads "Unable to load report." rather than "Unable to run
        /// the report."
        /// </summary>
        private void AccessOfBlockedDevices(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime,int intomitData)
        {
            string strCondition = "";
            string strSubCondition = "";
            string strRange = "";
            string strDateRange = "";
            string days = "";
            string strDateRangeTitle;
            DataSet objRS = new DataSet();
            Telerik.Reporting.InstanceReportSource instanceReportSourceViewReport = new Telerik.Reporting.InstanceReportSource(); 
            rptBlockedDeviceAccessed objrptBlockedDeviceAccessed = new rptBlockedDeviceAccessed();
            rptBlockedDeviceAccessed_User objrptBlockedDeviceAccessed_User = new rptBlockedDeviceAccessed_User();
            obviTor objSPParameters;
            try
            {
                strDateRange = objclsCustomTime.getDateQuery((int)clsCustomTime.QueryType.DATERANGE);

                //Setting thread para to locale
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                strDateRangeTitle = objclsCustomTime.strDateTitle;
                string strTimeRangeTitle = objclsCustomTime.strTimeTitle;
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " WHERE " + strUserComp;
                    strSubCondition = strCondition;
                }
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    strCondition += " OR " + strDateRange;
                    strRange = " AND " + strDateRange;
                }

                if (strCondition.Length > 31000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000, 0, true);
                }

                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();

                objSPParameters.InsertParam("@STRCONDITION", strCondition);
                objSPParameters.InsertParam("@STRSUBCONDITION", strSubCondition);
                objSPParameters.InsertParam("@STRRANGE", strRange);
                objSPParameters.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery((int)weekDays.SUNDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery((int)weekDays.MONDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery((int)weekDays.TUESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery((int)weekDays.WEDNESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery((int)weekDays.THURSDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery((int)weekDays.FRIDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery((int)weekDays.SATURDAY, intReportType).ToString());
               
                objSPParameters.InsertParam("@OMIT_DATA", intomitData.ToString());
                

                if (Config.g_blnModePC)
                {
                    objRS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objRS = objDB.SearchStoredProcedure("DEVICES_BLOCKED_PCMODE_AP", objSPParameters);
                    if (!checkTableContainsRows(objRS))
                    {
                        MessageBox.Show("No data available to report on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    objrptBlockedDeviceAccessed.txtDate.Value = "Date: " + strDateRangeTitle;
                    if (strDateRangeTitle.Contains("to"))
                    {
                        days = calculateDays(strDateRangeTitle, objclsCustomTime);
                        objrptBlockedDeviceAccessed.txtDays.Value = (days != "0") ? "(" + days + " days)" : "";
                    }
                    objrptBlockedDeviceAccessed.DataSource = objRS.Tables[0];
                    instanceReportSourceViewReport.ReportDocument = objrptBlockedDeviceAccessed;
                }
                else
                {
                    objRS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objRS = objDB.SearchStoredProcedure("DEVICES_BLOCKED_USERMODE_AP", objSPParameters);
                    if (!checkTableContainsRows(objRS))
                    {
                        MessageBox.Show("No data available to report on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    objrptBlockedDeviceAccessed_User.txtDate.Value = "Date: " + strDateRangeTitle;
                    if (strDateRangeTitle.Contains("to"))
                    {
                        days = calculateDays(strDateRangeTitle, objclsCustomTime);
                        objrptBlockedDeviceAccessed_User.txtDays.Value = (days != "0") ? "(" + days + " days)" : "";
                    }
                    objrptBlockedDeviceAccessed_User.DataSource = objRS.Tables[0];
                    instanceReportSourceViewReport.ReportDocument = objrptBlockedDeviceAccessed_User;
                }
                if (!Config.isCSVFileFormat)
                {
                    LoadTelerikReport(instanceReportSourceViewReport);
                }
                else
                {
                    generateCSVFile_DeviceAccessed(objRS, (Config.g_blnModePC ? "Blocked Devices Accessed (Computers)" : "Blocked Devices Accessed (Users)"), Config.g_blnModePC);
                }
                    return;
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                MessageBox.Show("Unable to load report.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {

                objDB = null;
                objSPParameters = null;
                objRS = null;

            }
        }

        //Allowed VS Denied Report
        private void AllowedVsDenied(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime,int intomitData)
        {
            // Builds the allowed-versus-denied report with the same condition strings and flow as
            // the device reports. Its CSV export uses its own writer, whose last column is
            // DEVICE_PERMISSION instead of an access time.
            string strCondition = "";
            string strSubCondition = "";
            string strRange = "";
            string strDateRange = "";
            string days = "";
            string strDateRangeTitle;
            DataSet objRS = new DataSet();
            Telerik.Reporting.InstanceReportSource instanceReportSourceViewReport = new Telerik.Reporting.InstanceReportSource();
            rptAllowedVsDeniedAccess objrptAllowedVsDenied = new rptAllowedVsDeniedAccess();
            rptAllowedVsDeniedAccess_User objrptAllowedVsDenied_User = new rptAllowedVsDeniedAccess_User();
            obviTor objSPParameters;
            try
            {
                strDateRange = objclsCustomTime.getDateQuery((int)clsCustomTime.QueryType.DATERANGE);
                
                //Setting thread para to locale
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                strDateRangeTitle = objclsCustomTime.strDateTitle;
                string strTimeRangeTitle = objclsCustomTime.strTimeTitle;

                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " WHERE " + strUserComp;
                    strSubCondition = strCondition;
                }
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    strCondition += " OR " + strDateRange;
                    strRange = " AND " + strDateRange;
                }

                if (strCondition.Length > 31000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000, 0, true);
                }

                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();

                objSPParameters.InsertParam("@STRCONDITION", strCondition);
                objSPParameters.InsertParam("@STRSUBCONDITION", strSubCondition);
                objSPParameters.InsertParam("@STRRANGE", strRange);
                objSPParameters.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery((int)weekDays.SUNDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery((int)weekDays.MONDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery((int)weekDays.TUESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery((int)weekDays.WEDNESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery((int)weekDays.THURSDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery((int)weekDays.FRIDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery((int)weekDays.SATURDAY, intReportType).ToString());
                
                objSPParameters.InsertParam("@OMIT_DATA", intomitData.ToString());

                

                if (Config.g_blnModePC)
                {
                    objRS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objRS = objDB.SearchStoredProcedure("DEVICES_ALLOW_BLOCK_PCMODE_AP", objSPParameters);
                    if (!checkTableContainsRows(objRS))
                    {
                        MessageBox.Show("No data available to report on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    dtTable = objRS.Tables[0];
                    objrptAllowedVsDenied.txtDate.Value = "Date: " + strDateRangeTitle;
                    if (strDateRangeTitle.Contains("to"))
                    {
                        days = calculateDays(strDateRangeTitle, objclsCustomTime);
                        objrptAllowedVsDenied.txtDays.Value = (days != "0") ? "(" + days + " days)" : "";
                    }
                    objrptAllowedVsDenied.DataSource = objRS.Tables[0];
                    instanceReportSourceViewReport.ReportDocument = objrptAllowedVsDenied;
                }
                else
                {
                    objRS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objRS = objDB.SearchStoredProcedure("DEVICES_ALLOW_BLOCK_USERMODE_AP", objSPParameters);
                    if (!checkTableContainsRows(objRS))
                    {
                        MessageBox.Show("No data available to report on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    dtTable = objRS.Tables[0];
                    objrptAllowedVsDenied_User.txtDate.Value = "Date: " + strDateRangeTitle;
                    if (strDateRangeTitle.Contains("to"))
                    {
                        days = calculateDays(strDateRangeTitle, objclsCustomTime);
                        objrptAllowedVsDenied_User.txtDays.Value = (days != "0") ? "(" + days + " days)" : "";
                    }
                    objrptAllowedVsDenied_User.DataSource = objRS.Tables[0];
                    instanceReportSourceViewReport.ReportDocument = objrptAllowedVsDenied_User;
                }
                if (!Config.isCSVFileFormat)
                {
                    LoadTelerikReport(instanceReportSourceViewReport);
                }
                else
                {
                    generateCSVFile_AllowedVsDenied(objRS, (Config.g_blnModePC ? "Allowed vs. Denied Access (Computers)" : "Allowed vs. Denied Access (Users)"), Config.g_blnModePC);
                }
                    return;
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                // On failure the user sees a fixed initialization message, the same text
                // GenerateReport uses in its own handler.
                MessageBox.Show("Crystal Report initialization error while loading.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {

                objDB = null;
                objSPParameters = null;
                objRS = null;

            }
        }

        //Top N Active Machines
        private void TopNActiveMachines(string strUserComp, DataTable dtTable, int intReportType, clsCustomTime objclsCustomTime, int intTopN, int intSort,int intomitData)
        {
            // Builds the top-N active machines report. Unlike the other builders, it ignores
            // strUserComp, applies only the date fragment, and uses a single layout and stored
            // procedure for both modes. It also passes the operator id and role held by APAddin.
            String strCondition = "";
            String strDateRange = "";
            string days = "";
            string strDateRangeTitle;
            string strarFileHeader;
            DataSet objRS = new DataSet();
            Telerik.Reporting.InstanceReportSource instanceReportSourceViewReport = new Telerik.Reporting.InstanceReportSource();
            rptTopNActiveMachines_PC objrptTopNActiveMachines = new rptTopNActiveMachines_PC();
            obviTor objSPParameters;
            try
            {
                strDateRange = objclsCustomTime.getDateQuery((int)clsCustomTime.QueryType.DATERANGE);

                //Setting thread para to locale
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                strDateRangeTitle = objclsCustomTime.strDateTitle;
                string strTimeRangeTitle = objclsCustomTime.strTimeTitle;

                // Example: date fragment D gives " AND D"; with no date fragment the condition is
                // empty.
                if (!string.IsNullOrEmpty(strDateRange))
                {
                    strCondition += " AND " + strDateRange;
                }

                if (strCondition.Length > 32000)
                {
                    APAddin.SendLogToConsole("Query Condition Length is greater than " + 32000, 0, true);
                }

                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();

                objSPParameters.InsertParam("@STRCONDITION", strCondition);
                // intTopN is sent as text and also fills the report and CSV titles below. With 10,
                // the titles read "Top 10 Active Machines" and "Top 10 Computers".
                objSPParameters.InsertParam("@TOPCOUNT", intTopN.ToString());
                objSPParameters.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery((int)weekDays.SUNDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery((int)weekDays.MONDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery((int)weekDays.TUESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery((int)weekDays.WEDNESDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery((int)weekDays.THURSDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery((int)weekDays.FRIDAY, intReportType).ToString());
                objSPParameters.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery((int)weekDays.SATURDAY, intReportType).ToString());
                // intSort is forwarded as given; this builder does not apply the remapping used by
                // the USB report.
                objSPParameters.InsertParam("@INTSORT", intSort.ToString());
                // The operator values come from static APAddin state, so they reflect whoever is
                // current when the report runs.
                objSPParameters.InsertParam("@OPERATOR_ID", Convert.ToString(APAddin.intAPOperatorId));
                objSPParameters.InsertParam("@OPERATOR_ROLE", Convert.ToString(APAddin.intAPOperatorRole));


                    objRS = objDB.SearchStoredProcedure("TOPTEN_ACTIVE_COMPUTERS_AP", objSPParameters);
                    if (!checkTableContainsRows(objRS))
                    {
                        MessageBox.Show("No data available to report on.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    dtTable = objRS.Tables[0];
                    // The report header, the group caption and the CSV title are all derived from
                    // the same intTopN value.
                    objrptTopNActiveMachines.txtReportHeaderText.Value = "Top " + intTopN.ToString() + " Active Machines";
                    objrptTopNActiveMachines.txtDate.Value = "Date: " + strDateRangeTitle;
                    if (strDateRangeTitle.Contains("to"))
                    {
                        days = calculateDays(strDateRangeTitle, objclsCustomTime);
                        objrptTopNActiveMachines.txtDays.Value = (days != "0") ? "(" + days + " days)" : "";
                    }
                    // The CSV title is the same text as the report header and becomes the
                    // suggested file name.
                    strarFileHeader = "Top " + intTopN.ToString() + " Active Machines";

                    objrptTopNActiveMachines.txtGroupName.Value = "Top " + intTopN.ToString() + " Computers";

                    objrptTopNActiveMachines.DataSource = objRS.Tables[0];
                    instanceReportSourceViewReport.ReportDocument = objrptTopNActiveMachines;

              // No page-count confirmation is asked here before the viewer opens.
              if (!Config.isCSVFileFormat)
              {
                  LoadTelerikReport(instanceReportSourceViewReport);
              }
              else
              {
                  generateCSVFile_TopNReport(objRS, strarFileHeader);
              }
        }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
                MessageBox.Show("Unable to load report.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {

                objDB = null;
                objSPParameters = null;
                objRS = null;
            }
        }
        #endregion

        /// <summary>
        /// Returns true only when the DataSet exists, has at least one table, and its first table
        /// has at least one row; later tables are not checked. The builders call this before any
        /// access to Tables[0].
        /// </summary>
        public bool checkTableContainsRows(DataSet dataSet)
        {
            bool retValue = false;
            try
            {
                if (dataSet != null && dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                    retValue = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and leaves the result false, so the caller treats it as no
                // data.
                APAddin.SendLogToConsole("checkTableContainsRows: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
            }
            return retValue;
        }
        /// <summary>
        /// Opens a new, non-modal viewer window for each report. The source is assigned, rendered
        /// with RefreshReport and then shown, so several reports can be open at once. Failures are
        /// only logged, with no message to the user.
        /// </summary>
        private void LoadTelerikReport(Telerik.Reporting.InstanceReportSource instanceReport)
        {
            try
            {
                // The log entries before and after bracket the viewer setup in the console log.
                APAddin.SendLogToConsole("---> Data recevied loading telerik report " + DateTime.Now.ToLongDateString(), 1, true);

                frmTelerikReportViewer_AP reportViewer = new frmTelerikReportViewer_AP();

                reportViewer.reportViewer1.ReportSource = instanceReport;
                reportViewer.reportViewer1.RefreshReport();
                reportViewer.Show();

                APAddin.SendLogToConsole("---> Showed Telerik report " + DateTime.Now.ToLongDateString(), 1, true);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
            }
        }
        /// <summary>
        /// Returns, as text, the whole number of days between customTime.dtEndDate and dtStartDate;
        /// the title argument plays no part in the value. Example: midnight on the 1st to midnight
        /// on the 8th gives "7"; a partial day is dropped, so 6 days 20 hours gives "6". A null
        /// customTime or any other failure is logged and returns an empty string.
        /// </summary>
        private string calculateDays(string strDateRangeTitle, clsCustomTime customTime = null)
        {
            string days = "";
            try
            {
                days = (customTime.dtEndDate - customTime.dtStartDate).Days.ToString();
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
            }
            return days;
        }
        /// <summary>
        /// Writes the USB file operations result as a grouped CSV after the user picks a path.
        /// Headers for group, computer, user and device are printed only when the value differs
        /// from the previous row. Input must therefore arrive ordered by those columns, or headers
        /// repeat. Cancelling the dialog writes nothing; failures, including a missing column, are
        /// logged without any message.
        /// </summary>
        private void generateCSVFile_USB_File_Operations(DataSet objDS, string strHeader, bool blnMode)
        {
            string filePath = "";
            string operationValue = "";
            string headValue = "";
            int wordIndex = 0;
            bool isStringEmpty = false;
            SaveFileDialog sfd = new SaveFileDialog();
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                // The dialog shows only .csv files and suggests the report title as the file name.
                sfd.Filter = "CSV Files (*.csv)|*.csv";
                sfd.FileName = strHeader;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    filePath = sfd.FileName;
                    // The title line is indented with spaces and followed by a blank line before
                    // any data rows.
                    sb.AppendLine("                " + strHeader);
                    sb.AppendLine(" ");
                    dt = objDS.Tables[0];
                    for (int index = 0; index < dt.Rows.Count; index++)
                    {
                        // For every row after the first, each header level is compared as text
                        // with the previous row's value.
                        if (index != 0)
                        {
                            // A new group gets two spacer lines before its name. The name is read
                            // through objDS, whose first table is the same table as dt.
                            if (dt.Rows[index]["COMPUTERGROUPNAME"].ToString() != dt.Rows[index - 1]["COMPUTERGROUPNAME"].ToString())
                            {
                                sb.AppendLine("  ");
                                sb.AppendLine("  ");
                                sb.AppendLine("    GroupName: " + objDS.Tables[0].Rows[index]["COMPUTERGROUPNAME"].ToString());
                            }

                            // blnMode true means computer mode: computer is the outer level, and
                            // the column heading row is repeated after every user change. In user
                            // mode the order is reversed, and the heading follows each computer
                            // change.
                            if (blnMode)
                            {
                                if (dt.Rows[index]["COMPUTERNAME"].ToString() != dt.Rows[index - 1]["COMPUTERNAME"].ToString())
                                {
                                    sb.AppendLine("    ComputerName: " + dt.Rows[index]["COMPUTERNAME"].ToString());
                                }
                                if (dt.Rows[index]["USERNAME"].ToString() != dt.Rows[index - 1]["USERNAME"].ToString())
                                {
                                    sb.AppendLine("    UserName: " + dt.Rows[index]["USERNAME"].ToString());
                                    sb.AppendLine(" , ,Action,Date/Time,File Name,Source Path, Destination Path, Type");
                                }
                            }
                            else
                            {
                                if (dt.Rows[index]["USERNAME"].ToString() != dt.Rows[index - 1]["USERNAME"].ToString())
                                {
                                    sb.AppendLine("    UserName: " + dt.Rows[index]["USERNAME"].ToString());
                                }
                                if (dt.Rows[index]["COMPUTERNAME"].ToString() != dt.Rows[index - 1]["COMPUTERNAME"].ToString())
                                {
                                    sb.AppendLine("    ComputerName: " + dt.Rows[index]["COMPUTERNAME"].ToString());
                                    sb.AppendLine(" , ,Action,Date/Time,File Name,Source Path, Destination Path, Type");
                                }
                            }

                            // A device header appears whenever the device name changes, at any
                            // level of the grouping.
                            if (dt.Rows[index]["DEVICE_NAME"].ToString() != dt.Rows[index - 1]["DEVICE_NAME"].ToString())
                            {
                                sb.AppendLine("    DeviceName: " + dt.Rows[index]["DEVICE_NAME"].ToString());
                            }
                            

                        }
                        else
                        {
                            // The first row prints every header level unindented, plus the column
                            // heading. The order here is group, computer, user whatever blnMode
                            // is.
                            sb.AppendLine("  ");
                            sb.AppendLine("  ");
                            sb.AppendLine("GroupName: " + dt.Rows[index]["COMPUTERGROUPNAME"].ToString());
                            sb.AppendLine("ComputerName: " + dt.Rows[index]["COMPUTERNAME"].ToString());
                            sb.AppendLine("UserName: " + dt.Rows[index]["USERNAME"].ToString());
                            sb.AppendLine(" ,  ,Action,Date/Time,File Name,Source Path, Destination Path, Type");
                            sb.AppendLine("    DeviceName: " + dt.Rows[index]["DEVICE_NAME"].ToString());
                        }
                        // wordIndex is fed back into ValidateCellData, which gives a running
                        // number to consecutive rows with a non-blank FILE_OPERATION. Example:
                        // values A, blank, B produce 1, an empty cell, then 1 again, because a
                        // blank value resets the counter to 0.
                        ValidateCellData(dt.Rows[index]["FILE_OPERATION"], wordIndex, out wordIndex, out isStringEmpty);
                        // A blank operation gets a space in the number column and the placeholder
                        // text in the operation column.
                        headValue = !isStringEmpty ? wordIndex.ToString() : " ";
                        operationValue = !isStringEmpty ? dt.Rows[index]["FILE_OPERATION"].ToString() : "No data to display";
                        // The first column stays blank and the second holds the running number,
                        // matching the two empty cells that open the heading row. The remaining
                        // fields follow in heading order, joined with commas.
                        sb.AppendLine("   ," + headValue + "," +
                                        operationValue + "," +
                                        dt.Rows[index]["ACCESS_TIME"].ToString() + "," +
                                      dt.Rows[index]["FILE_NAME"].ToString() + "," +
                                        dt.Rows[index]["FILE_PATH"].ToString() + "," +
                                        dt.Rows[index]["DESTINATION_PATH"].ToString() + "," +
                                        dt.Rows[index]["FILE_TYPE"].ToString());
                    }
                    // The whole text is built in memory and written in one call, replacing any
                    // existing file at that path; then the path is shown to the user.
                    File.WriteAllText(filePath, sb.ToString());
                    MessageBox.Show("The report has been save to: " + filePath, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {

                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);

            }
        }
        /// <summary>
        /// Same grouped CSV layout as the USB writer, used for the device reports. Group changes
        /// get one spacer line instead of two, and there is no device header level after the first
        /// row. The data columns are category, type, device name and access time.
        /// </summary>
        private void generateCSVFile_DeviceAccessed(DataSet objDS, string strHeader, bool blnMode)
        {
            string filePath = "";
            string categoryValue = "";
            string headValue = "";
            int wordIndex = 0;
            bool isStringEmpty = false;
            SaveFileDialog sfd = new SaveFileDialog();
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                sfd.Filter = "CSV Files (*.csv)|*.csv";
                sfd.FileName = strHeader;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    filePath = sfd.FileName;
                    sb.AppendLine("                " + strHeader);
                    sb.AppendLine(" ");
                    sb.AppendLine(" ");
                    dt = objDS.Tables[0];
                    for (int index = 0; index < dt.Rows.Count; index++)
                    {
                        if (index != 0)
                        {
                            if (dt.Rows[index]["COMPUTERGROUPNAME"].ToString() != dt.Rows[index - 1]["COMPUTERGROUPNAME"].ToString())
                            {
                                sb.AppendLine("  ");
                                sb.AppendLine("    GroupName: " + objDS.Tables[0].Rows[index]["COMPUTERGROUPNAME"].ToString());
                            }

                            // The mode decides which of computer and user is the outer level, and
                            // the heading row follows the inner level's changes, as in the USB
                            // writer.
                            if (blnMode)
                            {
                                if (dt.Rows[index]["COMPUTERNAME"].ToString() != dt.Rows[index - 1]["COMPUTERNAME"].ToString())
                                {
                                    sb.AppendLine("    ComputerName: " + dt.Rows[index]["COMPUTERNAME"].ToString());
                                }
                                if (dt.Rows[index]["USERNAME"].ToString() != dt.Rows[index - 1]["USERNAME"].ToString())
                                {
                                    sb.AppendLine("    UserName: " + dt.Rows[index]["USERNAME"].ToString());
                                    sb.AppendLine(" , ,Device Group,Device,Description, Date");
                                }
                            }
                            else
                            {
                                if (dt.Rows[index]["USERNAME"].ToString() != dt.Rows[index - 1]["USERNAME"].ToString())
                                {
                                    sb.AppendLine("    UserName: " + dt.Rows[index]["USERNAME"].ToString());
                                }
                                if (dt.Rows[index]["COMPUTERNAME"].ToString() != dt.Rows[index - 1]["COMPUTERNAME"].ToString())
                                {
                                    sb.AppendLine("    ComputerName: " + dt.Rows[index]["COMPUTERNAME"].ToString());
                                    sb.AppendLine(" , ,Device Group,Device,Description, Date");
                                }
                            }
                        }
                        else
                        {
                            sb.AppendLine("  ");
                            sb.AppendLine("  ");
                            sb.AppendLine("GroupName: " + dt.Rows[index]["COMPUTERGROUPNAME"].ToString());
                            sb.AppendLine("ComputerName: " + dt.Rows[index]["COMPUTERNAME"].ToString());
                            sb.AppendLine("UserName: " + dt.Rows[index]["USERNAME"].ToString());
                            // Only the first row prints a device name header; later rows carry the
                            // device only as a column.
                            sb.AppendLine("DeviceName: " + dt.Rows[index]["DEVICE_NAME"].ToString());

                            sb.AppendLine(" , ,Device Group,Device,Description, Date");
                        }
                       
                        // DEVICE_CATEGORY drives the running number and the "No data to display"
                        // placeholder, as FILE_OPERATION does in the USB writer.
                        ValidateCellData(dt.Rows[index]["DEVICE_CATEGORY"], wordIndex, out wordIndex, out isStringEmpty);
                        headValue = !isStringEmpty ? wordIndex.ToString() : " ";
                        categoryValue = !isStringEmpty ? dt.Rows[index]["DEVICE_CATEGORY"].ToString() : "No data to display";
                        // The number column is a space for blank categories, so every line keeps
                        // the same count of fields.
                        sb.AppendLine("   ," + headValue + "," +
                                     categoryValue + "," +
                                      dt.Rows[index]["DEVICE_TYPE"].ToString() + "," +
                                      dt.Rows[index]["DEVICE_NAME"].ToString() + "," +
                                       dt.Rows[index]["ACCESS_TIME"].ToString());
                    }
                    File.WriteAllText(filePath, sb.ToString());
                    MessageBox.Show("The report has been save to: " + filePath, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {

                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);

            }
        }
        /// <summary>
        /// Allowed-versus-denied variant of the device CSV writer. It differs in the heading text,
        /// in printing a single spacer before the first group, and in ending each line with
        /// DEVICE_PERMISSION.
        /// </summary>
        private void generateCSVFile_AllowedVsDenied(DataSet objDS, string strHeader, bool blnMode)
        {
            string filePath = "";
            string categoryValue = "";
            string headValue = "";
            int wordIndex = 0;
            bool isStringEmpty = false;
            SaveFileDialog sfd = new SaveFileDialog();
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                sfd.Filter = "CSV Files (*.csv)|*.csv";
                sfd.FileName = strHeader;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    filePath = sfd.FileName;
                    sb.AppendLine("                " + strHeader);
                    sb.AppendLine(" ");
                    sb.AppendLine(" ");
                    dt = objDS.Tables[0];
                    for (int index = 0; index < dt.Rows.Count; index++)
                    {
                        if (index != 0)
                        {
                            if (dt.Rows[index]["COMPUTERGROUPNAME"].ToString() != dt.Rows[index - 1]["COMPUTERGROUPNAME"].ToString())
                            {
                                sb.AppendLine("  ");
                                sb.AppendLine("    GroupName: " + objDS.Tables[0].Rows[index]["COMPUTERGROUPNAME"].ToString());
                            }

                            if (blnMode)
                            {
                                if (dt.Rows[index]["COMPUTERNAME"].ToString() != dt.Rows[index - 1]["COMPUTERNAME"].ToString())
                                {
                                    sb.AppendLine("    ComputerName: " + dt.Rows[index]["COMPUTERNAME"].ToString());
                                }
                                if (dt.Rows[index]["USERNAME"].ToString() != dt.Rows[index - 1]["USERNAME"].ToString())
                                {
                                    sb.AppendLine("    UserName: " + dt.Rows[index]["USERNAME"].ToString());
                                    sb.AppendLine(" , ,Device Group,Device,Description, Access");
                                }
                            }
                            else
                            {
                                if (dt.Rows[index]["USERNAME"].ToString() != dt.Rows[index - 1]["USERNAME"].ToString())
                                {
                                    sb.AppendLine("    UserName: " + dt.Rows[index]["USERNAME"].ToString());
                                }
                                if (dt.Rows[index]["COMPUTERNAME"].ToString() != dt.Rows[index - 1]["COMPUTERNAME"].ToString())
                                {
                                    sb.AppendLine("    ComputerName: " + dt.Rows[index]["COMPUTERNAME"].ToString());
                                    sb.AppendLine(" , ,Device Group,Device,Description, Access");
                                }
                            }

                        }
                        else
                        {
                            sb.AppendLine("  ");
                            sb.AppendLine("GroupName: " + dt.Rows[index]["COMPUTERGROUPNAME"].ToString());
                            sb.AppendLine("ComputerName: " + dt.Rows[index]["COMPUTERNAME"].ToString());
                            sb.AppendLine("UserName: " + dt.Rows[index]["USERNAME"].ToString());
                            sb.AppendLine("DeviceName: " + dt.Rows[index]["DEVICE_NAME"].ToString());

                            sb.AppendLine(" , ,Device Group,Device,Description, Access");
                        }
                      
                        // The running number restarts at 1 after any row with a blank category, as
                        // traced in the USB writer.
                        ValidateCellData(dt.Rows[index]["DEVICE_CATEGORY"], wordIndex, out wordIndex, out isStringEmpty);
                        headValue = !isStringEmpty ? wordIndex.ToString() : " ";
                        categoryValue = !isStringEmpty ? dt.Rows[index]["DEVICE_CATEGORY"].ToString() : "No data to display";
                        sb.AppendLine("   ," + headValue + "," +
                                        categoryValue + "," +
                                      dt.Rows[index]["DEVICE_TYPE"].ToString() + "," +
                                      dt.Rows[index]["DEVICE_NAME"].ToString() + "," +
                                      dt.Rows[index]["DEVICE_PERMISSION"].ToString());
                    }
                    File.WriteAllText(filePath, sb.ToString());
                    MessageBox.Show("The report has been save to: " + filePath, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {

                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);

            }
        }
        /// <summary>
        /// Writes the top-N result as a flat CSV: one heading line built from the column names,
        /// then one line per row with every value wrapped in double quotes. The title lines use
        /// AppendLine, while the heading and data lines end with \n.
        /// </summary>
        private void generateCSVFile_TopNReport(DataSet dataSet, string strHeader)
        {
            string filePath = "";
            SaveFileDialog sfd = new SaveFileDialog();
            StringBuilder sb = new StringBuilder();
            DataTable dt = new DataTable();
            try
            {
                sfd.Filter = "CSV Files (*.csv)|*.csv";
                sfd.FileName = strHeader;
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    filePath = sfd.FileName;
                    sb.AppendLine("           " + strHeader);
                    sb.AppendLine(" ");
                    sb.AppendLine(" ");

                    // The last column gets the line break instead of a comma; with columns A, B
                    // and C the heading is A,B,C.
                    for (int index = 0; index < dataSet.Tables[0].Columns.Count; index++)
                    {
                        sb.Append(dataSet.Tables[0].Columns[index].ColumnName);
                        sb.Append((index == dataSet.Tables[0].Columns.Count - 1) ? "\n" : ",");
                    }
                    // Every row is written with all columns in table order, with no grouping or
                    // sorting applied here.
                    foreach (DataRow item in dataSet.Tables[0].Rows)
                    {
                        for (int index = 0; index < dataSet.Tables[0].Columns.Count; index++)
                        {
                            // Example: a row holding PC1 and 5 becomes "PC1","5".
                            sb.Append("\"" + item[index].ToString() + "\"");
                            sb.Append((index == dataSet.Tables[0].Columns.Count - 1) ? "\n" : ",");
                        }
                    }
                    File.WriteAllText(filePath, sb.ToString());

                    MessageBox.Show("The report has been save to: " + filePath, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {

                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);

            }
        }
        /// <summary>
        /// Reports whether a cell has text and advances a counter. iCounter becomes iCounter_In + 1
        /// for a non-null, non-whitespace value and 0 otherwise, with IsStringEmpty set to match.
        /// Example: iCounter_In 4 with "X" gives 5 and false; with "  " it gives 0 and true.
        /// DBNull.Value converts to an empty string, so it counts as empty.
        /// </summary>
        private void ValidateCellData(Object cellCheck, int iCounter_In, out int iCounter, out bool IsStringEmpty)
        {
            // Both out values get their defaults before the try, so they are assigned even if
            // ToString throws.
            IsStringEmpty = true;
            iCounter = 0;
            try
            {
                if (cellCheck!=null && !string.IsNullOrWhiteSpace(cellCheck.ToString()))
                {
                    iCounter = iCounter_In + 1;
                    IsStringEmpty = false;
                }
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
            }
        }
        //Delete Device History
        public int RemoveDeviceHistory(String strCondition, int intMode, clsCustomTime objclsCustomTime)
        {
            // Runs DEVICE_LOG_REMOVE_AP with the caller's condition, intMode as @CUSTOM_TYPE and
            // the weekday strings, and returns the scalar it yields as an int. A result of 0 comes
            // back both for a zero scalar and after any logged failure.
            int rowAffected = 0;
            obviTor objSPParameters;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();
                objSPParameters.InsertParam("@STRCONDITION", strCondition);
                objSPParameters.InsertParam("@CUSTOM_TYPE", Convert.ToString(intMode));
                // The weekday strings are built with report type 4, a fixed value rather than one
                // the caller supplies.
                objSPParameters.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery((int)weekDays.SUNDAY, 4).ToString());
                objSPParameters.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery((int)weekDays.MONDAY, 4).ToString());
                objSPParameters.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery((int)weekDays.TUESDAY, 4).ToString());
                objSPParameters.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery((int)weekDays.WEDNESDAY, 4).ToString());
                objSPParameters.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery((int)weekDays.THURSDAY, 4).ToString());
                objSPParameters.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery((int)weekDays.FRIDAY, 4).ToString());
                objSPParameters.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery((int)weekDays.SATURDAY, 4).ToString());
                // A null scalar converts to 0. A non-numeric or DBNull scalar throws, is caught,
                // and also leaves 0.
                rowAffected = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("DEVICE_LOG_REMOVE_AP", objSPParameters));
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objSPParameters = null;
            }
            return rowAffected;
        }

        /// <summary>
        /// Runs DEVICE_GET_COMPUTER_ID_AP with a rewritten condition and returns the result through
        /// the shared dt field. If the query throws, the empty table created first is returned, so
        /// that path gives a table with no rows rather than null.
        /// </summary>
        public DataTable GetComputer_ID_DeviceHistory(String strCondition, int intMode)
        {
            dt = new DataTable();
            obviTor objSPParameters;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();
                // Every occurrence of "DLT" in the condition is replaced by "CUT" (case-sensitive)
                // before sending; the rest of the text is left as it is.
                objSPParameters.InsertParam("@STRCONDITION", strCondition.Replace("DLT", "CUT"));
                objSPParameters.InsertParam("@CUSTOM_TYPE", Convert.ToString(intMode));
                dt = objDB.SearchStoredProcedureDataTable("DEVICE_GET_COMPUTER_ID_AP", objSPParameters);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objSPParameters = null;
            }
            return dt;
        }

        // Set Enable Device Report
        public void UpdateEnableDeviceReport(String strGroupID, int intEnableDeviceReport, int intEnableUSBReport)
        {
            // Stores the device-report flag for one group through GROUP_SET_ENABLE_DEVICE_REPORT,
            // sending the group id and the flag as text. Failures are only logged, so the caller
            // cannot tell whether the update happened.
            obviTor objSPParameters;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();
                objSPParameters.InsertParam("@GROUP_ID", Convert.ToString(strGroupID));
                objSPParameters.InsertParam("@ENABLE_DEVICE_REPORT", Convert.ToString(intEnableDeviceReport));
                objDB.ExecuteStoredProcedure("GROUP_SET_ENABLE_DEVICE_REPORT", objSPParameters);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objSPParameters = null;
            }
        }

        // Check Enable Device Report
        public int GetEnableDeviceReport(String strGroupID)
        {
            // Reads the group's device-report flag as an int. A null, blank or non-numeric result,
            // and any failure, all give 0.
            int retValue = 0;
            object objGroupID = null;
            obviTor objSPParameters;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();
                objSPParameters.InsertParam("@GROUP_ID", Convert.ToString(strGroupID));
                objGroupID = objDB.ExecuteStoredProcedureScalar("GROUP_GET_ENABLE_DEVICE_REPORT", objSPParameters);
                // Example: a scalar of 1 converts to 1; an empty string fails the trimmed check
                // and leaves 0.
                if (objGroupID != null && objGroupID.ToString().Trim() != "")
                {
                    retValue = Convert.ToInt32(objGroupID);
                }
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objSPParameters = null;
            }
            return retValue;
        }


        /// <summary>
        /// Returns the group's report options from GROUP_GET_AP_REPORT_OPTIONS_AP through the
        /// shared dt field. If the query throws, the empty table created first is returned.
        /// </summary>
        public DataTable GetDeviceReportOptions(String strGroupID)
        {
            dt = new DataTable();
            obviTor objSPParameters;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();
                objSPParameters.InsertParam("@GROUP_ID", Convert.ToString(strGroupID));
                dt = objDB.SearchStoredProcedureDataTable("GROUP_GET_AP_REPORT_OPTIONS_AP", objSPParameters);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objSPParameters = null;
            }
            return dt;
        }
        /// <summary>
        /// Writes the device-report and USB-report flags for a group in one
        /// GROUP_SET_AP_REPORT_OPTIONS_AP call; failures are logged only.
        /// </summary>
        public void UpdateEnableDeviceReportOptions(String strGroupID, int intEnableDeviceReport, int intEnableUSBReport)
        {
            obviTor objSPParameters;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objSPParameters = new obviTor();
                objSPParameters.InsertParam("@GROUP_ID", Convert.ToString(strGroupID));
                objSPParameters.InsertParam("@ENABLE_DEVICE_REPORT", Convert.ToString(intEnableDeviceReport));
                objSPParameters.InsertParam("@ENABLE_USB_REPORT", Convert.ToString(intEnableUSBReport));
                objDB.ExecuteStoredProcedure("GROUP_SET_AP_REPORT_OPTIONS_AP", objSPParameters);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objSPParameters = null;
            }
        }

        /// <summary>
        /// Decides whether a report of recordCount rows should go ahead. CSV output always
        /// proceeds, while a viewer report asks for confirmation only when the estimated page count
        /// exceeds 3000. Any exception returns false, which cancels the report.
        /// </summary>
        private bool displayReportMessage(int recordCount, int rptType)
        {
            bool retValue = true;
            try
            {
                if (Config.isCSVFileFormat)
                {
                    retValue = true;
                }
                else
                {
                    int totalPages;
                    // Rows per page are 18 for rptType 0 and 32 for any other value.
                    int maxFileRecords = (rptType == 0) ? 18 : 32;
                    // Integer division rounds down. Example with rptType 0: 54,000 rows give 3000
                    // pages and no prompt; 54,018 rows give 3001 pages, and the user is asked.
                    totalPages = (recordCount / maxFileRecords);

                    // The && short-circuits, so the dialog only appears above 3000 pages;
                    // answering Yes keeps the default true.
                    if ((totalPages > 3000) && MessageBox.Show("This report will generate over " + totalPages + " pages, which could crash the system resources. Would you like to continue?", "AccessPatrol", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                    {
                        retValue = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Treating a failure as a refusal means the caller ends the report instead of
                // rendering a possibly huge result.
                retValue = false;
                APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);

            }
            return retValue;
        }
    }
}
