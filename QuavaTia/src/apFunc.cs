using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using QuavaTia.bridaVel;

namespace QuavaTia
{
	/// <summary>
	/// The e-mailed AccessPatrol reports: at a schedule's time each of its report profiles is
	/// generated and mailed to the schedule's addresses.
	/// </summary>
	public class apFunc
	{
		/// <summary>
		/// Runs the schedules of this minute (Config.g_TimeSet_AP) that are due today.
		/// </summary>
		public void ProcessAPEmailUpload()
		{
			cwDB objDB = new cwDB();
			obviTor objParam = new obviTor();
			DataTable objSchedules = null;
			objParam.InsertParam("@SCH_TIME", Strings.Format(Config.g_TimeSet_AP, "HH:mm:ss"));
			objSchedules = objDB.SearchStoredProcedureDataTable("EMAIL_SCH_GET_AP", objParam);
			clsAPEmailLogToFile.WriteFile("E-mail schedules at " + Strings.Format(Config.g_TimeSet_AP, "HH:mm") + ": " + objSchedules.Rows.Count, clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
			foreach (DataRow dr in objSchedules.Rows)
			{
				if (galteRen.brFunc.IsDueToday(Convert.ToInt32(dr["DAILY_WEEKLY_MONTHLY"]), Convert.ToInt32(dr["WEEKDAYS"])))
				{
					SendProfileReport(Convert.ToInt32(dr["PROFILE_ID"]), Convert.ToString(dr["EMAIL_ADDRESSES"]), Convert.ToInt32(dr["REPORT_FORMAT"]));
				}
			}
		}

		/// <summary>
		/// Generates one profile's report: its options from PROFILE_GET_DETAILS_AP, its groups,
		/// computers and users from PROFILE_OBJECT_GET_DETAILS_AP.
		/// </summary>
		private void SendProfileReport(int intProfileID, string strEmailAddresses, int intReportFormat)
		{
			cwDB objDB = new cwDB();
			obviTor objParam = new obviTor();
			DataTable objProfile = null;
			Hashtable htObjects = new Hashtable();
			clsCustomTime_AP objCustomTime = new clsCustomTime_AP();
			clsAPReportOptions objReport = new clsAPReportOptions();
			DataTable objOperator = null;
			int intOperatorID = 0;
			int intOperatorRole = 0;
			try
			{
				objParam.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
				objProfile = objDB.SearchStoredProcedureDataTable("PROFILE_GET_DETAILS_AP", objParam);
				objOperator = objDB.SearchStoredProcedureDataTable("PROFILE_GET_OPERATOR_ID_AP", objParam);
				foreach (DataRow drOperator in objOperator.Rows)
				{
					intOperatorID = drOperator["OPERATOR_ID"] == DBNull.Value ? 0 : Convert.ToInt32(drOperator["OPERATOR_ID"]);
					intOperatorRole = drOperator["OPERATOR_ROLE"] == DBNull.Value ? 0 : Convert.ToInt32(drOperator["OPERATOR_ROLE"]);
				}
				htObjects = galteRen.brFunc.getProfileObjects(intProfileID, "PROFILE_OBJECT_GET_DETAILS_AP", "PROFILE_OBJECT_DETAILS_GET_AP", false);
				foreach (DataRow dr in objProfile.Rows)
				{
					objCustomTime.SetTitles(Convert.ToInt32(dr["REPORT_PERIOD"]), dr["START_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["START_DATE"]), dr["END_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dr["END_DATE"]), Convert.ToString(dr["TIME_SPAN"]));
					objReport.GenerateReport(htObjects, Convert.ToInt32(dr["REPORT_TYPE"]), Convert.ToInt32(dr["ORDER_TYPE"]), Convert.ToInt32(dr["SORT_BY"]), Convert.ToInt32(dr["TOP_COUNT"]),
						Convert.ToInt32(dr["IDLE_TIME_STATUS"]), Convert.ToInt32(dr["DISPLAY_IDLETIME_URLS"]), Convert.ToInt32(dr["IDLE_TIME"]), objCustomTime, Convert.ToInt32(dr["REPORT_MODE"]) == 0,
						strEmailAddresses, intOperatorID, intOperatorRole, intReportFormat, galteRen.brFunc.getProfileName(intProfileID, intOperatorID, "PROFILES_GET_NAMES_AP"), "");
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				clsAPEmailLogToFile.WriteFile(ex.Message, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
			}
		}

		public void setNextAPEmailScheduleTime()
		{
			cwDB objDB = new cwDB();
			object objTime = objDB.ExecuteStoredProcedureScalar("EMAIL_GET_NEXT_SCH_TIME_AP", new obviTor());
			Config.g_TimeSet_AP = objTime is DateTime ? (DateTime)objTime : DateTime.MinValue;
			clsAPEmailLogToFile.WriteFile("Next e-mail schedule: " + Strings.Format(Config.g_TimeSet_AP, "MM/dd/yyyy hh:mm tt"), clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
		}
	}
}
