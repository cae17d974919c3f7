/*
 * Marks a plug-in module as installed by writing its default registry entries, with the module
 * chosen by a number inside a received data string. InstallPlugin converts the value that
 * DataProcess.getDataAt returns for position 3 of that string and hands it to CreateRegPlugins.
 * CreateRegPlugins maps 0 to 3 onto a module folder name and a two-letter plug-in code. It then
 * writes the shared entries through CreateDefaultCommonSubKeysForPlugin, and for browse control
 * and browse reporter adds their own defaults. Each method catches and logs its exceptions with
 * their HRESULT instead of rethrowing them.
 */
using System;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Diagnostics;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;
using QuavaTia.cwRE;


namespace QuavaTia
{ 
    public class clsInstallPlugins
    {
        public void InstallPlugin(string p, ref Socket skt)
        {
            cwReg.registration reg = new cwReg.registration();
            cwFunc pFunc = new cwFunc();

            DataProcess pDataProcess = new DataProcess();
            try
            { 
                // Convert.ToInt32 turns a null value into 0, which selects the access patrol
                // module. Non-numeric text throws a FormatException, which the catch below logs.
                int irow =Convert.ToInt32(pDataProcess.getDataAt(p,3));
                // This warning appears only when CreateRegPlugins returns false, which happens
                // only when an exception escapes it.
                if (!CreateRegPlugins(irow))
                {
                    clsLogToFile.WriteFile("Unable to install plugin.", clsLogToFile.LOGTYPE.bcLogWarning, true);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            
        }

        /// <summary>
        /// A number outside 0 to 3 writes nothing and still returns true. The helpers' bool results
        /// are not checked, so a helper that logged its own error still leaves the result true.
        /// </summary>
        public bool CreateRegPlugins(int iModule)
        {
            bool retVal = false;
            try
            {
                if (iModule  == 0)	// access patrol plugin install setup
                {
                    CreateDefaultCommonSubKeysForPlugin("AccessPatrol", "AP");
                }
                else if (iModule == 1) // browse control plugin install setup
                {
                    CreateDefaultCommonSubKeysForPlugin("BrowseControl", "BC");
                    CreateDefaultSubKeysForBC("BrowseControl");	// default subkey for browse control
                }
                else if (iModule  == 2) // browse reporter plugin install setup
                {
                    CreateDefaultCommonSubKeysForPlugin("BrowseReporter", "BR");
                    CreateDefaultSubKeysForBR("BrowseReporter");	// default subkey for browse reporter
                }
                else if (iModule == 3) // power management plugin install setup
                {
                    CreateDefaultCommonSubKeysForPlugin("enPowerManager", "PM");
                }
                retVal = true;
                 
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return retVal;

        }


        /// <summary>
        /// Writes under a subkey named after the module. For example, ("AccessPatrol", "AP") writes
        /// an empty "APDM" entry plus Formed, Installed, InstallPath, Product_Version and
        /// SolutionUpgrade, then registers "AP" in the module list. The result is true only if
        /// every step completes without an exception.
        /// </summary>
        private bool CreateDefaultCommonSubKeysForPlugin(string strModuleName, string strPluginName)
        {

            clsRegistry pReg = new clsRegistry();
            
            bool retVal = false;
            
	        string strPlugin="";
	        string strValue = "";
	        string strInstalled = "";

	        // Taking the date part drops the time of day, so the stored value
	        // is midnight today shown in the current culture's default format.
	        string strDate = DateTime.Now.Date.ToString();
    	    
            try
            {
	            // The plug-in code plus "DM" names the first entry, for example "BC" becomes
	            // "BCDM", stored with an empty value.
	            strPlugin = strPluginName + "DM";
		        string pstrSubkey = strModuleName;

		        pReg.setPluginRegistryEntry(strPlugin, "", pstrSubkey);

		        // current date - formed 
		        pReg.setPluginRegistryEntry("Formed", strDate, pstrSubkey);

		        // Installed value 
		        strInstalled = "1";
		        pReg.setPluginRegistryEntry("Installed", strInstalled, pstrSubkey);

		        // installation path
		        strValue = pReg.getRegistryValue(Config.g_strRegistryPath, "InstallPath");
		        // InstallPath and Product_Version are copied from the product's main key at
		        // Config.g_strRegistryPath, so each plug-in records the values present at install
		        // time.
		        pReg.setPluginRegistryEntry("InstallPath", strValue, pstrSubkey);

		        // DM Version
		        strValue = pReg.getRegistryValue(Config.g_strRegistryPath, "Product_Version");
		        pReg.setPluginRegistryEntry("Product_Version", strValue, pstrSubkey);

                // SolutionUpgrade
                pReg.setPluginRegistryEntry("SolutionUpgrade", "0", pstrSubkey);

                // The console loads a module's plug-in only while its code is in the installer's
                // list of modules (obneTix Items, e.g. PM|AP|BR|BC), read in the same view.
                using (Microsoft.Win32.RegistryKey objItems = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(clsRegistry.Is64Bit() ? "SOFTWARE\\Wow6432Node\\BelreRix\\obneTix" : "SOFTWARE\\BelreRix\\obneTix"))
                {
                    // A missing Items value converts to an empty string, so the first code
                    // registered is stored on its own without a leading separator.
                    string strItems = Convert.ToString(objItems.GetValue("Items"));
                    // The code must match a whole element of the split list. With Items "PM|AP",
                    // "AP" changes nothing, while "BR" gives "PM|AP|BR". A partial code such as
                    // "B" would not count as present.
                    if (Array.IndexOf(strItems.Split('|'), strPluginName) < 0)
                    {
                        objItems.SetValue("Items", strItems == "" ? strPluginName : strItems + "|" + strPluginName);
                    }
                }

                retVal = true;

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return retVal;
        }// CreateDefaultCommonSubKeysForPlugin()

		/// <summary>
		/// Seeds browse control defaults: initialization flag on, data migration and mode at 0, and
		/// content filtering tied to the subscription check.
		/// </summary>
		private bool CreateDefaultSubKeysForBC(string strModuleName)	// browse control plugin
		{
			clsRegistry pReg = new clsRegistry();
			
			cwFunc pFunction = new cwFunc();
			
			bool retVal = false;
			
			string strValue="";

		try
		    {
                pReg.setPluginRegistryEntry("InitializeBC", "1", strModuleName);

                // Content Filter ON or OFF
                strValue = "1";
                // CFActive is stored as "1" only when cwFunc reports a content filter
                // subscription, otherwise as "0".
                if (!pFunction.ContentFilterSubscriptionExist())
                {
                    strValue = "0";
                }
                pReg.setPluginRegistryEntry("CFActive", strValue, strModuleName);

                // Data Migration ON or OFF
                pReg.setPluginRegistryEntry("CFDM", "0", strModuleName);

                // mode
                pReg.setPluginRegistryEntry("Mode", "0", strModuleName);
                
                retVal = true;
            }

		    catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return retVal;
		}	// CreateDefaultSubKeysForBC()

		/// <summary>
		/// Seeds the single browse reporter default, turning BWTracking on. It returns false only
		/// if that write throws.
		/// </summary>
		private bool CreateDefaultSubKeysForBR(string strModuleName)	// browse reporter plugin
		{
			clsRegistry pReg = new clsRegistry();
			bool retVal = false;
			
		try
		    {
                //'BWTracking
                pReg.setPluginRegistryEntry("BWTracking", "1", strModuleName);
                retVal = true;
            }

            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return retVal;
		}	// CreateDefaultSubKeysForBR()



    }//class Plugins
}//namespace QuavaTia
