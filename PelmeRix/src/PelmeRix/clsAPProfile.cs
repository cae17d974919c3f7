using System;
using System.Data;
using System.Runtime.InteropServices;
using EvnoLor;

namespace PelmeRix
{
    /// <summary>
    /// The saved report profiles of the AccessPatrol report options: the profile, its details and
    /// the groups, PCs and users it covers. Every method runs one stored procedure with a fresh
    /// ExecuteQueries and obviTor and logs its errors.
    /// </summary>
    public class clsAPProfile
    {
        private static void Log(Exception ex)
        {
            APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
        }

        private static DataTable Search(string strProcedure, obviTor objParam)
        {
            try
            {
                return new ExecuteQueries().SearchStoredProcedureDataTable(strProcedure, objParam);
            }
            catch (Exception ex)
            {
                Log(ex);
                return null;
            }
        }

        private static object Scalar(string strProcedure, obviTor objParam)
        {
            try
            {
                return new ExecuteQueries().ExecuteStoredProcedureScalar(strProcedure, objParam);
            }
            catch (Exception ex)
            {
                Log(ex);
                return null;
            }
        }

        private static obviTor Param(string strName, object objValue)
        {
            obviTor objParam = new obviTor();
            objParam.InsertParam(strName, Convert.ToString(objValue));
            return objParam;
        }

        public DataTable GetAllProfileNames(int intOperatorID)
        {
            return Search("PROFILES_GET_NAMES_AP", Param("@OPERATOR_ID", intOperatorID));
        }

        public DataTable GetProfileDetails(int intProfileID)
        {
            return Search("PROFILE_GET_DETAILS_AP", Param("@PROFILE_ID", intProfileID));
        }

        /// <summary>
        /// The new profile's id; 0 when it was not stored.
        /// </summary>
        public int InsertProfile(string strProfileName, int intOperatorID)
        {
            obviTor objParam = Param("@PROFILE_NAME", strProfileName);
            objParam.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
            object objID = Scalar("PROFILE_PUT_AP", objParam);
            return objID == null || objID == DBNull.Value ? 0 : Convert.ToInt32(objID);
        }

        /// <summary>
        /// Stores the report settings of a profile; -2 when they were not stored.
        /// </summary>
        public int InsertProfileDetails(int intProfileID, int intReportType, int intTopCount, int intReportMode, int intSortBy,
            int intOrderType, int intIdleTimeStatus, int intDisplayIdleTimeUrls, int intIdleTime, int intReportPeriod,
            string strStartDate, string strEndDate, string strTimeSpan, int intNDays, string strFileOperations, int intOutputFormat)
        {
            try
            {
                obviTor objParam = Param("@PROFILE_ID", intProfileID);
                objParam.InsertParam("@REPORT_TYPE", Convert.ToString(intReportType));
                objParam.InsertParam("@TOP_COUNT", Convert.ToString(intTopCount));
                objParam.InsertParam("@REPORT_MODE", Convert.ToString(intReportMode));
                objParam.InsertParam("@SORT_BY", Convert.ToString(intSortBy));
                objParam.InsertParam("@ORDER_TYPE", Convert.ToString(intOrderType));
                objParam.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleTimeStatus));
                objParam.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayIdleTimeUrls));
                objParam.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objParam.InsertParam("@REPORT_PERIOD", Convert.ToString(intReportPeriod));
                objParam.InsertParam("@START_DATE", strStartDate == "" ? null : strStartDate);
                objParam.InsertParam("@END_DATE", strEndDate == "" ? null : strEndDate);
                objParam.InsertParam("@TIME_SPAN", strTimeSpan);
                objParam.InsertParam("@NDAYS", Convert.ToString(intNDays));
                objParam.InsertParam("@FILE_OPERATIONS", strFileOperations);
                objParam.InsertParam("@OUTPUT_FORMAT", Convert.ToString(intOutputFormat));
                objParam.InsertParam("@OMIT_DATA", "0");
                new ExecuteQueries().ExecuteStoredProcedure("PROFILE_DETAILS_PUT_AP", objParam);
                return 0;
            }
            catch (Exception ex)
            {
                Log(ex);
                return -2;
            }
        }

        /// <summary>
        /// Removes a profile with its details; -3 when it could not be removed.
        /// </summary>
        public int DeleteProfile(int intProfileID)
        {
            try
            {
                new ExecuteQueries().ExecuteStoredProcedure("PROFILE_REMOVE_AP", Param("@PROFILE_ID", intProfileID));
                return 0;
            }
            catch (Exception ex)
            {
                Log(ex);
                return -3;
            }
        }

        public void DeletePCUser(int intProfileID)
        {
            try
            {
                new ExecuteQueries().ExecuteStoredProcedure("PROFILE_OBJECT_REMOVE_AP", Param("@PROFILE_ID", intProfileID));
            }
            catch (Exception ex)
            {
                Log(ex);
            }
        }

        /// <summary>
        /// The groups, PCs and users of a profile (PROFILE_OBJECT_ID, OBJECT_ID, OBJECT_TYPE).
        /// </summary>
        public DataTable GetGroupPCUser(int intProfileID)
        {
            return Search("PROFILE_OBJECT_GET_DETAILS_AP", Param("@PROFILE_ID", intProfileID));
        }

        /// <summary>
        /// The PCs or users chosen under one group row of a profile.
        /// </summary>
        public DataTable getPCUserDetails(int intProfileObjectID)
        {
            return Search("PROFILE_OBJECT_DETAILS_GET_AP", Param("@PROFILE_OBJECT_ID", intProfileObjectID));
        }

        public int SetPCUser(int intProfileID, int intObjectID, string strObjectType)
        {
            obviTor objParam = Param("@PROFILE_ID", intProfileID);
            objParam.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
            objParam.InsertParam("@OBJECT_TYPE", strObjectType);
            object objID = Scalar("PROFILE_OBJECT_PUT_AP", objParam);
            return objID == null || objID == DBNull.Value ? 0 : Convert.ToInt32(objID);
        }

        public void SetPCUserDetails(int intProfileObjectID, int intObjectID)
        {
            obviTor objParam = Param("@PROFILE_OBJECT_ID", intProfileObjectID);
            objParam.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
            Scalar("PROFILE_OBJECT_DETAIL_PUT_AP", objParam);
        }

        /// <summary>
        /// Whether the group still exists for the mode (0 PC, 1 user).
        /// </summary>
        public bool GroupExits(int intGroupID, int intGroupType)
        {
            obviTor objParam = Param("@GROUP_ID", intGroupID);
            objParam.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
            object objCount = Scalar("GROUP_GET_EXISTS_ID", objParam);
            return objCount != null && objCount != DBNull.Value && Convert.ToInt32(objCount) > 0;
        }

        /// <summary>
        /// The key type of a group as the console's tree has it (0 domain/global, 2 group).
        /// </summary>
        public int getObjectType(int intGroupID, int intGroupType)
        {
            obviTor objParam = Param("@GROUP_ID", intGroupID);
            objParam.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
            object objKey = Scalar("GROUP_GET_KEY", objParam);
            return objKey == null || objKey == DBNull.Value ? 0 : Convert.ToInt32(objKey);
        }
    }
}
