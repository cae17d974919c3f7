/*
 * Reads and writes group and computer settings through named stored procedures: messages,
 * application mode, internet on/off, schedules, ports, bypass and browser-list applications, file
 * categories and extensions, and proxy settings. Database methods create a fresh
 * EvnoLor.ExecuteQueries in one of the two fields, fill a new obviTor with string-valued named
 * parameters, run the procedure and null both in finally. Failures go to BCAddin.SendLogToConsole;
 * most methods then rethrow, and the rest return a default. checkCurScheduleStatus tests the
 * current minute against getSchedules rows using the weekday and month bit helpers. The apply
 * methods bring stored ports and applications into line with a ListView.
 */
using VeldeRel;
using SharedBrowseControl;
using System;
using System.Data;
using System.Collections;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace VeldeRel
{
    /// <summary>
    /// Holds no data between calls apart from the three schedule-kind codes, so a caller can create
    /// an instance, call one method and drop it. The query fields only have a value while a method
    /// is running.
    /// </summary>
    public  class schSettings
    {

        /// <summary>
        /// Two fields hold the query runner. A method uses either objDB or objDb, sets it just
        /// before the procedure call and nulls it in its finally block, so neither keeps a value
        /// after the method returns. A nested call, such as applyPorts calling InsertPort or
        /// applyBypassExes calling InsertApplication, reassigns and clears objDB while the outer
        /// method is still running.
        /// </summary>
        EvnoLor.ExecuteQueries objDB;
        EvnoLor.ExecuteQueries objDb;

        /// <summary>
        /// Codes for the DAILY_WEEKLY_MONTHLY column that checkCurScheduleStatus compares each
        /// schedule row against: 1 daily, 2 weekly, 3 monthly. They are public, writable instance
        /// fields, so changing one on an instance changes which rows that instance treats as that
        /// kind.
        /// </summary>
        public short m_cINTDAILYSCH = 1;
        public short m_cINTWEEKLYSCH = 2;
        public short m_cINTMONTHLYSCH = 3;

        /// <summary>
        /// Returns the group's message settings as the first table of GROUP_GET_MESSAGES. On any
        /// failure the error is only logged and the empty DataTable created up front is returned.
        /// Callers get no exception and must handle a table with no rows or columns.
        /// </summary>
        public DataTable getMessages(int intGroupTag)
        {
            DataTable objmsgTable = new DataTable();
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                // InsertParam takes string values only, so numeric ids are turned into text here
                // and throughout the class; for example, group 7 is sent as "7".
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objmsgTable = objDB.SearchStoredProcedureDataTable("GROUP_GET_MESSAGES", objParams);
            }
            catch (Exception ex)
            {
                // The log line is the exception's HRESULT from Marshal.GetHRForException, a colon,
                // the message, a newline and the stack trace. Every catch block in the class
                // writes this same format.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                // Cleared even on failure, so the field does not keep the runner alive once the
                // call is over.
                objDB = null;
                objParams = null;
            }
            return objmsgTable;
        }

        public void UpdateGroupMessages(string strBlockMessage, string strURL, short intDisUrlMsg, int intGroupIDval)
        {
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
                objParams.InsertParam("@URL_FILTER_MESSAGE", strBlockMessage);
                objParams.InsertParam("@ENABLE_URL_MESSAGE", Convert.ToString(intDisUrlMsg));
                objParams.InsertParam("@REDIRECT_URL", strURL);
                objDB.ExecuteStoredProcedure("GROUP_SET_MESSAGES_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                // Rethrowing after logging lets the caller see that the write did not happen. The
                // log line is written first, so it appears even if the caller also reports the
                // error.
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Same pattern as UpdateGroupMessages, but for the application-blocker message and its
        /// enable flag, stored through GROUP_SET_MESSAGE_APP_BC; errors are rethrown.
        /// </summary>
        public void UpdateGroupMessagesApp(string strAppMessage, short intDisAppMsg, int intGroupIDval)
        {
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
                objParams.InsertParam("@APP_BLOCKER_MESSAGE", strAppMessage);
                objParams.InsertParam("@ENABLE_APP_MESSAGE", Convert.ToString(intDisAppMsg));
                objDB.ExecuteStoredProcedure("GROUP_SET_MESSAGE_APP_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        public void UpdateAppMode(short intAppMode)
        {
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@APP_MODE", Convert.ToString(intAppMode));
                objDB.ExecuteStoredProcedure("SETTINGS_SET_MODE_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Reads a mode scalar from SETTINGS_GET_MODE_BC and narrows it to short. A null scalar
        /// gives 0, and a value outside -32768..32767 makes Convert.ToInt16 throw
        /// OverflowException, which is logged and rethrown. intAppMode has no initial value and
        /// compiles only because the catch rethrows, so a catch that returned normally would need a
        /// default assigned first.
        /// </summary>
        public short getAppMode()
        {
            short intAppMode;
            obviTor objParams;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                // The procedure is called with an empty parameter set rather than none;
                // getProxySettings and getCategory do the same.
                intAppMode = Convert.ToInt16(objDB.ExecuteStoredProcedureScalar("SETTINGS_GET_MODE_BC", objParams));
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return intAppMode;
        }

        /// <summary>
        /// Sets internet access on or off for an object through SET_INTERNET_ONOFF and reports
        /// success from the returned scalar. Any value above 0 gives true, while 0, a negative
        /// value or a null scalar (which Convert.ToInt32 turns into 0) gives false. A database
        /// error is logged and rethrown rather than turned into false.
        /// </summary>
        public bool InternetOnOff(int intObjectid, int intInternetOn, int intObjectType)
        {
            obviTor objParams;
            int intResult;
            bool InternetOn = false;       

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@OBJECT_ID", Convert.ToString(intObjectid));
                objParams.InsertParam("@INT_ON", Convert.ToString(intInternetOn));
                objParams.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                intResult = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("SET_INTERNET_ONOFF", objParams));

                if (Convert.ToInt32(intResult) > 0)
                {
                    InternetOn = true;
                }
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return InternetOn;
        }

        /// <summary>
        /// Maps an English weekday name, in any letter case, to a one-bit mask: Sunday is 1 and
        /// Monday 2, doubling each day to Saturday at 64. This matches the WEEKDAYS bits tested in
        /// checkCurScheduleStatus. Any other text gives 0. A null name throws
        /// NullReferenceException inside the try, which is logged and also gives 0, so such a day
        /// never matches a weekly schedule.
        /// </summary>
        private int getWeekNo(string strDay)
        {
            int iWeekNo = 0;
            try
            {
                // ToLower is applied on each comparison, so "WEDNESDAY" and "Wednesday" both give
                // 8. DayOfWeek.ToString yields the English names matched here, whatever the
                // culture.
                if (strDay.ToLower() == "sunday")
                    iWeekNo = 1;
                else if (strDay.ToLower() == "monday")
                    iWeekNo = 2;
                else if (strDay.ToLower() == "tuesday")
                    iWeekNo = 4;
                else if (strDay.ToLower() == "wednesday")
                    iWeekNo = 8;
                else if (strDay.ToLower() == "thursday")
                    iWeekNo = 16;
                else if (strDay.ToLower() == "friday")
                    iWeekNo = 32;
                else if (strDay.ToLower() == "saturday")
                    iWeekNo = 64;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return iWeekNo;
        }

        /// <summary>
        /// Maps a month number 1..12 to a one-bit mask, from 1 for January doubling to 2048 for
        /// December. This equals 1 shifted left by the month minus one; for example, May (5) gives
        /// 16. Any number outside 1..12 gives 0, which never matches a MONTHS value.
        /// </summary>
        private int getMonthNo(int intMonthNo)
        {
            int iMonthNo = 0;
            try
            {
                if (intMonthNo == 1)
                    iMonthNo = 1;
                else if (intMonthNo == 2)
                    iMonthNo = 2;
                else if (intMonthNo == 3)
                    iMonthNo = 4;
                else if (intMonthNo == 4)
                    iMonthNo = 8;
                else if (intMonthNo == 5)
                    iMonthNo = 16;
                else if (intMonthNo == 6)
                    iMonthNo = 32;
                else if (intMonthNo == 7)
                    iMonthNo = 64;
                else if (intMonthNo == 8)
                    iMonthNo = 128;
                else if (intMonthNo == 9)
                    iMonthNo = 256;
                else if (intMonthNo == 10)
                    iMonthNo = 512;
                else if (intMonthNo == 11)
                    iMonthNo = 1024;
                else if (intMonthNo == 12)
                    iMonthNo = 2048;

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            return iMonthNo;
        }

        /// <summary>
        /// Runs INTERNET_GET_SCH_BC for the object and group and returns the ACTIVE_SCH value from
        /// the first result table. Every row is visited and each non-empty value overwrites the
        /// previous one, so with several rows the last non-empty value wins. With no table, no rows
        /// or only empty values, the result stays 0. Errors are rethrown.
        /// </summary>
        public int getSchedule(int intObjectId, int intObjectType, int intGroupid)
        {
            int intActive = 0;
            obviTor objParams;
            DataSet ds = null;
            try
            {
                ds = new DataSet();
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
                objParams.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupid));
                ds = objDb.SearchStoredProcedure("INTERNET_GET_SCH_BC", objParams);
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow objRow in ds.Tables[0].Rows)
                    {
                        // A database null converts to an empty string through ToString, so this
                        // test skips null cells instead of letting Convert.ToInt32 throw
                        // FormatException on "". A non-numeric string still throws and is
                        // rethrown.
                        if (objRow["ACTIVE_SCH"].ToString() != "")
                        {
                            intActive = Convert.ToInt32(objRow["ACTIVE_SCH"].ToString());
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
                ds = null;
            }
            return intActive;
        }

        /// <summary>
        /// Calls the same INTERNET_GET_SCH_BC procedure as getSchedule but reads the
        /// ACTIVE_SCH_TYPE column, with the same last-non-empty-wins rule and the same 0 default. A
        /// caller needing both values makes two database round trips.
        /// </summary>
        public int getInternetStatus(int intObjectId, int intObjectType, int intGroupid)
        {
            int intInternetStatus = 0;
            obviTor objParams;
            DataSet ds = null;
            try
            {
                ds = new DataSet();
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
                objParams.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupid));
                ds = objDb.SearchStoredProcedure("INTERNET_GET_SCH_BC", objParams);
                if (ds.Tables.Count > 0)
                {
                    foreach (DataRow objRow in ds.Tables[0].Rows)
                    {
                        if (objRow["ACTIVE_SCH_TYPE"].ToString() != "")
                        {
                            intInternetStatus = Convert.ToInt32(objRow["ACTIVE_SCH_TYPE"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
                ds = null;
            }
            return intInternetStatus;
        }

        /// <summary>
        /// Returns the QUOTA_GET_ENABLE_BC scalar as an int. Errors are logged and swallowed, so 0
        /// is returned both when the procedure returns 0 or null and when the call fails; callers
        /// cannot tell these apart.
        /// </summary>
        public int getQuotaStatus(int intObjectId, int intObjectType, int intGroupID)
        {
            obviTor objParams;
            int intEnable = 0;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
                objParams.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                intEnable = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("QUOTA_GET_ENABLE_BC", objParams));
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return intEnable;
        }

        /// <summary>
        /// Returns a group's schedule rows for one schedule type as the first table of
        /// GROUP_GET_SCHEDULER_BC. checkCurScheduleStatus reads DAILY_WEEKLY_MONTHLY, START_TIME,
        /// STOP_TIME, WEEKDAYS and MONTHS from these rows, so those column names must stay stable.
        /// Errors are rethrown.
        /// </summary>
        public DataTable getSchedules(int intGroup, int intSchType)
        {
            obviTor objParams;
            DataTable dtbSchedules = new DataTable();

            try
            {
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroup));
                objParams.InsertParam("@SCH_TYPE", Convert.ToString(intSchType));
                dtbSchedules = objDb.SearchStoredProcedureDataTable("GROUP_GET_SCHEDULER_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
            }

            return dtbSchedules;
        }

        /// <summary>
        /// Returns the APP_SCH_GET_ENABLE_BC scalar for the group as an int. A null scalar becomes
        /// 0, and a database error is logged and rethrown.
        /// </summary>
        public int getAppSchedulerState(int intGroupValue)
        {
            int intState;
            obviTor objParams;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupValue));
                intState = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("APP_SCH_GET_ENABLE_BC", objParams));
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return intState;
        }

        public void UpdateAppScheduler(int intGroupTag, int intSchedulerType)
        {
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objParams.InsertParam("@ENABLE_APP_SCH", Convert.ToString(intSchedulerType));
                objDB.ExecuteStoredProcedure("APP_SCH_SET_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Returns 1 when at least one GroupSchedule row of the group covers the current minute,
        /// otherwise 0. Each row is tested by kind. Daily rows are tested by time only; weekly rows
        /// also need today's weekday bit in WEEKDAYS; monthly rows also need the current month's
        /// bit in MONTHS. Rows of any other kind are skipped, and the first matching row ends the
        /// loop. Any exception, from getSchedules or from a bad cell, is logged and gives 0, so a
        /// failure reads as no active schedule.
        /// </summary>
        public short checkCurScheduleStatus(int intSchGroup)
        {
            try
            {
                // The weekday name and month are taken before the next step replaces the date part
                // with the current system date. That way they follow the value returned by
                // func.getCurDate.
                DateTime curDateTime = func.getCurDate();
                string curDay = Convert.ToString(curDateTime.DayOfWeek);
                int curMonth = curDateTime.Month;
                // Formatting as a short time and parsing back drops the seconds and puts the time
                // on today's date, since a time-only string parses onto the current day; for
                // example, 14:37:52 becomes today at 14:37:00. START_TIME and STOP_TIME get the
                // same treatment, so the comparisons below depend only on hours and minutes.
                curDateTime = Convert.ToDateTime(Strings.FormatDateTime(curDateTime, DateFormat.ShortTime));

                int intDayWeekMonth;
                int intWeekDays;
                int intMonths;
                DateTime dtStart_time;
                DateTime dtStop_time;
                DataTable dtbSchTable = new DataTable();
                short intGroupAccessStatus = 0;

                // The GroupSchedule type is always requested; the caller supplies only the group
                // id.
                dtbSchTable = getSchedules(intSchGroup, (int)SchedulerType.SchType.GroupSchedule);
                if (dtbSchTable != null)
                {
                    for (int i = 0; i < dtbSchTable.Rows.Count; i++)
                    {
                        // The kind code is read through ToString and Convert.ToInt32, so an empty
                        // or non-numeric value throws and the whole check returns 0 through the
                        // catch.
                        intDayWeekMonth = Convert.ToInt32(dtbSchTable.Rows[i]["DAILY_WEEKLY_MONTHLY"].ToString());
                        // The direct cast requires the cell to hold a DateTime. A database null
                        // throws InvalidCastException, which also ends the check with 0.
                        dtStart_time = Convert.ToDateTime(Strings.FormatDateTime((DateTime)dtbSchTable.Rows[i]["START_TIME"], DateFormat.ShortTime));
                        dtStop_time = Convert.ToDateTime(Strings.FormatDateTime((DateTime)dtbSchTable.Rows[i]["STOP_TIME"], DateFormat.ShortTime));
                        if (intDayWeekMonth == m_cINTDAILYSCH)
                        {
                            // The daily window includes the start and excludes the stop. With
                            // START 09:00 and STOP 17:00, 09:00 and 16:59 match but 17:00 does
                            // not. The non-short-circuit & evaluates both comparisons each time,
                            // which has no effect here since they have no side effects.
                            if (DateTime.Compare(curDateTime, dtStart_time) >= 0 & DateTime.Compare(curDateTime, dtStop_time) < 0)
                            {
                                intGroupAccessStatus = 1;
                                break;
                            }
                        }
                        else if (intDayWeekMonth == m_cINTWEEKLYSCH)
                        {
                            intWeekDays = Convert.ToInt32(dtbSchTable.Rows[i]["WEEKDAYS"].ToString());
                            // Today's weekday bit is ANDed with the WEEKDAYS mask, and any
                            // non-zero result counts as true. For example, WEEKDAYS 62 holds
                            // Monday to Friday (2+4+8+16+32). On a Wednesday getWeekNo gives 8,
                            // and 62 & 8 is 8, so the row matches if the time is also inside the
                            // window. On a Sunday 62 & 1 is 0 and the row is passed over.
                            if (Convert.ToBoolean(intWeekDays & getWeekNo(curDay)) & DateTime.Compare(curDateTime, dtStart_time) >= 0 & DateTime.Compare(curDateTime, dtStop_time) < 0)
                            {
                                intGroupAccessStatus = 1;
                                break;
                            }
                        }
                        else if (intDayWeekMonth == m_cINTMONTHLYSCH)
                        {
                            // Monthly rows test the month bit the same way; for example, MONTHS
                            // 2049 (1+2048) matches in January and December. Unlike the daily and
                            // weekly branches, the stop comparison here is <= 0, so the stop
                            // minute itself counts: with STOP 17:00, a check at 17:00 returns 1.
                            intMonths = Convert.ToInt32(dtbSchTable.Rows[i]["MONTHS"].ToString());
                            if (Convert.ToBoolean(intMonths & getMonthNo(curMonth)) & DateTime.Compare(curDateTime, dtStart_time) >= 0 & DateTime.Compare(curDateTime, dtStop_time) <= 0)
                            {
                                intGroupAccessStatus = 1;
                                break;
                            }
                        }
                    }
                }
                return intGroupAccessStatus;
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            // Reached only after an exception; the normal path returns from inside the try.
            return 0;
        }

        /// <summary>
        /// Removes one schedule row, identified by group, scheduler id and schedule type, through
        /// GROUP_REMOVE_SCHEDULERS_BC. It returns true only when the returned scalar is above 0,
        /// and a 0 or null scalar gives false. A database error is logged and rethrown.
        /// </summary>
        public bool removeSchedule(int intGroupSCHid, int intGroupId, int intSchType)
        {
            bool removeStatus = false;
            int ires = 0;
            obviTor objParams;
            try
            {
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
                objParams.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intGroupSCHid));
                objParams.InsertParam("@SCH_TYPE", Convert.ToString(intSchType));
                ires = Convert.ToInt32(objDb.ExecuteStoredProcedureScalar("GROUP_REMOVE_SCHEDULERS_BC", objParams));
                if (ires > 0)
                {
                    removeStatus = true;
                }

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
            }
            return removeStatus;
        }

        public void UpdateSchedulerType(string strGroupTag, int intObjectType, short intSchedulerType)
        {
            obviTor objParams;
            try
            {
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@OBJECT_ID", Convert.ToString(strGroupTag));
                objParams.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                objParams.InsertParam("@SCHEDULE_TYPE", Convert.ToString(intSchedulerType));
                objDb.ExecuteStoredProcedure("GROUP_SET_SCH_BC", objParams);
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Runs GROUP_TABLE_SET_SETTINGS for the group tag string. A failure is only logged, so the
        /// caller continues as if the call succeeded.
        /// </summary>
        public void UpdateGroupSettings(string strGroupTag)
        {
            obviTor objParams;

            try
            {
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(strGroupTag));
                objDb.ExecuteStoredProcedure("GROUP_TABLE_SET_SETTINGS", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDb = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Creates a schedule row through GROUP_SCHEDULER_PUT_BC and returns the procedure's scalar
        /// as an int, 0 when the scalar is null. WEEKDAYS and MONTHS are the bit masks later tested
        /// by checkCurScheduleStatus (see getWeekNo and getMonthNo). That check only considers rows
        /// whose intDayWeekMonth is 1, 2 or 3.
        /// </summary>
        public int addSchedule(string strGroupTag, short intDayWeekMonth, short intWeekdays, short intMonths, string strStart_time,
                                                         string strStop_Time, short intScheduleFor, short Int_Status, short intCustom)
        {
            obviTor objParams;
            int iSchID = 0;
         
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(strGroupTag));
                objParams.InsertParam("@DAILY_WEEKLY_MONTHLY", Convert.ToString(intDayWeekMonth));
                objParams.InsertParam("@WEEKDAYS", Convert.ToString(intWeekdays));
                objParams.InsertParam("@MONTHS", Convert.ToString(intMonths));
                objParams.InsertParam("@SCH_TYPE", Convert.ToString(intScheduleFor));
                objParams.InsertParam("@INTERNET_STATE", Convert.ToString(Int_Status));
                // Start and stop strings are parsed with Convert.ToDateTime and written back by
                // ToShortTimeString in the current culture, so any date part and the seconds are
                // dropped. For example, "14:05:30" is stored as "14:05" or "2:05 PM" depending on
                // the culture's short time pattern. A string that does not parse throws
                // FormatException before the procedure runs; it is logged and rethrown.
                objParams.InsertParam("@START_TIME", Convert.ToString(System.Convert.ToDateTime(strStart_time).ToShortTimeString()));
                objParams.InsertParam("@STOP_TIME", Convert.ToString(System.Convert.ToDateTime(strStop_Time).ToShortTimeString()));
                objParams.InsertParam("@CUSTOM_SCHEDULE", Convert.ToString(intCustom));
                // The group type comes from the static BCAddin.intConsoleGroupType rather than a
                // parameter, so it must already hold the intended type when this runs.
                // updateSchedule and getCustomSchedulCount read it the same way.
                objParams.InsertParam("@GROUP_TYPE", Convert.ToString(BCAddin.intConsoleGroupType));
                iSchID = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_SCHEDULER_PUT_BC", objParams));
               
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return iSchID;
        }

        /// <summary>
        /// Rewrites the schedule row identified by intSCHid, with the same fields and time handling
        /// as addSchedule plus the console group type. It returns true only when
        /// GROUP_SCHEDULER_SET_BC returns exactly 1, so a returned 0, 2 or null all give false. Any
        /// exception is logged and rethrown.
        /// </summary>
        public bool updateSchedule(int intSCHid, int intGroupTag, short intDayWeekMonth, short intWeekdays, short intMonths, string strStart_time,
                                                         string strStop_Time, short intScheduleFor, short Int_Status, short intCustom)
        {
            obviTor objParams;
            bool isSchDataUpdated = false;
            int ires = 0;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intSCHid));
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                objParams.InsertParam("@DAILY_WEEKLY_MONTHLY", Convert.ToString(intDayWeekMonth));
                objParams.InsertParam("@WEEKDAYS", Convert.ToString(intWeekdays));
                objParams.InsertParam("@MONTHS", Convert.ToString(intMonths));
                objParams.InsertParam("@SCH_TYPE", Convert.ToString(intScheduleFor));
                objParams.InsertParam("@INTERNET_STATE", Convert.ToString(Int_Status));
                objParams.InsertParam("@START_TIME", Convert.ToString(System.Convert.ToDateTime(strStart_time).ToShortTimeString()));
                objParams.InsertParam("@STOP_TIME", Convert.ToString(System.Convert.ToDateTime(strStop_Time).ToShortTimeString()));
                objParams.InsertParam("@GROUP_TYPE", Convert.ToString(BCAddin.intConsoleGroupType));
                objParams.InsertParam("@CUSTOM_SCHEDULE", Convert.ToString(intCustom));
                ires = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_SCHEDULER_SET_BC", objParams));
                if (ires == 1)
                {
                    isSchDataUpdated = true;
                }

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return isSchDataUpdated;
        }

        /// <summary>
        /// Returns CUSTOMSCHEDULECOUNT_GET_BC's scalar for the group and the console's current
        /// group type, narrowed to short. A null scalar gives 0. A value above 32767 makes
        /// Convert.ToInt16 throw OverflowException, which is logged and rethrown.
        /// </summary>
        public short getCustomSchedulCount(int intGroup)
        {
            short intCustomCount;
            obviTor objParams;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_TYPE", Convert.ToString(BCAddin.intConsoleGroupType));
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroup));
                intCustomCount = Convert.ToInt16(objDB.ExecuteStoredProcedureScalar("CUSTOMSCHEDULECOUNT_GET_BC", objParams));
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return intCustomCount;
        }

        /// <summary>
        /// Returns the group's port rows from GROUP_PORTS_GET_BC. Failures are logged and
        /// swallowed, leaving the empty DataTable created before the try.
        /// </summary>
        public DataTable getPorts(int intGroupTag)
        {
            DataTable dtbPorts = new DataTable();
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                dtbPorts = objDB.SearchStoredProcedureDataTable("GROUP_PORTS_GET_BC", objParams);
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return dtbPorts;
        }

        /// <summary>
        /// Replaces the group's stored ports with the rows of lvwPort: all existing ports are
        /// removed first, then every list item is inserted through InsertPort. Each item must carry
        /// the port number in its text, the port type in sub-item 1 and the filter label in
        /// sub-item 2. Any failure is logged and rethrown. This method does not undo the removal or
        /// the inserts already made, so a bad item partway leaves only the ports before it.
        /// </summary>
        public void applyPorts(ListView lvwPort, int intGroupIDval)
        {
            int intPortNo;
            int intFilterType=1;
            obviTor objParams;
            
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();             

                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
                // Removal comes before the loop so that ports no longer in the list do not remain
                // stored.
                objDB.ExecuteStoredProcedure("GROUP_PORTS_REMOVE_BC", objParams);

                foreach (ListViewItem lstv in lvwPort.Items)
                {
                    // Port text is trimmed and parsed as Int32. Empty or non-numeric text throws
                    // FormatException, which ends the method after the removal has already run.
                    intPortNo = Convert.ToInt32((lstv.Text).Trim());
                    // Filter labels map to codes, compared case-sensitively: "HTTP Filter" is 1,
                    // "Blocked" 4 and "HTTPS Filter" 5. intFilterType is set once before the loop,
                    // so a label matching none of these keeps the code of the previous item, or 1
                    // for the first. For example, items labelled "Blocked" then "Other" are both
                    // stored with 4.
                    if(lstv.SubItems[2].Text=="HTTP Filter")
                        intFilterType=1;
                    else if (lstv.SubItems[2].Text == "Blocked")
                        intFilterType = 4;
                    else if (lstv.SubItems[2].Text == "HTTPS Filter")
                        intFilterType = 5;
                    
                    // InsertPort puts its own query runner in objDB and nulls it when done, so
                    // objDB is null here after the first item. The loop never reads objDB, which
                    // keeps this working.
                    InsertPort(lstv.SubItems[1].Text, intFilterType, intPortNo, intGroupIDval);
                }
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        public void InsertPort(string strPortType, int intFilterType, int intPortNo, int intGroupIDval)
        {
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
                objParams.InsertParam("@PORT_NUMBER", Convert.ToString(intPortNo));
                objParams.InsertParam("@FILTER_TYPE", Convert.ToString(intFilterType));
                objParams.InsertParam("@PORT_TYPE", strPortType);
                objParams.InsertParam("@MODE", "0");
                objDB.ExecuteStoredProcedure("GROUP_PORT_PUT_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Returns the group's bypass applications from GROUP_BYPASS_GET_EXES_BC. Unlike getPorts,
        /// failures are rethrown after logging.
        /// </summary>
        public DataTable getBypassEXEs(int intGroupTag)
        {
            obviTor objParams;
            DataTable dtbEXEs = new DataTable();
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                dtbEXEs = objDB.SearchStoredProcedureDataTable("GROUP_BYPASS_GET_EXES_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return dtbEXEs;
        }

        /// <summary>
        /// Brings stored bypass applications in line with lvwApplication. alList holds ids to
        /// consider for removal, and each one that no list item carries as its Tag is removed
        /// through GROUP_BYPASS_REMOVE_EXE_BC. Then every item with a null Tag is inserted through
        /// InsertApplication, using its trimmed text and sub-item 1. Items with a Tag are not
        /// renamed or redescribed here. A failure is logged and rethrown after the earlier calls
        /// have already run.
        /// </summary>
        public void applyBypassExes(ListView lvwApplication, int intGroupIDval, ArrayList alList)
        {
            obviTor objParams;
            int i = 0;
            try
            {
                i = 0;
                for (i = 0; i <= (alList.Count - 1); i++)
                {
                    // The Tag check keeps ids still shown in the list. For example, alList {3, 9}
                    // with items tagged 3 and null removes only 9, then inserts the untagged item.
                    if (checkByPassIDonLstView(lvwApplication,Convert.ToInt32(alList[i]))==false)
                    {
                        // A new runner and parameter set are made for each removal, each carrying
                        // its own @EXE_BYP_ID.
                        objDB = new EvnoLor.ExecuteQueries();
                        objParams = new obviTor();
                        objParams.InsertParam("@EXE_BYP_ID", alList[i].ToString());
                        objDB.ExecuteStoredProcedure("GROUP_BYPASS_REMOVE_EXE_BC", objParams);
                    }
                }

                foreach (ListViewItem lstvItm in lvwApplication.Items)
                {
                    // Only items with a null Tag are inserted; tagged items are left as stored.
                    if (lstvItm.Tag == null)
                        InsertApplication((lstvItm.Text).Trim(), lstvItm.SubItems[1].Text, intGroupIDval);
                }
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Returns true when any item's Tag converts to intTag. The loop does not stop at the first
        /// match, so every item is converted. A Tag that cannot be converted throws, and the catch
        /// logs it and returns whatever was found up to that item.
        /// </summary>
        private bool checkByPassIDonLstView(ListView lvwApplication,int intTag)
        {
            bool existState = false;
            try
            {
                foreach (ListViewItem lstvItm in lvwApplication.Items)
                {
                    // Convert.ToInt32 turns a null Tag into 0, so untagged items equal an id of 0.
                    // An id 0 in alList is therefore never removed while the list has any untagged
                    // item.
                    if (Convert.ToInt32(lstvItm.Tag) == intTag)
                        existState = true;
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }

            return existState;
        }
  
        /// <summary>
        /// Returns the applications of the group's browser (filtering) list: EXE_ID, EXE_NAME,
        /// EXE_DESC and DEFAULT_ (1 for the operator's own entries).
        /// </summary>
        public DataTable getBrowserListEXEs(int intGroupTag)
        {
            obviTor objParams;
            DataTable dtbEXEs = new DataTable();
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupTag));
                // A failure here is logged and rethrown, unlike the swallowed errors of getPorts
                // and getMessages.
                dtbEXEs = objDB.SearchStoredProcedureDataTable("GROUP_BROWSERLIST_GET_EXES", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return dtbEXEs;
        }

        /// <summary>
        /// Saves the browser list: the removed ids in alList are unlinked from the group, rows
        /// without a Tag are added and the stored rows take their edited name and description.
        /// </summary>
        public void applyBrowserListExes(ListView lvwApplication, int intGroupIDval, ArrayList alList)
        {
            obviTor objParams;
            try
            {
                // One runner serves every procedure call in this method, unlike applyBypassExes,
                // which creates one per removal.
                objDB = new EvnoLor.ExecuteQueries();
                // Every id in alList is removed with no check against the list items, and all
                // removals run before any add or update.
                for (int i = 0; i < alList.Count; i++)
                {
                    objParams = new obviTor();
                    objParams.InsertParam("@EXE_ID", alList[i].ToString());
                    objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
                    objDB.ExecuteStoredProcedure("GROUP_BROWSERLIST_REMOVE_EXE", objParams);
                }
                foreach (ListViewItem lstvItm in lvwApplication.Items)
                {
                    // A fresh parameter set per item keeps parameters from carrying over between
                    // procedure calls.
                    objParams = new obviTor();
                    // An untagged item goes to GROUP_BROWSERLIST_PUT_EXE with the group id. A
                    // tagged item passes its Tag as @EXE_ID to GROUP_BROWSERLIST_SET_EXE, which
                    // receives no group id.
                    if (lstvItm.Tag == null)
                    {
                        objParams.InsertParam("@EXE_NAME", lstvItm.Text.Trim());
                        objParams.InsertParam("@EXE_DESC", lstvItm.SubItems[1].Text);
                        objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
                        objDB.ExecuteStoredProcedure("GROUP_BROWSERLIST_PUT_EXE", objParams);
                    }
                    else
                    {
                        objParams.InsertParam("@EXE_ID", lstvItm.Tag.ToString());
                        objParams.InsertParam("@EXE_NAME", lstvItm.Text.Trim());
                        objParams.InsertParam("@EXE_DESC", lstvItm.SubItems[1].Text);
                        objDB.ExecuteStoredProcedure("GROUP_BROWSERLIST_SET_EXE", objParams);
                    }
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Puts every default application back on the group's browser list.
        /// </summary>
        public object resetDefaultApplications(string strGroupId)
        {
            obviTor objParams;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", strGroupId);
                // The result of ExecuteStoredProcedure is returned as is, typed object; the
                // finally block still clears the fields after the return value is taken.
                return objDB.ExecuteStoredProcedure("RESET_BROWSERLIST_ALL_BYGROUP", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Puts one default application back on the group's browser list; returns the new link's
        /// id, or null when it could not be added.
        /// </summary>
        public object resetDefaultApplications(string strGroupId, string strExeId)
        {
            obviTor objParams;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@EXE_ID", strExeId);
                objParams.InsertParam("@GROUP_ID", strGroupId);
                // The scalar is returned unconverted, so the caller must cast or convert it and
                // handle a database null itself.
                return objDB.ExecuteStoredProcedureScalar("ADD_DEFAULT_BROWSERLIST_BYEXE", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                return null;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Takes the given default applications off the group's browser list.
        /// </summary>
        public void removeDefaultBrowserListExes(int intGroupId, ArrayList alBID)
        {
            obviTor objParams;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                // The first failing removal ends the loop and the error is only logged. Calls for
                // the ids before it have already run, and the ids after it are not attempted.
                foreach (object objBID in alBID)
                {
                    objParams = new obviTor();
                    objParams.InsertParam("@EXE_ID", objBID.ToString());
                    objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
                    objDB.ExecuteStoredProcedure("GROUP_BROWSERLIST_REMOVE_EXE", objParams);
                }
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        public void UpdateByPassApplication(int intByPassExeID, string strApplicationName, string strDescription)
        {
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@EXE_BYP_ID", Convert.ToString(intByPassExeID));
                objParams.InsertParam("@EXE_NAME", strApplicationName);
                objParams.InsertParam("@EXE_DESC", strDescription);
                objDB.ExecuteStoredProcedure("GROUP_BYPASS_SET_EXE_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Adds one bypass application to the group through GROUP_BYPASS_PUT_EXE_BC. Errors are
        /// logged and rethrown, so inside applyBypassExes the first failed insert stops the
        /// remaining ones.
        /// </summary>
        public void InsertApplication(string strEXE, string strDesc, int intGroupIDval)
        {
            obviTor objParams;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@EXE_NAME", strEXE);
                objParams.InsertParam("@EXE_DESC", strDesc);
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
                objDB.ExecuteStoredProcedure("GROUP_BYPASS_PUT_EXE_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Calls COPY_SET_SETTING_BC with the setting id, source group, destination group and group
        /// type. It returns true when the scalar, narrowed to short, is above 0, and a null scalar
        /// gives false. A value beyond the short range throws OverflowException, which is logged
        /// and rethrown like database errors.
        /// </summary>
        public bool CopySetting(int IntSetting, int intSourceGroup, int intDestinationGroup, int intGroupType)
        {
            bool iResult = false;
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@SETTING", Convert.ToString(IntSetting));
                objParams.InsertParam("@SOURCE", Convert.ToString(intSourceGroup));
                objParams.InsertParam("@DESTINATION", Convert.ToString(intDestinationGroup));
                objParams.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));

                short intret = Convert.ToInt16(objDB.ExecuteStoredProcedureScalar("COPY_SET_SETTING_BC", objParams));

                if (intret > 0)
                    iResult = true;
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return iResult;
        }
        
       /// <summary>
       /// Runs INTERNETSETTINGS_SET_CHILDS_BC with the group id and group type; errors are logged
       /// and rethrown.
       /// </summary>
       public void setInternetSettingsToChilds(int intGroupIDval, int intGroupType)
      {
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
                objParams.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
                objDB.ExecuteStoredProcedure("INTERNETSETTINGS_SET_CHILDS_BC", objParams);
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        public void clearInternetSettings(int intGroupIDval, int intComputerIdVal, int intGroupType)
        {
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupIDval));
                objParams.InsertParam("@OBJECT_ID", Convert.ToString(intComputerIdVal));
                objParams.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
                objDB.ExecuteStoredProcedure("INTERNETSETTINGS_SET_CLEAR_BC", objParams);
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Returns the group's category rows as the first table of GROUP_CATEGORY_GET_BC; errors
        /// are rethrown.
        /// </summary>
        public DataTable getGroupFilterCategory(int intGroup)
        {
            obviTor objParams;
            DataTable dtData = new DataTable();
            try
            {
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroup));
                dtData = objDb.SearchStoredProcedureDataTable("GROUP_CATEGORY_GET_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
            }
            return dtData;
        }

        public DataSet getFilterCategory(int intGroup)
        {
            DataSet ds;
            obviTor objParams;
            try
            {
                ds = new DataSet();
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroup));
                ds = objDb.SearchStoredProcedure("FILE_CATEGORY_GET_BC", objParams);
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
            }
            return ds;
        }

        /// <summary>
        /// Same procedure as getFilterCategory but with an empty parameter set, returning the whole
        /// DataSet; errors are rethrown.
        /// </summary>
        public DataSet getCategory()
        {
            DataSet ds;
            obviTor objParams;
            try
            {
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                ds = new DataSet();
                ds = objDb.SearchStoredProcedure("FILE_CATEGORY_GET_BC",objParams);
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
            }
            return ds;
        }

        /// <summary>
        /// Adds a file category by name and returns FILE_CATEGORY_PUT_BC's scalar as an int, 0 for
        /// a null scalar; errors are logged and rethrown.
        /// </summary>
        public int InsertFileCategory(string strCategoryName)
        {
            obviTor objParams;
            int intResult = 0;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@CATEGORY_NAME", strCategoryName);
                intResult = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("FILE_CATEGORY_PUT_BC", objParams));
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return intResult;
        }

        /// <summary>
        /// Links a category to a group with a filter status through GROUP_CATEGORY_PUT_BC and
        /// returns the scalar as an int, 0 when null; errors are rethrown.
        /// </summary>
        public int InsertGroupCategory(int intCategoryId, int intGroupId, int intFilterStatus)
        {
            obviTor objParams;
            int intResult = 0;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryId));
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
                objParams.InsertParam("@FILTER_STATUS", Convert.ToString(intFilterStatus));
                intResult =Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_CATEGORY_PUT_BC", objParams));
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return intResult;
        }

        /// <summary>
        /// Removes a category from a group. The scalar from GROUP_CATEGORY_REMOVE_BC is returned as
        /// an int without interpretation, and errors are rethrown.
        /// </summary>
        public int RemoveGroupCategory(int intGroupId, int intCategoryId)
        {
            obviTor objParams;
            int intResult = 0;
            try
            {
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
                objParams.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryId));
                intResult = Convert.ToInt32(objDb.ExecuteStoredProcedureScalar("GROUP_CATEGORY_REMOVE_BC", objParams));
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
            }
            return intResult;
        }

        /// <summary>
        /// Removes a file category by id through FILE_CATEGORY_REMOVE_BC and returns its scalar as
        /// an int; errors are rethrown.
        /// </summary>
        public int RemoveCategory(int intCategoryId)
        {
            obviTor objParams;
            int intResult = 0;
            try
            {
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryId));
                intResult = Convert.ToInt32(objDb.ExecuteStoredProcedureScalar("FILE_CATEGORY_REMOVE_BC", objParams));
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
            }
            return intResult;
        }

        public DataTable getFileExtensions(int intCategoryId)
        {
            // The parameter set is created before the try, unlike in the other methods, so it
            // exists even if creating the runner fails; finally still nulls it.
            obviTor objParams = new obviTor();
            DataTable ds = new DataTable();
            try
            {
                objDb = new EvnoLor.ExecuteQueries();
                objParams.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryId));
                ds = objDb.SearchStoredProcedureDataTable("FILE_EXT_GET_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
            }
            return ds;
        }

        /// <summary>
        /// Removes one file extension by id and returns FILE_EXT_REMOVE_BC's scalar as an int;
        /// errors are rethrown.
        /// </summary>
        public int RemoveFileExtension(int intFileExtensionId)
        {
            obviTor objParams;
            int intResult = 0;
            try
            {
                objDb = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@FILE_EXT_ID", Convert.ToString(intFileExtensionId));
                intResult = Convert.ToInt32(objDb.ExecuteStoredProcedureScalar("FILE_EXT_REMOVE_BC", objParams));
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDb = null;
                objParams = null;
            }
            return intResult;
        }

        /// <summary>
        /// Adds an extension name under a category and returns FILE_EXT_PUT_BC's scalar as an int,
        /// 0 when null. The name is passed without trimming or case change.
        /// </summary>
        public int InsertFileExtension(string strExtension, int intCategoryId)
        {
            obviTor objParams;
            int intRes = 0;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@FILE_EXT_NAME", strExtension);
                objParams.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryId));
                intRes = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("FILE_EXT_PUT_BC", objParams));
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return intRes;
        }

        /// <summary>
        /// Takes the group id already as a string and passes it unchanged. Errors are logged and
        /// swallowed, so 0 means a zero result, a null scalar or a failed call.
        /// </summary>
        public int GetCategoryCount(string strGroupid)
        {
           int intcatCount=0;
            obviTor objParams;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", strGroupid);
                intcatCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("CATEGORY_GET_COUNT_BC", objParams));
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return intcatCount;
        }

        /// <summary>
        /// Returns the group's category-filter message settings from
        /// GROUP_GET_CATEGORY_MESSAGES_BC. Failures are only logged and leave an empty DataTable.
        /// </summary>
        public DataTable getCategoryFilterMessages(int intGroupID)
        {
            obviTor objParams;
            DataTable objFilterMessageType = new DataTable();

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objFilterMessageType = objDB.SearchStoredProcedureDataTable("GROUP_GET_CATEGORY_MESSAGES_BC", objParams);
              
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return objFilterMessageType;
        }

        /// <summary>
        /// Stores the category-filter block message, its message type and its redirect URL for a
        /// group through GROUP_SET_CATEGORY_MESSAGES_BC. Failures are only logged, unlike
        /// UpdateGroupMessages, which rethrows.
        /// </summary>
        public void UpdateCategoryFilterGroupMessages(int intGroupID, string strBlockMessage, short intMsgType, string strURL)
        {
            obviTor objParams;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objParams.InsertParam("@CATEGORY_FILTER_MESSAGE", strBlockMessage);
                objParams.InsertParam("@CF_MESSAGE_TYPE", Convert.ToString(intMsgType));
                objParams.InsertParam("@CF_REDIRECT_URL", strURL);
                objDB.ExecuteStoredProcedure("GROUP_SET_CATEGORY_MESSAGES_BC", objParams);
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }

        /// <summary>
        /// Reads the BYPASS_GET_ENABLE_COMMON_BC scalar for the group as an int. Errors are logged
        /// and 0 is returned, the same as a stored 0 or a null scalar.
        /// </summary>
        public int getEnableBypassCommonAppState(int intGroupID)
        {
            obviTor objParams;
            int intState=0;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                intState = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("BYPASS_GET_ENABLE_COMMON_BC", objParams));
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return intState;
        }

        public void UpdateEnableBypassCommonAppState(int intGroupID, int intEnable)
        {
            obviTor objParams;
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objParams.InsertParam("@ENABLE_COMMON_APP", Convert.ToString(intEnable));
                objDB.ExecuteStoredProcedure("BYPASS_SET_ENABLE_COMMON_BC", objParams);             
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            
        }

        /// <summary>
        /// Returns true when BYPASS_GET_EXE_NAME_EXIST_BC returns a value above 0 for the trimmed
        /// name. A null name throws on Trim, and any error is logged and gives false, so false can
        /// also mean the check failed.
        /// </summary>
        public bool CheckExeNameExist_CommonList(string strExeName)
        {
            bool isExeNameExist = false;
            obviTor objParams;
            int ires = 0;

            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@EXE_NAME", strExeName.Trim());
                ires = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("BYPASS_GET_EXE_NAME_EXIST_BC", objParams));

                if (ires > 0)
                    isExeNameExist = true;
                else
                    isExeNameExist = false;
              
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return isExeNameExist;
        }

        /// <summary>
        /// Reads PROXY_GET_SETTINGS with an empty parameter set. Failures are only logged and
        /// return the empty DataTable.
        /// </summary>
        public DataTable getProxySettings()
        {
            obviTor objParams;
            DataTable dtData = new DataTable();
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                dtData = objDB.SearchStoredProcedureDataTable("PROXY_GET_SETTINGS",objParams);
            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
            return dtData;
        }

        /// <summary>
        /// Stores the proxy enable flag, address and port through PROXY_SET_SETTINGS. The port
        /// stays text, so no number check is made before the call, and errors are rethrown.
        /// </summary>
        public void UpdateProxySettings(int intEnableProxy, string strProxyIP, string strProxyPort)
        {
            obviTor objParams;
            
            try
            {
                objDB = new EvnoLor.ExecuteQueries();
                objParams = new obviTor();
                objParams.InsertParam("@ENABLE_PROXY", Convert.ToString(intEnableProxy));
                objParams.InsertParam("@PROXY_IP", Convert.ToString(strProxyIP));
                objParams.InsertParam("@PROXY_PORT", Convert.ToString(strProxyPort));
                objDB.ExecuteStoredProcedure("PROXY_SET_SETTINGS", objParams);

            }
            catch (Exception ex)
            {

                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
                throw ex;
            }
            finally
            {
                objDB = null;
                objParams = null;
            }
        }
        /// <summary>
        /// Builds schedule data for the object currently selected in the console and sends it to
        /// the console. Every input comes from static BCAddin state: object id, group type, object
        /// name and image index. Errors are only logged.
        /// </summary>
        public void sendInformationToServer()
        {
            int iType=0;
            try
            {
                // Only a selected Group or OU gets a schedule type: an AD group type chooses
                // GroupSchedule and a Custom one chooses CustomGroupSchedule. Any other group
                // type, or any other image index, leaves iType at 0.
                if (BCAddin.intConsoleImageIndex == (int)ObjectsImageID.Group || BCAddin.intConsoleImageIndex == (int)ObjectsImageID.OU)
                {
                    if (BCAddin.intConsoleGroupType == (int)SharedBrowseControl.Global.GroupType.AD)
                       iType=(int)SchedulerType.SchType.GroupSchedule;
                    else if (BCAddin.intConsoleGroupType == (int)SharedBrowseControl.Global.GroupType.Custom)
                       iType=(int)SchedulerType.SchType.CustomGroupSchedule;
                }

                else
                    iType = 0;

                // The object id is sent as a string, and the data returned by
                // BCDataProcess.getScheduleData is passed straight to SendMessageToConsole.
                BCAddin.SendMessageToConsole(BCDataProcess.getScheduleData(Convert.ToString(BCAddin.intConsoleObjectId), "0", BCAddin.intConsoleGroupType, iType, BCAddin.strConsoleObjectName, 0));
            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
    }
}
