/*
 * Turns a report period and a per-weekday hour selection into SQL filter fragments on ACCESS_TIME
 * and into display titles. SetTitles runs first: it fills dtStartDate and dtEndDate, the seven
 * 24-character hour masks in objCustTime and the date and time titles, but for CUSTOM it leaves
 * the dates and masks as they stand and writes only titles. getDateQuery then reads the two dates.
 * getCustomQuery reads one weekday's mask, has FormCustomQuery turn runs of selected hours into
 * time ranges, and adds a weekday test whose syntax depends on EvnoLor.gwConfig.g_chkdbFBorSQL.
 * Errors are logged through APAddin.SendLogToConsole and swallowed, so callers receive whatever
 * string had been built, often an empty one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using Microsoft.VisualBasic;
namespace PelmeRix {
	public class clsCustomTime {
		
		/// <summary>
		/// Seven hour masks, one per weekday. Character i being '1' selects hour slot i, as
		/// FormCustomQuery reads them.
		/// </summary>
		public custTime objCustTime;
		/// <summary>
		/// DateTime.MinValue means unset here. getDateQuery adds no date filter when the start is
		/// MinValue and tests a single day when only the end is MinValue.
		/// </summary>
		public DateTime dtStartDate;
		public DateTime dtEndDate;
		/// <summary>
		/// Created and released inside GetDateRange_All only.
		/// </summary>
		private EvnoLor.ExecuteQueries objDB;
		public string strDateTitle = "";
		public string strTimeTitle = "";

		/// <summary>
		/// Empty strings, as set by the constructor, fail the 24-character check in getCustomQuery,
		/// so that day adds no filter.
		/// </summary>
		public struct custTime {			
			public string Sunday;
			public string Monday;
			public string Tuesday;
			public string Wednesday;
			public string Thursday;
			public string Friday;
			public string Saturday;
		}		

		/// <summary>
		/// The report periods SetTitles takes.
		/// </summary>
		public static class Show {
			public const int ALL = 0, TODAY = 1, YESTERDAY = 2, LAST_WEEK = 3, LAST_MONTH = 4, CUSTOM = 5;
		}

		public clsCustomTime() {
			System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
			// The '/' in a custom format takes the current culture's date separator, which is why
			// the culture is fixed first. Round-tripping MinValue through that text yields
			// DateTime.MinValue again, the unset marker.
			dtStartDate = Convert.ToDateTime(DateTime.MinValue.ToString("MM/dd/yyyy"));
			dtEndDate = Convert.ToDateTime(DateTime.MinValue.ToString("MM/dd/yyyy"));
			objCustTime.Sunday = "";
			objCustTime.Monday = "";
			objCustTime.Tuesday = "";
			objCustTime.Wednesday = "";
			objCustTime.Thursday = "";
			objCustTime.Friday = "";
			objCustTime.Saturday = "";
		}

		public string getDateQuery() {
			string strQuery = "";
			try {
				// Set again because the '/' in "MM/dd/yyyy" below is replaced by the thread
				// culture's date separator.
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
				if (dtStartDate != DateTime.MinValue) {
					if (dtEndDate != DateTime.MinValue) {
						// BETWEEN includes both end dates, and comparing CAST(... AS DATE) ignores
						// the time of day on both sides.
						strQuery = "CAST(ACCESS_TIME AS DATE) BETWEEN '" + dtStartDate.ToString("MM/dd/yyyy") + "' AND '" + dtEndDate.ToString("MM/dd/yyyy") + "'";
					} else {
						strQuery = "CAST(ACCESS_TIME AS DATE) = '" + dtStartDate.ToString("MM/dd/yyyy") + "'";
					}
				}
			} catch (Exception exc) {
				// The exception is logged with its HRESULT and stack trace and not rethrown, so
				// the method returns the string it had so far.
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
			}
		   
			return strQuery;
		}

		public string getCustomQuery(int intDayIndex, int intReportType) {
			string strQuery = "";
			string strCustTime = "";
			try {
				// Index 0 is Sunday through 6 for Saturday. Any other value leaves strCustTime
				// empty, which fails the length check and yields an empty string.
				switch (intDayIndex) {
					case 0:
						strCustTime = objCustTime.Sunday;
						break;
					case 1:
						strCustTime = objCustTime.Monday;
						break;
					case 2:
						strCustTime = objCustTime.Tuesday;
						break;
					case 3:
						strCustTime = objCustTime.Wednesday;
						break;
					case 4:
						strCustTime = objCustTime.Thursday;
						break;
					case 5:
						strCustTime = objCustTime.Friday;
						break;
					case 6:
						strCustTime = objCustTime.Saturday;
						break;
				}

				// Only a full 24-character mask is used. A mask with no '1' matches neither branch
				// and returns an empty string, which is how TODAY and YESTERDAY leave out every
				// weekday and hour filter.
				if (strCustTime.Length == 24) {
					if (IsAllDaySelected(strCustTime)) {
                        // For report types 8 and 9, a full day gives only FormCustomQuery's
                        // time-range clause and no weekday test. For other types, a full day gives
                        // only the weekday test, with no leading AND.
                        if (intReportType == 9 || intReportType == 8)
                        {
                            strQuery += FormCustomQuery(strCustTime, intReportType);
                        }
                        else
                        {
                            string strInterBase;
                            strInterBase = (EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? "DATEPART(DW, ACCESS_TIME)=" : "EXTRACT(WEEKDAY FROM ACCESS_TIME)=";
                            // Worked example: Monday is index 1. It gives DATEPART(DW,
                            // ACCESS_TIME)=2 when g_chkdbFBorSQL is 1 and EXTRACT(WEEKDAY FROM
                            // ACCESS_TIME)=1 otherwise; the +1 shifts to DATEPART numbering, which
                            // starts at 1.
                            strQuery += strInterBase + ((EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? intDayIndex + 1 : intDayIndex);
                        }
                    }  else if (IsDaySelected(strCustTime)) {
                        string strInterBase;
                        strInterBase = (EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? "DATEPART(DW, ACCESS_TIME)=" : "EXTRACT(WEEKDAY FROM ACCESS_TIME)=";
                        strQuery += strInterBase + ((EvnoLor.gwConfig.g_chkdbFBorSQL == 1) ? intDayIndex + 1 : intDayIndex);
                       
                        // FormCustomQuery's output begins with " AND (", so it joins directly onto
                        // the weekday test, for example EXTRACT(WEEKDAY FROM ACCESS_TIME)=1 AND
                        // ((...)).
                        strQuery += FormCustomQuery(strCustTime, intReportType);
                    }
				}
			} catch (Exception exc) {
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
			}
		   
			return strQuery;
		}

		/// <summary>
		/// Maps a column index to a 12-hour clock string. Indexes 0 to 23 give each full hour, 24
		/// gives 11:59:59 PM as the end of the day, and any other index gives an empty string.
		/// </summary>
		private string getTime(int intColIndex) {
			string strTime = "";
			try {
				if (intColIndex == 0) {
					strTime = "12:00:00 AM";
				} else if (intColIndex == 1) {
					strTime = "1:00:00 AM";
				} else if (intColIndex == 2) {
					strTime = "2:00:00 AM";
				} else if (intColIndex == 3) {
					strTime = "3:00:00 AM";
				} else if (intColIndex == 4) {
					strTime = "4:00:00 AM";
				} else if (intColIndex == 5) {
					strTime = "5:00:00 AM";
				} else if (intColIndex == 6) {
					strTime = "6:00:00 AM";
				} else if (intColIndex == 7) {
					strTime = "7:00:00 AM";
				} else if (intColIndex == 8) {
					strTime = "8:00:00 AM";
				} else if (intColIndex == 9) {
					strTime = "9:00:00 AM";
				} else if (intColIndex == 10) {
					strTime = "10:00:00 AM";
				} else if (intColIndex == 11) {
					strTime = "11:00:00 AM";
				} else if (intColIndex == 12) {
					strTime = "12:00:00 PM";
				} else if (intColIndex == 13) {
					strTime = "1:00:00 PM";
				} else if (intColIndex == 14) {
					strTime = "2:00:00 PM";
				} else if (intColIndex == 15) {
					strTime = "3:00:00 PM";
				} else if (intColIndex == 16) {
					strTime = "4:00:00 PM";
				} else if (intColIndex == 17) {
					strTime = "5:00:00 PM";
				} else if (intColIndex == 18) {
					strTime = "6:00:00 PM";
				} else if (intColIndex == 19) {
					strTime = "7:00:00 PM";
				} else if (intColIndex == 20) {
					strTime = "8:00:00 PM";
				} else if (intColIndex == 21) {
					strTime = "9:00:00 PM";
				} else if (intColIndex == 22) {
					strTime = "10:00:00 PM";
				} else if (intColIndex == 23) {
					strTime = "11:00:00 PM";
				} else if (intColIndex == 24) {
					strTime = "11:59:59 PM";
				}
			} catch (FormatException exc) {
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
			}

			return strTime;
		}

		/// <summary>
		/// Scans the mask left to right. It opens a range at the first '1' of a run, closes it at
		/// the next '0', and joins ranges with OR; at the last index it wraps everything as " AND
		/// (...)". An empty or all-zero mask returns an empty string.
		/// </summary>
		private string FormCustomQuery(string strTimeSpan, int intReportType) {
			string strQuery = "";
			string strFromTime = "";
			string strToTime = "";
			string strTime = "CAST(ACCESS_TIME AS TIME) ";
			string strAndTime = "(CAST(ACCESS_TIME AS TIME) >= ";
			string strToCompTime = "CAST(ACCESS_TIME AS TIME) < ";

			try {
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
				for (int indx = 0; indx <= strTimeSpan.Length - 1; indx++) {
					if (strTimeSpan[indx].ToString() == "1") {
						if (strFromTime == "") {
							// Start of a run: the time clsTime.getTime gives for this index,
							// re-formatted as 24-hour HH:mm:ss.
							strFromTime = Convert.ToDateTime(clsTime.getTime(indx)).ToString("HH:mm:ss");
						} else {
							// Inside a run the end is pushed to the time for the following index,
							// so after indexes 8, 9 and 10 the end is the value for 11.
							strToTime = Convert.ToDateTime(clsTime.getTime(indx + 1)).ToString("HH:mm:ss");
						}
					} else {
						if (strFromTime != "" && strToTime != "") {
							// A closed run becomes a half-open range, start inclusive and end
							// exclusive, followed by " OR " for the next range.
							strQuery = strQuery + strAndTime + "'" + strFromTime + "' AND " + strToCompTime + "'" + strToTime + "') OR ";
						} else if (strFromTime != "" && strToTime == "") {
							// A run of a single '1' has no end yet, so the end is the time for the
							// current '0' index, the slot right after it.
							strToTime = Convert.ToDateTime(clsTime.getTime(indx)).ToString("HH:mm:ss");
							strQuery = strQuery + strAndTime + "'" + strFromTime + "' AND " + strToCompTime + "'" + strToTime + "') OR ";
						}

						// Any '0' ends the current run, so the next '1' starts a new range.
						strFromTime = "";
						strToTime = "";
					}

					// At the last index, a run still open is closed with <= instead of <, using
					// the time for index 24 as its end, so the final range includes its end point.
					if (indx == strTimeSpan.Length - 1) {
						if (strFromTime != "" && strToTime != "") {
							strQuery = strQuery + strAndTime + "'" + strFromTime + "' AND " + strTime + "<= '" + strToTime + "')";
						} else if (strFromTime != "" && strToTime == "") {
							strToTime = Convert.ToDateTime(clsTime.getTime(indx + 1)).ToString("HH:mm:ss");
							strQuery = strQuery + strAndTime + "'" + strFromTime + "' AND " + strTime + "<= '" + strToTime + "')";
						} else if (strQuery != "" && strQuery != "") {
							// When the mask ends in '0', the last closed range left a trailing "
							// OR ", which is cut here.
							strQuery = strQuery.Remove(strQuery.LastIndexOf(" OR "));
						}

						if (!string.IsNullOrEmpty(strQuery)) {
							// Trace: a mask with '1' only at 8, 9 and 10 gives " AND
							// ((CAST(ACCESS_TIME AS TIME) >= t8 AND CAST(ACCESS_TIME AS TIME) <
							// t11))", where tN is clsTime.getTime(N) as HH:mm:ss.
							strQuery = " AND (" + strQuery + ")";
						}

						strFromTime = "";
						strToTime = "";
					}
				}
			} catch (Exception exc) {
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
			}

			return strQuery;
		}

		/// <summary>
		/// Fetches the overall log date range through the DEVICE_LOG_GET_DATE_RANGE stored
		/// procedure. SetTitles reads START_DATE and STOP_DATE from the first row of the first
		/// table. On error, the empty DataSet created before the call is returned.
		/// </summary>
		private DataSet GetDateRange_All() {
			DataSet dsSearchResults = null;
            obviTor CustDT;
			try {
				dsSearchResults = new DataSet();
				objDB = new EvnoLor.ExecuteQueries();
				CustDT = new obviTor();
				dsSearchResults = objDB.SearchStoredProcedure("DEVICE_LOG_GET_DATE_RANGE", CustDT);
			} catch (Exception exc) {
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
			} finally {//clean up
				// The query helper lives only for this call, and objDB is reset to null whether or
				// not the call succeeded.
				objDB = null;
				CustDT = null;
			}

			return dsSearchResults;
		}	

		/// <summary>
		/// True only for exactly 24 '1' characters.
		/// </summary>
		private bool IsAllDaySelected(string strDay) {
			bool blnResult = false;
			if (strDay == "111111111111111111111111") {
				blnResult = true;
			}

			return blnResult;
		}

		/// <summary>
		/// True if any hour is selected; an all-zero mask gives false.
		/// </summary>
		private bool IsDaySelected(string strDay) {
			bool blnResult = false;
			if (strDay.Contains("1")) {
				blnResult = true;
			}

			return blnResult;
		}
	   
		/// <summary>
		/// Sets dates, titles and the seven masks for a period constant from Show; an unknown
		/// period changes nothing. Titles use Config.g_cLOCALCULTURE patterns, while the dates are
		/// parsed under the culture set on the thread.
		/// </summary>
		public void SetTitles(int intReportPeriod, int intReportType) {
			DataSet dsDateRange;
			try {
                func.getCultureInfo();
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
				dsDateRange = new DataSet();
				switch (intReportPeriod) {
					case Show.ALL:
						// Dates reset to the unset marker so getDateQuery adds no date filter; the
						// displayed range comes from the log itself.
						dtStartDate = Convert.ToDateTime(DateTime.MinValue.ToString("MM/dd/yyyy"));
						dtEndDate = Convert.ToDateTime(DateTime.MinValue.ToString("MM/dd/yyyy"));
						dsDateRange = GetDateRange_All();
						if (dsDateRange.Tables[0].Rows.Count > 0) {
							// check for empty dates
							if (dsDateRange.Tables[0].Rows[0]["START_DATE"].ToString().Trim() != "" && dsDateRange.Tables[0].Rows[0]["STOP_DATE"].ToString().Trim() != "")
								strDateTitle = Convert.ToDateTime(dsDateRange.Tables[0].Rows[0]["START_DATE"]).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Convert.ToDateTime(dsDateRange.Tables[0].Rows[0]["STOP_DATE"]).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
							else
								strDateTitle = Convert.ToDateTime(DateTime.Now).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + " to " + Convert.ToDateTime(DateTime.Now).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
						} else {
							// With no row, the title falls back to today to today.
							strDateTitle = Convert.ToDateTime(DateTime.Now).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + " to " + Convert.ToDateTime(DateTime.Now).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
						}

						strTimeTitle = "";
						// All hours on every day, so getCustomQuery returns only a weekday test or
						// a full-day range.
						objCustTime.Sunday = "111111111111111111111111";
						objCustTime.Monday = "111111111111111111111111";
						objCustTime.Tuesday = "111111111111111111111111";
						objCustTime.Wednesday = "111111111111111111111111";
						objCustTime.Thursday = "111111111111111111111111";
						objCustTime.Friday = "111111111111111111111111";
						objCustTime.Saturday = "111111111111111111111111";
						break;
					case Show.TODAY:
						dtStartDate = DateAndTime.Now;
						// Single day: getDateQuery tests equality on the start date only.
						dtEndDate = DateTime.MinValue;
						strDateTitle = Convert.ToDateTime(dtStartDate).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
						strTimeTitle = "";
						// All-zero masks make getCustomQuery return empty for every day, so no
						// weekday or hour filter is added.
						objCustTime.Sunday = "000000000000000000000000";
						objCustTime.Monday = "000000000000000000000000";
						objCustTime.Tuesday = "000000000000000000000000";
						objCustTime.Wednesday = "000000000000000000000000";
						objCustTime.Thursday = "000000000000000000000000";
						objCustTime.Friday = "000000000000000000000000";
						objCustTime.Saturday = "000000000000000000000000";
						break;
					case Show.YESTERDAY:
						dtStartDate = DateAndTime.Now.AddDays(-1);
						dtEndDate = DateTime.MinValue;
						strDateTitle = Convert.ToDateTime(dtStartDate).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
						strTimeTitle = "";
						objCustTime.Sunday = "000000000000000000000000";
						objCustTime.Monday = "000000000000000000000000";
						objCustTime.Tuesday = "000000000000000000000000";
						objCustTime.Wednesday = "000000000000000000000000";
						objCustTime.Thursday = "000000000000000000000000";
						objCustTime.Friday = "000000000000000000000000";
						objCustTime.Saturday = "000000000000000000000000";
						break;
					case Show.LAST_WEEK:
						// The range runs Config.intNDays back from now up to now; with 7, a run on
						// a Wednesday starts on the previous Wednesday.
						dtStartDate = DateAndTime.Now.AddDays(-Config.intNDays);
						dtEndDate = DateAndTime.Now;
						strDateTitle = Convert.ToDateTime(dtStartDate).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Convert.ToDateTime(dtEndDate).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
						strTimeTitle = "";
						objCustTime.Sunday = "111111111111111111111111";
						objCustTime.Monday = "111111111111111111111111";
						objCustTime.Tuesday = "111111111111111111111111";
						objCustTime.Wednesday = "111111111111111111111111";
						objCustTime.Thursday = "111111111111111111111111";
						objCustTime.Friday = "111111111111111111111111";
						objCustTime.Saturday = "111111111111111111111111";
						break;
					case Show.LAST_MONTH:
						// Subtracting today's day number gives the last day of the previous month.
						// Worked example: on 10 April the end is 31 March, and stepping back to day 1 of
						// that month gives 1 March.
						dtEndDate = DateAndTime.Now.AddDays(-DateAndTime.Now.Day);
						dtStartDate = dtEndDate.AddDays(1 - dtEndDate.Day);
						strDateTitle = Convert.ToDateTime(dtStartDate).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Convert.ToDateTime(dtEndDate).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
						strTimeTitle = "";
						objCustTime.Sunday = "111111111111111111111111";
						objCustTime.Monday = "111111111111111111111111";
						objCustTime.Tuesday = "111111111111111111111111";
						objCustTime.Wednesday = "111111111111111111111111";
						objCustTime.Thursday = "111111111111111111111111";
						objCustTime.Friday = "111111111111111111111111";
						objCustTime.Saturday = "111111111111111111111111";
						break;
					case Show.CUSTOM:
                        // CUSTOM keeps the dates and masks the caller set. Type 8 shows only the
                        // start date and leaves strTimeTitle as it was.
                        if (intReportType == 8)
                        {
                           strDateTitle = Convert.ToDateTime(dtStartDate).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
                        }
                        else
                        {
						strDateTitle = Convert.ToDateTime(dtStartDate).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()) + "  to  " + Convert.ToDateTime(dtEndDate).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString());
						// Both ends of the time title are the current time, formatted with the
						// local long-time pattern.
						strTimeTitle = Convert.ToDateTime(DateAndTime.Now.ToString()).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.LongTimePattern.ToString()) + "  to  " + Convert.ToDateTime(DateAndTime.Now.ToString()).ToString(Config.g_cLOCALCULTURE.DateTimeFormat.LongTimePattern.ToString());
					    }
                        break;
				}
			} catch (Exception exc) {
				APAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(exc) + ": " + exc.Message + Environment.NewLine + exc.StackTrace, 0, true);
			} finally {
				dsDateRange = null;
			}
		}
	}
}
