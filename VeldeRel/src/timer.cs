/*
 * Reads and writes the timer setting of one object within a group through stored procedures,
 * passing every id as a string parameter. getTimer returns the rows of TIMER_GET_BC, and
 * updateTimer runs TIMER_SET_BC without returning anything. Each call builds its own
 * ExecuteQueries and parameter set, and clears them afterwards.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EvnoLor;

namespace VeldeRel
{
    public class timer
    {
        /// <summary>
        /// Set at the start of each method and cleared in its finally block, so it carries nothing
        /// from one call to the next.
        /// </summary>
        ExecuteQueries objDB;

        public System.Data.DataTable getTimer(int intGroupIdVal, int intSystemIdVal, int intObjectType)
        {
            DataTable dtb = new DataTable();
            obviTor objParam = null;

            try
            {
                objDB = new ExecuteQueries();
                objParam = new obviTor();
                // The group id goes in as @PARENTGROUP_ID here, but updateTimer sends it as
                // @GROUP_ID.
                objParam.InsertParam("@PARENTGROUP_ID", Convert.ToString(intGroupIdVal));
                objParam.InsertParam("@OBJECT_ID", Convert.ToString(intSystemIdVal));
                objParam.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                dtb = objDB.SearchStoredProcedureDataTable("TIMER_GET_BC", objParam);
                return dtb;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Runs whether the query returned or threw.
                objDB = null;
                objParam = null;
            }
        }

        public void updateTimer(int intGroupIdVal, int intSystemIdVal, int intObjectType,int TimerType,string TimerPeriod)
        {
            obviTor objParam = null;
            try
            {
                objDB = new ExecuteQueries();
                objParam = new obviTor();
                objParam.InsertParam("@GROUP_ID", Convert.ToString(intGroupIdVal));
                objParam.InsertParam("@OBJECT_ID", Convert.ToString(intSystemIdVal));
                objParam.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));
                objParam.InsertParam("@TIMER_TYPE", Convert.ToString(TimerType).Trim());
                // Surrounding spaces are removed, so " 30 " is sent as "30".
                objParam.InsertParam("@TIMER_PERIOD", Convert.ToString(TimerPeriod).Trim()); 
                objDB.ExecuteStoredProcedure("TIMER_SET_BC", objParam);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                objDB = null;
                objParam = null;
            }
        }
    }
}
