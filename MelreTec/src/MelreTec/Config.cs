using System;
using Microsoft.VisualBasic;

namespace MelreTec
{
    /// <summary>
    /// The PowerManager plug-in's shared values.
    /// </summary>
    public class Config
    {
        /// <summary>
        /// The field separator of the messages: the character with code 11, the vertical tab.
        /// </summary>
        public static string g_Chr = Convert.ToString(Strings.Chr(11));
        public static string g_RegistryPath = "";
        public static string g_RegistryPathFB = "SOFTWARE\\Wow6432Node\\BelreRix";
        /// <summary>
        /// The console's culture (LocalCultureInfo); clsfunc.getCultureInfo falls back to the
        /// thread's.
        /// </summary>
        public static System.Globalization.CultureInfo g_cLOCALCULTURE;
        public static string g_cSTRMSGTITLE = "PowerManager";
        public static string g_strCustomHourFormat;
    }
}
