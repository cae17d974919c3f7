using System;
using System.Threading;
using System.Windows.Forms;
using EvnoLor;
using Microsoft.VisualBasic;
using BelreRix;

namespace CalreLix
{
    /// <summary>
    /// Helpers the screens share: the server's date, the culture's formats and the help popup.
    /// </summary>
    internal static class func
    {
        /// <summary>
        /// Uses the database time from GET_NOW. If the query fails, it uses the local clock.
        /// </summary>
        public static DateTime getCurDate()
        {
            DateTime dum;
            ExecuteQueries objQuery = null;
            obviTor objCwData = null;
            try
            {
                objQuery = new ExecuteQueries();
                objCwData = new obviTor();
                dum = Convert.ToDateTime(objQuery.ExecuteStoredProcedureScalar("GET_NOW", objCwData));
            }
            catch
            {
                dum = DateTime.Now;
            }
            finally
            {
                objQuery = null;
                objCwData = null;
            }
            return dum;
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
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }

        /// <summary>
        /// Shows the help popup of the owner form at the given screen position; one popup at a time.
        /// </summary>
        public static void showHelp(int intX, int intY, Form objOwner)
        {
            try
            {
                if (Config.g_frmHelp != null && !Config.g_frmHelp.IsDisposed)
                    Config.g_frmHelp.Close();
                Config.g_frmHelp = new frmHelp();
                Config.g_frmHelp.StartPosition = FormStartPosition.Manual;
                Config.g_frmHelp.Location = new System.Drawing.Point(intX, intY);
                Config.g_frmHelp.Show(objOwner);
            }
            catch (Exception excep)
            {
                BRAddin.SendLogToConsole(System.Runtime.InteropServices.Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, 0, true);
            }
        }
    }
}
