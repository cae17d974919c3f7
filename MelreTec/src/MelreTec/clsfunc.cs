using System;
using System.Threading;
using Microsoft.VisualBasic;

namespace MelreTec
{
    public class clsfunc
    {
        /// <summary>
        /// Sets the field separator and the hour format from the console's culture.
        /// </summary>
        public static void getCultureInfo()
        {
            if (Config.g_cLOCALCULTURE == null)
                Config.g_cLOCALCULTURE = Thread.CurrentThread.CurrentCulture;
            Config.g_Chr = Convert.ToString(Strings.Chr(11));
            Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
            Config.g_strCustomHourFormat = Config.g_cLOCALCULTURE.DateTimeFormat.ShortTimePattern;
        }
    }
}
