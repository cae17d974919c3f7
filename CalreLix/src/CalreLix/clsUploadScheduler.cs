using System;
using System.Data;
using System.Runtime.InteropServices;
using EvnoLor;
using BelreRix;

namespace CalreLix
{
    /// <summary>
    /// The PCs whose data can be uploaded, with their connection and last upload state.
    /// </summary>
    internal class clsUploadScheduler
    {
        private ExecuteQueries objDB;

        private DataTable GetTable(string strProcedure, obviTor objParam)
        {
            DataTable dt = new DataTable();
            try
            {
                objDB = new ExecuteQueries();
                dt = objDB.SearchStoredProcedureDataTable(strProcedure, objParam);
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }
            return dt;
        }

        public DataTable GetUploadComputers()
        {
            return GetTable("UPLOAD_GET_COMPUTERS_BR", new obviTor());
        }

        public DataTable GetUploadComputersByID(int intComputerId)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam("@COMPUTERID", Convert.ToString(intComputerId));
            return GetTable("UPLOAD_GET_COMPUTERS_BR_BYID", objParam);
        }

        public DataTable GetSelectedUploadComputers(int intGroupId, int intComputerId, string strCompCondition, string strGrpCondition)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam("@COMPUTERGROUP_ID", Convert.ToString(intGroupId));
            objParam.InsertParam("@COMPUTER_ID", Convert.ToString(intComputerId));
            objParam.InsertParam("@STRCOMPCONDITION", strCompCondition ?? "");
            objParam.InsertParam("@STRGRPCONDITION", strGrpCondition ?? "");
            return GetTable("UPLOAD_GET_SEL_COMPUTERS_BR", objParam);
        }

        public DataTable GetUserSelectedUploadComputers(int intUserId, string strCompCondition, string strGrpCondition)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam("@USER_ID", Convert.ToString(intUserId));
            objParam.InsertParam("@STRCOMPCONDITION", strCompCondition ?? "");
            objParam.InsertParam("@STRGRPCONDITION", strGrpCondition ?? "");
            return GetTable("UPLOAD_GET_COMPUTERS_USER_BR", objParam);
        }
    }

    /// <summary>
    /// The e-mail account the reports are sent from (EMAIL_SETTINGS_TABLE).
    /// </summary>
    internal class clsEmailScheduler
    {
        private ExecuteQueries objDB;

        public DataTable GetEmailSettings()
        {
            DataTable dt = new DataTable();
            try
            {
                objDB = new ExecuteQueries();
                dt = objDB.SearchStoredProcedureDataTable("EMAIL_GET_SETTINGS_BR", new obviTor());
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }
            return dt;
        }
    }

    /// <summary>
    /// Copies one setting of a source group to a destination group.
    /// </summary>
    internal class clsSettings
    {
        private ExecuteQueries objDB;

        public bool CopySetting(int IntSetting, int intSourceGroup, int intDestinationGroup, int intGroupType)
        {
            bool bRetVal = false;
            obviTor objTable = null;
            try
            {
                objDB = new ExecuteQueries();
                objTable = new obviTor();
                objTable.InsertParam("@SETTING", Convert.ToString(IntSetting));
                objTable.InsertParam("@SOURCE", Convert.ToString(intSourceGroup));
                objTable.InsertParam("@DESTINATION", Convert.ToString(intDestinationGroup));
                objTable.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
                int nRet = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("COPY_SET_SETTING_BR", objTable));
                if (nRet > 0)
                    bRetVal = true;
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                objDB = null;
                objTable = null;
            }
            return bRetVal;
        }
    }
}
