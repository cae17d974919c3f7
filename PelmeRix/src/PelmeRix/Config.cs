/*
 * Holds program-wide static state that forms and helper classes read and write directly: enums for
 * device kinds and blocking levels, cultures and date formats, references to form instances, and
 * shared lists. No setup call orders these fields. Each keeps its initializer until other code
 * assigns it, so fields without one start as null, 0 or false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PelmeRix
{
    /// <summary>
    /// This module contains all of Access Patrol's global variables.
    /// </summary>
    class Config
    {
        public static bool g_blnLoad = false;
        public static bool g_blnFill = false;
        
        /// <summary>
        /// The negative members, prefixed g, sit apart from the positive d members. dUNKNOWN is 0,
        /// which is also the value an unassigned Devices field holds.
        /// </summary>
        public enum Devices
        {
            gPORTS = -4,
            gWIRELESS = -3,
            gSTORAGE = -2,
            gALL = -1,
            dUNKNOWN = 0,
            dUSB = 1,
            dCDDVD = 2,
            dFLOPPY = 3,
            dTAPE = 4,
            dEXTHARDDRIVE = 5,
            dFIXEDDISK = 6,
            dFIREWARE = 7,
            dSDCARD = 8,
            dMMCARD = 9,
            dBLUETOOTH = 10,
            dINFRARED = 11,
            dWIFI = 12,
            dSERIAL = 13,
            dPARALLEL = 14,
            dIMAGE = 15,
            dPORTABLE = 16,
            dPRINTER = 17,
            dCOM = 18,
            dSOUND = 19
        }

        /// <summary>
        /// Block described the levels of access patrol blocking.
        /// </summary>
        public enum Block
        {
            /// <summary>
            /// An unassigned Block field defaults to FULLACCESS, the member equal to 0, not to this
            /// lowest value.
            /// </summary>
            NOBLOCKS = -2,
            /// <summary>
            /// No device access allowed.
            /// </summary>
            NOACCESS = -1,
            /// <summary>
            /// Device has full access.
            /// </summary>
            FULLACCESS = 0, 
            /// <summary>
            /// Device is read-only.
            /// </summary>
            READONLY = 1
        }//End enum Block
        
        public static int g_intLastNode = 0;

        public static int g_cINTDEFAULTDATABASEPORT = 0;
        public static string g_RegistryPath = "";
        public static string g_cSTRMSGTITLE = "AccessPatrol";
        public static string g_cSTRDEFAULTDBCOMPUTER = "LOOPBACK";
        /// <summary>
        /// Built once at type initialization, so every caller shares this same en-US culture
        /// object.
        /// </summary>
        public static System.Globalization.CultureInfo g_cENGLISHCULTURE = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// This field and the three below have no initializer and stay null until assigned
        /// elsewhere. Using a member on them before that throws a NullReferenceException.
        /// </summary>
        public static System.Globalization.CultureInfo g_cLOCALCULTURE;
        public static string g_strCustomHourFormat;
        public static System.Globalization.DateTimeFormatInfo dtFLocal;
        public static System.Globalization.DateTimeFormatInfo dtFUS;
        /// <summary>
        /// A one-character string holding the character with code 11.
        /// </summary>
        public static string g_Chr = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(11));
        public static bool g_blnModePC = true;
        /// <summary>
        /// The form references below are null until some code creates a form and stores it in the
        /// matching field.
        /// </summary>
        public static frmAvailableDeviceList g_frmAvailableDeviceList;
        public static frmHelp g_frmHelpform;
        public static frmDeviceScheduler g_frmDeviceScheduler;
        public static frmAllowedList g_frmAllowedList;
        public static frmAPReportOptions g_frmAPReportOptions;
        public static frmAPClientSettings g_frmAPClientSettings;
        public static frmDevicePermissions g_frmDevicePermissions;
        public static frmDeleteDeviceHistory g_frmDeleteDeviceHistory;
        public static frmAPEmailReports g_frmmAPEmailReports;
        /// <summary>
        /// Unlike the form fields, this options object exists from type initialization on.
        /// </summary>
        public static clsAPReportOptions g_APReportOptions = new clsAPReportOptions();
        public static int g_intUserID;
        public static frmAdvTime g_objfrmAdvTime;
        public static frmPCUser g_ObjfrmPCUser;
        public static frmCrystalReport g_frmCR;

        public static int intNDays = 0;
        public static bool isCSVFileFormat = false;
        public static String g_RegistryPathfb = "";
        
        public static int g_lvwDevices = 0, g_lvwCount = 0;
        /// <summary>
        /// Default text for the device type until some code reassigns it.
        /// </summary>
        public static string g_cboDeviceType = "USB Drive";
        public static int chkPtr = 0;
        public static int g_frmName = 0; // assigned to global variable 
        /// <summary>
        /// Created once and shared by every reader. Items added by one caller stay visible to all
        /// others until removed, and the same holds for g_ArrayList below.
        /// </summary>
        public static List <string> _strProductID = new List<string>();
        public static int cboDevicelistcnt = 0;
        public static int g_retrieveDevice = 0;
        public static string strSortOrder = null;
        public static System.Collections.ArrayList g_ArrayList = new System.Collections.ArrayList(); 
    }//End class Config
}//End namespace PelmeRix
