/*
 * Maps an hour index to time-of-day text. The one-argument getTime returns the 12-hour label for
 * an hour, from "12:00:00 AM" for 0 to "11:00:00 PM" for 23, and index 24 stands for the last
 * second of the day. The three-argument overload fills two ref strings with the 24-hour start and
 * stop of that one-hour slot. It parses fixed English text under the invariant culture and then
 * restores the caller's culture. The two overloads share no state, and each call stands alone.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;

namespace QuavaTia
{
	public static class clsTime
	{

		/// <summary>
		/// Returns the label for intCol through a chain of equality tests. The hour shown is intCol
		/// for 1–11 and intCol-12 for 13–23, while 0 and 12 are both written as 12. For example, 15
		/// gives "3:00:00 PM". Any value outside 0–24, including a negative one, matches no branch
		/// and gets the empty string set here.
		/// </summary>
		public static string getTime(int intCol)
		{
			string result = "";
			try
			{
				if (intCol == 0)
				{
					result = "12:00:00 AM";
				}
				else if (intCol == 1)
				{
					result = "1:00:00 AM";
				}
				else if (intCol == 2)
				{
					result = "2:00:00 AM";
				}
				else if (intCol == 3)
				{
					result = "3:00:00 AM";
				}
				else if (intCol == 4)
				{
					result = "4:00:00 AM";
				}
				else if (intCol == 5)
				{
					result = "5:00:00 AM";
				}
				else if (intCol == 6)
				{
					result = "6:00:00 AM";
				}
				else if (intCol == 7)
				{
					result = "7:00:00 AM";
				}
				else if (intCol == 8)
				{
					result = "8:00:00 AM";
				}
				else if (intCol == 9)
				{
					result = "9:00:00 AM";
				}
				else if (intCol == 10)
				{
					result = "10:00:00 AM";
				}
				else if (intCol == 11)
				{
					result = "11:00:00 AM";
				}
				else if (intCol == 12)
				{
					// Index 12 is noon, so this is the first branch that uses PM.
					result = "12:00:00 PM";
				}
				else if (intCol == 13)
				{
					result = "1:00:00 PM";
				}
				else if (intCol == 14)
				{
					result = "2:00:00 PM";
				}
				else if (intCol == 15)
				{
					result = "3:00:00 PM";
				}
				else if (intCol == 16)
				{
					result = "4:00:00 PM";
				}
				else if (intCol == 17)
				{
					result = "5:00:00 PM";
				}
				else if (intCol == 18)
				{
					result = "6:00:00 PM";
				}
				else if (intCol == 19)
				{
					result = "7:00:00 PM";
				}
				else if (intCol == 20)
				{
					result = "8:00:00 PM";
				}
				else if (intCol == 21)
				{
					result = "9:00:00 PM";
				}
				else if (intCol == 22)
				{
					result = "10:00:00 PM";
				}
				else if (intCol == 23)
				{
					result = "11:00:00 PM";
				}
				else if (intCol == 24)
				{
					// Index 24 is not a whole hour. It maps to one second before midnight, so the
					// text still names a time on the same day instead of the midnight that starts
					// the next one.
					result = "11:59:59 PM";
				}
			}
			catch (FormatException ex)
			{
				// A FormatException is passed to clsLogToFile.WriteFile at the error log type,
				// along with its HRESULT from Marshal.GetHRForException, its message and its stack
				// trace. It is not rethrown, so the method still returns whatever result held.
				clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}

			return result;
		}

		/// <summary>
		/// Sets strStart and strStop to the "HH:mm:ss" start and end of the one-hour slot intCol,
		/// for intCol from 0 through 23. Unlike the first overload, this one has no branch for 24.
		/// That value, and any other outside 0–23, leaves both ref arguments as the caller passed
		/// them.
		/// </summary>
		public static void getTime(int intCol, ref string strStart, ref string strStop)
		{
			// The caller's culture is saved before it is replaced, so the finally block can
			// restore it even when parsing throws.
			System.Globalization.CultureInfo culPrevious = System.Threading.Thread.CurrentThread.CurrentCulture;
			try
			{
				// The fixed English text is parsed and formatted under the invariant culture (AM/PM,
				// ':'), whatever the thread's culture; the finally block puts that culture back.
				System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
				if (intCol == 0)
				{
					// Each time is parsed from 12-hour text and then reformatted. For example,
					// "1:00:00 PM" becomes "13:00:00".
					strStart = Strings.Format(Convert.ToDateTime("12:00:00 AM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("1:00:00 AM"), "HH:mm:ss");
				}
				else if (intCol == 1)
				{
					// Convert.ToDateTime attaches a date to this time-only text, but only the
					// HH:mm:ss part reaches the strings, so the output does not depend on the day.
					strStart = Strings.Format(Convert.ToDateTime("1:00:00 AM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("2:00:00 AM"), "HH:mm:ss");
				}
				else if (intCol == 2)
				{
					strStart = Strings.Format(Convert.ToDateTime("2:00:00 AM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("3:00:00 AM"), "HH:mm:ss");
				}
				else if (intCol == 3)
				{
					strStart = Strings.Format(Convert.ToDateTime("3:00:00 AM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("4:00:00 AM"), "HH:mm:ss");
				}
				else if (intCol == 4)
				{
					strStart = Strings.Format(Convert.ToDateTime("4:00:00 AM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("5:00:00 AM"), "HH:mm:ss");
				}
				else if (intCol == 5)
				{
					strStart = Strings.Format(Convert.ToDateTime("5:00:00 AM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("6:00:00 AM"), "HH:mm:ss");
				}
				else if (intCol == 6)
				{
					strStart = Strings.Format(Convert.ToDateTime("6:00:00 AM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("7:00:00 AM"), "HH:mm:ss");
				}
				else if (intCol == 7)
				{
					strStart = Strings.Format(Convert.ToDateTime("7:00:00 AM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("8:00:00 AM"), "HH:mm:ss");
				}
				else if (intCol == 8)
				{
					strStart = Strings.Format(Convert.ToDateTime("8:00:00 AM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("9:00:00 AM"), "HH:mm:ss");
				}
				else if (intCol == 9)
				{
					strStart = Strings.Format(Convert.ToDateTime("9:00:00 AM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("10:00:00 AM"), "HH:mm:ss");
				}
				else if (intCol == 10)
				{
					strStart = Strings.Format(Convert.ToDateTime("10:00:00 AM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("11:00:00 AM"), "HH:mm:ss");
				}
				else if (intCol == 11)
				{
					strStart = Strings.Format(Convert.ToDateTime("11:00:00 AM"), "HH:mm:ss");
					// Noon is written "12:00:00 PM", which parses as hour 12, so this stop is
					// "12:00:00".
					strStop = Strings.Format(Convert.ToDateTime("12:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 12)
				{
					strStart = Strings.Format(Convert.ToDateTime("12:00:00 PM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("1:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 13)
				{
					strStart = Strings.Format(Convert.ToDateTime("1:00:00 PM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("2:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 14)
				{
					strStart = Strings.Format(Convert.ToDateTime("2:00:00 PM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("3:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 15)
				{
					strStart = Strings.Format(Convert.ToDateTime("3:00:00 PM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("4:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 16)
				{
					strStart = Strings.Format(Convert.ToDateTime("4:00:00 PM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("5:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 17)
				{
					strStart = Strings.Format(Convert.ToDateTime("5:00:00 PM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("6:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 18)
				{
					strStart = Strings.Format(Convert.ToDateTime("6:00:00 PM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("7:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 19)
				{
					strStart = Strings.Format(Convert.ToDateTime("7:00:00 PM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("8:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 20)
				{
					strStart = Strings.Format(Convert.ToDateTime("8:00:00 PM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("9:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 21)
				{
					strStart = Strings.Format(Convert.ToDateTime("9:00:00 PM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("10:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 22)
				{
					strStart = Strings.Format(Convert.ToDateTime("10:00:00 PM"), "HH:mm:ss");
					strStop = Strings.Format(Convert.ToDateTime("11:00:00 PM"), "HH:mm:ss");
				}
				else if (intCol == 23)
				{
					strStart = Strings.Format(Convert.ToDateTime("11:00:00 PM"), "HH:mm:ss");
					// The last slot's stop wraps to "00:00:00" rather than the 11:59:59 PM that
					// the first overload gives index 24. This is the only slot whose stop string
					// sorts below its start.
					strStop = Strings.Format(Convert.ToDateTime("12:00:00 AM"), "HH:mm:ss");
				}
			}
			catch (FormatException ex)
			{
				// As in the first overload, the FormatException is logged and swallowed. If
				// strStart was already assigned before a failing parse, it keeps its new value.
				clsLogToFile.WriteFile(Convert.ToString(Marshal.GetHRForException(ex)) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				// Restoring the culture in finally keeps the invariant culture from leaking to
				// later code on this thread. It also holds when an exception other than
				// FormatException propagates.
				System.Threading.Thread.CurrentThread.CurrentCulture = culPrevious;
			}
		}
	}
}
