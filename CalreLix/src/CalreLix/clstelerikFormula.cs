/*
 * Supplies the helper functions that report expressions call to format durations, clock times and
 * dates, test for null, pick labels and produce images for report items. Each public method tagged
 * with the Function attribute is exposed to the reporting engine's expression language under the
 * namespace in its attribute. Most methods wrap their work in a try block that logs any exception
 * to the console logger and then return whatever value was set before the failure. Several methods
 * read shared settings from Config: g_standardtimeformat picks unit-suffixed or colon-separated
 * durations, and objSizeU sizes the logo bitmap. CutDuplicates, getCompCount and getDataSetCount
 * keep state in static fields between calls, so their results depend on the order in which rows
 * are evaluated.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using EvnoLor;
using System.Data;
using Telerik.Reporting.Expressions;
using Telerik.Reporting.Drawing;
using System.Globalization;
namespace CalreLix
{
     /// <summary>
     /// All members are static, and the attributed static methods are the entry points the
     /// reporting engine calls for each expression it evaluates.
     /// </summary>
     class clsTelerikformula
    {
         /// <summary>
         /// Holds the last distinct value seen by CutDuplicates. It starts empty and lasts for the
         /// life of the process, across every report that calls that function.
         /// </summary>
         static string oldValueStatic = string.Empty;      
         /// <summary>
         /// Holds the horizontal resolution cached by DotsPerInch; zero means it has not been
         /// measured yet.
         /// </summary>
         static float dotsPerInch;
         /// <summary>
         /// Holds the distinct keyword count returned by getDataSetCount, kept between calls so a
         /// repeated user name can return it without rescanning.
         /// </summary>
         static int intCount = 0;

         /// <summary>
         /// This method used to get dotsPerInch.
         /// </summary>
         static float DotsPerInch
         {
             get
             {
                 // Measures the horizontal resolution once from the Graphics of a throwaway 1x1
                 // in-memory bitmap and caches it. GetImage multiplies report unit values by this
                 // number to get pixel sizes. A measured value of 0 would be measured again on
                 // each access.
                 if (0 == dotsPerInch)
                 {
                     using (Bitmap b = new Bitmap(1, 1))
                     {
                         using (Graphics g = Graphics.FromImage(b))
                         {
                             dotsPerInch = g.DpiX;
                         }
                     }
                 }

                 return dotsPerInch;
             }
         }

         /// <summary>
         /// This function use to convert time from seconds to h,m.
         /// </summary>
         /// <param name="timeinSec"></param>
         /// <returns></returns>
         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string timeformatHM(object timeinSec)
         {
             int secs = 0;
             string str_gettime = null;
             try
             {
                 // Null input returns an empty string. Other values go through Convert.ToInt32, so
                 // numeric text such as "125" also works, while text that is not a number or is
                 // outside int range is logged and null is returned.
                 if (timeinSec != null)
                 {
                     secs = Convert.ToInt32(timeinSec);
                     TimeSpan tsp = TimeSpan.FromSeconds(secs); //inbetween step used to get hours,minutes, seconds from seconds                    
                     // Seconds are dropped, and the string is built right to left by prepending
                     // parts; concatenating onto the initial null gives an empty string. Example:
                     // 3725 s is 1 h 2 m 5 s, which builds "2m " and then "1h 2m ", with a
                     // trailing space. Inputs from 0 to 59 seconds leave the result null.
                     if (tsp.Minutes > 0)
                         str_gettime = tsp.Minutes + "m " + str_gettime;                                    
                     // TimeSpan moves whole days into Days, so they are folded back into the hour
                     // count. Example: 90000 s is 1 day and 1 hour, with zero minutes, so it
                     // prints "25h ".
                     if (tsp.Days > 0)
                         str_gettime = ((tsp.Days * 24) + tsp.Hours) + "h " + str_gettime;
                     else if (tsp.Hours > 0)
                         str_gettime = tsp.Hours + "h " + str_gettime;
                 }
                 else
                 {
                     str_gettime = "";
                 }
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return str_gettime;
         }

         /// <summary>
         /// This function use to convert time from seconds to h,m,s.
         /// </summary>
         /// <param name="timeinSec"></param>
         /// <returns></returns>
         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string timeformatHMS(object timeinSec)
         {
             Int64 secs = 0;
             string str_gettime = null;
             try
             {
                 if (timeinSec != null)
                 {
                     // Convert.ToInt64 accepts numeric text as well as numbers. A null input gives
                     // "0s", but an input of 0 leaves every part at zero and returns null. A value
                     // too large for TimeSpan throws, is logged, and also returns null.
                     secs = Convert.ToInt64(timeinSec);
                     TimeSpan tsp = TimeSpan.FromSeconds(secs); //inbetween step used to get hours,minutes, seconds from seconds                    
                     // Parts are prepended from seconds upward, so 90061 s (1 day, 1 h, 1 m, 1 s)
                     // builds "1s", then "1m 1s", then "25h 1m 1s". Zero parts are skipped
                     // entirely, so 3601 s gives "1h 1s" and an exact 3600 gives "1h " with a
                     // trailing space.
                     if (tsp.Seconds > 0)
                         str_gettime = tsp.Seconds + "s";
                     if (tsp.Minutes > 0)
                         str_gettime = tsp.Minutes + "m " + str_gettime;
                     if (tsp.Days > 0)
                         str_gettime = ((tsp.Days * 24) + tsp.Hours) + "h " + str_gettime;
                     else if (tsp.Hours > 0)
                         str_gettime = tsp.Hours + "h " + str_gettime;
                 }
                 else
                 {
                     str_gettime = "0s";
                 }
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return str_gettime;
         }

         /// <summary>
         /// This method used to get time in hh:mm:ss format.
         /// </summary>
         /// <param name="intTime"></param>
         /// <returns>returns time in hh:mm:ss format</returns>
         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string SecondsToTime(int intTime)
         {
             string strTime = "";
             try
             {
                 // A value of zero selects unit-suffixed output and any other value selects
                 // colon-separated output. In both modes a negative input skips every branch and
                 // returns an empty string.
                 if (Config.g_standardtimeformat == 0)
                 {
                     if (intTime >= 0)
                     {
                         if ((intTime / 3600) > 0)
                         {
                             // In the format items, "{00:00}" means argument 0 padded to at least
                             // two digits. Hours are not wrapped at 24, so 3725 gives "01h 02m
                             // 05s" and 90000 gives "25h 00m 00s". Once hours are present, minutes
                             // and seconds are always shown, even when zero.
                             strTime = string.Format("{00:00}h {01:00}m {02:00}s", (intTime / 3600), (intTime / 60 % 60), (intTime % 60));
                         }
                         else if ((intTime / 60 % 60) > 0)
                         {
                             // This branch is reached for 60 to 3599 seconds: 125 gives "02m 05s".
                             // Anything under 60 falls through to the seconds-only branch, so 45
                             // gives "45s" and 0 gives "00s".
                             strTime = string.Format("{00:00}m {01:00}s", (intTime / 60 % 60), (intTime % 60));
                         }
                         else
                         {
                             strTime = string.Format("{00:00}s", (intTime % 60));
                         }
                     }
                 }
                 else
                 {
                     if (intTime >= 0)
                     {
                         if ((intTime / 3600) > 0)
                         {
                             // The colon form mirrors the branches above, so the number of fields
                             // depends on the size of the value: 3725 gives "01:02:05", 125 gives
                             // "02:05" and 45 gives just "45".
                             strTime = string.Format("{00:00}:{01:00}:{02:00}", (intTime / 3600), (intTime / 60 % 60), (intTime % 60));
                         }
                         else if ((intTime / 60 % 60) > 0)
                         {
                             strTime = string.Format("{00:00}:{01:00}", (intTime / 60 % 60), (intTime % 60));
                         }
                         else
                         {
                             strTime = string.Format("{00:00}", (intTime % 60));
                         }
                     }
                 }
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strTime;
         }

         /// <summary>
         /// This method used to get time in hh:mm format.
         /// </summary>
         /// <param name="strtTime"></param>
         /// <returns></returns>
         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string MinutesToTime(string strtTime)
         {
             string strTime = "";
             // The string is converted before the try block. Null becomes 0, but text that is not
             // a whole number from 0 to UInt32.MaxValue, such as "-5" or "abc", throws to the
             // calling expression instead of being logged.
             uint intTime = Convert.ToUInt32(strtTime);
             try
             {
                 if (Config.g_standardtimeformat == 0)
                 {
                     if (intTime >= 0)
                     {
                         if ((intTime / 60) > 0)
                         {
                             // The input counts minutes: 125 gives "02h 05m" and 45 gives "45m".
                             // Hours are not wrapped at 24, so 1500 gives "25h 00m".
                             strTime = string.Format("{00:00}h {01:00}m", (intTime / 60), (intTime % 60));
                         }
                         else
                         {
                             strTime = string.Format("{00:00}m", (intTime));
                         }
                     }
                 }
                 else
                 {
                     if (intTime >= 0)
                     {
                         if ((intTime / 60) > 0)
                         {
                             // In colon mode, 125 gives "02:05" and 45 gives "45".
                             strTime = string.Format("{00:00}:{01:00}", (intTime / 60), (intTime % 60));
                         }
                         else
                         {
                             strTime = string.Format("{00:00}", intTime);
                         }
                     }
                 }

                 // Only the unit-suffixed zero result "00m" is replaced, by a single space. An
                 // input of 0 therefore shows blank in that mode but "00" in colon mode.
                 strTime = ((strTime == "00m") ? " " : strTime);
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strTime;
         }

         /// <summary>
         /// Formats the same way as MinutesToTime but takes an int, so no string conversion
         /// happens. A negative value skips both branches and returns an empty string rather than
         /// throwing.
         /// </summary>
         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string MinutesToTime32(int intTime)
         {
             string strTime = "";
             try
             {
                 if (Config.g_standardtimeformat == 0)
                 {
                     if (intTime >= 0)
                     {
                         if ((intTime / 60) > 0)
                         {
                             strTime = string.Format("{00:00}h {01:00}m", (intTime / 60), (intTime % 60));
                         }
                         else
                         {
                             strTime = string.Format("{00:00}m", (intTime));
                         }
                     }
                 }
                 else
                 {
                     if (intTime >= 0)
                     {
                         if ((intTime / 60) > 0)
                         {
                             strTime = string.Format("{00:00}:{01:00}", (intTime / 60), (intTime % 60));
                         }
                         else
                         {
                             strTime = string.Format("{00:00}", intTime);
                         }
                     }
                 }

                 strTime = ((strTime == "00m") ? " " : strTime);
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strTime;
         }

         /// <summary>
         /// Int64 counterpart of SecondsToTime, with the same branches and output, for durations
         /// beyond int range. Example: 9000000000 seconds is exactly 2500000 hours and prints
         /// "2500000h 00m 00s".
         /// </summary>
         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string SecondsToTime64(Int64 intTime)
         {
             string strTime = "";
             try
             {
                 if (Config.g_standardtimeformat == 0)
                 {
                     if (intTime >= 0)
                     {
                         if ((intTime / 3600) > 0)
                         {
                             strTime = string.Format("{00:00}h {01:00}m {02:00}s", (intTime / 3600), (intTime / 60 % 60), (intTime % 60));
                         }
                         else if ((intTime / 60 % 60) > 0)
                         {
                             strTime = string.Format("{00:00}m {01:00}s", (intTime / 60 % 60), (intTime % 60));
                         }
                         else
                         {
                             strTime = string.Format("{00:00}s", (intTime % 60));
                         }
                     }
                 }
                 else
                 {
                     if (intTime >= 0)
                     {
                         if ((intTime / 3600) > 0)
                         {
                             strTime = string.Format("{00:00}:{01:00}:{02:00}", (intTime / 3600), (intTime / 60 % 60), (intTime % 60));
                         }
                         else if ((intTime / 60 % 60) > 0)
                         {
                             strTime = string.Format("{00:00}:{01:00}", (intTime / 60 % 60), (intTime % 60));
                         }
                         else
                         {
                             strTime = string.Format("{00:00}", (intTime % 60));
                         }
                     }
                 }
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strTime;
         }

         /// <summary>
         /// This Function used to converting time 
         /// </summary>
         /// <param name="time"></param>
         /// <returns></returns>
         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string FormatTime(string time)
         {
             string formattedTime = null;
             try
             {
                 int intTime = 0;
                 // Only the first two characters are read as the hour, so "09:30" and "0930" both
                 // give 9. If those characters are not digits, formattedTime still holds them and
                 // they are returned after logging, so "ab:cd" returns "ab". Input that is null or
                 // shorter than two characters returns null.
                 formattedTime = time.Substring(0, 2);                
                 intTime = Convert.ToInt32(formattedTime);
                 // Hour 23 wraps to "00:00" instead of 24. Other hours print without padding:
                 // "09:30" gives "9:00 - 10:00".
                 if (intTime == 23)
                 {
                     formattedTime = intTime + ":00 - 00:00";
                 }
                 else
                 {
                     formattedTime = intTime + ":00" + " - " + (intTime + 1) + ":00";
                 }
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return formattedTime;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "addSeconds")]
         public static DateTime AddSeconds(DateTime dateVlaue,int period)
         {
             try
             {
                 // DateTime is a value type, so the caller's date is not changed, and a negative
                 // period moves the date backward. If the sum leaves the DateTime range, the
                 // exception is logged and the original date is returned, because the assignment
                 // never happened.
                 dateVlaue = dateVlaue.AddSeconds(period);
                 return dateVlaue;

             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return dateVlaue;
         }
         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string TwelveHourFormat(string time)
         {
             string strTwelveTime = null;
             try
             {
                 string strWithSecs;
                 // Counts the colon-separated pieces to decide whether the input carries seconds.
                 // "14:35" or "2:35 PM" has two pieces and is rendered as "H:mm"; "14:35:20" has
                 // three and keeps its seconds. Convert.ToDateTime parses with the current
                 // culture, so the input may also carry a date, which is dropped here.
                 if (time.Split(':').Count()<=2)
                 {
                     DateTime dtwithoutSecs = Convert.ToDateTime(time);
                     strWithSecs = dtwithoutSecs.ToString("H:mm");
                 }
                 else
                 {
                     DateTime dt = Convert.ToDateTime(time);
                     strWithSecs = dt.ToString("H:mm:ss");
                 }
                 
                 // The rebuilt string is parsed again with the matching exact format and printed
                 // as the hour plus the AM/PM designator only. So "14:35" becomes "2 PM" and the
                 // minutes are dropped. Any parse failure is logged and null is returned.
                 string formatSecs = strWithSecs.Split(':').Count() > 2 ? "H:mm:ss" : "H:mm";
                 strTwelveTime = DateTime.ParseExact(strWithSecs,formatSecs, System.Globalization.CultureInfo.CurrentCulture).ToString("h tt");
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strTwelveTime;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string TwelveHourFormatHHMM(string time)
         {
             string strTwelveTime = null;
             try
             {               
                 string strWithSecs;
                 if (time.Split(':').Count() <= 2)
                 {
                     DateTime dtwithoutSecs = Convert.ToDateTime(time);
                     strWithSecs = dtwithoutSecs.ToString("H:mm");
                 }
                 else
                 {
                     DateTime dt = Convert.ToDateTime(time);
                     strWithSecs = dt.ToString("H:mm:ss");
                 }
                 string formatSecs;
                 if ((strWithSecs).Split(':').Count() <= 2)
                 {
                     formatSecs = "H:mm";
                 }
                 else
                 {
                     formatSecs = "H:mm:ss";
                 }
                 // Only the output format differs from TwelveHourFormat. "h:00 tt" keeps the hour
                 // and prints literal zero minutes, so "14:35:20" becomes "2:00 PM". Failures
                 // return null.
                 strTwelveTime = DateTime.ParseExact(strWithSecs, formatSecs, System.Globalization.CultureInfo.CurrentCulture).ToString("h:00 tt");
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strTwelveTime;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static DateTime getDateTime(string time)
         {
             // This value is returned, holding the moment the call began, if parsing fails.
             DateTime dt = DateTime.Now;
             try
             {
                 string strWithSecs;
                 if (time.Split(':').Count() <= 2)
                 {
                     DateTime dtwithoutSecs = Convert.ToDateTime(time);
                     strWithSecs = dtwithoutSecs.ToString("H:mm");
                 }
                 else
                 {
                     DateTime dtWithSecs = Convert.ToDateTime(time);
                     strWithSecs = dtWithSecs.ToString("H:mm:ss");
                 }
                 string formatSecs;
                 if ((strWithSecs).Split(':').Count() <= 2)
                 {
                     formatSecs = "H:mm";
                 }
                 else
                 {
                     formatSecs = "H:mm:ss";
                 }
                 // The exact format has no date fields, so ParseExact fills in today's date. For
                 // example, "14:35" yields today at 14:35:00, and any date in the input is lost.
                 dt = DateTime.ParseExact(strWithSecs, formatSecs, System.Globalization.CultureInfo.InvariantCulture);
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return dt;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string footerDate()
         {
             string strdate = null;
             try
             {
                 // In a custom format, "/" and ":" are replaced by the current culture's
                 // separators while "|" is copied literally, so the branch below runs on every
                 // call. It turns a "-" date separator into "/", makes the "|" the split point,
                 // changes spaces in the date part to "/", and rejoins the parts as "date - time".
                 strdate = DateTime.Now.ToString("MM/dd/yyyy | hh:mm tt");
                 if (strdate.IndexOf("-") != -1 || strdate.IndexOf("|") != -1)
                 {
                     strdate = strdate.Replace("-", "/").Replace("|", "-");
                     string strFootDate = strdate.Split('-')[0].Trim().Replace(" ", "/");
                     strdate = strFootDate + " - " + strdate.Split('-')[1].Trim();
                 }                 
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);             }
             return strdate;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string dateFormatMMDDYYY(DateTime dt)
         {
             string strDate = null;
             try{               
                     // The "/" in the format becomes the culture's date separator, so "-" and
                     // space separators are rewritten to "/". Other separators, such as ".", are
                     // kept as they are.
                     strDate = dt.ToString("MM/dd/yyyy");
                     strDate = strDate.Replace("-", "/").Trim();
                     strDate = strDate.Replace(" ", "/");
                               
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strDate;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string dayDateMMDDYYY(DateTime dt)
         {
             string strDate = null;
             try
             {
                 // The abbreviated day name and a comma come first, for example "Mon,", followed
                 // by the same separator rewriting as dateFormatMMDDYYY. A space anywhere,
                 // including inside a day abbreviation, also becomes "/".
                 strDate = dt.ToString("ddd,MM/dd/yyyy");
                 strDate = strDate.Replace("-", "/").Trim();
                 strDate = strDate.Replace(" ", "/");

             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strDate;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time")]
         public static string DateTimeformat(DateTime dt)
         {
             string strdate = " ";
             try
             {
                 // Rebuilds the string the same way as footerDate, but for the supplied date
                 // instead of the current time.
                 strdate = dt.ToString("MM/dd/yyyy | hh:mm tt");
                 if (strdate.IndexOf("-") != -1 || strdate.IndexOf("|") != -1)
                 {
                     strdate = strdate.Replace("-", "/").Replace("|", "-");
                     string strdt = strdate.Split('-')[0].Trim().Replace(" ", "/");
                     strdate = strdt + " - " + strdate.Split('-')[1].Trim();
                 }
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strdate;
         }
        
         /// <summary>
         /// This function use to split the text from the inputs given.
         /// </summary>
         /// <param name="objDate">string object value</param>
         /// <returns></returns>
         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "SplitText")]
         public static string SplitText(object objDate)
         {
             string strDateo = null;
             string strTime = null;
             try
             {
                 if (objDate != null)
                 {
                     strDateo = Convert.ToString(objDate);
                     // Only a space after the first character splits the text: "3.5 hours" gives
                     // "3.5". A leading space makes IndexOf return 0, so the whole string is
                     // returned unchanged. Null input returns an empty string.
                     if (strDateo.IndexOf(" ") > 0)
                     {
                         strTime = strDateo.Split(' ')[0].ToString();
                     }
                     else
                     {
                         strTime = strDateo;
                     }
                 }
                 else
                 {
                     strTime = "";
                 }
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strTime;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "formatAxis")]
         public static string formatAxis(object objDate, int activeTime)
         {

             // There is no try block, so a null objDate throws to the caller. activeTime is
             // divided as an integer, so "Mon" with 150 gives "Mon 2" and with 59 gives "Mon 0".
             return objDate.ToString() + " " + Convert.ToString(activeTime/60);
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "checkifNull")]
         public static string checkifNull(object strVal)
         {
             int intVal = 0;
             string errorMSG = " No data to display.";
             try
             {
                 if (strVal != null)
                 {
                     intVal = 1;
                 }
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             // Any non-null value is returned through ToString. Null returns the message, which
             // begins with a space.
             return intVal == 0 ? errorMSG : strVal.ToString();
         }
                 
         /// <summary>
         /// This function use to check if given object value is null or not
         /// </summary>
         /// <param name="strVal">Object value</param>
         /// <returns></returns>
         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "checkValifNull")]
         public static int checkValifNull(object strVal)
         {
             int intHasValue = 0;
             try
             {
                 if (strVal != null)
                 {
                     // Returns 1 for any non-null object, including an empty string or
                     // DBNull.Value, and 0 only for null.
                     intHasValue = 1;
                 }
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return intHasValue;
             
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "NullValidation")]
         public static int checkNull(string data)
         {
             int intHasValue = 1;
             try
             {
                 // String-typed variant of checkValifNull: null gives 0, and anything else,
                 // including an empty string, gives 1.
                 intHasValue = data == null ? 0:1;                            
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return intHasValue;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "categoryType")]
         public static string getCategoryType(int count,string strcatType)
         {
             string strcatMSG =null;
             
             try
             {
                 // A count of exactly 1 selects the empty-result message; every other count,
                 // including 0, maps the type code instead. Codes are compared case-sensitively,
                 // and anything other than "A", "B" or "C" gives an empty string.
                 if (count == 1)
                 {
                     strcatMSG = "No Records to display.";
                 }
                 else
                 {
                     strcatMSG = strcatType == "A" ? "Top 5 Productive Categories" : strcatType == "B" ? "Top 5 Unproductive Categories" : strcatType == "C" ? "Custom Domain Grades" : "";
                 }

             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strcatMSG;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "categoryName")]
         public static string getCategoryName(string strcatType)
         {
             string strcatName = null;
             try
             {
                 // Null and empty both come back as an empty string, so this function never
                 // returns null. Other text passes through unchanged, whitespace included.
                 if (string.IsNullOrEmpty(strcatType))
                 {
                     strcatName = "";
                 }
                 else
                 {
                     strcatName = strcatType;
                 }             
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strcatName;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Math")]
         public static double Round(double number)
         {
             // Example: 1500000 bytes gives 1.4305... and rounds to 1.43. Math.Round here rounds
             // half to even, so an exact 2.125 becomes 2.12.
             double dblnum = number / 1048576; // Division to convert byte in to MB [1024 * 1024 = 1048576] 1 MB
             return Math.Round(dblnum, 2); //Round upto two points
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "addElipsis")]
         public static string AddElipsis(string strData)
         {
             try
             {
                 // Text longer than 40 characters keeps its full length and gets "(..)" appended,
                 // so 41 characters become 45. Null input is logged and null is returned.
                 if (strData.Length > 40)
                 {          
                    strData = strData + "(..)";
                 }            
             }
             catch(Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return strData;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Image")]
         public static System.Drawing.Image extractImage(string url)
         {
             System.Drawing.Image image = null;
             try
             {
                 // Full http or https addresses are reduced to their host; other input is taken as
                 // a bare host and given an https scheme and the /favicon.ico path.
                 if (url.Contains("https:") || url.Contains("http:"))
                 {
                     // Host drops the scheme, port, path and query, so the icon is always
                     // requested from the host root on the default https port.
                     Uri myUri = new Uri(url);
                     url = myUri.Host;
                 }
                 url = "https://" + url;
                 url = url + "/favicon.ico";
                 System.Windows.Forms.PictureBox picturebox1 = new System.Windows.Forms.PictureBox();
                 // PictureBox.Load downloads synchronously, so each call blocks the report while
                 // the icon is fetched; any failure falls back to the image file in the catch when
                 // that file exists.
                 picturebox1.Load(url);
                 image = picturebox1.Image;

             }
             catch (Exception)
             {
                 // The exception is not logged here. The fallback image is used only when that
                 // fixed local file exists; otherwise null is returned.
                 if (File.Exists(@"E:\ForTester\Telerik Reports\Console\VelleRia\VelleRia\Resources\Earth.png"))
                     image = Image.FromFile(@"E:\ForTester\Telerik Reports\Console\VelleRia\VelleRia\Resources\Earth.png");
             }

             return image;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Image")]
         public static System.Drawing.Image unicodeEmpProductivity(int intVal)
         {
             // A new main form is built on each call only to read its image list, so the form's
             // constructor runs every time this function is evaluated.
             frmMain objfrmMain = new frmMain();
             Image img = null;
             try
             {
                 // Only codes 4 to 7 map to images, at list positions 32, 30, 31 and 29; any other
                 // code returns null. If the list is too short for the chosen position, the lookup
                 // throws, which is logged and yields null.
                 switch (intVal)
                 {
                     case 4:
                         img = objfrmMain.ImageList1.Images[32];
                         break;
                     case 5:
                         img = objfrmMain.ImageList1.Images[30];
                         break;
                     case 6:
                         img =  objfrmMain.ImageList1.Images[31];
                         break;
                     case 7:
                         img =  objfrmMain.ImageList1.Images[29];
                         break;
                     default :
                         break;
                 }
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
            return img;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Supress")]
         public static string CutDuplicates(string data)
         {
             try
             {
                 // Compares case-insensitively with the kept value, and a match returns an empty
                 // string, so repeated consecutive values are hidden. The kept value changes only
                 // when a different value arrives, so "Red", "red", "RED", "Blue" gives "Red", "",
                 // "", "Blue". Nothing in this class resets the field, so the first row of a new
                 // report is compared with the last value kept from earlier calls.
                 if( string.Compare(oldValueStatic, data, true) == 0 ) 
                 { 
                  data = string.Empty; 
                 } 
                 else 
                 { 
                  oldValueStatic = data;
                 } 
             }
             catch(Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return data; 
         }


         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Validate")]
         public static string validateURL(string url)
         {
             string strurl = "";
             try
             {
                 if (!string.IsNullOrEmpty(url))
                 {

                     if (url.Contains("http://"))
                     {
                         url = url.Replace("http://", "");
                     }
                     else if (url.Contains("https://"))
                     {
                         url = url.Replace("https://", "");
                     }
                     url = "http://" + url;

                     strurl = url;
                 }
             }
             catch (Exception ex)
             {
                 // This method logs through the file logger, not the console logger used elsewhere
                 // in the class.
                 clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.LOG_ALL, true);

             }
             return strurl;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "assignLogo")]
         public static System.Drawing.Image assignLogo()
         {
             Byte[] LogoIcon = new Byte[0];
             try
             {
                 // The logo comes from the first column of the first row returned by the
                 // "CLIENT_LOGO_GET" image fetch, cast directly to a byte array.
                 ExecuteQueries objClient = new ExecuteQueries();            
                 DataTable dtcolor = new DataTable();
                 dtcolor = objClient.FetchImage("CLIENT_LOGO_GET");
                 LogoIcon = (Byte[])dtcolor.Rows[0][0];                 
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             // If the fetch fails, LogoIcon is still the empty array, and Image.FromStream throws
             // for a stream with no image data. That exception is outside the try block and
             // reaches the caller. The stream is left open because GDI+ reads from it for the
             // image's lifetime.
             System.IO.MemoryStream ms = new MemoryStream(LogoIcon);
             return System.Drawing.Image.FromStream(ms);
         }

         //draws the image from the given bytes right-aligned and scaled into a bitmap of the configured size
         public static Image GetImage(byte[] value)
         {
             // This first bitmap uses the configured Unit values directly as pixel counts. It is
             // what gets returned, blank, if loading fails before the scaled bitmap is created.
             Unit width = (Unit)Config.objSizeU.Width;
             int width_img = Convert.ToInt32(width.Value);
             Unit Height = (Unit)Config.objSizeU.Height;
             Bitmap image = new Bitmap(width_img, Convert.ToInt32(Height.Value));
             try
             {
                 System.IO.MemoryStream ms = new System.IO.MemoryStream(value);
                 Image background = Image.FromStream(ms);
                 Unit widthval = (Unit)Config.objSizeU.Width;
                 // The drawing target is sized as the Unit value times DotsPerInch, so a
                 // configured width of 2 at 96 DPI gives 192 pixels.
                 float Width = widthval.Value * DotsPerInch;

                 Unit HeightVal = (Unit)Config.objSizeU.Height;
                 float Height1 = HeightVal.Value * DotsPerInch;

                 float originalWidth = background.Width;
                 float originalHeight = background.Height;   

                 // Scaling by the smaller of the two ratios keeps the aspect ratio and fits the
                 // whole image. Example: for a 192x96 target, a 400x100 source gives ratios 0.48
                 // and 0.96 and is drawn at 192x48, while a 100x100 source uses 0.96 and is drawn
                 // at 96x96.
                 var ratioWidth = (float)Width / originalWidth;
                 var ratioHeight = (float)Height1 / originalHeight; 
  
                 //lower ratio of both width and height 
                 var ratio = Math.Min(ratioWidth, ratioHeight); 
  
                 //now we can get new width and height 
                 originalWidth *= ratio;
                 originalHeight *= ratio; 

                 image = new Bitmap((int)Width, (int)Height1);

                 Graphics tempGraphics = Graphics.FromImage(image);
                 // The x offset is the target width minus the scaled width and y is always 0, so
                 // the image hugs the top edge. The 96x96 case above starts at x = 96, and the
                 // 192x48 case starts at x = 0.
                 tempGraphics.DrawImage(background, new System.Drawing.Rectangle((int)Width - (int)originalWidth, 0, (int)originalWidth, (int)originalHeight));
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return image;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "getCompCount")]
         public static int getCompCount(int intUserId)
         {
             DataRow[] dtrColl = null;
             try
             {
                 // Config.intUID and Config.intCompCount act as a one-entry cache. The table is
                 // scanned only when the user id differs from the previous call, so consecutive
                 // rows for one user reuse the count. If the scan throws, intUID is not updated,
                 // so the next call retries, and the old count is returned.
                 if (Config.intUID != intUserId)
                 {
                     dtrColl = Config.dtApplGraphUser.Select("USERID= " + intUserId);                  // Select Row with User Name
                     // Counts the distinct COMPUTERNAME values among that user's rows; a user with
                     // no rows gives 0.
                     Config.intCompCount = dtrColl.Select(row => row["COMPUTERNAME"]).Distinct().Count();

                     Config.intUID = intUserId;
                 }              
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return Config.intCompCount;
         }

         [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "getDataSetCount")]
         public static int getDataSetCount(string UserName)
         {
             DataRow[] dtrColl = null;
             try
             {
                 if (Config.strUserName != UserName)
                 {
                     // Quotes the name for the DataTable filter by doubling single quotes, so a'b
                     // becomes 'a''b'. A null name is treated as an empty name.
                     dtrColl = Config.dtKeyWordTime.Select("USERNAME= '" + (UserName ?? "").Replace("'", "''") + "'");               // Select Row with User Name
                     // The count is stored in this class's static intCount, while the last name is
                     // stored in Config.strUserName. Together they let consecutive rows for one
                     // user skip the filter and the distinct count over KEYWORD.
                     intCount = dtrColl.Select(row => row["KEYWORD"]).Distinct().Count();
                     Config.strUserName = UserName;
                 }
             }
             catch (Exception ex)
             {
                 BRAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + System.Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);
             }
             return intCount;
         }
         
    }

}
