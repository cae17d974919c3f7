using System;

using Microsoft.VisualBasic;
using Microsoft.Win32;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System.Collections;

namespace MelreTec
{
	/// <summary>
	/// Orders list items by the SortColumn subitem. Dates sort as dates and everything else as
	/// text, and Order sets the direction.
	/// </summary>
	public class ListViewColumnSorter : System.Collections.IComparer
	{
		private int m_intColumnToSort = 0;
		private SortOrder m_OrderOfSort = SortOrder.Ascending;
		private ImageTextComparer m_FirstObjectCompare;
		private NumberCaseInsensitiveComparer m_ObjectCompare;

		public ListViewColumnSorter()
		{
			m_ObjectCompare = new NumberCaseInsensitiveComparer();
			m_FirstObjectCompare = new ImageTextComparer();
		}
		
		public int Compare(Object x, Object y)
		{
			int compareResult;
			try {
				// Both subitems must parse as dates. Otherwise the text comparison is
				// case-sensitive and culture-aware. A SortColumn missing on either item throws
				// again from the fallback.
				DateTime x1 = DateTime.Parse(((ListViewItem)x).SubItems[SortColumn].Text);
				DateTime y1 = DateTime.Parse(((ListViewItem)y).SubItems[SortColumn].Text);
				compareResult = DateTime.Compare(x1, y1);
			} catch {
				// otherwise sort by the text
				compareResult = string.Compare(((ListViewItem)x).SubItems[SortColumn].Text, ((ListViewItem)y).SubItems[SortColumn].Text);
			}
			
		   
			//reverse the result based on the sort order
			if (m_OrderOfSort == SortOrder.Descending) {
				// Negating flips every result, so equal items stay 0.
				compareResult = compareResult * - 1;
			}
			return compareResult;
		}
		
		public int SortColumn {
			get { return m_intColumnToSort; }set { m_intColumnToSort = value; }
		}
		
		public SortOrder Order {
			get { return m_OrderOfSort; }set { m_OrderOfSort = value; }
		}
		
	}
	///
	/// <summary>
	/// This class is a wrapper comparer so we can compare by the first object if its the same on the second
	/// </summary>
	/// <remarks></remarks>
	public class ImageTextComparer : System.Collections.IComparer
	{
		private NumberCaseInsensitiveComparer m_ObjectCompare;
		
		//set our objects that we need to compate on the constructor
		public ImageTextComparer()
		{
			m_ObjectCompare = new NumberCaseInsensitiveComparer();
		}
		
		//the actual comparison method
		public int Compare(Object x, Object y)
		{
						
			int objectCompareResult = 0;
			try {
				
				ListViewItem xItem = (ListViewItem)x;
				int xImageIndex = 3;
				ListViewItem yItem = (ListViewItem)y;
				int yImageIndex = 3;
				//- if the x is less than the y, automatically the secondary sort doesnt happen
				if (xImageIndex < yImageIndex) {
					return -1;
				} else if (xImageIndex == yImageIndex) {
					// With equal image indices, items are ordered by their Text through the
					// number-aware comparison.
					objectCompareResult = m_ObjectCompare.Compare(xItem.Text, yItem.Text);
				} else {
					//if the x is > than the y. Then do the result on the second sorting procedure
					objectCompareResult = 1;
				}
				
			} catch (Exception ex) {
				// Any failure is logged and shown to the user, and the pair is then reported as
				// equal (0).
				PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			return objectCompareResult;
			
		}
		//a case insensitive object comparer that compares whole numbers numerically
		//and non-numeric items with the default comparison
		public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer
		{
			public int Compare(Object x, Object y)
			{
				int retval = 0;
				try {
					//if the strings contain numbers, only, convert them to numbers
					if (x is string && IsWholeNumber((string)x) && y is string && IsWholeNumber((string)y)) {
						//compare the digits by value without converting them, so numbers of any length sort
						//do this for the legacy groups
						string xNum = ((string)x).TrimStart('0');
						string yNum = ((string)y).TrimStart('0');
						retval = xNum.Length != yNum.Length ? xNum.Length.CompareTo(yNum.Length) : Math.Sign(string.CompareOrdinal(xNum, yNum));
					} else {
						// otherwise use the default comparison
						retval = base.Compare(x, y);
					}
				} catch (Exception ex) {
					PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
					MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				
				return retval;
			}
			private bool IsWholeNumber(string strNumber)
			{
				bool retval = false;
				System.Text.RegularExpressions.Regex objNotWholePattern = new System.Text.RegularExpressions.Regex("[^0-9]");

				try {
					retval =! objNotWholePattern.IsMatch(strNumber);
				} catch (Exception ex) {
					PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
						MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				
				return retval;
			}
		}
		
	}

	public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer
	{
		public int Compare(Object x, Object y)
		{
			int retval = 0;
			
			try {
				
				//if the strings contain numbers, only, convert them to numbers
				if (x is string && IsWholeNumber((string)x) && y is string && IsWholeNumber((string)y)) {
					//compare the digits by value without converting them, so numbers of any length sort
					//do this for the legacy groups
					// An empty string counts as a whole number, so it sorts as 0.
					string xNum = ((string)x).TrimStart('0');
					string yNum = ((string)y).TrimStart('0');
					retval = xNum.Length != yNum.Length ? xNum.Length.CompareTo(yNum.Length) : Math.Sign(string.CompareOrdinal(xNum, yNum));
				} else {
					// otherwise use the default comparison
					retval = base.Compare(x, y);
				}
			} catch (Exception ex) {
				PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			return retval;
		}
		private bool IsWholeNumber(string strNumber)
		{
			bool returnValue = false;
			System.Text.RegularExpressions.Regex objNotWholePattern = new System.Text.RegularExpressions.Regex("[^0-9]");

			try {
				// Returns true when no character falls outside 0-9, including for "". Null never
				// reaches here because the caller checks "is string" first.
				returnValue =! objNotWholePattern.IsMatch(strNumber);
			} catch (Exception ex) {
				PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			return returnValue;
		}
	}

	class registry
	{
		private static string strRegPath = "SOFTWARE\\BelreRix\\cwConsole";
		private static string str64bitRegPath = "SOFTWARE\\Wow6432Node\\BelreRix\\cwConsole";
        private static string strServerName = "";
		private static string strServerPort = "8990";
		
		public static string strRegistryPath {
			get {
				string strPath = "";
				try {
					// On a 64-bit OS the key is read from the Wow6432Node view.
					if (EvnoLor.clsRegistryPath.isOS64Bit) {
						strPath = str64bitRegPath;
					} else {
						strPath = strRegPath;
					}
				} catch (Exception ex) {
					strPath = "";
				}
				
				// This is the only place that sets Config.g_RegistryPath, and fbPort depends on
				// it. A failed OS check stores an empty path here.
				Config.g_RegistryPath = strPath;
				return strPath;
			}
		}
		
		/// <summary>
		/// Creates the key if it is missing. Any failure is logged at level 1 and rethrown, so this
		/// never returns false.
		/// </summary>
		public static bool setRegistryEntry(string strKey, string strValue)
		{
			bool bKeySet = false;
			RegistryKey objRegistry = null;
			try {
				objRegistry = Registry.LocalMachine.OpenSubKey(strRegistryPath, true);
				
				if ((objRegistry == null)) {
					//if key doesn't exist, then create it
					objRegistry = Registry.LocalMachine.CreateSubKey(strRegistryPath);
					objRegistry.SetValue(strKey, strValue);
				} else {
					objRegistry.SetValue(strKey, strValue);
				}
				
				bKeySet = true;
			} catch (Exception ex) {
				PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 1, true);
				throw ex;
			} finally {
				objRegistry = null;
			}
			
			return bKeySet;
		}
		
		public static string serverName {
			get {
				string strServer = null;
				RegistryKey objRegistry = null;
				
				try {
					objRegistry = Registry.LocalMachine.OpenSubKey(strRegistryPath);
					// If the key is missing, OpenSubKey gives null and this line throws. The catch
					// then returns "". A missing value instead writes and returns the empty
					// default.
					strServer = (string)objRegistry.GetValue("Server");
					if ((strServer == null)) {
						strServer = strServerName;
						setRegistryEntry("Server", strServerName);
					}
				} catch (Exception ex) {
					strServer = "";
				} finally {
					objRegistry = null;
				}
				
				return strServer;
			}
		}
		
		
		public static string serverPort {
			get {
				
				string strPort = null;
				RegistryKey objRegistry = null;
				
				try {
					objRegistry = Registry.LocalMachine.OpenSubKey(strRegistryPath);
					// A missing Port value is written back as 8990. If that write throws, the
					// getter returns "" rather than the default.
					strPort = (string)objRegistry.GetValue("Port");
					if ((strPort == null)) {
						strPort = strServerPort;
						setRegistryEntry("Port", strServerPort);
					}
				} catch (Exception ex) {
					strPort = "";
				} finally {
					objRegistry = null;
				}
				
				return strPort;
			}
		}

		public static string fbPort {
			get {
				string fbPort = null;
				try {
					// Drops the \cwConsole segment to open its parent key. Config.g_RegistryPath
					// is set only when strRegistryPath is read, so that property must be read
					// before this one.
					RegistryKey objRegistry = Registry.LocalMachine.OpenSubKey(Config.g_RegistryPath.Replace("\\cwConsole", ""));
					if ((objRegistry == null)) {
						//if key doesn't exist, then create it
						fbPort = "3050";
						// Only when the parent key is missing is 3050 written, under
						// Config.g_RegistryPathFB. If the key exists but has no FBPort value, the
						// result is null.
						objRegistry = Registry.LocalMachine.CreateSubKey(Config.g_RegistryPathFB);
						objRegistry.SetValue("FBPort", fbPort);
					} else {
						fbPort = (string)objRegistry.GetValue("FBPort");
					}
				} catch (Exception ex) {
					fbPort = "";
				}
				return fbPort;
			}
		}
		public static string clientInstallPath {
			get {
				string strClientPath = null;
				RegistryKey objRegistry = null;
				try {
					
					objRegistry = Registry.LocalMachine.OpenSubKey(strRegistryPath);
					strClientPath = (string)objRegistry.GetValue("ClientInstallPath");
					if ((strClientPath == null)) {
						strClientPath = "";
					}
				} catch (Exception ex) {
					strClientPath = "";
				} finally {
					objRegistry = null;
				}
				
				return strClientPath;
			}
		}
	}
	public class clsSettings
	{
		private EvnoLor.ExecuteQueries objDB;
		
		public bool CopySetting(int IntSetting, int intSourceGroup, int intDestinationGroup, int intGroupType)
		{
			bool bRetVal = false;
			obviTor objTable = null;
			
			try {
				
				objDB = new EvnoLor.ExecuteQueries();
				objTable = new obviTor();
				
				objTable.InsertParam("@SETTING", Convert.ToString(IntSetting));
				objTable.InsertParam("@SOURCE", Convert.ToString(intSourceGroup));
				objTable.InsertParam("@DESTINATION", Convert.ToString(intDestinationGroup));
				objTable.InsertParam("@GROUP_TYPE", Convert.ToString(intGroupType));
				
				// A result above 32767 or below -32768 throws. A null scalar converts to 0. Only a
				// positive count returns true.
				int nRet = Convert.ToInt16(objDB.ExecuteStoredProcedureScalar("COPY_SET_SETTING_PM", objTable));
				if ((nRet > 0)) {
					bRetVal = true;
				}
				
			} catch (Exception ex) {
				PMAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
				throw ex;
			} finally {
				objDB = null;
				objTable = null;
			}
			return bRetVal;
		}
	}
}
