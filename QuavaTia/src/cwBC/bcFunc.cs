/*
 * Turns stored settings into delimited text packets and sends them to the connected computers
 * behind a group, a user or a computer. Console commands reach the process handlers as delimited
 * strings. Each handler reads positional fields with Config.g_objData.getDataAt, resolves target
 * computer names through Config.g_objCompUser, calls a builder that queries stored procedures
 * through cwDB with an obviTor parameter list, and passes the text to sendToClient. RefreshBC runs
 * a full refresh for one computer or user by sending each command code through
 * sendCustomDataToClient in a fixed order. Builders share Config.g_INTBCMODE, which RefreshBC
 * reloads from the database before it sends anything. On failure some builders log and return a
 * partial or empty packet, while others log and rethrow, so error handling differs from method to
 * method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace QuavaTia.cwBC
{
	/// <summary>
	/// Builds the Chr(11)-delimited settings packets ("CWBC" header, then a three-letter command)
	/// that are pushed to endpoint clients, and relays client status packets back to consoles.
	/// Field order in every packet is positional, so adding, removing or reordering a field changes
	/// what every client parses.
	/// </summary>
	public class bcFunc
	{
		/// <summary>
		/// Returns the active schedule rows for a group, computer or user. Errors are logged and
		/// rethrown, so the caller's catch decides the result.
		/// </summary>
		public DataTable activeScheduleType(int intGroupid, int intObjectId, int intObjectType)
		{
			// Stays null unless the procedure call completes. On success it holds whatever table
			// SearchStoredProcedureDataTable returns.
			DataTable dt = null;

			try
			{
				// A new cwDB and a new parameter list are made for each call, so no lookups share
				// state. Every query helper below follows the same pattern.
				cwDB objSql = new cwDB();
				obviTor colPara = new obviTor();
				// All three ids are passed as strings. intObjectType here is the mode chosen by
				// ActiveScheduleDetails: 0 for a group, 1 or 2 for a single object.
				colPara.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
				colPara.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
				colPara.InsertParam("@GROUP_ID", Convert.ToString(intGroupid));
				dt = objSql.SearchStoredProcedureDataTable("INTERNET_GET_SCH_BC", colPara);
				
			}
			catch (Exception eMain)
			{
				
				dt = null;
				// Every catch block in this class writes a log line with the same shape: the
				// HRESULT from Marshal.GetHRForException, a colon, the message, a line break and
				// the stack trace, tagged as a BC error.
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				// Rethrowing the caught variable starts a new stack trace at this method, so the
				// full origin of the failure is kept only in the log line above.
				throw eMain;
			}
			
			return dt;
		}

		/// <summary>
		/// Builds the "ISH" internet schedule packet. The screen value from the database selects
		/// the layout: 1 is quota, 2 is a list of schedules, 3 or 4 are timers and are both sent as
		/// 3. Any other value yields just the header. On any error the partly built string is
		/// returned and the error is logged.
		/// </summary>
		public string ActiveScheduleDetails(int intGroupid, int intObjectId, int intModeType, string strUsername, int intOverwriteQuota)
		{
			DataTable objSchedule = new DataTable();
			DataTable objSchedulerList = new DataTable();
			DataTable dtsp = new DataTable();
			DataTable objOrderby = new DataTable();
			DataTable objquo = new DataTable();
			// intActiveScreen takes ACTIVE_SCH and picks which of the three layouts below is
			// appended. It stays 0 when no row has a value, which gives a packet with only the
			// header.
			int intActiveScreen = 0;
			// intActiveProcessType takes ACTIVE_SCH_TYPE. It is written only in the quota layout,
			// once per quota row.
			int intActiveProcessType = 0;
			int iGroupValue = 0;
			int intMode = 0;
			// Int16 matches the ToInt16 conversion of CUSTOM_SCHEDULE. That value decides whether
			// a URL list, a category list or nothing follows each schedule block.
			Int16 intActiveProcess = 0;
			string strDatafromDB = "";
			// These two strings are the on and off flags written into the packet. The schedule and
			// timer layouts put the off flag in the same position as the quota flag.
			string intscheduleOn = "1";
			string intscheduleOff = "0";
			int tempQuota = 0;

			try
			{
				// A nonzero group means group settings, so the object id is cleared and type 0 is
				// queried.
				if (intGroupid != 0)
				{
					intMode = 0;
					intObjectId = 0;
				}
				else
				{
					// For user based schedule
					if (Config.g_INTBCMODE == 0)
					{
						// With no group, BC mode 0 queries object type 1 and BC mode 1 queries
						// object type 2. Any other BC mode leaves intMode at 0, the same type a
						// group query uses.
						intMode = 1;
					}
					else if (Config.g_INTBCMODE == 1)
					{
						intMode = 2;
					}
				}

				// activeScheduleType logs and rethrows. A failed lookup therefore jumps to the
				// catch below while strDatafromDB is still empty, and an empty packet is returned.
				objSchedule = activeScheduleType(intGroupid, intObjectId, intMode);

				// With several rows, the last non-blank value of each column wins.
				for (int index = 0; index < objSchedule.Rows.Count; index++)
				{
					// The blank check runs before the conversion because DBNull.ToString() gives
					// an empty string, and Convert.ToInt32 on a DBNull cell would throw.
					if (objSchedule.Rows[index]["ACTIVE_SCH"].ToString().Trim() != "")
					{
						intActiveScreen = System.Convert.ToInt32(objSchedule.Rows[index]["ACTIVE_SCH"]);
					}

					if (objSchedule.Rows[index]["ACTIVE_SCH_TYPE"].ToString().Trim() != "")
					{
						intActiveProcessType = System.Convert.ToInt32(objSchedule.Rows[index]["ACTIVE_SCH_TYPE"]);
					}
				}

				objSchedule = null;

				strDatafromDB = "" ;
				// Header fields in order: marker, command, BC mode, user name, send time. Dates
				// are always formatted as "MM/dd/yyyy hh:mm:ss tt" so the client parses one fixed
				// layout.
				strDatafromDB = (Strings.Chr(11)).ToString() + "CWBC" +  (Strings.Chr(11)).ToString() + "ISH" ;
				// The mode field comes from the shared Config.g_INTBCMODE that RefreshBC reloads,
				// so its value depends on the most recent refresh.
				strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + System.Convert.ToString(Config.g_INTBCMODE) ;
				strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + strUsername ;
				// The hh and tt pair gives a 12-hour time with an AM or PM marker. A clock time of
				// 14:05:09 is written as 02:05:09 followed by the marker.
				strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm:ss tt").ToString() ;

				if (intActiveScreen == 1)
				{
					intActiveScreen = 1;
					strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + System.Convert.ToString(intActiveScreen) ;
					// The temporary quota is read once and repeated in every enabled quota row.
					// getTempQuota turns a failure into 0 rather than throwing.
					tempQuota = getTempQuota(intObjectId, intGroupid, intMode);
					// getQuotaDetails catches only FormatException. Any other error, or a null
					// table reaching Rows.Count below, lands in this method's catch, and the
					// packet ends after the screen field.
					objquo = getQuotaDetails(intObjectId, intGroupid, intMode);

					// Each quota row adds a flag (1 or 0) and the schedule type. Only an enabled
					// row carries the quota fields, so the client has to read the flag before it
					// knows how many fields follow.
					for (int index = 0; index < objquo.Rows.Count; index++)
					{
						// A DBNull QUOTA_ON makes Convert.ToInt32 throw InvalidCastException. The
						// packet then ends after whichever rows were already written.
						if (System.Convert.ToInt32(objquo.Rows[index]["QUOTA_ON"]) == 1)
						{
							// An enabled row writes ten fields in this order: flag, schedule type,
							// override, quota, notification, notify time, temporary quota,
							// session, message and activity. Each row starts and ends with a
							// delimiter, so two consecutive rows are separated by an empty field.
							strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + intscheduleOn + (Strings.Chr(11)).ToString() + System.Convert.ToString(intActiveProcessType) ;
							strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + intOverwriteQuota.ToString() + (Strings.Chr(11)).ToString() + objquo.Rows[index]["QUOTA"].ToString() ;
							strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + objquo.Rows[index]["USER_NOTIFICATION"].ToString() + (Strings.Chr(11)).ToString() + objquo.Rows[index]["NOTIFY_TIME"].ToString() ;
							strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + tempQuota.ToString() + (Strings.Chr(11)).ToString() + objquo.Rows[index]["QUOTA_SESSION"].ToString() ;
							strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + objquo.Rows[index]["QUOTA_MESSAGE"].ToString() + (Strings.Chr(11)).ToString() + objquo.Rows[index]["INTERNET_ACTIVITY"].ToString() + (Strings.Chr(11)).ToString() ;
						}
						else
						{
							// A disabled row carries only the off flag and the schedule type,
							// followed by its own trailing delimiter.
							strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + intscheduleOff + (Strings.Chr(11)).ToString() + System.Convert.ToString(intActiveProcessType) + (Strings.Chr(11)).ToString();
						}
					}
				}
				else if (intActiveScreen == 2)
				{
					// Schedule blocks are collected here first so that the count can be written
					// ahead of them.
					string strWeeklyMonthly = "";
					string strStartTime;
					string strStopTime;
					int intSchedueCount = 0;
					intActiveScreen = 2;
					// For a non-group target the group is taken from the user record in user mode,
					// otherwise from the computer record.
					if (intGroupid == 0 && Config.g_INTBCMODE == 1)
					{
						// In user mode, GetUserGroupId receives the object id as a user id.
						iGroupValue = Config.g_objCompUser.GetUserGroupId(intObjectId);
					}
					else if (intGroupid == 0)
					{
						// In computer mode the object id is looked up as a system. The last row
						// with a non-blank GROUP_ID wins, and if there is none the group stays 0.
						dtsp = Config.g_objCompUser.GetOneSystem(System.Convert.ToString(intObjectId));

						for (int index = 0; index < dtsp.Rows.Count; index++)
						{
							if (dtsp.Rows[index]["GROUP_ID"].ToString().Trim() != "")
							{
								iGroupValue = System.Convert.ToInt32(dtsp.Rows[index]["GROUP_ID"]);
							}
						}

						dtsp = null;
					}
					else
					{
						iGroupValue = intGroupid;
					}

					// Schedule type 1 requests internet schedules here, while AppScheduleDetails
					// requests type 2. getSchedules rethrows, so a failure leaves a packet with
					// only the header.
					objSchedulerList = getSchedules(iGroupValue, 1);

					for (int index = 0; index < objSchedulerList.Rows.Count; index++)
					{
						// Each block starts with period, weekdays and months, each field closed by
						// a delimiter, and continues with start, stop and custom type.
						strWeeklyMonthly = strWeeklyMonthly + objSchedulerList.Rows[index]["DAILY_WEEKLY_MONTHLY"].ToString() + (Strings.Chr(11)).ToString();
						strWeeklyMonthly = strWeeklyMonthly + objSchedulerList.Rows[index]["WEEKDAYS"].ToString() + (Strings.Chr(11)).ToString();
						strWeeklyMonthly = strWeeklyMonthly + objSchedulerList.Rows[index]["MONTHS"].ToString() + (Strings.Chr(11)).ToString();
						// The start time is rounded to minutes by the format and then moved one
						// second later, while the stop time keeps no seconds. For example, 08:00
						// becomes 08:00:01 and 17:00 stays 17:00:00, so a start never falls
						// exactly on a stop at the same minute.
						strStartTime = System.Convert.ToDateTime(Strings.Format(objSchedulerList.Rows[index]["START_TIME"], "MM/dd/yyyy hh:mm tt").ToString()).AddSeconds(1).ToString();
						strWeeklyMonthly = strWeeklyMonthly + strStartTime + (Strings.Chr(11)).ToString();
						// AddSeconds(0) leaves the parsed value as it is. Both times are written
						// with DateTime.ToString(), so their text follows the thread's current
						// culture, unlike the fixed header date.
						strStopTime = System.Convert.ToDateTime(Strings.Format(objSchedulerList.Rows[index]["STOP_TIME"], "MM/dd/yyyy hh:mm tt").ToString()).AddSeconds(0).ToString();
						strWeeklyMonthly = strWeeklyMonthly + strStopTime + (Strings.Chr(11)).ToString();
						// ToInt16 on a DBNull CUSTOM_SCHEDULE throws. Because strWeeklyMonthly has
						// not yet been added to the packet, all blocks built so far are dropped
						// and the packet ends after its header.
						intActiveProcess = System.Convert.ToInt16(objSchedulerList.Rows[index]["CUSTOM_SCHEDULE"]);
						strWeeklyMonthly = strWeeklyMonthly + System.Convert.ToString(intActiveProcess) + (Strings.Chr(11)).ToString();

						// Custom types 1 and 2 append a URL list, type 3 appends a category id
						// list, and other types append nothing. Each list is written as a count
						// followed by its items.
						if (intActiveProcess == 1 || intActiveProcess == 2)
						{
							// The list is inserted into the block right after the custom type
							// field, so block length varies. The client must read the custom type
							// to know whether a count and items follow.
							AttachCustomAllowedList(ref strWeeklyMonthly, System.Convert.ToInt32(objSchedulerList.Rows[index]["GROUP_SCHEDULER_ID"]));
						}
						else if (intActiveProcess == 3)
						{
							AttachCategoryCustomBlockedList(ref strWeeklyMonthly, System.Convert.ToInt32(objSchedulerList.Rows[index]["GROUP_SCHEDULER_ID"]));
						}

						// This counts schedule rows, not list items, and is written before the
						// blocks.
						intSchedueCount++;
					}

					strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + System.Convert.ToString(intActiveScreen) ;
					// The 0 after the screen code takes the place of the quota flag so the field
					// positions line up with the quota layout. It is followed by the schedule
					// count, then the notification fields, then the schedule blocks.
					strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + intscheduleOff + (Strings.Chr(11)).ToString() + System.Convert.ToString(intSchedueCount) ;
					// The notification part is one field when disabled, three when enabled, and
					// empty if its lookup fails. The position of the first block shifts
					// accordingly.
					strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + getNotificationMessgeData(iGroupValue) + (Strings.Chr(11)).ToString() + strWeeklyMonthly ;
				}
				else if (intActiveScreen == 3 || intActiveScreen == 4)
				{
					// The three timer values start empty, so with no timer rows the packet still
					// carries three blank fields after the off flag.
					string sch_type = "";
					string sch_period = "";
					string sch_starttime = "";
					intActiveScreen = 3;

					// iGroupValue is set only in the screen-2 branch, so here it is always 0 and
					// the object id is used for user timers.
					if (intMode == 2)
					{
						if (iGroupValue == 0)
						{
							objOrderby = getUserTimer(intObjectId, intMode);
						}
						else
						{
							objOrderby = getUserTimer(intGroupid, intMode);
						}
					}
					else
					{
						// Group and computer timers are both fetched through getTimer, with the
						// mode as the object type. getTimer rethrows, so a failure leaves a packet
						// with only the header.
						objOrderby = getTimer(intGroupid, intObjectId, intMode);
					}

					// Only the last timer row is sent. DBNull period or start time is sent as an
					// empty field.
					for (int index = 0; index < objOrderby.Rows.Count; index++)
					{
						// TIMER_TYPE needs no DBNull check because DBNull.ToString() already gives
						// an empty string.
						sch_type = objOrderby.Rows[index]["TIMER_TYPE"].ToString();
					
						// Comparing by reference with DBNull.Value works because DBNull.Value is
						// the single shared DBNull instance.
						if (objOrderby.Rows[index]["TIMER_PERIOD"] == DBNull.Value)
						{
							sch_period = "";
						}
						else
						{
							sch_period = objOrderby.Rows[index]["TIMER_PERIOD"].ToString();
						}
					
						if (objOrderby.Rows[index]["TIMER_STARTTIME"] == DBNull.Value)
						{
							sch_starttime = "";
						}
						else
						{
							sch_starttime = objOrderby.Rows[index]["TIMER_STARTTIME"].ToString();
						}
					}

					// Timer layout: screen 3, the off flag, then type, period and start time,
					// ending with a delimiter.
					strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + System.Convert.ToString(intActiveScreen) ;
					strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + intscheduleOff + (Strings.Chr(11)).ToString() + sch_type ;
					strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + sch_period + (Strings.Chr(11)).ToString() + sch_starttime + (Strings.Chr(11)).ToString() ;
				}
			}
			catch (Exception eMain)
			{
				// Nothing is rethrown here. The caller gets whatever was built before the failure,
				// which may stop in the middle of a row.
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSchedule = null;
				objSchedulerList = null;
				dtsp = null;
				objOrderby = null;
				objquo = null;
			}
			return strDatafromDB;
		}

		/// <summary>
		/// Returns the enable flag, followed by the value and the message only when the flag is
		/// "1". An empty result table throws at Rows[0], which is logged, and an empty string is
		/// returned.
		/// </summary>
		private string getNotificationMessgeData(int intGroupID)
		{
			obviTor colPara;
			cwDB objSql;
			DataTable objTable;
			string strSchdulerNotification = "";

			try
			{
				colPara = new obviTor();
				objSql = new cwDB();
				colPara.InsertParam("@GROUP_ID", intGroupID.ToString());
				// SCHEDULER_GET_NOTIFICATION is queried with the group that ActiveScheduleDetails
				// resolved, not with the object id.
				objTable = objSql.SearchStoredProcedureDataTable("SCHEDULER_GET_NOTIFICATION", colPara);

				if (objTable != null)
				{
					// Only the first row is read. For example, a flag of 1 with value 15 and a
					// message gives "1", "15" and the message joined by Chr(11). A flag of 0 gives
					// just "0".
					strSchdulerNotification = (objTable.Rows[0]["ENABLE_SCHEDULER_NOTIFICATION"].ToString() == "1") ? (objTable.Rows[0]["ENABLE_SCHEDULER_NOTIFICATION"].ToString() + (Strings.Chr(11)).ToString() + objTable.Rows[0]["SCHEDULER_NOTIFICATION_VALUE"].ToString() + (Strings.Chr(11)).ToString() + objTable.Rows[0]["SCHEDULER_NOTIFICATION_MESSAGE"].ToString()) : (objTable.Rows[0]["ENABLE_SCHEDULER_NOTIFICATION"].ToString());
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}

			return strSchdulerNotification;
		}

		/// <summary>
		/// Only FormatException is caught here. Other database errors reach the caller.
		/// </summary>
		public DataTable getQuotaDetails(int intObjectID, int intGroupID, int intObjectType)
		{
			// Stays null when the FormatException path runs. Callers then fail on Rows inside
			// their own catch blocks.
			DataTable objTable = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@OBJECT_ID", System.Convert.ToString(intObjectID));
				colPara.InsertParam("@GROUP_ID", System.Convert.ToString(intGroupID));
				colPara.InsertParam("@OBJECT_TYPE", System.Convert.ToString(intObjectType));
				// The parameter order is object, group, type, which matches the method's own
				// argument order.
				objTable = objSql.SearchStoredProcedureDataTable("QUOTA_GET_ALL_BC", colPara);
			}
			catch (FormatException efe)
			{
				
				clsLogToFile.WriteFile((Marshal.GetHRForException(efe) + ": " + efe.Message + "\r\n" + efe.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
				colPara = null;
			}
			return objTable;
		}

		/// <summary>
		/// Returns 0 when the query fails, so a failed lookup sends a temporary quota of 0.
		/// </summary>
		public int getTempQuota(int intObjectId, int intGroupID, int intObjectType)
		{
			int tempQuota = 0;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@OBJECT_ID", System.Convert.ToString(intObjectId));
				colPara.InsertParam("@GROUP_ID", System.Convert.ToString(intGroupID));
				colPara.InsertParam("@OBJECT_TYPE", System.Convert.ToString(intObjectType));
				// Convert.ToInt32 returns 0 for a null scalar and throws for DBNull. The throw is
				// logged below, and 0 is returned in that case too.
				tempQuota = System.Convert.ToInt32(objSql.ExecuteStoredProcedureScalar("QUOTA_GET_TEMP_QUOTA_BC", colPara));
			}
			catch (Exception eMain)
			{
				
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
				colPara = null;
			}
			return tempQuota;
		}

		/// <summary>
		/// Builds the "ASH" application schedule packet. The header carries the apply flag before
		/// the send time. When the scheduler is off, the packet ends with the state and a count of
		/// 0 and has no schedule blocks.
		/// </summary>
		public string AppScheduleDetails(int intGroupIDval, int intSystemIdval, int intGroupType, string strUserName, short intApplyProcessBlock)
		{
			DataTable objTable = null;
			DataTable objSystemTable = null;

			int intGroupId = 0;
			int intActiveProcessBlock = 0;
			string strWeeklyMonthly = "";
			int intSchedueCount = 0;
			string strDatafromDB = "";

			try
			{
				strDatafromDB = "" ;
				strDatafromDB = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "ASH" ;
				// The group type field is Config.g_INTBCMODE on the refresh path and the console's
				// mode on the processScheduleAppBlocker path.
				strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + System.Convert.ToString(intGroupType) ;
				strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + strUserName + (Strings.Chr(11)).ToString() + System.Convert.ToString(intApplyProcessBlock) ;
				strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm:ss tt").ToString() ;

				// A group id of 0 means the group has to be resolved from the system id argument.
				if (intGroupIDval == 0)
				{
					// Type 1 resolves the group through the user, any other type through the
					// computer record.
					if (intGroupType == 1)
					{
						intGroupId = Config.g_objCompUser.GetUserGroupId(intSystemIdval);
					}
					else
					{
						objSystemTable = Config.g_objCompUser.GetOneSystem(System.Convert.ToString(intSystemIdval));
						// The last row with a non-blank GROUP_ID wins. If there is none, the group
						// stays 0 and the state below is read for group 0.
						for (int index = 0; index < objSystemTable.Rows.Count; index++)
						{
							if (objSystemTable.Rows[index]["GROUP_ID"].ToString().Trim() != "")
							{
								intGroupId = System.Convert.ToInt32(objSystemTable.Rows[index]["GROUP_ID"]);
							}
						}

						objSystemTable = null;
					}
				}
				else
				{
					intGroupId = intGroupIDval;
				}

				// getAppSchedulerState returns 0 for a null, blank or failed lookup, so each of
				// those looks the same as a scheduler that is off.
				intActiveProcessBlock = getAppSchedulerState(intGroupId);
				// Any nonzero state, not only 1, sends the schedule list, and the state value
				// itself is written into the packet.
				if (intActiveProcessBlock != 0)
				{
					// getSchedules rethrows. The catch below then returns a packet that holds only
					// its header.
					objTable = getSchedules(intGroupId, 2);

					for (int index = 0; index < objTable.Rows.Count; index++)
					{
						// Application blocks have only five fields: period, weekdays, months,
						// start and stop. They carry no custom type and no URL or category list.
						strWeeklyMonthly = strWeeklyMonthly + objTable.Rows[index]["DAILY_WEEKLY_MONTHLY"].ToString() + (Strings.Chr(11)).ToString() ;
						strWeeklyMonthly = strWeeklyMonthly + objTable.Rows[index]["WEEKDAYS"].ToString() + (Strings.Chr(11)).ToString() + objTable.Rows[index]["MONTHS"].ToString() + (Strings.Chr(11)).ToString();
						// Unlike the internet schedule, start and stop times are sent as
						// formatted, with no one-second shift.
						strWeeklyMonthly = strWeeklyMonthly + Strings.Format((objTable.Rows[index]["START_TIME"]), "MM/dd/yyyy hh:mm tt").ToString() + (Strings.Chr(11)).ToString() + Strings.Format((objTable.Rows[index]["STOP_TIME"]), "MM/dd/yyyy hh:mm tt").ToString() + (Strings.Chr(11)).ToString();
						// The count is written ahead of the blocks, so it must match the number of
						// blocks appended.
						intSchedueCount = intSchedueCount + 1;
					}

					// After the header come the state, the count and the blocks. Every block field
					// ends with a delimiter, so the packet ends with one too. For example, state 1
					// with two schedules sends 1, then 2, then ten block fields.
					strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + System.Convert.ToString(intActiveProcessBlock) + (Strings.Chr(11)).ToString() + System.Convert.ToString(intSchedueCount) + (Strings.Chr(11)).ToString() + strWeeklyMonthly;
				}
				else
				{
					strDatafromDB = strDatafromDB + (Strings.Chr(11)).ToString() + System.Convert.ToString(intActiveProcessBlock) + (Strings.Chr(11)).ToString() + System.Convert.ToString(intSchedueCount) + (Strings.Chr(11)).ToString();
				}
			}
			catch (Exception eMain)
			{
				// Failures are logged and the partial packet is returned. sendCustomDataToClient
				// still sends it if it is not empty.
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objTable = null;
				objSystemTable = null;
			}

			return strDatafromDB;
		}

		/// <summary>
		/// Appends the count and then the URLs of a custom allowed list to strSch. If the lookup
		/// throws, strSch is left unchanged, so the client sees no count field.
		/// </summary>
		public void AttachCustomAllowedList(ref string strSch, int intGroupSchId)
		{
			DataTable objsp = null;
			int intSchedueCount = 0;
			string strCustomList = "";

			try
			{
				// getCustomAllowedList logs and rethrows, so any lookup failure reaches this
				// method's catch before strSch changes.
				objsp = getCustomAllowedList(intGroupSchId);
				for (int index = 0; index < objsp.Rows.Count; index++)
				{
					// URLs are collected separately so the count can come before them. For
					// example, two URLs a and b append 2, a and b, each followed by Chr(11).
					strCustomList = strCustomList + objsp.Rows[index]["URL"].ToString() + (Strings.Chr(11)).ToString();
					intSchedueCount++;
				}
				// strSch is a ref argument, so the caller's schedule string grows in place. With
				// no rows this appends 0 and one delimiter.
				strSch = strSch + System.Convert.ToString(intSchedueCount) + (Strings.Chr(11)).ToString() + strCustomList;
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objsp = null;
			}
		}

		/// <summary>
		/// Appends the category id list for custom type 3, in the same count-then-items form as the
		/// allowed list. getCustomCategoryBlockedList returns null on failure instead of throwing.
		/// The Rows access below then throws, the error is logged, and strSch is left unchanged.
		/// </summary>
		public void AttachCategoryCustomBlockedList(ref string strSch, int intGroupSchId)
		{
			// Collect Custom Blocked List (in the case of Custom type "3")
			DataTable objsp = null;
			int intSchedueCount = 0;
			string strCustomList = "";

			try
			{
				objsp = getCustomCategoryBlockedList(intGroupSchId);
				for (int index = 0; index < objsp.Rows.Count; index++)
				{
					strCustomList = strCustomList + objsp.Rows[index]["CATEGORY_ID"].ToString() + (Strings.Chr(11)).ToString() ;
					intSchedueCount = intSchedueCount + 1;
				}

				// For example, ids 4 and 9 append 2, 4 and 9, each followed by Chr(11). An empty
				// list appends 0 and one delimiter.
				strSch = strSch + System.Convert.ToString(intSchedueCount) + (Strings.Chr(11)).ToString() + strCustomList;
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objsp = null;
			}
		}

		/// <summary>
		/// Reads the category ids for one group schedule. Failures are logged and null is returned
		/// instead of rethrowing.
		/// </summary>
		public DataTable getCustomCategoryBlockedList(int intGroupSchedulerId)
		{
			DataTable objTable = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_SCHEDULER_ID", System.Convert.ToString(intGroupSchedulerId));
				objTable = objSql.SearchStoredProcedureDataTable("CUSTOM_GET_CAT_BLOCKLIST_BC", colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
				colPara = null;
			}
			return objTable;
		}

		/// <summary>
		/// Returns the enable flag for one object. Database errors are rethrown.
		/// </summary>
		public Int16 getEnableSettings(int intObjectId, int intGroupType)
		{
			Int16 intEnableSetting;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@OBJECT_ID", System.Convert.ToString(intObjectId));
				colPara.InsertParam("@GROUP_TYPE", System.Convert.ToString(intGroupType));
				// Convert.ToInt16 returns 0 for a null scalar and throws for DBNull. The throw is
				// rethrown, which stops RefreshBC before the schedule and later packets are sent.
				intEnableSetting = System.Convert.ToInt16(objSql.ExecuteStoredProcedureScalar("SETTINGS_GET_ENABLE", colPara));
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}
			return intEnableSetting;
		}

		/// <summary>
		/// Returns the global BC mode. It is rethrown on failure, so RefreshBC aborts instead of
		/// running with a stale mode.
		/// </summary>
		public Int16 getBCMode()
		{
			Int16 intMode;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				// The procedure takes no parameters, so an empty parameter list is passed. A null
				// scalar converts to 0.
				intMode = System.Convert.ToInt16(objSql.ExecuteStoredProcedureScalar("SETTINGS_GET_MODE_BC", colPara));
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return intMode;
		}

		/// <summary>
		/// Reads the URL rows for one group schedule. Errors are logged and rethrown to
		/// AttachCustomAllowedList.
		/// </summary>
		public DataTable getCustomAllowedList(int intGroupSchedulerId)
		{
			DataTable objTable = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_SCHEDULER_ID", System.Convert.ToString(intGroupSchedulerId));
				objTable = objSql.SearchStoredProcedureDataTable("CUSTOM_GET_WHITELIST_BC", colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}
			return objTable;
		}

		/// <summary>
		/// Reads the schedule rows for a group. Callers pass 1 for internet schedules and 2 for
		/// application schedules. Errors are logged and rethrown.
		/// </summary>
		public DataTable getSchedules(int intGroup, int intSchType)
		{
			DataTable objTable = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", System.Convert.ToString(intGroup));
				colPara.InsertParam("@SCH_TYPE", System.Convert.ToString(intSchType));
				objTable = objSql.SearchStoredProcedureDataTable("GROUP_GET_SCHEDULER_BC", colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}
			return objTable;
		}

		/// <summary>
		/// Builds the "BYE" bypass packet: header fields, then the count of bypass executables,
		/// then each name; "BRL" the browser (filtering) list packet the same way.
		/// </summary>
		public string getByPassSettingsDetails(string GroupId, string strGroupType, string strUserName, string strCommand = "BYE")
		{
			string bypass_settings = "";
			var strString = "";
			DataTable dddtblbypass = null;
			int useSoecialExe = 0;

			try
			{
				// The header ends with a delimiter, so the count is appended directly with no
				// leading delimiter.
				bypass_settings = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + strCommand + (Strings.Chr(11)).ToString() + strGroupType + (Strings.Chr(11)).ToString() + strUserName + (Strings.Chr(11)).ToString();
				// Only the exact text "BRL" selects the browser-list procedure. Any other command,
				// including "BYE", uses the bypass procedure but keeps its own text in the header.
				dddtblbypass = getBypassEXEs(GroupId, strCommand == "BRL" ? "GROUP_BROWSERLIST_GET_EXE_NAMES" : "GROUP_BYPASS_GET_EXE_NAMES_BC");
				useSoecialExe = 0;

				for (int index = 0; index < dddtblbypass.Rows.Count; index++)
				{
					strString = strString + dddtblbypass.Rows[index]["EXE_NAME"].ToString() + (Strings.Chr(11)).ToString();
					useSoecialExe = useSoecialExe + 1;
				}

				// For example, a.exe and b.exe give 2, a.exe and b.exe, each followed by Chr(11).
				// An empty list still sends a count of 0.
				bypass_settings = bypass_settings + System.Convert.ToString(useSoecialExe) + (Strings.Chr(11)).ToString() + strString;
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				// On the refresh path the rethrow reaches sendCustomDataToClient, which logs it
				// and skips the packet. On the console path it reaches the handler, which rethrows
				// again.
				throw eMain;
			}
			finally
			{
				dddtblbypass = null;
			}

			return bypass_settings;
		}

		/// <summary>
		/// Builds the "DWM" message packet in plain text. When the action code is 4 the redirect
		/// URL is sent, otherwise the filter message. If the code is blank, the previous row's code
		/// is reused.
		/// </summary>
		public string getMessageSettingsDetails(string GroupId, string strGroupType, string strUserName)
		{
			string messageData = "";
			DataTable dddtblsettings = null;
			int message = 0;

			try
			{
				// The header has no trailing delimiter because each row below starts with one.
				messageData = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "DWM" + (Strings.Chr(11)).ToString() + strGroupType + (Strings.Chr(11)).ToString() + strUserName;
				dddtblsettings = getMessages(GroupId);

				for (int index = 0; index < dddtblsettings.Rows.Count; index++)
				{
					if (dddtblsettings.Rows[index]["ENABLE_URL_MESSAGE"].ToString().Trim() != "")
					{
						message = System.Convert.ToInt32(dddtblsettings.Rows[index]["ENABLE_URL_MESSAGE"]);
					}
					// Each row adds two fields: the action code and one text. A row with code 4
					// adds 4 and the redirect URL. Any other code adds the code and the filter
					// message.
					messageData = messageData + (Strings.Chr(11)).ToString() + System.Convert.ToString(message);
					
					if (message == 4)
					{
						messageData = messageData + (Strings.Chr(11)).ToString() + dddtblsettings.Rows[index]["REDIRECT_URL"].ToString();
					}
					else
					{
						messageData = messageData + (Strings.Chr(11)).ToString() + dddtblsettings.Rows[index]["URL_FILTER_MESSAGE"].ToString();
					}
				}

				// The closing delimiter marks the end of the last text field.
				messageData = messageData + (Strings.Chr(11)).ToString();
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw (eMain);
			}
			finally
			{
				dddtblsettings = null;
			}
			return messageData;
		}

		/// <summary>
		/// Same as the "DWM" packet, but texts are hex-encoded and the locale id is added at the
		/// end. The message and URL values carry over from earlier rows when the current row's
		/// value is blank.
		/// </summary>
		public string getMessageSettingsDetailsHex(string GroupId, string strGroupType, string strUserName)
		{
			string messageData = "";
			DataTable dddtblsettings = null;
			int message = 0;
			string strUrlMsg = "";
			string strRedirectUrl = "";

			try
			{
				messageData = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "DWM" + (Strings.Chr(11)).ToString() + strGroupType + (Strings.Chr(11)).ToString() + strUserName;
				dddtblsettings = getMessages(GroupId);

				for (int index = 0; index < dddtblsettings.Rows.Count; index++)
				{
					if (dddtblsettings.Rows[index]["ENABLE_URL_MESSAGE"].ToString().Trim() != "")
					{
						message = System.Convert.ToInt32(dddtblsettings.Rows[index]["ENABLE_URL_MESSAGE"]);
					}
					messageData = messageData + (Strings.Chr(11)).ToString() + System.Convert.ToString(message);
					
					if (message == 4)
					{
						if (dddtblsettings.Rows[index]["REDIRECT_URL"].ToString() != "")
						{
							strRedirectUrl = HexString(dddtblsettings.Rows[index]["REDIRECT_URL"].ToString());
						}

						messageData = messageData + (Strings.Chr(11)).ToString() + strRedirectUrl;
					}
					else
					{
						if (dddtblsettings.Rows[index]["URL_FILTER_MESSAGE"].ToString() != "")
						{
							strUrlMsg = HexString(dddtblsettings.Rows[index]["URL_FILTER_MESSAGE"].ToString());
						}

						messageData = messageData + (Strings.Chr(11)).ToString() + strUrlMsg;
					}
				}

				// The locale id comes after all rows, so the client reads it after the last code
				// and text pair.
				messageData = messageData + (Strings.Chr(11)).ToString() + Config.g_strLocaleID;
				messageData = messageData + (Strings.Chr(11)).ToString();
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw (eMain);
			}
			finally
			{
				dddtblsettings = null;
			}
			return messageData;
		}

		/// <summary>
		/// Encodes each UTF-16 code unit as four upper-case hex digits. For example, "Ab" becomes
		/// "00410062". Characters outside the BMP turn into two surrogate groups. On failure the
		/// part built so far is returned.
		/// </summary>
		public string HexString(string strSource)
		{
			string strReturnSource = "";

			try
			{
				// A null source throws at Length. The error is logged and an empty string is
				// returned.
				for (var i = 0; i <= (strSource.Length - 1); i++)
				{
					// AscW gives the UTF-16 code unit, which is at most FFFF, and Conversion.Hex
					// writes it without leading zeros. PadLeft(4, '0') therefore always gives
					// exactly four digits: 0x41 becomes "41" and then "0041".
					strReturnSource = strReturnSource + ((Conversion.Hex(Strings.AscW(strSource[i]))).ToString()).PadLeft(4, '0');
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}

			return strReturnSource;
		}

		/// <summary>
		/// Builds the "BEL" download filter packet. The category count comes from the caller and is
		/// not checked against the number of rows. Each category carries its own extension count
		/// followed by its extensions.
		/// </summary>
		public string getDownloadFilterSettings(string GroupId, int intCategoryCount, string strGroupType, string strUserName)
		{
			string strDataToSend = "";
			DataTable objCategory = null;
			DataTable objExtensions = null;
			int index = 0, count, innerIndex;

			try
			{
				// The header ends with a delimiter, followed by the group type, the user name and
				// the caller's count.
				strDataToSend = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "BEL" + (Strings.Chr(11)).ToString() ;
				strDataToSend = strDataToSend + strGroupType + (Strings.Chr(11)).ToString() + strUserName + (Strings.Chr(11)).ToString() + System.Convert.ToString(intCategoryCount) ;
				// getCategorySettings rethrows and the catch below rethrows too, so no partial
				// download packet is ever returned.
				objCategory = getCategorySettings(GroupId);

				for (index = 0; index < objCategory.Rows.Count; index++)
				{
					// Each category writes a leading delimiter, its name, a delimiter and its
					// filter status. The extension part follows.
					strDataToSend = strDataToSend + (Strings.Chr(11)).ToString() + objCategory.Rows[index]["CATEGORY_NAME"].ToString() + (Strings.Chr(11)).ToString() ;
					strDataToSend = strDataToSend + objCategory.Rows[index]["FILTER_STATUS"].ToString();
					// The extension count comes from its own scalar query and is not derived from
					// the rows fetched next, so each category costs two round trips.
					count = getExtensionCount(System.Convert.ToInt32(objCategory.Rows[index]["CATEGORY_ID"]));
					strDataToSend = strDataToSend + (Strings.Chr(11)).ToString() + System.Convert.ToString(count) ;
					objExtensions = getExtensionSettings(System.Convert.ToInt32(objCategory.Rows[index]["CATEGORY_ID"]));

					for (innerIndex = 0; innerIndex < objExtensions.Rows.Count; innerIndex++)
					{
						// Each extension has a leading delimiter. For example, category Video with
						// status 1 and the single extension mp4 adds Video, 1, 1 and mp4.
						strDataToSend = strDataToSend + (Strings.Chr(11)).ToString() + objExtensions.Rows[innerIndex]["FILE_EXT_NAME"].ToString();
					}
				}

				// One trailing delimiter closes the packet after the last extension.
				strDataToSend = strDataToSend + (Strings.Chr(11)).ToString();
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw (eMain);
			}
			finally
			{
				objCategory = null;
				objExtensions = null;
			}

			return strDataToSend;
		}

		/// <summary>
		/// Builds the "CAT" packet. The blocked-id count and list are appended only when the filter
		/// mode is 1, so for other modes the packet ends after the general category count.
		/// </summary>
		public string getCategoryFilterSettings(string strGroupID, string strGroupType, string strUserName)
		{
			DataTable objCatMessage = null;
			DataTable objCategories = null;
			string strDatafromDB = "";
			string strBlockedList = "";
			string strString = "";
			int intBlockedCategoryCount = 0;
			int intCFmode = 0;
			int intCFmessageType = 0;

			try
			{
				// Throws FormatException on a non-numeric group id. That is caught below, and an
				// empty packet is returned.
				intCFmode = getCategoryFilterState(System.Convert.ToInt32(strGroupID));
				// getCategoryFilterMessages returns null on failure. The Rows access below then
				// throws before the header is built, and an empty string is returned.
				objCatMessage = getCategoryFilterMessages(System.Convert.ToInt32(strGroupID));

				for (int index = 0; index < objCatMessage.Rows.Count; index++)
				{
					// Message type 0 adds the filter message, type 1 adds the redirect URL, and
					// any other type adds only the type field.
					intCFmessageType = System.Convert.ToInt16(objCatMessage.Rows[index]["CF_MESSAGE_TYPE"]);
					strString = strString + (Strings.Chr(11)).ToString() + System.Convert.ToString(intCFmessageType);

					if (intCFmessageType == 0)
					{
						strString = strString + (Strings.Chr(11)).ToString() + objCatMessage.Rows[index]["CATEGORY_FILTER_MESSAGE"].ToString();
					}
					else if (intCFmessageType == 1)
					{
						strString = strString + (Strings.Chr(11)).ToString() + objCatMessage.Rows[index]["CF_REDIRECT_URL"].ToString();
					}
				}

				// This packet puts Config.g_char between fields, while the blocked-id list below
				// closes each id with Strings.Chr(11).
				strDatafromDB = Config.g_char + "CWBC" + Config.g_char + "CAT" + Config.g_char ;
				strDatafromDB = strDatafromDB + strGroupType + Config.g_char + strUserName + Config.g_char + Config.g_strCategoryType + Config.g_char ;
				// The category key is followed directly by the message pairs, each of which starts
				// with its own delimiter. After them come the mode and the general category count
				// from Config.
				strDatafromDB = strDatafromDB + Config.g_strCategoryKey + strString + Config.g_char + intCFmode.ToString() + Config.g_char + Config.g_intCategoryGeneralCount + Config.g_char ;

				if (intCFmode == 1)
				{
					// GetBlockedCategoryList returns null on failure. Rows then throws, the error
					// is logged, and the returned packet ends after the general count, as it does
					// for other modes.
					objCategories = GetBlockedCategoryList(System.Convert.ToInt32(strGroupID));

					for (var index = 0; index < objCategories.Rows.Count; index++)
					{
						strBlockedList = strBlockedList + objCategories.Rows[index]["CATEGORY_ID"].ToString() + (Strings.Chr(11)).ToString();
						intBlockedCategoryCount++;
					}

					// For example, blocked ids 3 and 8 append 2, 3 and 8, each followed by a
					// delimiter.
					strDatafromDB = strDatafromDB + intBlockedCategoryCount.ToString() + Config.g_char + strBlockedList;
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objCategories = null;
				objCatMessage = null;
			}

			return strDatafromDB;
		}

		/// <summary>
		/// Reads the blocked category rows for a group. Failures are logged and null is returned,
		/// with no rethrow.
		/// </summary>
		public DataTable GetBlockedCategoryList(int intGroupID)
		{
			DataTable objTable = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", System.Convert.ToString(intGroupID));
				objTable = objSql.SearchStoredProcedureDataTable("GROUP_URL_CATEGORY_GET_BC", colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				objTable = null;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return objTable;
		}

		/// <summary>
		/// Returns the number of extensions stored for one category, or 0 for a null or blank
		/// scalar. Other failures are logged and rethrown.
		/// </summary>
		public int getExtensionCount(int intCategoryId)
		{
			cwDB objSql;
			obviTor colPara;
			int intCount = 0;
			object objValue = null;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@CATEGORY_ID", System.Convert.ToString(intCategoryId));
				objValue = objSql.ExecuteStoredProcedureScalar("FILE_EXT_GET_COUNT_BC", colPara);

				if (objValue != null && objValue.ToString().Trim() != "")
				{
					intCount = System.Convert.ToInt32(objValue);
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return intCount;
		}

		/// <summary>
		/// Reads the extension rows for one category. Errors are logged and rethrown, which stops
		/// the whole download filter packet.
		/// </summary>
		public DataTable getExtensionSettings(int intCategoryId)
		{
			cwDB objSql;
			obviTor colPara;
			DataTable hostTable = null;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@CATEGORY_ID", System.Convert.ToString(intCategoryId));
				hostTable = objSql.SearchStoredProcedureDataTable("FILE_EXT_GET_BC", colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}
			return hostTable;
		}

		/// <summary>
		/// Reads the category rows for a group. The group id is passed as the caller's string, with
		/// no numeric conversion.
		/// </summary>
		public DataTable getCategorySettings(string strGroupTag)
		{
			cwDB objSql;
			obviTor colPara;
			DataTable hostTable = null;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", strGroupTag);
				hostTable = objSql.SearchStoredProcedureDataTable("GROUP_CATEGORY_GET_BC", colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}
			return hostTable;
		}

		/// <summary>
		/// Reads the executable names for a group. The procedure name is a parameter so that the
		/// bypass and browser-list packets can share this lookup.
		/// </summary>
		public DataTable getBypassEXEs(string strGroupTag, string strProcedure = "GROUP_BYPASS_GET_EXE_NAMES_BC")
		{
			cwDB objSql;
			obviTor colPara;
			DataTable objTable = null;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", strGroupTag);
				objTable = objSql.SearchStoredProcedureDataTable(strProcedure, colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return objTable;
		}

		/// <summary>
		/// Reads the group's message settings and is used by both DWM builders and both ABL
		/// builders. Errors are logged and rethrown.
		/// </summary>
		public DataTable getMessages(string strGroupTag)
		{
			DataTable objTable = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", strGroupTag);
				objTable = objSql.SearchStoredProcedureDataTable("GROUP_GET_MESSAGES", colPara);
			}
			catch (Exception eMain)
			{
				objTable = null;
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return objTable;
		}

		/// <summary>
		/// Builds the "ABL" packet in plain text. On any error it returns an empty string, which
		/// sendCustomDataToClient then skips.
		/// </summary>
		public string getBlockedEXEList(string strGroupTag, string strGroupType, string strUserName)
		{
			string exelist = "";
			string exename = "";
			string exenameList = "";
			int custval;
			int count = 0;
			string appBlockMsg = "";
			DataTable dtemsgtype = null;
			DataTable dtExeList = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				// getMessages rethrows, and the catch below turns that into an empty packet.
				dtemsgtype = getMessages(strGroupTag);

				for (int index = 0; index < dtemsgtype.Rows.Count; index++)
				{
					// Each message row adds the enable flag and the application blocker message.
					appBlockMsg = appBlockMsg + (Strings.Chr(11)).ToString() + dtemsgtype.Rows[index]["ENABLE_APP_MESSAGE"].ToString();
					appBlockMsg = appBlockMsg + (Strings.Chr(11)).ToString() + dtemsgtype.Rows[index]["APP_BLOCKER_MESSAGE"].ToString();
				}

				// Converting the tag throws for a non-numeric group id, which also produces an
				// empty packet.
				custval = getAppBlockerState(System.Convert.ToInt32(strGroupTag));
				// Layout: marker, ABL, group type, user name, message pairs, blocker state, then a
				// delimiter so the count can follow directly.
				exelist = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "ABL" + (Strings.Chr(11)).ToString() + strGroupType + (Strings.Chr(11)).ToString() + strUserName + appBlockMsg + (Strings.Chr(11)).ToString() + System.Convert.ToString(custval) + (Strings.Chr(11)).ToString();

				// Any state other than 1 ends the packet after the state field.
				if (custval == 1)
				{
					objSql = new cwDB();
					colPara = new obviTor();
					colPara.InsertParam("@GROUP_ID", strGroupTag);
					dtExeList = objSql.SearchStoredProcedureDataTable("GROUP_EXE_GET_ALL_BC", colPara);
					for (int index = 0; index < dtExeList.Rows.Count; index++)
					{
						exename = dtExeList.Rows[index]["EXE_NAME"].ToString();
						// A trailing ".mui" is removed from names longer than four characters. For
						// example, "app.exe.mui" becomes "app.exe". The ".mui" name on its own is
						// kept.
						if (exename.Length > 4 && exename.ToLower().EndsWith(".mui"))
						{
							// EndsWith is checked on the lower-case copy, so ".MUI" and ".Mui" are
							// removed as well.
							exename = exename.Remove(exename.Length - 4);
						}
						exenameList = exenameList + exename + (Strings.Chr(11)).ToString();
						count++;
					}
					// For example, app.exe and tool.exe give 2, app.exe and tool.exe, each
					// followed by Chr(11).
					exelist = exelist + System.Convert.ToString(count) + (Strings.Chr(11)).ToString() + exenameList;
				}
			}
			catch (Exception)
			{
				// Nothing is logged on this path, so a failure shows only as a missing ABL packet.
				exelist = "";
			}
			finally
			{
				dtExeList = null;
				dtemsgtype = null;
				objSql = null;
				colPara = null;
			}

			return exelist;
		}

		/// <summary>
		/// Hex variant of "ABL". The locale id is appended only when the blocker is on.
		/// </summary>
		public string getBlockedEXEListHex(string strGroupTag, string strGroupType, string strUserName)
		{
			string exelist = "";
			string exename = "";
			string exenameList = "";
			int custval;
			int count = 0;
			string appBlockMsg = "";
			DataTable dtemsgtype = null;
			DataTable dtExeList = null;
			cwDB objSql;
			obviTor colPara;
			string strAppBlockMsg = "";

			try
			{
				dtemsgtype = getMessages(strGroupTag);

				for (int index = 0; index < dtemsgtype.Rows.Count; index++)
				{
					appBlockMsg = appBlockMsg + (Strings.Chr(11)).ToString() + dtemsgtype.Rows[index]["ENABLE_APP_MESSAGE"].ToString();

					// A blank message reuses the previous row's hex text, because strAppBlockMsg
					// is not reset between rows.
					if (dtemsgtype.Rows[index]["APP_BLOCKER_MESSAGE"].ToString() != "")
					{
						strAppBlockMsg = HexString(dtemsgtype.Rows[index]["APP_BLOCKER_MESSAGE"].ToString());
					}

					appBlockMsg = appBlockMsg + (Strings.Chr(11)).ToString() + strAppBlockMsg;
				}

				custval = getAppBlockerState(System.Convert.ToInt32(strGroupTag));
				// The header layout matches getBlockedEXEList. Only the message text is
				// hex-encoded.
				exelist = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "ABL" + (Strings.Chr(11)).ToString() + strGroupType + (Strings.Chr(11)).ToString() + strUserName + appBlockMsg + (Strings.Chr(11)).ToString() + System.Convert.ToString(custval) + (Strings.Chr(11)).ToString();

				if (custval == 1)
				{
					objSql = new cwDB();
					colPara = new obviTor();
					colPara.InsertParam("@GROUP_ID", strGroupTag);
					dtExeList = objSql.SearchStoredProcedureDataTable("GROUP_EXE_GET_ALL_BC", colPara);
					for (int index = 0; index < dtExeList.Rows.Count; index++)
					{
						exename = dtExeList.Rows[index]["EXE_NAME"].ToString();
						if (exename.Length > 4 && exename.ToLower().EndsWith(".mui"))
						{
							exename = exename.Remove(exename.Length - 4);
						}
						exenameList = exenameList + exename + (Strings.Chr(11)).ToString();
						count++;
					}
					exelist = exelist + System.Convert.ToString(count) + (Strings.Chr(11)).ToString() + exenameList;
					exelist = exelist + Config.g_strLocaleID + (Strings.Chr(11)).ToString();
				}
			}
			catch (Exception)
			{
				exelist = "";
			}
			finally
			{
				dtExeList = null;
				dtemsgtype = null;
				objSql = null;
				colPara = null;
			}

			return exelist;
		}

		/// <summary>
		/// Builds the "BPL" port packet: the count, then the port number, port type and filter type
		/// for each entry.
		/// </summary>
		public string getPortSettingsDetails(string GroupId, string strGroupType, string strUserName)
		{
			string portData = "";
			var strString = "";
			// Despite its name, intFilterType counts port rows and becomes the count field.
			int intFilterType = 0;
			DataTable dddtblPorts = null;

			try
			{
				portData = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "BPL" + (Strings.Chr(11)).ToString() + strGroupType + (Strings.Chr(11)).ToString() + strUserName;
				dddtblPorts = getPorts(GroupId);
				
				for (int index = 0; index < dddtblPorts.Rows.Count; index++)
				{
					// Each port adds three fields, each followed by a delimiter: number, port type
					// and filter type.
					strString = strString + dddtblPorts.Rows[index]["PORT_NUMBER"].ToString() + (Strings.Chr(11)).ToString() ;
					strString = strString + dddtblPorts.Rows[index]["PORT_TYPE"].ToString() + (Strings.Chr(11)).ToString() + dddtblPorts.Rows[index]["FILTER_TYPE"].ToString() + (Strings.Chr(11)).ToString() ;
					intFilterType = intFilterType + 1;
				}

				// For example, one row with port 80, type 1 and filter 0 appends 1, 80, 1 and 0,
				// separated by Chr(11) and ending with a delimiter.
				portData = portData + (Strings.Chr(11)).ToString() + System.Convert.ToString(intFilterType) + (Strings.Chr(11)).ToString() + strString;
				intFilterType = 0;
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw (eMain);
			}
			finally
			{
				dddtblPorts = null;
			}

			return portData;
		}

		/// <summary>
		/// Returns 0 when the value is null or blank, or when the query fails. Only 1 sends a
		/// program list.
		/// </summary>
		public int getAppBlockerState(int intGroupValue)
		{
			int intReturn = 0;
			cwDB objSql;
			obviTor colPara;
			object objValue = null;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", System.Convert.ToString(intGroupValue));
				objValue = objSql.ExecuteStoredProcedureScalar("ENABLE_GET_APP_BC", colPara);

				if (objValue != null && objValue.ToString().Trim() != "")
				{
					intReturn = System.Convert.ToInt32(objValue);
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return intReturn;
		}

		public DataTable getTimer(int intGroupId, int intObjectId, int intObjectType)
		{
			cwDB objSql;
			obviTor colPara;
			DataTable objTable = null;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@PARENTGROUP_ID", System.Convert.ToString(intGroupId));
				colPara.InsertParam("@OBJECT_ID", System.Convert.ToString(intObjectId));
				colPara.InsertParam("@OBJECT_TYPE", System.Convert.ToString(intObjectType));
				objTable = objSql.SearchStoredProcedureDataTable("TIMER_GET_BC", colPara);
			}
			catch (Exception eMain)
			{
				objTable = null;
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return objTable;
		}

		/// <summary>
		/// Reads timer rows for one object in user mode, with no group parameter. Errors are logged
		/// and rethrown.
		/// </summary>
		public DataTable getUserTimer(int intObjectId, int intObjectType)
		{
			cwDB objSql;
			obviTor colPara;
			DataTable objTable = null;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@OBJECT_ID", System.Convert.ToString(intObjectId));
				colPara.InsertParam("@OBJECT_TYPE", System.Convert.ToString(intObjectType));
				objTable = objSql.SearchStoredProcedureDataTable("TIMER_GET_OBJECT_BC", colPara);
			}
			catch (Exception eMain)
			{
				objTable = null;
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return objTable;
		}

		/// <summary>
		/// Builds the "URL" packet. When the filter is enabled, only the allow-list and block-list
		/// counts are sent. Otherwise both counts are sent as "0".
		/// </summary>
		public string getUrlData(int intGroup, string strGroupType, string strUserName)
		{
			int intListType = 0;
			string strDataToSend = "";

			try
			{
				// getURLfilterState returns 0 on failure, so a failed lookup sends the disabled
				// form.
				intListType = getURLfilterState(intGroup);

				// The header carries the filter state and the group id, separated by Config.g_char
				// and ending with one.
				strDataToSend =Config.g_char + "CWBC" + Config.g_char + "URL" + Config.g_char + strGroupType + Config.g_char + strUserName + Config.g_char + System.Convert.ToString(intListType) + Config.g_char + System.Convert.ToString(intGroup) + Config.g_char ;

				if (intListType == 1)
				{
					// Type 1 counts the allow list and type 2 counts the block list, and each
					// count is 0 on failure. For example, 3 allowed and 5 blocked entries append 3
					// and 5, each followed by the separator.
					strDataToSend = strDataToSend + getURLList(1, intGroup) + Config.g_char + getURLList(2, intGroup) + Config.g_char ;
				}
				else
				{
					strDataToSend = strDataToSend + "0" + Config.g_char + "0" + Config.g_char ;
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			return strDataToSend;
		}

		/// <summary>
		/// Returns the group's URL filter state. It returns 0 for a null or blank scalar or a
		/// failed query, and failures are logged without a rethrow.
		/// </summary>
		public int getURLfilterState(int intGroupValue)
		{
			cwDB objSql;
			obviTor colPara;
			int intReturn = 0;
			object objValue = null;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", System.Convert.ToString(intGroupValue));
				objValue = objSql.ExecuteStoredProcedureScalar("URL_GET_ENABLE_FILTER_BC", colPara);

				if (objValue != null && objValue.ToString().Trim() != "")
				{
					intReturn = System.Convert.ToInt32(objValue);
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return intReturn;
		}

		/// <summary>
		/// Reads the port rows for a group. Errors are logged and rethrown, so the port packet is
		/// not built.
		/// </summary>
		public DataTable getPorts(string strGroupTag)
		{
			DataTable colHost = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", strGroupTag);
				colHost = objSql.SearchStoredProcedureDataTable("GROUP_PORTS_GET_BC", colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return colHost;
		}

		/// <summary>
		/// Returns the group's application scheduler state, or 0 for a null or blank value or a
		/// failed query.
		/// </summary>
		public int getAppSchedulerState(int intGroupValue)
		{
			int intReturn = 0;
			cwDB objSql;
			obviTor colPara;
			object objValue = null;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", System.Convert.ToString(intGroupValue));
				objValue = objSql.ExecuteStoredProcedureScalar("APP_SCH_GET_ENABLE_BC", colPara);

				if (objValue != null && objValue.ToString().Trim() != "")
				{
					intReturn = System.Convert.ToInt32(objValue);
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return intReturn;
		}

		/// <summary>
		/// Handles a status report from a client. It stores the status against a user or a computer
		/// and relays it to consoles as "sta". Nothing is stored or sent when the matching name on
		/// the connection state is empty or the lookup returns no rows.
		/// </summary>
		public void processClientSchMessage(ref stateObject state, string strData)
		{
			string strDataToSend = "";
			string strStatus = "";
			// Starts as an empty table and is replaced by whichever id lookup runs.
			DataTable dtUserId = new DataTable();
			int iComputerId = 0;
			string strSource = "";
			int intObjectType;
			int iUserId = 0;

			try
			{
				// The culture is set on the worker thread before any Convert calls, so number and
				// date parsing here does not depend on the server's regional settings.
				Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;

				// The source comes from field 4 of the raw received buffer on the connection
				// state, not from strData, so the two strings may hold different packets.
				strSource = System.Convert.ToString(Config.g_objData.getDataAt(state.m_strReceivedData, 4));
				// Field 3 of the packet picks the status target: 1 means a user, any other value
				// means a computer.
				intObjectType = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 3));
				// Field 5 holds the status text itself.
				strStatus = Config.g_objData.getDataAt(strData, 5);

				// The status text is cut to its first 50 characters before it is stored and
				// relayed. A longer status never reaches the database or the consoles in full.
				if (strStatus.Length > 50)
				{
					strStatus = strStatus.Substring(0, 50);
				}

				if (intObjectType == 1)
				{
					// The user branch needs a user name on the connection, but the id lookup uses
					// the source field rather than state.m_strUser.
					if (!string.IsNullOrEmpty(state.m_strUser))
					{
						dtUserId = Config.g_objCompUser.GetUserIDs(strSource);
						if (dtUserId.Rows.Count > 0)
						{
							// With several matching rows only the last USER_ID is kept, so the
							// status is recorded against one user.
							for (int index = 0; index < dtUserId.Rows.Count; index++)
							{
								iUserId = System.Convert.ToInt32(dtUserId.Rows[index]["USER_ID"]);
							}

							// updateInternetStatus rethrows. A database failure therefore skips
							// the relay and reaches the outer catch, which rethrows to the caller.
							updateInternetStatus(iUserId, 2, strStatus);
							// Consoles receive "sta", the id, the status and the object type, so
							// they can tell a user id from a computer id.
							strDataToSend = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "sta" + (Strings.Chr(11)).ToString() + iUserId + (Strings.Chr(11)).ToString() + strStatus + (Strings.Chr(11)).ToString() + System.Convert.ToString(intObjectType) + (Strings.Chr(11)).ToString();
							Config.g_dTS.refreshAllConsole(strDataToSend);
						}
					}
				}
				else
				{
					// The computer branch uses the computer name stored on the connection, not a
					// packet field.
					if (!string.IsNullOrEmpty(state.m_strComputerName))
					{
						dtUserId = Config.g_objCompUser.GetComputerIDs(state.m_strComputerName);

						if (dtUserId.Rows.Count > 0)
						{
							for (int index = 0; index < dtUserId.Rows.Count; index++)
							{
								iComputerId = System.Convert.ToInt32(dtUserId.Rows[index]["COMPUTER_ID"]);
							}

							// The shortened status is stored with object type 1, which
							// updateInternetStatus treats as the computer type.
							updateInternetStatus(iComputerId, 1, strStatus);
							// Same layout as the user branch, with the computer id in place of the
							// user id.
							strDataToSend = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "sta" + (Strings.Chr(11)).ToString() + System.Convert.ToString(iComputerId) + (Strings.Chr(11)).ToString() + strStatus + (Strings.Chr(11)).ToString() + System.Convert.ToString(intObjectType) + (Strings.Chr(11)).ToString();
							Config.g_dTS.refreshAllConsole(strDataToSend);
						}
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				dtUserId = null;
			}
		}
	
		/// <summary>
		/// Sends the cached general category list to the requesting computer as "CLD". An empty
		/// cache still sends a count of 0.
		/// </summary>
		public void processCategoryFilterMessage(ref stateObject state, string strData)
		{
			DataSet ds = null;
			string strDataToSend = "";
			string strCategoryList = "";
			int intCount = 0;

			try
			{
				strDataToSend = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "CLD" + (Strings.Chr(11)).ToString();
				// Reads the shared cached category DataSet. A null set, or one with no tables,
				// throws; the error is logged and nothing is sent.
				ds = Config.g_dsCategoryGeneralList;

				if (ds.Tables[0].Rows.Count > 0)
				{
					foreach (DataRow drList in ds.Tables[0].Rows)
					{
						// Each category adds its id and its name, each followed by a delimiter.
						strCategoryList = strCategoryList + drList["CATEGORY_ID"].ToString() + (Strings.Chr(11)).ToString() ;
						strCategoryList = strCategoryList + drList["CATEGORY_NAME"].ToString() + (Strings.Chr(11)).ToString();
						intCount = intCount + 1;
					}

					// For example, two categories give a count of 2, then id, name, id, name, each
					// followed by a delimiter, and one extra delimiter at the end.
					strDataToSend = strDataToSend + intCount.ToString() + (Strings.Chr(11)).ToString() + strCategoryList + (Strings.Chr(11)).ToString();
					
					// The list goes only to the requesting computer. If the connection has no
					// name, the list is built but not sent.
					if (!string.IsNullOrEmpty(state.m_strComputerName))
					{
						Config.g_objData.sendToClient(state.m_strComputerName, strDataToSend, "CWBC");
					}
				}
				else
				{
					// With no rows this gives the header, then 0 and two delimiters.
					strDataToSend = strDataToSend + intCount.ToString() + (Strings.Chr(11)).ToString() + strCategoryList + (Strings.Chr(11)).ToString();
					if (!string.IsNullOrEmpty(state.m_strComputerName))
					{
						Config.g_objData.sendToClient(state.m_strComputerName, strDataToSend, "CWBC");
					}
				}

			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				ds = null;
			}
		}

		/// <summary>
		/// Reads every category. Failures are logged and null is returned.
		/// </summary>
		public DataTable GetAllCategoryList()
		{
			DataTable dtCategoisList = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				dtCategoisList = objSql.SearchStoredProcedureDataTable("CATEGORY_GET_ALL_BC", colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				dtCategoisList = null;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return dtCategoisList;
		}

		/// <summary>
		/// Pushes the "BEL" packet. Field 3 is the group id, even though it is read into
		/// strObjectType and intObjectType. A group id of 0 sends nothing.
		/// </summary>
		public void ProcessDownloadFilterSettings(string strData)
		{
			string strObjectType = "";
			string strObjectID = "";
			string computers = "";
			string dataToSend = "";
			int intObjectType = 0;
			int intObjectId = 0;
			DataTable whole = null;
			DataTable group = null;

			try
			{
				strObjectType = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				intObjectType = System.Convert.ToInt32(strObjectType);
				strObjectID = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				// Field 4 is the single object id, and 0 means the whole group.
				intObjectId = System.Convert.ToInt32(strObjectID);
				// Field 5 selects the kind of target: 1 means users, and any other value means
				// computers.
				int intObjectMode = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
				string strUserName = Strings.Trim(Config.g_objData.getDataAt(strData, 6));
				// Field 7 is passed through unchanged as the category count written into the
				// packet.
				int intCategoryCount = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 7));

				if (intObjectType != 0)
				{
					if (intObjectId != 0)
					{
						// The packet is built once and reused for every computer of this target.
						dataToSend = getDownloadFilterSettings(System.Convert.ToString(intObjectType), intCategoryCount, System.Convert.ToString(intObjectMode), strUserName);
						if (intObjectMode == 1)
						{
							// In user mode every connected computer of that user receives the same
							// packet, and blank names are skipped.
							whole = Config.g_objCompUser.GetConnectedComputerNamesofUser(intObjectId);

							for (int index = 0; index < whole.Rows.Count; index++)
							{
								computers = whole.Rows[index]["COMPUTER_NAME"].ToString();
								if (!string.IsNullOrEmpty(computers))
								{
									Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
								}
							}

							whole = null;
						}
						else
						{
							// Otherwise only the single connected computer for that id is used,
							// and a blank name means nothing is sent.
							computers = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(System.Convert.ToString(intObjectId)));
							if (!string.IsNullOrEmpty(computers))
							{
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}
						}
					}
					else
					{
						if (intObjectMode == 1)
						{
							// For a whole group in user mode, the users are listed first and
							// handled one at a time.
							group = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intObjectType));
							for (int index = 0; index < group.Rows.Count; index++)
							{
								// In user mode with no single object, a packet is built per group
								// user with that user's name and sent to each of that user's
								// connected computers.
								dataToSend = getDownloadFilterSettings(System.Convert.ToString(intObjectType), intCategoryCount, System.Convert.ToString(intObjectMode), System.Convert.ToString(group.Rows[index]["USER_NAME"]));
								whole = Config.g_objCompUser.GetGroupConnectedComputerNames((group.Rows[index]["USER_ID"]).ToString());
								for (int innerIndex = 0; innerIndex < whole.Rows.Count; innerIndex++)
								{
									computers = System.Convert.ToString(whole.Rows[innerIndex]["COMPUTER_NAME"]);
									// The group loops send without checking for blank names,
									// unlike the single-object paths.
									Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
								}

								whole = null;
							}

							group = null;
						}
						else
						{
							// In computer mode one packet, carrying the name from field 6, goes to
							// every computer of the group.
							dataToSend = getDownloadFilterSettings(System.Convert.ToString(intObjectType), intCategoryCount, System.Convert.ToString(intObjectMode), strUserName);
							whole = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intObjectType));
							for (int index = 0; index < whole.Rows.Count; index++)
							{
								// Group computer lists use the COMPUTERNAME column, while per-user
								// lists use COMPUTER_NAME.
								computers = whole.Rows[index]["COMPUTERNAME"].ToString();
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}

							whole = null;
						}
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				whole = null;
				group = null;
			}
		}

		/// <summary>
		/// Builds the "AQO" advanced quota packet. The argument order here is object, then group.
		/// </summary>
		public string processAdvancedQuota(int intGroupid, int intObjectId, int intObjectType, int intMode, string strUserName)
		{
			DataTable objts = null;
			string strDataToSend = "";

			try
			{
				// Header: marker, AQO, mode, then the user name. Rows follow, each starting with a
				// delimiter.
				strDataToSend = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "AQO" + (Strings.Chr(11)).ToString();
				strDataToSend = strDataToSend + intMode.ToString() + (Strings.Chr(11)).ToString() + strUserName;

				// getQuotaDetails catches only FormatException. Other errors, and a null table,
				// reach the catch below.
				objts = getQuotaDetails(intObjectId, intGroupid, intObjectType);

				for (int index = 0; index < objts.Rows.Count; index++)
				{
					// Each quota row adds five fields: activity, session, message, notification
					// and notify time. Every row starts and ends with a delimiter, so consecutive
					// rows are separated by an empty field.
					strDataToSend = strDataToSend + (Strings.Chr(11)).ToString() +  objts.Rows[index]["INTERNET_ACTIVITY"].ToString();
					strDataToSend = strDataToSend + (Strings.Chr(11)).ToString() + objts.Rows[index]["QUOTA_SESSION"].ToString() ;
					strDataToSend = strDataToSend + (Strings.Chr(11)).ToString() + objts.Rows[index]["QUOTA_MESSAGE"].ToString() ;
					strDataToSend = strDataToSend + (Strings.Chr(11)).ToString() + objts.Rows[index]["USER_NOTIFICATION"].ToString();
					strDataToSend = strDataToSend + (Strings.Chr(11)).ToString() + objts.Rows[index]["NOTIFY_TIME"].ToString() + (Strings.Chr(11)).ToString();
				}

			}
			catch (Exception eMain)
			{
				// The error is logged without a rethrow, and the caller sends whatever part of the
				// packet exists.
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				objts = null;
			}
			finally
			{
				objts = null;
			}

			return strDataToSend;
		}

		/// <summary>
		/// Handles an advanced quota command. Fields are read as 3 object id, 4 group value, 5
		/// mode, 6 object type and 7 user name. A non-numeric id field stops the command with a
		/// rethrow.
		/// </summary>
		public void processAdvancedQuotaCommand(string strData)
		{
			string objectsid = "";
			string groupid = "";
			string username = "";
			string computers = "";
			string dataToSend = "";
			int intMode = 0;
			int intObjectType = 0;
			int intObjectId  = 0;
			int iGroupValue = 0;
			System.Data.DataTable whole = null;
			System.Data.DataTable group = null;

			try
			{
				objectsid = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				groupid = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				intMode = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
				intObjectType = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 6));
				username = Strings.Trim(Config.g_objData.getDataAt(strData, 7));
				intObjectId = System.Convert.ToInt32(objectsid);
				iGroupValue = System.Convert.ToInt32(groupid);


				if (iGroupValue != 0)
				{
					// A nonzero group value clears the object id field, so the calls below pass 0
					// as their first argument.
					intObjectId = 0;
					if (intMode == 1)
					{
						// Both the single-object branch and the call below pass (0, group) into
						// the (object, group) parameters, so the object id is sent as 0.
						whole = Config.g_objCompUser.GetConnectedComputerNamesofUser(iGroupValue);
						dataToSend = processAdvancedQuota(intObjectId, iGroupValue, intObjectType, intMode, username);

						for (int index = 0; index < whole.Rows.Count; index++)
						{
							computers = System.Convert.ToString(whole.Rows[index]["COMPUTER_NAME"]);
							if (!string.IsNullOrEmpty(computers))
							{
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}
						}

						whole = null;
					}
					else
					{
						// Outside user mode one computer is resolved from the group value, and the
						// packet is sent to it without a blank-name check.
						computers = Strings.Trim(Config.g_objCompUser.GetComputerName(System.Convert.ToString(iGroupValue)));
						dataToSend = processAdvancedQuota(intObjectId, iGroupValue, intObjectType, intMode, username);
						Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
					}
				}
				else
				{
					// With a group value of 0, the object id field names the group whose users or
					// computers are listed.
					if (intMode == 1)
					{
						group = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intObjectId));
						for (int index = 0; index < group.Rows.Count; index++)
						{
							// A packet is built for each user so that each one carries that user's
							// name.
							dataToSend = processAdvancedQuota(intObjectId, iGroupValue, intObjectType, intMode, System.Convert.ToString(group.Rows[index]["USER_NAME"]));
							whole = Config.g_objCompUser.GetGroupConnectedComputerNames((group.Rows[index]["USER_ID"]).ToString());

							for (int innerIndex = 0; innerIndex < whole.Rows.Count; innerIndex++)
							{
								computers = System.Convert.ToString(whole.Rows[innerIndex]["COMPUTER_NAME"]);
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}

							whole = null;
						}

						group = null;
					}
					else
					{
						// In computer mode one packet with the name from field 7 goes to every
						// computer of the group.
						whole = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intObjectId));
						dataToSend = processAdvancedQuota(intObjectId, iGroupValue, intObjectType, intMode, username);

						for (int index = 0; index < whole.Rows.Count; index++)
						{
							computers = whole.Rows[index]["COMPUTERNAME"].ToString();
							Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
						}

						whole = null;
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				whole = null;
				group = null;
			}
		}

		/// <summary>
		/// Pushes the "OST" packet for a nonzero group. Fields 5 and 6 are only parsed, so a
		/// non-numeric value there still aborts the command.
		/// </summary>
		public void processOfflineSettings(string strData)
		{
			string mode = "";
			int intGroupid = 0;
			string computers = "";
			string dataToSend = "";
			int intObjectType = 0;
			DataTable whole = null;
			DataTable group = null;

			try
			{
				// Field 3 holds the group id, even though it is read into a variable named mode.
				mode = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				// Field 4 selects the kind of target: 0 means all group computers, and any other
				// value means each group user.
				intObjectType = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 4));
				System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
				System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 6));
				intGroupid = System.Convert.ToInt32(mode);

				if (intGroupid != 0)
				{
					if (intObjectType == 0)
					{
						// The computer path sends an empty user name.
						dataToSend = GetOfflineSettings(intGroupid, intObjectType, "");
						whole = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intGroupid));
						for (int index = 0; index < whole.Rows.Count; index++)
						{
							computers = whole.Rows[index]["COMPUTERNAME"].ToString();
							Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
						}

						whole = null;
					}
					else
					{
						group = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intGroupid));
						for (int index = 0; index < group.Rows.Count; index++)
						{
							// Each group user gets a packet carrying that user's name, sent to
							// every computer that user is connected on.
							dataToSend = GetOfflineSettings(intGroupid, intObjectType, System.Convert.ToString(group.Rows[index]["USER_NAME"]));
							whole = Config.g_objCompUser.GetGroupConnectedComputerNames((group.Rows[index]["USER_ID"]).ToString());
							for (int innerIndex = 0; innerIndex < whole.Rows.Count; innerIndex++)
							{
								computers = System.Convert.ToString(whole.Rows[innerIndex]["COMPUTER_NAME"]);
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}

							whole = null;
						}

						group = null;
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				whole = null;
				group = null;
			}
		}

		/// <summary>
		/// Builds the "OST" packet: marker, OST, group type, user name, then three flags for each
		/// settings row. Errors are logged and rethrown.
		/// </summary>
		public string GetOfflineSettings(int intGroupID, int intGroupType, string strUserName)
		{
			DataTable dtFilter = null;
			cwDB objSql;
			obviTor colPara;
			var strGetText = "";

			try
			{
				strGetText = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "OST" + (Strings.Chr(11)).ToString() + System.Convert.ToString(intGroupType) ;
				strGetText = strGetText + (Strings.Chr(11)).ToString() + strUserName + (Strings.Chr(11)).ToString();

				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", System.Convert.ToString(intGroupID));
				// The group id is the only parameter.
				dtFilter = objSql.SearchStoredProcedureDataTable("GROUP_GET_OFFLINE_SETTINGS_BC", colPara);

				for (int index = 0; index < dtFilter.Rows.Count; index++)
				{
					// Each row adds offline internet, offline application blocker and blocked-URL
					// logging, each followed by a delimiter. For example, a row of 1, 0 and 1
					// appends 1, 0 and 1 with a delimiter after each. A DBNull cell becomes an
					// empty field through Convert.ToString.
					strGetText = strGetText + System.Convert.ToString(dtFilter.Rows[index]["OFFLINE_INTERNET"]) + (Strings.Chr(11)).ToString() ;
					strGetText = strGetText + System.Convert.ToString(dtFilter.Rows[index]["OFFLINE_APP_BLOCKER"]) + (Strings.Chr(11)).ToString();
					strGetText = strGetText + System.Convert.ToString(dtFilter.Rows[index]["ENABLE_BLOCKED_URL_LOG"]) + (Strings.Chr(11)).ToString();
				}
			}
			catch (Exception eMain)
			{
				dtFilter = null;
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
				dtFilter = null;
			}

			return strGetText;
		}

		/// <summary>
		/// Pushes the "ISH" schedule packet. A blank field 8 leaves the quota override at 0.
		/// </summary>
		public void processInternetCommand(string strData)
		{
			string objectsid = "";
			string groupid = "";
			string username = "";
			string computers = "";
			string dataToSend = "";
			int intObjectId = 0;
			int intMode = 0;
			int iGroupValue = 0;
			System.Data.DataTable whole = null;
			System.Data.DataTable group = null;
			int intOverwriteQuota = 0;

			try
			{
				// Fields are read as 3 object id, 4 group value, 5 mode, 7 user name and the
				// optional 8 quota override.
				objectsid = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				groupid = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				intMode = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
				// Field 6 is only parsed, so a non-numeric value there stops the command.
				System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 6));
				username = Strings.Trim(Config.g_objData.getDataAt(strData, 7));
				intObjectId = System.Convert.ToInt32(objectsid);
				iGroupValue = System.Convert.ToInt32(groupid);

				// The override is parsed only when field 8 is not empty.
				if (Config.g_objData.getDataAt(strData, 8).ToString() != "")
				{
					intOverwriteQuota = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 8));
				}

				if (iGroupValue != 0)
				{
					intObjectId = 0;
					if (intMode == 1)
					{
						// In user mode with a group value, the packet goes to every connected
						// computer of that user id, and blank names are skipped.
						whole = Config.g_objCompUser.GetConnectedComputerNamesofUser(iGroupValue);
						// The arguments are passed as (0, group) into
						// ActiveScheduleDetails(groupid, objectId, ...), so this builds the
						// object-level schedule with the group value as the object id.
						dataToSend = ActiveScheduleDetails(intObjectId, iGroupValue, intMode, username, intOverwriteQuota);

						for (int index = 0; index < whole.Rows.Count; index++)
						{
							computers = System.Convert.ToString(whole.Rows[index]["COMPUTER_NAME"]);
							if (!string.IsNullOrEmpty(computers))
							{
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}
						}

						whole = null;
					}
					else
					{
						// Outside user mode the group value is resolved to one computer name, and
						// the packet is sent without a blank-name check.
						computers = Strings.Trim(Config.g_objCompUser.GetComputerName(System.Convert.ToString(iGroupValue)));
						dataToSend = ActiveScheduleDetails(intObjectId, iGroupValue, intMode, username, intOverwriteQuota);
						Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
					}
				}
				else
				{
					if (intMode == 1)
					{
						// With a group value of 0, the object id field names the group whose users
						// are listed.
						group = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intObjectId));
						for (int index = 0; index < group.Rows.Count; index++)
						{
							// The object id field is passed as the group and 0 as the object, so
							// the group schedule is built. For example, field 3 set to 5 and field
							// 4 set to 0 builds group 5's schedule for each user.
							dataToSend = ActiveScheduleDetails(intObjectId, iGroupValue, intMode, System.Convert.ToString(group.Rows[index]["USER_NAME"]), intOverwriteQuota);
							whole = Config.g_objCompUser.GetGroupConnectedComputerNames((group.Rows[index]["USER_ID"]).ToString());
							for (int innerIndex = 0; innerIndex < whole.Rows.Count; innerIndex++)
							{
								computers = System.Convert.ToString(whole.Rows[innerIndex]["COMPUTER_NAME"]);
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}

							whole = null;
						}

						group = null;
					}
					else
					{
						// In computer mode one group-level packet goes to every computer of the
						// group.
						whole = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intObjectId));
						dataToSend = ActiveScheduleDetails(intObjectId, iGroupValue, intMode, username, intOverwriteQuota);
						for (int index = 0; index < whole.Rows.Count; index++)
						{
							computers = whole.Rows[index]["COMPUTERNAME"].ToString();
							Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
						}

						whole = null;
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				whole = null;
				group = null;
			}
		}

		/// <summary>
		/// Handles a message-settings command. Fields are read as 3 group id, 4 object id, 5 object
		/// type and 6 user name. A group id of 0 sends nothing.
		/// </summary>
		public void ProcessMessageSettings(string strData)
		{
			int intObjectId = 0;
			int intGroupId = 0;
			string computers = "";
			string dataToSend = "";
			string dataSend_Hex = "";
			DataTable whole = null;
			DataTable group = null;
			string source_ver = "";
			DataTable wholeData = null;
			int intObjectType = 0;
			string strUsername = "";

			try
			{
				var mode = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				intGroupId = System.Convert.ToInt32(mode);
				var category = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				intObjectId = System.Convert.ToInt32(category);
				intObjectType = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
				strUsername = Strings.Trim(Config.g_objData.getDataAt(strData, 6));

				if (intGroupId != 0)
				{
					// For a single object only the plain-text packet is sent, with no client
					// version check. The version choice is made only on the group paths.
					if (intObjectId != 0)
					{
						dataToSend = getMessageSettingsDetails(System.Convert.ToString(intGroupId), System.Convert.ToString(intObjectType), strUsername);

						if (intObjectType == 1)
						{
							// Type 1 treats the object id as a user and sends to every computer
							// that user is connected on.
							whole = Config.g_objCompUser.GetConnectedComputerNamesofUser(intObjectId);
							for (int index = 0; index < whole.Rows.Count; index++)
							{
								computers = whole.Rows[index]["COMPUTER_NAME"].ToString();
								if (!string.IsNullOrEmpty(computers))
								{
									Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
								}
							}

							whole = null;
						}
						else
						{
							// Any other type treats the object id as a computer and sends to its
							// single connected name.
							computers = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(System.Convert.ToString(intObjectId)));
							if (!string.IsNullOrEmpty(computers))
							{
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}
						}
					}
					else
					{
						if (intObjectType == 1)
						{
							group = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intGroupId));
							for (int index = 0; index < group.Rows.Count; index++)
							{
								// Both variants are built for each user, because the user name is
								// part of the header.
								dataToSend = getMessageSettingsDetails(System.Convert.ToString(intGroupId), System.Convert.ToString(intObjectType), System.Convert.ToString(group.Rows[index]["USER_NAME"]));
								dataSend_Hex = getMessageSettingsDetailsHex(System.Convert.ToString(intGroupId), System.Convert.ToString(intObjectType), System.Convert.ToString(group.Rows[index]["USER_NAME"]));
								whole = Config.g_objCompUser.GetGroupConnectedComputerNames((group.Rows[index]["USER_ID"]).ToString());
								for (int innerIndex = 0; innerIndex < whole.Rows.Count; innerIndex++)
								{
									computers = System.Convert.ToString(whole.Rows[innerIndex]["COMPUTER_NAME"]);
									// A blank or non-numeric computer id throws here, which stops
									// the whole command and is rethrown.
									var computerId = System.Convert.ToInt32(Config.g_objCompUser.GetComputerID(computers));
									wholeData = Config.g_objCompUser.GetOneSystem(System.Convert.ToString(computerId));

									for (int nested = 0; nested < wholeData.Rows.Count; nested++)
									{
										// The version carries over from the previous computer when
										// this lookup returns no rows.
										source_ver = System.Convert.ToString(wholeData.Rows[nested]["CLIENT_VERSION"]);
									}

									wholeData = null;

									if (System.Convert.ToInt32(Config.g_objGeneral.CompareVersions("4.0.0.7", source_ver, 4)) <= 0)
									{
										Config.g_objData.sendToClient(computers, dataSend_Hex, "CWBC");
									
									}
									else
									{
										Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
									}
								}

								whole = null;
							}

							group = null;
						}
						else
						{
							dataToSend = getMessageSettingsDetails(System.Convert.ToString(intGroupId), System.Convert.ToString(intObjectType), strUsername);
							dataSend_Hex = getMessageSettingsDetailsHex(System.Convert.ToString(intGroupId), System.Convert.ToString(intObjectType), strUsername);
							// In computer mode both variants are built once, and the choice is
							// made for each computer.
							whole = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intGroupId));
							for (int index = 0; index < whole.Rows.Count; index++)
							{
								computers = whole.Rows[index]["COMPUTERNAME"].ToString();
								var computerId = System.Convert.ToInt32(Config.g_objCompUser.GetComputerID(computers));
								wholeData = Config.g_objCompUser.GetOneSystem(System.Convert.ToString(computerId));

								for (int nested = 0; nested < wholeData.Rows.Count; nested++)
								{
									source_ver = System.Convert.ToString(wholeData.Rows[nested]["CLIENT_VERSION"]);
								}

								wholeData = null;
								
								if (System.Convert.ToInt32(Config.g_objGeneral.CompareVersions("4.0.0.7", source_ver, 4)) <= 0)
								{
									Config.g_objData.sendToClient(computers, dataSend_Hex, "CWBC");
								}
								else
								{
									Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
								}
							}

							whole = null;
						}
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw (eMain);
			}
			finally
			{
				whole = null;
				group = null;
				wholeData = null;
			}
		}

		/// <summary>
		/// Handles bypass and browser-list commands. Field 3 goes into intObjectId and is used as
		/// the packet's group id. Field 4 goes into intGroupId and names the user or computer.
		/// Field 5 is the mode and field 6 the user name. A 0 in field 3 sends nothing.
		/// </summary>
		public void ProcessByPassSettings(string strData)
		{
			int intObjectId = 0;
			int intGroupId = 0;
			string computers = "";
			string dataToSend = "";
			int intMode = 0;
			DataTable whole = null;
			DataTable group = null;

			try
			{
				var mode = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				intObjectId = System.Convert.ToInt32(mode);
				var category = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				intGroupId = System.Convert.ToInt32(category);
				intMode = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
				var username = Strings.Trim(Config.g_objData.getDataAt(strData, 6));
				// BYE (bypass list) or BRL (browser list): the same fields, its own list.
				var strCommand = Strings.Trim(Config.g_objData.getDataAt(strData, 2));

				if (intObjectId != 0)
				{
					// A nonzero field 4 targets one user or computer with a single packet.
					if (intGroupId != 0)
					{
						dataToSend = getByPassSettingsDetails(System.Convert.ToString(intObjectId), System.Convert.ToString(intMode), username, strCommand);
						if (intMode == 1)
						{
							// User mode sends to every connected computer of that user, and blank
							// names are skipped.
							whole = Config.g_objCompUser.GetConnectedComputerNamesofUser(intGroupId);
							for (int index = 0; index < whole.Rows.Count; index++)
							{
								computers = whole.Rows[index]["COMPUTER_NAME"].ToString();
								if (!string.IsNullOrEmpty(computers))
								{
									Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
								}
							}

							whole = null;
						}
						else
						{
							// Otherwise field 4 is treated as a computer id, and its single
							// connected name is used.
							computers = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(System.Convert.ToString(intGroupId)));

							if (!string.IsNullOrEmpty(computers))
							{
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}
						}
					}
					else
					{
						if (intMode == 1)
						{
							// With field 4 at 0, user mode builds a packet for each user of the
							// group.
							group = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intObjectId));
							for (int index = 0; index < group.Rows.Count; index++)
							{
								dataToSend = getByPassSettingsDetails(System.Convert.ToString(intObjectId), System.Convert.ToString(intMode), System.Convert.ToString(group.Rows[index]["USER_NAME"]), strCommand);
								whole = Config.g_objCompUser.GetGroupConnectedComputerNames((group.Rows[index]["USER_ID"]).ToString());
								for (int innerIndex = 0; innerIndex < whole.Rows.Count; innerIndex++)
								{
									computers = System.Convert.ToString(whole.Rows[innerIndex]["COMPUTER_NAME"]);
									Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
								}

								whole = null;
							}

							group = null;
						}
						else
						{
							// In computer mode one packet goes to every computer of the group.
							dataToSend = getByPassSettingsDetails(System.Convert.ToString(intObjectId), System.Convert.ToString(intMode), username, strCommand);
							whole = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intObjectId));
							for (int index = 0; index < whole.Rows.Count; index++)
							{
								computers = whole.Rows[index]["COMPUTERNAME"].ToString();
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}

							whole = null;
						}
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				whole = null;
				group = null;
			}
		}

		/// <summary>
		/// Pushes "ASH" with the apply flag set to 1. Field 6 is skipped. The finally block clears
		/// a local only.
		/// </summary>
		public void processScheduleAppBlocker(string strData)
		{
			string mode = "";
			string groupid = "";
			string username = "";
			string computers = "";
			string dataToSend = "";
			int intObjectId = 0;
			int iGroupValue = 0;
			int intMode = 0;
			System.Data.DataTable whole = null;
			System.Data.DataTable group = null;
			Int16 intApplyProcessBlock = 0;

			try
			{
				mode = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				groupid = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				// Field 3 becomes the group id argument of AppScheduleDetails, and field 4 becomes
				// its system id.
				intObjectId = System.Convert.ToInt32(mode);
				iGroupValue = System.Convert.ToInt32(groupid);
				intMode = System.Convert.ToInt32(Strings.Trim(Config.g_objData.getDataAt(strData, 5)));
				username = Strings.Trim(Config.g_objData.getDataAt(strData, 7));
				intApplyProcessBlock = 1;

				// A nonzero field 4 targets one user or computer. If field 3 is also 0,
				// AppScheduleDetails resolves the group from field 4.
				if (iGroupValue != 0)
				{
					if (intMode == 1)
					{
						whole = Config.g_objCompUser.GetConnectedComputerNamesofUser(iGroupValue);
						// The mode is passed as the group type, so mode 1 makes AppScheduleDetails
						// resolve a missing group through the user record.
						dataToSend = AppScheduleDetails(intObjectId, iGroupValue, intMode, username, intApplyProcessBlock);

						for (int index = 0; index < whole.Rows.Count; index++)
						{
							computers = whole.Rows[index]["COMPUTER_NAME"].ToString();
							if (!string.IsNullOrEmpty(computers))
							{
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}
						}

						whole = null;
					}
					else
					{
						// Outside user mode field 4 is resolved to one computer name, and the
						// packet is sent without a blank-name check.
						computers = Strings.Trim(Config.g_objCompUser.GetComputerName(System.Convert.ToString(iGroupValue)));
						dataToSend = AppScheduleDetails(intObjectId, iGroupValue, intMode, username, intApplyProcessBlock);
						Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
					}
				}
				else
				{
					if (intMode == 1)
					{
						group = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intObjectId));
						for (int index = 0; index < group.Rows.Count; index++)
						{
							// With field 4 at 0 the group id comes from field 3, and the user's
							// name goes into the header.
							dataToSend = AppScheduleDetails(intObjectId, iGroupValue, intMode, System.Convert.ToString(group.Rows[index]["USER_NAME"]), intApplyProcessBlock);
							whole = Config.g_objCompUser.GetGroupConnectedComputerNames((group.Rows[index]["USER_ID"]).ToString());
							for (int innerIndex = 0; innerIndex < whole.Rows.Count; innerIndex++)
							{
								computers = System.Convert.ToString(whole.Rows[innerIndex]["COMPUTER_NAME"]);
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}

							whole = null;
						}

						group = null;
					}
					else
					{
						// In computer mode one packet goes to every computer in the group named by
						// field 3.
						whole = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intObjectId));
						dataToSend = AppScheduleDetails(intObjectId, iGroupValue, intMode, username, intApplyProcessBlock);
						for (int index = 0; index < whole.Rows.Count; index++)
						{
							computers = whole.Rows[index]["COMPUTERNAME"].ToString();
							Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
						}

						whole = null;
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				whole = null;
				group = null;
				dataToSend = "";
			}
		}

		/// <summary>
		/// Pushes "ABL". Blank id fields default to 0. Errors are logged and not rethrown, unlike
		/// the other process handlers.
		/// </summary>
		public void processBlockedProgramList(string strData)
		{
			string mode = "";
			string groupid = "";
			string username = "";
			string computers = "";
			string dataToSend = "";
			string strDataSend_Hex = "";
			int intObjectId = 0;
			int intGroupValue = 0;
			DataTable objids = null;
			DataTable whole = null;
			int objectType = 0;
			int intComputerId = 0;
			string source_ver = "";
			DataTable wholeData = null;

			try
			{
				mode = Strings.Trim(Config.g_objData.getDataAt(strData, 3));

				// Blank id fields are skipped rather than converted, so they stay 0 instead of
				// stopping the command.
				if (mode.Trim() != "")
				{
					intObjectId = System.Convert.ToInt32(mode);
				}

				groupid = Strings.Trim(Config.g_objData.getDataAt(strData, 4));

				if (groupid.Trim() != "")
				{
					intGroupValue = System.Convert.ToInt32(groupid);
				}

				if (Config.g_objData.getDataAt(strData, 5).Trim() != "")
				{
					objectType = System.Convert.ToInt32(Strings.Trim(Config.g_objData.getDataAt(strData, 5)));
				}

				// Field 6 is the user name, which appears in the header of single-target and
				// computer-mode packets.
				username = Strings.Trim(Config.g_objData.getDataAt(strData, 6));

				// Field 3 is the group id for the packet, and 0 sends nothing.
				if (intObjectId != 0)
				{
					if (intGroupValue != 0)
					{
						// A single target receives only the plain-text packet, with no client
						// version check.
						dataToSend = getBlockedEXEList(System.Convert.ToString(intObjectId), System.Convert.ToString(objectType), username);

						if (objectType == 1)
						{
							// Type 1 resolves one connected computer of the user through
							// GetConnectedComputerNameofUser, not the plural lookup used
							// elsewhere.
							computers = Strings.Trim(Config.g_objCompUser.GetConnectedComputerNameofUser(intGroupValue));
						}
						else
						{
							computers = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(System.Convert.ToString(intGroupValue)));
						}

						if (!string.IsNullOrEmpty(computers))
						{
							Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
						}
					}
					else
					{
						if (objectType == 1)
						{
							objids = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intObjectId));
							for (int index = 0; index < objids.Rows.Count; index++)
							{
								dataToSend = getBlockedEXEList(System.Convert.ToString(intObjectId), System.Convert.ToString(objectType), System.Convert.ToString(objids.Rows[index]["USER_NAME"]));
								// Both variants are built for each user, because the header holds
								// the user name.
								strDataSend_Hex = getBlockedEXEListHex(System.Convert.ToString(intObjectId), System.Convert.ToString(objectType), System.Convert.ToString(objids.Rows[index]["USER_NAME"]));
								whole = Config.g_objCompUser.GetGroupConnectedComputerNames((objids.Rows[index]["USER_ID"]).ToString());
								for (int innerIndex = 0; innerIndex < whole.Rows.Count; innerIndex++)
								{
									computers = System.Convert.ToString(whole.Rows[innerIndex]["COMPUTER_NAME"]);

									var strComputerID = Config.g_objCompUser.GetComputerID(computers);

									// A blank computer id leaves intComputerId at its previous
									// value (0 on the first pass), and the version lookup then
									// uses that value.
									if (strComputerID.Trim() != "")
									{
										intComputerId = System.Convert.ToInt32(strComputerID);
									}

									wholeData = Config.g_objCompUser.GetOneSystem(System.Convert.ToString(intComputerId));
									for (int nested = 0; nested < wholeData.Rows.Count; nested++)
									{
										// The last CLIENT_VERSION row wins. With no rows,
										// source_ver keeps the value from the previous computer.
										source_ver = System.Convert.ToString(wholeData.Rows[nested]["CLIENT_VERSION"]);
									}

									wholeData = null;

									// Computers with an unknown client version receive nothing in
									// the group paths.
									if (computers.Trim() != "" && source_ver.Trim() != "")
									{
										if (System.Convert.ToInt32(Config.g_objGeneral.CompareVersions("4.0.0.7", source_ver, 4)) <= 0)
										{
											Config.g_objData.sendToClient(computers, strDataSend_Hex, "CWBC");
										}
										else
										{
											Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
										}
									}
								}

								whole = null;
							}

							objids = null;
						}
						else
						{
							// In computer mode both variants are built once with the name from
							// field 6, and one is chosen for each computer.
							dataToSend = getBlockedEXEList(System.Convert.ToString(intObjectId), System.Convert.ToString(objectType), username);
							strDataSend_Hex = getBlockedEXEListHex(System.Convert.ToString(intObjectId), System.Convert.ToString(objectType), username);
							whole = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intObjectId));
							for (int index = 0; index < whole.Rows.Count; index++)
							{
								computers = whole.Rows[index]["COMPUTERNAME"].ToString();
								string strValu;

								strValu = Config.g_objCompUser.GetComputerID(computers);
								if (strValu.Trim() != "")
								{
									intComputerId = System.Convert.ToInt32(strValu);
								}

								wholeData = Config.g_objCompUser.GetOneSystem(System.Convert.ToString(intComputerId));
								for (int nested = 0; nested < wholeData.Rows.Count; nested++)
								{
									source_ver = System.Convert.ToString(wholeData.Rows[nested]["CLIENT_VERSION"]);
								}

								wholeData = null;

								if (computers.Trim() != "" && source_ver.Trim() != "")
								{
									if (System.Convert.ToInt32(Config.g_objGeneral.CompareVersions("4.0.0.7", source_ver, 4)) <= 0)
									{
										Config.g_objData.sendToClient(computers, strDataSend_Hex, "CWBC");
									}
									else
									{
										Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
									}
								}
							}

							whole = null;
						}
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objids = null;
				whole = null;
				wholeData = null;
			}
		}

		/// <summary>
		/// Handles a port command with the same field layout as ProcessByPassSettings, minus the
		/// command field. Field 3 is the packet's group id and 0 sends nothing. Field 4 names the
		/// user or computer, field 5 is the mode and field 6 the user name.
		/// </summary>
		public void ProcessPortSettings(string strData)
		{
			int intObjectId = 0;
			int intGroupId = 0;
			string computers = "";
			string dataToSend = "";
			int intMode = 0;
			DataTable whole = null;
			DataTable group = null;

			try
			{
				var mode = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				intObjectId = System.Convert.ToInt32(mode);
				var category = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				intGroupId = System.Convert.ToInt32(category);
				intMode = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
				var username = Strings.Trim(Config.g_objData.getDataAt(strData, 6));

				if (intObjectId != 0)
				{
					if (intGroupId != 0)
					{
						// The single-target packet is built once and reused for every computer.
						dataToSend = getPortSettingsDetails(System.Convert.ToString(intObjectId), System.Convert.ToString(intMode), username);
						if (intMode == 1)
						{
							whole = Config.g_objCompUser.GetConnectedComputerNamesofUser(intGroupId);
							for (int index = 0; index < whole.Rows.Count; index++)
							{
								computers = whole.Rows[index]["COMPUTER_NAME"].ToString();
								if (!string.IsNullOrEmpty(computers))
								{
									Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
								}
							}

							whole = null;
						}
						else
						{
							computers = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(System.Convert.ToString(intGroupId)));
							if (!string.IsNullOrEmpty(computers))
							{
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}
						}
					}
					else
					{
						if (intMode == 1)
						{
							// With field 4 at 0, user mode builds a packet for each group user.
							group = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intObjectId));
							for (int index = 0; index < group.Rows.Count; index++)
							{
								dataToSend = getPortSettingsDetails(System.Convert.ToString(intObjectId), System.Convert.ToString(intMode), System.Convert.ToString(group.Rows[index]["USER_NAME"]));
								whole = Config.g_objCompUser.GetGroupConnectedComputerNames((group.Rows[index]["USER_ID"]).ToString());
								for (int innerIndex = 0; innerIndex < whole.Rows.Count; innerIndex++)
								{
									computers = System.Convert.ToString(whole.Rows[innerIndex]["COMPUTER_NAME"]);
									Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
								}

								whole = null;
							}

							group = null;
						}
						else
						{
							dataToSend = getPortSettingsDetails(System.Convert.ToString(intObjectId), System.Convert.ToString(intMode), username);
							whole = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intObjectId));
							for (int index = 0; index < whole.Rows.Count; index++)
							{
								computers = whole.Rows[index]["COMPUTERNAME"].ToString();
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}

							whole = null;
						}
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				whole = null;
				group = null;
			}
		}

		/// <summary>
		/// Stores a client's status message against a user (type 2) or a computer (type 1).
		/// </summary>
		public void updateInternetStatus(int intObjectID, int intObjectType, string strSchMsg)
		{
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@OBJECT_ID", System.Convert.ToString(intObjectID));
				colPara.InsertParam("@OBJECT_TYPE", System.Convert.ToString(intObjectType));
				// The status text is passed as given. processClientSchMessage has already
				// shortened it to 50 characters.
				colPara.InsertParam("@INTERNET_MESSAGE", strSchMsg);
				// ExecuteStoredProcedure is used because no result is read back.
				objSql.ExecuteStoredProcedure("INTERNET_SET_MSG_BC", colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}
		}

		/// <summary>
		/// Routes a URL command. Field 2 is passed on as the command text, and field 6 as the user
		/// name.
		/// </summary>
		public void processURL(string strData)
		{
			int intObjectId = 0;
			int intGroupValue = 0;
			string mode = "";
			string strObjectType = "";
			string computers = "";
			int intObjectType = 0;

			try
			{
				// Field 2, the command text, is read into computers and passed on as the command.
				computers = Strings.Trim(Config.g_objData.getDataAt(strData, 2));
				strObjectType = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				mode = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				string strCmd = Strings.Trim(Config.g_objData.getDataAt(strData, 6));
				// Field 4 is converted and used as the group id in both branches.
				intObjectId = System.Convert.ToInt32(mode);

				// Field 3 is compared as text, so only exactly "0" after trimming takes the
				// computer path.
				if (strObjectType == "0")
				{
					string userid = Strings.Trim(Config.g_objData.getDataAt(strData, 5));
					intObjectType = System.Convert.ToInt32(userid);
					// The arguments are the command, the group from field 4, the computer id from
					// field 5, the group type "0" and the user name from field 6.
					processURLComputer(computers, intObjectId, intObjectType, strObjectType, strCmd);
				}
				else
				{
					string group = Strings.Trim(Config.g_objData.getDataAt(strData, 5));
					intGroupValue = System.Convert.ToInt32(group);
					// The user path takes the user id from field 5 and uses field 3 as the group
					// type.
					processURLUser(computers, intObjectId, intGroupValue, strObjectType, strCmd);
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
		}

		/// <summary>
		/// The literal command "URL" is replaced by a freshly built packet. Any other text is
		/// forwarded unchanged.
		/// </summary>
		public void processURLComputer(string strCommand, int intGroup, int intComputer, string strGroupType, string strUserName)
		{
			string colobjids = null;
			DataTable colGroup = null;
			bcFunc objBCFunc;

			try
			{
				// A new bcFunc is created to build the packet. The class has no fields, so the
				// result is the same as calling on the current instance.
				objBCFunc = new bcFunc();
				if (strCommand == "URL")
				{
					strCommand = objBCFunc.getUrlData(intGroup, strGroupType, strUserName);
				}
			
				// A nonzero computer id sends to that one connected computer, and 0 sends to every
				// computer in the group.
				if (intComputer != 0)
				{
					colobjids = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(System.Convert.ToString(intComputer)));
					if (!string.IsNullOrEmpty(colobjids))
					{
						Config.g_objData.sendToClient(colobjids, strCommand, "CWBC");
					}
				}
				else
				{
					colGroup = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intGroup));
					for (int index = 0; index < colGroup.Rows.Count; index++)
					{
						colobjids = colGroup.Rows[index]["COMPUTERNAME"].ToString();
						// The group loop sends to every listed name without a blank check.
						Config.g_objData.sendToClient(colobjids, strCommand, "CWBC");
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw (eMain);
			}
			finally
			{
				colGroup = null;
				objBCFunc = null;
			}
		}
		/// <summary>
		/// Sends a URL command to users. A nonzero user id sends to all of that user's connected
		/// computers, while 0 goes through every group user and sends to each of their computers.
		/// Only the literal command "URL" is replaced by a built packet; any other text is
		/// forwarded as received.
		/// </summary>
		public void processURLUser(string strCommand, int intGroup, int intUser, string strGroupType, string strUserName)
		{
			string colobjids = null;
			DataTable colUser = null;
			DataTable colGroup = null;
			bool blnFlag = false;
			bcFunc objBCFunc;

			try
			{
				objBCFunc = new bcFunc();
				if (intUser != 0)
				{
					if (strCommand == "URL")
					{
						strCommand = objBCFunc.getUrlData(intGroup, strGroupType, strUserName);
					}

					// Blank computer names are skipped in this branch.
					colUser = Config.g_objCompUser.GetConnectedComputerNamesofUser(intUser);
					for (int index = 0; index < colUser.Rows.Count; index++)
					{
						colobjids = System.Convert.ToString(colUser.Rows[index]["COMPUTER_NAME"]);
						if (!string.IsNullOrEmpty(colobjids))
						{
							Config.g_objData.sendToClient(colobjids, strCommand, "CWBC");
						}
					}

					colUser = null;
				}
				else
				{
					colGroup = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intGroup));
					for (int index = 0; index < colGroup.Rows.Count; index++)
					{
						// The URL packet is rebuilt per user, and the flag restores "URL" after
						// sending so the next user gets their own name in the header.
						if (strCommand == "URL")
						{
							strCommand = objBCFunc.getUrlData(intGroup, strGroupType, System.Convert.ToString(colGroup.Rows[index]["USER_NAME"]));
							blnFlag = true;
						}

						colUser = Config.g_objCompUser.GetGroupConnectedComputerNames((colGroup.Rows[index]["USER_ID"]).ToString());
						for (int innerIndex = 0; innerIndex < colUser.Rows.Count; innerIndex++)
						{
							colobjids = System.Convert.ToString(colUser.Rows[innerIndex]["COMPUTER_NAME"]);
							// The group path sends without a blank-name check.
							Config.g_objData.sendToClient(colobjids, strCommand, "CWBC");
						}

						if (blnFlag)
						{
							strCommand = "URL";
						}

						colUser = null;
					}

					colGroup = null;
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw (eMain);
			}
			finally
			{
				colUser = null;
				colGroup = null;
				blnFlag = false;
				objBCFunc = null;
			}
		}

		/// <summary>
		/// Handles a category command with the same field layout as processURL, but the packet is
		/// always rebuilt. Errors are logged and not rethrown, unlike in processURL.
		/// </summary>
		public void processCategory(string strData)
		{
			int intObjectId = 0;
			int intGroupValue = 0;
			string mode = "";
			string strObjectType = "";
			string strCmd = "";
			string computers = "";
			int intObjectType = 0;

			try
			{
				computers = Strings.Trim(Config.g_objData.getDataAt(strData, 2));
				strObjectType = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				mode = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				strCmd = Strings.Trim(Config.g_objData.getDataAt(strData, 6));
				intObjectId = System.Convert.ToInt32(mode);

				if (strObjectType == "0")
				{
					string userid = Strings.Trim(Config.g_objData.getDataAt(strData, 5));
					intObjectType = System.Convert.ToInt32(userid);
					// The arguments map as in processURL: field 4 is the group, field 5 the
					// computer id, field 3 the group type and field 6 the user name.
					processCategoryComputer(computers, intObjectId, intObjectType, strObjectType, strCmd);
				}
				else
				{
					string group = Strings.Trim(Config.g_objData.getDataAt(strData, 5));
					intGroupValue = System.Convert.ToInt32(group);
					processCategoryUser(computers, intObjectId, intGroupValue, strObjectType, strCmd);
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Sends the category packet to one connected computer, or to every computer of the group
		/// when the computer id is 0. Errors are logged and not rethrown.
		/// </summary>
		public void processCategoryComputer(string strCommand, int intGroup, int intComputer, string strGroupType, string strUserName)
		{
			string strComputers = null;
			DataTable colGroup = null;

			try
			{
				// The category packet is always rebuilt, so the incoming command text is ignored.
				// The whole packet is also written to the info log.
				strCommand = getCategoryData(intGroup, strGroupType, strUserName);

				if (intComputer != 0)
				{
					// The single-computer path skips a blank connected name.
					strComputers = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(System.Convert.ToString(intComputer)));
					if (!string.IsNullOrEmpty(strComputers))
					{
						clsLogToFile.WriteFile("DEBUG: Category sent to client :" + strCommand, clsLogToFile.LOGTYPE.bcLogInfo, true);
						Config.g_objData.sendToClient(strComputers, strCommand, "CWBC");
					}
				}
				else
				{
					colGroup = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intGroup));
					
					for (int index = 0; index < colGroup.Rows.Count; index++)
					{
						strComputers = colGroup.Rows[index]["COMPUTERNAME"].ToString();
						// The info log line is written once per computer, so a large group
						// produces one entry for each send.
						clsLogToFile.WriteFile("DEBUG: Category sent to client :" + strCommand, clsLogToFile.LOGTYPE.bcLogInfo, true);
						Config.g_objData.sendToClient(strComputers, strCommand, "CWBC");
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				colGroup = null;
			}
		}

		/// <summary>
		/// Sends the category packet to a user's connected computers. When the user id is 0, it
		/// builds one packet per group user and sends it to each of that user's computers. Errors
		/// are logged and not rethrown.
		/// </summary>
		public void processCategoryUser(string strCommand, int intGroup, int intUser, string strGroupType, string strUserName)
		{
			string strComputers = null;
			DataTable colUser = null;
			DataTable colGroup = null;

			try
			{
				if (intUser != 0)
				{
					// The incoming command text is replaced in every path.
					strCommand = getCategoryData(intGroup, strGroupType, strUserName);

					colUser = Config.g_objCompUser.GetConnectedComputerNamesofUser(intUser);

					for (int index = 0; index < colUser.Rows.Count; index++)
					{
						strComputers = System.Convert.ToString(colUser.Rows[index]["COMPUTER_NAME"]);
						if (!string.IsNullOrEmpty(strComputers))
						{
							Config.g_objData.sendToClient(strComputers, strCommand, "CWBC");
						}
					}

					colUser = null;
				}
				else
				{
					colGroup = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intGroup));

					for (int index = 0; index < colGroup.Rows.Count; index++)
					{
						// Each user gets a packet carrying that user's name, so the category
						// queries run once per user.
						strCommand = getCategoryData(intGroup, strGroupType, System.Convert.ToString(colGroup.Rows[index]["USER_NAME"]));

						colUser = Config.g_objCompUser.GetGroupConnectedComputerNames((colGroup.Rows[index]["USER_ID"]).ToString());
						for (int innerIndex = 0; innerIndex < colUser.Rows.Count; innerIndex++)
						{
							strComputers = System.Convert.ToString(colUser.Rows[innerIndex]["COMPUTER_NAME"]);
							Config.g_objData.sendToClient(strComputers, strCommand, "CWBC");
						}

						colUser = null;
					}

					colGroup = null;
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				colUser = null;
				colGroup = null;
			}
		}

		/// <summary>
		/// Same layout as getCategoryFilterSettings, but with an extra delimiter at the end in mode
		/// 1.
		/// </summary>
		public string getCategoryData(int intGroup, string strGroupType, string strUserName)
		{
			int intBlockedCategoryCount = 0;
			int intMode = 0;
			int intCFmessageType = 0;
			string strBlockedList = "";
			string strString = "";
			string strDataToSend = "";
			DataTable objCategories = null;
			DataTable objCatMessage = null;

			try
			{
				// getCategoryFilterState returns 0 on failure, so a failed lookup builds a packet
				// without the blocked-id list.
				intMode = getCategoryFilterState(intGroup);
				// A null result here throws at Rows before the header exists, so an empty string
				// is returned.
				objCatMessage = getCategoryFilterMessages(intGroup);
			
				for (int index = 0; index < objCatMessage.Rows.Count; index++)
				{
					intCFmessageType = System.Convert.ToInt16(objCatMessage.Rows[index]["CF_MESSAGE_TYPE"]);
					strString = strString + (Strings.Chr(11)).ToString() + intCFmessageType.ToString();
				
					if (intCFmessageType == 0)
					{
						strString = strString + (Strings.Chr(11)).ToString() + objCatMessage.Rows[index]["CATEGORY_FILTER_MESSAGE"].ToString();
					}
					else if (intCFmessageType == 1)
					{
						strString = strString + (Strings.Chr(11)).ToString() + objCatMessage.Rows[index]["CF_REDIRECT_URL"].ToString();
					}

				}

				// The layout matches getCategoryFilterSettings: marker, CAT, group type, user
				// name, category type, category key, message pairs, mode and general count.
				strDataToSend = Config.g_char + "CWBC" + Config.g_char + "CAT" + Config.g_char + strGroupType + Config.g_char ;
				strDataToSend = strDataToSend + strUserName + Config.g_char + Config.g_strCategoryType + Config.g_char + Config.g_strCategoryKey ;
				strDataToSend = strDataToSend + strString + Config.g_char + intMode.ToString() + Config.g_char + Config.g_intCategoryGeneralCount + Config.g_char ;
			
				if (intMode == 1)
				{
					// A null result makes Rows throw, and the packet is then returned ending after
					// the general count.
					objCategories = GetBlockedCategoryList(intGroup);

					for (var index = 0; index < objCategories.Rows.Count; index++)
					{
						strBlockedList = strBlockedList + objCategories.Rows[index]["CATEGORY_ID"].ToString() + (Strings.Chr(11)).ToString() ;
						intBlockedCategoryCount++;
					}

					// For example, blocked ids 3 and 8 append 2, 3 and 8, each followed by a
					// delimiter, and then the extra closing separator.
					strDataToSend = strDataToSend + intBlockedCategoryCount.ToString() + Config.g_char + strBlockedList + Config.g_char;
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				objCategories = null;
				objCatMessage = null;
			}
			finally
			{
				objCategories = null;
				objCatMessage = null;
			}

			return strDataToSend;
		}

		/// <summary>
		/// Returns the group's category filter mode. A null scalar converts to 0, and failures are
		/// logged with 0 returned.
		/// </summary>
		public int getCategoryFilterState(int intGroupID)
		{
			cwDB objSql;
			obviTor colPara;
			int intReturn = 0;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", System.Convert.ToString(intGroupID));
				intReturn = System.Convert.ToInt32(objSql.ExecuteStoredProcedureScalar("CATEGORY_GET_ENABLE_FILTER_BC", colPara));
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return intReturn;
		}

		/// <summary>
		/// Reads the category message rows for a group. Failures are logged and null is returned.
		/// </summary>
		public DataTable getCategoryFilterMessages(int intGroupID)
		{
			DataTable objTable = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", System.Convert.ToString(intGroupID));
				objTable = objSql.SearchStoredProcedureDataTable("GROUP_GET_CATEGORY_MESSAGES_BC", colPara);
			}
			catch (Exception eMain)
			{
				objTable = null;
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return objTable;
		}

		/// <summary>
		/// Returns the category count for the download filter header, or 0 for a null or blank
		/// scalar. Errors are logged and rethrown, so sendCustomDataToClient skips the BEL packet.
		/// </summary>
		public int GetCategoryCount(string strGroupid)
		{
			int intCategoryCount = 0;
			cwDB objSql;
			obviTor colPara;
			object objValue = null;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", strGroupid);
				objValue = objSql.ExecuteStoredProcedureScalar("CATEGORY_GET_COUNT_BC", colPara);

				if (objValue != null && objValue.ToString().Trim() != "")
				{
					intCategoryCount = System.Convert.ToInt32(objValue);
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				objSql = null;
				colPara = null;
			}
			return intCategoryCount;
		}

		/// <summary>
		/// Pushes the full set of settings to one computer or user. It reloads the BC mode,
		/// resolves the object id and group id, then sends each command code through
		/// sendCustomDataToClient in a fixed order.
		/// </summary>
		public void RefreshBC(string strComputer, string strUser)
		{
			int intComputerId = 0;
			int intGroupId = 0;
			DataTable dtValues = null;
			int intEnableInternet = 0;
			compUser objCompUser = null;

			try
			{
				// A separate compUser instance is created only for the subscription check. The id
				// lookups go through Config.g_objCompUser.
				objCompUser = new compUser();
				// The BC mode is reloaded from the database on every refresh and written to the
				// shared Config value. Every packet builder below reads that value as its mode
				// field, so this call has to come first.
				Config.g_INTBCMODE = getBCMode();

				// In mode 1 the user row is resolved and its USER_ID is put into intComputerId.
				// From here on that variable holds a user id or a computer id depending on the
				// mode.
				if (Config.g_INTBCMODE == 1)
				{
					// A blank user name in mode 1 leaves both ids at 0, so the packets below are
					// built for group 0.
					if (!string.IsNullOrEmpty(strUser.Trim()))
					{
						// The last row with a non-blank USER_ID and the last row with a non-blank
						// GROUP_ID win, and they may come from different rows.
						dtValues = Config.g_objCompUser.GetUserIDs(strUser);
						for (int index = 0; index < dtValues.Rows.Count; index++)
						{
							if (dtValues.Rows[index]["USER_ID"].ToString().Trim() != "")
							{
								intComputerId = System.Convert.ToInt32(dtValues.Rows[index]["USER_ID"]);
							}

							if (dtValues.Rows[index]["GROUP_ID"].ToString().Trim() != "")
							{
								intGroupId = System.Convert.ToInt32(dtValues.Rows[index]["GROUP_ID"]);
							}
						}

						dtValues = null;
					}
				}
				else
				{
					// Any mode other than 1 resolves the computer by name, with the same
					// last-non-blank rule for both ids.
					dtValues = Config.g_objCompUser.GetComputerIDs(strComputer);

					for (int index = 0; index < dtValues.Rows.Count; index++)
					{
						if (dtValues.Rows[index]["COMPUTER_ID"].ToString().Trim() != "")
						{
							intComputerId = System.Convert.ToInt32(dtValues.Rows[index]["COMPUTER_ID"]);
						}

						if (dtValues.Rows[index]["GROUP_ID"].ToString().Trim() != "")
						{
							intGroupId = System.Convert.ToInt32(dtValues.Rows[index]["GROUP_ID"]);
						}
					}

					dtValues = null;
				}

				// Offline settings are always sent, even when neither a computer nor a user name
				// is given.
				sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "OST", "CWBC");

				// The category and proxy packets depend on a content subscription and are sent
				// before the per-object settings.
				if (objCompUser.ContentSubscriptionExist())
				{
					// Both packets go to strComputer. ADS carries no group data, so every computer
					// receives the same proxy settings.
					sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "CAT", "CWBC");
					sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "ADS", "CWBC");
				}

				// Uses the non-short-circuit |, so both Trim calls always run. strComputer and
				// strUser must both be non-null here, or this line throws.
				if (strComputer.Trim() != "" | strUser.Trim() != "")
				{
					// The enable lookup uses the resolved id and the BC mode. A failure there is
					// rethrown and stops the refresh after the packets already sent.
					intEnableInternet = getEnableSettings(intComputerId, Config.g_INTBCMODE);

					// When internet settings are enabled on the object itself, the schedule is
					// built with group 0. That makes ActiveScheduleDetails use the per-object
					// schedule instead of the group's.
					if (intEnableInternet == 1)
					{
						sendCustomDataToClient(strComputer, strUser, 0, intComputerId, "ISH", "CWBC");
					}
					else
					{
						sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "ISH", "CWBC");
					}

					// The remaining packets all use the resolved group id and go out in this
					// order. Each one is built and sent on its own.
					sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "URL", "CWBC");
					sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "ASH", "CWBC");
					sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "ABL", "CWBC");
					sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "BPL", "CWBC");
					sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "BYE", "CWBC");
					sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "DWM", "CWBC");
					sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "BEL", "CWBC");
					// HAS carries no group data. HFS is built for the resolved group.
					sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "HAS", "CWBC");
					sendCustomDataToClient(strComputer, strUser, intGroupId, intComputerId, "HFS", "CWBC");
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				// Only failures outside sendCustomDataToClient reach this point, such as the mode,
				// id or enable lookups.
				throw eMain;
			}
			finally
			{
				dtValues = null;
				objCompUser = null;
			}
		}
		
		/// <summary>
		/// Builds one packet by command code and sends it only when the builder returns a non-empty
		/// string. Unknown codes send nothing. Failures are logged with the command code and are
		/// not rethrown, so one failing packet does not stop the rest of a refresh.
		/// </summary>
		public void sendCustomDataToClient(string strComputer, string strUser, int intGroupID, int intPcOrUserId, string strCustomCommand, string strHeader)
		{
			string strDataToClient = "";
			// Stays 0 on this path. The console-driven processScheduleAppBlocker sends 1 in the
			// same field instead.
			Int16 intApplyProcessBlock = 0;

			try
			{
				// Command codes are matched exactly and are case-sensitive.
				switch (strCustomCommand)
				{
					case "OST":
						// OST, like most codes here, writes the BC mode into the packet's type
						// field.
						strDataToClient = GetOfflineSettings(intGroupID, Config.g_INTBCMODE, strUser);
						break;
					case "ISH":
						// The quota override is always 0 on the refresh path.
						strDataToClient = ActiveScheduleDetails(intGroupID, intPcOrUserId, Config.g_INTBCMODE, strUser, 0);
						break;
					case "URL":
						strDataToClient = getUrlData(intGroupID, System.Convert.ToString(Config.g_INTBCMODE), strUser);
						break;
					case "ASH":
						strDataToClient = AppScheduleDetails(intGroupID, intPcOrUserId, Config.g_INTBCMODE, strUser, intApplyProcessBlock);
						break;
					case "ABL":
						// ABL and DWM go through version checks that pick the hex or plain-text
						// variant for strComputer.
						strDataToClient = GetABLMessage(strComputer, intGroupID, strUser);
						break;
					case "BPL":
						strDataToClient = getPortSettingsDetails(System.Convert.ToString(intGroupID), System.Convert.ToString(Config.g_INTBCMODE), strUser);
						break;
					case "BYE":
						strDataToClient = getByPassSettingsDetails(System.Convert.ToString(intGroupID), System.Convert.ToString(Config.g_INTBCMODE), strUser);
						break;
					case "DWM":
						strDataToClient = GetDWMMessage(strComputer, intGroupID, strUser);
						break;
					case "BEL":
						// GetCategoryCount rethrows, so a failed count lands in the catch below
						// and BEL is not sent.
						strDataToClient = getDownloadFilterSettings(System.Convert.ToString(intGroupID), GetCategoryCount(System.Convert.ToString(intGroupID)), System.Convert.ToString(Config.g_INTBCMODE), strUser);
						break;
					case "CAT":
						strDataToClient = getCategoryFilterSettings(System.Convert.ToString(intGroupID), System.Convert.ToString(Config.g_INTBCMODE), strUser);
						break;
					case "ADS":
						// ADS and HAS take no group, user or mode values.
						strDataToClient = GetProxyServerSettings();
						break;
					case "HAS":
						strDataToClient = getHTTPSPort();
						break;
					case "HFS":
						strDataToClient = getHTTPSFilterSettings(System.Convert.ToString(intGroupID), System.Convert.ToString(Config.g_INTBCMODE), strUser);
						break;
					default:
						strDataToClient = "";
						break;
				}

				// An empty result, whether from an unknown code or a builder that returned
				// nothing, is not sent.
				if (!string.IsNullOrEmpty(strDataToClient))
				{
					// Every packet goes only to strComputer, with strHeader as the header
					// argument.
					Config.g_objData.sendToClient(strComputer, strDataToClient, strHeader);
					strDataToClient = "";
				}
			}
			catch (Exception eMain)
			{
				// The log line includes the command code, so a failed packet can be matched to its
				// code.
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + " - " + strCustomCommand + "," + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				strDataToClient = "";
			}
		}

		/// <summary>
		/// Builds the "HFS" packet with the group's HTTPS filter mode. An empty result throws at
		/// Rows[0], and the header alone is returned.
		/// </summary>
		private string getHTTPSFilterSettings(string strGroupID, string strMode, string strUser)
		{
			string strDataToClient = "";
			// These objects are created outside the try, so a failure while constructing them
			// reaches the caller.
			obviTor objCol = new obviTor();
			cwDB objSql = new cwDB();
			DataTable dt = new DataTable();

			try
			{
				// The mode is written only into the header. The query below always passes 0 for
				// @BC_MODE.
				strDataToClient = Config.g_char + "CWBC" + Config.g_char + "HFS" + Config.g_char + strMode + Config.g_char + strUser + Config.g_char;
				objCol.InsertParam("@GROUP_ID", strGroupID);
				objCol.InsertParam("@BC_MODE", "0");
				dt = objSql.SearchStoredProcedureDataTable("HTTPS_GET_MODE_BC", objCol);
				if (dt != null)
				{
					// Only the first row's HTTPS_FILTER_MODE is used, followed by a separator.
					strDataToClient = strDataToClient + dt.Rows[0]["HTTPS_FILTER_MODE"].ToString() + Config.g_char;
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return strDataToClient;
		}

		/// <summary>
		/// Builds the "HAS" packet: port, a fixed mode of 1, and only the count of exclusion
		/// entries, not the entries themselves.
		/// </summary>
		private string getHTTPSPort()
		{
			obviTor objCol = new obviTor();
			cwDB objSql = new cwDB();
			DataTable dt = new DataTable();
			string strHTTPSPort = "";
			string strMode = "1";
			int intCount = 0;

			try
			{
				strHTTPSPort = Config.g_char + "CWBC" + Config.g_char + "HAS" + Config.g_char;
				// Both queries share one empty parameter list, since neither takes parameters.
				dt = objSql.SearchStoredProcedureDataTable("HTTPS_GET_SETTINGS_BC", objCol);

				if (dt != null)
				{
					strHTTPSPort = strHTTPSPort + dt.Rows[0]["HTTPS_PORT"].ToString() + Config.g_char;
				}

				// If the first query returned null, Clear throws here, the error is logged, and
				// only the header is returned.
				dt.Clear();
				dt = objSql.SearchStoredProcedureDataTable("HTTPS_GET_EXCLUSIONLIST_BC", objCol);
				if (dt != null)
				{
					// Only the row count of the exclusion list is kept.
					intCount = dt.Rows.Count;
				}

				// For example, port 443 with three exclusion rows gives the header, then 443, 1
				// and 3, each followed by the separator.
				strHTTPSPort = strHTTPSPort + strMode + Config.g_char + intCount + Config.g_char;
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return strHTTPSPort;
		}

		/// <summary>
		/// Chooses the "DWM" variant from the computer's stored client version. A lookup failure
		/// returns an empty string, so nothing is sent.
		/// </summary>
		public string GetDWMMessage(string strComputer, int intGroupID, string strUser)
		{
			string strDataToClient = "";
			int intComputerID = 0;
			DataTable objSql = null;
			string compver = "";

			try
			{
				intComputerID = System.Convert.ToInt32(Config.g_objCompUser.GetComputerID(strComputer));
				objSql = Config.g_objCompUser.GetOneSystem(System.Convert.ToString(intComputerID));

				// The last CLIENT_VERSION row wins. With no rows compver stays empty and is passed
				// to CompareVersions as it is.
				for (int index=0; index < objSql.Rows.Count; index++)
				{
					compver= System.Convert.ToString(objSql.Rows[index]["CLIENT_VERSION"]);	
				}

				objSql = null;

				if (System.Convert.ToInt32(Config.g_objGeneral.CompareVersions("4.0.0.7", compver, 4)) <= 0)
				{
					strDataToClient = getMessageSettingsDetailsHex(System.Convert.ToString(intGroupID), System.Convert.ToString(Config.g_INTBCMODE), strUser);
				}
				else
				{
					strDataToClient = getMessageSettingsDetails(System.Convert.ToString(intGroupID), System.Convert.ToString(Config.g_INTBCMODE), strUser);
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
			}
			return strDataToClient;
		}
		
		/// <summary>
		/// Chooses the hex or plain "ABL" packet from the computer's stored client version, the
		/// same way GetDWMMessage chooses for DWM. A failed lookup is logged and returns an empty
		/// string, so nothing is sent.
		/// </summary>
		public string GetABLMessage(string strComputer, int intGroupID, string strUser)
		{
			string strDataToClient = "";
			int intComputerID;
			DataTable objSql = null;
			string compver = "";

			try
			{
				intComputerID = System.Convert.ToInt32(Config.g_objCompUser.GetComputerID(strComputer));
				objSql = Config.g_objCompUser.GetOneSystem(System.Convert.ToString(intComputerID));

				for (int index = 0; index < objSql.Rows.Count; index++)
				{
					compver = System.Convert.ToString(objSql.Rows[index]["CLIENT_VERSION"]);
				}

				objSql = null;

				if (System.Convert.ToInt32(Config.g_objGeneral.CompareVersions("4.0.0.7", compver, 4)) <= 0)
				{
					strDataToClient = getBlockedEXEListHex(System.Convert.ToString(intGroupID), System.Convert.ToString(Config.g_INTBCMODE), strUser);
				}
				else
				{
					strDataToClient = getBlockedEXEList(System.Convert.ToString(intGroupID), System.Convert.ToString(Config.g_INTBCMODE), strUser);
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
			}
			return strDataToClient;
		}

		/// <summary>
		/// Handles a safe-search command: field 3 is the object type, field 4 the group id and
		/// field 6 the user name. Errors are logged and rethrown.
		/// </summary>
		public void processSafeSearchSettings(string strData)
		{
			string mode = "";
			string computers = "";
			string dataToSend = "";
			string strUsername = "";
			int intObjectId = 0;
			int objectType;
			DataTable wholes = null;
			DataTable group = null;

			try
			{
				objectType = System.Convert.ToInt32(Strings.Trim(Config.g_objData.getDataAt(strData, 3)));
				mode = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				strUsername = Strings.Trim(Config.g_objData.getDataAt(strData, 6));
				intObjectId = System.Convert.ToInt32(mode);

				// Type 1 builds a packet for each group user. Any other type builds one packet for
				// every computer of the group.
				if (objectType == 1)
				{
					group = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intObjectId));
					for (int index = 0; index < group.Rows.Count; index++)
					{
						dataToSend = getSafeSearchData(intObjectId, System.Convert.ToString(objectType), System.Convert.ToString(group.Rows[index]["USER_NAME"]));
						wholes = Config.g_objCompUser.GetGroupConnectedComputerNames((group.Rows[index]["USER_ID"]).ToString());
						for (int innerIndex = 0; innerIndex < wholes.Rows.Count; innerIndex++)
						{
							computers = System.Convert.ToString(wholes.Rows[innerIndex]["COMPUTER_NAME"]);
							Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
						}

						wholes = null;
					}

					group = null;
				}
				else
				{
					wholes = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intObjectId));
					dataToSend = getSafeSearchData(intObjectId, System.Convert.ToString(objectType), strUsername);
					for (int index = 0; index < wholes.Rows.Count; index++)
					{
						computers = wholes.Rows[index]["COMPUTERNAME"].ToString();
						Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
					}

					wholes = null;
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				wholes = null;
				group = null;
				dataToSend = "";
			}
		}

		/// <summary>
		/// If the lookup fails the value sent is 0 from getSafeSearch, not the initial 2.
		/// </summary>
		public string getSafeSearchData(int intGroupID, string strGroupType, string strUserName)
		{
			int intSafeSearch = 2;
			string strData = "";

			try
			{
				intSafeSearch = System.Convert.ToInt32(getSafeSearch(intGroupID));
				// Layout: marker, SFS, group type, user name and the safe-search value, separated
				// by Config.g_char and ending with one.
				strData = Config.g_char + "CWBC" + Config.g_char + "SFS" + Config.g_char + strGroupType + Config.g_char ;
				strData = strData + strUserName + Config.g_char + intSafeSearch.ToString() + Config.g_char ;
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}

			return strData;
		}

		/// <summary>
		/// Returns the group's safe-search value, or 0 for a null scalar or a failed query.
		/// </summary>
		public int getSafeSearch(int intGroupID)
		{
			cwDB objSql;
			obviTor colPara;
			int intReturn = 0;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				colPara.InsertParam("@GROUP_ID", System.Convert.ToString(intGroupID));
				intReturn = System.Convert.ToInt32(objSql.ExecuteStoredProcedureScalar("GROUP_GET_SAFE_SEARCH", colPara));
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return intReturn;
		}

		/// <summary>
		/// Forwards a "VFL" log request, under the BC message marker, to the computer behind the id
		/// in field 3. An id of 0 or no connected computer sends nothing.
		/// </summary>
		public void processCategoryLog(string strData, string strEndpoint)
		{
			var strAdmin = "";
			var strCategory = "";
			var intLogValue = 0;
			var strSite = "";
			var intStatus = 0;
			var strDataToSend = "";

			try
			{
				strAdmin = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				// Field 3 is the id of the computer whose connected name receives the request.
				intLogValue = System.Convert.ToInt32(strAdmin);
				strCategory = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				intStatus = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
				// The marker here is Config.g_strBCmsg instead of "CWBC", and the endpoint
				// argument follows VFL.
				strDataToSend = (Strings.Chr(11)).ToString()  + Config.g_strBCmsg + (Strings.Chr(11)).ToString() + "VFL" + (Strings.Chr(11)).ToString() + strEndpoint + (Strings.Chr(11)).ToString() ;
				// Fields 4 and 5 follow as the category text and the numeric status. A non-numeric
				// status stops the request before anything is sent.
				strDataToSend = strDataToSend + strCategory + (Strings.Chr(11)).ToString() + intStatus.ToString() + (Strings.Chr(11)).ToString();

				if (intLogValue != 0)
				{
					strSite = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(System.Convert.ToString(intLogValue)));
				}

				if (!string.IsNullOrEmpty(strSite))
				{
					Config.g_objData.sendToClient(strSite, strDataToSend, "CWBC");
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Relays the log packet unchanged to the console named by field 3.
		/// </summary>
		public void processCategoryLogFile(Socket sktCt, string strData)
		{
			string strFilePath = null;

			try
			{
				// Field 3 names the console, and the full received packet is forwarded unchanged.
				strFilePath = Config.g_objData.getDataAt(strData, 3);
				if (!string.IsNullOrEmpty(strFilePath))
				{
					Config.g_objData.sendToConsole(strFilePath, strData);
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Reads the proxy settings rows. Failures are logged and null is returned.
		/// </summary>
		public DataTable getProxySettings()
		{
			DataTable objTable = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				objTable = objSql.SearchStoredProcedureDataTable("PROXY_GET_SETTINGS", colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return objTable;
		}

		/// <summary>
		/// Builds the "ADS" packet: category lookup value, proxy flag (with IP and port when it is
		/// 1), then the bypass section. The packet goes to every connected computer.
		/// </summary>
		public void processProxySettings(string strData)
		{
			int enableVal = 0;
			string ipaddress = "";
			string port = "";
			string strDataToSend = "";
			string strComputer = null;
			DataTable whole = null;
			DataTable objsp = null;

			try
			{
				strDataToSend = (Strings.Chr(11)).ToString()  + "CWBC" + (Strings.Chr(11)).ToString() + "ADS" + (Strings.Chr(11)).ToString();
				// The lookup value comes first and may be empty if its query fails.
				strDataToSend = strDataToSend + getCategoryLookupData() + (Strings.Chr(11)).ToString() ;
				objsp = getProxySettings();

				// With no rows no proxy field is written, and the bypass section follows directly
				// after the lookup value.
				if (objsp.Rows.Count > 0)
				{
					for (int index = 0; index < objsp.Rows.Count; index++)
					{
						// ENABLE_PROXY goes through ToString first, so a DBNull cell becomes an
						// empty string and Convert throws FormatException, which stops the push.
						enableVal = System.Convert.ToInt32(objsp.Rows[index]["ENABLE_PROXY"].ToString());
						if (enableVal == 1)
						{
							ipaddress = objsp.Rows[index]["PROXY_IP"].ToString();
							port = objsp.Rows[index]["PROXY_PORT"].ToString();
							// An enabled row adds 1, the IP and the port, each followed by a
							// delimiter. A disabled row adds only its value.
							strDataToSend = strDataToSend + enableVal.ToString() + (Strings.Chr(11)).ToString() + ipaddress.ToString() + (Strings.Chr(11)).ToString() + port.ToString() + (Strings.Chr(11)).ToString() ;
						}
						else
						{
							strDataToSend = strDataToSend + enableVal.ToString() + (Strings.Chr(11)).ToString() ;
						}
					}
				}

				// ProcessBypassIP returns an empty string on failure, so the packet then ends
				// after the proxy section.
				strDataToSend = strDataToSend + ProcessBypassIP("");
				// Every connected computer receives the same packet, with no filtering by group.
				whole = Config.g_objCompUser.GetAllConnectedComputers();

				for (int index = 0; index < whole.Rows.Count; index++)
				{
					strComputer = whole.Rows[index]["COMPUTER_NAME"].ToString();
					Config.g_objData.sendToClient(strComputer, strDataToSend, "CWBC");
				}

				whole = null;
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				whole = null;
				objsp = null;
			}
		}

		/// <summary>
		/// Builds the same "ADS" packet as processProxySettings but returns it instead of sending
		/// it. Errors are logged and rethrown, so sendCustomDataToClient skips ADS.
		/// </summary>
		public string GetProxyServerSettings()
		{
			DataTable objsp = null;
			var strDataToSend = "";
			int intEnableProxy = 0;
			string strIP = "";
			string strPort = "";

			try
			{
				strDataToSend = (Strings.Chr(11)).ToString() + "CWBC" + (Strings.Chr(11)).ToString() + "ADS" + (Strings.Chr(11)).ToString() ;
				strDataToSend = strDataToSend + getCategoryLookupData() + (Strings.Chr(11)).ToString() ;
				objsp = getProxySettings();

				if (objsp.Rows.Count > 0)
				{
					for (int index = 0; index < objsp.Rows.Count; index++)
					{
						intEnableProxy = System.Convert.ToInt32(objsp.Rows[index]["ENABLE_PROXY"].ToString());
						if (intEnableProxy == 1)
						{
							strIP = objsp.Rows[index]["PROXY_IP"].ToString();
							strPort = objsp.Rows[index]["PROXY_PORT"].ToString();
							strDataToSend = strDataToSend + intEnableProxy.ToString() + (Strings.Chr(11)).ToString() + strIP.ToString() + (Strings.Chr(11)).ToString() + strPort.ToString() + (Strings.Chr(11)).ToString() ;
						}
						else
						{
							strDataToSend = strDataToSend + intEnableProxy.ToString() + (Strings.Chr(11)).ToString() ;
						}
					}
				}

				strDataToSend = strDataToSend + ProcessBypassIP("");
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw (eMain);
			}
			finally
			{
				objsp = null;
			}
			return strDataToSend;
		}

		/// <summary>
		/// A null scalar makes ToString throw, which is logged, and an empty value is sent.
		/// </summary>
		private string getCategoryLookupData()
		{
			obviTor objCol;
			cwDB objSql;
			string strLookupValue = "";

			try
			{
				objCol = new obviTor();
				objSql = new cwDB();
				// The procedure takes no parameters, so an empty list is passed.
				strLookupValue = objSql.ExecuteStoredProcedureScalar("ENHANCED_CATEGORY_LOOKUP_GET_BC", objCol).ToString();
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}

			return strLookupValue;
		}

		/// <summary>
		/// Uses only the last enable row. The list is appended only for 1, and any value other than
		/// 0 or 1 adds nothing. The argument is not used.
		/// </summary>
		public string ProcessBypassIP(string strData)
		{
			string strDataToSend = "";
			string strBypassDetails = "";
			DataTable objTab = null;

			try
			{
				// intenable stays 0 when the table has no rows, so an empty settings table sends
				// the disabled form.
				int intenable = 0;
				try
				{
					// A null table from getBypassIPSettings makes Rows throw. The inner catch logs
					// it and an empty string is returned.
					objTab = getBypassIPSettings();
					if (objTab.Rows.Count > 0)
					{
						for (int index = 0; index < objTab.Rows.Count; index++)
						{
							// The last row wins. A DBNull cell becomes an empty string and Convert
							// throws, which also gives an empty result.
							intenable = System.Convert.ToInt32(objTab.Rows[index]["BYPASS_ENABLE"].ToString());
						}
					}

					switch (intenable)
					{
						case 0:
							strDataToSend = strDataToSend + intenable.ToString() + (Strings.Chr(11)).ToString() ;
							break;
						case 1:
							strBypassDetails = getBypassIPList();
							// getBypassIPList already starts with the count. For example, two IPs
							// give 1, 2, ip1 and ip2, separated by Chr(11) and ending with one.
							strDataToSend = strDataToSend + intenable.ToString() + (Strings.Chr(11)).ToString() + strBypassDetails.ToString() + (Strings.Chr(11)).ToString();
							break;
					}
				}
				catch (Exception eMain)
				{
					clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				}
				finally
				{
					objTab = null;
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}

			return strDataToSend;
		}

		/// <summary>
		/// Builds the bypass IP list as a count followed by each address. On failure the part built
		/// so far is returned, which may lack the count.
		/// </summary>
		private string getBypassIPList()
		{
			DataTable objTable = null;
			cwDB objSql;
			obviTor colPara;
			string strBypassIPList = "";

			try
			{
				int intCount = 0;
				objSql = new cwDB();
				colPara = new obviTor();
				objTable = objSql.SearchStoredProcedureDataTable("BYPASS_IP_GET_IPADDRESS", colPara);

				for (int index = 0; index < objTable.Rows.Count; index++)
				{
					strBypassIPList = strBypassIPList + (Strings.Chr(11)).ToString() + objTable.Rows[index]["IP_ADDRESS"].ToString();
					intCount++;
				}

				// The count goes first. For example, two IPs give "2" + Chr(11) + "ip1" + Chr(11)
				// + "ip2".
				strBypassIPList = intCount + strBypassIPList;
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}

			return strBypassIPList;
		}

		/// <summary>
		/// Reads the bypass enable rows. Failures are logged and null is returned.
		/// </summary>
		private DataTable getBypassIPSettings()
		{
			DataTable objTable = null;
			cwDB objSql;
			obviTor colPara;

			try
			{
				objSql = new cwDB();
				colPara = new obviTor();
				objTable = objSql.SearchStoredProcedureDataTable("BYPASS_IP_GET_ENABLE_VALUE", colPara);
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objSql = null;
				colPara = null;
			}

			return objTable;
		}
		/// <summary>
		/// Returns the row count of the allow list (type 1) or the block list (any other type) for
		/// the group. Errors give 0.
		/// </summary>
		private int getURLList(int intListType, int intGroupID)
		{
			// Uses FillDataSet with a plain SQL string instead of a stored procedure.
			cwDB dbAnaly = new cwDB();
			string strSQL = "";
			int intCount = 0;

			try
			{
				if (intListType == 1)
				{
					// The group id is an int, so the concatenated SQL holds only digits.
					strSQL = "SELECT COUNT(*) FROM GROUP_WHITELIST_TABLE WHERE GROUP_ID=" + intGroupID;
				}
				else
				{
					strSQL = "SELECT COUNT(*) FROM GROUP_BLACKLIST_TABLE WHERE GROUP_ID=" + intGroupID;
				}

				// The count is the first cell of the first table. A missing table or row throws,
				// and that is turned into 0 below.
				intCount = System.Convert.ToInt32(dbAnaly.FillDataSet(strSQL).Tables[0].Rows[0][0].ToString());
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile(("GETURLList: " + Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				intCount = 0;
			}

			return intCount;
		}

		/// <summary>
		/// Forwards a "VBL" request to the connected computer behind the id in field 3, with the
		/// same layout as the VFL request: marker Config.g_strBCmsg, endpoint, field 4 text and
		/// field 5 status. An id of 0 or no connected computer sends nothing, and errors are only
		/// logged.
		/// </summary>
		public void ProcessBlockedURLData(string strData, string strEndpoint)
		{
			var strAdmin = "";
			var strCategory = "";
			var intLogValue = 0;
			var strSite = "";
			var intStatus = 0;
			var strDataToSend = "";

			try
			{
				strAdmin = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				intLogValue = System.Convert.ToInt32(strAdmin);
				strCategory = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				intStatus = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
				strDataToSend = (Strings.Chr(11)).ToString() + Config.g_strBCmsg + (Strings.Chr(11)).ToString() + "VBL" + (Strings.Chr(11)).ToString()+ strEndpoint + (Strings.Chr(11)).ToString();
				strDataToSend = strDataToSend + strCategory + (Strings.Chr(11)).ToString() + intStatus.ToString() + (Strings.Chr(11)).ToString();

				if (intLogValue != 0)
				{
					strSite = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(System.Convert.ToString(intLogValue)));
				}

				if (!string.IsNullOrEmpty(strSite))
				{
					Config.g_objData.sendToClient(strSite, strDataToSend, "CWBC");
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + "\r\n" + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Relays a blocked-URL log packet unchanged to the console named by field 3. A blank name
		/// sends nothing.
		/// </summary>
		public void processBlockedURLLogFile(Socket skt, string strData)
		{
			string strFilePath = null;

			try
			{
				strFilePath = Config.g_objData.getDataAt(strData, 3);
				if (!string.IsNullOrEmpty(strFilePath))
				{
					Config.g_objData.sendToConsole(strFilePath, strData);
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Pushes "HFS": to every group computer when the object type is 0, otherwise per group
		/// user.
		/// </summary>
		public void processHTTPSFilterSettings(string strData)
		{
			string mode = "";
			int intGroup = 0;
			string computers = "";
			string dataToSend = "";
			int intObjectType = 0;
			DataTable whole = null;
			DataTable group = null;

			try
			{
				// Field 4 is the group id and field 3 the object type.
				mode = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				intObjectType = System.Convert.ToInt32(Config.g_objData.getDataAt(strData, 3));
				intGroup = System.Convert.ToInt32(mode);

				if (intGroup != 0)
				{
					if (intObjectType == 0)
					{
						// The computer path passes the trimmed text of field 4 as the group id,
						// while the user path passes the converted number. The two differ only
						// when the text has leading zeros, such as 007 against 7.
						dataToSend = getHTTPSFilterSettings(mode, intObjectType.ToString(), "");
						whole = Config.g_objCompUser.GetAllGroupComputerNames(System.Convert.ToString(intGroup));
						for (int index = 0; index < whole.Rows.Count; index++)
						{
							computers = whole.Rows[index]["COMPUTERNAME"].ToString();
							Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
						}

						whole = null;
					}
					else
					{
						group = Config.g_objCompUser.GetGroupUserNames(System.Convert.ToString(intGroup));
						for (int index = 0; index < group.Rows.Count; index++)
						{
							// Each group user gets a packet carrying that user's name.
							dataToSend = getHTTPSFilterSettings(intGroup.ToString(), intObjectType.ToString(), System.Convert.ToString(group.Rows[index]["USER_NAME"]));
							whole = Config.g_objCompUser.GetGroupConnectedComputerNames((group.Rows[index]["USER_ID"]).ToString());
							for (int innerIndex = 0; innerIndex < whole.Rows.Count; innerIndex++)
							{
								computers = System.Convert.ToString(whole.Rows[innerIndex]["COMPUTER_NAME"]);
								Config.g_objData.sendToClient(computers, dataToSend, "CWBC");
							}

							whole = null;
						}

						group = null;
					}
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
				throw eMain;
			}
			finally
			{
				whole = null;
				group = null;
			}
		}

		/// <summary>
		/// Rebuilds the "HAS" packet and sends it to every connected computer. Field 3 is read but
		/// does not change the packet.
		/// </summary>
		public void ProcessHTTPSAdvancedSettings(string strData)
		{
			DataTable whole = null;
			string strHTTPPort = "";
			string strComputer = "";

			try
			{
				var mode = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				// The list covers every connected computer, not just one group.
				whole = Config.g_objCompUser.GetAllConnectedComputers();
				for (int index = 0; index < whole.Rows.Count; index++)
				{
					strComputer = System.Convert.ToString(whole.Rows[index]["COMPUTER_NAME"]);
					// The packet is rebuilt for each computer, which costs two queries per send.
					strHTTPPort = getHTTPSPort();
					Config.g_objData.sendToClient(strComputer, strHTTPPort, "CWBC");
				}
			}
			catch (Exception eMain)
			{
				clsLogToFile.WriteFile((Marshal.GetHRForException(eMain) + ": " + eMain.Message + System.Environment.NewLine + eMain.StackTrace), clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}
	}
}
