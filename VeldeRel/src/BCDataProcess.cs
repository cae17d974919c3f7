/*
 * Builds delimited command strings, one static method per command code. Each string is framed as a
 * character-11 separator, the tag CWBC, a separator, a three-letter code, and then the caller's
 * fields, each followed by a separator. Where a method takes an object name, that field holds the
 * name only when the group type is 1; otherwise it is left empty, so the field count stays the
 * same. The separator comes from the shared static Config.g_Chr: nine methods assign it character
 * 11 before building, and the other nine use whatever it already holds. Methods with a try block
 * log and rethrow on failure, except getBypassIPdata, which logs and returns.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;

namespace VeldeRel{
     /// <summary>
     /// Has no instance members; every method is static and returns a newly concatenated string.
     /// </summary>
     public class BCDataProcess
    {

        /// <summary>
        /// Builds the ISH string: group id, system id, group type, object type, object name,
        /// override quota. Writing | for character 11, ("5","7",1,2,"Kids",0) gives
        /// |CWBC|ISH|5|7|1|2|Kids|0|, and ("5","7",2,2,"Kids",0) gives |CWBC|ISH|5|7|2|2||0|.
        /// </summary>
        public static string getScheduleData( string GroupId,string SystemId ,int GroupType,int intObjectType,string strObjectName , int intOverrideQuota)
        {
            // Assigned on every call so this method's output uses character 11 even if nothing set
            // the separator before. It also leaves g_Chr set for later calls to the methods that
            // only read it.
            Config.g_Chr = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(11));
            try
            {
                // Only the value 1 selects the form that carries the object name; 0, 2 or any
                // other number takes the else branch.
                if(GroupType==1)
                {
                 

                // A null GroupId, SystemId or strObjectName concatenates as an empty string in C#,
                // so it yields an empty field rather than an exception.
                return Config.g_Chr + "CWBC" + Config.g_Chr + "ISH" + Config.g_Chr+ GroupId + Config.g_Chr + SystemId + Config.g_Chr + GroupType + Config.g_Chr + intObjectType + Config.g_Chr + strObjectName + Config.g_Chr + intOverrideQuota + Config.g_Chr;


                }
                else
                {
                    // The doubled separator leaves the name field empty, so the override quota
                    // keeps the same position as in the group-type-1 form.
                    return Config.g_Chr + "CWBC" + Config.g_Chr + "ISH" + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + GroupType + Config.g_Chr + intObjectType + Config.g_Chr + Config.g_Chr + intOverrideQuota + Config.g_Chr;
                }
            }
            catch (Exception Exp)
            {
                // Marshal.GetHRForException converts the exception to its HRESULT, which is logged
                // ahead of the message and stack trace. The exception is then rethrown to the
                // caller; the other catch blocks follow the same pattern.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
        }

        //Get Advanced Quota data
        public static string getAdvancedQuotaData(string  GroupId, string SystemId, int GroupType, int intObjectType, string strObjectName)
        {
            Config.g_Chr = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(11));
            string strData;
            // strData starts empty and is replaced in both branches, so the empty value is
            // returned only if neither assignment runs.
            strData = "";
            try
            {

                if (GroupType == 1)
                {
                    // AQO carries the same fields as ISH without the trailing override quota,
                    // ending on the object name slot.
                    strData = Config.g_Chr + "CWBC" + Config.g_Chr + "AQO" + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + GroupType + Config.g_Chr + intObjectType + Config.g_Chr + strObjectName + Config.g_Chr;
                }
                else
                {
                    strData = Config.g_Chr + "CWBC" + Config.g_Chr + "AQO" + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + GroupType + Config.g_Chr + intObjectType + Config.g_Chr + Config.g_Chr ;
                }
            }
                catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
            return strData;
        }
        /// <summary>
        /// GSI carries only the system id. Config.g_Chr is not assigned here, so the separator is
        /// whatever an earlier call or other code left in it.
        /// </summary>
        public static string getGSIData(string SystemId)
        {
            try
            {
               return Config.g_Chr + "CWBC" + Config.g_Chr + "GSI" + Config.g_Chr + SystemId + Config.g_Chr;
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
        }
        //'Returns the command data in the required format.
        public static string getCommandData(string GroupId, string SystemId, string strCommand, int intGroupType,string strObjectName)
        {
            Config.g_Chr = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(11));
            try
            {

                // The command code comes from the caller rather than being fixed. The field order
                // also differs from ISH: group type precedes group id and system id, followed by
                // the name slot.
                if(intGroupType==1)
                {
                   // The first two separators are written as Chr(11) directly. They equal g_Chr
                   // only because it was assigned just above.
                   return  Microsoft.VisualBasic.Strings.Chr(11) + "CWBC" + Microsoft.VisualBasic.Strings.Chr(11) + strCommand + Config.g_Chr + intGroupType + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + strObjectName + Config.g_Chr;
                }
                else
                {
                   return Microsoft.VisualBasic.Strings.Chr(11) + "CWBC" + Microsoft.VisualBasic.Strings.Chr(11) + strCommand + Config.g_Chr + intGroupType + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + Config.g_Chr;
                }
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
        }
        //'This function return the application schedule data in format required by the API
        public static string getAppScheduleData( string intGroupId, short intSystemId, int intGroupType, int intObjectType, string strObjectName)
         {

                Config.g_Chr = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(11));
                try
                {
                    // The parameter is overwritten before use, so the system field of an ASH
                    // string is always 0 whatever the caller passes.
                    intSystemId = 0;
                    // Convert.ToInt32 on an int returns it unchanged, so this is the same
                    // group-type test used elsewhere.
                    if (Convert.ToInt32(intGroupType) == 1)
                    {
                        // For example, ("5", any, 1, 3, "App") gives |CWBC|ASH|5|0|1|3|App|, with
                        // the system field fixed at 0.
                        return Microsoft.VisualBasic.Strings.Chr(11) + "CWBC" + Microsoft.VisualBasic.Strings.Chr(11) + "ASH" + Config.g_Chr + intGroupId + Config.g_Chr + intSystemId + Config.g_Chr + intGroupType + Config.g_Chr + intObjectType + Config.g_Chr + strObjectName + Config.g_Chr;
                    }
                    else
                    {
                       return Microsoft.VisualBasic.Strings.Chr(11) + "CWBC" + Microsoft.VisualBasic.Strings.Chr(11) + "ASH"  + Config.g_Chr + intGroupId + Config.g_Chr + intSystemId + Config.g_Chr + intGroupType + Config.g_Chr + intObjectType + Config.g_Chr  +  Config.g_Chr;
                    }
                }
                catch (Exception Exp)
                {
                    BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                    throw Exp;
                }
             }    
        public static string getBlockedProgramListData( string  intGroupId, string intSystemId, int intGroupType, string strObjectName)
        {
            Config.g_Chr = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(11));
            try
            {
                //Get blocked program list data
                if (Convert.ToInt32(intGroupType) == 1)
                {
                    // ABL fields are group id, system id, group type, then the name slot. The two
                    // string parameters are written exactly as given.
                    return Microsoft.VisualBasic.Strings.Chr(11) + "CWBC" + Microsoft.VisualBasic.Strings.Chr(11) + "ABL" + Config.g_Chr + intGroupId + Config.g_Chr + intSystemId + Config.g_Chr + intGroupType + Config.g_Chr + strObjectName + Config.g_Chr;
                }
                else
                {
                    return Microsoft.VisualBasic.Strings.Chr(11) + "CWBC" + Microsoft.VisualBasic.Strings.Chr(11) + "ABL" + Config.g_Chr + intGroupId + Config.g_Chr + intSystemId + Config.g_Chr + intGroupType + Config.g_Chr  + Config.g_Chr;
                }
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
            }

        public static string getPortSettingsData(string  GroupId,string systemId, int intGrouptype, string strObjectName)
        {
            //Get port settings data
            try
            {
                // BPL has the same four-field layout as ABL. This method reads Config.g_Chr
                // without setting it.
                if ( intGrouptype == 1)
                {
                    return Config.g_Chr + "CWBC" + Config.g_Chr + "BPL" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + strObjectName + Config.g_Chr;
                }
                else
                {
                    return Config.g_Chr + "CWBC" + Config.g_Chr + "BPL" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + Config.g_Chr;
                }
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
}

        public static string getMessageSettingsData(string GroupId, string systemId, int intGrouptype, string strObjectName)
        {
            //Get message settings data
            try 
            {
                // DWM uses the same layout and also depends on g_Chr having been set earlier.
                if (intGrouptype == 1)
                {
                    return Config.g_Chr + "CWBC" + Config.g_Chr + "DWM" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + strObjectName + Config.g_Chr;
                }
                else
                {
                    return Config.g_Chr + "CWBC" + Config.g_Chr + "DWM" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr  + Config.g_Chr;
                }
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
        }
        
        public static string getByPassExeSettingsData( string GroupId,string systemId, int intGrouptype, string strObjectName)
        {
            //Get bypass program settings data
            try 
            {
                // BYE follows the same layout; only the command code differs from BPL and DWM.
                if (intGrouptype == 1)
                {
                    return Config.g_Chr + "CWBC" + Config.g_Chr + "BYE" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + strObjectName + Config.g_Chr;
                }
                else
                {
                    return Config.g_Chr + "CWBC" + Config.g_Chr + "BYE" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr  + Config.g_Chr;
                }
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
        }
        
        /// <summary>
        /// Builds the "BRL" browser (filtering) list command, in the field order of the "BYE"
        /// bypass list command.
        /// </summary>
        public static string getBrowserListData(string GroupId, string systemId, int intGrouptype, string strObjectName)
        {
            // There is no try block here, so an exception reaches the caller without being logged.
            Config.g_Chr = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(11));
            // The conditional writes an empty name field for any group type other than 1. This
            // matches the two-branch form of the neighbouring builders: ("1","2",3,"x") gives
            // |CWBC|BRL|1|2|3||.
            return Config.g_Chr + "CWBC" + Config.g_Chr + "BRL" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + (intGrouptype == 1 ? strObjectName : "") + Config.g_Chr;
        }

        public static string getDownloadFilterData(string GroupId, string systemId, int intGrouptype, string strObjectName, int intCategoryCount)
        {
            //Get download filter data
            try
            {
                if (intGrouptype == 1)
                {
                    // intCategoryCount follows the name slot, so it is always the fifth field
                    // after BEL whichever branch runs.
                    return Config.g_Chr + "CWBC" + Config.g_Chr + "BEL" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + strObjectName + Config.g_Chr + intCategoryCount + Config.g_Chr;
                }
                else
                {
                    // For example, ("1","2",0,"x",4) gives |CWBC|BEL|1|2|0||4|.
                    return Config.g_Chr + "CWBC" + Config.g_Chr + "BEL" + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + intGrouptype + Config.g_Chr + Config.g_Chr + intCategoryCount + Config.g_Chr;
                }
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
        }

        public static string getOfflineSettingsData(string GroupId, string strGroupType, string strOfflineInternet, string strOfflineUrlFilter, string strOfflineAppBlocker)
        {
            
            try
            {
                // All five values are strings passed through unchanged with no group-type test, so
                // the caller must supply them already formatted.
                return Config.g_Chr + "CWBC" + Config.g_Chr + "OST" + Config.g_Chr + GroupId + Config.g_Chr + strGroupType + Config.g_Chr + strOfflineInternet + Config.g_Chr + strOfflineUrlFilter + Config.g_Chr + strOfflineAppBlocker + Config.g_Chr;
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
            } 

         
        public static string getBCClienteSettingsData(string GroupId, string strGroupType, string strInternetStatus, string strAppBlockerStatus)
        {

            try
            {
                // Uses the same OST code as getOfflineSettingsData but writes four fields after it
                // instead of five.
                return Config.g_Chr + "CWBC" + Config.g_Chr + "OST" + Config.g_Chr + GroupId + Config.g_Chr + strGroupType + Config.g_Chr + strInternetStatus + Config.g_Chr + strAppBlockerStatus + Config.g_Chr;
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
        } 
        public static string getCategoryFilterData(string GroupId, string SystemId, int intGroupType, string strObjectName)
        {
            Config.g_Chr = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(11));
            try
            {
                // CAT follows the getCommandData order: group type, group id, system id, then the
                // name slot.
                if (intGroupType == 1)
                {
                    // For example, ("1","2",1,"News") gives |CWBC|CAT|1|1|2|News|.
                    return Microsoft.VisualBasic.Strings.Chr(11) + "CWBC" + Microsoft.VisualBasic.Strings.Chr(11) + "CAT" + Config.g_Chr + intGroupType + Config.g_Chr + GroupId  + Config.g_Chr + SystemId + Config.g_Chr + strObjectName + Config.g_Chr;
                }
                else
                {
                    return Microsoft.VisualBasic.Strings.Chr(11) + "CWBC" + Microsoft.VisualBasic.Strings.Chr(11) + "CAT" + Config.g_Chr + intGroupType + Config.g_Chr + GroupId  + Config.g_Chr + SystemId + Config.g_Chr  + Config.g_Chr;
                }
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
        }


        public static string getSafeSearchData(string strGroupID, string strSystemID, int intGroupType, string strObjectName)
        {

               Config.g_Chr = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(11));

            try
            {
                if (intGroupType == 1)
                {
                    // SFS uses the same field order as CAT; only the code differs.
                    return Microsoft.VisualBasic.Strings.Chr(11) + "CWBC" + Microsoft.VisualBasic.Strings.Chr(11) + "SFS" + Config.g_Chr + intGroupType + Config.g_Chr + strGroupID + Config.g_Chr + strSystemID + Config.g_Chr + strObjectName + Config.g_Chr;
                }
                else
                {
                    return Microsoft.VisualBasic.Strings.Chr(11) + "CWBC" + Microsoft.VisualBasic.Strings.Chr(11) + "SFS" + Config.g_Chr + intGroupType + Config.g_Chr + strGroupID + Config.g_Chr + strSystemID + Config.g_Chr  + Config.g_Chr;
                }
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
}



        public static string getProxySettingsData(int intGrouptype)
        {

            //Get proxy settings data   
            try
            {
                // ADS carries only the group type, and the separator is read from Config.g_Chr
                // without being set here.
                return Config.g_Chr + "CWBC" + Config.g_Chr + "ADS" + Config.g_Chr + intGrouptype + Config.g_Chr;
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
        } 

           
        //'Returns the data for bypass IP addresses
        public static string getBypassIPdata(int enable_bypass)
        {
            // strData stays empty unless enable_bypass is 0 or 1, so any other value returns an
            // empty string rather than a command.
            string strData = "";
            try
            {
                    // Build the data
                    if (enable_bypass == 0)
                    {
                        strData = Config.g_Chr + "CWBC" + Config.g_Chr + "BIS" + Config.g_Chr + enable_bypass.ToString() + Config.g_Chr;
                    }
                    else if (enable_bypass == 1)
                    {
                        strData = Config.g_Chr + "CWBC" + Config.g_Chr + "BIS" + Config.g_Chr + enable_bypass.ToString() + Config.g_Chr;
                    }
            }
            catch (Exception Exp)
            {
                // The exception is logged but not rethrown. An exception during concatenation
                // leaves strData at its initial empty value, so the caller receives an empty
                // string.
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);

            }
            return strData;
        }



        public static string getHTTPSFilteringData(string strGroupID,  string strSystemID, int intGroupType, string strObjectName)
        {
           
               
               
                Config.g_Chr = Convert.ToString(Microsoft.VisualBasic.Strings.Chr(11));
                // The fixed part is built before the try block, so an exception while
                // concatenating it is not logged by the catch below. The layout is group type,
                // group id, system id, as in CAT.
                string strData = Config.g_Chr + "CWBC" + Config.g_Chr + "HFS" + Config.g_Chr + intGroupType + Config.g_Chr + strGroupID + Config.g_Chr + strSystemID + Config.g_Chr;
            try
            {
                // Appends the name only for group type 1, then closes the slot. For example,
                // ("3","4",1,"x") gives |CWBC|HFS|1|3|4|x|, and any other group type gives
                // |CWBC|HFS|2|3|4||.
                strData = strData + ((intGroupType == 1) ? strObjectName : "");
                strData = strData + Config.g_Chr;
            }
            catch (Exception Exp)
            {
                BCAddin.SendLogToConsole(Marshal.GetHRForException(Exp) + ": " + Exp.Message + Environment.NewLine + Exp.StackTrace, 0, true);
                throw Exp;
            }
            return strData;
        }

    }
}
