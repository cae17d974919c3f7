/*
 * Reads and writes client upgrade settings through stored procedures. Each method creates a fresh
 * ExecuteQueries and obviTor, adds named parameters to the obviTor with InsertParam, and passes
 * both to one stored procedure call. Instances keep no fields, so calls share no state and need no
 * order. Exceptions are caught, logged with their HRESULT, message and stack trace, and not
 * rethrown, so a caller cannot tell a failed write from a successful one.
 */
using System;
using EvnoLor;
using System.Data;
using System.Diagnostics;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;

namespace BelreRix
{
	public class clsUpgrade
	{
		/// <summary>
		/// Saves the auto-upgrade flag and three client paths in one procedure call. The integer is
		/// sent as its decimal string, so 1 becomes "1". The scalar result is discarded.
		/// </summary>
		public void setUpgradeClientSettings(int intAutoUpgrade, string strClientFilePath, string strClientFilePath64, string strClientPatchPath)
		{

			ExecuteQueries objSql = null;
			obviTor objObviTorParam = null;

			try {

				objSql = new ExecuteQueries();
				objObviTorParam = new obviTor();

				objObviTorParam.InsertParam("@AUTO_UPGRADE",Convert.ToString(intAutoUpgrade));
				objObviTorParam.InsertParam("@CLIENT_PATH",strClientFilePath);
				objObviTorParam.InsertParam("@CLIENT_PATH_64",strClientFilePath64);
				objObviTorParam.InsertParam("@CLIENT_PATCH_PATH",strClientPatchPath);
				objSql.ExecuteStoredProcedureScalar("SETTINGS_SET_CLIENT_INFO",objObviTorParam);

			} catch (Exception ex) {
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Constants.vbCrLf + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objSql = null;
				objObviTorParam = null;
			}
		}

		/// <summary>
		/// Returns an empty DataTable rather than null when the query throws, because objTable is
		/// created before the try and is replaced only on success. The obviTor passed to the query
		/// has no parameters.
		/// </summary>
		public System.Data.DataTable GetUpgradeClientSettings()
		{

			System.Data.DataTable objTable = new System.Data.DataTable();
			ExecuteQueries objSql = null;
			obviTor objObviTorParam = null;

			try {

				objSql = new ExecuteQueries();
				objObviTorParam = new obviTor();

				objTable = objSql.SearchStoredProcedureDataTable("SETTINGS_GET_CLIENT_INFO",objObviTorParam);

			} catch (Exception ex) {
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Constants.vbCrLf + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objSql = null;
				objObviTorParam = null;
			}

			return objTable;
		}

        public void SetClientPath(int intPlatForm, string strClientPath)
        {

            ExecuteQueries objSql = null;
            obviTor objObviTorParam = null;

            try
            {
                objSql = new ExecuteQueries();
                objObviTorParam = new obviTor();

                objObviTorParam.InsertParam("@PLATFORM", Convert.ToString(intPlatForm));
                objObviTorParam.InsertParam("@CLIENT_PATH", Convert.ToString(strClientPath));
                objSql.ExecuteStoredProcedureScalar("SETTINGS_SET_CLIENT_PATH", objObviTorParam);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Constants.vbCrLf + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objSql = null;
                objObviTorParam = null;
            }

        }

        /// <summary>
        /// Saves the reboot value as a decimal string, so 0 becomes "0". A failure is only logged.
        /// </summary>
        public void setRebootSettings(int intReboot)
        {

            ExecuteQueries objSql = null;
            obviTor objObviTorParam = null;

            try
            {

                objSql = new ExecuteQueries();
                objObviTorParam = new obviTor();

                objObviTorParam.InsertParam("@REBOOT", System.Convert.ToString(intReboot));
                objSql.ExecuteStoredProcedureScalar("SETTINGS_SET_REBOOT", objObviTorParam);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Constants.vbCrLf + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objSql = null;
                objObviTorParam = null;
            }

        }
    }
}
