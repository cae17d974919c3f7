/*
 * Reads and updates registration data through stored procedures. Each method builds a fresh cwDB
 * and an obviTor parameter set, calls one procedure, and converts the result. Failures are written
 * to the log file with their HRESULT, message and stack trace. Every method except
 * CheckCategorySubscriptionExist rethrows; that one swallows the error and returns false.
 */
using System;
using System.Data;

using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Serialization;

namespace QuavaTia.cwReg {
    public class registration {
        public System.Data.DataTable getReg() {
            System.Data.DataTable dtbl = null;

            cwDB objDB = null;
            obviTor objDataParam = null;

            try {
                objDB = new cwDB();
                objDataParam = new obviTor();

                // Called with an empty parameter set; the table comes back as the procedure
                // returns it.
                dtbl = objDB.SearchStoredProcedureDataTable("REGISTRATION_GET", objDataParam);
                return dtbl;
            }
            catch (Exception ex) {
                dtbl = null;

                // Log format is HRESULT, a colon, the message, then the stack trace on a new line.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally {
                // Runs on both success and failure paths, dropping the locals.
                objDB = null;
                objDataParam = null;
            }
        }

        public void UpdateStopDate(int intDayMore, DateTime dtStop) {
            String strDaysMore = null;

            cwDB objDB = null;
            obviTor objDataParam = null;

            try {
                objDB = new cwDB();
                objDataParam = new obviTor();

                // Only the day count is encrypted before it is sent; the stop date goes as plain
                // text. For example, intDayMore 30 becomes the encrypted form of "30".
                strDaysMore = Config.g_objCrypto.EncryptString(Convert.ToString(intDayMore));
                // Convert.ToString of a DateTime uses the current culture's format, so the date
                // text the procedure receives depends on the thread culture.
                objDataParam.InsertParam("@STOP_DATE", Convert.ToString(dtStop));
                objDataParam.InsertParam("@DAYS_MORE", strDaysMore);
                objDB.ExecuteStoredProcedure("REGISTRATION_SET_STOP", objDataParam);
            }
            catch (Exception ex) {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally {
                objDB = null;
                objDataParam = null;
            }
        }

        public int RegistrationCheck(  Int32 intSolution ) {
            cwDB objDB = null;
            obviTor objDataParam = null;

            try {
                objDB = new cwDB();
                objDataParam = new obviTor();
                objDataParam.InsertParam("@SOLUTION", Convert.ToString(intSolution));

                // A null scalar converts to 0; a database null would throw and be logged.
                return Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("REGISTRATION_GET_SOLUTION_EXIST", objDataParam));
            }
            catch (Exception ex) {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally {
                objDB = null;
                objDataParam = null;
            }
        }

        public string GetSolutionVersion( Int32 intSolution) {
            cwDB objDB = null;
            obviTor objDataParam = null;

            try {
                objDB = new cwDB();
                objDataParam = new obviTor();
                objDataParam.InsertParam("@SOLUTION", Convert.ToString(intSolution));

                // Convert.ToString turns a null scalar into an empty string rather than null.
                return Convert.ToString(objDB.ExecuteStoredProcedureScalar("REGISTRATION_GET_VERSION", objDataParam));
            }
            catch (Exception ex) {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally {
                objDB = null;
                objDataParam = null;
            }
        }

        public Boolean CheckCategorySubscriptionExist() {
            Boolean blnExist = false;

            cwDB objDB = null;
            obviTor objDataParam = null;
            System.Data.DataTable dtbl = null;

            int intValue = 0;

            try {
                objDB = new cwDB();
                objDataParam = new obviTor();

                dtbl = objDB.SearchStoredProcedureDataTable("CF_SUBSCRIPTION_EXIST", objDataParam);

                // Each row overwrites intValue, so only the last row's RETVAL counts. For example,
                // rows with 1 then 0 yield false.
                for (int dtblCount = 0; dtblCount < dtbl.Rows.Count; dtblCount++) {
                    intValue = Convert.ToInt32(dtbl.Rows[dtblCount]["RETVAL"]);
                }

                // No rows leave intValue at 0, giving false. Any value other than 0 or 1 also
                // leaves false.
                if (intValue == 0) {
                    blnExist = false; }
                else if (intValue == 1){
                    blnExist = true;
                }

                return blnExist;
            }
            catch (Exception ex) {
                // Unlike the other methods, the error is logged but not rethrown. Execution falls
                // through to the final return, and blnExist is still false there.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                dtbl = null;
            }
            finally {
                objDB = null;
                objDataParam = null;
                dtbl = null;
            }

            return blnExist;
        }
    }
}
