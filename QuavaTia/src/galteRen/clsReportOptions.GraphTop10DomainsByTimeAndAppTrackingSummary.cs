using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace QuavaTia.galteRen
{
    partial class clsReportOptions
    {

        #region Reports

        #region Top 10 Domains Summary

        private void GraphTop10DomainsByBrowsingTime(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intOperatorID, int intOperatorRole, int intReportFormat, string strProfileName)
        {
            FileInfo objReportFile = null;
            String whereStatement = "";
            string strTitle = "";
            int rows = 0;
            bool hasTop10DomainsByTimeHeader=false;
        

            Section SectionTemp = null;
            TextObject txtTitle = null;
            TextObject txtRangeValue = null;
            TextObject txtTimeRangeValue = null;
            TextObject lblTimeRangeHeader = null;

            DataSet m_ds = new DataSet();
            cwDB objDB;
            obviTor objTable;
            QuavaTia.Reports_.TOPSBOT crystalReport = null;
            try
            {
				string strDateRange = objclsCustomTime.getDateQuery();
				
				Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				
				string strTitleRange = objclsCustomTime.strDateTitle == string.Empty ? objclsCustomTime.dtStartDate.ToShortDateString() + " to " + objclsCustomTime.dtEndDate.ToShortDateString() : objclsCustomTime.strDateTitle;
                string strCustomTimeTitle = objclsCustomTime.strTimeTitle;

                if (!string.IsNullOrEmpty(strDateRange))
                {
                    whereStatement = " AND " + strDateRange;
                }
             
                hasTop10DomainsByTimeHeader = true;
                if (whereStatement.Length> 200)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 200, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 200, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }
                objDB = new cwDB();
                objTable = new obviTor();
	
                objTable.InsertParam("@STRCONDITION", whereStatement);
                objTable.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
                objTable.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
                objTable.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
                objTable.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
                objTable.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
                objTable.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
                objTable.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
                objTable.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objTable.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objTable.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objTable.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objTable.InsertParam("@OPERATOR_ROLE", Convert.ToString(intOperatorRole));

                crystalReport = new QuavaTia.Reports_.TOPSBOT();
                m_ds = objDB.SearchStoredProcedure("TOPTEN_DOMAINSBYTIME_GET_BR",objTable);
				
                strTitle = "Top 10 Domains by Active Browsing Time";

                m_ds.Locale = System.Globalization.CultureInfo.InvariantCulture ;

                if (m_ds.Tables.Count != 0 && m_ds.Tables[0].Rows.Count <= 0)
                {
                    sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                    return;
                }
                else if (m_ds.Tables.Count <= 0)
                {
                    sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                    return;
                }
                 // 03-Feb-2015: Logo Same for every report, doing it here
	        	m_ds.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                crystalReport.Database.Tables[0].SetDataSource(m_ds.Tables[0]);
                crystalReport.Database.Tables[1].SetDataSource(m_ds.Tables[1]);

                if (rows > 0)
                {
                    ParameterField pf = new ParameterField();
                    ParameterDiscreteValue dv = new ParameterDiscreteValue();
                    pf = crystalReport.ParameterFields["RowCount"];
                    dv.Value = rows;
                    pf.CurrentValues.Add(dv);

                }
                if (hasTop10DomainsByTimeHeader)
                {
                    SectionTemp = crystalReport.ReportHeaderSection1;
                }

                txtTitle = ((TextObject)SectionTemp.ReportObjects["txtTitle"]);
                txtTitle.Text = strTitle;
                txtRangeValue = ((TextObject)SectionTemp.ReportObjects["txtDateRange"]);
                txtRangeValue.Text = strTitleRange;
                
               // No custom tiem range
                if (String.IsNullOrEmpty(strCustomTimeTitle))
                {
                    lblTimeRangeHeader = ((TextObject)SectionTemp.ReportObjects["lblTimeRange"]);
                    lblTimeRangeHeader.ObjectFormat.EnableSuppress = true;

                    txtTimeRangeValue = ((TextObject)SectionTemp.ReportObjects["txtTimeRange"]);
                    txtTimeRangeValue.ObjectFormat.EnableSuppress = true ;
                }
                else
                {
                // Custom Time Title 
                    txtTimeRangeValue = ((TextObject)SectionTemp.ReportObjects["txtTimeRange"]);
                    txtTimeRangeValue.Text = strCustomTimeTitle;
                }

                crystalReport.PrintOptions.PaperSize = PaperSize.PaperLetter;
                crystalReport.PrintOptions.PaperOrientation = PaperOrientation.Landscape;

                if (intReportFormat == 0)
                {
                    crystalReport.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                }
                else if (intReportFormat == 1)
                {
                    crystalReport.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                }
                Config.g_formatStatus = intReportFormat;

                objReportFile = new FileInfo(strReportFilePath);

                if (objReportFile.Exists)
                {
                    sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                    if (System.Environment.OSVersion.Version.Major.ToString() == "5")
                    {
                        if (System.Environment.OSVersion.Version.Minor.ToString() == "1")
                        {
                            objReportFile.Delete();
                        }
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                objDB = null;
                objTable = null;
               
                SectionTemp = null;
                txtTitle = null;
                txtRangeValue = null;
                txtTimeRangeValue = null;
                lblTimeRangeHeader = null;

                m_ds = null;
                if (crystalReport != null)
                {
                    crystalReport.Close();
                    crystalReport.Dispose();
                }
                crystalReport = null;
                objReportFile = null;
            }
        }

        #endregion

        #region Application Tracking Summary

        private void ApplicationTrackingSummary(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime, int intOmitNoURLData, string strReportFilePath, string strEmailAddress, bool blnFullUpload, bool blnMode, int intProfileID, int intReportFormat, string strProfileName)
        {
            FileInfo objReportFile = null;
            String whereStatement = "";
            String whereTOP10 = "";
            String strRangeValue = "";
            string strTitle = "";
            int rows = 0;
            int intSummarySort = 0;
            Section SectionTemp = null;
            TextObject txtTitle = null;
            TextObject txtRangeValue = null;
            DataSet m_ds = new DataSet();
            cwDB objDB;
            obviTor objTable;
            try
            {
                string strDateRange = objclsCustomTime.getDateQuery().Replace("VISITED_TIME", "ALTV.APP_DATE").ToString();
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strTitleRange = objclsCustomTime.strDateTitle == string.Empty ? objclsCustomTime.dtStartDate.ToShortDateString() + " to " + objclsCustomTime.dtEndDate.ToShortDateString() : objclsCustomTime.strDateTitle;

		        if(objclsCustomTime.strDateTitleApp==null){
					    strTitleRange =objclsCustomTime.strDateTitle;
				}else{
					    strTitleRange=objclsCustomTime.strDateTitleApp;
				}

                strUserComp = strUserComp.Replace("ULT.COMPUTER_USER_ID", "ALTV.COMP_USER_ID");

                if (!String.IsNullOrEmpty(strUserComp))
                {
                    if (intOmitNoURLData == 1)
                    {
                        whereStatement = " AND " + strUserComp;
                    }
                    else
                    {
                        whereStatement = " WHERE " + strUserComp;
                        strRangeValue = whereStatement;
                    }
                }
                if (!String.IsNullOrEmpty(strDateRange))
                {
                    if (intOmitNoURLData == 1)
                    {
                        whereStatement = whereStatement + " AND " + strDateRange;
                    }
                    else
                    {
                        whereStatement = whereStatement + " AND " + strDateRange;
                        whereTOP10 = " AND " + strDateRange;
                    }
                }

                if (blnMode)
                {
                    if (intSortType == 0)
                    {
                        intSummarySort = intSortType + 5;
                    }
                    else
                    {
                        intSummarySort = intSortType + 7;
                    }
                }
                else
                {
                    if (intSortType == 0)
                    {
                        intSummarySort = intSortType + 5;
                    }
                    else
                    {
                        intSummarySort = intSortType + 6;
                    }
                }
                if (whereStatement.Length > 31000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 30000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 30000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }
                objDB = new cwDB();
                objTable = new obviTor();
	
                objTable.InsertParam("@STRCONDITION", whereStatement);
                objTable.InsertParam("@STRSUBCONDITION", strRangeValue);
                objTable.InsertParam("@STRRANGE", whereTOP10);
                objTable.InsertParam("@INTSORT", Convert.ToString(intSummarySort));
                objTable.InsertParam("@STRSORT", strSort);

                objTable.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objTable.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objTable.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objTable.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objTable.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objTable.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());
                objTable.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).Replace("VISITED_TIME", "ALTV.APP_DATE").ToString());

                objTable.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
                objTable.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
                objTable.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
                objTable.InsertParam("@OMIT_DATA", Convert.ToString(intOmitNoURLData));

                if (blnMode)
                {

                    using (QuavaTia.Reports_.ApplicationSummary_PC crystalReport = new QuavaTia.Reports_.ApplicationSummary_PC())
                    {
                    m_ds.Locale = Config.g_cLOCALCULTURE;
                    System.Windows.Forms.Application.DoEvents();
                    m_ds = objDB.SearchStoredProcedure("APP_SUMMARY_GET_PC_BR", objTable);
                    strTitle = "Application Usage Summary  (PCs)";
                    if (m_ds.Tables.Count != 0 && m_ds.Tables[0].Rows.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    else if (m_ds.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
	            // 03-Feb-2015: Logo Same for every report, doing it here
		        m_ds.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                    crystalReport.Database.Tables[0].SetDataSource(m_ds.Tables[0]);
                    crystalReport.Database.Tables[1].SetDataSource(m_ds.Tables[1]);
                    if (rows > 0)
                    {
                        ParameterField pf = new ParameterField();
                        ParameterDiscreteValue dv = new ParameterDiscreteValue();
                        pf = crystalReport.ParameterFields["RowCount"];
                        dv.Value = rows;
                        pf.CurrentValues.Add(dv);
                    }
				    SectionTemp = crystalReport.Section2;

                    txtTitle = ((TextObject)SectionTemp.ReportObjects["txtTitle"]);
                    txtTitle.Text = strTitle;
                    txtRangeValue = ((TextObject)SectionTemp.ReportObjects["txtDateRange"]);
                    txtRangeValue.Text = strTitleRange;
                   
                    crystalReport.PrintOptions.PaperSize = PaperSize.PaperA4;
                    crystalReport.PrintOptions.PaperOrientation = PaperOrientation.Portrait;
                    if (intReportFormat == 0)
                    {
                        crystalReport.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        crystalReport.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }
                    Config.g_formatStatus = intReportFormat;
                    objReportFile = new FileInfo(strReportFilePath);
                    if (objReportFile.Exists)
                    {
                        App_track=true;
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        if (System.Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (System.Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                objReportFile.Delete();
                            }
                        }
                    }
                    }
                }
                else
                {
                    using (QuavaTia.Reports_.ApplicationSummary_User crystalReport = new QuavaTia.Reports_.ApplicationSummary_User())
                    {
                    m_ds.Locale = Config.g_cLOCALCULTURE;
                    m_ds = objDB.SearchStoredProcedure("APP_SUMMARY_GET_USER_BR", objTable);
                    strTitle = "Application Usage Summary  (Users)";
                    if (m_ds.Tables.Count != 0 && m_ds.Tables[0].Rows.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
                    else if (m_ds.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }
		
	                // 03-Feb-2015: Logo Same for every report, doing it here
		            m_ds.Tables.Add(objDB.FetchImage("CLIENT_LOGO_GET"));

                    crystalReport.Database.Tables[0].SetDataSource(m_ds.Tables[0]);
                    crystalReport.Database.Tables[1].SetDataSource(m_ds.Tables[1]);

                    if (rows > 0)
                    {
                        ParameterField pf = new ParameterField();
                        ParameterDiscreteValue dv = new ParameterDiscreteValue();
                        pf = crystalReport.ParameterFields["RowCount"];
                        dv.Value = rows;
                        pf.CurrentValues.Add(dv);
                    }
                    SectionTemp = crystalReport.Section2;

                    txtTitle = ((TextObject)SectionTemp.ReportObjects["txtTitle"]);
                    txtTitle.Text = strTitle;
                    txtRangeValue = ((TextObject)SectionTemp.ReportObjects["txtDateRange"]);
                    txtRangeValue.Text = strTitleRange;
                    
                    crystalReport.PrintOptions.PaperSize = PaperSize.PaperA4;
                    crystalReport.PrintOptions.PaperOrientation = PaperOrientation.Portrait;
                    if (intReportFormat == 0)
                    {
                        crystalReport.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        crystalReport.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }
                    Config.g_formatStatus = intReportFormat;
                    objReportFile = new FileInfo(strReportFilePath);
                    if (objReportFile.Exists)
                    {
                        App_track = true;
                        sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
                        if (System.Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (System.Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                objReportFile.Delete();
                            }
                        }
                    }
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsEmailLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
            }
            finally
            {
                objDB = null;
                objTable = null;
                SectionTemp = null;
                txtTitle = null;
                txtRangeValue = null;
                m_ds = null;
            }
        }
        #endregion

        #endregion

    }
}
