using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.VisualBasic;

namespace QuavaTia.galteRen
{
	/// <summary>
	/// The members of the report generator that its other parts use: the mail components, the
	/// report mode and the CSV, temporary-table and naming helpers.
	/// </summary>
	internal partial class clsReportOptions
	{
		#region components for email
		private Attachment atAttach;
		private MailMessage objEmail;
		private SmtpClient smtpClient;
		private NetworkCredential credentials;
		#endregion

		/// <summary>
		/// True for reports by computer, false for reports by user.
		/// </summary>
		public bool g_blnModePC = true;

		/// <summary>
		/// Generates a scheduled report of a profile and mails it: the report type picks the report
		/// method; the file is named "profile - report - date, time" beside the program (.pdf for
		/// format 0, else .xls; CSV reports name their own file).
		/// </summary>
		public void GenerateReport(Hashtable htHashTable, int intReportType, int intOrder, int intSortType, int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, clsCustomTime objclsCustomTime, bool blnMode, string strEmailAddress, int intOperatorID, int intOperatorRole, int intReportFormat, string strProfileName, int intProfileID, int intOmitNoURLData, int intCategoryType)
		{
			string strUserComp = "";
			bool blnFullUpload = true;
			string strSort = intOrder == 0 ? "ASC" : "DESC";
			string strReportFilePath = "";
			try
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
				g_blnModePC = blnMode;
				if (htHashTable.Count > 0)
				{
					strUserComp = getPCUserCondition(htHashTable, ref blnFullUpload, blnMode);
				}
				strReportFilePath = m_strFilePath + strProfileName + " - " + getReportTypeName(intReportType) + " - " + Strings.Format(DateAndTime.Now.Date, "MMM dd yyyy") + ", " + Strings.Format(DateAndTime.Now, "h.mm tt") + (intReportFormat == 0 ? ".pdf" : ".xls");
				clsEmailLogToFile.WriteFile("Generating " + getReportTypeName(intReportType) + " for " + strEmailAddress, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
				switch ((reportType)intReportType)
				{
					case reportType.TopNDomainsbyHits: TopNDomainsbyHits(strUserComp, intSortType, strSort, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.TopNDomainsbyBrowsingTime: TopNDomainsbyBrowsingTime(strUserComp, intSortType, strSort, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.TotalBrowsingTime: TotalBrowsingTime(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.URL_Category: URLBlockedCategory(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName, intOmitNoURLData); break;
					case reportType.URL_CategorySummary: CategorySummary(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName, intOmitNoURLData); break;
					case reportType.KeywordSearchReport: KeywordSearchReport(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, intOmitNoURLData, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.SocialNetworkActvityReport: SocialNetworkActvityReport(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, intOmitNoURLData, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.EmployeeProductivityReport: EmployeeProductivityReport(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, intOmitNoURLData, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.Graph_HourlyBrowsing: GraphHourlyBrowsing(strUserComp, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.Graph_BrowsingbyDay: GraphBrowsingByDay(strUserComp, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.Graph_Top10ComputersbyBrowsingTime: GraphTop10ComputersByBrowsingTime(strUserComp, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intOperatorID, intOperatorRole, intReportFormat, strProfileName); break;
					case reportType.Graph_Top10UsersbyBrowsingTime: GraphTop10UsersByBrowsingTime(strUserComp, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intOperatorID, intOperatorRole, intReportFormat, strProfileName); break;
					case reportType.Graph_Top10DomainsbyHits: GraphTop10DomainsByHits(strUserComp, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intOperatorID, intOperatorRole, intReportFormat, strProfileName); break;
					case reportType.Graph_Top10DomainsbyBrowsingTime: GraphTop10DomainsByBrowsingTime(strUserComp, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intOperatorID, intOperatorRole, intReportFormat, strProfileName); break;
					case reportType.BandwidthMonitoring: BandwidthMonitoring(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName, intOmitNoURLData); break;
					case reportType.BandwidthSummary: BandwidthSummary(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName, intOmitNoURLData); break;
					case reportType.BandwidthTotalSummary: BandwidthTotalSummary(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.ApplicationTrackingSummary: ApplicationTrackingSummary(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, intOmitNoURLData, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intProfileID, intReportFormat, strProfileName); break;
					case reportType.UsageActivityBySpecificApplication: ActivityBySpecificAPPs(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intProfileID, intReportFormat, strProfileName); break;
					case reportType.TopNapplicationbytime: TopNApplicationbyActiveTime(strUserComp, intSortType, strSort, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.GraphApplicationbyHour: GraphApplicationbyHour(strUserComp, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.SpecificCategoryReport: CategoryBlockedSummary(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName, intOmitNoURLData); break;
					case reportType.GraphTopNDomainsbyBrowsingTime: GraphTopNDomainsbyBrowsingTime(strUserComp, intSortType, strSort, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName); break;
					case reportType.TopNCategorySummary: TopNCategorySummary(strUserComp, intSortType, strSort, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, intOmitNoURLData, strReportFilePath, strEmailAddress, blnFullUpload, blnMode, intReportFormat, strProfileName, intCategoryType); break;
					default:
						clsEmailLogToFile.WriteFile("Report type " + intReportType + " is not generated by the server.", clsEmailLogToFile.LOGTYPE.galterenLogError, true);
						break;
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				clsEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
			}
		}

		/// <summary>
		/// Saves the first table as "&lt;header&gt;.csv" beside the program and leaves its path in
		/// strCSVFilePath.
		/// </summary>
		private void generateCSVFile(DataSet objDS, string strHeader)
		{
			StringBuilder csvstr = new StringBuilder();
			try
			{
				for (int k = 0; k < objDS.Tables[0].Columns.Count; k++)
				{
					csvstr.Append(objDS.Tables[0].Columns[k].ColumnName);
					csvstr.Append(k == objDS.Tables[0].Columns.Count - 1 ? "\n" : ",");
				}
				foreach (DataRow row in objDS.Tables[0].Rows)
				{
					for (int k = 0; k < objDS.Tables[0].Columns.Count; k++)
					{
						csvstr.Append("\"" + row[k].ToString() + "\"");
						csvstr.Append(k == objDS.Tables[0].Columns.Count - 1 ? "\n" : ",");
					}
				}
				File.WriteAllText(m_strFilePath + strHeader + ".csv", csvstr.ToString());
				strCSVFilePath = m_strFilePath + strHeader + ".csv";
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// True when an active time of the first table reaches an hour (3600 seconds), so the
		/// column is shown in minutes.
		/// </summary>
		private bool findMax(DataSet objDS)
		{
			foreach (DataColumn col in objDS.Tables[0].Columns)
			{
				if (col.ColumnName.ToUpper().Contains("TIME") && col.DataType != typeof(string) && col.DataType != typeof(DateTime))
				{
					foreach (DataRow row in objDS.Tables[0].Rows)
					{
						if (row[col] != DBNull.Value && Convert.ToDouble(row[col]) >= 3600)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Drops a table a report filled for itself.
		/// </summary>
		private void deleteTempTable(string strTableName)
		{
			cwDB objDB = new cwDB();
			try
			{
				objDB.ExecuteQuery("DROP TABLE " + strTableName);
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// The report's name for the mail subject: the report type with spaces between words,
		/// "TopNDomainsbyHits" gives "Top N Domainsby Hits".
		/// </summary>
		public string getReportTypeName(int intReportType)
		{
			string strName = Enum.IsDefined(typeof(reportType), intReportType) ? ((reportType)intReportType).ToString().Replace("_", " ") : "";
			StringBuilder sbName = new StringBuilder();
			for (int i = 0; i < strName.Length; i++)
			{
				if (i > 0 && char.IsUpper(strName[i]) && strName[i - 1] != ' ' && !char.IsUpper(strName[i - 1]))
				{
					sbName.Append(' ');
				}
				sbName.Append(strName[i]);
			}
			return sbName.ToString();
		}
	}
}
