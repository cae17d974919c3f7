/*
 * Checks subscription keys kept in the registry, reads and writes license, patch, restart and
 * backup settings through stored procedures, and runs the database backup schedule. Under the
 * CFlags and MSSCN registry keys the value names are encrypted keys, decoded with
 * Config.g_objCrypto, and the value data holds an encrypted first-used date or a number; days left
 * in a 14-day window are worked out from the dates. Each database method builds a cwDB and an
 * obviTor parameter list for its call and drops both in finally. Restart options are read, joined
 * into one separated string and pushed to clients, while ProcessDatabaseBackups reads the backup
 * settings, decides from a weekday or month bit mask whether a backup is due, and records the run
 * time. Most methods log failures through clsLogToFile and return a default instead of throwing.
 */
using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using System.Web;
using System.Diagnostics;
using System.Security.Policy;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Net.Sockets;
using System.IO;
using System.Collections;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using FirebirdSql.Data.Isql;
namespace QuavaTia
{
	public partial class cwFunc
	{
		/// <summary>
		/// Reads the CFlags registry key, decrypts each value name with Config.g_objCrypto, and
		/// returns four characters of a decrypted name. The loop overwrites strApplicationKey on
		/// every pass, so only the last name enumerated counts. Substring(4, 4) takes the
		/// characters at indices 4 through 7; a decrypted name shorter than eight characters
		/// throws, is logged, and gives "", as a missing key or a key with no values also does.
		/// </summary>
		public string GetCFlagSubscriptionKeyVersion()
		{
			RegistryKey objKey = null;
			string strApplicationKey = "";
			string strSubscriptionMatch = "";
			string[] arrKeyname = null;

			try {
				// The key is opened for writing although only names are read; under HKLM this can
				// throw when the process lacks rights, which sends control to the catch and gives
				// "".
				objKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\CFlags", true);
				if ((objKey != null)) {
					arrKeyname = objKey.GetValueNames();
					for (int intCount = 0; intCount <= arrKeyname.Length - 1; intCount++) {
						strApplicationKey = Config.g_objCrypto.DecryptString(arrKeyname[intCount].ToString().Trim());
					}
				}
				if (strApplicationKey != "") {
					strSubscriptionMatch = strApplicationKey.Substring(4, 4);
				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Constants.vbCrLf + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objKey = null;
			}
			return strSubscriptionMatch;
		}
		/// <summary>
		/// Deletes one value from the CFlags key and returns true only when DeleteValue returns
		/// without throwing. The argument must be the value name exactly as stored, since nothing
		/// here encrypts or trims it; a name that is not present makes DeleteValue throw, which is
		/// logged and gives false. A missing key also gives false.
		/// </summary>
		public bool removeCFlagSubscriptionKeyVersion(string strSubscriptionKey)
		{
			RegistryKey objKey = null;
			bool blnDeleted = false;
			try {
				objKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\CFlags", true);
				if ((objKey != null)) {
					objKey.DeleteValue(strSubscriptionKey);
					blnDeleted = true;
				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Constants.vbCrLf + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objKey = null;
			}
			return blnDeleted;
		}
		/// <summary>
		/// Returns true when any value name under CFlags decrypts to the trimmed key. Every name is
		/// decrypted and compared with no early exit, and the match count is only tested against
		/// one, so duplicate entries change nothing. A decrypt failure lands in the catch before
		/// the flag is set, so it also gives false.
		/// </summary>
		public bool ValidateUsedSubscriptionKeys(string strSubscriptionKey)
		{
			RegistryKey objKey = null;
			string[] arrKeyname = null;
			int intCount = 0;
			bool blnSubscriptionExist = false;
			string strDecryptedUsedKeys = "";
			try {
				objKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\CFlags", true);
				if ((objKey != null)) {
					arrKeyname = objKey.GetValueNames();
					for (int intCounter = 0; intCounter <= arrKeyname.Length - 1; intCounter++) {
						strDecryptedUsedKeys = Config.g_objCrypto.DecryptString(arrKeyname[intCounter].ToString().Trim());
						if (strSubscriptionKey.Trim() == strDecryptedUsedKeys) {
							intCount += 1;
						}
					}
					if (intCount >= 1) {
						// Key already used
						blnSubscriptionExist = true;
					}
				} else {
					// Category Filtering not installed already
					blnSubscriptionExist = false;
					clsLogToFile.WriteFile("Category filtering not found.", clsLogToFile.LOGTYPE.bcLogInfo, true);
				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Constants.vbCrLf + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objKey = null;
			}
			return blnSubscriptionExist;
		}
		/// <summary>
		/// Counts calendar days left in a 14-day window starting at dtInstalledDate. Both dates
		/// pass through ToShortDateString and back, so the time of day drops out. Example:
		/// installed three days ago gives a difference of 3 and returns 11; installed today returns
		/// 14; installed 20 days ago, or on a future date, leaves 0.
		/// </summary>
		public int GetDaysLeft_CFlagDate(DateTime dtInstalledDate)
		{
			DateTime dtCurrentDate = default(DateTime);
			TimeSpan tsResult;
			int intDaysDiff = 0;
			int intDaysMore = 0;
			try {
				// The format-and-parse uses the thread's current culture, which this method does
				// not set, unlike the MSSCN and key-date methods.
				dtCurrentDate = Convert.ToDateTime(Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm:ss tt"));
				tsResult = Convert.ToDateTime(dtCurrentDate.ToShortDateString()) - Convert.ToDateTime(dtInstalledDate.ToShortDateString());
				intDaysDiff = Convert.ToInt32(tsResult.Days);
				if (intDaysDiff >= 0 && intDaysDiff <= 14)
				{
					intDaysMore = 14 - intDaysDiff;
				}
				// The result is logged at warning level on every call, including when it is 0.
				clsLogToFile.WriteFile("Getdays left intDaysMore=" + intDaysMore, clsLogToFile.LOGTYPE.bcLogWarning, true);
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Constants.vbCrLf + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return intDaysMore;
		}

		/// <summary>
		/// Returns true when any value name under the MSSCN key decrypts to the trimmed key,
		/// stopping at the first match. A missing key or a decrypt failure gives false.
		/// </summary>
		public bool CheckSubscriptionExist_MSSCN(string strSubscriptionKey)
		{
			Microsoft.Win32.RegistryKey objKey = null;
			string[] arrKeyname = null;
			bool blnSubscriptionExist = false;

			try {
				// Sets the calling thread's culture to Config.g_englishCulture; the change stays
				// on the thread after this method returns.
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
				objKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\MSSCN", true);

				if (objKey != null) {
					arrKeyname = objKey.GetValueNames();
					for (int intCount = 0; intCount <= arrKeyname.Length - 1; intCount++) {
						if (strSubscriptionKey.Trim() == Config.g_objCrypto.DecryptString(arrKeyname[intCount].ToString().Trim())) {
							blnSubscriptionExist = true;
							break;
						}
					}
				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Constants.vbCrLf + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objKey = null;
			}
			return blnSubscriptionExist;
		}
		/// <summary>
		/// Reads the value stored under the name strSubscriptionKey in the MSSCN key, decrypts it
		/// and converts it to an int. Unlike CheckSubscriptionExist_MSSCN, which decrypts names
		/// before comparing, this looks the name up exactly as given. A missing name makes GetValue
		/// return null so ToString throws; that, a missing key, or text that is not a number all
		/// give 0.
		/// </summary>
		public int GetDaysLeft_MSSCN(string strSubscriptionKey)
		{
			Microsoft.Win32.RegistryKey objKey = null;
			int intFirstUsedDays = 0;

			try {
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
				objKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\MSSCN", true);
				if (objKey != null)
				{
					intFirstUsedDays = Convert.ToInt32(Config.g_objCrypto.DecryptString(objKey.GetValue(strSubscriptionKey).ToString()));
				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Constants.vbCrLf + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objKey = null;
			}

			return intFirstUsedDays;
		}
		/// <summary>
		/// Finds the CFlags value whose decrypted name equals the trimmed key and whose data is not
		/// empty, decrypts that data as the first-used date, and returns the days left in a 14-day
		/// window from it. Example: first used five days ago gives a difference of 5, returns 9 and
		/// ends the loop. A future first-used date sets -1 but the loop keeps looking, so a later
		/// in-window match can replace it. A match older than 14 days leaves the current value, 0
		/// or an earlier -1; no match or a missing key gives 0.
		/// </summary>
		public int ValidateUsedSubscriptionKeyDate(string strSubscriptionKey)
		{
			Microsoft.Win32.RegistryKey objKey = null;
			string[] arrKeyname = null;
			DateTime dtFirstUsedDate = default(DateTime);
			DateTime dtCurrentDate = default(DateTime);
			TimeSpan tsResult;
			int intDaysDiff = 0;
			int intDaysMore = 0;
			int intCount = 0;
			try {
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
				dtCurrentDate = Convert.ToDateTime(Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm:ss tt"));
				objKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Control\\CFlags", true);
				if ((objKey != null))
				{
					arrKeyname = objKey.GetValueNames();
					for (intCount = 0; intCount <= arrKeyname.Length - 1; intCount++)
					{
						if (strSubscriptionKey.Trim() == Config.g_objCrypto.DecryptString(arrKeyname[intCount].ToString().Trim()) && (string)objKey.GetValue(arrKeyname[intCount].ToString().Trim()) != "")
						{
							// The decrypted data is parsed, reformatted with the fixed pattern,
							// and parsed again under the English culture set above;
							// ToShortDateString on both sides then strips the time, so only whole
							// calendar days are compared.
							dtFirstUsedDate = Convert.ToDateTime(Strings.Format(Convert.ToDateTime(Config.g_objCrypto.DecryptString(((string)objKey.GetValue(arrKeyname[intCount].ToString().Trim())))), "MM/dd/yyyy hh:mm:ss tt"));
							tsResult = Convert.ToDateTime(dtCurrentDate.ToShortDateString()) - Convert.ToDateTime(dtFirstUsedDate.ToShortDateString());
							intDaysDiff = Convert.ToInt32(tsResult.Days);
							if (intDaysDiff >= 0 && intDaysDiff <= 14)
							{
								intDaysMore = 14 - intDaysDiff;
								break;
							}
							else if (intDaysDiff < 0)
							{
								intDaysMore = -1;
							}
						}
					}

				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Constants.vbCrLf + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objKey = null;
			}
			return intDaysMore;
		}

		/// <summary>
		/// Asks COMPUTER_GET_NAMECOUNT for a count matching both the computer name and the MAC
		/// address, passed as obviTor parameters. Any failure, including a result that
		/// Convert.ToInt32 cannot turn into an int, is logged and gives 0.
		/// </summary>
		public int getDuplicateComputerCount(string strComputerName, string strMacID)
		{
			int intCount = 0;

			cwDB objDB = null;
			obviTor objDataTable = null;

			try {
				objDB = new cwDB();
				objDataTable = new obviTor();
				objDataTable.InsertParam("@COMPUTER_NAME", strComputerName);
				objDataTable.InsertParam("@MAC_ADDRESS", strMacID);
				intCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("COMPUTER_GET_NAMECOUNT", (obviTor)objDataTable));
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDB = null;
				objDataTable = null;
			}

			return intCount;
		}
		/// <summary>
		/// Reads CF_REGISTRATION_GET_DETAILS and decrypts NO_OF_LICENCES into an int. When several
		/// rows come back only the last row's value is kept; no rows or an empty value give 0. A
		/// decrypted value that is not a number throws, is logged, and gives 0.
		/// </summary>
		public int getCategoryFilterLicenseCount()
		{
			string strLicenseCount = "";
			int intLicenseCount = 0;

			System.Data.DataTable objDataTable = null;
			cwDB objDB = null;
			obviTor objParamDataTable = null;

			try {
				objDB = new cwDB();
				objParamDataTable = new obviTor();
				objDataTable = objDB.SearchStoredProcedureDataTable("CF_REGISTRATION_GET_DETAILS", (obviTor)objParamDataTable);

				for (int i = 0; i <= objDataTable.Rows.Count - 1; i++) {
					strLicenseCount =Convert.ToString(objDataTable.Rows[i]["NO_OF_LICENCES"].ToString());
				}
				if (strLicenseCount != "") {
					intLicenseCount = Convert.ToInt32(Config.g_objCrypto.DecryptString(strLicenseCount));
				} else {
					intLicenseCount = 0;
				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDB = null;
				objParamDataTable = null;
				objDataTable = null;
			}

			return intLicenseCount;
		}
		/// <summary>
		/// Runs CF_REGISTRATION_REMOVE_DETAILS with an empty parameter list; a failure is logged
		/// and not reported to the caller.
		/// </summary>
		public void RemoveContentFilterSubscription()
		{
			cwDB objDB = null;
			obviTor objParamDataTable = null;
			try {
				objDB = new cwDB();
				objParamDataTable = new obviTor();

				objDB.ExecuteStoredProcedure("CF_REGISTRATION_REMOVE_DETAILS", (obviTor)objParamDataTable);
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDB = null;
				objParamDataTable = null;
			}
		}
		/// <summary>
		/// Returns the scalar from PATCH_HISTORY_GET_CON_UPDATE as an int, or 0 after logging when
		/// the call or the conversion fails. getPatchClientUpdate below follows the same path with
		/// PATCH_HISTORY_GET_UPDATE.
		/// </summary>
		public int getPatchConsoleUpdate()
		{
			int intConPatchCount = 0;

			cwDB objDB = null;
			obviTor objDataTable = null;
			try {
				objDB = new cwDB();
				objDataTable = new obviTor();
				intConPatchCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("PATCH_HISTORY_GET_CON_UPDATE", objDataTable));
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDB = null;
				objDataTable = null;
			}
			return intConPatchCount;
		}
		public int getPatchClientUpdate()
		{
			int intClientPatchCount = 0;
			cwDB objDB = null;
			obviTor objDataTable = null;
			try {
				objDB = new cwDB();
				objDataTable = new obviTor();
				intClientPatchCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("PATCH_HISTORY_GET_UPDATE", objDataTable));
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDB = null;
				objDataTable = null;
			}
			return intClientPatchCount;
		}
		/// <summary>
		/// Returns the scalar from COMPUTER_PATCH_GET_COUNT for one computer name, or 0 after
		/// logging on failure.
		/// </summary>
		public int getPatchClientSentCount(string strComputerName)
		{
			int intSentCount = 0;

			cwDB objDB = null;
			obviTor objDataTable = null;

			try {
				objDB = new cwDB();
				objDataTable = new obviTor();
				objDataTable.InsertParam("@COMPUTER_NAME", strComputerName);
				intSentCount = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("COMPUTER_PATCH_GET_COUNT", objDataTable));
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDB = null;
				objDataTable = null;
			}
			return intSentCount;
		}
		/// <summary>
		/// Runs COMPUTER_PATCH_PUT_DETAILS for one computer name; errors are only logged, so the
		/// caller cannot tell whether the write happened.
		/// </summary>
		public void UpdateComputerPatchDetails(string strComputerName)
		{
			cwDB objDB = null;
			obviTor objDataTable = null;
			try {
				objDB = new cwDB();
				objDataTable = new obviTor();

				objDataTable.InsertParam("@COMPUTER_NAME", strComputerName);
				objDB.ExecuteStoredProcedure("COMPUTER_PATCH_PUT_DETAILS", objDataTable);
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDB = null;
				objDataTable = null;
			}
		}
		/// <summary>
		/// Returns the table from COMPUTER_USER_GET_ALL. Unlike most methods here, a failure is
		/// logged and then rethrown, so the caller must handle it; the finally block still runs
		/// before the exception leaves.
		/// </summary>
		public System.Data.DataTable getComputerUserDetails()
		{
			System.Data.DataTable objDataTable = null;
			cwDB objDB;
			obviTor objParamDataTable;
			try {
				objDB = new cwDB();
				objParamDataTable = new obviTor();

				objDataTable = objDB.SearchStoredProcedureDataTable("COMPUTER_USER_GET_ALL", objParamDataTable);
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				if (objDataTable != null) {
					objDataTable = null;
				}
		clsLogToFile.WriteFile(Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
		throw objException;
			} finally {
				objDB = null;
				objParamDataTable = null;
			}
			return objDataTable;
		}
		/// <summary>
		/// Returns the data set from SETTINGS_GET_RESTART_OPTIONS. Only FormatException is caught,
		/// and it leaves the empty DataSet created at the start of the try as the result; any other
		/// exception reaches the caller.
		/// </summary>
		public DataSet GetClientRestartOptions()
		{
			System.Data.DataSet objDataSet = null;
			cwDB objDB;
			obviTor objParamDataTable;
			try {
				objDataSet = new System.Data.DataSet();
				objDB = new cwDB();
				objParamDataTable = new obviTor();

				objDataSet = objDB.SearchStoredProcedure("SETTINGS_GET_RESTART_OPTIONS", objParamDataTable);
			} catch (System.FormatException objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDB = null;
				objParamDataTable = null;
			}
			return objDataSet;
		}
		/// <summary>
		/// Joins every row of the restart options into one string: RESTART_CLIENT as an int, then
		/// DAILY_WEEKLY, then START_TIME, each followed by character code 11 as a separator, so two
		/// rows give six fields in row order. If the data set has no tables or RESTART_CLIENT is
		/// not a number, the error is logged and whatever text was built from earlier rows is
		/// returned.
		/// </summary>
		private string getRestartOptions()
		{
			System.Data.DataSet objDataSet = null;
			int intRestartSetting = 0;
			string strRestartSettings = "";
			try {
				objDataSet = new System.Data.DataSet();
				objDataSet = GetClientRestartOptions();

				foreach (DataRow dr in objDataSet.Tables[0].Rows) {
					intRestartSetting = Convert.ToInt32(dr["RESTART_CLIENT"].ToString());
					strRestartSettings = strRestartSettings + intRestartSetting.ToString() + Strings.Chr(11) + dr["DAILY_WEEKLY"].ToString() + Strings.Chr(11) + dr["START_TIME"].ToString() + Strings.Chr(11);
				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDataSet = null;
			}
			return strRestartSettings;
		}
		/// <summary>
		/// Sends the same restart options to every computer listed by
		/// Config.g_objCompUser.GetAllConnectedComputers. The options are read once before the
		/// loop, so all clients receive one snapshot. Each message is separator, "CWRE", separator,
		/// "CRO", separator, then the option fields, sent with the tag "CWRE" through
		/// Config.g_objData.sendToClient. An exception while sending to one computer ends the loop,
		/// so the computers after it receive nothing.
		/// </summary>
		public void ProcessRestartOptions()
		{
			string strReqdValues = "";
			string strTargetClient = "";
			System.Data.DataTable objData = null;
			string strRestartOptions = "";
			try {
				compUser objComputers = new compUser();
				strRestartOptions = getRestartOptions();

				objData = Config.g_objCompUser.GetAllConnectedComputers();
				for (int i = 0; i <= objData.Rows.Count - 1; i++) {
					strReqdValues = Strings.Chr(11) + "CWRE" + Strings.Chr(11) + "CRO" + Strings.Chr(11);

					strTargetClient = Convert.ToString(objData.Rows[i]["COMPUTER_NAME"]);

					strReqdValues = strReqdValues + strRestartOptions;
					Config.g_objData.sendToClient(strTargetClient, strReqdValues, "CWRE");
					strReqdValues = "";
				}
			} catch (System.Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objData = null;
			}
		}
		/// <summary>
		/// Builds the same message as ProcessRestartOptions and sends it to the one named computer
		/// only; errors are logged.
		/// </summary>
		public void ProcessRefershRestartOptions(string strComputerName)
		{
			string strReqdValues = "";
			string strRestartOptions = "";
			compUser objCompUser = null;
			try {
				objCompUser = new compUser();
				strRestartOptions = getRestartOptions();

				strReqdValues = Strings.Chr(11) + "CWRE" + Strings.Chr(11) + "CRO" + Strings.Chr(11);
				strReqdValues = strReqdValues + strRestartOptions;

				Config.g_objData.sendToClient(strComputerName, strReqdValues, "CWRE");
				strReqdValues = "";
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}
		/// <summary>
		/// Returns the data set from SETTINGS_GET_BACKUP_SCH; as with the restart options, only
		/// FormatException is caught, leaving an empty DataSet, and other errors reach the caller.
		/// </summary>
		public DataSet GetBackupSchedulerDetails()
		{
			 System.Data.DataSet objDataSet = null;
			 cwDB objDB;
			 obviTor objParamDataTable;
			try {
				 objDataSet = new System.Data.DataSet();
				 objDB = new cwDB();
				 objParamDataTable = new obviTor();

				objDataSet = objDB.SearchStoredProcedure("SETTINGS_GET_BACKUP_SCH", objParamDataTable);
			} catch (System.FormatException objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDB = null;
				objParamDataTable = null;
			}
			return objDataSet;
		}
		/// <summary>
		/// Returns the time from SETTINGS_GET_NEXT_BCK_LAST_SCH, or DateTime.MinValue when the
		/// database returns DBNull. The result is unboxed straight to DateTime, so the procedure
		/// must return a date value; only FormatException is caught here.
		/// </summary>
		public DateTime getBackupScheduleTime()
		{
			DateTime dtTime= DateTime.MinValue;
			cwDB objDB;
			obviTor objParamDataTable;
			object retVal =null;
			try {
				objDB = new cwDB();
				objParamDataTable = new obviTor();
				retVal = objDB.ExecuteStoredProcedureScalar("SETTINGS_GET_NEXT_BCK_LAST_SCH", objParamDataTable);
				if ((retVal != System.DBNull.Value))
				{
					dtTime = (DateTime)retVal;
				}
			} catch (System.FormatException objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + "\r\n" + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDB = null;
				objParamDataTable = null;
			}
			return dtTime;
		}
		/// <summary>
		/// Stores the next scheduled backup time in Config.g_BackupSCH_Time, reading it through
		/// getBackupScheduleTime. Example: a start time of 02:00 today read at 09:00 becomes 02:00
		/// tomorrow, while read at 01:00 it stays today. DateTime.MinValue, returned when the
		/// database has no time, is stored unchanged.
		/// </summary>
		public void setNextBackupScheduleTime()
		{
			try {
				System.DateTime nextBackupSCHTime = new System.DateTime();
				nextBackupSCHTime = getBackupScheduleTime();
				// The start time comes back on today's date; once it has passed, the next run is tomorrow.
				if (nextBackupSCHTime != DateTime.MinValue && nextBackupSCHTime <= DateTime.Now) {
					nextBackupSCHTime = nextBackupSCHTime.AddDays(1);
				}
				Config.g_BackupSCH_Time = nextBackupSCHTime;
			} catch (System.FormatException objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + "\r\n" + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}
		/// <summary>
		/// Records now as the last scheduled backup time through SETTINGS_SET_BACKUP_LAST_SCH. The
		/// time is passed as a string formatted in the current culture; ProcessDatabaseBackups
		/// reads LAST_SCH_TIME back through ToString and Convert.ToDateTime, so both sides depend
		/// on the same date format.
		/// </summary>
		public void UpdateLastBackupSCHTime()
		{
			cwDB objDB = null;
			obviTor objDataTable = null;
			try {
				objDB = new cwDB();
				objDataTable = new obviTor();
				objDataTable.InsertParam("@LAST_SCH_TIME", DateTime.Now.ToString());
				objDB.ExecuteStoredProcedure("SETTINGS_SET_BACKUP_LAST_SCH", objDataTable);
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + "\r\n" + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objDB = null;
				objDataTable = null;
			}
		}
		/// <summary>
		/// Turns a weekday bit mask into DayOfWeek numbers as strings, bit 0 giving "0" for Sunday
		/// through bit 6 giving "6" for Saturday, matching the Convert.ToInt32(DayOfWeek) text that
		/// ProcessDatabaseBackups looks up. Example: 0x22 (34) gives "1" and "5", Monday and
		/// Friday. Higher bits are ignored and 0 gives an empty list.
		/// </summary>
		private ArrayList GetWeekdaysList(int intVal)
		{
			ArrayList retVal = null;
			try {
				retVal = new ArrayList();
				if (Convert.ToBoolean(intVal & 0x01)) {
					retVal.Add("0");
				}
				if (Convert.ToBoolean(intVal & 0x02)) {
					retVal.Add("1");
				}
				if (Convert.ToBoolean(intVal & 0x04)) {
					retVal.Add("2");
				}
				if (Convert.ToBoolean(intVal & 0x08)) {
					retVal.Add("3");
				}
				if (Convert.ToBoolean(intVal & 0x10)) {
					retVal.Add("4");
				}
				if (Convert.ToBoolean(intVal & 32)) {
					retVal.Add("5");
				}
				if (Convert.ToBoolean(intVal & 64)) {
					retVal.Add("6");
				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return retVal;
		}
		/// <summary>
		/// Turns a month bit mask into month numbers as strings, bit 0 giving "1" for January
		/// through bit 11 giving "12", to match the DateTime.Now.Month text. Example: 2049 (0x801)
		/// gives "1" and "12". Higher bits are ignored.
		/// </summary>
		private ArrayList GetMonthsList(int monthsNo)
		{
			ArrayList retVal = null;
			try {
				retVal = new ArrayList();
				if (Convert.ToBoolean(monthsNo & 0x01)) {
					retVal.Add("1");
				}
				if (Convert.ToBoolean(monthsNo & 0x02)) {
					retVal.Add("2");
				}
				if (Convert.ToBoolean(monthsNo & 0x04)) {
					retVal.Add("3");
				}
				if (Convert.ToBoolean(monthsNo & 0x08)) {
					retVal.Add("4");
				}
				if (Convert.ToBoolean(monthsNo & 0x10)) {
					retVal.Add("5");
				}
				if (Convert.ToBoolean(monthsNo & 32)) {
					retVal.Add("6");
				}
				if (Convert.ToBoolean(monthsNo & 64)) {
					retVal.Add("7");
				}
				if (Convert.ToBoolean(monthsNo & 128)) {
					retVal.Add("8");
				}
				if (Convert.ToBoolean(monthsNo & 256)) {
					retVal.Add("9");
				}
				if (Convert.ToBoolean(monthsNo & 512)) {
					retVal.Add("10");
				}
				if (Convert.ToBoolean(monthsNo & 1024)) {
					retVal.Add("11");
				}
				if (Convert.ToBoolean(monthsNo & 2048)) {
					retVal.Add("12");
				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return retVal;
		}
		/// <summary>
		/// Decides whether a scheduled database backup is due and, if so, runs BackupDatabase and
		/// records the time. Settings come from GetBackupSchedulerDetails; with several rows the
		/// last row's values win, and with no rows ENABLE_SCH stays 0 so nothing runs.
		/// DAILY_WEEKLY_MONTHLY picks the rule: 1 backs up on every call with no last-run check, 2
		/// uses the weekday mask and 3 the month mask held in WEEKDAYS_MONTHS. Any other value, or
		/// ENABLE_SCH other than 1, skips the backup.
		/// </summary>
		public void ProcessDatabaseBackups()
		{
			System.Data.DataSet objSchdlSettings = null;
			int intEnableSCH =0;
			int intFreqSCH = 0;
			int intTimeValSCH = 0;
			DateTime? dtLastSCHTime = DateTime.MinValue;
			bool blnProceedBackup = false;
			ArrayList weekdaysList = null;
			ArrayList monthsList = null;

			try {
				weekdaysList = new ArrayList();
				monthsList = new ArrayList();

				objSchdlSettings = new System.Data.DataSet();
				objSchdlSettings = GetBackupSchedulerDetails();
				foreach (DataRow dr in objSchdlSettings.Tables[0].Rows) {
					intEnableSCH = Convert.ToInt32(dr["ENABLE_SCH"].ToString());
					intFreqSCH = Convert.ToInt32(dr["DAILY_WEEKLY_MONTHLY"].ToString());
					intTimeValSCH = Convert.ToInt32(dr["WEEKDAYS_MONTHS"].ToString());
					if (dr["LAST_SCH_TIME"].ToString() != "") {
						dtLastSCHTime = Convert.ToDateTime(dr["LAST_SCH_TIME"].ToString());
					}
					// Config.db_backup_path is overwritten from the settings on every call, before
					// the enable flag is checked.
					Config.db_backup_path = dr["BACKUP_PATH"].ToString();
				}
				if (intEnableSCH == 1) {
					if (intFreqSCH == 1) {
						blnProceedBackup = true;
					} else if (intFreqSCH == 2) {
						weekdaysList = GetWeekdaysList(intTimeValSCH);
						// An empty LAST_SCH_TIME leaves the MinValue start, so only the weekday is
						// checked. Example: mask 0x22 on a Monday proceeds.
						if (dtLastSCHTime==DateTime.MinValue) {
							if (weekdaysList.Contains(Convert.ToInt32(DateTime.Now.DayOfWeek).ToString())) {
								blnProceedBackup = true;
							}
						} else if (weekdaysList.Contains(Convert.ToInt32(DateTime.Now.DayOfWeek).ToString()) && ((DateTime)dtLastSCHTime).Date != DateTime.Now.Date) {
							// A scheduled weekday runs once: a backup made earlier the same day is
							// not made again.
							blnProceedBackup = true;
						}
					} else if (intFreqSCH == 3) {
						monthsList = GetMonthsList(intTimeValSCH);
						// With no recorded last run, being in a scheduled month is enough to
						// proceed.
						if (dtLastSCHTime == DateTime.MinValue) {
							if (monthsList.Contains(DateTime.Now.Month.ToString()))
							{
								blnProceedBackup = true;
							}
						}else if (monthsList.Contains(DateTime.Now.Month.ToString())) {
							// Both the month number and the year are compared. A last run in March
							// of one year does not block March of the next.
							if (DateTime.Now.Month.ToString() != ((DateTime)dtLastSCHTime).Month.ToString() || DateTime.Now.Year != ((DateTime)dtLastSCHTime).Year) {
								blnProceedBackup = true;
							}
						}
					}
					if (blnProceedBackup) {
						// The backup runs before the time is recorded, and both sit in the same
						// try, so if BackupDatabase throws the last time is not updated and the
						// next call tries again.
						BackupDatabase();
						UpdateLastBackupSCHTime();
					}
				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				objSchdlSettings = null;
				weekdaysList = null;
				monthsList = null;
			}
		}
		/// <summary>
		/// Counts files ending in .CWD in the Backup folder under the application's startup path,
		/// including subfolders; a missing folder gives 0. This path is fixed here and does not
		/// read Config.db_backup_path.
		/// </summary>
		public int getBackupFilesCount()
		{
			string[] backupFilesList=null;
			int intFileCount = 0;
			string strBAckUpPath = System.Windows.Forms.Application.StartupPath + "\\Backup\\";
			try {
				if (Directory.Exists(strBAckUpPath)) {
					backupFilesList = Directory.GetFiles(strBAckUpPath, "*.CWD", SearchOption.AllDirectories);
					intFileCount = backupFilesList.Length;
				}
			} catch (Exception objException) {
				clsLogToFile.WriteFile("" + Marshal.GetHRForException(objException) + ": " + objException.Message + Environment.NewLine + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return intFileCount;
		}
	}

}
