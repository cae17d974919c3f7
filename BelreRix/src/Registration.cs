/*
 * Reads and updates registration and evaluation data held in a Firebird database, mostly through
 * stored procedures. The calls go either through EvnoLor.ExecuteQueries with an obviTor parameter
 * bag or straight through FbConnection and FbCommand. Values such as the remaining day count, the
 * licence count and the last-accessed time are stored as output of
 * Config.g_objCrypto.EncryptString and read back through DecryptString. EvaluateReg ties the
 * methods together: it reads the last-accessed time with getLastDate, lowers the remaining day
 * count, and writes the new count and the current time back through ReviewReg. The next evaluation
 * then measures from that new time.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
namespace BelreRix
{
    /// <summary>
    /// Holds no fields. Every method creates its own query helper and parameter bag, or its own
    /// connection, and releases it before returning, so one instance can be reused for any number
    /// of calls.
    /// </summary>
    public class registration
    {
        /// <summary>
        /// Runs REGISTRATION_GET with no parameters and returns the table it gives. If the call
        /// throws, the error is logged and the empty table created at the start is returned, so a
        /// failed read looks to callers like a table with no rows.
        /// </summary>
        public DataTable getReg()
        {
            DataTable dtb = new DataTable();
            EvnoLor.ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;

            try
            {
                objExecuteQueries = new EvnoLor.ExecuteQueries();
                objDataTable = new obviTor();

                dtb = objExecuteQueries.SearchStoredProcedureDataTable("REGISTRATION_GET", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return dtb;
        }

        /// <summary>
        /// Returns the stored last-accessed value as the GET_LAST_ACCESSED_DATE procedure gives it,
        /// still in EncryptString form; EvaluateReg decrypts it.
        /// </summary>
        public string getLastDate()
        {
            FbCommand Myfbcommand = null;
            FbConnection MyFBConnection = null;

            // The procedure's output parameter is registered as a VarChar of at most 100
            // characters, and the value comes back from ExecuteScalar.
            FbParameter paramOut = new FbParameter("@LAST_ACCESSED", FbDbType.VarChar, 100);
            string strEncryptDt = null;

            try
            {
                MyFBConnection = new FbConnection(EvnoLor.setConnection.connectionString);
                MyFBConnection.Open();
                Myfbcommand = new FbCommand("GET_LAST_ACCESSED_DATE", MyFBConnection);
                Myfbcommand.CommandType = CommandType.StoredProcedure;
                paramOut.Direction = ParameterDirection.Output;
                Myfbcommand.Parameters.Add(paramOut);
                strEncryptDt = Convert.ToString(Myfbcommand.ExecuteScalar());
            }
            catch (Exception)
            {
                // On any failure the current time is returned in the same encrypted form that
                // ReviewReg stores: two-digit month and day, four-digit year and a 12-hour clock
                // with an AM/PM designator. EvaluateReg then counts zero elapsed days instead of
                // failing.
                strEncryptDt = Config.g_objCrypto.EncryptString(Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm:ss tt"));
            }
            finally
            {
                // Only disposes the connection and command that were actually created, because
                // either can still be null if the constructor or Open threw.
                if (MyFBConnection != null)
                {
                    MyFBConnection.Close();
                    MyFBConnection.Dispose();
                }
                if (Myfbcommand != null)
                {
                    Myfbcommand.Dispose();
                }

                paramOut = null;
                MyFBConnection = null;
                Myfbcommand = null;
            }
            return strEncryptDt;
        }

        /// <summary>
        /// Stores a stop date together with a remaining day count through REGISTRATION_SET_STOP.
        /// Errors are logged and then rethrown to the caller.
        /// </summary>
        public void UpdateStopDate(int intDayMore, DateTime dtStop)
        {
            string strEncrpted;
            EvnoLor.ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new EvnoLor.ExecuteQueries();
                objDataTable = new obviTor();

                strEncrpted = Config.g_objCrypto.EncryptString(Convert.ToString(intDayMore));
                // The stop date is sent as plain text from Convert.ToString, so its layout follows
                // the current culture; only the day count goes through EncryptString.
                objDataTable.InsertParam("@STOP_DATE", Convert.ToString(dtStop));
                objDataTable.InsertParam("@DAYS_MORE", strEncrpted);

                objExecuteQueries.ExecuteStoredProcedure("REGISTRATION_SET_STOP", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
        }

        /// <summary>
        /// Stores the remaining day count and the current time as the new last-accessed value, both
        /// in EncryptString form, through REGISTRATION_SET_REVIEW. The time written here is what
        /// getLastDate returns on the next evaluation.
        /// </summary>
        public void ReviewReg(int intDayMore)
        {
            string strEncrypted = null;
            string strAccessed = null;
            EvnoLor.ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            try
            {
                objExecuteQueries = new EvnoLor.ExecuteQueries();
                objDataTable = new obviTor();

                strEncrypted = Config.g_objCrypto.EncryptString(Convert.ToString(intDayMore));
                // Uses the same "MM/dd/yyyy hh:mm:ss tt" layout as the fallback in getLastDate, so
                // both paths produce text that EvaluateReg can read back with Convert.ToDateTime.
                strAccessed = Config.g_objCrypto.EncryptString(Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm:ss tt"));

                objDataTable.InsertParam("@DAYS_MORE", strEncrypted);
                objDataTable.InsertParam("@LAST_ACCESSED", strAccessed);
                objExecuteQueries.ExecuteStoredProcedure("REGISTRATION_SET_REVIEW", objDataTable);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
        }

        /// <summary>
        /// Returns the licence count from the NO_OF_LICENCES column of the registration table,
        /// decrypted and converted to an int. Conversion errors are logged and rethrown.
        /// </summary>
        public int NOL()
        {
            DataTable dtb = new DataTable();
            string strLicence = null;
            int intNOL = 0;

            try
            {
                dtb = getReg();
                if (dtb != null)
                {
                    // Each row overwrites strLicence, so after the loop it holds the last row's
                    // value; with no rows it stays null.
                    for (int i = 0; i < dtb.Rows.Count; i++)
                    {
                        strLicence = Convert.ToString(dtb.Rows[i]["NO_OF_LICENCES"]);
                    }

                    strLicence = Config.g_objCrypto.DecryptString(strLicence);

                    if (strLicence != null)
                    {
                        // A decrypted value that is not numeric makes Convert.ToInt32 throw, which
                        // goes to the catch below.
                        intNOL = Convert.ToInt32(strLicence);
                    }
                }
                else
                {
                    intNOL = 0;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }

            return intNOL;
        }


        /// <summary>
        /// Decides whether the evaluation period is still running and records the reduced day
        /// count. An intEvalday of 9999 stores 9999 and returns true. A value of zero or less
        /// returns false without touching the database. Any other value subtracts the days elapsed
        /// since the last access from intDaymore. Example: intDaymore 10 and a last access three
        /// days before curdate give intOld 3, store 7 and return true.
        /// </summary>
        bool EvaluateReg(int intEvalday, int intDaymore, DateTime curdate)
        {
            DateTime dtFirstDate = default(DateTime);
            int intOld = 0;

            string laststr = null;
            bool bBackDate = false;

            try
            {
                if (intEvalday != 9999)
                {
                    if (intEvalday <= 0)
                    {
                        bBackDate = false;
                    }
                    else
                    {
                        // getLastDate falls back to the current time when the read fails, so this
                        // call does not throw for a database error.
                        laststr = Convert.ToString(getLastDate());
                        laststr = Config.g_objCrypto.DecryptString(laststr);

                        // With no stored time the current time is used, so intOld becomes the day
                        // difference between now and curdate.
                        if (string.IsNullOrEmpty(laststr))
                        {
                            dtFirstDate = Convert.ToDateTime(Strings.Format(Convert.ToString(DateTime.Now), "MM/dd/yyyy hh:mm:ss tt"));
                        }
                        else
                        {
                            dtFirstDate = Convert.ToDateTime(laststr);
                        }
                        // The day difference runs from the stored last-access time to curdate. It
                        // is negative when curdate is earlier than the stored time.
                        intOld = Convert.ToInt32(DateAndTime.DateDiff(DateInterval.Day, DateTime.Parse(dtFirstDate.ToString()), DateTime.Parse(curdate.ToString()), FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
                        // When curdate is before the stored time, one day is taken off regardless
                        // of the gap. Example: intDaymore 10 becomes 9. A difference of zero
                        // leaves the count unchanged.
                        if (intOld < 0)
                        {
                            intDaymore = intDaymore - 1;
                        }
                        else if (intOld > 0)
                        {
                            intDaymore = intDaymore - intOld;
                        }

                        // Writes the count back even when it has reached zero or below, and
                        // refreshes the last-accessed time to now.
                        ReviewReg(Convert.ToInt32(intDaymore));
                        if (intDaymore <= 0)
                        {
                            bBackDate = false;
                        }
                        else
                        {
                            bBackDate = true;
                        }
                    }

                }
                else
                {
                    // 9999 is both stored and returned through the same ReviewReg path, so later
                    // reads of DAYS_MORE see 9999.
                    intDaymore = 9999;
                    ReviewReg(intDaymore);
                    bBackDate = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // Any failure, including one thrown by ReviewReg, is logged and reported as false
                // instead of being rethrown.
                bBackDate = false;
            }
            return bBackDate;
        }

        /// <summary>
        /// Counts the rows of COMPUTER_TABLE that have a non-null COMPUTER_ID, using a direct SQL
        /// query on a connection opened and closed within this call. Errors are logged and
        /// rethrown.
        /// </summary>
        public int computerCount()
        {
            int intCount = 0;

            FbCommand Myfbcommand = null;
            FbConnection MyFBConnection = null;

            try
            {
                MyFBConnection = new FbConnection(EvnoLor.setConnection.connectionString);

                MyFBConnection.Open();
                Myfbcommand = new FbCommand("SELECT COUNT(COMPUTER_ID) FROM COMPUTER_TABLE", MyFBConnection);
                intCount = Convert.ToInt32(Myfbcommand.ExecuteScalar());
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                MyFBConnection.Close();
                MyFBConnection.Dispose();
                Myfbcommand.Dispose();

                MyFBConnection = null;
                Myfbcommand = null;
            }
            return intCount;
        }

        /// <summary>
        /// Returns the decrypted DAYS_MORE value from the registration table. With no rows it
        /// returns 0, and a value that is not numeric is logged and rethrown.
        /// </summary>
        public int evalOrRegd()
        {
            int intDayMore = 0;
            string strEncDaysMore = null;
            DataTable dt = new DataTable();
            int intTemp = 0;

            try
            {
                dt = this.getReg();
                if (dt != null)
                {
                    // Every row is decrypted and converted, but only the last row's value is kept
                    // in intTemp.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        strEncDaysMore = dt.Rows[i]["DAYS_MORE"].ToString();
                        strEncDaysMore = Config.g_objCrypto.DecryptString(strEncDaysMore);
                        intTemp = Convert.ToInt32(strEncDaysMore);
                    }
                }
                intDayMore = intTemp;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            return intDayMore;
        }

        /// <summary>
        /// Returns the scalar from REGISTRATION_GET_SOLUTION_EXIST for the given solution number,
        /// converted to an int. The number is sent as text.
        /// </summary>
        public int RegistrationCheck(int intSolution)
        {
            EvnoLor.ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;

            try
            {
                objExecuteQueries = new EvnoLor.ExecuteQueries();
                objDataTable = new obviTor();

                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                return Convert.ToInt32(objExecuteQueries.ExecuteStoredProcedureScalar("REGISTRATION_GET_SOLUTION_EXIST", objDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
        }
        /// <summary>
        /// Returns the scalar from REGISTRATION_GET_VERSION for the given solution number,
        /// converted to a string. Errors are logged and rethrown.
        /// </summary>
        public string GetSolutionVersion(int intSolution)
        {
            EvnoLor.ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;

            try
            {
                objExecuteQueries = new EvnoLor.ExecuteQueries();
                objDataTable = new obviTor();

                objDataTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));
                return Convert.ToString(objExecuteQueries.ExecuteStoredProcedureScalar("REGISTRATION_GET_VERSION", objDataTable));
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
        }
    
        /// <summary>
        /// Returns true only when the RETVAL column of the first row from CF_SUBSCRIPTION_EXIST
        /// equals 1.
        /// </summary>
        public bool CheckCategorySubscriptionExist()
        {
            bool bReturn = false;
            EvnoLor.ExecuteQueries objExecuteQueries = null;
            obviTor objDataTable = null;
            int intRetVal = 0;

            try
            {
                objExecuteQueries = new EvnoLor.ExecuteQueries();
                objDataTable = new obviTor();
                // An empty result makes Rows[0] throw. That case, like any other error here, is
                // logged and ends as false instead of being rethrown.
                intRetVal = Convert.ToInt32(objExecuteQueries.SearchStoredProcedureDataTable("CF_SUBSCRIPTION_EXIST", objDataTable).Rows[0]["RETVAL"].ToString());

                if (intRetVal == 1)
                {
                    bReturn = true;
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objExecuteQueries = null;
                objDataTable = null;
            }
            return bReturn;
        }
    }
}
