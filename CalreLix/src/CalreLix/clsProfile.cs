/*
 * Runs stored procedures for report profiles, their groups and computers, their URL or application
 * lists, their category choices and alert objects. Every argument is turned into text and added by
 * name to an obviTor parameter set before the call. Results return as an int converted from a
 * scalar, as a DataTable, or not at all. Errors are logged through BRAddin.SendLogToConsole with
 * the HRESULT, message and stack trace. Afterwards most methods return a default (0, false or an
 * empty table), EditProfile and Profile_Name_Exist return negative codes, and five methods rethrow
 * format errors. The global Config.g_rptStatus picks between the application and URL procedures in
 * three of the list methods.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using EvnoLor;
using System.Runtime.InteropServices;

namespace CalreLix {
    /// <summary>
    /// Every public method builds a fresh ExecuteQueries and obviTor, runs one stored procedure
    /// and nulls both in finally. objDB is an instance field shared by all methods, so one
    /// clsProfile instance should not run two calls at the same time.
    /// </summary>
    public class clsProfile {
        /// <summary>
        /// Only GetProfileURLs writes this field, choosing a procedure name from Config.g_rptStatus
        /// just before it uses it. No other method reads it, so between calls it holds whatever
        /// name the last GetProfileURLs chose.
        /// </summary>
        String spName;
        /// <summary>
        /// This is null between calls, because every finally clears it. EditProfile and
        /// Profile_Name_Exist assign it before their try block, and the other methods assign it
        /// inside.
        /// </summary>
        ExecuteQueries objDB;
        //Returns Group_Key from the Group_View
        public int getObjectType(int intGroupId, int intGroupType) {
            // This stays 0 unless the scalar converts. The final return hands back this 0 when a
            // non-format exception was logged.
            int groupKey = 0;
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@GROUP_ID", Convert.ToString(intGroupId));
                spCollection.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
                // Convert.ToInt32 turns a null scalar into 0 and a numeric string into its value.
                // Text such as "abc" throws FormatException, which the first catch logs and
                // rethrows. A DBNull result throws InvalidCastException and lands in the general
                // catch, which returns 0.
                groupKey = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_GET_KEY", spCollection));
                // Returning inside try still runs the finally below, so the fields are cleared on
                // success as well.
                return groupKey;
            }
            catch (FormatException formatEx) {
                //Error in clsProfile.getObjectType - FormatException
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
                // Format errors are logged and then passed on to the caller, while the general
                // catch below keeps every other error to itself.
                throw formatEx;
            }
            catch (System.Exception ex) {
                //Error in clsProfile.getObjectType
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            // This line is reached only after the general catch. The success path has already
            // returned inside try, and format errors were rethrown.
            return groupKey;
        }

        //Inserts profile into teh Database - Returns ProfileId
        public int InsertProfile(String strProfileName, int intOperatorId) {
            // This holds 0 until PROFILE_PUT_BR yields a convertible scalar.
            int intProfileID = 0;

            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_NAME", strProfileName);
                // The operator id goes as its decimal text, so 42 becomes "42". Each integer
                // argument in this class reaches obviTor as a string in the same way.
                spCollection.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorId));
                //Inserting profile into database

                intProfileID = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("PROFILE_PUT_BR", spCollection));
                // The converted scalar is handed back as the new profile id. After a logged
                // non-format failure the method returns 0, which a caller can't tell apart from a
                // procedure result of 0.
                return intProfileID;
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
                throw formatEx;
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);

            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return intProfileID;
        }

        //Inserting details of the profile
        public void InsertProfileDetails(int intProfileID, int intReportType, int intTopCount, int intReportMode,
                                        int intSortBy, int intOrderType, int intIdleTimeStatus, int intDisplayIdleTimeUrls, int intIdleTime,
                                        int intReportPeriod, string strStartDate, string strEndDate, string strTimeSpan,
                                        int intSpecificURLType, int intOmitData, int intCategoryType, int NDays, int intOutputFormat) {
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();

                //Inserting Profile Details
                spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                // Every integer setting below is converted to text the same way. No range is
                // checked here, so any int value, negative ones included, reaches the procedure
                // unchanged.
                spCollection.InsertParam("@REPORT_TYPE", Convert.ToString(intReportType));
                spCollection.InsertParam("@TOP_COUNT", Convert.ToString(intTopCount));
                spCollection.InsertParam("@REPORT_MODE", Convert.ToString(intReportMode));
                spCollection.InsertParam("@SORT_BY", Convert.ToString(intSortBy));
                spCollection.InsertParam("@ORDER_TYPE", Convert.ToString(intOrderType));
                spCollection.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleTimeStatus));
                spCollection.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayIdleTimeUrls));
                spCollection.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                spCollection.InsertParam("@REPORT_PERIOD", Convert.ToString(intReportPeriod));
                // The `&` operator evaluates both comparisons. The dates are sent as given only
                // when neither is the empty string. Example: a start date with an empty end date
                // fails the test, so both parameters go as null and this method never stores half
                // a range. A null date string passes the test, because null != "" is true, and is
                // sent as null anyway.
                if ((strStartDate != "") & (strEndDate != "")) {
                    spCollection.InsertParam("@START_DATE", strStartDate);
                    spCollection.InsertParam("@END_DATE", strEndDate);
                }
                else {
                    // Both date parameters are still added, with null values, so the parameter set
                    // carries the same names on either branch.
                    spCollection.InsertParam("@START_DATE", null);
                    spCollection.InsertParam("@END_DATE", null);
                }
                // Convert.ToString on a string returns it unchanged, so a null time span is sent
                // as null.
                spCollection.InsertParam("@TIME_SPAN", Convert.ToString(strTimeSpan));
                spCollection.InsertParam("@SPECIFIC_URL_TYPE", Convert.ToString(intSpecificURLType));
                spCollection.InsertParam("@OMIT_DATA", Convert.ToString(intOmitData));
                spCollection.InsertParam("@CATEGORY_TYPE", Convert.ToString(intCategoryType));
                spCollection.InsertParam("@NDAYS", Convert.ToString(NDays));
                spCollection.InsertParam("@OUTPUT_FORMAT", intOutputFormat.ToString());
                // The procedure's result isn't read. A non-format failure is only logged, so the
                // caller gets no sign of whether the details were saved.
                objDB.ExecuteStoredProcedure("PROFILE_DETAILS_PUT_BR", spCollection);
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
                // As in getObjectType and InsertProfile, a format error goes on to the caller
                // after logging.
                throw formatEx;
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
        }

        //Deletes the Profile
        public void DeleteProfile(int intProfileID) {
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                // Returns nothing. A non-format failure is only logged, so the caller sees the
                // same outcome whether or not the procedure succeeded.
                objDB.ExecuteStoredProcedure("PROFILE_REMOVE_BR", spCollection);
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
                throw formatEx;
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
        }

        //Returns a table with profile name and id
        public DataTable GetAllProfileNames(int intOperatorID) {
            // This starts as an empty table with no columns, so after a logged failure the caller
            // receives that table, not null.
            DataTable tblProfileNames = new DataTable();
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                // The table from the search replaces the placeholder, and its columns are whatever
                // PROFILE_GET_NAMES_BR returns.
                tblProfileNames = objDB.SearchStoredProcedureDataTable("PROFILE_GET_NAMES_BR", spCollection);
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
                // Of the table-returning methods here, this is the only one that rethrows format
                // errors to its caller.
                throw formatEx;
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return tblProfileNames;
        }

        //Delete all the PC users in Profile_Prof_Pc_User table 
        public void deletePCUser(int intProfileID) {
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                // The result is ignored. Unlike DeleteProfile, a format error here is logged and
                // swallowed rather than rethrown.
                objDB.ExecuteStoredProcedure("PROFILE_OBJECT_REMOVE_BR", spCollection);
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
        }

        //Populates profile details with the information corresponding to the profile ID
        public DataTable GetProfileDetails(int intProfileID) {
            // This is an empty, column-less table unless the search below succeeds.
            DataTable dtProfileDetails = new DataTable();
            obviTor spCollection;

            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                dtProfileDetails = objDB.SearchStoredProcedureDataTable("PROFILE_GET_DETAILS_BR", spCollection);
            }
            catch (FormatException formatEx) {
                // The log text here starts with "Format Exception: ", so format errors from this
                // method stand out in the console.
                BRAddin.SendLogToConsole("Format Exception: " + Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return dtProfileDetails;
        }

        //Returns all PC users based on the Profile ID
        public DataTable getGroupPCUser(int intProfileID) {
            // This is an empty, column-less table until the search replaces it, and it stays so on
            // failure.
            DataTable dtGroupPCUser = new DataTable();
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                dtGroupPCUser = objDB.SearchStoredProcedureDataTable("PROFILE_OBJECT_GET_DETAILS_BR", spCollection);
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                // The method name appears in the log text for general errors only; the format
                // catch above logs without it.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": getGroupPCUser: " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return dtGroupPCUser;
        }

        //Checks whether if given group exits in the system or not
        public Boolean GroupExits(int intGroupID, int intGroupType) {
            Boolean booExiste = false;
            // This holds 0 if the procedure yields a null scalar, and also if the conversion
            // throws before assigning.
            int iCount = 0;
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                spCollection.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
                // Any count above zero means the group exists. Zero, a negative count, or a logged
                // failure all leave the result false, so a failed call can't be told apart from a
                // missing group.
                iCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_GET_EXISTS_ID", spCollection));
                if(iCount > 0) {
                    booExiste= true;
                }       
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return booExiste;
        }

        //Inserts Group and Computer Profile into table
        public int setPCUser(int intProfileID, int intObjectID, String strObjectType) {
            // This holds 0 unless PROFILE_OBJECT_PUT_BR yields a convertible scalar, so 0 also
            // comes back after any logged failure.
            int intGrpPuId = 0;
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                spCollection.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                // Convert.ToString on the string object type passes it through unchanged, null
                // included.
                spCollection.InsertParam("@OBJECT_TYPE", Convert.ToString(strObjectType));
                // The converted scalar is the value this method returns; format and other errors
                // are both swallowed after logging.
                intGrpPuId = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("PROFILE_OBJECT_PUT_BR", spCollection));
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return intGrpPuId;
        }

        //Inserts details of the Group Computer Profiles
        public void setPCUserDetails(int intProfileObjectID, int intObjectID) {
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_OBJECT_ID", Convert.ToString(intProfileObjectID));
                spCollection.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                // This goes through the scalar call but throws the result away, so only the
                // procedure's side effect counts.
                objDB.ExecuteStoredProcedureScalar("PROFILE_OBJECT_DETAIL_PUT_BR", spCollection);                
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
        }

        //Returns the list of computers from the given array of group ids.
        public DataTable getComputersFromGroup(String strGroupIDs) {
            // The group ids travel as one string parameter, unchanged. How they are split is up to
            // GROUP_GET_COMPUTERS_ALL. On failure the method returns a new DataTable with no columns
            // instead of null.
            DataTable dtComputers = new DataTable();
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@GROUP_IDS", strGroupIDs);
                dtComputers = objDB.SearchStoredProcedureDataTable("GROUP_GET_COMPUTERS_ALL", spCollection);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return dtComputers;
        }

        /// <summary>
        /// Reads the detail rows for one profile object id through PROFILE_OBJECT_DETAILS_GET_BR.
        /// When the search fails it returns an empty, column-less DataTable, and both format and
        /// general errors are logged without being rethrown.
        /// </summary>
        public DataTable getPCUserDetails(int intProfileObjectID) {
            DataTable dtPCUserDetail = new DataTable();
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_OBJECT_ID", Convert.ToString(intProfileObjectID));
                dtPCUserDetail = objDB.SearchStoredProcedureDataTable("PROFILE_OBJECT_DETAILS_GET_BR", spCollection);
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return dtPCUserDetail;
        }

        //Add the selected URLs to profile
        public void setProfileURLs(int intProfileID, String strURL) {
            obviTor spCollection;
            try {
                // When Config.g_rptStatus is 2, the string is stored in the application list as
                // @APPLNAME. Any other value, 0, 1 or 3 alike, stores it as @URL.
                // RemoveAllProfileURLs and GetProfileURLs repeat the same test, so the flag must
                // hold the same value across these calls for a list to be read back from where it
                // was written.
                if (Config.g_rptStatus == 2) {
                    objDB = new ExecuteQueries();
                    spCollection = new obviTor();
                    spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                    spCollection.InsertParam("@APPLNAME", strURL);
                    // The scalar result is ignored, and the call is used only for the single entry
                    // it adds.
                    objDB.ExecuteStoredProcedureScalar("PROFILE_APP_PUT_BR", spCollection);
                }
                else {
                    objDB = new ExecuteQueries();
                    spCollection = new obviTor();
                    spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                    spCollection.InsertParam("@URL", strURL);
                    // Each call adds one entry; nothing here checks whether the same string is
                    // already in the list.
                    objDB.ExecuteStoredProcedureScalar("PROFILE_URL_PUT_BR", spCollection);
                }
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
        }


        //Remove all the Profile URLs
        public void RemoveAllProfileURLs(int intProfileID) {
            obviTor spCollection;
            try {
                // Only the list that matches the current Config.g_rptStatus is cleared; this call
                // leaves the profile's other list alone.
                if (Config.g_rptStatus == 2) {
                    objDB = new ExecuteQueries();
                    spCollection = new obviTor();
                    spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                    objDB.ExecuteStoredProcedureScalar("PROFILE_APP_REMOVE_ALL_BR", spCollection);
                }
                else {
                    objDB = new ExecuteQueries();
                    spCollection = new obviTor();
                    spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                    objDB.ExecuteStoredProcedureScalar("PROFILE_URL_REMOVE_ALL_BR", spCollection);
                }
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
        }

        //Returns stored URLs
        public DataTable GetProfileURLs(int intProfileID) {
            DataTable dtURLs = new DataTable();
            obviTor spCollection;
            try {
                if (Config.g_rptStatus == 2) {
                    // The name is kept in the instance field spName rather than a local variable,
                    // so it stays on the object after the call returns.
                    spName = "PROFILE_APP_GET_BR";
                }
                else {
                    spName = "PROFILE_URL_GET_BR";
                }

                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                // Returns the application rows or the URL rows, depending on the flag at the
                // moment of the call. An empty, column-less table comes back on failure.
                dtURLs = objDB.SearchStoredProcedureDataTable(spName, spCollection);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return dtURLs;
        }


        //Returns the count of stored Apps for the profile ID
        public int GetProfileAPPCount(int intProfileID) {
            int intProfileAPPCount = 0;
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                // Runs PROFILE_APP_GET_COUNT_BR whatever Config.g_rptStatus holds.
                // GetProfileAppCount further down runs the same procedure with the same parameter.
                intProfileAPPCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("PROFILE_APP_GET_COUNT_BR", spCollection));
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return intProfileAPPCount;
        }

        //Returns the count of stored URLs for the profile ID
        public int GetProfileURLCount(int intProfileID) {
            int intProfileURLCount = 0;
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                // Counts URL entries whatever Config.g_rptStatus holds. After a logged failure the
                // count reads as 0, the same as an empty list.
                intProfileURLCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("PROFILE_URL_GET_COUNT_BR", spCollection));
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return intProfileURLCount;
        }

        //Returns the count of stored APP for the profile ID
        public int GetProfileAppCount(int intProfileID) {
            int intProfileAPPCount = 0;
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                // Uses the same procedure and parameter as GetProfileAPPCount, so both methods
                // give the same count for the same id, and 0 on failure.
                intProfileAPPCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("PROFILE_APP_GET_COUNT_BR", spCollection));
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return intProfileAPPCount;
        }
        //Edit profile
        public int EditProfile(int intProfileid, String ProfileName) {
            // This is created before the try, so an exception from the ExecuteQueries constructor
            // isn't logged here and reaches the caller directly.
            objDB = new ExecuteQueries();
            obviTor spCollection;
            try {
                spCollection = new obviTor();
                // This is the only method that uses int.ToString rather than Convert.ToString, and
                // both give the same decimal text for an int.
                spCollection.InsertParam("@PROF_ID", intProfileid.ToString());
                spCollection.InsertParam("@PROF_NAME", Convert.ToString(ProfileName));
                objDB.ExecuteStoredProcedure("PROFILE_PUT_PROFILENAME", spCollection);
                // Returns a status code instead of throwing. 1 means the procedure ran, -2 a
                // format error and -3 any other error; finally still clears both fields before any
                // of these returns.
                return 1;
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole("FormatException:" + Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
                return -2;
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                return -3;
            }
            finally {
                objDB = null;
                spCollection = null;
            }
        }
        /// <summary>
        /// Check if profilename exists
        /// </summary>
        /// <param name="Profilename"></param>
        /// <returns></returns>
        public int Profile_Name_Exist(String Profilename) {
            objDB = new ExecuteQueries();
            obviTor spCollection;
            try {
                spCollection = new obviTor();
                spCollection.InsertParam("@PROF_NAME", Profilename);
                // A null scalar converts to 0 and so reads as "name not found", while a DBNull
                // scalar lands in the general catch and gives -3.
                int intcount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("PROFILE_NAME_EXIST", spCollection));
                // A nonzero count, even a negative one, gives 1, and zero gives 0. Example: a
                // count of 3 returns 1. The error codes -2 and -3 are negative too, so a check
                // like result > 0 treats a failure as a free name, while result != 0 treats it as
                // taken.
                if (intcount != 0) {
                    return 1;
                }
                else {
                    return 0;
                }
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole("FormatException:" + Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
                return -2;
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
                return -3;
            }
            finally {
                objDB = null;
                spCollection = null;
            }
        }

        internal int setPCUserAlert(int temp_value, int intGroupId, string objType) {
            int intGrpPuId = 0;
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROF_ID", Convert.ToString(temp_value));
                spCollection.InsertParam("@OBJECT_ID", Convert.ToString(intGroupId));
                spCollection.InsertParam("@OBJECT_TYPE", Convert.ToString(objType));
                // The module tag is a literal, so every row written by this method carries
                // "BR_ALERT".
                spCollection.InsertParam("@MODULE_TYPE", "BR_ALERT");
                 intGrpPuId = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("OBJECT_PUT_DATA", spCollection));
                 // Returning here still runs the finally; the later return is reached only after
                 // one of the catches.
                 return intGrpPuId;
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return intGrpPuId;
        }

        internal void setPCUserDetailsAlert(int intGrpPuId, int intObjectID) {
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@FEATURE_ID", Convert.ToString(intGrpPuId));
                spCollection.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                objDB.ExecuteStoredProcedureScalar("OBJECT_DETAIL_PUT_DATA", spCollection);                
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
        }

        internal DataTable getGroupPCUserAlert(int alert_id) {
            DataTable dtGroupPCUser = new DataTable();
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROF_ID", Convert.ToString(alert_id));
                dtGroupPCUser = objDB.SearchStoredProcedureDataTable("OBJECT_GET_DETAILS", spCollection);
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return dtGroupPCUser;
        }

        internal DataTable getPCUserDetailsAlert(int feature_id) {
            DataTable dtPCUserDetail = new DataTable();
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@FEATURE_ID", Convert.ToString(feature_id));
                dtPCUserDetail = objDB.SearchStoredProcedureDataTable("OBJECT_DT_GET_DETAILS", spCollection);
            }
            catch (FormatException formatEx) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(formatEx).ToString() + ": " + formatEx.Message + Environment.NewLine + formatEx.StackTrace, 0, true);
            }
            catch (System.Exception ex) {
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
            return dtPCUserDetail;
        }
    
        /// <summary>
        /// Adds (0) or removes (1) a category of the profile's specific category report.
        /// </summary>
        public void updateProfileCategories(int intProfileID, int intCategoryID, int intValue) {
            obviTor spCollection;
            try {
                objDB = new ExecuteQueries();
                spCollection = new obviTor();
                spCollection.InsertParam("@PROFILE_ID", Convert.ToString(intProfileID));
                spCollection.InsertParam("@CATEGORY_ID", Convert.ToString(intCategoryID));
                // The mode value goes as text like the ids. This method doesn't check it, so any
                // integer, not only the two documented values, reaches the procedure.
                spCollection.InsertParam("@INTVALUE", Convert.ToString(intValue));
                objDB.ExecuteStoredProcedure("SET_SPEC_CATEGORIES_BR", spCollection);
            }
            catch (System.Exception ex) {
                // This is the only catch here, so every failure is logged and the caller gets no
                // sign that the category was not updated.
                BRAddin.SendLogToConsole(Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            finally {
                objDB = null;
                spCollection = null;
            }
        }
    }        
}
