/*
 * Wraps a set of named stored procedures that read and update computer, user, group and
 * registration records, and turns their results into strings, ints, bools or DataTables. Each
 * method builds its own cwDB and obviTor objects, adds named parameters to the obviTor object, and
 * passes it with a procedure name to either ExecuteStoredProcedureScalar or
 * SearchStoredProcedureDataTable. Failures are handled in one of two ways: some methods log
 * through clsLogToFile and rethrow, others return a fallback ("", null, 0, false or an empty
 * table), sometimes without logging. updateClientDetails reaches insertClientComputer through the
 * shared Config.g_objCompUser instance. ContentSubscriptionExist runs getDaysLeft before its own
 * query.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;

namespace QuavaTia
{
	/// <summary>
	/// Declares no fields, so an instance keeps no state between calls; any instance, including
	/// Config.g_objCompUser, can serve any caller.
	/// </summary>
	public class compUser
	{
        /// <summary>
        /// @brief :To get ComputerName
        /// </summary>
		public string GetComputerName(string strCompId)
		{
			cwDB objData =null;
			obviTor objParam =null;
			string strComputerName = null;
			
			try
			{
				objData = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@COMPUTER_ID",strCompId);
				// Convert.ToString maps a null scalar to "", and the catch below also yields ""
				// without logging, so a caller cannot tell a missing row from a database failure.
				strComputerName= Convert.ToString(objData.ExecuteStoredProcedureScalar("COMPUTER_GET_NAME",objParam));
			}
			 
			catch(Exception)
			{
				strComputerName= "";
			}
			finally
			{
				objData=null;
				objParam=null;
			}
			return strComputerName;
		}

        /// <summary>
        /// Looks up the computer ID for a computer name and returns it as a string. Unlike
        /// GetComputerName, a failure is written to the error log before "" is returned.
        /// </summary>
        public string GetComputerID(string strComputerName)
        {
            cwDB objData = null;
            obviTor objParam = null;
            string strComputerID = "";

            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@COMPUTER_NAME", strComputerName);
                strComputerID = Convert.ToString(objData.ExecuteStoredProcedureScalar("COMPUTER_GET_COMPID", objParam));
            }

            catch (Exception ex)
            {
                // The log entry holds only the exception text and stack trace, not the name that
                // was looked up.
                clsLogToFile.WriteFile("Unable to fetch computer id." + ex.Message + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                strComputerID = "";
            }
            finally
            {
                objData = null;
                objParam = null;
            }
            return strComputerID;
        }

        public DataTable GetGroupComputerName(string strObjectID, string strGroupID, int intMode)
        {
            cwDB objData = null;
            obviTor objParam = null;
            DataTable objGroupComputer = null;

            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@OBJECT_ID", strObjectID);
                objParam.InsertParam("@GROUP_ID", strGroupID);
                // Every parameter is passed as a string, so the int mode is converted here; for
                // example, mode 2 becomes "2".
                objParam.InsertParam("@MODE", Convert.ToString(intMode));

                objGroupComputer = objData.SearchStoredProcedureDataTable("PCUSER_GET_COMPUTERNAME_BR", objParam);
            }

            catch (Exception ex)
            {
                objGroupComputer = null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objData = null;
                objParam = null;
            }
            return objGroupComputer;
        }

        /// <summary>
        /// Returns the table of computers for a user ID, or null after a logged failure, because
        /// objComputerNames starts as null and the catch leaves it unchanged.
        /// </summary>
        public DataTable GetComputersofUserID(int intUserId)
        {
            DataTable objComputerNames = null;
            cwDB objData = null;
            obviTor objParam = null;

            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                // The int user ID goes in as text, just as the other ID parameters in this class
                // do.
                objParam.InsertParam("@USER_ID", Convert.ToString(intUserId));
                objComputerNames = objData.SearchStoredProcedureDataTable("USER_GET_COMPUTERNAME", objParam);
            }

            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objData = null;
                objParam = null;
            }

            return objComputerNames;
        }

        public DataTable GetGroupComputerNames(string strObjectID, string strGroupID, int intMode)
        {
            cwDB objData = null;
            obviTor objParam = null;
            DataTable objGroupComputers = null;

            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@OBJECT_ID", strObjectID);
                objParam.InsertParam("@GROUP_IDS", strGroupID);
                objParam.InsertParam("@MODE", Convert.ToString(intMode));

                objGroupComputers = objData.SearchStoredProcedureDataTable("PCUSER_GET_COMPUTERNAMES_BR", objParam);
            }

            catch (Exception ex)
            {
                objGroupComputers = null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objData = null;
                objParam = null;
            }
            return objGroupComputers;
        }

        /// <summary>
        /// Fetches detail rows for a computer name.
        /// </summary>
        public DataTable GetComputerIDs(string strCompName)
        {
            cwDB objData = null;
            obviTor objParam = null;
            // Starts as an empty table and the catch does not reset it, so a failure returns an
            // empty DataTable rather than null. Callers can read Rows.Count without a null check.
            DataTable objComputerIDs = new DataTable();

            try
            {
                objData = new cwDB();
                objParam = new obviTor();

                objParam.InsertParam("@COMPUTER_NAME", strCompName);
                objComputerIDs = objData.SearchStoredProcedureDataTable("COMPUTER_GET_DETAILS", objParam);
            }

            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objData = null;
                objParam = null;
            }
            return objComputerIDs;
        }

        /// <summary>
        /// Fetches one computer's row by ID. Unlike the lookups above, a failure is logged and then
        /// rethrown, so the caller must handle it.
        /// </summary>
        public DataTable GetOneSystem(string SysID)
        {
            DataTable objSystem = null;
            cwDB objData = null;
            obviTor objParam = null;


            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                // Trim removes stray whitespace around the ID. A null SysID throws here, inside
                // the try, so it is logged and rethrown like any database error.
                objParam.InsertParam("@COMPUTERID",SysID.Trim());
                objSystem = objData.SearchStoredProcedureDataTable("COMPUTER_GET_ONLY",objParam);
            }

            catch(Exception ex)
            {
                objSystem=null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex)+ ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // Rethrowing means the return below is reached only on success. The null
                // assignment above has no effect on what the caller sees.
                throw ex;
            }
            finally
            {
                objData=null;
                objParam=null;
            }
                
            return objSystem;
		}

		/// <summary>
		/// Reads every connected computer. The parameter object is created with no entries, because
		/// the search call still requires one.
		/// </summary>
		public DataTable GetAllConnectedComputers()
		{
			DataTable objConnected=null;
			cwDB objData=null;
			obviTor objParam=null;

			try
			{
				objData= new cwDB();
                objParam = new obviTor();
				objConnected=objData.SearchStoredProcedureDataTable("COMPUTER_GET_CONNECTED_ALL",objParam);
			}

			catch(Exception ex)
			{
				objConnected=null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex)+ ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
			}
			finally
			{
				objData=null;
				objParam=null;
			}
                
				return objConnected;
		}

        /// <summary>
        /// Returns all connected computers for one user as a table. Failures are logged and
        /// rethrown.
        /// </summary>
        public DataTable GetConnectedComputerNamesofUser(int intUserId)
        {
            DataTable objConnected = null;
            cwDB objData = null;
            obviTor objParam = null;

            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@USER_ID", Convert.ToString(intUserId));
                objConnected = objData.SearchStoredProcedureDataTable("COMPUTER_GET_CONNECTED_USERS", objParam);
            }

            catch (Exception ex)
            {
                objConnected = null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objData = null;
                objParam = null;
            }
            
            return objConnected;
        }

        /// <summary>
        /// Fetches user detail rows by user name. Both catch branches set the result to null, so
        /// the method can return null even though objUserID starts as an empty table.
        /// </summary>
        public DataTable GetUserIDs(string strUserName)
		{
			cwDB objData=null;
			obviTor objParam=null;
			DataTable objUserID= new DataTable();

			try 
			{
				objData = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@USER_NAME",strUserName);
				objUserID= objData.SearchStoredProcedureDataTable("USER_GET_DETAILS",objParam);

			}
			catch(System.Net.Sockets.SocketException ex)
			{
				// SocketException derives from Exception, so this more specific handler has to
				// come before the general one. Its log line uses the socket ErrorCode and a
				// "socket" marker rather than an HRESULT.
				objUserID = null;
				clsLogToFile.WriteFile(ex.ErrorCode +
                    " - ,socket, " + strUserName + ", " + ex.HelpLink + " - " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
            catch (Exception ex)
            {
                objUserID = null;
                // The general branch logs the HRESULT, the user name and the HelpLink, so a failed
                // lookup can be traced to the account involved.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) +
                    " - , " + strUserName + ", " + ex.HelpLink + " - " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally 
			{
				objData=null;
				objParam=null;
			}
                
			return objUserID;
		}

        /// <summary>
        /// Calls the same procedure as GetConnectedComputerNamesofUser but keeps only the scalar
        /// result, converted to a string. Any failure returns "" without logging.
        /// </summary>
        public string GetConnectedComputerNameofUser(int intUserId)
        {
            cwDB objData = null;
            obviTor objParam = null;
            string strConnComputer = null;

            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@USER_ID", Convert.ToString(intUserId));
                strConnComputer = Convert.ToString(objData.ExecuteStoredProcedureScalar("COMPUTER_GET_CONNECTED_USERS", objParam));
            }

            catch (Exception)
            {
                strConnComputer = "";
            }
            finally
            {
                objData = null;
                objParam = null;
            }
            return strConnComputer;
        }

        /// <summary>
        /// Returns the connected-computer name for one computer ID, or "" on a null result or on
        /// any failure. Nothing is logged.
        /// </summary>
        public string GetConnectedComputerName(string strCompId)
        {
            cwDB objData = null;
            obviTor objParam = null;
            string strConnCompName = null;
            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@COMPUTER_ID", strCompId);
                strConnCompName = Convert.ToString(objData.ExecuteStoredProcedureScalar("COMPUTER_GET_CONNECTED_NAME", objParam));
            }

            catch (Exception)
            {
                strConnCompName = "";
            }
            finally
            {
                objData = null;
                objParam = null;
            }
            return strConnCompName;
        }

        /// <summary>
        /// Returns the table that GROUP_GET_COMPUTERNAMES_OF_USER gives for one group ID. This
        /// method and the group lookups that follow it log and rethrow on failure, so they never
        /// return the null set in their catch blocks.
        /// </summary>
        public DataTable GetGroupComputerNamesofUser(string strGroupId)
		{
			DataTable objComputerNames=null;
			cwDB objData=null;
			obviTor objParam=null;

			try 
			{
				objData = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@GROUP_ID",strGroupId); 
				objComputerNames=objData.SearchStoredProcedureDataTable("GROUP_GET_COMPUTERNAMES_OF_USER",objParam);
			}

			catch(Exception ex)
			{
				objComputerNames=null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex)+ ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
			}
			finally
			{
				objData=null;
				objParam=null;
			}
                
			return objComputerNames;
		}

        public DataTable GetGroupComputerNames(string strGroupId)
        {
            DataTable objGroupComputers = null;
            cwDB objData = null;
            obviTor objParam = null;

            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@GROUP_ID", strGroupId);
                objGroupComputers = objData.SearchStoredProcedureDataTable("GROUP_GET_COMPUTERNAMES", objParam);
            }

            catch (Exception ex)
            {
                objGroupComputers = null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objData = null;
                objParam = null;
            }
            return objGroupComputers;
        }

        /// <summary>
        /// Same shape as GetGroupComputerNames(string), but calls GROUP_GET_COMPUTERNAMES_ONLY. The
        /// columns returned depend on that procedure.
        /// </summary>
        public DataTable GetGroupComputerNamesOnly(string strGroupId)
        {
            DataTable objCompNames = null;
            cwDB objData = null;
            obviTor objParam = null;

            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@GROUP_ID", strGroupId);
                objCompNames = objData.SearchStoredProcedureDataTable("GROUP_GET_COMPUTERNAMES_ONLY", objParam);
            }

            catch (Exception ex)
            {
                objCompNames = null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objData = null;
                objParam = null;
            }
            return objCompNames;
        }

		public DataTable GetAllComputerNames(string strGroupId)
		{
			DataTable objAllComputers=null;
			cwDB objData=null;
			obviTor objParam=null;

			try 
			{
				objData = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@GROUP_IDS", strGroupId);
				objAllComputers=objData.SearchStoredProcedureDataTable("GROUP_GET_COMPUTERS_ALL",objParam);
			}

			catch(Exception ex)
			{
				objAllComputers=null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex)+ ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
			}
			finally
			{
				objData=null;
				objParam=null;
			}
                
			return objAllComputers;
		}

        public DataTable GetAllGroupComputerNames(string strGroupId)
        {
            DataTable objGroupComputerNames = null;
            cwDB objData = null;
            obviTor objParam = null;

            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@GROUP_ID", strGroupId);
                objGroupComputerNames = objData.SearchStoredProcedureDataTable("GROUP_GET_COMPUTER_NAMES_BR", objParam);
            }

            catch (Exception ex)
            {
                objGroupComputerNames = null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objData = null;
                objParam = null;
            }
            return objGroupComputerNames;
        }

        /// <summary>
        /// The user ID arrives as a string and is passed on unchanged, unlike the int-based user
        /// lookups that convert it first.
        /// </summary>
        public DataTable GetGroupConnectedComputerNames(string strUserId)
        {
            DataTable objGroupComputers = null;
            cwDB objData = null;
            obviTor objParam = null;

            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@USER_ID", strUserId);
                objGroupComputers = objData.SearchStoredProcedureDataTable("GROUP_GET_CONNECTED_COMPUTER", objParam);
            }

            catch (Exception ex)
            {
                objGroupComputers = null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objData = null;
                objParam = null;
            }
            return objGroupComputers;
        }

		/// <summary>
		/// Returns the user names for one group, and rethrows after logging on failure.
		/// </summary>
		public DataTable GetGroupUserNames(string strGroupId)
		{
			DataTable objUserNames=null;
			cwDB objData=null;
			obviTor objParam=null;

			try 
			{
				objData = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@GROUP_ID",strGroupId);
				objUserNames=objData.SearchStoredProcedureDataTable("GROUP_GET_USERNAMES",objParam);
			}

			catch(Exception ex)
			{
				objUserNames=null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex)+ ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
			}
			finally
			{
				objData=null;
				objParam=null;
			}
                
			return objUserNames;
		}

		/// <summary>
		/// Variant of GetGroupUserNames that reads GROUP_GET_USERNAMES_CW. Its behaviour on errors
		/// is the same.
		/// </summary>
		public DataTable GetGroupUserNamesCW(string strGroupId)
		{
			DataTable objUserNames=null;
			cwDB objData=null;
			obviTor objParam=null;

			try 
			{
				objData = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@GROUP_ID",strGroupId);
				objUserNames=objData.SearchStoredProcedureDataTable("GROUP_GET_USERNAMES_CW",objParam);
			}

			catch(Exception ex)
			{
				objUserNames=null;
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex)+ ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
			}
			finally
			{
				objData=null;
				objParam=null;
			}
                
			return objUserNames;
		}

		public int GetUserGroupId(int intUserId)
		{
			int intGroupId=0;
			cwDB objData=null;
			obviTor objParam=null;

			try 
			{
				objData = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@USER_ID",Convert.ToString(intUserId));
				// Convert.ToInt32 turns a null scalar into 0. A DBNull or non-numeric value
				// throws, and the catch also yields 0, so 0 covers both "no group" and failure,
				// with nothing logged.
				intGroupId=Convert.ToInt32(objData.ExecuteStoredProcedureScalar("USER_GET_GROUPID",objParam));
			}

			catch(Exception)
			{
				intGroupId =0;
			}
			finally 
			{
				objData=null;
				objParam=null;
			}
                
			return intGroupId;
		}

        /// <summary>
        /// @brief: To insert new Client
        /// </summary>
		public int insertClientComputer(string strComputerName,string strMacAddress,string strIpAddress,string strClientVersion,short intConnStatus, string strComputer_AliasName)
		{
			cwDB objData=null;
			obviTor objParam=null;
			int intRetVal=0;

			try
			{
				objData = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@COMPUTER_NAME",strComputerName);
				objParam.InsertParam("@MAC_ADDRESS",strMacAddress);
				objParam.InsertParam("@IP_ADDRESS",strIpAddress);
				objParam.InsertParam("@CLIENT_VERSION",strClientVersion);
				// The short status is sent as text; for example, 1 becomes "1".
				objParam.InsertParam("@CONNECTION_STATUS",Convert.ToString(intConnStatus));
                objParam.InsertParam("@ALIASNAME", strComputer_AliasName);
                // The procedure's scalar result is returned as an int, and the catch turns any
                // failure into 0. updateClientDetails passes this value straight back to its own
                // caller.
                intRetVal= Convert.ToInt32(objData.ExecuteStoredProcedureScalar("COMPUTER_PUT_NEW",objParam));

			}

			catch(Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex)+ ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				intRetVal=0;
			}
			finally
			{
				objData=null;
				objParam=null;
			}
                
			return intRetVal;
		}

        /// <summary>
        /// @brief:To check if the computer exists in Computer table
        /// </summary>
		public bool CheckComputerExist(string strComputerName)
		{
			cwDB objData=null;
			obviTor objParam=null;
			bool blnRetVal=false;
			int intRetVal=0;

			try
			{
				objData = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@COMPUTER_NAME",strComputerName);
				// Only a result of exactly 1 means the computer exists. Any other number,
				// including 2, or a failure leaves the method returning false.
				intRetVal= Convert.ToInt32(objData.ExecuteStoredProcedureScalar("COMPUTER_GET_EXISTS",objParam));
				if(intRetVal == 1)
				{
					blnRetVal = true;
				}
			}
			catch(Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex)+ ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objData=null;
				objParam=null;
			}
                
			return blnRetVal;
		}

		/// <summary>
		/// Records a user's login status and description against a computer name and returns the
		/// procedure's scalar as an int. Failures are logged but never rethrown, so 0 is returned.
		/// </summary>
		public int updateUserDetails(string strUserName, string strComputer,short intLoginStatus, string strLoginDesc)
		{
			int intRetVal=0;
			cwDB objData=null;
			obviTor objParam=null;

			try 
			{
				objData = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@USER_NAME",strUserName);
				objParam.InsertParam("@COMPUTER_NAME",strComputer);
				objParam.InsertParam("@LOGIN_STATUS",Convert.ToString(intLoginStatus));
				objParam.InsertParam("@LOGIN_DESCRIPTION",strLoginDesc);
				intRetVal=Convert.ToInt32(objData.ExecuteStoredProcedureScalar("USER_SET_DETAILS", objParam));
			}

			catch(Exception ex)
			{
                // For this one HRESULT the log line ends with a reinstall hint and omits the
                // names. Any other error logs the computer and user name so the failing login can
                // be identified.
                if (System.Runtime.InteropServices.Marshal.GetHRForException(ex) == -2147467259)
                {
                    clsLogToFile.WriteFile("Update User details: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + " (Reinstall BelreRix)\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                }
                else
                {
                    clsLogToFile.WriteFile("Update User details: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": For Computer:" + strComputer + ", Username:" + strUserName + "," + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                }
			}
			finally
			{
				objData=null;
				objParam=null;
			}
                
			return intRetVal;
		}

		/// <summary>
		/// Marks a computer as connected, or inserts it when COMPUTER_SET_CONNECT reports no match.
		/// intNewClient tells the caller which path ran. The alias name is only used for the
		/// insert.
		/// </summary>
		public int updateClientDetails(string strComputerName,string strMacAddress,string strIpAddress,string strClientVersion,short intConnStatus, ref int intNewClient, string strComputer_AliasName) 
		{
			cwDB objData=null;
			obviTor objParam=null;
			int intRetVal=0;
			
			try
			{
				objData = new cwDB();
				objParam = new obviTor();
				objParam.InsertParam("@COMPUTER_NAME",strComputerName);
				objParam.InsertParam("@MAC_ADDRESS",strMacAddress);
				objParam.InsertParam("@IP_ADDRESS",strIpAddress);
				objParam.InsertParam("@CLIENT_VERSION",strClientVersion);
				objParam.InsertParam("@CONNECTION_STATUS",Convert.ToString(intConnStatus));
				// A result of 0 from the connect procedure is taken to mean no existing row was
				// updated; any other value counts as an existing client.
				intRetVal= Convert.ToInt32(objData.ExecuteStoredProcedureScalar("COMPUTER_SET_CONNECT",objParam));

				if(intRetVal==0)
				{   
                    //New Client connecting
					intNewClient = 1;
                    // intNewClient is already 1 when this runs. insertClientComputer swallows its
                    // own errors and returns 0, so a failed insert comes back as intNewClient 1
                    // with a return value of 0, not as an exception.
                    intRetVal = Config.g_objCompUser.insertClientComputer(strComputerName, strMacAddress, strIpAddress, strClientVersion, intConnStatus, strComputer_AliasName);
				}
				else
				{   
                    //Existingclient updated as connected
					intNewClient = 0;
				}
				
			}

			catch(Exception ex)
			{
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex)+ ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // Only a failure in the connect call reaches this point, because errors from the
                // insert are caught inside insertClientComputer. In that case intNewClient keeps
                // whatever value the caller passed in.
                throw ex;
			}
			finally
			{
				objData=null;
				objParam=null;
			}
                
			return intRetVal;
		}

        /// <summary>
        /// Marks a computer as disconnected, sending the current time, and returns the scalar as an
        /// int. Failures are logged and rethrown.
        /// </summary>
        public int disconnectClient(string m_strComputerName)
        {
            cwDB objData = null;
            obviTor objParam = null;
            int intRetVal = 0;

            try
            {
                objData = new cwDB();
                objParam = new obviTor();
                objParam.InsertParam("@COMPUTER_NAME", Convert.ToString(m_strComputerName));
                // ToLongTimeString gives the local time of day without a date, formatted by the
                // current culture (for example "3:45:12 PM" under en-US). Convert.ToString of that
                // string returns it unchanged.
                objParam.InsertParam("@CUR_TIME", Convert.ToString(DateTime.Now.ToLongTimeString()));
                intRetVal = Convert.ToInt32(objData.ExecuteStoredProcedureScalar("COMPUTER_SET_DISCONNECT", objParam));
                // This entry is written only after the procedure call succeeds, at warning level
                // despite its DEBUG prefix, so each successful disconnect leaves a trace in the
                // log.
                clsLogToFile.WriteFile("DEBUG: DisconnectClientConn: Computer disconnected in database:  - " + m_strComputerName,
                    clsLogToFile.LOGTYPE.bcLogWarning, true);

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objData = null;
                objParam = null;
            }

            return intRetVal;
        }

        /// <summary>
        /// Reads registration rows for the given solution number and returns the decrypted
        /// DAYS_MORE value as an int. It returns 0 when no rows come back or when the first row
        /// fails.
        /// </summary>
        public int getDaysLeft(int intSolution)
        {
            int intDays = 0;
            DataTable objResult =null;
            cwDB objData =null;
            obviTor objParam =null;
            crypto objCrypto = null;

            try
            {
                objCrypto = new crypto();
                objData = new cwDB();
                objParam = new obviTor();

                objParam.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                objResult = objData.SearchStoredProcedureDataTable("REGISTRATION_GET", objParam);
                
                // Each pass overwrites intDays, so with several rows the last row's value wins.
                // For example, rows that decrypt to "10" and then "3" give 3.
                for (int i = 0; i < objResult.Rows.Count; i++)
                {
                    // DecryptString must produce digits. Otherwise Convert.ToInt32 throws and the
                    // catch returns whatever intDays held before this row.
                    intDays = Convert.ToInt32(objCrypto.DecryptString(objResult.Rows[i]["DAYS_MORE"].ToString()));
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // The error is only logged. The method still returns intDays, so callers such as
                // ContentSubscriptionExist see 0 or a value from an earlier row rather than an
                // exception.
                objResult = null;
            }
            finally
            {
                objData = null;
                objParam = null;
                objResult = null;
                objCrypto = null;
            }
            return intDays;
        }

        /// <summary>
        /// Returns true only when solution 1 still has days left and the CF_SUBSCRIPTION_EXIST
        /// result ends with RETVAL 1 and a positive decrypted DAYS_MORE. Errors are logged and give
        /// false.
        /// </summary>
        public bool ContentSubscriptionExist()
        {
            bool blnretVal = false;
            cwDB objData = null;
            obviTor objParam = null;
            DataTable objResult = null;
            string strDaysMore = "";
            int intDaysMore = 0;
            int intretVal = 0;
            int intDaysLeft = 0;

            try
            {
                // The registration check runs first. If it gives 0 or less, the subscription
                // procedure is never called.
                intDaysLeft = getDaysLeft(1);
                if (intDaysLeft > 0)
                {
                    objData = new cwDB();
                    objParam = new obviTor();
                    // The procedure takes no inputs, so an empty parameter object is passed.
                    objResult = objData.SearchStoredProcedureDataTable("CF_SUBSCRIPTION_EXIST", objParam);

                    // RETVAL is overwritten on every row, so only the last row's value is used. An
                    // empty table leaves intretVal at 0, which gives false.
                    for (int i = 0; i < objResult.Rows.Count; i++)
                    {
                        intretVal = Convert.ToInt32(objResult.Rows[i]["RETVAL"]);
                        // A blank DAYS_MORE skips decryption and keeps the previous row's day
                        // count. This uses the shared Config.g_objCrypto instance, whereas
                        // getDaysLeft creates its own crypto object.
                        if (objResult.Rows[i]["DAYS_MORE"].ToString().Trim() != "")
                        {
                            strDaysMore = Config.g_objCrypto.DecryptString(objResult.Rows[i]["DAYS_MORE"].ToString());
                            intDaysMore = Convert.ToInt32(strDaysMore);
                        }
                    }

                    // For example, if getDaysLeft returns 5 and the last row has RETVAL 1 with
                    // DAYS_MORE decrypting to "12", the result is true. A RETVAL of 2, or 1 with 0
                    // days, matches neither branch, so the result stays false.
                    if (intretVal == 0)
                    {
                        blnretVal = false;
                    }
                    else if (intretVal == 1 && intDaysMore > 0)  //if record found and validity is there
                    {
                        blnretVal = true;
                    }
                }
                else
                {
                    blnretVal = false;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                objResult = null;
            }
            finally
            {
                objData = null;
                objParam = null;
                objResult = null;
            }
            return blnretVal;
        }
    }
}
