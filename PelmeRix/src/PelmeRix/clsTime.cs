/*
 * Maps an hour-slot index to clock times. The first getTime returns one 12-hour AM/PM string for
 * the start of a slot, with index 24 standing for the last second of the day. The second overload
 * writes a start and a stop time one hour apart, each in 24-hour "HH:mm:ss" form. Both compare
 * intCol against each value in turn, leave their result untouched for an index they do not list,
 * and log a FormatException through APAddin.SendLogToConsole instead of throwing it. The second
 * overload switches the thread culture while it works and restores it before returning.
 */
using System;
using Microsoft.VisualBasic;

namespace PelmeRix
{
    public static class clsTime
    {
        /// <summary>
        /// Accepts 0 through 24. Any other value, including a negative number, falls through every
        /// branch and returns the empty string set below.
        /// </summary>
        public static String getTime(int intCol)
        {
            String strTest = "";
            try
            {
                if (intCol == 0)
                {
                    // Hour 0 is written as 12 AM, the 12-hour form of midnight.
                    strTest = Convert.ToString("12:00:00 AM");
                }
                else if (intCol == 1)
                {
                    // Hours 1 to 11 keep their own number with AM; for example, intCol 7 gives
                    // "7:00:00 AM".
                    strTest = Convert.ToString("1:00:00 AM");
                }
                else if (intCol == 2)
                {
                    strTest = Convert.ToString("2:00:00 AM");
                }
                else if (intCol == 3)
                {
                    strTest = Convert.ToString("3:00:00 AM");
                }
                else if (intCol == 4)
                {
                    strTest = Convert.ToString("4:00:00 AM");
                }
                else if (intCol == 5)
                {
                    strTest = Convert.ToString("5:00:00 AM");
                }
                else if (intCol == 6)
                {
                    strTest = Convert.ToString("6:00:00 AM");
                }
                else if (intCol == 7)
                {
                    strTest = Convert.ToString("7:00:00 AM");
                }
                else if (intCol == 8)
                {
                    strTest = Convert.ToString("8:00:00 AM");
                }
                else if (intCol == 9)
                {
                    strTest = Convert.ToString("9:00:00 AM");
                }
                else if (intCol == 10)
                {
                    strTest = Convert.ToString("10:00:00 AM");
                }
                else if (intCol == 11)
                {
                    strTest = Convert.ToString("11:00:00 AM");
                }
                else if (intCol == 12)
                {
                    // Hour 12 is noon, so it keeps 12 but takes PM.
                    strTest = Convert.ToString("12:00:00 PM");
                }
                else if (intCol == 13)
                {
                    // From 13 on, the hour shown is intCol minus 12 with PM: intCol 13 gives
                    // "1:00:00 PM" and intCol 20 gives "8:00:00 PM".
                    strTest = Convert.ToString("1:00:00 PM");
                }
                else if (intCol == 14)
                {
                    strTest = Convert.ToString("2:00:00 PM");
                }
                else if (intCol == 15)
                {
                    strTest = Convert.ToString("3:00:00 PM");
                }
                else if (intCol == 16)
                {
                    strTest = Convert.ToString("4:00:00 PM");
                }
                else if (intCol == 17)
                {
                    strTest = Convert.ToString("5:00:00 PM");
                }
                else if (intCol == 18)
                {
                    strTest = Convert.ToString("6:00:00 PM");
                }
                else if (intCol == 19)
                {
                    strTest = Convert.ToString("7:00:00 PM");
                }
                else if (intCol == 20)
                {
                    strTest = Convert.ToString("8:00:00 PM");
                }
                else if (intCol == 21)
                {
                    strTest = Convert.ToString("9:00:00 PM");
                }
                else if (intCol == 22)
                {
                    strTest = Convert.ToString("10:00:00 PM");
                }
                else if (intCol == 23)
                {
                    strTest = Convert.ToString("11:00:00 PM");
                }
                else if (intCol == 24)
                {
                    // Index 24 has no hour of its own in a day, so it maps to one second before
                    // midnight, marking the end of the last slot.
                    strTest = Convert.ToString("11:59:59 PM");
                }
            }
            catch (FormatException ex)
            {
                // Joins the HRESULT, message and stack trace into one log line. strTest keeps
                // whatever it already held, so the method still returns normally.
                string strConvert = (Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + (": " + (ex.Message + (Environment.NewLine + ex.StackTrace))));
                APAddin.SendLogToConsole(strConvert, 0, true);
            }
            // Returns the string chosen above, or the empty string for an unlisted index.
            return strTest;
        }
        /// <summary>
        /// Unlike the single-string overload, this one handles 0 through 23 only. For 24 or any
        /// other value, strStart and strStop keep the values the caller passed in.
        /// </summary>
        public static void getTime(int intCol, ref string strStart, ref string strStop)
        {
            // Saved before the culture switch so the finally block can put it back even if parsing
            // throws.
            System.Globalization.CultureInfo culPrevious = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // Each time is parsed and then reformatted under the invariant culture (AM/PM,
                // ':'), whatever the thread's culture; the finally block puts that culture back.
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                // Each branch sets strStart to hour intCol and strStop to the following hour.
                if (intCol == 0)
                {
                    // Each time string is parsed with Convert.ToDateTime, then formatted with
                    // "HH:mm:ss"; intCol 0 yields "00:00:00" to "01:00:00".
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("12:00:00 AM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("1:00:00 AM"), "HH:mm:ss"));
                }
                else if (intCol == 1)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("1:00:00 AM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("2:00:00 AM"), "HH:mm:ss"));
                }
                else if (intCol == 2)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("2:00:00 AM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("3:00:00 AM"), "HH:mm:ss"));
                }
                else if (intCol == 3)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("3:00:00 AM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("4:00:00 AM"), "HH:mm:ss"));
                }
                else if (intCol == 4)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("4:00:00 AM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("5:00:00 AM"), "HH:mm:ss"));
                }
                else if (intCol == 5)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("5:00:00 AM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("6:00:00 AM"), "HH:mm:ss"));
                }
                else if (intCol == 6)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("6:00:00 AM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("7:00:00 AM"), "HH:mm:ss"));
                }
                else if (intCol == 7)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("7:00:00 AM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("8:00:00 AM"), "HH:mm:ss"));
                }
                else if (intCol == 8)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("8:00:00 AM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("9:00:00 AM"), "HH:mm:ss"));
                }
                else if (intCol == 9)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("9:00:00 AM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("10:00:00 AM"), "HH:mm:ss"));
                }
                else if (intCol == 10)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("10:00:00 AM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("11:00:00 AM"), "HH:mm:ss"));
                }
                else if (intCol == 11)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("11:00:00 AM"), "HH:mm:ss"));
                    // The stop of slot 11 is noon, which formats as "12:00:00".
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("12:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 12)
                {
                    // "12:00:00 PM" parses as noon, so slot 12 runs from "12:00:00" to "13:00:00".
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("12:00:00 PM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("1:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 13)
                {
                    // PM hours gain 12 in 24-hour form, so intCol 13 gives "13:00:00" to
                    // "14:00:00".
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("1:00:00 PM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("2:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 14)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("2:00:00 PM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("3:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 15)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("3:00:00 PM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("4:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 16)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("4:00:00 PM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("5:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 17)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("5:00:00 PM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("6:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 18)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("6:00:00 PM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("7:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 19)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("7:00:00 PM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("8:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 20)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("8:00:00 PM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("9:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 21)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("9:00:00 PM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("10:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 22)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("10:00:00 PM"), "HH:mm:ss"));
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("11:00:00 PM"), "HH:mm:ss"));
                }
                else if (intCol == 23)
                {
                    strStart = Convert.ToString(Strings.Format(Convert.ToDateTime("11:00:00 PM"), "HH:mm:ss"));
                    // The last slot wraps: its stop is midnight, so intCol 23 gives "23:00:00" to
                    // "00:00:00". The other overload instead uses "11:59:59 PM" for index 24.
                    strStop = Convert.ToString(Strings.Format(Convert.ToDateTime("12:00:00 AM"), "HH:mm:ss"));
                }
            }
            catch (FormatException ex)
            {
                // Only FormatException is caught here. Any other exception leaves the method, but
                // the finally block still restores the culture first.
                string strConvert = (Convert.ToString(System.Runtime.InteropServices.Marshal.GetHRForException(ex)) + (": " + (ex.Message + (Environment.NewLine + ex.StackTrace))));
                APAddin.SendLogToConsole(strConvert, 0, true);
            }
            finally
            {
                // Restoring here keeps the invariant culture from staying on the calling thread
                // after either success or failure.
                System.Threading.Thread.CurrentThread.CurrentCulture = culPrevious;
            }
        }
    }
}
