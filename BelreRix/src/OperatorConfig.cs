
/*
 * Keeps operator and permission state in static fields inside nested structs, so every part of the
 * process reads and writes one shared copy without creating an instance. MainOperations holds the
 * operator's ID and type and five permission strings, one for each prefix that the five operation
 * structs below use. Each operation struct holds one integer per operation in its area. None of
 * these values is set here: the integers stay 0 and the strings stay empty until other code
 * assigns them, so anything read earlier sees those defaults.
 */
namespace BelreRix
{   
    public partial class OperatorConfig
    {
        #region "Constructors"

        /// <summary>
        /// This constructor sets nothing, because no state lives on an OperatorConfig object; all
        /// of it sits in static fields of the nested structs.
        /// </summary>
        public OperatorConfig()
        {
        }

        #endregion "Constructors"

        #region Main Security Operations
        /// <summary>
        /// Used as a static container: its fields are reached through the type name, and an
        /// instance of the struct would carry no data of its own.
        /// </summary>
        public struct MainOperations
        {
            /// <summary>
            /// Zero is the value callers see for the ID and the type until something assigns them.
            /// </summary>
            public static int g_intOperatorID = 0;
            /// <summary>
            /// The permission strings start as empty rather than null, so calls such as Length or
            /// Contains on them work even before they are assigned.
            /// </summary>
            public static string g_strCWPermissions = "";
            public static string g_strBCPermissions = "";
            public static string g_strBRPermissions = "";
            public static string g_strAPPermissions = "";
            public static string g_strPMPermissions = "";
            public static int g_intOperatorType = 0;

        }

        #endregion

        #region "Security operations"

        #region BelreRix Operations

        /// <summary>
        /// Fields without initializers take the default 0, so each operation reads as 0 until code
        /// sets it. Unlike the other four operation structs, this one has no intAll field.
        /// </summary>
        public struct CWOperations
        {
            public static int intCreateGroup;
            public static int intMoveComputer;
            public static int intClientOperations;
            public static int intRedirectClients;
            public static int intImportUsers;
            public static int intRegistration;
            public static int intTrackAssets;
            public static int intAutoDeleteSchedule;

            /// <summary>
            /// An explicit static constructor makes type initialization run at first access. With
            /// no field initializers and an empty body, the fields keep their defaults.
            /// </summary>
            static CWOperations()
            {
                
            }
        }

        #endregion BelreRix Operations

        #region "Access Patrol Operations"

        public struct APOperations
        {
            /// <summary>
            /// Here, and in the BC, BR and PM structs, intAll sits next to the per-operation fields
            /// as a separate value; nothing in this file links it to them.
            /// </summary>
            public static int intAll;
            public static int intDeviceBlocking;
            public static int intDeviceScheduler;
            public static int intAllowedList;
            public static int intReportOptions;
            public static int intProfileSave;
            public static int intEmailReports;
            public static int intAccessPatrolClientSettings;
            public static int intCopyGroupSettings;

            static APOperations()
            {
                
            }
            
        }
        #endregion "Access Patrol Operations"

        #region "Browse Control Operations"
        /// <summary>
        /// This struct has the most fields, including separate add, remove, import and export
        /// entries for both the URL filter and the application blocker.
        /// </summary>
        public struct BCOperations
        {
            public static int intAll;
            public static int intInternetSettings;
            public static int intOnOff;
            public static int intScheduler;
            public static int intTimer;
            public static int intQuotaLimit;
            public static int intBypass;
            public static int intUrlFilter;
            public static int intUrlFilterAdd;
            public static int intUrlFilterRemove;
            public static int intUrlFilterImport;
            public static int intUrlFilterExport;
            public static int intAppBlocker;
            public static int intAppBlockerAdd;
            public static int intAppBlockerRemove;
            public static int intAppBlockerImport;
            public static int intAppBlockerExport;
            public static int intAppBlockerScheduler;
            public static int intDisplayWarningMessage;
            public static int intBlockPorts;
            public static int intDownLoadFilter;
            public static int intCopyGroupSettings;
            public static int intBrowseControlClientSettings;
            public static int intCategoryFilter;
            public static int intHTTPSFilter;

            static BCOperations()
            {
                
            }
            
            
            
        }
        
        #endregion

        #region "Browse Reporter Operations"

        /// <summary>
        /// The fields are grouped under the screen or area names given in the comments between
        /// them.
        /// </summary>
        public struct BROperations
        {
            public static int intAll;
            public static int intRequestLatestData;
            public static int intProfileSave;

            //Report Tab
            public static int intRunReport;

            //Setup
            public static int intUploadScheduler;
            public static int intTrackScheduler;
            public static int intUrlExclusionList;
            public static int intUploadExcludedUrls;
            public static int intImport;
            public static int intExport;
            public static int intDeleteExcludedUrlHistory;

            //Delete
            public static int intExportUrls;
            public static int intDeleteUrls;

            //Email
            public static int intEmailSettings;

            //Remote Screen Command
            public static int intRemoteScreenComputer;

            //Browse Control Settings
            public static int intBrowseControlClientSettings;
            public static int intCopyGroupSettings;
            public static int intClientLogo;

            //Browse Control Install Wizard
            public static int intTrackingOptions;

            //Setup - Support
            public static int intEmailReport;
            public static int intEmailAlert;
            

            static BROperations()
            {
                
            }

        }

        #endregion "Browse Reporter Operations"


        #region Power Manager Operations
        /// <summary>
        /// Like the other operation structs, this one only declares zero-valued static integers
        /// that other code fills in.
        /// </summary>
        public struct PMOperations
        {
            public static int intAll;
            public static int intSystemStart;
            public static int intAdvancedPower;
            public static int intShutdownScheduler;
            public static int intCopyGroupSettings;
            public static int intLockComputer;

            static PMOperations()
            {
               
            } 


        }  

        #endregion Power Manager Operations

        #endregion


    }
}
