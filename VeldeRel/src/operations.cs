/*
 * Reads a user's permitted operations from the database as one flag string (one character per
 * operation, "1" meaning allowed) and answers whether a given operation index is allowed.
 * getUserOperations and allowOperation run the stored procedure OPERATIONS_GET_BC.
 * allowedOperation tests a string the caller already holds. When the string is empty, both checks
 * run OPERATOR_VALID_BC through UserExists, and a user it reports as missing ends the whole
 * process.
 */
namespace VeldeRel
{
    using System;
    using System.Runtime.InteropServices;
    using EvnoLor;
    using System.Windows.Forms;

    public class operations
    {
        /// <summary>
        /// Recreated at the start of each query and set to null in each finally block, so it only
        /// refers to a query object while a call is running.
        /// </summary>
        private ExecuteQueries objDB;

        // Retrieves the operations for a user
        public string getUserOperations(int UserId)
        {
            obviTor paramTable = null;
            string isphere = null;

            try
            {
                objDB = new ExecuteQueries();
                paramTable = new obviTor();

                paramTable.InsertParam("@OPERATOR_ID", Convert.ToString(UserId));
                // Convert.ToString turns a null or DBNull scalar into an empty string, which the
                // callers treat as having no operations.
                isphere = Convert.ToString(objDB.ExecuteStoredProcedureScalar("OPERATIONS_GET_BC", paramTable));
            }
            catch (Exception er)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(er) + ": " + er.Message + Environment.NewLine + er.StackTrace, 0, true);
                throw er;
            }
            finally
            {
                objDB = null;
                paramTable = null;
            }

            return isphere;
        }

        // Checks whether an operation is allowed in the given operations string
        public bool allowedOperation(ref string strOperations, int intOperationValue)
        {
            bool allowed = false;

            try
            {
                // For example, with "0110", index 1 gives true and index 0 gives false. An index
                // at or beyond the string length throws IndexOutOfRangeException, which is logged
                // and rethrown.
                if (strOperations != null && strOperations != "")
                {
                    if (strOperations[intOperationValue].ToString() == "1")
                    {
                        allowed = true;
                    }
                }
                else if (!UserExists(Config.g_INTOPERATOR))
                {
                    // Only an empty or null string leads to this existence check, and it uses the
                    // global Config.g_INTOPERATOR rather than any id tied to the string. If the
                    // user exists, the method simply returns false.
                    BCAddin.SendLogToConsole("Current user does not exist. Application is going to quit.", 0, true);
                    MessageBox.Show("Current user does not exist. Application is going to quit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Config.g_INTUSERROLE = -1;
                    Environment.Exit(1);
                }
            }
            catch (Exception er)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(er) + ": " + er.Message + Environment.NewLine + er.StackTrace, 0, true);
                throw er;
            }

            return allowed;
        }

        // Checks if user id exist.
        public bool UserExists(int intOPID)
        {
            bool blnUserExist = false;
            int intCount = 0;

            obviTor paramTable = null;

            try
            {
                objDB = new ExecuteQueries();
                paramTable = new obviTor();
                paramTable.InsertParam("@OPERATOR_ID", Convert.ToString(intOPID));

                // Any positive count from OPERATOR_VALID_BC means the operator exists. A null
                // result converts to 0, giving false.
                intCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("OPERATOR_VALID_BC", paramTable));
                if (intCount > 0)
                {
                    blnUserExist = true;
                }
            }
            catch (Exception er)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(er) + ": " + er.Message + Environment.NewLine + er.StackTrace, 0, true);
                // Errors are logged and reported as "not found" instead of being rethrown, so a
                // failed query here leads the callers to exit the application.
                blnUserExist = false;
            }
            finally
            {
                objDB = null;
                paramTable = null;
            }

            return blnUserExist;
        }

        /// <summary>
        /// Combines getUserOperations and allowedOperation in one call, but checks whether UserId
        /// exists rather than the global operator. Calling UserExists inside the try also sets
        /// objDB to null, after this method's own query has already finished.
        /// </summary>
        public bool allowOperation(int UserId, int intOperationValue)
        {
            string isphere = null;
            bool allowed = false;
            obviTor paramTable = null;

            try
            {
                objDB = new ExecuteQueries();
                paramTable = new obviTor();
                paramTable.InsertParam("@OPERATOR_ID", Convert.ToString(UserId));
                isphere = Convert.ToString(objDB.ExecuteStoredProcedureScalar("OPERATIONS_GET_BC", paramTable));
                if (isphere != null && isphere != "")
                {
                    if (isphere[intOperationValue].ToString() == "1")
                    {
                        allowed = true;
                    }
                }
                else if (!UserExists(UserId))
                {
                    BCAddin.SendLogToConsole("Current user does not exist. Application is going to quit.", 0, true);
                    MessageBox.Show("Current user does not exist. Application is going to quit.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Config.g_INTUSERROLE = -1;
                    Environment.Exit(1);
                }
            }
            catch (Exception er)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(er) + ": " + er.Message + Environment.NewLine + er.StackTrace, 0, true);
                throw er;
            }
            finally
            {
                objDB = null;
                paramTable = null;
            }

            return allowed;
        }
    }
}
