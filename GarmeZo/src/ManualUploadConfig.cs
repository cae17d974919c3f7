/*
 * Keeps per-computer upload counters in UploadStatus.xml beside the executable and turns them into
 * a delimited status string. PerformUploadLogging is the entry point. It prefixes the name with
 * "CN.", creates the file with an empty Computer_Upload_Status root if it is missing, then updates
 * the computer's element, inserting a seeded one first when none exists. Each computer element
 * holds Total, Current and Pending children for the URL, BW and APP categories. Every method
 * reopens the file by path, so no state is kept between calls.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

namespace GarmeZo
{
    class ManualUploadConfig
    {
        /// <summary>
        /// Streams the whole file and matches element names exactly at any depth, not just children
        /// of the root, reading to the end even after a match. It throws if the file is missing,
        /// which PerformUploadLogging prevents by creating the file first.
        /// </summary>
        public bool Is_NodePreset(string strNode)
        {
            bool nodeExists = false;
            XmlReader reader = XmlReader.Create(@System.Windows.Forms.Application.StartupPath + @"\UploadStatus.xml");
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                    if (reader.Name == strNode)
                    {
                        nodeExists = true;
                    }
            }
            reader.Close();
            return nodeExists;
        }

        /// <summary>
        /// Appends a new element named strComputerName under the root with nine counters: every
        /// category's Total and Current get intCount and Pending gets intPendingCount. There is no
        /// duplicate check, so two calls with one name leave two siblings, and updateNode then sees
        /// only the first.
        /// </summary>
        public void InsertComputerValues(string strComputerName, int iTagData, int intCount, int intPendingCount)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(@System.Windows.Forms.Application.StartupPath + @"\UploadStatus.xml");

            XmlElement staffroot = doc.CreateElement(strComputerName);
            XmlElement URL_Total = doc.CreateElement("URL_Total");
            URL_Total.InnerText = intCount.ToString();
            XmlElement URL_Current = doc.CreateElement("URL_Current");
            URL_Current.InnerText = intCount.ToString();
            XmlElement URL_Pending = doc.CreateElement("URL_Pending");
            URL_Pending.InnerText = intPendingCount.ToString();

            XmlElement bw_Total = doc.CreateElement("BW_Total");
            bw_Total.InnerText = intCount.ToString();
            XmlElement bw_Current = doc.CreateElement("BW_Current");
            bw_Current.InnerText = intCount.ToString();
            XmlElement bw_Pending = doc.CreateElement("BW_Pending");
            bw_Pending.InnerText = intPendingCount.ToString();

            XmlElement app_Total = doc.CreateElement("APP_Total");
            app_Total.InnerText = intCount.ToString();
            XmlElement app_Current = doc.CreateElement("APP_Current");
            app_Current.InnerText = intCount.ToString();
            XmlElement app_Pending = doc.CreateElement("APP_Pending");
            app_Pending.InnerText = intPendingCount.ToString();

            staffroot.AppendChild(URL_Total);
            staffroot.AppendChild(URL_Current);
            staffroot.AppendChild(URL_Pending);
            staffroot.AppendChild(bw_Total);
            staffroot.AppendChild(bw_Current);
            staffroot.AppendChild(bw_Pending);
            staffroot.AppendChild(app_Total);
            staffroot.AppendChild(app_Current);
            staffroot.AppendChild(app_Pending);
            doc.DocumentElement.AppendChild(staffroot);
            doc.Save(@System.Windows.Forms.Application.StartupPath + @"\UploadStatus.xml");
        }

        /// <summary>
        /// Finds the computer as a direct child of the root. For the category chosen by TagType it
        /// adds iCurrentCount to Total and overwrites Current and Pending; for example, Total 5
        /// plus a call with 3 current and 2 pending gives Total 8, Current 3, Pending 2. TagType 3
        /// selects APP, and a value matching no category saves the file unchanged.
        /// </summary>
        public bool updateNode(string strComputerName, int TagType, int iCurrentCount, int iPendingCount)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(@System.Windows.Forms.Application.StartupPath + @"\UploadStatus.xml");
                XmlElement computerNode = doc.DocumentElement[strComputerName];
                if (TagType == (int)clsLogToFile.uploadDataType.URL)
                {
                    string res = computerNode["URL_Total"].InnerText;
                    int iResult = System.Convert.ToInt32(res);
                    iResult += iCurrentCount;
                    computerNode["URL_Total"].InnerText = iResult.ToString();
                    computerNode["URL_Current"].InnerText = iCurrentCount.ToString();
                    computerNode["URL_Pending"].InnerText = iPendingCount.ToString();
                }
                if (TagType == (int)clsLogToFile.uploadDataType.BW)
                {
                    string res = computerNode["BW_Total"].InnerText;
                    int iResult = System.Convert.ToInt32(res);
                    iResult += iCurrentCount;
                    computerNode["BW_Total"].InnerText = iResult.ToString();
                    computerNode["BW_Current"].InnerText = iCurrentCount.ToString();
                    computerNode["BW_Pending"].InnerText = iPendingCount.ToString();
                }
                if (TagType == 3)
                {
                    string res = computerNode["APP_Total"].InnerText;
                    int iResult = System.Convert.ToInt32(res);
                    iResult += iCurrentCount;
                    computerNode["APP_Total"].InnerText = iResult.ToString();
                    computerNode["APP_Current"].InnerText = iCurrentCount.ToString();
                    computerNode["APP_Pending"].InnerText = iPendingCount.ToString();
                }
                doc.Save(@System.Windows.Forms.Application.StartupPath + @"\UploadStatus.xml");
            }
            catch (Exception)
            {

            }
            // Any failure is swallowed before the save, such as a missing element, non-numeric
            // counter text or an Int32 overflow on Total. The file then keeps its old contents,
            // and callers still get true.
            return true;
        }

        public void PerformUploadLogging(string strComputerName, int TagType, int iCurrentCount, int iPendingCount)
        {
            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.Indent = true;
            xmlSettings.NewLineOnAttributes = true;
            // The prefix lets GetUploadStatus tell computer elements apart from counter elements,
            // and it is stripped again there.
            strComputerName = "CN." + strComputerName;
            if (!File.Exists(@System.Windows.Forms.Application.StartupPath + @"\UploadStatus.xml"))
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(@System.Windows.Forms.Application.StartupPath + @"\UploadStatus.xml", xmlSettings))
                {
                    xmlWriter.WriteStartDocument();
                    xmlWriter.WriteStartElement("Computer_Upload_Status");
                    xmlWriter.WriteEndElement();
                    xmlWriter.Flush();
                    xmlWriter.Close();
                }
            }   
             
            if (Is_NodePreset(strComputerName))
            {
                updateNode(strComputerName, TagType, iCurrentCount, iPendingCount);
            }
            else
            {
                // A new computer starts with 0 totals and -1 pending. The update that follows sets
                // the chosen category's real values, while the other categories keep -1 until they
                // are uploaded.
                InsertComputerValues(strComputerName, 0, 0, -1);
                updateNode(strComputerName, TagType, iCurrentCount, iPendingCount);
            }
        }

        /// <summary>
        /// Emits each computer name without its prefix, followed by its nine counter values in
        /// stored order, with every item ending in "»". For example, one URL upload of 5 with 2
        /// pending gives "PC1»5»5»2»0»0»-1»0»0»-1»".
        /// </summary>
        public string GetUploadStatus()
        {
            XmlReader reader = XmlReader.Create(@System.Windows.Forms.Application.StartupPath + @"\UploadStatus.xml");
            string strContent = "";
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                    if (reader.Name.Contains("CN."))
                    {
                        // Only text nodes from this computer's descendants are appended, so each
                        // counter contributes exactly one value.
                        XmlReader childReader = reader.ReadSubtree();
                        string strTmp = reader.Name;
                        strTmp = strTmp.Remove(0, 3);
                        strContent += strTmp + "»"; //computer Name
                        while (childReader.Read())
                        {
                            if (childReader.NodeType == XmlNodeType.Text)
                                strContent += childReader.Value + "»";
                        }
                    }
            }
            reader.Close();
            return strContent;
        }
    }
}
