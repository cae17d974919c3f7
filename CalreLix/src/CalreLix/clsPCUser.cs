using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using EvnoLor;
using BelreRix;
using Microsoft.VisualBasic;

namespace CalreLix
{
    /// <summary>
    /// Turns the PCs/users chosen for a report into the COMPUTER_USER_ID condition that the report
    /// procedures take, and finds the child groups of a group.
    /// </summary>
    internal class clsPCUser
    {
        private ExecuteQueries objDB;

        /// <summary>
        /// Each key of the table holds the chosen PC ids (PC mode) or user ids (user mode). The
        /// result reads " ULT.COMPUTER_USER_ID IN (..)" (" ALTV.COMP_USER_ID IN (..)" for an
        /// application report; its leading space as the reports that
        /// write " AND" + condition expect), and the ids alone are left in
        /// Config.g_strCompUserID. With no matching row the list is "0", so nothing matches.
        /// </summary>
        public string getPCUserCondition(Hashtable htHashTable)
        {
            string strIds = "";
            ArrayList alIds = new ArrayList();
            try
            {
                objDB = new ExecuteQueries();
                foreach (object objKey in htHashTable.Keys)
                {
                    Collection objCollection = (Collection)htHashTable[objKey];
                    for (int intValue = 1; intValue <= objCollection.Count; intValue++)
                    {
                        obviTor objParam = new obviTor();
                        objParam.InsertParam("@OBJECT_ID", objCollection[intValue].ToString());
                        objParam.InsertParam("@MODE", Config.g_blnModePC ? "0" : "1");
                        DataTable dt = objDB.SearchStoredProcedureDataTable("PCUSER_GET_COMPUSERIDS_BR", objParam);
                        foreach (DataRow dr in dt.Rows)
                        {
                            string strId = Convert.ToString(dr["COMPUTER_USER_ID"]);
                            if (!alIds.Contains(strId))
                                alIds.Add(strId);
                        }
                    }
                }
                strIds = alIds.Count == 0 ? "0" : string.Join(", ", (string[])alIds.ToArray(typeof(string)));
                Config.g_strCompUserID = strIds;
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally
            {
                objDB = null;
            }
            // The application reports read the application log under the ALTV alias.
            return (Config.g_rptStatus == (int)Common.ReportStatus.APP_BETWEEN_DATE ? " ALTV.COMP_USER_ID" : " ULT.COMPUTER_USER_ID") + " IN (" + strIds + ")";
        }

        /// <summary>
        /// Returns the child GROUP_IDs visible to the current operator, joined with ", ", or ""
        /// when there are none.
        /// </summary>
        public string getChildGroups(string strGroupID)
        {
            string strGrps = "";
            try
            {
                objDB = new ExecuteQueries();
                obviTor objParam = new obviTor();
                objParam.InsertParam("@PARENT_ID", strGroupID);
                objParam.InsertParam("@OPERATOR_ID", BRAddin.intBROperatorId.ToString());
                objParam.InsertParam("@OPERATOR_ROLE", BRAddin.intBROperatorRole.ToString());
                DataTable dt = objDB.SearchStoredProcedureDataTable("GET_CHILDRENS", objParam);
                if (dt != null)
                {
                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        if (string.IsNullOrEmpty(strGrps.Trim()))
                            strGrps = Convert.ToString(dt.Rows[i]["GROUP_ID"]);
                        else
                            strGrps = strGrps + ", " + Convert.ToString(dt.Rows[i]["GROUP_ID"]);
                    }
                }
            }
            catch (Exception ex)
            {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                throw ex;
            }
            finally
            {
                objDB = null;
            }
            return strGrps;
        }
    }
}
