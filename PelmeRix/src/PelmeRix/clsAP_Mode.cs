using System;

using EvnoLor;

namespace PelmeRix
{
    public class clsAP_Mode
    {
        private ExecuteQueries objDB;

        #region Methods

        /// <summary>
        /// Update the AP-Mode into Settings-Table
        /// </summary>
        /// <param name="intEnableUserMode">pass 1 if the Admin wants to activate the USer-Mode, 0 if he wants to deactivate it</param>
        /// <returns>0 if success, -1 if failure</returns>
        public int Update_APMode(int intEnableUserMode)
        {
            int result = 0;

            try
            {
                // A fresh ExecuteQueries is made on every call and replaces the field, so the
                // field only ever holds the object from the last call.
                objDB = new ExecuteQueries();

                obviTor dtbParam = new obviTor();
                // The mode is sent as text, so the procedure receives "1" or "0".
                dtbParam.InsertParam("@ENABLE_USERMODE_AP", intEnableUserMode.ToString());

                objDB.ExecuteStoredProcedure("SETTINGS_SET_MODE_AP", dtbParam);
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(
                    "AP_Mode: " + ex.Message
                    + Environment.NewLine + ex.StackTrace
                    , 0, true);
                // Callers tell failure apart only by -1, so a stored mode of -1 cannot be told
                // apart from a failed read.
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// Get the AP-Mode from Settings-Table
        /// </summary>
        /// <returns>The stored AP-Mode, -1: Failure, something went wrong</returns>
        public int Select_APMode()
        {
            int result = 0;

            try
            {
                objDB = new ExecuteQueries();

                obviTor dtbParam = new obviTor();

                // Convert.ToInt32 turns a DBNull result into an exception rather than 0, so an
                // empty settings row ends in the catch and returns -1. A null scalar becomes 0.
                result = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("SETTINGS_GET_MODE_AP", dtbParam));
            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(
                    "AP_Mode: " + ex.Message
                    + Environment.NewLine + ex.StackTrace
                    , 0, true);
                result = -1;
            }

            return result;
        }


        #endregion
    }
}
