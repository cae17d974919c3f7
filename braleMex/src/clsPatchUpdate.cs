using System;
using System.Net;
using System.Xml;
using Microsoft.Win32;

namespace braleMex
{
    /// <summary>
    /// Compares the installed server version with the update server's list of patches and
    /// releases. The server's address is the UpdateServer value beside the server's other
    /// settings in the registry; its list, Updates.xml, reads
    /// &lt;Updates&gt;&lt;Release Version="5.5.0"/&gt;&lt;Patch CWVersion="5.4.200" Version="5.4.200.2" File="cwPatch.exe"/&gt;&lt;/Updates&gt;
    /// and each patch file lies beside it.
    /// </summary>
    public class clsPatchUpdate
    {
        private const string m_cSTRREGPATH = "SOFTWARE\\BelreRix\\miraLix";
        private const string m_cSTR64BITREGPATH = "SOFTWARE\\Wow6432Node\\BelreRix\\miraLix";

        private XmlDocument m_xmlUpdates = null;

        /// <summary>
        /// The installed server's version, e.g. 5.4.200.2: the product version and its patch
        /// number; "" when the server is not installed.
        /// </summary>
        public string LocalServerPatchVersion
        {
            get { return Convert.ToString(GetRegistryValue("Product_Version")); }
        }

        private static object GetRegistryValue(string strName)
        {
            RegistryKey objKey = Registry.LocalMachine.OpenSubKey(m_cSTR64BITREGPATH) ?? Registry.LocalMachine.OpenSubKey(m_cSTRREGPATH);
            return objKey == null ? null : objKey.GetValue(strName);
        }

        private Uri UpdateServer
        {
            get
            {
                string strServer = Convert.ToString(GetRegistryValue("UpdateServer"));
                return new Uri(strServer.EndsWith("/") ? strServer : strServer + "/");
            }
        }

        /// <summary>
        /// Reads the update server's list once; null when the server cannot be reached.
        /// </summary>
        private XmlDocument Updates
        {
            get
            {
                if (m_xmlUpdates == null)
                {
                    try
                    {
                        using (WebClient wbClient = new WebClient())
                        {
                            XmlDocument xmlUpdates = new XmlDocument();
                            xmlUpdates.LoadXml(wbClient.DownloadString(new Uri(UpdateServer, "Updates.xml")));
                            m_xmlUpdates = xmlUpdates;
                        }
                    }
                    catch (Exception)
                    {
                        m_xmlUpdates = null;
                    }
                }
                return m_xmlUpdates;
            }
        }

        private XmlElement GetLatestPatch(string strCWVersion)
        {
            if (Updates != null)
            {
                foreach (XmlElement xmlPatch in Updates.SelectNodes("/Updates/Patch"))
                {
                    if (xmlPatch.GetAttribute("CWVersion") == strCWVersion)
                    {
                        return xmlPatch;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 1 when the server has a newer patch for the installed version, 0 when not, 2 when
        /// the server cannot be reached.
        /// </summary>
        public int CheckPatchUpgrade()
        {
            string strLocalVersion = LocalServerPatchVersion;
            if (Updates == null || strLocalVersion.LastIndexOf(".") < 0)
            {
                return 2;
            }
            string strPatchVersion = GetLatestPatchVersion(strLocalVersion.Substring(0, strLocalVersion.LastIndexOf(".")));
            return (strPatchVersion != "" && CompareVersions(strLocalVersion, strPatchVersion, 4) < 0) ? 1 : 0;
        }

        public string GetPatchDownloadingLink(string strCWVersion)
        {
            string strFileName = GetLatestPatchFileName(strCWVersion);
            return strFileName == "" ? "" : new Uri(UpdateServer, strFileName).ToString();
        }

        public string GetLatestPatchFileName(string strCWVersion)
        {
            XmlElement xmlPatch = GetLatestPatch(strCWVersion);
            return xmlPatch == null ? "" : xmlPatch.GetAttribute("File");
        }

        public string GetLatestPatchVersion(string strCWVersion)
        {
            XmlElement xmlPatch = GetLatestPatch(strCWVersion);
            return xmlPatch == null ? "" : xmlPatch.GetAttribute("Version");
        }

        /// <summary>
        /// The version of the latest full release; "" when the server cannot be reached.
        /// </summary>
        public string GetCurrentVersionFromConfig()
        {
            XmlElement xmlRelease = Updates == null ? null : (XmlElement)Updates.SelectSingleNode("/Updates/Release");
            return xmlRelease == null ? "" : xmlRelease.GetAttribute("Version");
        }

        /// <summary>
        /// Compares the first intParts numbers of two dotted versions: below 0 when the first is
        /// older, 0 when equal, above 0 when newer. A missing number counts as 0.
        /// </summary>
        public int CompareVersions(string strVersion1, string strVersion2, int intParts)
        {
            string[] arrVersion1 = strVersion1.Split('.');
            string[] arrVersion2 = strVersion2.Split('.');
            for (int i = 0; i < intParts; i++)
            {
                int intPart1 = i < arrVersion1.Length ? Convert.ToInt32(arrVersion1[i]) : 0;
                int intPart2 = i < arrVersion2.Length ? Convert.ToInt32(arrVersion2[i]) : 0;
                if (intPart1 != intPart2)
                {
                    return intPart1.CompareTo(intPart2);
                }
            }
            return 0;
        }
    }
}
