/*
 * Wraps operator accounts and the global security setting in stored procedure calls. Every method
 * follows one pattern: create an EvnoLor.ExecuteQueries and an obviTor parameter set, add named
 * parameters as strings, run one procedure, and convert the scalar or table it returns. The bool
 * methods treat a scalar above zero as success, while getUserId and userAdmin hand the number back
 * as it is. Any exception is logged through clsLogToFile with its HRESULT, message and stack trace
 * and then rethrown, so callers see the failure instead of a false result. No state is kept
 * between calls.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Data.SqlClient;

namespace BelreRix {
    public class user {
        /// <summary>
        /// Reads the security setting with an empty parameter set and returns true when
        /// SETTINGS_GET_SECURITY yields a value above zero.
        /// </summary>
        public bool getSecurity() {
            EvnoLor.ExecuteQueries execClass = null;
            obviTor dtSqlWhere = null;

            bool getIt = false;

            try {
                execClass = new EvnoLor.ExecuteQueries();
                dtSqlWhere = new obviTor();

                // Get security setting do not need where as this is a systems table.
                short retVal = Convert.ToInt16(execClass.ExecuteStoredProcedureScalar("SETTINGS_GET_SECURITY", dtSqlWhere));
                // The scalar passes through Convert.ToInt16, so a null result becomes 0 (false)
                // and a value outside the short range throws OverflowException, which the catch
                // logs and rethrows.
                if (retVal > 0) {
                    getIt = true;		// Found at least one entry.
                }
            }
            catch (Exception ex) {
                // The HRESULT from GetHRForException leads the log line; because the rethrow uses
                // throw ex, the rethrown exception's trace starts at this method, and the trace
                // written here is the one that reaches back further.
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }

            finally {
                // Clearing the locals only drops the references; neither object is disposed here.
                execClass = null;
                dtSqlWhere = null;
            }

            return getIt;
        }

        public bool addUser(string strUsername, string strPassword, int intPerm) {
            // Forwards with an empty description.
            return addUser(strUsername, strPassword, intPerm, "");
        }

        /// <summary>
        /// Inserts a new operator through OPERATOR_PUT and returns true when the procedure answers
        /// with an id above zero.
        /// </summary>
        public bool addUser(string strUsername, string strPassword, int intPerm, string strDesc) {
            bool addedUser = false;
            EvnoLor.ExecuteQueries	execClass = null;
            obviTor dtSqlWhere = null;
            int newId = 0;

            try {
                execClass = new EvnoLor.ExecuteQueries();
                dtSqlWhere = new obviTor();

                // Input values, has to match stored proc.
                dtSqlWhere.InsertParam("@OPERATOR_NAME", strUsername);
                dtSqlWhere.InsertParam("@OPERATOR_DESCRIPTION", strDesc);
                // Only the encrypted form of the password is sent, produced by the shared
                // Config.g_objCrypto instance.
                dtSqlWhere.InsertParam("@OPERATOR_PASSWORD", Config.g_objCrypto.EncryptString(strPassword));
                dtSqlWhere.InsertParam("@OPERATOR_PERMISSIONS", Convert.ToString(intPerm));
                // A new operator gets an empty operations string and the default column widths
                // from Config, each sent as text.
                dtSqlWhere.InsertParam("@OPERATOR_OPERATIONS", "");
                dtSqlWhere.InsertParam("@TREEVIEW_WIDTH", Convert.ToString(Config.g_cINTTREEVIEWWIDTH));
                dtSqlWhere.InsertParam("@ALIAS_WIDTH", Convert.ToString(Config.g_cINTALIASWIDTH));
                dtSqlWhere.InsertParam("@COMPUTER_WIDTH", Convert.ToString(Config.g_cINTCOMPUTERWIDTH));
                dtSqlWhere.InsertParam("@IP_WIDTH", Convert.ToString(Config.g_cINTIPWIDTH));
                dtSqlWhere.InsertParam("@CONNECTION_WIDTH", Convert.ToString(Config.g_cINTCONNECTIONWIDTH));
                dtSqlWhere.InsertParam("@STATUS_WIDTH", Convert.ToString(Config.g_cINTSTATUSWIDTH));
                // A null scalar converts to 0, so the method returns false without throwing.
                newId = Convert.ToInt32(execClass.ExecuteStoredProcedureScalar("OPERATOR_PUT", dtSqlWhere));
                if (newId > 0) {
                    addedUser = true;
                }
            }
            catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }

            finally {
                execClass = null;
                dtSqlWhere = null;
            }

            return addedUser;
        }

        /// <summary>
        /// Removes an operator by id through OPERATOR_REMOVE and returns true when the procedure
        /// answers with a value above zero.
        /// </summary>
        public bool delUser(int intUserId) {
            bool deletedUser = false;
            EvnoLor.ExecuteQueries execClass = null;
            obviTor dtSqlWhere = null;
            int retVal = 0;

            try {
                execClass = new EvnoLor.ExecuteQueries();
                dtSqlWhere = new obviTor();

                dtSqlWhere.InsertParam("@OPERATOR_ID", Convert.ToString(intUserId));
                retVal = Convert.ToInt32(execClass.ExecuteStoredProcedureScalar("OPERATOR_REMOVE", dtSqlWhere));
                if (retVal > 0) {
                    deletedUser = true;
                }
            }
            catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }

            finally {
                execClass = null;
                dtSqlWhere = null;
            }

            return deletedUser;
        }

        public bool updateUser(int intUserId, string strUsername, string strPassword, int intPerm) {
            // Forwards with an empty string as @OPERATOR_DESCRIPTION.
            return updateUser(intUserId, strUsername, strPassword, intPerm, "");
        }

		/// <summary>
		/// Updates name, password, description and permissions of the operator with the given id
		/// through OPERATOR_SET. strPassword is always encrypted and sent, and no path leaves it
		/// out.
		/// </summary>
		public bool updateUser(int intUserId, string strUsername, string strPassword, int intPerm, string strDesc) {
            EvnoLor.ExecuteQueries execClass = null;
            obviTor dtSqlWhere = null;

            bool updatedUser = false;
            int updVal = 0;

            try {
                execClass = new EvnoLor.ExecuteQueries();
                dtSqlWhere = new obviTor();

                // Input values, has to match stored proc.
                dtSqlWhere.InsertParam("@OPERATOR_ID", Convert.ToString(intUserId));
                dtSqlWhere.InsertParam("@OPERATOR_NAME", strUsername);
                dtSqlWhere.InsertParam("@OPERATOR_PASSWORD", Config.g_objCrypto.EncryptString(strPassword));
                dtSqlWhere.InsertParam("@OPERATOR_DESCRIPTION", strDesc);
                dtSqlWhere.InsertParam("@OPERATOR_PERMISSIONS", Convert.ToString(intPerm));
                updVal = Convert.ToInt32(execClass.ExecuteStoredProcedureScalar("OPERATOR_SET", dtSqlWhere));
                if (updVal > 0) {
                    updatedUser  = true;
                }
            }
            catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }

            finally {
                execClass = null;
                dtSqlWhere = null;
            }

            return updatedUser;
        }

		/// <summary>
		/// Writes the security setting through SETTINGS_SET_SECURITY. The short goes out as its
		/// decimal text, e.g. 1 becomes "1", and the method returns true when the procedure answers
		/// above zero.
		/// </summary>
		public bool updateSecurity(short intPasswordSecure) {
			bool updSecurity = false;
            EvnoLor.ExecuteQueries execClass = null;
            obviTor dtSqlWhere = null;
            int updVal = 0;

			try {
                execClass = new EvnoLor.ExecuteQueries();
				dtSqlWhere = new obviTor();

				dtSqlWhere.InsertParam("@ENABLE_SECURITY", Convert.ToString(intPasswordSecure));
				updVal = Convert.ToInt32(execClass.ExecuteStoredProcedureScalar("SETTINGS_SET_SECURITY", dtSqlWhere));
				if (updVal > 0) {
					updSecurity = true;
				}
            }
            catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }

            finally {
                execClass = null;
                dtSqlWhere = null;
            }

			return updSecurity;
		}

        /// <summary>
        /// Looks up an operator id by name and returns the raw scalar, so a null result comes back
        /// as 0.
        /// </summary>
        public int getUserId(string strUsername) {
            int uId = 0;
            EvnoLor.ExecuteQueries execClass = null;
            obviTor dtSqlWhere = null;

            try {
                execClass = new EvnoLor.ExecuteQueries();
                dtSqlWhere = new obviTor();

                dtSqlWhere.InsertParam("@OPERATOR_NAME", strUsername);
                uId = Convert.ToInt32(execClass.ExecuteStoredProcedureScalar("OPERATOR_GET_ID", dtSqlWhere));
            }
            catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }

            finally {
                execClass = null;
                dtSqlWhere = null;
            }

            return uId;
        }

        /// <summary>
        /// Passes the operator id to OPERATOR_GET_CHECK_LASTADMIN and returns true when the result
        /// is above zero.
        /// </summary>
        public bool lastAdmin(int intOpID) {
            EvnoLor.ExecuteQueries execClass = null;
            obviTor dtSqlWhere = null;
            bool getIt = false;

            int retVal = 0;

            try {
                execClass = new EvnoLor.ExecuteQueries();
                dtSqlWhere = new obviTor();

                dtSqlWhere.InsertParam("@OPERATOR_ID", Convert.ToString(intOpID));
                retVal = Convert.ToInt32(execClass.ExecuteStoredProcedureScalar("OPERATOR_GET_CHECK_LASTADMIN", dtSqlWhere));
                if (retVal > 0) {
                    getIt = true; // Found at least one entry.
                }
            }
            catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }

            finally {
                execClass = null;
                dtSqlWhere = null;
            }

            return getIt;
        }

        /// <summary>
        /// Returns the rows from OPERATOR_GET_ALL. The empty table created here is replaced by the
        /// procedure's table, and on an exception the method throws instead of returning that empty
        /// table.
        /// </summary>
        public System.Data.DataTable getUsers() {
            EvnoLor.ExecuteQueries execClass = null;
            obviTor dtSqlWhere = null;
            DataTable retTable = new DataTable();

            try {
                execClass = new EvnoLor.ExecuteQueries();
                dtSqlWhere = new obviTor();
                retTable = execClass.SearchStoredProcedureDataTable("OPERATOR_GET_ALL", dtSqlWhere);
            }
            catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }

            finally {
                execClass = null;
                dtSqlWhere = null;
            }

            return retTable;
        }

        /// <summary>
        /// Returns the value from OPERATOR_GET_PERMISSION unchanged, or 0 when the scalar is null.
        /// Callers interpret the number.
        /// </summary>
        public int userAdmin(int intOpId) {
            EvnoLor.ExecuteQueries execClass = null;
            obviTor dtSqlWhere = null;

            int retVal = 0;

            try {
                execClass = new EvnoLor.ExecuteQueries();
                dtSqlWhere = new obviTor();
                dtSqlWhere.InsertParam("@OPERATOR_ID", Convert.ToString(intOpId));
                retVal = Convert.ToInt32(execClass.ExecuteStoredProcedureScalar("OPERATOR_GET_PERMISSION", dtSqlWhere));
            }
            catch (Exception ex) {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex).ToString() + ": " + ex.Message + Environment.NewLine + ex.StackTrace,
                                       clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }

            finally {
                execClass = null;
                dtSqlWhere = null;
            }

            return retVal;
        }
    }
}
