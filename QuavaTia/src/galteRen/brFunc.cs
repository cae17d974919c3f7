using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

namespace QuavaTia.galteRen
{
	/// <summary>
	/// The scheduled BrowseReporter work of the minute timer: the automatic deletion of old logs
	/// and the e-mailed reports.
	/// </summary>
	public class brFunc
	{
		#region Auto delete
		/// <summary>
		/// Runs the deletion schedule (DB_SCHEDULE) whose time is this minute ("hh:mm tt"). While
		/// it runs, AutoDelete_Status is 1 in the server's registry key, so the helper service does
		/// not restart the server meanwhile.
		/// </summary>
		public void processAutoDeleteURL()
		{
			cwDB objDB = new cwDB();
			obviTor objParam = new obviTor();
			int intRetVal = 0;
			objParam.InsertParam("@SCH_TIME", Strings.Format(DateTime.Now, "hh:mm tt"));
			try
			{
				Config.g_objRegistry.setRegistryEntry("AutoDelete_Status", "1");
				intRetVal = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("AUTO_DEL_SCH", objParam));
				if (intRetVal == 1)
				{
					clsLogToFile.WriteFile("Auto delete: logs older than the schedule's days deleted.", clsLogToFile.LOGTYPE.bcLogInfo, true);
				}
			}
			finally
			{
				Config.g_objRegistry.setRegistryEntry("AutoDelete_Status", "0");
			}
		}
		#endregion

		#region Tracking schedule
		/// <summary>
		/// The BrowseReporter plug-in changed a group's tracking schedules (TSH: group, object type
		/// 0): the group's computers are sent the scheduler flag, the number of schedules and each
		/// schedule's type (1 daily, 2 weekly, 3 monthly), weekdays, day of month, tracking type
		/// (1 URLs, 2 applications, 3 both), start and stop time.
		/// </summary>
		public void processTrackSchedule(string strData)
		{
			cwDB objDB = new cwDB();
			obviTor objParam = new obviTor();
			DataTable objSchedules = null;
			string strChr = Strings.Chr(11).ToString();
			string strGroupID = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
			string strSnd = strChr + Config.g_strBRmsg + strChr + "TSH" + strChr;
			objParam.InsertParam("@OBJECT_ID", strGroupID);
			objParam.InsertParam("@OBJECT_TYPE", Strings.Trim(Config.g_objData.getDataAt(strData, 4)));
			strSnd = strSnd + Convert.ToString(objDB.ExecuteStoredProcedureScalar("GROUP_TRACK_SCH_GET_ENABLE_BR", objParam)) + strChr;
			objParam = new obviTor();
			objParam.InsertParam("@GROUP_ID", strGroupID);
			objSchedules = objDB.SearchStoredProcedureDataTable("GROUP_GET_TRACK_SCHEDULER_BR", objParam);
			strSnd = strSnd + objSchedules.Rows.Count + strChr;
			foreach (DataRow dr in objSchedules.Rows)
			{
				strSnd = strSnd + dr["DAILY_WEEKLY_MONTHLY"] + strChr + dr["WEEKDAYS"] + strChr + dr["MONTHS"] + strChr + dr["TRACKING_TYPE"] + strChr
					+ Strings.Format(dr["SCH_START"], "hh:mm tt") + strChr + Strings.Format(dr["SCH_STOP"], "hh:mm tt") + strChr;
			}
			foreach (DataRow dr in Config.g_objCompUser.GetAllGroupComputerNames(strGroupID).Rows)
			{
				Config.g_objData.sendToClient(Convert.ToString(dr["COMPUTERNAME"]), strSnd, Config.g_strBRmsg);
			}
		}
		#endregion

		#region E-mailed reports
		/// <summary>
		/// Runs the schedules of this minute (Config.g_TimeSet) that are enabled and due today.
		/// </summary>
		public void processEmailUpload()
		{
			cwDB objDB = new cwDB();
			obviTor objParam = new obviTor();
			DataTable objSchedules = null;
			objParam.InsertParam("@SCH_TIME", Strings.Format(Config.g_TimeSet, "HH:mm:ss"));
			objSchedules = objDB.SearchStoredProcedureDataTable("EMAIL_SCH_GET_BR", objParam);
			clsEmailLogToFile.WriteFile("E-mail schedules at " + Strings.Format(Config.g_TimeSet, "HH:mm") + ": " + objSchedules.Rows.Count, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
			foreach (DataRow dr in objSchedules.Rows)
			{
				if (Convert.ToString(dr["ENABLE_SCH"]) != "0" && IsDueToday(Convert.ToInt32(dr["DAILY_WEEKLY_MONTHLY"]), Convert.ToInt32(dr["WEEKDAYS"])))
				{
					SendProfileReport(Convert.ToInt32(dr["PROFILE_ID"]), Convert.ToString(dr["EMAIL_ADDRESSES"]), Convert.ToInt32(dr["REPORT_FORMAT"]));
				}
			}
		}

		private void SendProfileReport(int intProfileID, string strEmailAddresses, int intReportFormat)
		{
			cwDB objDB = new cwDB();
			obviTor objParam = new obviTor();
			DataTable objProfile = null;
			DataTable objOperator = null;
			clsCustomTime objCustomTime = new clsCustomTime();
			clsReportOptions objReport = new clsReportOptions();
			int intOperatorID = 0;
			int intOperatorRole = 0;
			try
			{
				objParam.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
				objProfile = objDB.SearchStoredProcedureDataTable("PROFILE_GET_DETAILS_BR", objParam);
				objOperator = objDB.SearchStoredProcedureDataTable("PROFILE_GET_OPERATOR_ID_BR", objParam);
				foreach (DataRow drOperator in objOperator.Rows)
				{
					intOperatorID = drOperator["OPERATOR_ID"] == DBNull.Value ? 0 : Convert.ToInt32(drOperator["OPERATOR_ID"]);
					intOperatorRole = drOperator["OPERATOR_ROLE"] == DBNull.Value ? 0 : Convert.ToInt32(drOperator["OPERATOR_ROLE"]);
				}
				foreach (DataRow dr in objProfile.Rows)
				{
					objCustomTime.SetTitles(Convert.ToInt32(dr["REPORT_PERIOD"]), dr["START_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["START_DATE"]), dr["END_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["END_DATE"]), Convert.ToString(dr["TIME_SPAN"]));
					objReport.GenerateReport(getProfileObjects(intProfileID, "PROFILE_OBJECT_GET_DETAILS_BR", "PROFILE_OBJECT_DETAILS_GET_BR", true), Convert.ToInt32(dr["REPORT_TYPE"]), Convert.ToInt32(dr["ORDER_TYPE"]), Convert.ToInt32(dr["SORT_BY"]), Convert.ToInt32(dr["TOP_COUNT"]),
						Convert.ToInt32(dr["IDLE_TIME_STATUS"]), Convert.ToInt32(dr["DISPLAY_IDLETIME_URLS"]), Convert.ToInt32(dr["IDLE_TIME"]), objCustomTime, Convert.ToInt32(dr["REPORT_MODE"]) == 0,
						strEmailAddresses, intOperatorID, intOperatorRole, intReportFormat, getProfileName(intProfileID, intOperatorID, "PROFILES_GET_NAMES_BR"), intProfileID,
						dr["OMIT_DATA"] == DBNull.Value ? 0 : Convert.ToInt32(dr["OMIT_DATA"]), dr["CATEGORY_TYPE"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CATEGORY_TYPE"]));
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				clsEmailLogToFile.WriteFile(ex.Message, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
		}

		public void setNextEmailScheduleTime()
		{
			cwDB objDB = new cwDB();
			object objTime = objDB.ExecuteStoredProcedureScalar("EMAIL_GET_NEXT_SCH_TIME_BR", new obviTor());
			Config.g_TimeSet = objTime is DateTime ? (DateTime)objTime : DateTime.MinValue;
			clsEmailLogToFile.WriteFile("Next e-mail schedule: " + Strings.Format(Config.g_TimeSet, "MM/dd/yyyy hh:mm tt"), clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
		}

		/// <summary>
		/// Daily (1) runs every day; weekly (2) on the days of the WEEKDAYS bit mask (bit 0
		/// Sunday); monthly (3) on the first of the month.
		/// </summary>
		public static bool IsDueToday(int intFrequency, int intWeekDays)
		{
			switch (intFrequency)
			{
				case 2:
					return (intWeekDays & (1 << (int)DateTime.Today.DayOfWeek)) != 0;
				case 3:
					return DateTime.Today.Day == 1;
				default:
					return true;
			}
		}

		/// <summary>
		/// The groups, computers and users of a report profile, as the report options read them:
		/// each profile object (OBJECT_TYPE 0 a group, else a computer or user) with the
		/// collection of its member IDs.
		/// </summary>
		public static Hashtable getProfileObjects(int intProfileID, string strObjectProcedure, string strDetailProcedure, bool blnBR)
		{
			cwDB objDB = new cwDB();
			obviTor objParam = new obviTor();
			Hashtable htObjects = new Hashtable();
			Collection colMembers = null;
			int intType = 0;
			objParam.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
			foreach (DataRow dr in objDB.SearchStoredProcedureDataTable(strObjectProcedure, objParam).Rows)
			{
				intType = Convert.ToString(dr["OBJECT_TYPE"]).Trim() == "0" ? 0 : 1;
				colMembers = new Collection();
				obviTor objDetailParam = new obviTor();
				objDetailParam.InsertParam("@PROFILE_OBJECT_ID", Convert.ToString(dr["PROFILE_OBJECT_ID"]));
				foreach (DataRow drMember in objDB.SearchStoredProcedureDataTable(strDetailProcedure, objDetailParam).Rows)
				{
					if (!colMembers.Contains(Convert.ToString(drMember["OBJECT_ID"])))
					{
						colMembers.Add(Convert.ToString(drMember["OBJECT_ID"]), Convert.ToString(drMember["OBJECT_ID"]));
					}
				}
				if (blnBR)
				{
					htObjects.Add(new puIDKey(Convert.ToInt32(dr["OBJECT_ID"]), intType), colMembers);
				}
				else
				{
					htObjects.Add(new bridaVel.puIDAPKey(Convert.ToInt32(dr["OBJECT_ID"]), intType), colMembers);
				}
			}
			return htObjects;
		}

		public static string getProfileName(int intProfileID, int intOperatorID, string strProcedure)
		{
			cwDB objDB = new cwDB();
			obviTor objParam = new obviTor();
			objParam.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
			foreach (DataRow dr in objDB.SearchStoredProcedureDataTable(strProcedure, objParam).Rows)
			{
				if (Convert.ToInt32(dr["PROFILE_ID"]) == intProfileID)
				{
					return Convert.ToString(dr["PROFILE_NAME"]);
				}
			}
			return "";
		}
		#endregion
	}
}
