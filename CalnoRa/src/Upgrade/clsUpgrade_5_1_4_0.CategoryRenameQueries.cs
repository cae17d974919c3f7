using System;
using FirebirdSql.Data.FirebirdClient;

namespace CalnoRa.Upgrade
{
    public partial class clsUpgrade_5_1_4_0
    {
        /// <summary>
        /// This generates the update query which is used to update data in Category Table 
        /// </summary>
        public void Update_Category_Table(string strCategoryName, int intCatID)
        {
            cwDB objcwDB;
            string strSQL = "";
            try
            {
                objcwDB = new cwDB();
                // The name goes into both CATEGORY_NAME and CUSTOM_NAME. The id is an int, so it
                // is concatenated without quoting.
                strSQL = "UPDATE CATEGORY_TABLE CT SET CT.CATEGORY_NAME = '" + EscapeSqlText(strCategoryName) + "', CT.CUSTOM_NAME='" + EscapeSqlText(strCategoryName) + "' WHERE CT.CATEGORY_ID =" + intCatID.ToString();
                objcwDB.ExecuteQuery(strSQL);
            }
            catch (Exception ex)
            {
                // Failures are only logged, never rethrown, so the upgrade continues after a
                // failed rename. The log line starts with the HRESULT mapped from the exception.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }


        /// <summary>
        /// This generates the insert query which is used to insert data in Category Table 
        /// </summary>
        public string Insert_Category_Table(int intCatID, string strCategoryName)
        {
            // This only builds the statement text and runs nothing; the caller must execute it.
            return "INSERT INTO CATEGORY_TABLE (CATEGORY_ID,CATEGORY_NAME,CUSTOM_NAME) VALUES (" + intCatID.ToString() + ", '" + EscapeSqlText(strCategoryName) + "','" + EscapeSqlText(strCategoryName) + "') ";
        }


        /// <summary>
        /// This generates the update query which is used to update data in Category Rpt Table 
        /// </summary>
        public string Update_Category_Rpt_Table(string strCategoryName, int intCatID)
        {
            return "UPDATE CATEGORY_RPT_TABLE CRT SET CRT.CATEGORY_NAME = '" + EscapeSqlText(strCategoryName) + "' WHERE CRT.CATEGORY_ID =  " + intCatID.ToString();
        }


        /// <summary>
        /// This generates the insert query which is used to insert data in Category Rpt Table 
        /// </summary>
        public string Insert_Category_Rpt_Table(int intCatID, string strCategoryName)
        {
            // Both grades start at 2 for a new report category.
            return "INSERT INTO CATEGORY_RPT_TABLE (CATEGORY_ID,CATEGORY_NAME,DEFAULT_GRADE, CUSTOM_GRADE) VALUES (" + intCatID.ToString() + ", '" + EscapeSqlText(strCategoryName) + "',2,2) ";
        }

        private static string EscapeSqlText(string value)
        {
            // Doubling each single quote keeps the name inside its SQL string literal, so O'Brien
            // becomes O''Brien. A null name returns null, and concatenation then writes empty
            // quotes.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
