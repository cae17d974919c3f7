using System;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using System.Globalization;
using System.Threading;
using QuavaTia.galteRen;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace QuavaTia.galteRen
{
	/// <summary>  
	/// generate crystal report
	/// </summary>  

	partial class clsReportOptions
	{
		/// <summary>
		/// Builds the weekly active browsing time report per user and day, exports it to
		/// strReportFilePath, and mails it. If no data or no positive session time is found, only a
		/// no-data notice is sent.
		/// </summary>
		private void GraphBrowsingByDay(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime,
									 string strReportFilePath, string strEmailAddress, bool blnFullUpload, Boolean blnMode, int intReportFormat, string strProfileName)
		{
			FileInfo objFile = null;
			string strCondition = "";
			string strTitle = "";
			int intCount = 0;
			bool blnWith = false;
			//report approch
			Section objSection = null;
			//Text actor

			TextObject objTxtTitle = null;
			TextObject objTxtDateRange = null;
			TextObject objTxtTimeRange = null;
			TextObject objTxtTimeRangeLabel = null;

			DataSet objDataset = new DataSet();
			cwDB objCWDB;
			obviTor objObviTor;
			Reports_.UBOTDAY objCw = null; ;

			string strSpDateQuery;
			string strDateTitle;
			string strTimeTitle;

            bool blnDataAvailable = false;
			try
			{

				strSpDateQuery = objclsCustomTime.getDateQuery();
				// The thread culture is set before the date title is built, so ToShortDateString
				// formats the range using Config.g_cLOCALCULTURE. This change stays on the thread
				// after the method returns.
				Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				strDateTitle = (objclsCustomTime.strDateTitle == string.Empty) ? objclsCustomTime.dtStartDate.ToShortDateString() + " to " + objclsCustomTime.dtEndDate.ToShortDateString() :
					objclsCustomTime.strDateTitle;
				strTimeTitle = objclsCustomTime.strTimeTitle;
				if (!string.IsNullOrEmpty(strSpDateQuery))
				{
					strSpDateQuery = " AND " + strSpDateQuery;
				}

				if (!string.IsNullOrEmpty(strUserComp))
				{
					strCondition = " AND " + strUserComp;
				}

				blnWith = true;
				// An over-long condition is only logged. The report still runs with the full
				// condition.
				if (strCondition.Length > 32000)
				{
					clsLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsLogToFile.LOGTYPE.bcLogError, true);
					QuavaTia.galteRen.clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
				}
                DateTime enddate = default(DateTime);
                enddate =Convert.ToDateTime(objclsCustomTime.dtEndDate);
				objCWDB = new cwDB();
				objObviTor = new obviTor();
				//Fill dataset with data...
				objObviTor.InsertParam("@STRCONDITION", strCondition.Replace("ULT", "GV"));
				objObviTor.InsertParam("@STRCONDITION1", strCondition.Replace("ULT", "GV"));
				// When g_isdbFBorSQL is 0, the dates are formatted with the configured local
				// culture's short date pattern. Otherwise they use a fixed MM/dd/yyyy form, so
				// both parameters always follow the same format as each other.
				if (Config.g_isdbFBorSQL == 0)
				{
					// The week always covers seven days, from the end date minus six days through
					// the end date. If the end date is a Saturday, the start is the Sunday before
					// it. The start date in the caller's time object is not used for this window.
					objObviTor.InsertParam("@START_DATE", Strings.Format(enddate.AddDays(-6), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()));
					objObviTor.InsertParam("@END_DATE", Strings.Format(Convert.ToDateTime(objclsCustomTime.dtEndDate), Config.g_cLOCALCULTURE.DateTimeFormat.ShortDatePattern.ToString()));
				}
				else
				{
					objObviTor.InsertParam("@START_DATE", enddate.AddDays(-6).ToString("MM/dd/yyyy"));
					objObviTor.InsertParam("@END_DATE", objclsCustomTime.dtEndDate.ToString("MM/dd/yyyy"));
				}
				// Indexes 0 to 6 map Sunday through Saturday, one custom time query per weekday
				// for this report type.
				objObviTor.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
				objObviTor.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
				objObviTor.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
				objObviTor.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
				objObviTor.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
				objObviTor.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
				objObviTor.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
				objObviTor.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
				objObviTor.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
				objObviTor.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));

				// The user report is built only when g_blnModePC is false. Otherwise the method
				// does nothing and sends no e-mail.
				if (!g_blnModePC)
				{
					objCw = new Reports_.UBOTDAY();
					objDataset = objCWDB.SearchStoredProcedure("BROWSING_WEEKLY_GET_USER_BR", objObviTor);

					strTitle = "Weekly Active Browsing Time";
					// Setting the dataset locale to invariant culture keeps how the returned data
					// is compared and formatted independent of the local culture set above.
					objDataset.Locale = CultureInfo.InvariantCulture;

					if (objDataset.Tables.Count != 0)
					{
						if (objDataset.Tables[0].Rows.Count <= 0)
						{
							sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
							return;
						}
					}
					if (objDataset.Tables[0].Rows.Count <= 0)
					{
						sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
						return;
					}

                    for (int i = 0; i < objDataset.Tables[0].Rows.Count; i++)
                    {
                        // The rows alone do not make a report: if every row has SESSIONPERIOD of
                        // zero, the no-data notice is sent instead of a report. The first row with
                        // a positive value ends the scan.
                        if (Convert.ToInt32(objDataset.Tables[0].Rows[i]["SESSIONPERIOD"]) > 0)
                        {
                            blnDataAvailable = true;
                            break;
                        }
                    }

                    if (blnDataAvailable == false)
                    {
                        sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
                        return;
                    }

					//Integrate client logo with all PDF and HTML reports
					objDataset.Tables.Add(objCWDB.FetchImage("CLIENT_LOGO_GET"));
                    
					// Data sources are bound by position: table 0 holds the procedure result and
					// table 1 holds the client logo.
					objCw.Database.Tables[0].SetDataSource(objDataset.Tables[0]);
					objCw.Database.Tables[1].SetDataSource(objDataset.Tables[1]);

					if (intCount > 0)
					{
						ParameterField objRowCount = new ParameterField();
						ParameterDiscreteValue objRowValue = new ParameterDiscreteValue();

						objRowCount = objCw.ParameterFields["RowCount"];
						objRowValue.Value = intCount;
						objRowCount.CurrentValues.Add(objRowValue);
					}

					if (blnWith)
					{
						objSection = objCw.ReportHeaderSection1;
					}

					//Titles...
					objTxtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
					objTxtTitle.Text = strTitle;

					objTxtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
					objTxtDateRange.Text = strDateTitle;
					// With no time title, both the label and the value are suppressed, so the
					// header shows no empty time range.
					if (string.IsNullOrEmpty(strTimeTitle))
					{
						objTxtTimeRangeLabel = (TextObject)objSection.ReportObjects["lblTimeRange"];
						objTxtTimeRangeLabel.ObjectFormat.EnableSuppress = true;
						objTxtTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
						objTxtTimeRange.ObjectFormat.EnableSuppress = true;

					}
					else
					{
						objTxtTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
						objTxtTimeRange.Text = strTimeTitle;
					}
					objCw.PrintOptions.PaperSize = PaperSize.PaperLetter;
					objCw.PrintOptions.PaperOrientation = PaperOrientation.Landscape;
					// Format 0 exports to PDF and 1 to Excel. With any other value nothing is
					// exported, and an e-mail is sent only if a file already exists at the path.
					if (intReportFormat == 0)
					{
						objCw.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
					}
					else if (intReportFormat == 1)
					{

						objCw.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
					}


					// The chosen format is stored globally before sending, so the mail step can
					// read it.
					Config.g_formatStatus = intReportFormat;
					objFile = new FileInfo(strReportFilePath);
					// The report is mailed only if the export actually produced the file.
					if (objFile.Exists)
					{
						sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
						// The file is deleted after sending only on OS version 5.1. On every other
						// version it stays at strReportFilePath.
						if (Environment.OSVersion.Version.Major.ToString() == "5")
						{
							if (Environment.OSVersion.Version.Minor.ToString() == "1")
							{
								objFile.Delete();
							}
						}
					}
				}
			}
			catch (InvalidArgumentException objCRException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			catch (EnterpriseException objCRException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			catch (DataSourceException objCRException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			catch (InternalException objCRException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			catch (EngineException objCRException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			catch (Exception objException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objException) + ": " + objException.Message + "\r\n" + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objException) + ": " + objException.Message + "\r\n" + objException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			finally
			{
				objCWDB = null;
				objObviTor = null;
				objSection = null;
				objTxtTitle = null;
				objTxtDateRange = null;
				objTxtTimeRange = null;
				objTxtTimeRangeLabel = null;
				objDataset = null;
				if (objCw != null)
				{
					objCw.Close();
					objCw.Dispose();
				}
				objCw = null;
				objFile = null;
			}
		}

		/// <summary>
		/// Builds the report of the ten PCs with the most active browsing time for the week,
		/// filtered by operator ID and role, exports it, and mails it. If the procedure returns no
		/// table or no rows, only a no-data notice is sent.
		/// </summary>
		private void GraphTop10ComputersByBrowsingTime(string strUserComp, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime objclsCustomTime,
																string strReportFilePath, string strEmailAddress, bool blnFullUpload, Boolean blnMode, int intOperatorID, int intOperatorRole, int intReportFormat, string strProfileName)
		{

			FileInfo objFile = null;
			string strCondition = "";
			string strTitle = "";
			int intCount = 0;
			bool blnWith = false;
			//report approch
			Section objSection = null;
			//Text actor

			TextObject objTxtTitle = null;
			TextObject objTxtDateRange = null;
			TextObject objTxtTimeRange = null;
			TextObject objTxtTimeRangeLabel = null;

			DataSet objDataset = new DataSet();
			cwDB objCWDB;
			obviTor objObviTor;
			Reports_.TOPCBOT objCw = null;


			try
			{
				string strSpDateQuery = objclsCustomTime.getDateQuery();
				Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
				string strDateTitle = (objclsCustomTime.strDateTitle == string.Empty) ? objclsCustomTime.dtStartDate.ToShortDateString() + " to " + objclsCustomTime.dtEndDate.ToShortDateString() :
					objclsCustomTime.strDateTitle;
				string strTimeTitle = objclsCustomTime.strTimeTitle;

				if (!string.IsNullOrEmpty(strUserComp))
				{
					strCondition = " AND " + strUserComp;
				}

				if (!string.IsNullOrEmpty(strSpDateQuery))
				{
					strCondition += " AND " + strSpDateQuery;
				}

				blnWith = true;
				if (strCondition.Length > 32000)
				{
					clsLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsLogToFile.LOGTYPE.bcLogError, true);
					QuavaTia.galteRen.clsEmailLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
				}



				objCWDB = new cwDB();
				objObviTor = new obviTor();
				//Fill dataset with data...
				objObviTor.InsertParam("@STRCONDITION", strCondition);
				objObviTor.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(0, intReportType).ToString());
				objObviTor.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(1, intReportType).ToString());
				objObviTor.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(2, intReportType).ToString());
				objObviTor.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(3, intReportType).ToString());
				objObviTor.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(4, intReportType).ToString());
				objObviTor.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(5, intReportType).ToString());
				objObviTor.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(6, intReportType).ToString());
				objObviTor.InsertParam("@IDLE_TIME_STATUS", Convert.ToString(intIdleStatus));
				objObviTor.InsertParam("@DISPLAY_IDLETIME_URLS", Convert.ToString(intDisplayUrlStatus));
				objObviTor.InsertParam("@IDLE_TIME", Convert.ToString(intIdleTime));
				// The operator ID and role are passed to the procedure as strings, like the other
				// numeric parameters.
				objObviTor.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
				objObviTor.InsertParam("@OPERATOR_ROLE", Convert.ToString(intOperatorRole));
				objDataset = objCWDB.SearchStoredProcedure("TOPTEN_COMPUTER_GET_BR", objObviTor);

				objCw = new Reports_.TOPCBOT();

				strTitle = "Top 10 PCs by Active Browsing Time";
				objDataset.Locale = CultureInfo.InvariantCulture;

				// Both the case with no tables and the case with an empty first table lead to the
				// no-data notice, and the method returns without exporting.
				if (objDataset.Tables.Count != 0)
				{
					if (objDataset.Tables[0].Rows.Count <= 0)
					{
						sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
						return;
					}
				}
				else
				{
					sendEmail(strEmailAddress, "", ref blnFullUpload, intReportType, strProfileName);
					return;
				}
				//Integrate client logo with all PDF and HTML reports
				objDataset.Tables.Add(objCWDB.FetchImage("CLIENT_LOGO_GET"));
				objCw.Database.Tables[0].SetDataSource(objDataset.Tables[0]);
				objCw.Database.Tables[1].SetDataSource(objDataset.Tables[1]);
				if (intCount > 0)
				{
					ParameterField objRowCount = new ParameterField();
					ParameterDiscreteValue objRowValue = new ParameterDiscreteValue();

					objRowCount = objCw.ParameterFields["RowCount"];
					objRowValue.Value = intCount;
					objRowCount.CurrentValues.Add(objRowValue);
				}
				if (blnWith)
				{
					objSection = objCw.ReportHeaderSection1;
				}
				//Titles...
				objTxtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
				objTxtTitle.Text = strTitle;

				objTxtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
				objTxtDateRange.Text = strDateTitle;
				// As in the by-day report, a missing time title hides both the time label and its
				// value.
				if (string.IsNullOrEmpty(strTimeTitle))
				{
					objTxtTimeRangeLabel = (TextObject)objSection.ReportObjects["lblTimeRange"];
					objTxtTimeRangeLabel.ObjectFormat.EnableSuppress = true;
					objTxtTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
					objTxtTimeRange.ObjectFormat.EnableSuppress = true;
				}
				else
				{
					objTxtTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
					objTxtTimeRange.Text = strTimeTitle;
				}
				objCw.PrintOptions.PaperSize = PaperSize.PaperLetter;
				objCw.PrintOptions.PaperOrientation = PaperOrientation.Landscape;
				if (intReportFormat == 0)
				{
					objCw.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
				}
				else if (intReportFormat == 1)
				{

					objCw.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
				}


				Config.g_formatStatus = intReportFormat;
				objFile = new FileInfo(strReportFilePath);
				// The mail is sent only when the exported file exists. On OS version 5.1 the file
				// is then deleted.
				if (objFile.Exists)
				{
					sendEmail(strEmailAddress, strReportFilePath, ref blnFullUpload, intReportType, strProfileName);
					if (Environment.OSVersion.Version.Major.ToString() == "5")
					{
						if (Environment.OSVersion.Version.Minor.ToString() == "1")
						{
							objFile.Delete();
						}
					}
				}
			}
			catch (InvalidArgumentException objCRException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			catch (EnterpriseException objCRException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			catch (DataSourceException objCRException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			catch (InternalException objCRException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			catch (EngineException objCRException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objCRException) + ": " + objCRException.Message + "\r\n" + objCRException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			catch (Exception objException)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(objException) + ": " + objException.Message + "\r\n" + objException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				QuavaTia.galteRen.clsEmailLogToFile.WriteFile(Marshal.GetHRForException(objException) + ": " + objException.Message + "\r\n" + objException.StackTrace, clsEmailLogToFile.LOGTYPE.galterenLogError, true);
			}
			finally
			{
				objCWDB = null;
				objObviTor = null;
				objSection = null;
				objTxtTitle = null;
				objTxtDateRange = null;
				objTxtTimeRange = null;
				objTxtTimeRangeLabel = null;
				objDataset = null;
				if (objCw != null)
				{
					objCw.Close();
					objCw.Dispose();
				}
				objCw = null;
				objFile = null;
			}
		}
	}
}
