/*
 * Builds and sends the registration (REG) and licence (LCM) messages that clients ask for, and
 * reads licence, mode and usage figures through stored procedures. It also gives licences to newly
 * seen computers and users, relays client log requests, and stores and reads a subscription key
 * and its date in the registry. The REG reply flows from SendRegistrationDetailsToClient through
 * getRegistrationDetails into getRegistrationString or getContentSubscriptionString, which read
 * getRegistrationDaysLeft or getContentFilterDaysLeft. The licence grant flows from
 * SetNewComputerFeatures or SetNewUserFeatures through getNewLicence, GetUsedLicenseCount and
 * getLicenceCount. Each database helper creates its own cwDB and obviTor per call, so the only
 * shared state is the Config globals. Some helpers log and rethrow on error, while others log and
 * return a default, so a failure stops some callers and shows up as zero or empty in others.
 */
using System;
using System.Data;
using System.Net.Sockets;
using Microsoft.Win32;

namespace QuavaTia
{
	public partial class cwFunc
	{

		#region Registration

		/// <summary>
		/// Sends the REG reply to the named computer. When the computer has an ID, the reply is the
		/// header followed by the descriptor count and descriptors from getRegistrationDetails.
		/// Errors are logged and rethrown, so nothing is sent when any step fails.
		/// </summary>
		public void SendRegistrationDetailsToClient(string strComputerName)
		{

			string strSnd = "";
			string strComputerID = "";
			strSnd = Microsoft.VisualBasic.Strings.Chr(11) + "CWRE" + Microsoft.VisualBasic.Strings.Chr(11) + "REG" + Microsoft.VisualBasic.Strings.Chr(11);

			try
			{
				strComputerID = Config.g_objCompUser.GetComputerID(strComputerName);
				// An empty ID still sends the bare header, so the client gets a reply that carries
				// no registration fields.
				if (strComputerID != "")
				{
					strSnd = strSnd + getRegistrationDetails(strComputerID);
				}
				Config.g_objData.sendToClient(strComputerName, strSnd, "CWRE");
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}

		}

		/// <summary>
		/// Sends the LCM reply: the AP, BC, BR and PM flags, then a subscription flag, each
		/// followed by Config.g_char. An unknown computer (empty ID) gets the header alone. Errors
		/// are logged and rethrown.
		/// </summary>
		public void SendLicDetailsToClient(string strComputerName)
		{
			short intAPLic = 0;
			short intBCLic = 0;
			short intBRLic = 0;
			short intPMLic = 0;

			int intIsSubscribed = 0;

			compUser objUser = null;

			string strComputerID = "";
			string strSnd = "";
			strSnd = Microsoft.VisualBasic.Strings.Chr(11) + "CWRE" + Microsoft.VisualBasic.Strings.Chr(11) + "LCM" + Microsoft.VisualBasic.Strings.Chr(11);

			try
			{
				// This fresh compUser is used only for ContentSubscriptionExist, while the ID
				// lookup goes through the shared Config.g_objCompUser.
				objUser = new compUser();
				strComputerID = Config.g_objCompUser.GetComputerID(strComputerName);
				if (strComputerID != "")
				{
					// GetNewLcmDetails fills the four flags by ref. Any flag it does not set stays
					// at its initial 0.
					GetNewLcmDetails(strComputerID, ref intAPLic, ref intBCLic, ref intBRLic, ref intPMLic);

					// The subscription flag is 1 only when a content subscription exists and the
					// BC flag is exactly 1. For example, BC 1 with no subscription gives 0, and a
					// subscription with BC 0 also gives 0.
					if (objUser.ContentSubscriptionExist() == true)
					{
						if (intBCLic == 1)
						{
							intIsSubscribed = 1;
						}
						else
						{
							intIsSubscribed = 0;
						}
					}
					else
					{
						intIsSubscribed = 0;
					}

					// Example: AP 1, BC 1, BR 0, PM 0 and subscribed 1 give the header followed by
					// 1,1,0,0,1, each value followed by Config.g_char.
					strSnd = strSnd + intAPLic.ToString() + Config.g_char + intBCLic.ToString() + Config.g_char + intBRLic.ToString() + Config.g_char + intPMLic.ToString() + Config.g_char + intIsSubscribed.ToString() + Config.g_char;
				}
				Config.g_objData.sendToClient(strComputerName, strSnd, "CWRE");
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
			finally
			{
				objUser = null;
			}

		}

		/// <summary>
		/// Builds the REG body as the descriptor count, Chr(11), then the descriptors. Within each
		/// row of getComputerFeatures, a 1 in AP, BC, BR or PM adds a descriptor for solution code
		/// 0, 1, 2 or 3, in that order. BC adds code 4 as well when ContentFilterSubscriptionExist
		/// is true. Errors are logged and rethrown.
		/// </summary>
		public string getRegistrationDetails(string strComputerID)
		{

			DataTable objDT = null;
			string strSendLicDetail = "";
			int intDescriptorCount = 0;
			string getRegistrationStr = "";
			string strMessage = "";


			try
			{
				objDT = getComputerFeatures(strComputerID);
				// Every row is scanned and nothing resets between rows, so with several rows the
				// count and the descriptors add up across all of them.
				for (int i = 0; i <= objDT.Rows.Count - 1; i++)
				{

					if (Convert.ToInt32(objDT.Rows[i]["AP"]) == 1)
					{
						// The count rises for each column that holds 1, even when
						// getRegistrationString returns an empty string because
						// REGISTRATION_GET_DAYS had no row for that code.
						intDescriptorCount = intDescriptorCount + 1;

						strSendLicDetail = "0";
						getRegistrationStr = getRegistrationStr + getRegistrationString(strSendLicDetail);

					}

					if (Convert.ToInt32(objDT.Rows[i]["BC"]) == 1)
					{
						intDescriptorCount = intDescriptorCount + 1;

						strSendLicDetail = "1";
						getRegistrationStr = getRegistrationStr + getRegistrationString(strSendLicDetail);

					}

					if (Convert.ToInt32(objDT.Rows[i]["BR"]) == 1)
					{
						intDescriptorCount = intDescriptorCount + 1;

						strSendLicDetail = "2";
						getRegistrationStr = getRegistrationStr + getRegistrationString(strSendLicDetail);

					}

					if (Convert.ToInt32(objDT.Rows[i]["PM"]) == 1)
					{
						intDescriptorCount = intDescriptorCount + 1;

						strSendLicDetail = "3";
						getRegistrationStr = getRegistrationStr + getRegistrationString(strSendLicDetail);

					}

					// BC is tested again here so that the content filter descriptor (code 4) comes
					// after the PM descriptor, keeping the codes in ascending order.
					if (Convert.ToInt32(objDT.Rows[i]["BC"]) == 1)
					{

						//content filter check
						if (ContentFilterSubscriptionExist() == true)
						{
							intDescriptorCount = intDescriptorCount + 1;

							strSendLicDetail = "4";

							getRegistrationStr = getRegistrationStr + getContentSubscriptionString(strSendLicDetail);
						}

					}
				}

				// Example: AP 1 and BC 1 with a content filter subscription give "3", Chr(11),
				// then the descriptors for codes 0, 1 and 4.
				strMessage = Convert.ToString(intDescriptorCount) + Microsoft.VisualBasic.Strings.Chr(11) + getRegistrationStr;

			}

			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}

			finally
			{
				objDT = null;
			}
			return strMessage;

		}

		/// <summary>
		/// Returns one descriptor for the content filter from CF_REGISTRATION_GET_DAYS. It holds
		/// the code, MODE_OF_LICENCE, the decrypted NO_OF_LICENCE, the decrypted DAYS_MORE and
		/// VERSION, each followed by Chr(11). Unlike getRegistrationString, errors are only logged,
		/// so the caller gets "" and the REG reply is still sent.
		/// </summary>
		public string getContentSubscriptionString(string strSolution)
		{

			DataTable objDT = null;
			string strResult = "";


			try
			{
				objDT = getContentFilterDaysLeft();

				for (int i = 0; i <= objDT.Rows.Count - 1; i++)
				{
					// Each row replaces strResult rather than appending to it, so only the last
					// row's descriptor is returned. With no rows the result is "".
					strResult = strSolution + Microsoft.VisualBasic.Strings.Chr(11) + Convert.ToString(objDT.Rows[i]["MODE_OF_LICENCE"]) + Microsoft.VisualBasic.Strings.Chr(11) + Config.g_objCrypto.DecryptString(Convert.ToString(objDT.Rows[i]["NO_OF_LICENCE"])) + Microsoft.VisualBasic.Strings.Chr(11) + Config.g_objCrypto.DecryptString(Convert.ToString(objDT.Rows[i]["DAYS_MORE"])) + Microsoft.VisualBasic.Strings.Chr(11) + Convert.ToString(objDT.Rows[i]["VERSION"]) + Microsoft.VisualBasic.Strings.Chr(11);
				}

				objDT = null;
			}

			catch (Exception ex)
			{

				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objDT = null;
			}

			return strResult;

		}

		/// <summary>
		/// Builds the same five-field descriptor as getContentSubscriptionString, from the
		/// REGISTRATION_GET_DAYS rows for this solution code. The last row wins, and no rows give
		/// "". Errors are logged and rethrown, which stops getRegistrationDetails and the send.
		/// </summary>
		public string getRegistrationString(string strSolution)
		{

			DataTable objDT = null;
			string strResult = "";


			try
			{
				objDT = getRegistrationDaysLeft(strSolution);

				for (int i = 0; i <= objDT.Rows.Count - 1; i++)
				{
					strResult = strSolution + Microsoft.VisualBasic.Strings.Chr(11) + Convert.ToString(objDT.Rows[i]["MODE_OF_LICENCE"]) + Microsoft.VisualBasic.Strings.Chr(11) + Config.g_objCrypto.DecryptString(Convert.ToString(objDT.Rows[i]["NO_OF_LICENCE"])) + Microsoft.VisualBasic.Strings.Chr(11) + Config.g_objCrypto.DecryptString(Convert.ToString(objDT.Rows[i]["DAYS_MORE"])) + Microsoft.VisualBasic.Strings.Chr(11) + Convert.ToString(objDT.Rows[i]["VERSION"]) + Microsoft.VisualBasic.Strings.Chr(11);
				}

				objDT = null;
			}

			catch (Exception ex)
			{

				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}

			finally
			{
				objDT = null;
			}

			return strResult;

		}

		/// <summary>
		/// Returns true only when the last REGISTRATION_GET_DAYS row for the solution has a
		/// DAYS_MORE that decrypts to 9999. No rows give false. Any exception, including a
		/// decrypted value that is not a number, also gives false and is not logged.
		/// </summary>
		public bool CheckPermanentRegistration(int intSolution)
		{
			DataTable objDT = null;
			cwDB objCwDB = null;
			obviTor objObviTor = null;
			bool blnIsCheck = false;
			int intDays = 0;

			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();

				objObviTor.InsertParam("@SOLUTION", Convert.ToString(intSolution));

				objDT = objCwDB.SearchStoredProcedureDataTable("REGISTRATION_GET_DAYS", objObviTor);

				for (int i = 0; i <= objDT.Rows.Count - 1; i++)
				{
					// Each row overwrites blnIsCheck, so an earlier row that matched 9999 is lost
					// if a later row does not.
					intDays = Convert.ToInt32(Config.g_objCrypto.DecryptString(Convert.ToString(objDT.Rows[i]["DAYS_MORE"])));

					if (intDays != 9999)
					{
						blnIsCheck = false;
					}
					else
					{
						blnIsCheck = true;
					}
				}

				objDT = null;
			}
			catch (Exception)
			{
				objDT = null;
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
				objDT = null;
			}


			return blnIsCheck;
		}

		/// <summary>
		/// Runs CF_REGISTRATION_GET_DAYS with an empty parameter set and returns its table.
		/// Exceptions propagate to the caller.
		/// </summary>
		public DataTable getContentFilterDaysLeft()
		{

			DataTable objDT = null;
			cwDB objCwDB = null;
			obviTor objObviTor = null;

			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();

				objDT = objCwDB.SearchStoredProcedureDataTable("CF_REGISTRATION_GET_DAYS", objObviTor);

			}
			catch (Exception ex)
			{
				objDT = null;
				throw ex;
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}


			return objDT;

		}

		public DataTable getRegistrationDaysLeft(string strSolution)
		{

			DataTable objDT = null;
			cwDB objCwDB = null;
			obviTor objObviTor = null;

			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();

				objObviTor.InsertParam("@SOLUTION", strSolution);

				objDT = objCwDB.SearchStoredProcedureDataTable("REGISTRATION_GET_DAYS", objObviTor);

			}
			catch (Exception ex)
			{
				objDT = null;
				throw ex;
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}


			return objDT;

		}
		#endregion Registration

		#region Computer

		/// <summary>
		/// Returns the SETTINGS_GET_CLIENT_INFO table. On error it logs and returns null, so
		/// callers must handle a null table.
		/// </summary>
		public DataTable getClientHandShakeInfo()
		{
			DataTable objDT = null;
			cwDB objCwDB = null;
			obviTor objObviTor = null;

			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();

				objDT = objCwDB.SearchStoredProcedureDataTable("SETTINGS_GET_CLIENT_INFO", objObviTor);
			}
			catch (Exception ex)
			{
				objDT = null;
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}

			return objDT;
		}

		#endregion Computer

		#region Feaures


		/// <summary>
		/// Returns the decrypted licence count for a solution code. Convert.ToString turns a null
		/// or DBNull scalar into "", which maps to 0. A value that does not decrypt to an integer
		/// is logged and rethrown, which stops SetNewComputerFeatures before it writes anything.
		/// </summary>
		public int getLicenceCount(int intSolution)
		{
			cwDB objCwDB = null;
			obviTor objObviTor = null;
			string strCount = "";
			int intCount = 0;
			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();
				objObviTor.InsertParam("@SOLUTION", Convert.ToString(intSolution));
				strCount = Convert.ToString(objCwDB.ExecuteStoredProcedureScalar("REGISTRATION_GET_LICENCE_COUNT", objObviTor));

				if (strCount != "")
				{
					intCount = Convert.ToInt32(Config.g_objCrypto.DecryptString(strCount));
				}
				else
				{
					intCount = 0;
				}
			}

			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}

			return intCount;
		}

		/// <summary>
		/// Returns the REGISTRATION_GET_MODE scalar as an int. A null scalar converts to 0. A
		/// DBNull or a non-numeric value throws, is logged, and also gives 0, so a failed lookup
		/// reads as mode 0.
		/// </summary>
		public int GetModeOfLicense(int intSolution)
		{
			cwDB objCwDB = null;
			obviTor objObviTor = null;
			int intMode = 0;

			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();
				objObviTor.InsertParam("@SOLUTION", Convert.ToString(intSolution));
				intMode = Convert.ToInt32(objCwDB.ExecuteStoredProcedureScalar("REGISTRATION_GET_MODE", objObviTor));
			}

			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}

			return intMode;
		}

		/// <summary>
		/// Mode 1 counts usage per user through USER_FEATURES_GET_COUNT, and any other mode counts
		/// per computer of the given type. Both inner helpers log and return 0 on error, so a
		/// failure reads as no licences used.
		/// </summary>
		public int GetUsedLicenseCount(int intComputerType, int intSolution)
		{
			int intUsedLicCount = 0;

			try
			{
				if (GetModeOfLicense(intSolution) == 1)
				{
					intUsedLicCount = GetUsedTerminalLicCount(intSolution);
				}
				else
				{
					intUsedLicCount = getComputerFeatureCount(intComputerType, intSolution);
				}
			}

			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			return intUsedLicCount;
		}

		/// <summary>
		/// Returns the USER_FEATURES_GET_COUNT scalar for the solution code, or 0 after logging on
		/// error.
		/// </summary>
		public int GetUsedTerminalLicCount(int intSolution)
		{
			int intUsedLicCount = 0;
			cwDB objCwDB = null;
			obviTor objObviTor = null;

			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();

				objObviTor.InsertParam("@SOLUTION", Convert.ToString(intSolution));

				intUsedLicCount = Convert.ToInt32(objCwDB.ExecuteStoredProcedureScalar("USER_FEATURES_GET_COUNT", objObviTor));
			}

			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}

			return intUsedLicCount;
		}

		/// <summary>
		/// Returns the COMPUTER_FEATURES_GET_COUNT_PC scalar for the computer type and solution
		/// code, or 0 after logging on error.
		/// </summary>
		public int getComputerFeatureCount(int intComputerType, int intSolution)
		{
			cwDB objCwDB = null;
			obviTor objObviTor = null;
			int intCount = 0;

			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();
				objObviTor.InsertParam("@COMPUTER_TYPE", Convert.ToString(intComputerType));
				objObviTor.InsertParam("@SOLUTION", Convert.ToString(intSolution));
				intCount = Convert.ToInt32(objCwDB.ExecuteStoredProcedureScalar("COMPUTER_FEATURES_GET_COUNT_PC", objObviTor));
			}

			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}

			return intCount;
		}

		/// <summary>
		/// Writes the four licence flags for a computer through COMPUTER_FEATURES_SET_ID. Errors
		/// are rethrown without being logged here.
		/// </summary>
		public void UpdateComputerFeatures(int intComputerID, int intAPLicCount, int intBCLicCount, int intBRLicCount, int intPMLicCount)
		{
			cwDB objCwDB = null;
			obviTor objObviTor = null;

			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();

				objObviTor.InsertParam("@COMPUTER_ID", Convert.ToString(intComputerID));
				objObviTor.InsertParam("@AP_LICENCE_COUNT", Convert.ToString(intAPLicCount));
				objObviTor.InsertParam("@BC_LICENCE_COUNT", Convert.ToString(intBCLicCount));
				objObviTor.InsertParam("@BR_LICENCE_COUNT", Convert.ToString(intBRLicCount));
				objObviTor.InsertParam("@PM_LICENCE_COUNT", Convert.ToString(intPMLicCount));

				objCwDB.ExecuteStoredProcedure("COMPUTER_FEATURES_SET_ID", objObviTor);

			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}
		}

		/// <summary>
		/// Writes the AP, BC and BR flags for a user. Errors are logged and not rethrown, so the
		/// caller cannot tell that the write failed.
		/// </summary>
		public void UpdateUserFeatures(int intUserID, int intAPLicCount, int intBCLicCount, int intBRLicCount)
		{
			cwDB objCwDB = null;
			obviTor objObviTor = null;

			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();

				objObviTor.InsertParam("@USER_ID", Convert.ToString(intUserID));
				objObviTor.InsertParam("@AP_LICENCE_COUNT", Convert.ToString(intAPLicCount));
				objObviTor.InsertParam("@BC_LICENCE_COUNT", Convert.ToString(intBCLicCount));
				objObviTor.InsertParam("@BR_LICENCE_COUNT", Convert.ToString(intBRLicCount));
				objCwDB.ExecuteStoredProcedure("USER_FEATURES_SET_ID", objObviTor);
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}
		}

		/// <summary>
		/// Returns true only when UNMANAGED_COMPUTER_EXIST returns exactly 1 for the trimmed name.
		/// A count of 0 or 2 gives false. Errors are logged and rethrown.
		/// </summary>
		public bool CheckUnManagedComputer(string strComputerName)
		{
			cwDB objCwDB = null;
			obviTor objObviTor = null;
			int intCount = 0;
			bool blnIsExist = false;
			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();
				objObviTor.InsertParam("@COMPUTER_NAME", strComputerName.Trim());

				intCount = Convert.ToInt32(objCwDB.ExecuteStoredProcedureScalar("UNMANAGED_COMPUTER_EXIST", objObviTor));

				if (intCount == 1)
				{
					blnIsExist = true;
				}
				else
				{
					blnIsExist = false;
				}
			}

			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}

			return blnIsExist;
		}

		/// <summary>
		/// The name is passed untrimmed here, unlike in CheckUnManagedComputer and GetComputerID.
		/// </summary>
		public void RemoveUnManagedComputer(string strComputerName)
		{
			cwDB objCwDB = null;
			obviTor objObviTor = null;
			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();

				objObviTor.InsertParam("@COMPUTER_NAME", strComputerName);
				objCwDB.ExecuteStoredProcedure("UNMANAGED_COMPUTER_REMOVE", objObviTor);
			}

			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}
		}

		/// <summary>
		/// Applies the unmanaged entry for the name to the computer ID through
		/// COMPUTER_FEATURES_SET_UNMANAGED. Errors are logged only.
		/// </summary>
		public void UpdateUnManagedComputerFeatures(string strComputerName, int intComputerID)
		{
			cwDB objCwDB = null;
			obviTor objObviTor = null;
			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();

				objObviTor.InsertParam("@COMPUTER_NAME", strComputerName);
				objObviTor.InsertParam("@COMPUTER_ID", Convert.ToString(intComputerID));
				objCwDB.ExecuteStoredProcedure("COMPUTER_FEATURES_SET_UNMANAGED", objObviTor);

			}

			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}
		}

		/// <summary>
		/// Returns the COMPUTER_GET_COMPID value for the trimmed name. An empty result gives 0. A
		/// null scalar throws on ToString and is logged, which also gives 0.
		/// </summary>
		public int GetComputerID(string strComputerName)
		{
			int intReturn = 0;
			cwDB objCwDb = null;
			obviTor objObviTor = null;
			try
			{
				objCwDb = new cwDB();
				objObviTor = new obviTor();

				objObviTor.InsertParam("@COMPUTER_NAME", strComputerName.Trim());

				string temp = objCwDb.ExecuteStoredProcedureScalar("COMPUTER_GET_COMPID", objObviTor).ToString();

				// DBNull.ToString() returns an empty string, so a DBNull result takes this branch
				// and gives 0.
				if (temp.ToString() == string.Empty)
				{
					intReturn = 0;
				}
				else
				{
					intReturn = Convert.ToInt32(temp);
				}

			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objCwDb = null;
				objObviTor = null;
			}

			return intReturn;
		}

		/// <summary>
		/// Writes the four INC flags for a computer through COMPUTER_FEATURES_SET_INC. Errors are
		/// logged only.
		/// </summary>
		public void UpdateINCFeatures(int intComputerID, int intINC_AP, int intINC_BC, int intINC_BR, int intINC_PM)
		{
			cwDB objCwDB = null;
			obviTor objObviTor = null;

			try
			{
				objCwDB = new cwDB();
				objObviTor = new obviTor();

				objObviTor.InsertParam("@COMPUTER_ID", Convert.ToString(intComputerID));
				objObviTor.InsertParam("@INC_AP", Convert.ToString(intINC_AP));
				objObviTor.InsertParam("@INC_BC", Convert.ToString(intINC_BC));
				objObviTor.InsertParam("@INC_BR", Convert.ToString(intINC_BR));
				objObviTor.InsertParam("@INC_PM", Convert.ToString(intINC_PM));

				objCwDB.ExecuteStoredProcedure("COMPUTER_FEATURES_SET_INC", objObviTor);

			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objCwDB = null;
				objObviTor = null;
			}
		}

		/// <summary>
		/// A computer that connects for the first time gets the modules an operator set for it by
		/// name before it was managed (its unmanaged row, then removed); else a licence of each
		/// module while the registration has licences left, and a registered module with none
		/// left is marked incompatible (INC) and the consoles are told: computer ID, INC of AP,
		/// BC, BR and PM. An install without a registration has no licences to give.
		/// </summary>
		public void SetNewComputerFeatures(string strComputerName, int intComputerID)
		{
			// Both arrays are indexed by solution code: 0 AP, 1 BC, 2 BR, 3 PM.
			int[] arrLic = new int[4];
			int[] arrINC = new int[4];
			string strChr = Microsoft.VisualBasic.Strings.Chr(11).ToString();
			if (CheckUnManagedComputer(strComputerName))
			{
				UpdateUnManagedComputerFeatures(strComputerName, intComputerID);
				RemoveUnManagedComputer(strComputerName);
				// Returning here skips the licence grant, the INC write and the console broadcast.
				return;
			}
			for (int intSolution = 0; intSolution < 4; intSolution++)
			{
				arrLic[intSolution] = getNewLicence(intSolution);
				// getNewLicence returns 0 or 1, so the INC flag is the opposite of the grant when
				// licences are registered. Example: count 5 with 5 used gives a grant of 0 and INC
				// 1. A count of 0 gives INC 0 whatever the grant.
				arrINC[intSolution] = getLicenceCount(intSolution) > 0 ? 1 - arrLic[intSolution] : 0;
			}
			// UpdateComputerFeatures rethrows, so a failed write skips the INC write and the
			// broadcast.
			UpdateComputerFeatures(intComputerID, arrLic[0], arrLic[1], arrLic[2], arrLic[3]);
			UpdateINCFeatures(intComputerID, arrINC[0], arrINC[1], arrINC[2], arrINC[3]);
			// string.Join resolves to its IEnumerable<int> overload here, joining the four
			// numbers. Example: computer 42 with INC 0,1,0,0 sends Chr(11), g_strCWmsg, Chr(11),
			// INC, Chr(11), 42, Chr(11), 0, Chr(11), 1, Chr(11), 0, Chr(11), 0, Chr(11).
			Config.g_dTS.refreshAllConsole(strChr + Config.g_strCWmsg + strChr + "INC" + strChr + intComputerID + strChr + string.Join(strChr, arrINC) + strChr);
		}

		/// <summary>
		/// A user at its first log-on gets a licence of each module licensed per user (mode 1)
		/// while the registration has licences left.
		/// </summary>
		public void SetNewUserFeatures(int intUserID)
		{
			// Only codes 0 to 2 (AP, BC, BR) are assigned per user, matching the three flags
			// UpdateUserFeatures writes.
			int[] arrLic = new int[3];
			for (int intSolution = 0; intSolution < 3; intSolution++)
			{
				// A module not in mode 1 gets 0 without any count being queried.
				arrLic[intSolution] = GetModeOfLicense(intSolution) == 1 ? getNewLicence(intSolution) : 0;
			}
			UpdateUserFeatures(intUserID, arrLic[0], arrLic[1], arrLic[2]);
		}

		/// <summary>
		/// 1 while the module's licences in use (computer type 2, as the console's Choose Users
		/// counts them) are fewer than its licence count.
		/// </summary>
		private int getNewLicence(int intSolution)
		{
			// Example: 3 used of 5 gives 1, and 5 of 5 gives 0. With an empty count string,
			// getLicenceCount is 0, so nothing is granted.
			return GetUsedLicenseCount(2, intSolution) < getLicenceCount(intSolution) ? 1 : 0;
		}

		#endregion Feaures

		#region Miscellaneous

		/// <summary>
		/// Reads the computer ID, action and log type from fields 3, 4 and 5 of strData. It then
		/// sends the request to that computer only when a connected name is found. A non-numeric ID
		/// or log type throws, is logged, and nothing is sent.
		/// </summary>
		public void processClientLog(string strData, string strEndpoint)
		{

			string strComputerName = null;
			string strComputerID = null;
			int intComputerID = 0;
			string strMessage = null;
			string strAction = "";
			int intLogType = 0;


			try
			{
				strComputerID = Microsoft.VisualBasic.Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				intComputerID = Convert.ToInt32(strComputerID);
				strAction = Microsoft.VisualBasic.Strings.Trim(Config.g_objData.getDataAt(strData, 4));
				intLogType = Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
				// The relayed message carries the request's module and tag (CWRE VCL for the client
				// log, GALTEREN VUL for the upload log), the requesting endpoint, the action and
				// the log type, each delimited by Chr(11).
				strMessage = Microsoft.VisualBasic.Strings.Chr(11) + Config.g_objData.getDataAt(strData, 1) + Microsoft.VisualBasic.Strings.Chr(11) + Config.g_objData.getDataAt(strData, 2) + Microsoft.VisualBasic.Strings.Chr(11) + strEndpoint + Microsoft.VisualBasic.Strings.Chr(11) + strAction + Microsoft.VisualBasic.Strings.Chr(11) + intLogType + Microsoft.VisualBasic.Strings.Chr(11);
				// An ID of 0 leaves the name null, so nothing is sent.
				if (intComputerID != 0)
				{
					strComputerName = Microsoft.VisualBasic.Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(Convert.ToString(intComputerID)));
				}

				if (!string.IsNullOrEmpty(strComputerName))
				{
					Config.g_objData.sendToClient(strComputerName, strMessage, "CWRE");
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}


		}

		/// <summary>
		/// Tells the computer whose ID is in field 3 to send an RCD reply to the requesting
		/// endpoint. An ID of 0 or a computer that is not connected sends nothing, and parse errors
		/// are only logged.
		/// </summary>
		public void processRCD(string strData, string strEndpoint)
		{

			string strComputerName = null;
			string strComputerID = null;
			int intComputerID = 0;
			string strMessage = null;

			try
			{
				strComputerID = Microsoft.VisualBasic.Strings.Trim(Config.g_objData.getDataAt(strData, 3));
				intComputerID = Convert.ToInt32(strComputerID);

				strMessage = Microsoft.VisualBasic.Strings.Chr(11) + Config.g_strCWmsg + Microsoft.VisualBasic.Strings.Chr(11) + "RCD" + Microsoft.VisualBasic.Strings.Chr(11) + strEndpoint + Microsoft.VisualBasic.Strings.Chr(11);
				if (intComputerID != 0)
				{
					strComputerName = Microsoft.VisualBasic.Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(Convert.ToString(intComputerID)));
				}

				if (!string.IsNullOrEmpty(strComputerName))
				{
					Config.g_objData.sendToClient(strComputerName, strMessage, "CWRE");
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}


		}

		/// <summary>
		/// Field 3 is read as a computer name, not an ID. The whole of strData is forwarded
		/// unchanged to sendToConsole under that name.
		/// </summary>
		public void processClientLogFile(Socket sktCt, string strData)
		{

			string strComputerName = null;
			try
			{
				strComputerName = Config.g_objData.getDataAt(strData, 3);

				if (!string.IsNullOrEmpty(strComputerName))
				{
					Config.g_objData.sendToConsole(strComputerName, strData);
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + System.Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}

		}

		#endregion Miscellaneous

		#region Registry Entries

		/// <summary>
		/// Stores the encrypted install date under a value named by the subscription key in
		/// HKLM\SYSTEM\CurrentControlSet\Control\CFlags. It returns true only if that key already
		/// exists and the write succeeds, because a missing key is not created. Writing the key
		/// requires admin rights, and a denied write is logged and gives false.
		/// </summary>
		public bool StoreUsedSubscriptionKeys(string strSubscriptionKey, DateTime dtInstalledDate)
		{
			Microsoft.Win32.RegistryKey objReg = null;
			bool blnIsSubscriptionKeyUsed = false;

			try
			{

				objReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\CFlags", true);

				if (objReg != null)
				{
					// The date is written with the current culture's ToString, and GetCFlagDate
					// reads it back with Convert.ToDateTime in the current culture, so both must
					// run under the same culture.
					objReg.SetValue(strSubscriptionKey, Config.g_objCrypto.EncryptString(dtInstalledDate.ToString()));
					blnIsSubscriptionKeyUsed = true;
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				objReg = null;
			}

			return blnIsSubscriptionKeyUsed;

		}

		/// <summary>
		/// Returns the decrypted date of the last value under CFlags. A missing key or no values
		/// give default(DateTime). A FormatException stops the loop and keeps whatever date an
		/// earlier value produced.
		/// </summary>
		public DateTime GetCFlagDate()
		{
			Microsoft.Win32.RegistryKey objReg = null;
			string[] keyValues;
			keyValues = null;

			DateTime dtValue = default(DateTime);

			string strdtValue = "";
			string strValue = "";
			try
			{
				objReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\CFlags", true);

				if (objReg != null)
				{

					keyValues = objReg.GetValueNames();

					for (int i = 0; i <= keyValues.Length - 1; i++)
					{
						strValue = Convert.ToString(objReg.GetValue(keyValues[i].ToString()));
						strdtValue = Config.g_objCrypto.DecryptString(strValue);

						dtValue = Convert.ToDateTime(strdtValue);
					}
				}
			}
			catch (FormatException ex)
			{
				clsLogToFile.WriteFile("Format Exception GetCFlagDate: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile("GetCFlagDate: " + System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}

			finally
			{
				objReg = null;
			}
			return dtValue;
		}

		/// <summary>
		/// Returns the trimmed name of the last value under CFlags, which StoreUsedSubscriptionKeys
		/// uses as the subscription key. A missing key or an error gives "".
		/// </summary>
		public string GetCFlagSubscriptionKey()
		{
			Microsoft.Win32.RegistryKey objReg = null;
			string strSubscriptionKey = "";
			string[] KeyValueNames = null;

			try
			{

				objReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\CFlags", true);

				if (objReg != null)
				{
					foreach (string sName in objReg.GetValueNames())
					{
						strSubscriptionKey = sName.ToString().Trim();
					}
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}

			finally
			{
				objReg = null;
			}

			return strSubscriptionKey;
		}
		#endregion Registry Entries
	}
}
