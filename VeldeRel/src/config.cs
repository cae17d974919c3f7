/*
 * Keeps process-wide state in static fields: default database and server values, culture objects,
 * one shared instance of each settings form, license, role and change flags, punctuation character
 * sets for names and URLs, and numeric operation codes. Fields without initializers, such as the
 * date formats, the local culture and the form references, stay null until they are assigned
 * elsewhere. The other fields are set when the type is first used.
 */
using Microsoft.VisualBasic;
using System;
using System.Windows.Forms;
using EvnoLor;
using System.Globalization;

namespace VeldeRel
{
    public class Config
    {

        /// <summary>
        /// Every member is static, so an instance holds no state of its own.
        /// </summary>
        public Config()
        {
        }

        public static int g_cINTDEFAULTDATABASEPORT = 3050;
        public static string g_RegistryPath = "";
        //g_strServer contains the server name of one computer.
        public static string g_strServer = "LOOPBACK";
        public static string g_cSTRMSGTITLE = "BrowseControl";
        public static string g_cSTRDEFAULTDBCOMPUTER = "LOOPBACK";
        /// <summary>
        /// Built once with the fixed en-US culture, whatever the machine's regional settings are.
        /// </summary>
        public static CultureInfo g_cENGLISHCULTURE = new CultureInfo("en-US");

        public static System.Globalization.DateTimeFormatInfo dtFLocal;
        public static System.Globalization.DateTimeFormatInfo dtFUS;
        public static string g_strCustomHourFormat;
        public static System.Globalization.CultureInfo g_cLOCALCULTURE;

        public static frmAppBlockScheduler g_frmAppBlockerSched;
        public static frmCopy g_frmC;
        public static frmHelp g_frmHelpform;
        public static func g_func;
        public static frmURLfilter g_frmURLFilter;
        public static frmCategoryFilter g_frmCategoryFilter;
        public static frmAppBlocker g_frmAppBlocker;
        public static frmScheduler g_frmSched;
        public static frmDownloadFilter g_frmSett;
        public static frmUpdateBypassApplication g_UpdateBypassApplication;

        public static frmQuotaEnable g_frmQuotaEnable;
        public static frmAdvancedQuotaOptions g_frmAdvancedQuota;


        /// <summary>
        /// A one-character string holding character code 11, built with the Visual Basic Chr
        /// function.
        /// </summary>
        public static string g_Chr = System.Convert.ToString(Strings.Chr(11));
        public static bool g_blnCategoryFilterLicense = false;
        public static int g_INTOPERATOR = 0;
        public static int g_INTUSERROLE = 0;

        public static bool g_blnIPChangeChk = false;
        public static bool g_DefaultApplicationsModified = false;
        public static bool g_ApplicationNameModified = false;

        public static string strText = "";
        /// <summary>
        /// Static initializers run in textual order, so these strings must stay above the arrays
        /// built from them. If they were moved below, they would still be null when ToCharArray
        /// ran, and type initialization would throw.
        /// </summary>
        static string strNonCharName = "`~!@#$%^&*()=+[]©{}®\\|;:'<>/?,_\"";
        /// <summary>
        /// Holds the same characters as strNonCharName, minus the asterisk and the underscore.
        /// </summary>
        static string strNewNonCharName = "`~!@#$%^&()=+[]©{}®\\|;:'<>/?,\"";
        public static char[] g_anyOfName = strNonCharName.ToCharArray();
        public static char[] g_NewanyOfName = strNewNonCharName.ToCharArray();
        /// <summary>
        /// Compared with the name set, this leaves out @, %, backslash, colon, slash and
        /// underscore, which are characters that normally occur in URLs.
        /// </summary>
        static string strURL = "`~!#$^&*()=+[]©{}®|;'<>?,\"";
        public static char[] g_anyOfURL = strURL.ToCharArray();


        /// <summary>
        /// Go by the values rather than the names, because a name's suffix does not always equal
        /// its value. AppImport18 is 19, GroupSettings24 is 23, and 26 is not defined.
        /// </summary>
        public enum Operation
        {
            AddEditDelete0 = 0,
            Service1=1,
            DragDrop2=2,
            Internet3=3,
            StartShutdown4=4,
            Lock5=5,
            Root6=6,
            General7=7,
            Registration8=8,
            Users9=9,
            URLfilter10=10,
            URLAdd11=11,
            URLRemove12=12,
            URLImport13=13,
            URLExport14=14,
            URLCategory15=15,
            AppBlocker16=16,
            AppAdd17=17,
            AppRemove18=18,
            AppImport18=19,
            AppExport20=20,
            AppCategory21=21,
            AppScheduler22=22,
            GroupSettings24=23,
            ClientSettings24=24,
            CopySettings25=25,
            ImportUsers27=27,
            RemoteInstallClients28=28,
            RedirectClients29=29,
            ChangePassword30 = 30,
            ShutdownScheduler31 = 31

        }

        /// <summary>
        /// Operation codes checked through operations.allowOperation; adding to the URL lists
        /// (trusted sites) is the URL add right.
        /// </summary>
        public enum eOPERATIONCODE
        {
            /// <summary>
            /// Holds the int value 11, so casting it to int gives the same number as
            /// Operation.URLAdd11.
            /// </summary>
            CMC_TRUSTED_SITES = Operation.URLAdd11
        }
    }
}
