/*
 * Builds SQL condition fragments and report title strings for a reporting period. The date
 * condition comes from dtStartDate and dtEndDate. The per-weekday condition comes from a
 * 24-character hour mask in which each '1' marks a selected hour slot. SetTitles, NSetTitles or a
 * caller writing the public fields must run first; getDateQuery and getCustomQuery only read what
 * was stored. The global flags Config.g_rptStatus, Config.g_blnDeleteFromAppTable and
 * EvnoLor.gwConfig.g_chkdbFBorSQL choose the date, weekday and time columns and the SQL Server
 * DATEPART or Firebird EXTRACT syntax. Exceptions are logged through BRAddin.SendLogToConsole and
 * not rethrown, so the string methods return whatever they had built so far.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace CalreLix
{
    public class clsCustomTime
    {
        /// <summary>
        /// One hour mask per weekday. getCustomQuery acts only on a mask exactly 24 characters
        /// long; character n stands for hour slot n. Any character other than '1' counts as an
        /// unselected hour.
        /// </summary>
        public struct custTime
        {
            public string Sunday;
            public string Monday;
            public string Tuesday;
            public string Wednesday;
            public string Thursday;
            public string Friday;
            public string Saturday;
        }
        /// <summary>
        /// The constructor sets every day to "". With that value getCustomQuery returns "" for each
        /// day until 24-character masks are assigned.
        /// </summary>
        public custTime objCustTime;

        /// <summary>
        /// DateTime.MinValue means "not set". getDateQuery emits no date filter while dtStartDate
        /// is MinValue. It emits a single-day equality when only dtEndDate is MinValue.
        /// </summary>
        public DateTime dtStartDate;
        public DateTime dtEndDate;
        /// <summary>
        /// Created and cleared inside GetDateRange_All and GetDateRange_App, so it is null between
        /// those calls.
        /// </summary>
        private EvnoLor.ExecuteQueries objDB;
        /// <summary>
        /// Display strings built by SetTitles and NSetTitles with the short date pattern of
        /// Config.g_cLOCALCULTURE. A range is written as two dates joined by "  to  ".
        /// </summary>
        public string strDateTitle = "";
        public string strTimeTitle = "";
        /// <summary>
        /// Filled only by SetTitles period 0. Every other SetTitles period sets it to null, and
        /// NSetTitles leaves it as it was.
        /// </summary>
        public string strDateTitleApp = "";

        /// <summary>
        /// Changing the thread culture here affects all later code on the calling thread.
        /// Formatting MinValue and parsing it back yields MinValue at midnight, the "unset" marker
        /// that getDateQuery checks.
        /// </summary>
        public clsCustomTime()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
            dtStartDate = Convert.ToDateTime(Strings.Format(System.DateTime.MinValue, "MM/dd/yyyy"));
            dtEndDate = Convert.ToDateTime(Strings.Format(System.DateTime.MinValue, "MM/dd/yyyy"));
            objCustTime.Sunday = "";
            objCustTime.Monday = "";
            objCustTime.Tuesday = "";
            objCustTime.Wednesday = "";
            objCustTime.Thursday = "";
            objCustTime.Friday = "";
            objCustTime.Saturday = "";
        }

        /// <summary>
        /// Returns a condition with no leading AND, so the caller joins it. With both dates set the
        /// result is CAST(VISITED_TIME AS DATE) BETWEEN 'start' AND 'end', each date written
        /// MM/dd/yyyy. With only the start set it is = 'start'. g_rptStatus 2 to 5 switches the
        /// column to ALTV.APP_DATE. An unset start returns "".
        /// </summary>
        public string getDateQuery()
        {
            string strDateCOndition = "";
            try
            {
                // In a custom format "/" is replaced by the culture's date separator. Fixing the
                // culture first keeps the emitted date text independent of the culture the thread
                // had before.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                // Only dtStartDate decides whether any filter is produced. An end date set without
                // a start date is ignored.
                if ((dtStartDate != System.DateTime.MinValue))
                {
                    if ((dtEndDate != System.DateTime.MinValue))
                    {
                        if (Config.g_rptStatus == 2 || Config.g_rptStatus == 3 || Config.g_rptStatus == 4 || Config.g_rptStatus == 5)
                            strDateCOndition = "CAST(ALTV.APP_DATE AS DATE) BETWEEN '" + Strings.Format(dtStartDate, "MM/dd/yyyy") + "' AND '" + Strings.Format(dtEndDate, "MM/dd/yyyy") + "'";
                        else
                            strDateCOndition = "CAST(VISITED_TIME AS DATE) BETWEEN '" + Strings.Format(dtStartDate, "MM/dd/yyyy") + "' AND '" + Strings.Format(dtEndDate, "MM/dd/yyyy") + "'";
                    }
                    else
                    {
                        if (Config.g_rptStatus == 2 || Config.g_rptStatus == 3 || Config.g_rptStatus == 4 || Config.g_rptStatus == 5)
                            strDateCOndition = "CAST(ALTV.APP_DATE AS DATE) = '" + Strings.Format(dtStartDate, "MM/dd/yyyy") + "'";
                        else
                            strDateCOndition = "CAST(VISITED_TIME AS DATE) = '" + Strings.Format(dtStartDate, "MM/dd/yyyy") + "'";
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }

            return strDateCOndition;
        }

        /// <summary>
        /// intDayIndex runs 0 = Sunday to 6 = Saturday. Any other value leaves the mask at "" and
        /// the method returns "". For the two graph report types the result is FormCustomQuery's
        /// "start#end" list rather than SQL.
        /// </summary>
        public string getCustomQuery(int intDayIndex, int intReportType)
        {
            string strCondition = "";
            string strFinalTImespan = "";
            try
            {
                int intRptType = intReportType;
                switch (intDayIndex)
                {
                    case 0:
                        strFinalTImespan = objCustTime.Sunday;
                        break;
                    case 1:
                        strFinalTImespan = objCustTime.Monday;
                        
                        break;
                    case 2:
                        strFinalTImespan = objCustTime.Tuesday;
                        break;
                    case 3:
                        strFinalTImespan = objCustTime.Wednesday;
                        break;
                    case 4:
                        strFinalTImespan = objCustTime.Thursday;
                        break;
                    case 5:
                        strFinalTImespan = objCustTime.Friday;
                        break;
                    case 6:
                        strFinalTImespan = objCustTime.Saturday;
                        break;
                }

                // A mask of any other length, including the constructor's "", yields "".
                if ((strFinalTImespan.Length == 24))
                {
                    // All 24 hours selected: SQL report types need only the weekday test, because
                    // no time-of-day range would narrow the result.
                    if (IsAllDaySelected(strFinalTImespan))
                    {
                        // Graph report types get FormCustomQuery's list of time pairs instead of a
                        // weekday condition.
                        if (intReportType == Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay)
                            || intReportType == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing))

                            strCondition += FormCustomQuery(strFinalTImespan, intRptType);
                        else if (Config.g_rptStatus == 2 || Config.g_rptStatus == 3 || Config.g_rptStatus == 4 || Config.g_rptStatus == 5)
                        {
                            // g_chkdbFBorSQL == 1 selects SQL Server DATEPART syntax, and anything
                            // else selects Firebird EXTRACT. intDayIndex is 0 = Sunday, matching the
                            // switch above, and is shifted by one for DATEPART, which counts from 1.
                            string day = (EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? "DATEPART(DW, ALTV.APP_DATE)=" : "EXTRACT(WEEKDAY FROM ALTV.APP_DATE)=";
                            strCondition = strCondition + day + ((EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? intDayIndex + 1 : intDayIndex);
                        }
                        else if (Config.g_blnDeleteFromAppTable)
                        {
                            // Same weekday test against ALT.APP_DATE. This branch is used when
                            // Config.g_blnDeleteFromAppTable is set and g_rptStatus is outside 2
                            // to 5.
                            string day = (EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? "DATEPART(DW, ALT.APP_DATE)=" : "EXTRACT(WEEKDAY FROM ALT.APP_DATE)=";
                            strCondition = strCondition + day + ((EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? intDayIndex + 1 : intDayIndex);
                        }
                        else
                        {
                            // Otherwise the test is on VISITED_TIME. For example, Sunday gives
                            // DATEPART(DW, VISITED_TIME)=1 on SQL Server and EXTRACT(WEEKDAY FROM
                            // VISITED_TIME)=0 on Firebird.
                            string day = (EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? "DATEPART(DW, VISITED_TIME)=" : "EXTRACT(WEEKDAY FROM VISITED_TIME)=";
                            strCondition = strCondition + day + ((EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? intDayIndex + 1 : intDayIndex);
                        }

                    }
                    else if (IsDaySelected(strFinalTImespan))
                    {
                        // Some but not all hours selected. A mask with no '1' at all matches
                        // neither branch, so that day contributes "".
                        if ((intReportType == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing))
                            | (intReportType == Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay)))

                            strCondition += FormCustomQuery(strFinalTImespan, intRptType);
                        else if (Config.g_rptStatus == 2 || Config.g_rptStatus == 3 || Config.g_rptStatus == 4 || Config.g_rptStatus == 5)
                        {
                            string day = (EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? "DATEPART(DW, ALTV.APP_DATE)=" : "EXTRACT(WEEKDAY FROM ALTV.APP_DATE)=";
                            strCondition = strCondition + day + ((EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? intDayIndex + 1 : intDayIndex);
                            // FormCustomQuery always writes its ranges on VISITED_TIME, so
                            // app-table reports rewrite that column to the hour column. The
                            // fragment begins with " AND (", which is why it can follow the
                            // weekday test directly.
                            strCondition += FormCustomQuery(strFinalTImespan, intRptType).Replace("VISITED_TIME", "ALTV.APP_HOUR").ToString();
                        }
                        else if (Config.g_blnDeleteFromAppTable)
                        {
                            string day = (EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? "DATEPART(DW, ALT.APP_DATE)=" : "EXTRACT(WEEKDAY FROM ALT.APP_DATE)=";
                            strCondition = strCondition + day + ((EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? intDayIndex + 1 : intDayIndex);
                            strCondition += FormCustomQuery(strFinalTImespan, intRptType).Replace("VISITED_TIME", "ALT.APP_HOUR").ToString();
                        }
                        else
                        {
                            string day = (EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? "DATEPART(DW, VISITED_TIME)=" : "EXTRACT(WEEKDAY FROM VISITED_TIME)=";
                            strCondition = strCondition + day + ((EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? intDayIndex + 1 : intDayIndex);
                            // For example, Monday on SQL Server with only slots 9 and 10 set gives
                            // DATEPART(DW, VISITED_TIME)=2 AND ((CAST(VISITED_TIME AS TIME) >=
                            // 'T9' AND CAST(VISITED_TIME AS TIME) < 'T11')). Here Tn is
                            // clsTime.getTime(n) formatted as HH:mm:ss.
                            strCondition += FormCustomQuery(strFinalTImespan, intRptType);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                strFinalTImespan = null;
            }

            return strCondition;
        }

        /// <summary>
        /// Maps slots 0 to 23 to the start of that hour in 12-hour text. Slot 24 maps to "11:59:59
        /// PM", the last second of the day. Any other index returns "".
        /// </summary>
        private string getTime(int intColIndex)
        {
            string tempTime = "";
            try
            {
                if (intColIndex == 0)
                {
                    tempTime = "12:00:00 AM";
                }
                else if (intColIndex == 1)
                {
                    tempTime = "1:00:00 AM";
                }
                else if (intColIndex == 2)
                {
                    tempTime = "2:00:00 AM";
                }
                else if (intColIndex == 3)
                {
                    tempTime = "3:00:00 AM";
                }
                else if (intColIndex == 4)
                {
                    tempTime = "4:00:00 AM";
                }
                else if (intColIndex == 5)
                {
                    tempTime = "5:00:00 AM";
                }
                else if (intColIndex == 6)
                {
                    tempTime = "6:00:00 AM";
                }
                else if (intColIndex == 7)
                {
                    tempTime = "7:00:00 AM";
                }
                else if (intColIndex == 8)
                {
                    tempTime = "8:00:00 AM";
                }
                else if (intColIndex == 9)
                {
                    tempTime = "9:00:00 AM";
                }
                else if (intColIndex == 10)
                {
                    tempTime = "10:00:00 AM";
                }
                else if (intColIndex == 11)
                {
                    tempTime = "11:00:00 AM";
                }
                else if (intColIndex == 12)
                {
                    tempTime = "12:00:00 PM";
                }
                else if (intColIndex == 13)
                {
                    tempTime = "1:00:00 PM";
                }
                else if (intColIndex == 14)
                {
                    tempTime = "2:00:00 PM";
                }
                else if (intColIndex == 15)
                {
                    tempTime = "3:00:00 PM";
                }
                else if (intColIndex == 16)
                {
                    tempTime = "4:00:00 PM";
                }
                else if (intColIndex == 17)
                {
                    tempTime = "5:00:00 PM";
                }
                else if (intColIndex == 18)
                {
                    tempTime = "6:00:00 PM";
                }
                else if (intColIndex == 19)
                {
                    tempTime = "7:00:00 PM";
                }
                else if (intColIndex == 20)
                {
                    tempTime = "8:00:00 PM";
                }
                else if (intColIndex == 21)
                {
                    tempTime = "9:00:00 PM";
                }
                else if (intColIndex == 22)
                {
                    tempTime = "10:00:00 PM";
                }
                else if (intColIndex == 23)
                {
                    tempTime = "11:00:00 PM";
                }
                else if (intColIndex == 24)
                {
                    tempTime = "11:59:59 PM";
                }
            }
            catch (FormatException ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            return tempTime;
        }

        /// <summary>
        /// Scans the mask for runs of consecutive '1' slots and turns each run into a time range.
        /// Tn below means clsTime.getTime(n) formatted as HH:mm:ss. For the graph types the output
        /// is "Ts#Te" pairs joined by commas. For other types it is OR-joined CAST(VISITED_TIME AS
        /// TIME) ranges wrapped as " AND (...)". Each run's lower bound is inclusive. Its upper
        /// bound is exclusive, except for a run that reaches the final slot, which uses &lt;=.
        /// </summary>
        private string FormCustomQuery(string strTimeSpan, int intReportType)
        {
            string strCondition = "";
            string strStartTime = "";
            string strEndTime = "";
            string strCol_VISITED_TIME = "CAST(VISITED_TIME AS TIME) ";
            string strStart_VISIT_Time = "(CAST(VISITED_TIME AS TIME) >= ";
            string strEnd_VISIT_Time = "CAST(VISITED_TIME AS TIME) < ";
            try
            {

                // Fixes the culture so that clsTime.getTime's text parses and HH:mm:ss formats the
                // same way on every machine.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                for (int intCtr = 0; intCtr <= strTimeSpan.Length - 1; intCtr++)
                {
                    // A '1' either opens a run, when no start is held yet, or extends the open
                    // run.
                    if (strTimeSpan[intCtr].ToString() == "1")
                    {
                        if ((strStartTime == ""))
                        {

                            // The run's lower bound is the slot where it opens.
                            strStartTime = Strings.Format(Convert.ToDateTime(clsTime.getTime(intCtr)), "HH:mm:ss");
                        }

                        else
                        {


                            // The upper bound moves to the slot after the current one on each
                            // extra '1'. For example, ones at slots 9 and 10 leave the end at T11.
                            strEndTime = Strings.Format(Convert.ToDateTime(clsTime.getTime(intCtr + 1)), "HH:mm:ss");
                        }

                    }

                    else
                    {
                        // A '0' closes a run of two or more slots, using the end already tracked.
                        // A trailing separator is appended for the next run.
                        if ((strStartTime != "" && strEndTime != ""))
                        {
                            if ((intReportType == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing))
                                | (intReportType == Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay)))

                                strCondition += strStartTime + "#" + strEndTime + ",";

                            else
                                strCondition += strStart_VISIT_Time + "'" + strStartTime + "' AND " +
                                        strEnd_VISIT_Time + "'" + strEndTime + "') OR ";


                        }
                        else if ((strStartTime != "" && strEndTime == ""))
                        {

                            // A run of a single slot never set an end, so the current '0' slot
                            // becomes its exclusive upper bound. For example, a lone '1' at slot
                            // 14 gives T14 to T15.
                            strEndTime = Strings.Format(Convert.ToDateTime(clsTime.getTime(intCtr)), "HH:mm:ss");

                            if ((intReportType == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing))
                                | (intReportType == Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay)))

                                strCondition += strStartTime + "#" + strEndTime + ",";

                            else
                                strCondition += strStart_VISIT_Time + "'" + strStartTime + "' AND " +
                                        strEnd_VISIT_Time + "'" + strEndTime + "') OR ";
                        }

                        // Clearing both bounds after every '0' lets the next '1' open a fresh run.
                        strStartTime = "";
                        strEndTime = "";

                    }

                    // Runs on the last character to close a run that reaches the end and to tidy
                    // the output.
                    if ((intCtr == strTimeSpan.Length - 1))
                    {
                        // A run of two or more slots that reaches the last slot is closed with <=
                        // and no separator. Its end is T24, from the last extension.
                        if ((strStartTime != "" && strEndTime != ""))
                        {

                            if ((intReportType == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing))
                                | (intReportType == Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay)))

                                strCondition += strStartTime + "#" + strEndTime;

                            else
                                strCondition += strStart_VISIT_Time + "'" + strStartTime + "' AND " +
                                                 strCol_VISITED_TIME + "<= '" + strEndTime + "')";
                            
                        }

                        else if ((strStartTime != "" && strEndTime == ""))
                        {

                            // A lone '1' in the last slot takes the slot after it as its bound.
                            strEndTime = Strings.Format(Convert.ToDateTime(clsTime.getTime(intCtr + 1)), "HH:mm:ss");

                            if ((intReportType == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing))
                               | (intReportType == Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay)))

                                strCondition += strStartTime + "#" + strEndTime;

                            else
                                strCondition += strStart_VISIT_Time + "'" + strStartTime + "' AND " + 
                                                strCol_VISITED_TIME + "<= '" + strEndTime + "')";
                        }
                       
                        else if (strCondition == "")
                        {
                            // Nothing was appended, so no run was found. Every type except
                            // BrowsingbyDay gets whole-day bounds T0 and T24.
                            if (intReportType != Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay))
                            {

                                strStartTime = Strings.Format(Convert.ToDateTime(clsTime.getTime(0)), "HH:mm:ss");
                                strEndTime = Strings.Format(Convert.ToDateTime(clsTime.getTime(24)), "HH:mm:ss");
                            }
 

                            // Because | binds tighter than && in C#, this appends only when both
                            // bounds are set and the type is HourlyBrowsing or BrowsingbyDay.
                            // BrowsingbyDay never set the bounds, so only HourlyBrowsing gets
                            // "T0#T24".
                            if ((!(string.IsNullOrEmpty(strStartTime)) & !(string.IsNullOrEmpty(strEndTime))) 
                                && (intReportType == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing))
                                | (intReportType == Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay)))

                                strCondition += strStartTime + "#" + strEndTime;

                        }
                        else if ((strCondition != ""))
                        {
                            // When the last character is '0', the final closed run left a trailing
                            // "," or " OR ", which is removed here.
                            if ((intReportType == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing))
                                | (intReportType == Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay)))

                                strCondition = strCondition.Remove(strCondition.LastIndexOf(","), 1);
                            else
                                strCondition = strCondition.Remove(strCondition.LastIndexOf(" OR "));
                        }

                        // Wraps non-graph output so getCustomQuery can append it after the weekday
                        // test.
                        if (!(string.IsNullOrEmpty(strCondition)) &&
                           !(intReportType == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing)) &
                           !(intReportType == Convert.ToInt32(Config.reportType.Graph_BrowsingbyDay)))
                        {
                            strCondition = " AND (" + strCondition + ")";
                        }

                        strStartTime = "";
                        strEndTime = "";
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            return strCondition;
        }

        /// <summary>
        /// True only for exactly 24 '1' characters.
        /// </summary>
        private bool IsAllDaySelected(string strDay)
        {
            bool blnSelect = false;

            if ((strDay == "111111111111111111111111"))
            {
                blnSelect = true;
            }
            return blnSelect;
        }

        /// <summary>
        /// True when at least one slot is '1'.
        /// </summary>
        private bool IsDaySelected(string strDay)
        {
            bool blnSelect = false;

            if (strDay.Contains("1"))
            {
                blnSelect = true;
            }
            return blnSelect;
        }

        /// <summary>
        /// result starts as an empty DataSet. If the stored procedure call throws, the caller
        /// receives a DataSet with no tables. SetTitles then fails on Tables[0] and jumps to its
        /// own catch, leaving the titles partly set.
        /// </summary>
        private DataSet GetDateRange_All()
        {
            DataSet result = null;
            obviTor objDataTable;

            try
            {
                result = new DataSet();
                objDB = new EvnoLor.ExecuteQueries();
                objDataTable = new obviTor();

                // SetTitles reads START_DATE and STOP_DATE from the first row of the first table.
                result = objDB.SearchStoredProcedure("URL_LOG_GET_DATE_RANGE_BR", objDataTable);

            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
             }
            finally
            {
                objDB = null;
                objDataTable = null;
            }

            return result;
        }

        /// <summary>
        /// Same pattern as GetDateRange_All, for the application log's date range.
        /// </summary>
        private DataSet GetDateRange_App()
        {
            DataSet result = null;
            obviTor objDataTable;

            try
            {
                result = new DataSet();
                objDB = new EvnoLor.ExecuteQueries();
                objDataTable = new obviTor();

                result = objDB.SearchStoredProcedure("APP_LOG_GET_DATE_RANGE_BR", objDataTable);

            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
                objDataTable = null;
            }

            return result;
        }

        /// <summary>
        /// intReportPeriod selects the preset: 0 all data, 1 today, 2 yesterday, 3 last seven days,
        /// 4 previous month, 5 custom. It sets dates, titles and day masks for the later
        /// getDateQuery and getCustomQuery calls. Period 5 and unknown periods keep the dates and
        /// masks already stored.
        /// </summary>
        public void SetTitles(int intReportPeriod, int intReportType)
        {
            DataSet rsRange_All = null;
            DataSet rsRange_App = null;
            string ONEDAYTIMEFORMAT = "000000000000000000000000";
            string TIMEFORMAT = "111111111111111111111111";
            string defaultTime = null;
            try
            {
                // func.getCultureInfo runs before the English culture is forced, so the thread
                // ends up in the English culture.
                func.getCultureInfo();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;

                rsRange_All = new DataSet();
                defaultTime = TIMEFORMAT;

                switch (intReportPeriod)
                {

                    // The dates are reset to MinValue, so getDateQuery adds no date filter. The
                    // titles instead show the logged data's range from the stored procedures.
                    case 0:
                        dtStartDate = System.Convert.ToDateTime(Strings.Format(DateTime.MinValue, "MM/dd/yyyy"));
                        dtEndDate = System.Convert.ToDateTime(Strings.Format(DateTime.MinValue, "MM/dd/yyyy"));
                       
                        rsRange_All = GetDateRange_All();
                        rsRange_App = GetDateRange_App();

                            // When there are no rows, or START_DATE or STOP_DATE is blank, the
                            // title falls back to today's date on both sides.
                            if (rsRange_All.Tables[0].Rows.Count > 0)
                            {
                                if (rsRange_All.Tables[0].Rows[0]["START_DATE"].ToString().Trim() != "" &&
                                    rsRange_All.Tables[0].Rows[0]["STOP_DATE"].ToString().Trim() != "")
                                {
                                    strDateTitle = Strings.Format(Convert.ToDateTime(rsRange_All.Tables[0].Rows[0]["START_DATE"]), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Strings.Format(Convert.ToDateTime(rsRange_All.Tables[0].Rows[0]["STOP_DATE"]), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                                }
                                else
                                {
                                    strDateTitle = Strings.Format(Convert.ToDateTime(DateTime.Now), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Strings.Format(Convert.ToDateTime(DateTime.Now), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                                }
                            }
                            else
                            {
                                strDateTitle = Strings.Format(Convert.ToDateTime(DateTime.Now), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Strings.Format(Convert.ToDateTime(DateTime.Now), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                            }

                        strTimeTitle = "";

                        // The same fallback applies to the application-log title.
                        if (rsRange_App.Tables[0].Rows.Count > 0)
                        {
                            if (rsRange_App.Tables[0].Rows[0]["START_DATE"].ToString().Trim() != "" &&
                                rsRange_App.Tables[0].Rows[0]["STOP_DATE"].ToString().Trim() != "")
                            {
                                strDateTitleApp = Strings.Format(Convert.ToDateTime(rsRange_App.Tables[0].Rows[0]["START_DATE"]), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Strings.Format(Convert.ToDateTime(rsRange_App.Tables[0].Rows[0]["STOP_DATE"]), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                            }
                            else
                            {
                                strDateTitleApp = Strings.Format(Convert.ToDateTime(DateTime.Now), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Strings.Format(Convert.ToDateTime(DateTime.Now), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                            }
                        }
                        else
                        {
                            strDateTitleApp = Strings.Format(Convert.ToDateTime(DateTime.Now), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Strings.Format(Convert.ToDateTime(DateTime.Now), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                        }

                        strTimeTitle = "";
                        // All hours are selected for every day, so getCustomQuery adds no
                        // time-of-day restriction.
                        objCustTime.Sunday = objCustTime.Monday = objCustTime.Tuesday = objCustTime.Wednesday = objCustTime.Thursday = objCustTime.Friday = objCustTime.Saturday = defaultTime;

                        break;

                    // dtEndDate stays MinValue, so getDateQuery emits an equality on today's date.
                    case 1:
                        dtStartDate = DateAndTime.Now;
                        dtEndDate = DateTime.MinValue;

                        strDateTitle = Strings.Format(Convert.ToDateTime(dtStartDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                        
                        strTimeTitle = "";
                        strDateTitleApp = null;
                        // All-zero masks make getCustomQuery return "" for every day, leaving only
                        // the date filter.
                        objCustTime.Sunday = objCustTime.Monday = objCustTime.Tuesday = objCustTime.Wednesday = objCustTime.Thursday = objCustTime.Friday = objCustTime.Saturday = ONEDAYTIMEFORMAT;

                        break;


                    case 2:

                        // Start and end are the same day, so getDateQuery emits a BETWEEN over
                        // that single date.
                        dtStartDate = DateAndTime.Now.AddDays(-1);
                        dtEndDate = dtStartDate;

                        strDateTitle = Strings.Format(Convert.ToDateTime(dtStartDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                        
                        strTimeTitle = "";
                        strDateTitleApp = null;
                        objCustTime.Sunday = objCustTime.Monday = objCustTime.Tuesday = objCustTime.Wednesday = objCustTime.Thursday = objCustTime.Friday = objCustTime.Saturday = ONEDAYTIMEFORMAT;
                        break;


                    case 3:

                        // Seven calendar dates including today. getDateQuery keeps only the date
                        // part, so the time of day does not matter.
                        dtStartDate = DateAndTime.Now.AddDays(-6);
                        dtEndDate = DateAndTime.Now;

                        strDateTitle = Strings.Format(Convert.ToDateTime(dtStartDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Strings.Format(Convert.ToDateTime(dtEndDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                        
                        strTimeTitle = "";
                        strDateTitleApp = null;
                        objCustTime.Sunday = objCustTime.Monday = objCustTime.Tuesday = objCustTime.Wednesday = objCustTime.Thursday = objCustTime.Friday = objCustTime.Saturday = defaultTime;
                        break;


                    case 4:

                        // Subtracting today's day-of-month lands on the last day of the previous
                        // month. Moving back to day 1 of that month then gives the 1st of that
                        // month. For example, from March 15 the range is Feb 1 to Feb 28/29.
                        dtEndDate = DateAndTime.Now.AddDays(-DateAndTime.Now.Day);
                        dtStartDate = dtEndDate.AddDays(1 - dtEndDate.Day);

                        strDateTitle = Strings.Format(Convert.ToDateTime(dtStartDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Strings.Format(Convert.ToDateTime(dtEndDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());                        

                        strTimeTitle = "";
                        strDateTitleApp = null;
                        objCustTime.Sunday = objCustTime.Monday = objCustTime.Tuesday = objCustTime.Wednesday = objCustTime.Thursday = objCustTime.Friday = objCustTime.Saturday = defaultTime;
                        break;

                    // Custom period: dtStartDate, dtEndDate and the masks are used as the caller
                    // set them.
                    case 5:

                        strDateTitleApp = null;

                            if ((intReportType == Convert.ToInt32(Config.reportType.Graph_HourlyBrowsing)))
                            {
                                // The hourly graph shows only the start date. strTimeTitle is left
                                // unchanged in this branch.
                                strDateTitle = Strings.Format(Convert.ToDateTime(dtStartDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                            }
                            else
                            {
                                strDateTitle = Strings.Format(Convert.ToDateTime(dtStartDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Strings.Format(Convert.ToDateTime(dtEndDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                                // Both sides of the time title are the current time, round-tripped
                                // through text and formatted with the local long time pattern.
                                strTimeTitle = Strings.Format(Convert.ToDateTime(DateAndTime.Now.ToString()), Config.g_cLOCALCULTURE.DateTimeFormat.LongTimePattern.ToString()) + "  to  " + Strings.Format(Convert.ToDateTime(DateAndTime.Now.ToString()), Config.g_cLOCALCULTURE.DateTimeFormat.LongTimePattern.ToString());
                            }

                        break;

                    

                    default:

                        // Unknown periods change nothing except strDateTitleApp.
                        strDateTitleApp = null;
                        break;

                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                rsRange_All = null;
                defaultTime = null;
            }
        }

        /// <summary>
        /// A rolling window from intReportPeriod days ago through today. For example, 7 covers
        /// eight calendar dates under getDateQuery's BETWEEN.
        /// </summary>
        public void NSetTitles(int intReportPeriod, int ReportType)
        {
            string DAYHOURTIMEFORMAT = "111111111111111111111111";
            string DAYTIMEFORMAT = "111111111111111111111111";
            string defaultTime = null;
            try
            {
                // Both format strings are 24 '1' characters, so every day gets an all-hours mask
                // whichever branch runs.
                if (Config.g_rptStatus == 5)
                {
                    defaultTime = DAYTIMEFORMAT;
                }
                else
                {
                    defaultTime = DAYHOURTIMEFORMAT;
                }

                // Unlike SetTitles, this does not set the thread culture. getDateQuery sets it
                // again before formatting.
                dtStartDate = DateAndTime.Now.AddDays(-intReportPeriod);
                dtEndDate = DateAndTime.Now;

                strDateTitle = Strings.Format(Convert.ToDateTime(dtStartDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Strings.Format(Convert.ToDateTime(dtEndDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                strTimeTitle = "";
                objCustTime.Sunday = objCustTime.Monday = objCustTime.Tuesday = objCustTime.Wednesday = objCustTime.Thursday = objCustTime.Friday = objCustTime.Saturday = defaultTime;
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                defaultTime = null;
            }
        }

    }
}
