/*
 * Sends one device's details for a computer to the DEVICE_PUT_LIST_AP stored procedure and returns
 * its scalar result as an int; any exception is logged to file and the method returns 0.
 */
using System;

namespace QuavaTia.bridaVel
{
	public static class clsDeviceList
	{
		public static int InsertDeviceList(int intComputerID, string strProductID, string strProductDescription, int intDeviceType, short intIsReceived, string strAccessTime)
		{
			int intResult = 0;
			cwDB cDB = null;
			obviTor oPrams = null;
			try {
				cDB = new cwDB();
                oPrams = new obviTor();
				oPrams.InsertParam("@COMPUTER_ID", Convert.ToString(intComputerID));
				oPrams.InsertParam("@PRODUCT_ID", strProductID);
				oPrams.InsertParam("@PRODUCT_DESC", strProductDescription);
				oPrams.InsertParam("@DEVICE_TYPE", Convert.ToString(intDeviceType));
				oPrams.InsertParam("@IS_RECEIVED", Convert.ToString(intIsReceived));
                // The access time is parsed to a DateTime and then re-rendered as a string in the
                // current culture, so an unparsable value throws here and ends in the catch.
                oPrams.InsertParam("@LAST_CONNECTED", Convert.ToString(Convert.ToDateTime(strAccessTime)));
				intResult = Convert.ToInt32(cDB.ExecuteStoredProcedureScalar("DEVICE_PUT_LIST_AP", oPrams));
			} catch (Exception ex) {
				// The log entry starts with the exception's HRESULT, followed by its message and
				// stack trace.
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			} finally {
				cDB = null;
				oPrams = null;
			}
			return intResult;
		}
	}
}
