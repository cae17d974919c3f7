/*
 * Wraps the stored-procedure calls that read and change a group's shutdown schedules: whether
 * scheduling is enabled, the list of schedules, and adding, updating and removing single entries.
 * Each method creates a fresh ExecuteQueries in the shared objDB field and passes its values as
 * strings through an obviTor collection. Every method except RemoveScheduler clears objDB in its
 * finally block. Exceptions are never rethrown; they are logged to the console with their HRESULT,
 * and the method returns whatever default it started with. ApplyScheduler ties the others
 * together: it calls the remove procedure for the whole group, then re-adds one schedule per
 * ListView row through AddSchedule.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using EvnoLor;

namespace MelreTec
{
    public class clsScheduler
    {
        #region "Global Variables"
        ExecuteQueries objDB;
        public short m_cINTDAILYSCH = 1;
        public short m_cINTWEEKLYSCH = 2;
        #endregion

        #region "Public methods"
        /// <summary>
        /// Asks GROUP_GET_ENABLE_SHUTDOWN_PM for the group's flag and maps exactly 1 to true; any
        /// other number, or a logged failure, yields false.
        /// </summary>
        public bool getShtSchedulerState(int intGroupID)
        {
            int intEnableSch;
            bool boolEnable = false;
            try
            {
                objDB = new ExecuteQueries();
                
                obviTor objCwParam = new obviTor();
                objCwParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                // Convert.ToInt32 turns a null scalar into 0, so a missing value reads as
                // disabled.
                intEnableSch = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_GET_ENABLE_SHUTDOWN_PM", objCwParam));
                if (intEnableSch == 1)
                {
                    boolEnable = true;
                }
                else
                {
                    boolEnable = false;
                }

            }
            catch (Exception ex)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }

            return boolEnable;
        }

        /// <summary>
        /// Returns the table produced by GROUP_GET_SHUTDOWN_SCH_PM; if the call throws, the caller
        /// gets the empty table created below.
        /// </summary>
        public DataTable getShtSchedules(int intGroupID)
        {
            DataTable dtblData = new DataTable();
            try
            {
                objDB = new ExecuteQueries();
                obviTor objCwParam = new obviTor();
                objCwParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                dtblData = objDB.SearchStoredProcedureDataTable("GROUP_GET_SHUTDOWN_SCH_PM", objCwParam);
            }
            catch (Exception ex)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }

            return dtblData;
        }

        /// <summary>
        /// Writes the enable flag as text, so 1 is sent as "1"; the procedure's result is not read,
        /// and failures are only logged.
        /// </summary>
        public void updateShtScheduler(int intGroupID, int intEnableSch)
        {
            try
            {
                objDB = new ExecuteQueries();
                
                obviTor objCwParam = new obviTor();
                objCwParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objCwParam.InsertParam("@ENABLE_SHT_MSG", Convert.ToString(intEnableSch));

                objDB.ExecuteStoredProcedure("GROUP_SET_SHUTDOWN_ENABLE_PM", objCwParam);

            }
            catch (Exception ex)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// Inserts one schedule for the group and returns the procedure's scalar as the new
        /// schedule id, or 0 when anything throws.
        /// </summary>
        public int AddSchedule(int intGroupID, short intDailyWeekly, short intWeeks, short intSCHType, string strSCHTime, string idleShutdownTime)
        {
            int intGroupSchID = 0;
            try
            {
                objDB = new ExecuteQueries();
                
                obviTor objCwParam = new obviTor();
                objCwParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objCwParam.InsertParam("@DAILY_WEEKLY", Convert.ToString(intDailyWeekly));
                objCwParam.InsertParam("@WEEKDAYS", Convert.ToString(intWeeks));
                objCwParam.InsertParam("@SCH_TYPE", Convert.ToString(intSCHType));
                // Convert.ToDateTime parses with the current culture, but the value is re-emitted
                // in a fixed invariant form without seconds. A bare time such as "2:30 PM" gets
                // today's date and is sent with 14:30 as its HH:mm part. An unparseable string
                // throws, is logged, and the method returns 0.
                objCwParam.InsertParam("@SCH_TIME", Convert.ToDateTime(strSCHTime).ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture));
                // The idle shutdown value is passed through unchanged; ApplyScheduler always
                // passes "0".
                objCwParam.InsertParam("@SCH_IDLESHUT", idleShutdownTime);

                intGroupSchID = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_PUT_SHUTDOWN_SCH_PM", objCwParam));
            }
            catch (Exception ex)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }

            return intGroupSchID;
        }

        /// <summary>
        /// Takes the same values as AddSchedule but is keyed by the schedule id instead of the
        /// group. It reports success only when the procedure's scalar is exactly 1.
        /// </summary>
        public bool UpdateSchedule(int intGroupSCHID, short intDailyWeekly, short intWeeks, short intSCHType, string strSCHTime, string idleShutdownTime)
        {
            bool boolFlag = false;
            // Holds the procedure's status scalar, not an id.
            int intGroupSchID = 0;
            try
            {
                objDB = new ExecuteQueries();

                obviTor objCwParam = new obviTor();
                objCwParam.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intGroupSCHID));
                objCwParam.InsertParam("@DAILY_WEEKLY", Convert.ToString(intDailyWeekly));
                objCwParam.InsertParam("@WEEKDAYS", Convert.ToString(intWeeks));
                objCwParam.InsertParam("@SCH_TYPE", Convert.ToString(intSCHType));
                objCwParam.InsertParam("@SCH_TIME", Convert.ToDateTime(strSCHTime).ToString("yyyy-MM-dd HH:mm", System.Globalization.CultureInfo.InvariantCulture));
                objCwParam.InsertParam("@SCH_IDLESHUT", idleShutdownTime);

                intGroupSchID = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_SET_SHUTDOWN_SCH_PM", objCwParam));
                if (intGroupSchID == 1)
                {
                    boolFlag = true;
                }
            }
            catch (Exception ex)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }

            return boolFlag;
        }

        /// <summary>
        /// Deletes one schedule identified by both its id and its group. A positive scalar counts
        /// as success; zero, a negative number or a null scalar counts as failure. There is no
        /// finally block, so objDB keeps its instance after return.
        /// </summary>
        public bool RemoveScheduler(int intGroupSchID, int intGroupID)
        {
            bool boolFlag = false;
            try
            {
                objDB = new ExecuteQueries();
                
                obviTor objCwParam = new obviTor();
                objCwParam.InsertParam("@GROUP_SCHEDULER_ID", Convert.ToString(intGroupSchID));
                objCwParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                int intFlag = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_REMOVE_SHUTDOWN_SCH_PM", objCwParam));
                if (intFlag > 0)
                {
                    boolFlag = true;
                }
                else
                {
                    boolFlag = false;
                }

            }
            catch (Exception ex)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }

            return boolFlag;
        }

        public void ApplyScheduler(ListView lvwLst, int intGroupID, ref int intGroupSchID)
        {
            short intDailyWeekly = 0;
            short intWeeks = 0;
            short intSCHType = 0;

            try
            {
                objDB = new ExecuteQueries();
                
                obviTor objCwParam = new obviTor();
                objCwParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                int intFlag = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_REMOVE_SHUTDOWN_SCH_PM", objCwParam));

                if (intFlag > 0)
                {

                    // Each row is read as Text "Daily" or "Weekly", SubItems[1] the action and
                    // SubItems[2] the time. intDailyWeekly and intWeeks carry over between
                    // iterations, so a row with neither text reuses the previous row's values, or
                    // 0 for the first row.
                    foreach (ListViewItem x in lvwLst.Items)
                    {
                        if (x.Text == "Daily")
                        {
                            intDailyWeekly = m_cINTDAILYSCH;
                            intWeeks = 0;
                        }
                        else if (x.Text == "Weekly")
                        {
                            intDailyWeekly = m_cINTWEEKLYSCH;
                            // Convert.ToInt16 throws if the Tag is not numeric. That ends the loop
                            // at this row, and the rows already added stay.
                            intWeeks = Convert.ToInt16(x.Tag);
                        }
                        // Only the exact text "Shutdown" maps to type 1; any other action text
                        // becomes type 2.
                        if (x.SubItems[1].Text == "Shutdown")
                        {
                            intSCHType = 1;
                        }
                        else
                        {
                            intSCHType = 2;
                        }

                        // The ref parameter ends up holding the id returned for the last row
                        // added, and with an empty list it keeps the caller's value. AddSchedule
                        // catches its own errors, so a bad time on one row logs, yields 0, and the
                        // loop goes on.
                        intGroupSchID = AddSchedule(intGroupID, intDailyWeekly, intWeeks, intSCHType, x.SubItems[2].Text.Trim(),"0");
                    }


                }
            }
            catch (Exception ex)
            {
                PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }
        }
        #endregion
    }
}
