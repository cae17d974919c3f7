/*
 * Reads and writes URL-deletion schedules through stored procedures run by EvnoLor.ExecuteQueries.
 * Parameters travel in an obviTor table of Param/Value text rows. getCurDate asks the database for
 * its current time and falls back to the local clock. getSchedules returns the first result table,
 * and insertSchedule and deleteSchedule return the procedure's integer result. Failures are
 * written to the log file, and the two write methods then return -4.
 */
using System;
using System.Data;

namespace BelreRix
{
    /// <summary>
    /// A plain data carrier for one schedule row. insertSchedule sends every property as trimmed
    /// text, so the string properties must be non-null, and the two int properties are converted
    /// with ToString.
    /// </summary>
    public class Schedule_Table
    {
        public string Schedule_ID { get; set; }
        public string Sch_Type { get; set; }
        public string On_Time { get; set; }
        public int Sch_Days { get; set; }
        public int Sch_Status { get; set; }
    }
    public class clsScheduleDeleteURL
    {
        /// <summary>
        /// These fields are overwritten on every call, so concurrent calls on one instance share
        /// them.
        /// </summary>
        EvnoLor.ExecuteQueries objDB;
		DataTable dt;
		obviTor objobviTor;

        public DateTime getCurDate()
		{
			obviTor objParam = null;
			try
			{				
				objDB = new EvnoLor.ExecuteQueries();
				objParam = new obviTor();
				
				// The current time comes from the GET_NOW procedure. Any exception, including a
				// value Convert.ToDateTime cannot read, falls back to the local clock.
				return Convert.ToDateTime(objDB.ExecuteStoredProcedureScalar("GET_NOW", objParam));
            }
			catch
			{
				return DateTime.Now;

			}
			finally
			{
                // This runs after the return value has been computed, so clearing the references
                // does not change what the caller receives.
                objDB=null; objParam=null ; 
				
			}
        }

        public DataTable getSchedules(int scheduleID)
        {
            obviTor objParam = new obviTor();
			// Assigned before the try, so a failure returns an empty table with no columns instead
			// of null. That includes a result with no tables, where Tables[0] throws.
			dt = new DataTable();
			try
			{
				objDB = new EvnoLor.ExecuteQueries();

				objParam.InsertParam("@DB_SCH_ID", scheduleID.ToString());

				dt = objDB.SearchStoredProcedure("GET_DB_SCH", objParam).Tables[0];

				return dt;
			}
			catch (Exception ex)
			{
                clsLogToFile.WriteFile("DeleteURL Schedule: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader, true);
                return dt;
			}

        }

        public int insertSchedule(Schedule_Table objSchedule_Table)
        {
            // These objects are created outside the try, so a failure while constructing them
            // reaches the caller instead of becoming -4.
            objDB = new EvnoLor.ExecuteQueries();
            objobviTor = new obviTor();

            int lintRes = -1;
			try
            {
                // A null Schedule_ID, Sch_Type or On_Time throws here, and the catch logs it and
                // returns -4.
                objobviTor.InsertParam("@SCH_ID", objSchedule_Table.Schedule_ID.ToString().Trim());
                objobviTor.InsertParam("@SCH_TYPE", objSchedule_Table.Sch_Type.ToString().Trim());
                objobviTor.InsertParam("@SCH_DAYS", objSchedule_Table.Sch_Days.ToString().Trim());
                objobviTor.InsertParam("@SCH_ONTIME", objSchedule_Table.On_Time.ToString().Trim());
                objobviTor.InsertParam("@SCH_STATUS", objSchedule_Table.Sch_Status.ToString().Trim());
                lintRes = objDB.ExecuteStoredProcedure("SET_DB_SCH", objobviTor);
				return lintRes;
			}
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("DeleteURL- Insert Schedule: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader, true);
                // The initial -1 is never returned. Callers get the procedure's result on success
                // and -4 on any exception inside the try.
                return lintRes = -4;
            }  
        }

        public int deleteSchedule(int Schedule_ID)
        {
            objDB = new EvnoLor.ExecuteQueries();
            objobviTor = new obviTor();

            int lintRes = -1;
            try
            {
                // The id is sent as @SCHEDULE_ID to SET_URL_DEL_SCHEDULE, unlike the @DB_SCH_ID
                // and @SCH_ID names the other procedures take.
                objobviTor.InsertParam("@SCHEDULE_ID", Schedule_ID.ToString());
                lintRes = objDB.ExecuteStoredProcedure("SET_URL_DEL_SCHEDULE", objobviTor);
                return lintRes;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("DeleteURL Schedule: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogNoHeader, true);
                return lintRes = -4;
            }  
        }
    }
}
