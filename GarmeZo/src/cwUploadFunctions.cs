using System;
using System.Data;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;
using SQL_DBConnection;

namespace GarmeZo
{
    /// <summary>
    /// Saves the tracking data an agent uploads through ProcessUpload. The upload is one string
    /// split on '»': 0 MAC, 1 message, 2 user name, 3 computer name, 4 data type
    /// (clsLogToFile.uploadDataType), 5 pending count, 6 count of records in this upload,
    /// 7 upload time, 8 and 9 the agent's first and last record id; from 10 on the records, each
    /// the fields of its stored procedure in the procedure's order, without the user ids, which
    /// the server looks up from the computer and user names.
    /// </summary>
    public class cwUploadFunctions
    {
        private const int m_cFirstRecord = 10;

        // The procedures' parameters in their order; the ids and @CURRENTDATE come from the server.
        private static readonly string[] m_BWFields = { "@URL", "@SENT_BYTES", "@RECEIVE_BYTES", "@START_TIME", "@LAST_UPDATED", "@CURRENTDATE", "@CUID", "@CATEGORY_IDS" };
        private static readonly string[] m_URLFields = { "@RURLID", "@URL", "@KEYWORD", "@DURL", "@VT", "@SP", "@BRID", "@CUID", "@ACTIVE_PERIOD", "@CATEGORY_IDS", "@BLOCK_STATUS", "@SETFLAG" };
        private static readonly string[] m_APPFields = { "@APP_NAME", "@APP_DESC", "@APP_DATE", "@APP_HOUR", "@ACTIVE_PERIOD", "@COMP_USER_ID", "@BLOCKED_STATUS", "@ISALIVE" };
        private static readonly string[] m_USBFields = { "@USB_DRIVE", "@USER_ID", "@COMPUTER_ID", "@FILE_NAME", "@FILE_OPERATION", "@FILE_TIME", "@FILE_SIZE", "@FILE_OLD", "@FILE_TYPE", "@FILE_PATH", "@FILE_EXT", "@DEVICE_APR_ID", "@DESTINATION_PATH" };

        public string ProcessUSBTracking_FB(string sCompName, string sData)
        {
            string[] words = sData.Split(new string[] { "»" }, StringSplitOptions.None);
            return saveTracking("USB_FILE_PUT_AP", m_USBFields, 0, words, Convert.ToInt32(words[6]), 0, sCompName, words[8], words[9]);
        }

        public string saveBandwithTracking(string[] words, int currentCount, int pendingCount, string sCompName, int iResendFlag, string sStartID, string sEndID)
        {
            return saveTracking("BW_LOG_TABLE_PUT_DETAILS_BR", m_BWFields, (int)clsLogToFile.uploadDataType.BW, words, currentCount, pendingCount, sCompName, sStartID, sEndID);
        }

        public string saveBandwithTracking_SQL(string[] words, int currentCount, int pendingCount, string sCompName, int iResendFlag, string sStartID, string sEndID)
        {
            return saveTracking("BW_LOG_TABLE_PUT_DETAILS_BR", m_BWFields, (int)clsLogToFile.uploadDataType.BW, words, currentCount, pendingCount, sCompName, sStartID, sEndID);
        }

        public string saveURLTracking(string[] words, int currentCount, int pendingCount, string sCompName, string sData, int iResendFlag, string sStartID, string sEndID)
        {
            return saveTracking("URL_LOG_TABLE_PUT_DETAILS_BR", m_URLFields, (int)clsLogToFile.uploadDataType.URL, words, currentCount, pendingCount, sCompName, sStartID, sEndID);
        }

        public string saveURLTracking_SQL(string[] words, int currentCount, int pendingCount, string sCompName, string sData, int iResendFlag, string sStartID, string sEndID)
        {
            return saveTracking("URL_LOG_TABLE_PUT_DETAILS_BR", m_URLFields, (int)clsLogToFile.uploadDataType.URL, words, currentCount, pendingCount, sCompName, sStartID, sEndID);
        }

        public string saveApplicationTracking(string[] words, int currentCount, int pendingCount, string sCompName, string sData, int iResendFlag, string sStartID, string sEndID)
        {
            return saveTracking("APP_LOG_PUT", m_APPFields, (int)clsLogToFile.uploadDataType.APPLICATION, words, currentCount, pendingCount, sCompName, sStartID, sEndID);
        }

        public string saveApplicationTracking_SQL(string[] words, int currentCount, int pendingCount, string sCompName, string sData, int iResendFlag, string sStartID, string sEndID)
        {
            return saveTracking("APP_LOG_PUT", m_APPFields, (int)clsLogToFile.uploadDataType.APPLICATION, words, currentCount, pendingCount, sCompName, sStartID, sEndID);
        }

        /// <summary>
        /// Puts each record through the procedure on the selected database (cwDB), then notes
        /// the counts of a BW, URL or application upload in UploadStatus.xml, which
        /// GetComputerDetails reads.
        /// </summary>
        private string saveTracking(string strProcedure, string[] fields, int iType, string[] words, int currentCount, int pendingCount, string sCompName, string sStartID, string sEndID)
        {
            int[] ids = getComputerUserIDs(sCompName, words[2]);
            int k = m_cFirstRecord;
            for (int i = 0; i < currentCount; i++)
            {
                obviTor tbParams = new obviTor();
                foreach (string strField in fields)
                {
                    switch (strField)
                    {
                        case "@CUID":
                        case "@COMP_USER_ID":
                            tbParams.InsertParam(strField, ids[0].ToString());
                            break;
                        case "@COMPUTER_ID":
                            tbParams.InsertParam(strField, ids[1].ToString());
                            break;
                        case "@USER_ID":
                            tbParams.InsertParam(strField, ids[2].ToString());
                            break;
                        case "@CURRENTDATE":
                            tbParams.InsertParam(strField, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                            break;
                        default:
                            tbParams.InsertParam(strField, words[k++]);
                            break;
                    }
                }
                if (!putRecord(strProcedure, tbParams))
                {
                    return "Process_Upload_Failed";
                }
            }

            if (iType != 0)
            {
                ManualUploadConfig status = new ManualUploadConfig();
                status.PerformUploadLogging(sCompName, iType, currentCount, pendingCount);
            }
            clsLogToFile.WriteFile("UPL: " + strProcedure + " saved " + currentCount.ToString() + " records of ComputerName: " + sCompName + ", StartID: " + sStartID + ", EndID: " + sEndID, clsLogToFile.LOGTYPE.bcLogInfo, true);
            return "Process_Upload_Success";
        }

        private bool putRecord(string strProcedure, obviTor tbParams)
        {
            cwDB objDB = new cwDB();
            int iRet = objDB.ExecuteStoredProcedure(strProcedure, tbParams);
            if (iRet == -2 || iRet == -3)
            {
                clsLogToFile.WriteFileException("UPL: " + strProcedure + " failed: " + iRet.ToString(), clsLogToFile.LOGTYPE.bcLogError, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// COMPUTER_USER_ID, COMPUTER_ID and USER_ID of the user on the computer; 0 where unknown.
        /// </summary>
        private int[] getComputerUserIDs(string sCompName, string sUserName)
        {
            int[] ids = new int[3];
            string strQuery = "SELECT CU.COMPUTER_USER_ID, CU.COMPUTER_ID, CU.USER_ID FROM COMPUTER_USER_TABLE CU, COMPUTER_TABLE C, USER_TABLE U " +
                              "WHERE CU.COMPUTER_ID = C.COMPUTER_ID AND CU.USER_ID = U.USER_ID AND UPPER(C.COMPUTER_NAME) = UPPER(@COMPUTER_NAME) AND UPPER(U.USER_NAME) = UPPER(@USER_NAME)";
            DataTable dt = new DataTable();
            if (SQLConnect.getDBType() == "0")
            {
                using (FbConnection objCon = new FbConnection(SQLConnect.Get_ConnectionString()))
                using (FbDataAdapter da = new FbDataAdapter(strQuery, objCon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@COMPUTER_NAME", sCompName);
                    da.SelectCommand.Parameters.AddWithValue("@USER_NAME", sUserName);
                    da.Fill(dt);
                }
            }
            else
            {
                using (SqlConnection objCon = new SqlConnection(SQLConnect.GetSQLConnectionString()))
                using (SqlDataAdapter da = new SqlDataAdapter(strQuery, objCon))
                {
                    da.SelectCommand.Parameters.AddWithValue("@COMPUTER_NAME", sCompName);
                    da.SelectCommand.Parameters.AddWithValue("@USER_NAME", sUserName);
                    da.Fill(dt);
                }
            }
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    ids[i] = Convert.ToInt32(dt.Rows[0][i]);
                }
            }
            return ids;
        }
    }
}
