using System;
using Microsoft.VisualBasic;

namespace QuavaTia.galteRen
{
	/// <summary>
	/// The period and hours of a scheduled report: the date condition, the hour condition of each
	/// weekday (a 24-character mask per day, '1' for a chosen hour) and the titles.
	/// </summary>
	public class clsCustomTime
	{
		public DateTime dtStartDate = DateTime.MinValue;
		public DateTime dtEndDate = DateTime.MinValue;
		public string strDateTitle = "";
		public string strTimeTitle = "";
		public string strDateTitleApp = null;
		// Sunday to Saturday.
		protected string[] m_arrTimeSpan = new string[] { "", "", "", "", "", "", "" };

		/// <summary>
		/// The time column the conditions test.
		/// </summary>
		protected virtual string strTimeColumn
		{
			get { return "VISITED_TIME"; }
		}

		/// <summary>
		/// Period values of the report profiles: 0 all, 1 today, 2 last 7 days, 3 last month, 4
		/// custom, 5 yesterday.
		/// </summary>
		protected virtual int getPeriod(int intReportPeriod)
		{
			return intReportPeriod;
		}

		/// <summary>
		/// Sets the dates and titles of the period (custom periods keep the given dates) and the
		/// hour masks from the profile's 168-character span; an empty span selects every hour.
		/// </summary>
		public void SetTitles(int intReportPeriod, DateTime dtStart, DateTime dtEnd, string strTimeSpan)
		{
			if (strTimeSpan == null || strTimeSpan.Length < 168)
			{
				strTimeSpan = new string('1', 168);
			}
			for (int i = 0; i < 7; i++)
			{
				m_arrTimeSpan[i] = strTimeSpan.Substring(i * 24, 24);
			}
			switch (getPeriod(intReportPeriod))
			{
				case 1:
					dtStartDate = DateTime.Today;
					dtEndDate = DateTime.MinValue;
					break;
				case 2:
					dtStartDate = DateTime.Today.AddDays(-6);
					dtEndDate = DateTime.Today;
					break;
				case 3:
					dtStartDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
					dtEndDate = dtStartDate.AddMonths(1).AddDays(-1);
					break;
				case 4:
					dtStartDate = dtStart.Date;
					dtEndDate = dtEnd.Date;
					break;
				case 5:
					dtStartDate = DateTime.Today.AddDays(-1);
					dtEndDate = DateTime.MinValue;
					break;
				default:
					dtStartDate = DateTime.MinValue;
					dtEndDate = DateTime.MinValue;
					break;
			}
			if (dtStartDate == DateTime.MinValue)
			{
				strDateTitle = "All dates";
			}
			else if (dtEndDate == DateTime.MinValue)
			{
				strDateTitle = Strings.Format(dtStartDate, Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern);
			}
			else
			{
				strDateTitle = Strings.Format(dtStartDate, Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern) + "  to  " + Strings.Format(dtEndDate, Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern);
			}
			strDateTitleApp = strDateTitle;
			strTimeTitle = strTimeSpan.IndexOf('0') < 0 ? "" : "Custom hours";
		}

		/// <summary>
		/// "CAST(VISITED_TIME AS DATE) BETWEEN 'start' AND 'end'", "= 'day'" for one day, "" for
		/// all dates; dates as MM/dd/yyyy.
		/// </summary>
		public string getDateQuery()
		{
			if (dtStartDate == DateTime.MinValue)
			{
				return "";
			}
			if (dtEndDate == DateTime.MinValue)
			{
				return "CAST(" + strTimeColumn + " AS DATE) = '" + dtStartDate.ToString("MM/dd/yyyy", Config.g_englishCulture) + "'";
			}
			return "CAST(" + strTimeColumn + " AS DATE) BETWEEN '" + dtStartDate.ToString("MM/dd/yyyy", Config.g_englishCulture) + "' AND '" + dtEndDate.ToString("MM/dd/yyyy", Config.g_englishCulture) + "'";
		}

		/// <summary>
		/// The condition of one weekday (0 Sunday to 6 Saturday): "" when no hour of it is chosen,
		/// the weekday test alone when all are, else the weekday test and " AND (" the chosen hour
		/// ranges ")".
		/// </summary>
		public string getCustomQuery(int intDayIndex, int intReportType)
		{
			string strSpan = intDayIndex >= 0 && intDayIndex <= 6 ? m_arrTimeSpan[intDayIndex] : "";
			string strQuery = "";
			string strRanges = "";
			int intStart = -1;
			if (strSpan.Length != 24 || strSpan.IndexOf('1') < 0)
			{
				return "";
			}
			strQuery = (EvnoLor.gwConfig.g_chkdbFBorSQL == 1 ? "DATEPART(DW, " + strTimeColumn + ")=" + (intDayIndex + 1) : "EXTRACT(WEEKDAY FROM " + strTimeColumn + ")=" + intDayIndex);
			if (strSpan.IndexOf('0') < 0)
			{
				return strQuery;
			}
			for (int i = 0; i <= 24; i++)
			{
				if (i < 24 && strSpan[i] == '1')
				{
					if (intStart < 0)
					{
						intStart = i;
					}
				}
				else if (intStart >= 0)
				{
					strRanges += (strRanges == "" ? "" : " OR ") + "(CAST(" + strTimeColumn + " AS TIME) >= '" + getTime(intStart) + "' AND CAST(" + strTimeColumn + " AS TIME) < '" + getTime(i) + "')";
					intStart = -1;
				}
			}
			return strQuery + " AND (" + strRanges + ")";
		}

		/// <summary>
		/// Hour slot i as HH:mm:ss (24 gives 23:59:59).
		/// </summary>
		private static string getTime(int i)
		{
			return Convert.ToDateTime(clsTime.getTime(i), Config.g_englishCulture).ToString("HH:mm:ss");
		}
	}
}
