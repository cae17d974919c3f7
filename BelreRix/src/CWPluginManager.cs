/*
 * Finds add-in DLLs in the Addins folder under the application's startup path and decides, from a
 * registry value and registration checks, which of four known DLLs may run. It then loads and
 * drives those DLLs through reflection. LoadPlugins reads the '|'-separated "Items" value through
 * Plugins and CheckPlugins, and fills AddinInfoArray with the DLL name, type name and load flag of
 * each allowed DLL. GetMainInterfaceName, GetAddinIndex and every loading or sending method search
 * that array, so LoadPlugins must run first. LoadAddAddinAssemblyInfo creates and initializes each
 * listed add-in through InterfaceAddin or InterfaceAddinNew, as SolutionVersionNeedUpgrade picks,
 * and the Send methods then pass console data, plugin data and culture to those instances.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using BelreRix;

namespace BelreRix
{
	/// <summary>
	/// Holds one add-in slot of AddinInfoArray. Because this is a struct, code that writes
	/// AddinInfoArray[j].field changes the array element in place, while a foreach over the array
	/// only reads copies.
	/// </summary>
	public struct AddinInfo
	{
        public string strAddinName;
        public string strAddinDllName;
        public string strAddinVersion;
        public object lInstanceHandle;
        public bool bLoadAddin;
        public System.Reflection.Assembly AddinAssembly;
        public System.Type AddinType;
        /// <summary>
        /// Instance created for add-ins that SolutionVersionNeedUpgrade reports false for; the
        /// shown code fills either this or FrameworkAddinNew for a slot, chosen at the time of the
        /// call.
        /// </summary>
        public InterfaceAddin FrameworkAddin;
        /// <summary>
        /// Instance created for add-ins that SolutionVersionNeedUpgrade reports true for; its
        /// methods take the extra AP and PM permission strings.
        /// </summary>
        public InterfaceAddinNew FrameworkAddinNew;
        /// <summary>
        /// Full type name that is passed to Assembly.GetType. A non-empty value here is what marks
        /// a slot as loadable in GetMainInterfaceName.
        /// </summary>
        public string strAddinInterfaceName;

        private void Initialize()
		{
        }
	}


	/// <summary>
	/// Keeps the add-in table built by LoadPlugins and routes every later load or send through it
	/// by matching on DLL file name.
	/// </summary>
	public class CWPluginManager
	{
		/// <summary>
		/// Stays null until LoadPlugins reaches the Addins folder, and is set to an empty array
		/// when LoadPlugins fails. Its length is the count of every DLL in the folder, not only the
		/// allowed ones.
		/// </summary>
		public AddinInfo[] AddinInfoArray;
		public frmMain ProjectFramework;
		/// <summary>
		/// Passed by ref into each add-in's InitializeAddin, so the add-in can assign this field.
		/// </summary>
		public InterfaceApplication m_FrameworkApp;

		/// <summary>
		/// Set true once LoadPlugins finds the Addins folder and is never reset by the shown code,
		/// so later calls return true even if the folder is gone.
		/// </summary>
		public bool m_bLoadAddinsOnStartup;
		// Constructor
		public CWPluginManager()
		{
			m_bLoadAddinsOnStartup=false;
		}

		/// <summary>
		/// Reads the "Items" string from the registry view that matches the process bitness. It
		/// returns the empty string when the key is missing or on any error, and null when the key
		/// exists but has no such value.
		/// </summary>
		public static string Plugins
		{
			get
			{
				string strPlugins="";
				Microsoft.Win32.RegistryKey cc=null;
				try
				{
					// On a 64-bit system the key is read under Wow6432Node, where the 32-bit
					// registry view keeps it.
					if (General.Is64Bit())
						cc=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\BelreRix\obneTix");
					else
						cc=Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\BelreRix\obneTix");

					// If OpenSubKey found no key, cc is null and this line throws; the catch logs
					// it and the empty initial value is returned.
					strPlugins=(string)cc.GetValue("Items");
				}
				catch(Exception ee)
				{
					// Each log entry is the exception's HRESULT, then ": ", the message, a line
					// break and the stack trace, written as an error entry.
					clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
				}
				return strPlugins;
			}
		}

		/// <summary>
		/// Splits the Plugins string into the codes that LoadPlugins matches. For example, "PM|BR"
		/// gives a list of "PM" and "BR", and the empty string gives a list with one empty entry.
		/// </summary>
		public ArrayList CheckPlugins()
		{
			string strInstalledModules;
			string[]  strPluginInfo=null;

			ArrayList arrlInfo=null;
			try
			{
					arrlInfo=new ArrayList();

					strInstalledModules=Plugins;

					// A null Plugins value throws here; the catch leaves arrlInfo as the empty
					// list already created, so callers get no codes rather than null.
					strPluginInfo = strInstalledModules.Split(('|'));
					// LoadPlugins matches entries with ArrayList.Contains, which is an exact,
					// case-sensitive string match, so "pm" or " PM" would not enable anything.
					arrlInfo.AddRange(strPluginInfo);
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
			}
			finally
			{
				strPluginInfo=null;
			}
			return arrlInfo;
		}


        // This is main entry point. 
        // Load All addins
        public bool LoadPlugins()
		{
			// lAddinsToLoad counts the rows added to dbTable, and it bounds the copy loop below.
			int lAddinCount=0;
			int lAddinsToLoad=0;
			ArrayList arrlInfo=null;
			cwTable dbTable=null;

			DirectoryInfo dInfo=null;
			FileInfo[] fInfo=null;
			try
			{
				arrlInfo=new ArrayList();
				dbTable=new cwTable();
				
				// Replaces the empty list made just above with the registry codes.
				arrlInfo=CheckPlugins();

				// Without the Addins folder nothing below runs. AddinInfoArray keeps its previous
				// value, which is null on a first call, and the method returns the current flag.
				if (Directory.Exists(Application.StartupPath + @"\Addins"))
				{
					dInfo=new DirectoryInfo(Application.StartupPath + @"\Addins\");
					fInfo=dInfo.GetFiles("*.dll");

					foreach(FileInfo file in fInfo)
					{
                        // Only the four known file names are considered, each enabled by its own
                        // code (PM, AP, BR, BC). Other DLLs in the folder are skipped here but
                        // still count toward the array length below.
                        switch(file.Name)
						{
							case "ZensaVia.dll":
								if (arrlInfo.Contains("PM"))
								{
									// Column order is DLL file name, type name to create, load
									// flag; the copy loop reads the columns back by these
									// positions 0, 1 and 2.
									dbTable.InsertValues(file.Name,"MelreTec.PMAddin",true);
									lAddinsToLoad++;
								}
								break;
							case "CalsaRix.dll":
								if(arrlInfo.Contains("AP"))
								{
									dbTable.InsertValues(file.Name,"PelmeRix.APAddin",true);
									lAddinsToLoad++;
								}
								break;
							case "VelleRia.dll":
								if (arrlInfo.Contains("BR"))
								{
									dbTable.InsertValues(file.Name,"CalreLix.BRAddin",true);
									lAddinsToLoad++;
								}
								break;
							case "SelneTo.dll":
								if (arrlInfo.Contains("BC"))
								{
									dbTable.InsertValues(file.Name,"VeldeRel.BCAddin",true);
									lAddinsToLoad++;
								}
								break;
                        }
					}

					// Make this equal to the number of addins.
					lAddinCount=fInfo.Length;

					// Sized by all DLL files found, so it is at least as long as the allowed
					// count. For example, six DLLs with two allowed give six slots: slots 0 and 1
					// are filled, and slots 2 to 5 keep null names and never match a file name.
					AddinInfoArray=new AddinInfo[lAddinCount];

					// Row j becomes slot j, so slot order follows the order in which GetFiles
					// returned the allowed DLLs. GetAddinIndex later recovers a slot by name
					// instead of relying on that order.
					for (int j=0; j<=lAddinsToLoad-1; j++)
					{
                        AddinInfoArray[j].strAddinDllName = Convert.ToString(dbTable.Rows[j][0]);
                        AddinInfoArray[j].strAddinInterfaceName=Convert.ToString(dbTable.Rows[j][1]);
                        AddinInfoArray[j].bLoadAddin=Convert.ToBoolean(dbTable.Rows[j][2]);

					}

                    // Success is signalled through the field rather than a local, so the return
                    // value below reflects it.
                    m_bLoadAddinsOnStartup=true;
				}
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);

				// An empty array keeps the name lookups from throwing on null after a failure;
				// they simply find nothing.
				AddinInfoArray=new AddinInfo[0];
				return false;
			}
			finally
			{
				lAddinsToLoad=0;
				arrlInfo=null;
				dbTable=null;
				dInfo=null;
				fInfo=null;
			}
			// Returns true only when the Addins folder was found on this call or an earlier one.
			return m_bLoadAddinsOnStartup;
		}

		/// <summary>
		/// Counts the four known DLLs that are present and pass the main form's registry check. It
		/// uses the numbering 0=AP, 1=BC, 2=BR, 3=PM, and returns 0 when Config.g_frmMain is null
		/// or on any error.
		/// </summary>
		public int AddinCount()
		{
			int intAddinCount=0;
			DirectoryInfo dInfo=null;
			FileInfo[] fInfo=null;
			try
			{
				if (Directory.Exists(Application.StartupPath + @"\Addins"))
				{

					dInfo=new DirectoryInfo(Application.StartupPath + @"\Addins\");
					fInfo=dInfo.GetFiles("*.dll");
					foreach(FileInfo file in fInfo)
					{
                        switch(file.Name)
						{
							case "ZensaVia.dll":
                                // The null test comes first, so the check is never called when the
                                // main form is not set.
                                if (Config.g_frmMain != null && Config.g_frmMain.CheckSolutionInRegistryForCount(3))
								{
									intAddinCount++;
								}
								break;
							case "CalsaRix.dll":
                                if (Config.g_frmMain != null && Config.g_frmMain.CheckSolutionInRegistryForCount(0))
								{
									intAddinCount++;
								}
								break;
							case "VelleRia.dll":
                                if (Config.g_frmMain != null && Config.g_frmMain.CheckSolutionInRegistryForCount(2))
								{
									intAddinCount++;
								}
								break;
							case "SelneTo.dll":
                                if (Config.g_frmMain != null && Config.g_frmMain.CheckSolutionInRegistryForCount(1))
								{
									intAddinCount++;
								}
								break;
                        }
					}
				}
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
			}
			finally
			{
				dInfo=null;
				fInfo=null;
			}
			return intAddinCount;
		}

		/// <summary>
		/// Returns 1 only when SelneTo.dll is present in Addins and registration check 1
		/// reports 1. Otherwise it returns 0, and also 0 on any error.
		/// </summary>
		public int CheckBCPluggin()
		{
			int intBCPlugginIntersoft=0;
			clsRegistration clsReg=null;
			DirectoryInfo dInfo=null;
			FileInfo[] fInfo=null;
			try
			{

				clsReg=new clsRegistration();

				if (Directory.Exists(Application.StartupPath + @"\Addins"))
				{
					dInfo=new DirectoryInfo(Application.StartupPath + @"\Addins\");
					fInfo=dInfo.GetFiles("*.dll");

					foreach(FileInfo file in fInfo)
					{
                        switch(file.Name)
						{
							case "SelneTo.dll":
								// Registration number 1 is used for SelneTo.dll, the same number
								// GetSolutionFileVersion uses for BC.
								if (clsReg.RegistrationCheck(1)==1)
								{
									intBCPlugginIntersoft=1;
								}
								break;
						}
					}
				}
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
			}
			finally
			{
				clsReg=null;
				dInfo=null;
				fInfo=null;
			}
			return intBCPlugginIntersoft;
		}

		/// <summary>
		/// Returns 1 only when VelleRia.dll is in the Addins folder and registration check 2
		/// reports 1; otherwise it returns 0, including after a logged error.
		/// </summary>
		public int CheckBRPluggin()
		{
			int intBRPlugginIntersoft=0;
			clsRegistration clsReg=null;
			DirectoryInfo dInfo=null;
			FileInfo[] fInfo=null;
			try
			{

				clsReg=new clsRegistration();

				if (Directory.Exists(Application.StartupPath + @"\Addins"))
				{
					dInfo=new DirectoryInfo(Application.StartupPath + @"\Addins\");
					fInfo=dInfo.GetFiles("*.dll");

					foreach(FileInfo file in fInfo)
					{
						switch(file.Name)
						{
							case "VelleRia.dll":
								if (clsReg.RegistrationCheck(2)==1)
								{
									intBRPlugginIntersoft=1;
								}
								break;
						}
					}
				}
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
			}
			finally
			{
				clsReg=null;
				dInfo=null;
				fInfo=null;
			}
			return intBRPlugginIntersoft;
		}

		/// <summary>
		/// Returns 1 only when ZensaVia.dll is in the Addins folder and registration check 3
		/// reports 1; otherwise it returns 0, including after a logged error.
		/// </summary>
		public int CheckPMPluggin()
		{
			int intPMPlugginIntersoft=0;
			clsRegistration clsReg=null;
			DirectoryInfo dInfo=null;
			FileInfo[] fInfo=null;
			try
			{

				clsReg=new clsRegistration();

				if (Directory.Exists(Application.StartupPath + @"\Addins"))
				{
					dInfo=new DirectoryInfo(Application.StartupPath + @"\Addins\");
					fInfo=dInfo.GetFiles("*.dll");

					foreach(FileInfo file in fInfo)
					{
						switch(file.Name)
						{
							case "ZensaVia.dll":
								if (clsReg.RegistrationCheck(3)==1)
								{
									intPMPlugginIntersoft=1;
								}
								break;
						}
					}
				}
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
			}
			finally
			{
				clsReg=null;
				dInfo=null;
				fInfo=null;
			}
			return intPMPlugginIntersoft;
		}

		/// <summary>
		/// Returns 1 only when CalsaRix.dll is in the Addins folder and registration check 0
		/// reports 1; otherwise it returns 0, including after a logged error.
		/// </summary>
		public int CheckAPPluggin()
		{
			int intAPPlugginIntersoft=0;
			clsRegistration clsReg=null;
			DirectoryInfo dInfo=null;
			FileInfo[] fInfo=null;
			try
			{

				clsReg=new clsRegistration();

				if (Directory.Exists(Application.StartupPath + @"\Addins"))
				{
					dInfo=new DirectoryInfo(Application.StartupPath + @"\Addins\");
					fInfo=dInfo.GetFiles("*.dll");

					foreach(FileInfo file in fInfo)
					{
						switch(file.Name)
						{
							case "CalsaRix.dll":
								if (clsReg.RegistrationCheck(0)==1)
								{
									intAPPlugginIntersoft=1;
								}
								break;
						}
					}
				}
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
			}
			finally
			{
				clsReg=null;
				dInfo=null;
				fInfo=null;
			}
			return intAPPlugginIntersoft;
		}

		/// <summary>
		/// Returns 1 when SelneTo.dll is present and the registry key for solution 1 exists,
		/// without asking the registration check. SolutionVersionNeedUpgrade uses this to decide
		/// whether a registry version can be read.
		/// </summary>
		public int CheckBCPlugginInstalled()
		{
			int intBCPlugginIntersoft=0;
			clsRegistration clsReg=null;
			DirectoryInfo dInfo=null;
			FileInfo[] fInfo=null;
			try
			{

				clsReg=new clsRegistration();

				if (Directory.Exists(Application.StartupPath + @"\Addins"))
				{
					dInfo=new DirectoryInfo(Application.StartupPath + @"\Addins\");
					fInfo=dInfo.GetFiles("*.dll");

					foreach(FileInfo file in fInfo)
					{
						switch(file.Name)
						{
							case "SelneTo.dll":
								if (clsReg.CheckSolutionRegKeyExists(1))
								{
									intBCPlugginIntersoft=1;
								}
								break;

						}
					}
				}
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
			}
			finally
			{
				clsReg=null;
				dInfo=null;
				fInfo=null;
			}
			return intBCPlugginIntersoft;
		}

		/// <summary>
		/// Returns 1 when VelleRia.dll is present and the registry key for solution 2 exists;
		/// otherwise it returns 0, also on error.
		/// </summary>
		public int CheckBRPlugginInstalled()
		{
			int intBRPlugginIntersoft=0;
			clsRegistration clsReg=null;
			DirectoryInfo dInfo=null;
			FileInfo[] fInfo=null;
			try
			{

				clsReg=new clsRegistration();

				if (Directory.Exists(Application.StartupPath + @"\Addins"))
				{
					dInfo=new DirectoryInfo(Application.StartupPath + @"\Addins\");
					fInfo=dInfo.GetFiles("*.dll");

					foreach(FileInfo file in fInfo)
					{
                        switch(file.Name)
						{
							case "VelleRia.dll":
								if (clsReg.CheckSolutionRegKeyExists(2))
								{
									intBRPlugginIntersoft=1;
								}
								break;
                        }
					}
				}
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
			}
			finally
			{
				clsReg=null;
				dInfo=null;
				fInfo=null;
			}
			return intBRPlugginIntersoft;
		}

		/// <summary>
		/// Returns 1 when ZensaVia.dll is present and the registry key for solution 3 exists;
		/// otherwise it returns 0, also on error.
		/// </summary>
		public int CheckPMPlugginInstalled()
		{
			int intPMPlugginIntersoft=0;
			clsRegistration clsReg=null;
			DirectoryInfo dInfo=null;
			FileInfo[] fInfo=null;
			try
			{

				clsReg=new clsRegistration();

				if (Directory.Exists(Application.StartupPath + @"\Addins"))
				{
					dInfo=new DirectoryInfo(Application.StartupPath + @"\Addins\");
					fInfo=dInfo.GetFiles("*.dll");

					foreach(FileInfo file in fInfo)
					{
						switch(file.Name)
						{
							case "ZensaVia.dll":
								if (clsReg.CheckSolutionRegKeyExists(3))
								{
									intPMPlugginIntersoft=1;
								}									break;
						}
					}
				}
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
			}
			finally
			{
				clsReg=null;
				dInfo=null;
				fInfo=null;
			}
			return intPMPlugginIntersoft;
		}

		/// <summary>
		/// Returns 1 when CalsaRix.dll is present and the registry key for solution 0 exists;
		/// otherwise it returns 0, also on error.
		/// </summary>
		public int CheckAPPlugginInstalled()
		{
			int intAPPlugginIntersoft=0;
			DirectoryInfo dInfo=null;
			clsRegistration clsReg=null;
			FileInfo[] fInfo=null;
			try
			{
				clsReg=new clsRegistration();

				if (Directory.Exists(Application.StartupPath + @"\Addins"))
				{
					dInfo=new DirectoryInfo(Application.StartupPath + @"\Addins\");
					fInfo=dInfo.GetFiles("*.dll");

					foreach(FileInfo file in fInfo)
					{
                        switch(file.Name)
						{
							case "CalsaRix.dll":
								if (clsReg.CheckSolutionRegKeyExists(0))
								{
									intAPPlugginIntersoft=1;
								}
								break;
						}
					}
				}
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
			}
			finally
			{
				clsReg=null;
				dInfo=null;
				fInfo=null;
			}
			return intAPPlugginIntersoft;
		}

		/// <summary>
		/// Lists a code string for each known DLL present, in GetFiles order. The list is empty
		/// when the folder is missing.
		/// </summary>
		public ArrayList PlugginArray()
		{
			ArrayList PlugginArray=null;
			DirectoryInfo dInfo=null;
			FileInfo[] fInfo=null;
			try
			{
				PlugginArray = new ArrayList();

				if (Directory.Exists(Application.StartupPath + @"\Addins"))
				{
					dInfo=new DirectoryInfo(Application.StartupPath + @"\Addins\");
					fInfo=dInfo.GetFiles("*.dll");

					foreach(FileInfo file in fInfo)
					{
						switch(file.Name)
						{
							case "ZensaVia.dll":
								// These codes run from "1" for SelneTo.dll to "4" for ZensaVia.dll
								// and are not the 0 to 3 solution numbers used by the Check and
								// version methods.
								PlugginArray.Add("4");
								break;
							case "CalsaRix.dll":
								PlugginArray.Add("3");
								break;
							case "VelleRia.dll":
								PlugginArray.Add("2");
								break;
							case "SelneTo.dll":
								PlugginArray.Add("1");
								break;
						}
					}
				}

			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
			}
			finally
			{
				dInfo=null;
				fInfo=null;
			}
			return PlugginArray;
		}
        // Loads the add-ins of a folder into memory and initializes them
        public bool LoadAddAddinAssemblyInfo(string strAddinFolderName)
		{
			string strAddinAssembly=""; 
			string[] arrAssemblies=null;
			string strTemp="";
			string strShortTemp="";
			string strInterfaceName="";
			int intArrayUpperBound=0;
			int j=0;
			try
			{
                // The folder is given relative to the startup path. A missing folder makes
                // GetFiles throw, which the catch turns into false.
                strAddinAssembly=Application.StartupPath;
                strAddinAssembly=strAddinAssembly+@"\"+strAddinFolderName;


                arrAssemblies=Directory.GetFiles(strAddinAssembly,"*.dll");
				// Sorting the full paths fixes the order in which add-ins are created and
				// initialized, independent of the file system's listing order.
				Array.Sort(arrAssemblies);
				intArrayUpperBound=arrAssemblies.Length;

					for (int i=0; i<intArrayUpperBound;i++)
					{
						//Full Path and File Name
						strTemp=arrAssemblies[i];
						//File Name (Short)
						strShortTemp=Path.GetFileName(arrAssemblies[i]);

						// This lookup walks AddinInfoArray, so LoadPlugins must have built it
						// first; a null array throws and the method returns false.
						strInterfaceName=GetMainInterfaceName(strShortTemp);

						// An empty name means the DLL is unknown, not allowed, or beyond the
						// filled rows, and it is skipped.
						if (strInterfaceName!="")
						{
							// A non-empty name proves the DLL name is in the array, so j is a
							// valid slot here and never -1.
							j=GetAddinIndex(strShortTemp);

							AddinInfoArray[j].AddinAssembly = System.Reflection.Assembly.LoadFrom(strTemp);
							// Looks up the type name taken from the LoadPlugins table inside the
							// loaded assembly.
							AddinInfoArray[j].AddinType = AddinInfoArray[j].AddinAssembly.GetType(strInterfaceName);

                            // Which interface the type is cast to depends on the registry state at
                            // this moment. The cast throws if the created type does not implement
                            // the chosen interface.
                            if(SolutionVersionNeedUpgrade(strShortTemp))
                            {
                                AddinInfoArray[j].FrameworkAddinNew = (InterfaceAddinNew)Activator.CreateInstance(AddinInfoArray[j].AddinType);
                                // The slot index j is handed to the add-in, so each add-in learns
                                // its own position in AddinInfoArray.
                                AddinInfoArray[j].FrameworkAddinNew.InitializeAddin(ref m_FrameworkApp,j, true);
                            }
                            else
                            {
                                AddinInfoArray[j].FrameworkAddin=(InterfaceAddin)Activator.CreateInstance(AddinInfoArray[j].AddinType);
							    AddinInfoArray[j].FrameworkAddin.InitializeAddin(ref m_FrameworkApp,j, true);
                            }
						}
					}
				}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
				// The first failure stops the loop, so add-ins later in sorted order stay
				// uninitialized while those already done keep their instances.
				return false;
			}
			finally
			{
				arrAssemblies=null;
			}
			return true;
		}

		public bool UnloadAllAddins()
		{
			return true;
		}
        // Send Data to Addins from the Console
        public bool SendtoPlugins(int intGroupType, int intGroupId,int intObjectId, int intImageIndex,string strObjectName, int intParentId, string strParentName,
            TreeView trePCView, TreeView treUserView, int intOperatorID, int intOperatorRole,
            string strBCOperatorPermissions, string strBROperatorPermissions, string strAPOperatorPermissions, string strPMOperatorPermissions)
		{
			// The folder name is fixed here, unlike LoadAddAddinAssemblyInfo, which takes it as an
			// argument; files are also not sorted, so add-ins receive the data in GetFiles order.
			string strAddinAssembly="Addins"; 
			string strAddinPath="";
			string strTemp="";
			string[] arrAssemblies=null;
			string strShortTemp="";
			string strInterfaceName="";
			int intArrayUpperBound=0;
			int j=0;
			try
			{
				// AddinInfoArray is built only when missing, so the instances initialized at
				// startup are kept and receive this data.
				if (AddinInfoArray==null)
					LoadPlugins();
				strAddinPath=Application.StartupPath;
				strAddinPath=strAddinPath+@"\"+strAddinAssembly;

				// With the folder missing, LoadPlugins above leaves the array null, and this call
				// throws, giving false.
				arrAssemblies=Directory.GetFiles(strAddinPath,"*.dll");
				intArrayUpperBound=arrAssemblies.Length;

				for (int i=0; i<intArrayUpperBound;i++)
				{
					//Full Path and File Name
					strTemp=arrAssemblies[i];
					//File Name (Short)
					strShortTemp=Path.GetFileName(arrAssemblies[i]);

					strInterfaceName=GetMainInterfaceName(strShortTemp);

					if (strInterfaceName!="" )
					{
                        j = GetAddinIndex(strShortTemp);
                        // The assembly and type are resolved again on every send, but an existing
                        // instance in the slot is kept rather than replaced.
                        AddinInfoArray[j].AddinAssembly = System.Reflection.Assembly.LoadFrom(strTemp);
                        AddinInfoArray[j].AddinType = AddinInfoArray[j].AddinAssembly.GetType(strInterfaceName);

                        if (SolutionVersionNeedUpgrade(strShortTemp))
                        {
                            // An instance created here has not been through InitializeAddin,
                            // unlike those made by LoadAddAddinAssemblyInfo.
                            if (AddinInfoArray[j].FrameworkAddinNew == null)
                                AddinInfoArray[j].FrameworkAddinNew = (InterfaceAddinNew)Activator.CreateInstance(AddinInfoArray[j].AddinType);
                            // The new interface receives the AP and PM permission strings from
                            // OperatorConfig.MainOperations, not this method's
                            // strAPOperatorPermissions and strPMOperatorPermissions arguments.
                            AddinInfoArray[j].FrameworkAddinNew.FromConsole(intGroupType, intGroupId, intObjectId, intImageIndex, strObjectName, intParentId, strParentName, trePCView, treUserView, intOperatorID, intOperatorRole, strBCOperatorPermissions, strBROperatorPermissions, OperatorConfig.MainOperations.g_strAPPermissions, OperatorConfig.MainOperations.g_strPMPermissions);
                        }
                        else
                        {
                            if (AddinInfoArray[j].FrameworkAddin == null)
                                AddinInfoArray[j].FrameworkAddin = (InterfaceAddin)Activator.CreateInstance(AddinInfoArray[j].AddinType);
						    // The older interface takes only the BC and BR permission strings.
						    AddinInfoArray[j].FrameworkAddin.FromConsole(intGroupType, intGroupId,intObjectId, intImageIndex,strObjectName, intParentId, strParentName,trePCView,treUserView,intOperatorID,intOperatorRole,strBCOperatorPermissions,strBROperatorPermissions);
                        }
					}
				}
			}
			catch(Exception ee)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
				// An exception for one add-in stops delivery to the add-ins after it in the loop.
				return false;
			}
			finally
			{
				arrAssemblies=null;
			}

			return true;
		}

        // Send Pluggin Data to Plugins from the Console
        public bool SendPlugginDataToPlugins(string strData)
        {
            string strAddinAssembly="Addins"; 
            string strAddinPath="";
            string strTemp="";
            string[] arrAssemblies=null;
            string strShortTemp="";
            string strInterfaceName="";
            int intArrayUpperBound=0;
            int j=0;
            try
            {
                // When the array is still null, this builds it; instances already held in existing
                // slots are kept.
                if (AddinInfoArray==null)
                    LoadPlugins();
                strAddinPath=Application.StartupPath;
                strAddinPath=strAddinPath+@"\"+strAddinAssembly;

                arrAssemblies=Directory.GetFiles(strAddinPath,"*.dll");
                intArrayUpperBound=arrAssemblies.Length;

                for (int i=0; i<intArrayUpperBound;i++)
                {
                    //Full Path and File Name
                    strTemp=arrAssemblies[i];
                    //File Name (Short)
                    strShortTemp=Path.GetFileName(arrAssemblies[i]);

                    strInterfaceName=GetMainInterfaceName(strShortTemp);

                    if (strInterfaceName!="" )
                    {
                        // A non-empty interface name guarantees that the name is in the array, so
                        // j is a valid slot.
                        j=GetAddinIndex(strShortTemp);
                        AddinInfoArray[j].AddinAssembly = System.Reflection.Assembly.LoadFrom(strTemp);
                        AddinInfoArray[j].AddinType = AddinInfoArray[j].AddinAssembly.GetType(strInterfaceName);

                        if (SolutionVersionNeedUpgrade(strShortTemp))
                        {
                            // The instance is created only if the slot is empty, and it is not
                            // initialized first.
                            if (AddinInfoArray[j].FrameworkAddinNew == null)
                                AddinInfoArray[j].FrameworkAddinNew = (InterfaceAddinNew)Activator.CreateInstance(AddinInfoArray[j].AddinType);
                            AddinInfoArray[j].FrameworkAddinNew.ConsoleData(strData);
                        }
                        else
                        {
                            if (AddinInfoArray[j].FrameworkAddin == null)
                                AddinInfoArray[j].FrameworkAddin = (InterfaceAddin)Activator.CreateInstance(AddinInfoArray[j].AddinType);
                            AddinInfoArray[j].FrameworkAddin.ConsoleData(strData);
                        }
                    }
                }
            }
            catch(Exception ee)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
                return false;
            }
            finally
            {
                arrAssemblies=null;
            }

            return true;
        }

        // Send Local CultureInfo to Plugins from the Console
        public bool SendLocalCultureInfoToPlugins(System.Globalization.CultureInfo g_LocalCulture)
        {
            string strAddinAssembly="Addins"; 
            string strAddinPath="";
            string strTemp="";
            string[] arrAssemblies=null;
            string strShortTemp="";
            string strInterfaceName="";
            int intArrayUpperBound=0;
            int j=0;
            try
            {
                // A null array is built here first; if the Addins folder is missing it stays null
                // and the GetFiles call below throws, so the method returns false.
                if (AddinInfoArray==null)
                    LoadPlugins();
                strAddinPath=Application.StartupPath;
                strAddinPath=strAddinPath+@"\"+strAddinAssembly;

                arrAssemblies=Directory.GetFiles(strAddinPath,"*.dll");
                intArrayUpperBound=arrAssemblies.Length;

                for (int i=0; i<intArrayUpperBound;i++)
                {
                    //Full Path and File Name
                    strTemp=arrAssemblies[i];
                    //File Name (Short)
                    strShortTemp=Path.GetFileName(arrAssemblies[i]);

                    strInterfaceName=GetMainInterfaceName(strShortTemp);

                    if (strInterfaceName!="" )
                    {
                        j=GetAddinIndex(strShortTemp);
                        AddinInfoArray[j].AddinAssembly = System.Reflection.Assembly.LoadFrom(strTemp);
                        AddinInfoArray[j].AddinType = AddinInfoArray[j].AddinAssembly.GetType(strInterfaceName);

                        if (SolutionVersionNeedUpgrade(strShortTemp))
                        {
                            if (AddinInfoArray[j].FrameworkAddinNew == null)
                                AddinInfoArray[j].FrameworkAddinNew = (InterfaceAddinNew)Activator.CreateInstance(AddinInfoArray[j].AddinType);
                            AddinInfoArray[j].FrameworkAddinNew.LocalCultureInfo(g_LocalCulture);
                        }
                        else
                        {
                            if (AddinInfoArray[j].FrameworkAddin == null)
                                AddinInfoArray[j].FrameworkAddin = (InterfaceAddin)Activator.CreateInstance(AddinInfoArray[j].AddinType);
                            AddinInfoArray[j].FrameworkAddin.LocalCultureInfo(g_LocalCulture);
                        }
                    }
                }
            }
            catch(Exception ee)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
                return false;
            }
            finally
            {
                arrAssemblies=null;
            }

            return true;
        }

		/// <summary>
		/// Returns the first matching slot's interface name, or the empty string. The comparison is
		/// ordinal and case-sensitive, and unfilled slots hold null names, so they never match.
		/// </summary>
		public string GetMainInterfaceName(string strDllName)
		{
			// Search AddinInfo.AddinDllName to find InterfaceName
			foreach(AddinInfo AddinStruct in AddinInfoArray)
				if (AddinStruct.strAddinDllName==strDllName)
				{
					return AddinStruct.strAddinInterfaceName;
				}
			// The empty string is the "not loadable" signal that every caller tests before asking
			// for an index.
			return "";
		}

		/// <summary>
		/// Returns the position of the first slot whose DLL name matches exactly, counting from 0.
		/// </summary>
		public int GetAddinIndex(string strDllName)
		{
			// Search AddinInfo.AddinDllName to find the index
			int intIndex=0;
			foreach(AddinInfo AddinStruct in AddinInfoArray)
			{
				if (AddinStruct.strAddinDllName==strDllName)
				{
					return intIndex;
				}
				intIndex++;
			}
			// -1 means not found; callers only call this after GetMainInterfaceName matched, so
			// they never see it.
			return -1;
		}

        /// <summary>
        /// Returns the version of the given solution's DLL only when its Check method reports 1;
        /// any other number, a failed check or an error gives the empty string.
        /// </summary>
        public string GetSolutionFileVersion(int intSolution)
        {
            string strFileVersion = "";
            try
            {
                switch(intSolution)// 0=APSolution, 1= BCSolution, 2=BRSolution, 3=PMSolution
                {
                    case 0: //AP
                        if (CheckAPPluggin() == 1)
                        {
                            // The assembly is loaded from its fixed path just to read
                            // AssemblyName.Version, whose ToString gives the dotted version parts.
                            System.Reflection.Assembly asm=System.Reflection.Assembly.LoadFile(Application.StartupPath + "\\Addins\\CalsaRix.dll");
                            strFileVersion=asm.GetName().Version.ToString();
                        }
                        break;
                    case 1: //BC
                        if (CheckBCPluggin() == 1)
                        {
                            System.Reflection.Assembly asm=System.Reflection.Assembly.LoadFile(Application.StartupPath + "\\Addins\\SelneTo.dll");
                            strFileVersion=asm.GetName().Version.ToString();
                        }
                        break;
                    case 2: //BR
                        if (CheckBRPluggin() == 1)
                        {
                            System.Reflection.Assembly asm=System.Reflection.Assembly.LoadFile(Application.StartupPath + "\\Addins\\VelleRia.dll");
                            strFileVersion=asm.GetName().Version.ToString();
                        }
                        break;
                    case 3: //PM
                        if(CheckPMPluggin()==1)
                        {
                            System.Reflection.Assembly asm=System.Reflection.Assembly.LoadFile(Application.StartupPath + "\\Addins\\ZensaVia.dll");
                            strFileVersion=asm.GetName().Version.ToString();
                        }
                        break;
                }

            }
            catch(Exception ee)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
            }
            return strFileVersion;
        }

        /// <summary>
        /// Decides per DLL which interface to use, true for InterfaceAddinNew and false for
        /// InterfaceAddin. It returns true when the solution's registry key is absent, and false
        /// for unknown names or after an error.
        /// </summary>
        public bool SolutionVersionNeedUpgrade(string strDllName)
        {
            bool bUpgrade=false;
            clsRegistration clsReg=null;
            try
            {
                clsReg=new clsRegistration();
                // Each branch first confirms the DLL is present and its registry key exists,
                // because the registry version is read only then.
                switch(strDllName)
                {
                    case "CalsaRix.dll":
                        if (CheckAPPlugginInstalled()==1)
                        {
                            if (Convert.ToInt32(General.CompareVersions("4.1.0.7",clsReg.GetSolutionVersionFromRegistry(0),4))>0)
                                bUpgrade=false;
                            else
                                bUpgrade=true;
                        }
                        else
                            bUpgrade=true;
                        break;
                    case "SelneTo.dll":
                        if (CheckBCPlugginInstalled()==1)
                        {
                            if (Convert.ToInt32(General.CompareVersions("4.1.0.7",clsReg.GetSolutionVersionFromRegistry(1),4))>0)
                                bUpgrade=false;
                            else
                                bUpgrade=true;
                        }
                        else
                            bUpgrade=true;
                        break;
                    case "VelleRia.dll":
                        if (CheckBRPlugginInstalled()==1)
                        {
                            if (Convert.ToInt32(General.CompareVersions("4.1.0.7",clsReg.GetSolutionVersionFromRegistry(2),4))>0)
                                bUpgrade=false;
                            else
                                bUpgrade=true;
                        }
                        else
                            bUpgrade=true;
                        break;
                    case "ZensaVia.dll":
                        if (CheckPMPlugginInstalled()==1)
                        {
                            if (Convert.ToInt32(General.CompareVersions("4.1.0.7",clsReg.GetSolutionVersionFromRegistry(3),4))>0)
                                bUpgrade=false;
                            else
                                bUpgrade=true;

                        }
                        else
                            bUpgrade=true;
                        break;
                }
            }
            catch(Exception ee)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ee)+": "+ee.Message+Environment.NewLine+ee.StackTrace,clsLogToFile.LOGTYPE.bcLogError,true);
            }
            finally
            {
                clsReg=null;
            }

            // Each call rescans the Addins folder through the Installed check, so the answer
            // follows the files and registry at that moment.
            return bUpgrade;
        }
	}//End of CWPluginManager
	#region CustomTransparentPanel class
	/// <summary>
	/// Summary description for CustomTransparentPanel.
	/// </summary>
	public class CustomTransparentPanel:System.Windows.Forms.Panel
	{
		/// <summary>
		/// Changes the native window style that WinForms uses when it creates the panel's handle,
		/// so it takes effect only when the handle is created.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp=base.CreateParams;
				// Adds the 0x20 bit to the extended style from the base Panel and keeps all its
				// other bits.
				cp.ExStyle |= 0x20;
				return cp;
			}
		}

		/// <summary>
		/// Replaces the default painting entirely. base.OnPaint is not called, so handlers attached
		/// to the Paint event are not raised.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// The brush has alpha 0, so under the default compositing this fill leaves the pixels
			// beneath the panel unchanged.
			e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(0,0,0,0)),this.ClientRectangle);
		}

			protected override void OnSizeChanged(System.EventArgs e)
			{
				base.OnSizeChanged(e);
			}
	}
	#endregion
}
