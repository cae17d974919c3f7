using System;
using System.Data;
using System.Runtime.InteropServices;
using EvnoLor;
using BelreRix;

namespace CalreLix
{
    /// <summary>
    /// The tracking schedules of a group (GROUP_TRACK_SCHEDULER_TABLE) and the group's scheduler
    /// flag (REPORTER_TABLE.ENABLE_TRACK_SCH).
    /// </summary>
    internal class clsURLScheduler
    {
        private ExecuteQueries objDB;

        /// <summary>
        /// The group's scheduler flag: 0 disabled, 1 enabled. The object type is 0 for a group.
        /// </summary>
        public int GetScheduler(int intGroupId, int intObjectType)
        {
            int intEnable = 0;
            try
            {
                objDB = new ExecuteQueries();
                obviTor objParam = new obviTor();
                objParam.InsertParam("@OBJECT_ID", Convert.ToString(intGroupId));
                objParam.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                intEnable = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_TRACK_SCH_GET_ENABLE_BR", objParam));
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }
            return intEnable;
        }

        public void UpdateEnableSchedule(int intEnable, int intGroupId)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
            objParam.InsertParam("@ENABLE_TRACK_SCH", Convert.ToString(intEnable));
            Execute("GROUP_TRACK_SCH_SET_ENABLE_BR", objParam);
        }

        public void DeleteGroupSchedulerTable(int intGroupId)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
            Execute("GROUP_TRACK_SCH_REMOVE_BR", objParam);
        }

        /// <summary>
        /// Adds one schedule: 1 daily, 2 weekly (weekday bits), 3 monthly (day of month); the times
        /// in the local hour format; tracking 1 URLs, 2 applications, 3 both.
        /// </summary>
        public void AddSchedules(int intGroupId, int intSchedule, int intWeekdays, int intMonthday, string strStart, string strStop, int intTrackingType)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
            objParam.InsertParam("@DAILY_WEEKLY_MONTHLY", Convert.ToString(intSchedule));
            objParam.InsertParam("@WEEKDAYS", Convert.ToString(intWeekdays));
            objParam.InsertParam("@MONTHS", Convert.ToString(intMonthday));
            objParam.InsertParam("@TRACKING_TYPE", Convert.ToString(intTrackingType));
            try
            {
                objParam.InsertParam("@SCH_START", Convert.ToDateTime(strStart, Config.g_cLOCALCULTURE).ToString("HH:mm:ss"));
                objParam.InsertParam("@SCH_STOP", Convert.ToDateTime(strStop, Config.g_cLOCALCULTURE).ToString("HH:mm:ss"));
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                return;
            }
            Execute("GROUP_TRACK_SCH_PUT_BR", objParam);
        }

        /// <summary>
        /// Runs a procedure that writes the schedules; a failure is logged.
        /// </summary>
        private void Execute(string strProcedure, obviTor objParam)
        {
            try
            {
                objDB = new ExecuteQueries();
                objDB.ExecuteStoredProcedure(strProcedure, objParam);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }
        }

        public DataTable GetTrackSchedules(int intGroupId)
        {
            DataTable dtSchedules = null;
            try
            {
                objDB = new ExecuteQueries();
                obviTor objParam = new obviTor();
                objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
                dtSchedules = objDB.SearchStoredProcedureDataTable("GROUP_GET_TRACK_SCHEDULER_BR", objParam);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }
            return dtSchedules;
        }
    }
}
