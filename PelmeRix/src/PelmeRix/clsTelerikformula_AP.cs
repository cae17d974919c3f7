/*
 * Provides static helpers for Telerik report expressions: turning second counts into duration
 * text, formatting times and dates, trimming and replacing text, and picking images from
 * resources, the database or a web site. Each public helper carries a Telerik Function attribute
 * that lists it under the Custom Functions category with its own namespace. Most helpers are
 * independent, with a few exceptions. CutDuplicates keeps the previous value in a static field, so
 * its result depends on the order of calls. assignLogo hands its bytes to GetImage, which reads a
 * cached DotsPerInch. USBFilePath finishes by calling splitText.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Telerik.Reporting;
using Telerik.Reporting.Expressions;
using Telerik.Reporting.Processing;
using EvnoLor;
using BelreRixInterface;

namespace PelmeRix
{
    /// <summary>
    /// Holds only static members, so every report that calls these helpers in the same process
    /// shares dotsPerInch and oldValueStatic.
    /// </summary>
    class clsTelerikformula_AP
    {
        /// <summary>
        /// A value of zero means the screen resolution has not been measured yet; the DotsPerInch
        /// getter fills it on first use and reuses it afterwards.
        /// </summary>
        private static float dotsPerInch;

        /// <summary>
        /// This functions shows the duration in HH:MM format
        /// </summary>
        /// <param name="timeinSec">Alert TimeInSec</param>
        /// <returns>Duration in Time</returns>
        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time",
            Description = "")]
        public static string timeformatHM(object timeinSec)
        {
            string hourTime = "";
            if (timeinSec != null)
            {
                // Convert.ToInt32 accepts numeric or numeric-text input; a value outside the int
                // range, or text that is not a whole number, throws to the report.
                TimeSpan timeSpan = TimeSpan.FromSeconds(Convert.ToInt32(timeinSec));

                // Seconds are dropped and whole days are counted into the hours. Values under
                // one minute give an empty string. For example, 3725 seconds gives "1h 2m ".
                if (timeSpan.Minutes > 0)
                {
                    hourTime = timeSpan.Minutes + "m " + hourTime;
                }

                // The cast truncates the fractional hours, so 3725 seconds (1.03 hours) gives 1.
                if ((int)timeSpan.TotalHours > 0)
                {
                    hourTime = (int)timeSpan.TotalHours + "h " + hourTime;
                }
            }
            else
            {
                // A null value gives an empty string rather than a zero duration.
                hourTime = "";
            }
            return hourTime;
        }


        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time",
            Description = "")]
        public static string timeformatHMS(object timeinSec)
        {
            string hourTime = null;
            if (timeinSec != null)
            {

                // Int64 allows larger second counts than timeformatHM, which stops at the int
                // range.
                TimeSpan timeSpan = TimeSpan.FromSeconds(Convert.ToInt64(timeinSec));

                // Days are counted into the hours here too. For example, 90000 seconds
                // gives "25h 0s", and zero minutes are left out.
                hourTime = timeSpan.Seconds + "s";
                // Minutes and hours are prepended, so the text reads from hours down to seconds;
                // 3725 gives "1h 2m 5s" and 59 gives "59s".
                if (timeSpan.Minutes > 0)
                {
                    hourTime = timeSpan.Minutes + "m " + hourTime;
                }

                if ((long)timeSpan.TotalHours > 0)
                {
                    hourTime = (long)timeSpan.TotalHours + "h " + hourTime;
                }

            }
            else
            {
                // Unlike timeformatHM, null shows as "0s" instead of an empty string.
                hourTime = "0s";
            }
            return hourTime;
        }

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time",
            Description = "")]
        public static string SecondsToTime(Int64 intTime)
        {
            string strReturn = "";
            try
            {
                // A Config.g_intStandardTimeFormat of zero selects the "h m s" suffix style; any
                // other value selects the colon style.
                if (Config.g_intStandardTimeFormat == 0)
                {
                    // Negative input matches no branch, so the method returns an empty string.
                    if (intTime >= 0)
                    {
                        if ((intTime / 3600) > 0)
                        {
                            // Each placeholder uses format "00", so parts are zero-padded to two
                            // digits; 3725 gives "01h 02m 05s". Hours above 99 print all their
                            // digits.
                            strReturn = String.Format("{00:00}h {01:00}m {02:00}s", (intTime / 3600), (intTime / 60) % 60, (intTime % 60));
                        }
                        else if ((intTime / 60) % 60 > 0)
                        {
                            // Reached only when the value is under an hour but has whole minutes,
                            // so the hours part is left out; 125 gives "02m 05s".
                            strReturn = String.Format("{00:00}m {01:00}s", (intTime / 60) % 60, (intTime % 60));
                        }
                        else
                        {
                            // Values under one minute, zero included, show seconds only; 0 gives
                            // "00s".
                            strReturn = String.Format("{00:00}s", (intTime % 60));
                        }
                    }
                }
                else
                {
                    if (intTime >= 0)
                    {
                        if ((intTime / 3600) > 0)
                        {
                            // Colon style follows the same three cases: 3725 gives "01:02:05", 125
                            // gives "02:05" and 7 gives "07".
                            strReturn = String.Format("{00:00}:{01:00}:{02:00}", (intTime / 3600), (intTime / 60) % 60, (intTime % 60));
                        }
                        else if ((intTime / 60) % 60 > 0)
                        {
                            strReturn = String.Format("{00:00}:{01:00}", (intTime / 60) % 60, (intTime % 60));
                        }
                        else
                        {
                            strReturn = String.Format("{00:00}", (intTime % 60));
                        }
                    }
                }
                 
            }
            catch (Exception ex)
            {
                // Any exception is only written to the console, and the empty string is returned.
                Console.WriteLine(ex.Message);
            }
            return strReturn;
        }
        
        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time", Description = "")]        
        public static string FormatTime(string time)
        {
            int convertedTime = 0;
            // The first two characters are read as the hour, so the input needs at least two
            // leading digits; shorter or non-numeric text throws.
            string tempVal = time.Substring(0, 2);
            convertedTime = Convert.ToInt32(tempVal);
            // Builds a one-hour range label, and hour 23 wraps to midnight. For example, "09:30"
            // gives "9:00 - 10:00" because the leading zero is lost in the int conversion.
            if (convertedTime == 23)
            {
                tempVal = convertedTime + ":00 - 00:00";
            }
            else
            {

                tempVal = convertedTime + ":00 - " + (convertedTime + 1) + ":00";
            }
            return tempVal;
        }

        /// <summary>
        /// This function is for adding period to DateTime value.
        /// </summary>
        /// <param name="dateVlaue">DateTime</param>
        /// <param name="period">Period in seconds</param>
        /// <returns>DateTime Value</returns>
        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "addSeconds",
            Description = "")]
        public static DateTime AddSeconds(DateTime dateVlaue, int period)
        {
            // A negative period moves the value back in time; a result outside the DateTime range
            // throws ArgumentOutOfRangeException.
            dateVlaue = dateVlaue.AddSeconds(period);
            return dateVlaue;
        }

        /// <summary>
        /// To convert 24hrs format to 12hrs format
        /// </summary>
        /// <param name="time">Time in string</param>
        /// <returns>Time in 12 hrs format</returns>
        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time",
            Description = "")]
        public static string TwelveHourFormat(string time)
        {
            // The input must match HH:mm:ss exactly, in 24-hour form; "14:05:00" gives "2 PM", so
            // minutes and seconds are dropped. The AM/PM text comes from the current culture.
            return DateTime.ParseExact(time, "HH:mm:ss", System.Globalization.CultureInfo.CurrentCulture).ToString("h tt");
        }

        /// <summary>
        /// /It converts time string to datetime
        /// </summary>
        /// <param name="time">String</param>
        /// <returns>DateTime</returns>
        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time",
            Description = "")]
        public static DateTime getDateTime(string time)
        {
            // Because the string holds only a time, ParseExact fills in the current date.
            return DateTime.ParseExact(time, "HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// Function for custom date formatting
        /// </summary>
        /// <returns>DateTime Value</returns>
        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time",
            Description = "")]
        public static string footerDate()
        {
            String strFooter = "";
            try
            {
                // In a custom format, "/" prints the current culture's date separator, so the
                // Replace calls map space, dot and hyphen separators back to "/". The time part
                // uses a 12-hour clock with the culture's AM/PM text.
                strFooter = DateTime.Now.ToString("MM/dd/yyyy").Replace(@" ", "/").Replace(".", "/").Replace("-", "/") + " - " + DateTime.Now.ToString("hh:mm tt");

            }
            catch (Exception)
            {
                // Any formatting failure leaves the footer empty.
                strFooter = "";
            }
            return strFooter;
        }

        /// <summary>
        /// DateFormat for Application start NA SD : DT
        /// </summary>
        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time",
            Description = "")]
        public static string dateFormatMMDDYYY(DateTime dt)
        {
            // No separator replacement is done here, so a culture whose date separator is not "/"
            // shows its own separator.
            return dt.ToString("MM/dd/yyyy");
        }
       
        /// <summary>
        /// DateTime Format
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Time",
            Description = "")]
        public static string DateTimeformat(DateTime dt)
        {
            String strFooter = " ";
            try
            {
                // Same output rule as footerDate, applied to the given value instead of the
                // current time.
                strFooter = dt.ToString("MM/dd/yyyy").Replace(@" ", "/").Replace(".", "/").Replace("-", "/") + " - " + dt.ToString("hh:mm tt");

            }
            catch (Exception)
            {
                // On failure the initial single space is replaced by an empty string.
                strFooter = "";
            }
            return strFooter;

        }

        /// <summary>
        /// Split the data
        /// </summary>
        /// <param name="objDate"></param>
        /// <returns></returns>
        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "SplitText",
            Description = "")]

        public static String SplitText(object objDate)
        {
            string sentence = null;
            if (objDate != null)
            {
                sentence = Convert.ToString(objDate);

                // Returns only the first word, so "Report 1" gives "Report". A space at index 0
                // fails the test, and the whole string is then returned unchanged, leading space
                // included.
                if ((sentence.IndexOf(" ")) > 0)
                {
                    return sentence.Split(' ')[0].ToString();
                }
                else
                {
                    return sentence;
                }

            }
            else
            {
                return "";
            }
        }

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "formatAxis",
         Description = "")]
        public static String formatAxis(object objDate, int activeTime)
        {
            // activeTime is divided as an integer, so 150 gives "2" and 59 gives "0"; a null
            // objDate throws.
            return objDate.ToString() + " " + Convert.ToString(activeTime / 60);
        }

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "SplitText",
            Description = "")]
        public static string splitText(string text, string splitParameter)
        {
            string myString = "";
            try
            {
                myString = text;

                // A null splitParameter makes Contains throw; the catch blocks below log it and
                // rethrow it to the report.
                if (text != null && text.Contains(splitParameter))
                {
                    // Keeps the text before the last occurrence of the separator;
                    // "dir/sub/file.txt" split on "file.txt" gives "dir/sub/".
                    myString = text.Substring(0, text.LastIndexOf(splitParameter));
                }
            }
            catch (FormatException e)
            {
                APAddin.SendLogToConsole("Telerik Report Format error SplitText custom function " + e.Message + "; " + e.StackTrace, 0, true);
                throw e;
            }
            catch (Exception e)
            {
                APAddin.SendLogToConsole("Telerik Report error SplitText custom function " + e.Message + "; " + e.StackTrace, 0, true);
                throw e;
            }
            return myString;
        }

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "ReplaceText",
            Description = "")]
        public static string replaceText(string text, string strSearchCharacter, string strReplaceCharacter)
        {
            string myString = "";
            try
            {
                myString = text;

                if (text != null && text.Contains(strSearchCharacter))
                {
                    // Replaces every occurrence, not just the first; text without a match, or null
                    // text, is returned as given.
                    myString = text.Replace(strSearchCharacter, strReplaceCharacter);
                }
            }
            catch (FormatException e)
            {
                APAddin.SendLogToConsole("Telerik Report Format error SplitText custom function " + e.Message + "; " + e.StackTrace, 0, true);
                throw e;
            }
            catch (Exception e)
            {
                APAddin.SendLogToConsole("Telerik Report error SplitText custom function " + e.Message + "; " + e.StackTrace, 0, true);
                throw e;
            }
            return myString;
        }

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Image",
            Description = "")]
        public static Image getImage(string text)
        {
            Image imgFile = null;
            string strFlag = "";
            try
            {
                // Any text that contains "Renamed" anywhere selects the rename icon. Other text is
                // trimmed and must match a case label exactly, including case, or the method
                // returns null. Null text throws, and the error is logged and rethrown.
                strFlag = (text.Contains("Renamed") ? "Renamed" : text.Trim().ToString());
                switch (strFlag)
                {
                    case "Deleted":
                       
                        imgFile = PelmeRix.Properties.Resources.delete;

                        break;
                    case "Created":
                        imgFile = PelmeRix.Properties.Resources.Create_;

                        break;
                    case "Saved as":
                        imgFile = PelmeRix.Properties.Resources.save_as;

                        break;
                    case "Renamed":
                        imgFile = PelmeRix.Properties.Resources.rename;

                        break;
                    case "Copied":
                        imgFile = PelmeRix.Properties.Resources.Copy_Arrow;

                        break;
                }
            }
            catch (FormatException e)
            {
                APAddin.SendLogToConsole("Telerik Report Format error Image custom function " + e.Message + "; " + e.StackTrace, 0, true);
                throw e;
            }
            catch (Exception e)
            {
                APAddin.SendLogToConsole("Telerik Report error Image custom function " + e.Message + "; " + e.StackTrace, 0, true);
                throw e;
            }
            return imgFile;
        }

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "CheckStringIsNullOrEmpty",
     Description = "Returns string no data to display if null or string is empty else the passed data")]
        public static string CheckStringIsNullOrEmpty(object strVal)
        {
            // Null, or an object whose text is empty, becomes " No data to display." with a
            // leading space. Whitespace-only text is passed through unchanged.
            if (strVal != null)
            {
                if (String.IsNullOrEmpty(strVal.ToString()))
                {
                    strVal = " No data to display.";                    
                }
            } else
            {
                strVal = " No data to display.";
            }

            return strVal.ToString();
        }


        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "CheckStringIsNullOrEmpty",
    Description = "Returns returnText if string null or empty else the string data")]
        public static string CheckEmpty(object strVal,string returnText)
        {
            string strData = "";
            if (strVal != null)
            {
                // Unlike CheckStringIsNullOrEmpty, this treats whitespace-only text as empty and
                // lets the caller choose the replacement.
                strData = String.IsNullOrWhiteSpace(strVal.ToString()) ? returnText : strVal.ToString();
            }
            else
            {
                strData = returnText;
            }

            return strData;
        }

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Math",
            Description = "")]

        public static double Round(double number)
        {
            // Divides by 1048576 and rounds to two decimal places; 1572864 gives 1.5 and 1000000
            // gives 0.95.
            return System.Math.Round((number / 1048576.0), 2);
        }

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "addElipsis",
            Description = "")]
        public static String AddElipsis(String strData)
        {
            try
            {
                int keysize = 40;

                // Longer strings keep all their text and get "(..)" appended, so nothing is cut. A
                // null string throws and is rethrown unchanged.
                if (strData.Length > keysize)
                {
                    strData += "(..)";
                }
            }
            catch (Exception)
            {
                throw;
            }
            return strData;
        }

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Image",
    Description = "")]

        public static Image extractImage(string url)
        {
            Image img = null;
            try
            {

                // A full http or https address is reduced to its host name. Any other input is
                // treated as a host name as it is, and the favicon is then loaded from the site root.
                if (url.Contains("https:") || url.Contains("http:"))
                {
                    Uri ui = new Uri(url);
                    url = ui.Host;
                }
                url = @"https://" + url;
                url = url + @"/favicon.ico";
                // PictureBox.Load downloads the icon synchronously. A network error or data that
                // is not an image throws and moves to the fallback below.
                System.Windows.Forms.PictureBox pic = new System.Windows.Forms.PictureBox();
                pic.Load(url);
                img = pic.Image;
            }
            catch (Exception)
            {
                string fallbackPath = @"E:\ForDev\Telerik Reports\Console\VelleRia\VelleRia\Resources\Earth.png";
                // When the fallback file is missing, the report receives null.
                img = File.Exists(fallbackPath) ? Image.FromFile(fallbackPath) : null;
            }
            return img;
        }

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "Supress",
    Description = "")]
        public static string CutDuplicates(string data)
        {
            // Compares against the value from the previous call, ignoring case, and blanks repeats
            // so that only the first value of a run shows. For example, "A","a","B","A" gives
            // "A","","B","A". The state is never reset, so it carries over between reports.
            if (string.Compare(oldValueStatic, data, ignoreCase: true) == 0)
                data = string.Empty;
            else
                oldValueStatic = data;

            return data;
        }
        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "assignLogo",
    Description = "")]
        public static Image assignLogo()
        {
            // If the database read fails, this empty array reaches GetImage. Decoding it then
            // fails, and a blank bitmap is returned.
            byte[] arrImage = new byte[0];

            try
            {
                ExecuteQueries dbReminder = new ExecuteQueries();
                System.Data.DataTable stringq = new System.Data.DataTable();
                string clientlogo = "CLIENT_LOGO_GET";

                stringq = dbReminder.FetchImage(clientlogo);
                // Takes the first column of the first row as binary image data; an empty result or
                // a non-binary column throws and is logged.
                arrImage = (byte[])stringq.Rows[0][0];
            }
            catch (Exception e)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(e) + ": " + e.Message + "\r\n" + e.Data + ", " + Environment.NewLine + "\r\n" + e.StackTrace, 0, true);

            }

            return GetImage(arrImage);

        }


        private static float DotsPerInch   
        {        
          // Measured once from a 1×1 bitmap's horizontal resolution; the same value scales both
          // width and height in GetImage.
          get { if (0 == dotsPerInch)
                {        
                  using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(1, 1))
                    {        
                      using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                        {
                            dotsPerInch = g.DpiX;
                        }        
                    }        
                }
                return dotsPerInch;
            }
        }

        public static System.Drawing.Image GetImage(byte[] value)
        {
            // This blank bitmap sized by the raw Config.objSizeU values is what callers get if
            // decoding or drawing fails.
            int width = Convert.ToInt32(Config.objSizeU.Width.Value);
            int height = Convert.ToInt32(Config.objSizeU.Height.Value);
            Bitmap bitmap = new Bitmap(width, height);
            try
            {

                Image objImg = System.Drawing.Image.FromStream(new MemoryStream(value));

                // Multiplying by DotsPerInch turns the configured box size into pixels.
                float maxWidth = Config.objSizeU.Width.Value * DotsPerInch;

                float maxHeight = Config.objSizeU.Height.Value * DotsPerInch;

                float newWidth = (float)objImg.Width;

                float newHeight = (float)objImg.Height;

                float maxRatio = maxWidth / newWidth;

                float ratio = maxHeight / newHeight;

                // The smaller ratio fits the image inside the box while keeping its aspect ratio,
                // and it also scales small images up. For example, a 192×96 box and a 400×100
                // image give ratios 0.48 and 0.96, so the image becomes 192×48.
                float minRatio = Math.Min(maxRatio, ratio);

                newWidth *= minRatio;

                newHeight *= minRatio;

                bitmap = new Bitmap((int)maxWidth, (int)maxHeight);

                // Drawing starts at x = box width minus image width, so the image sits at the top
                // right; a 100×100 image in a 192×96 box becomes 96×96 drawn at x = 96.
                System.Drawing.Graphics.FromImage(bitmap).DrawImage(objImg, new Rectangle((int)maxWidth - (int)newWidth, 0, (int)newWidth, (int)newHeight));


            }
            catch (Exception ex)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Data + ", " + Environment.NewLine + "\r\n" + ex.StackTrace, 0, true);

            }
            return bitmap;
        }

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "AddPageBreak",
        Description = "")]
        public static int splitPage(int RowNumber, int RowNumberLimit)
        {
            int PageBreakFlag = 0;

            // Returns RowNumberLimit on rows that are exact multiples of it and 0 on all others;
            // with a limit of 25, row 50 gives 25 and row 51 gives 0. A limit of 0 throws
            // DivideByZeroException on the modulo.
            if (RowNumber >= RowNumberLimit)
            {
                if (RowNumber % RowNumberLimit == 0)
                {
                    PageBreakFlag = RowNumberLimit;
                }
            }

            return PageBreakFlag;
        }

        /// <summary>
        /// Shared by every caller of CutDuplicates; it starts empty and always holds the last value
        /// that was shown.
        /// </summary>
        private static string oldValueStatic = string.Empty;

        [Telerik.Reporting.Expressions.Function(Category = "Custom Functions", Namespace = "File_Path",
        Description = " Show the filepath based upon file operations")]
        public static  string USBFilePath(String strSourcePath,String strDestinationPath,String FileOperations, String strColumnName,String strFileName)
        {
            String FilePath = "";
            try
            {
                // For the Source column, copied files show their source path and every other
                // operation shows "Not available".
                if (strColumnName.Trim() == "Source")
                {
                    FilePath = (FileOperations.Trim() == "Copied" ? strSourcePath : "Not available");
                }
                else
                {
                    // For any other column, copied files show their destination and every other
                    // operation shows the source path.
                    FilePath = (FileOperations.Trim() == "Copied" ? strDestinationPath : strSourcePath);
                }
                // The path is cut to 68 characters before the file name is removed. A file name
                // that falls past the cut is then not found, and the cut path is shown as it is.
                if (FilePath.Length > 68)
                {
                    FilePath = FilePath.Substring(0, 68);
                }
                // Strips the file name from its last occurrence onward, leaving only the folder
                // part.
                FilePath = splitText(FilePath, strFileName);
            }
            catch (Exception ex)
            {                  
                // A null argument or a failure rethrown by splitText is logged to file, and the
                // path built so far, possibly empty, is returned.
                clsLogToFile.WriteFile("USBFilePath: " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.INFO, true);
            }
            return FilePath;
        }
    }
}
