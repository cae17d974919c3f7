using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EvnoLor;
using Microsoft.VisualBasic;

namespace PelmeRix
{
    /// <summary>
    /// Helpers the screens share: the server's date, the culture's formats, the list views' scroll
    /// bars, the device type names and the help popup.
    /// </summary>
    internal static class func
    {
        private const int GWL_STYLE = -16;
        private const int WS_HSCROLL = 0x100000;
        private const int WS_VSCROLL = 0x200000;

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Uses the database time from GET_NOW. If the query fails, it uses the local clock.
        /// </summary>
        public static DateTime getCurDate()
        {
            try
            {
                return Convert.ToDateTime(new ExecuteQueries().ExecuteStoredProcedureScalar("GET_NOW", new obviTor()));
            }
            catch
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Sets the field separator and the local and US date formats from the console's culture.
        /// </summary>
        public static void getCultureInfo()
        {
            try
            {
                if (Config.g_cLOCALCULTURE == null)
                    Config.g_cLOCALCULTURE = Thread.CurrentThread.CurrentCulture;
                Config.g_Chr = Convert.ToString(Strings.Chr(11));
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                Config.dtFLocal = Config.g_cLOCALCULTURE.DateTimeFormat;
                Config.dtFUS = Config.g_cENGLISHCULTURE.DateTimeFormat;
                Config.g_strCustomHourFormat = Config.dtFLocal.ShortTimePattern;
            }
            catch (Exception excep)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        public static bool IsHorizontalScrollBarVisible(Control ctl)
        {
            return ScrollStyle(ctl, WS_HSCROLL);
        }

        public static bool IsVerticalScrollBarVisible(Control ctl)
        {
            return ScrollStyle(ctl, WS_VSCROLL);
        }

        /// <summary>
        /// The window style bit of the scroll bar; where no window styles can be read, false.
        /// </summary>
        private static bool ScrollStyle(Control ctl, int intStyle)
        {
            try
            {
                return (GetWindowLong(ctl.Handle, GWL_STYLE) & intStyle) != 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The name of a device type (Config.Devices) as the lists group them.
        /// </summary>
        public static string GetDeviceType(int intDeviceType)
        {
            switch ((Config.Devices)intDeviceType)
            {
                case Config.Devices.dUSB: return "USB Drive";
                case Config.Devices.dCDDVD: return "CD/DVD";
                case Config.Devices.dFLOPPY: return "Floppy";
                case Config.Devices.dTAPE: return "Tape Drive";
                case Config.Devices.dEXTHARDDRIVE: return "External Hard Drive";
                case Config.Devices.dFIXEDDISK: return "Fixed Disk";
                case Config.Devices.dFIREWARE: return "FireWire";
                case Config.Devices.dSDCARD: return "SD Card";
                case Config.Devices.dMMCARD: return "MMC Card";
                case Config.Devices.dBLUETOOTH: return "Bluetooth";
                case Config.Devices.dINFRARED: return "Infrared";
                case Config.Devices.dWIFI: return "WiFi";
                case Config.Devices.dSERIAL: return "Serial Port";
                case Config.Devices.dPARALLEL: return "Parallel Port";
                case Config.Devices.dIMAGE: return "Imaging Device";
                case Config.Devices.dPORTABLE: return "Portable Device";
                case Config.Devices.dPRINTER: return "Printer";
                case Config.Devices.dCOM: return "COM Port";
                case Config.Devices.dSOUND: return "Sound";
                default: return "Unknown";
            }
        }

        /// <summary>
        /// Shows the help popup of the owner form at the given screen position; one popup at a time.
        /// </summary>
        public static void showHelp(int intX, int intY, Form objOwner)
        {
            try
            {
                if (Config.g_frmHelpform != null && !Config.g_frmHelpform.IsDisposed)
                    Config.g_frmHelpform.Close();
                Config.g_frmHelpform = new frmHelp();
                Config.g_frmHelpform.StartPosition = FormStartPosition.Manual;
                Config.g_frmHelpform.Location = new System.Drawing.Point(intX, intY);
                Config.g_frmHelpform.Show(objOwner);
            }
            catch (Exception excep)
            {
                APAddin.SendLogToConsole(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }
    }
}
