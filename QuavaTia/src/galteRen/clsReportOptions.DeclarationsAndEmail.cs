using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace QuavaTia.galteRen
{
    partial class clsReportOptions
    {
        #region Identifier
        /// <summary>
        /// The values are explicit and YESTERDAY is 5, so the numbers do not follow the order the
        /// names are listed in.
        /// </summary>
        public enum g_Period
        {
            ALL = 0,
            TODAY = 1,
            LAST7DAYS = 2,
            LASTMONTH = 3,
            CUSTOM = 4,
            YESTERDAY = 5
        }

        /// <summary>
        /// The implicit values run from SUNDAY = 0 to SATURDAY = 6, the same numbering as
        /// System.DayOfWeek.
        /// </summary>
        public enum weekDays
        {
            SUNDAY,
            MONDAY,
            TUESDAY,
            WEDNESDAY,
            THURSDAY,
            FRIDAY,
            SATURDAY
        }

        public string g_strDefaultTimeSpan = "111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111";
        public string g_strTimeSpanSun = "";
        public string g_strTimeSpanMon = "";
        public string g_strTimeSpanTue = "";
        public string g_strTimeSpanWed = "";
        public string g_strTimeSpanThu = "";
        public string g_strTimeSpanFri = "";
        public string g_strTimeSpanSat = "";

        public int g_intTopCount = 10;
        public int g_intIdleTime = 20;

        /// <summary>
        /// Later members take their value from their position, so inserting or reordering one
        /// shifts every value after it. Counting from SitesVisited = 2, the members run to 20, then
        /// 22 to 24 and 26 to 32, so 21 and 25 are unused.
        /// </summary>
        public enum reportType
        {
            SitesVisited = 2,
            DomainsVisited,
            BrowsingActivityBySpecificURLs,
            TopNDomainsbyHits,
            TopNDomainsbyBrowsingTime,
            DomainSummary,
            TotalBrowsingTime,
            URL_Category,
            URL_CategorySummary,
            KeywordSearchReport,
            KeywordsbyHits,
            SocialNetworkActvityReport,
            EmployeeProductivityReport,
            Graph_HourlyBrowsing,
            Graph_BrowsingbyDay,
            Graph_Top10ComputersbyBrowsingTime,
            Graph_Top10UsersbyBrowsingTime,
            Graph_Top10DomainsbyHits,
            Graph_Top10DomainsbyBrowsingTime,
            BandwidthMonitoring = 22,
            BandwidthSummary,
            BandwidthTotalSummary,
            ApplicationTrackingSummary = 26,
            UsageActivityBySpecificApplication,
            TopNapplicationbytime,
            GraphApplicationbyHour,
            SpecificCategoryReport,
            GraphTopNDomainsbyBrowsingTime,
            TopNCategorySummary,
        }

        #endregion

        #region Methods
        /// <summary>
        /// The trailing backslash lets file names be appended directly.
        /// </summary>
        private static string m_strFilePath = Application.StartupPath + @"\";
        public static string strCSVFilePath = "";
        #endregion

        #region "Get  PC USERS LIST from COMPUTER_USER table"

        /// <summary>
        /// Returns the matching COMPUTER_USER_ID values joined with ", ", for example "3, 7, 12".
        /// The result is empty when no rows match or the query fails, and the failure is logged.
        /// </summary>
        public string getPCUserId(int intObjectId, int intCompUserid, int intMode)
        {
            cwDB objDB = null;
            obviTor objDataTable = null;
            DataTable dtblRecords = null;
            string pc_userid = "";

            try
            {
                objDB = new cwDB();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
                objDataTable.InsertParam("@COMPUSERID", Convert.ToString(intCompUserid));
                objDataTable.InsertParam("@MODE", Convert.ToString(intMode));
                dtblRecords = objDB.SearchStoredProcedureDataTable("PCUSER_GET_COMPUTERUSERID_BR", objDataTable);
                for (int i = 0; i <= dtblRecords.Rows.Count - 1; i++)
                {
                    if (string.IsNullOrEmpty(pc_userid.Trim()))
                    {
                        pc_userid = Convert.ToString(dtblRecords.Rows[i]["COMPUTER_USER_ID"]);
                    }
                    else
                    {
                        pc_userid = pc_userid+", "+Convert.ToString(dtblRecords.Rows[i]["COMPUTER_USER_ID"]);
                    }
                }
                dtblRecords = null;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objDataTable = null;
                dtblRecords = null;
            }
            return pc_userid;
        }

        #endregion

        #region "Get  PC USERS LIST from PCUSERGROUP_MEMBERS table"

        public string getPCUserIdForGroup(int intObjectId, int intCompUserid, int intMode)
        {
            cwDB objDB;
            obviTor objDataTable;
            DataTable dtblRecords = null;
            string pc_userid = "";
            try
            {
                objDB = new cwDB();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
                objDataTable.InsertParam("@GROUPID", Convert.ToString(intCompUserid));
                objDataTable.InsertParam("@MODE", Convert.ToString(intMode));
                dtblRecords = objDB.SearchStoredProcedureDataTable("PCUSER_GET_GROUP_COMPUSERID_BR", objDataTable);
                for (int i = 0; i <= dtblRecords.Rows.Count - 1; i++)
                {
                    if (string.IsNullOrEmpty(pc_userid.Trim()))
                    {
                        pc_userid = Convert.ToString(dtblRecords.Rows[i]["COMPUTER_USER_ID"]);
                    }
                    else
                    {
                        pc_userid = pc_userid + ", " + Convert.ToString(dtblRecords.Rows[i]["COMPUTER_USER_ID"]);
                    }
                }
                dtblRecords = null;
                return pc_userid;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                return pc_userid;
            }
            finally
            {
                objDB = null;
                objDataTable = null;
                dtblRecords = null;
            }
        }

        #endregion

        #region "GET FILE SIZE"

        /// <summary>
        /// Uses 1024-based units with at most two decimals. For example, 1536 gives "1.5 KB",
        /// 1048576 gives "1 MB" and 512 gives "512 Bytes". Zero and negative input give "0 Bytes".
        /// </summary>
        public static string GetFileSize(long Bytes)
        {
            try
            {
                decimal getSizeinTerms;
                // 1073741824 is 1024³ and 1048576 is 1024². Values of 1000 GB or more keep all
                // their integer digits, for example "1000 GB".
                if (Bytes >= 1073741824)
                {
                    getSizeinTerms = decimal.Divide(Bytes, 1073741824);
                    return String.Format("{0:##.##} GB", getSizeinTerms);
                }
                else if (Bytes >= 1048576)
                {
                    getSizeinTerms = decimal.Divide(Bytes, 1048576);
                    return String.Format("{0:##.##} MB", getSizeinTerms);
                }
                else if (Bytes >= 1024)
                {
                    getSizeinTerms = decimal.Divide(Bytes, 1024);
                    return String.Format("{0:##.##} KB", getSizeinTerms);
                }
                else if (Bytes > 0 & Bytes < 1024)
                {
                    getSizeinTerms = Bytes;
                    return String.Format("{0:##.##} Bytes", getSizeinTerms);
                }
                else
                {
                    return "0 Bytes";
                }
            }
            catch (FormatException ex)
            {
                throw ex;
            }
        }
        #endregion

        #region "SEND EMAIL FOR XP"

        private static bool mailSent = false;

        private void sendEmailXP(string strServer, int intPort, string strFrom, string strEPassword, string strDisplayName, string strTo, string strSubject, string strBody, string strFilePath, bool blnAuthentication, string strAUserName, string strAPassword, string strFileName, bool blnSMTPAuthentication, ref bool blnFullUpload,string strProfileName)
        {
            System.Web.Mail.MailMessage objEmail = new System.Web.Mail.MailMessage();
            System.Web.Mail.MailAttachment mailAttach = default(System.Web.Mail.MailAttachment);
            bool blnSecure = blnAuthentication;
            bool blnSecureSMTP = blnSMTPAuthentication;
            cwFunc objFunc;
            int intDays = 0;
            DataTable objDataTable = null;

            try
            {
                objFunc = new cwFunc();
                objDataTable = objFunc.getRegistrationDaysLeft("2");
                // Only the last row's decrypted DAYS_MORE value is kept. With no rows intDays
                // stays 0, so the mail goes out as an expired-evaluation notice.
                for (int i = 0; i <= objDataTable.Rows.Count - 1; i++)
                {
                    intDays = Convert.ToInt32(Config.g_objCrypto.DecryptString(objDataTable.Rows[i]["DAYS_MORE"].ToString()));
                }
                objDataTable = null;
                objEmail.Fields["http://schemas.microsoft.com/cdo/configuration/smtpserver"] = strServer;
                // 2 is the CDO "send using port" setting, so the message goes straight to the SMTP
                // server instead of a pickup directory.
                objEmail.Fields["http://schemas.microsoft.com/cdo/configuration/sendusing"] = 2;
                objEmail.Fields["http://schemas.microsoft.com/cdo/configuration/smtpserverport"] = intPort;

                // SSL is only switched on when both the authenticate flag and the SMTP
                // authentication flag are true.
                if (blnSecure)
                {
                    if (blnSecureSMTP)
                    {
                        objEmail.Fields["http://schemas.microsoft.com/cdo/configuration/smtpusessl"] = "true";
                    }
                }

                if (blnSecureSMTP)
                {
                    objEmail.Fields["http://schemas.microsoft.com/cdo/configuration/smtpauthenticate"] = 1;
                    objEmail.Fields["http://schemas.microsoft.com/cdo/configuration/sendusername"] = strAUserName;
                    objEmail.Fields["http://schemas.microsoft.com/cdo/configuration/sendpassword"] = strAPassword;

                }
                else
                {
                    objEmail.Fields["http://schemas.microsoft.com/cdo/configuration/smtpauthenticate"] = 1;
                    objEmail.Fields["http://schemas.microsoft.com/cdo/configuration/sendusername"] = strAUserName;
                    objEmail.Fields["http://schemas.microsoft.com/cdo/configuration/sendpassword"] = strAPassword;
                }

                objEmail.To = strTo;
                objEmail.From = strFrom;

                objEmail.BodyFormat = System.Web.Mail.MailFormat.Html;
                objEmail.Subject = strSubject;
                objEmail.Body = strBody;
                if (strProfileName.Contains("Alert"))
                {
                    objEmail.Priority = System.Web.Mail.MailPriority.High;
                }
                else
                {
                    objEmail.Priority = System.Web.Mail.MailPriority.Normal;
                }

                objEmail.BodyFormat = System.Web.Mail.MailFormat.Html;
                // Same priority as the other sender: an expired evaluation wins over everything,
                // then alert mails, then the category check, then a plain attachment.
                if (intDays <= 0)
                {
                    objEmail.Body = "The BrowseReporter evaluation has expired, please contact your sales representative for licensing details http://www.belrerix.com/contact/";
                    objEmail.Subject = "BrowseReporter Evaluation Expired";
                    clsEmailLogToFile.WriteFile("Evaluation is over for BrowseReporter Email reports.", clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }
                else if (strProfileName.Contains("Alert"))
                {
                    // Alerts are sent without an attachment, so the path is cleared and the body
                    // stays as passed in.
                    strFilePath = "";
                    objEmail.Body = strBody;
                }
                else if (strFilePath.Contains("Category"))
                {
                    // When the category subscription has run out, the report file is deleted so it
                    // cannot be sent later.
                    if (getContentFilterDaysLeft() <= 0)
                    {
                        objEmail.Body = "Category filtering subscription has been expired, please contact your sales representative for renewing license details http://www.belrerix.com/contact/";
                        objEmail.Subject = "Category filtering subscription expired";
                        if (System.IO.File.Exists(strFilePath))
                        {
                            System.IO.File.Delete(strFilePath);
                        }
                    }
                }
                else if (System.IO.File.Exists(strFilePath))
                {
                    mailAttach = new System.Web.Mail.MailAttachment(strFilePath);

                    objEmail.Attachments.Add(mailAttach);
                    // blnFullUpload false means some clients had not uploaded before generation,
                    // and the body says the report uses the last data received.
                    if (blnFullUpload == false)
                    {
                        objEmail.Body = "Attached please find the BrowseReporter reports." + "<ul> <li>Some clients were not connected to the BelreRix server during the report generation. This report was generated with the last updated data. <li>For complete report, please ensure that all the BelreRix clients are connected to the BelreRix Server. </ul> ";
                    }
                    else
                    {
                        objEmail.Body = "Attached please find the BrowseReporter reports.";
                    }
                    System.IO.FileInfo objFileInfo = new System.IO.FileInfo(strFilePath);
                    clsEmailLogToFile.WriteFile("Attached File: "+objFileInfo.Name+", Size: "+ GetFileSize(objFileInfo.Length), clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }
                else
                {

                    objEmail.Body = "Unable to generate the BrowseReporter reports. Please check the below criteria to ensure proper report generation: " +
                           "<ul> <li>No browsing activity may be reported for the specified schedule. " +
                           "<li>Please ensure that the BelreRix clients are connected to the console when the email report is being created. " +
                           "<li> Ensure that the latest data has been uploaded. <li>Check that the specified date and time criteria are valid. </ul> ";
                    clsEmailLogToFile.WriteFile("Email without attachment.", clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }

                objEmail.BodyFormat = System.Web.Mail.MailFormat.Html;

                System.Web.Mail.SmtpMail.SmtpServer = strServer;
                System.Web.Mail.SmtpMail.Send(objEmail);
                Config.mail_send = true;
                clsEmailLogToFile.WriteFile("Email Sent successfully", clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                clsEmailLogToFile.WriteFile("++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++", clsEmailLogToFile.LOGTYPE.galterenLogNoHeader, false);
                clsEmailLogToFile.WriteFile(Environment.NewLine, clsEmailLogToFile.LOGTYPE.galterenLogNoHeader, false);
            }
            catch (Exception)
            {
                // Any failure, including the licence lookup or a missing attachment, is logged
                // with the same message and clears Config.mail_send.
                Config.mail_send = false;
                clsLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                clsEmailLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);

            }
            finally
            {
                objEmail = null;
                mailAttach = null;
                objDataTable = null;
                objFunc = null;
            }
        }
        #endregion


        public void sendEmail(string strTo, string strFileName, ref bool blnFullUpload, int intReportType, string strProfileName)
        {
            DataTable objDataTable = null;

            try
            {
                string smtpServer = "";
                int smtpPort = 25;
                string emailAdd = "";
                string emailPw = "";
                string displayName = "";
                string authUserName = "";
                string authPw = "";
                string strSubject = "";
                string strBody = "BrowseReporter report file is attached.";
                bool blnAuth = false;
                bool blnSMTPAuth = false;
                int transferEnc = 0;
                int transferMethod = 0;
                string strMail = "";
                string strPsd = "";
                string strServerType = "";
                crypto objCrypto = new crypto();

                // Report type -1 marks a mail with no report type, which uses the profile name
                // alone as subject and the configured body.
                if (intReportType == -1)
                {
                    strSubject = strProfileName;
                    strBody = Config.email_body;
                }
                else
                {
                    // The subject follows the pattern "<profile> - <report name> - MMM dd yyyy,
                    // h:mm tt", built from the local date and time at sending.
                    strSubject = strProfileName + " - " + getReportTypeName(intReportType) + " - " + Strings.Format(DateTime.Now.Date, "MMM dd yyyy") + ", " + Strings.Format(DateTime.Now, "h:mm tt");
                }

                objDataTable = GetEmailSettings();

                // When several settings rows exist, each one overwrites the previous, so only the
                // last row is used.
                for (int i = 0; i <= objDataTable.Rows.Count - 1; i++)
                {
                    displayName = Convert.ToString(objDataTable.Rows[i]["DISPLAY_NAME"]);
                    emailAdd = Convert.ToString(objDataTable.Rows[i]["EMAIL_ADDRESS"]);
                    emailPw = Convert.ToString(objDataTable.Rows[i]["EMAIL_PWD"]);
                    smtpServer = Convert.ToString(objDataTable.Rows[i]["SMTP_SERVER"]);
                    smtpPort = Convert.ToInt32(Convert.ToString(objDataTable.Rows[i]["PORT"]));
                    strServerType = objDataTable.Rows[i]["SERVER_TYPE"].ToString();
                    // & binds tighter than |, so credentials are read when AUTHENTICATE is "1" or
                    // when both a username and a password are stored. blnAuth is still true only
                    // for AUTHENTICATE "1".
                    if (Convert.ToString(objDataTable.Rows[i]["AUTHENTICATE"]) == "1" | (!string.IsNullOrEmpty(Convert.ToString(objDataTable.Rows[i]["AUTH_USERNAME"]))) & (!string.IsNullOrEmpty(Convert.ToString(objDataTable.Rows[i]["AUTH_PWD"]))))
                    {
                        if (Convert.ToString(objDataTable.Rows[i]["AUTHENTICATE"]) == "1")
                        {
                            blnAuth = true;
                        }
                        else
                        {
                            blnAuth = false;
                        }

                        authUserName = Convert.ToString(objDataTable.Rows[i]["AUTH_USERNAME"]);
                        authPw = Convert.ToString(objDataTable.Rows[i]["AUTH_PWD"]);
                    }
                    if (Convert.ToString(objDataTable.Rows[i]["SMTP_AUTH"]) == "1")
                    {
                        blnSMTPAuth = true;
                    }
                    else
                    {
                        blnSMTPAuth = false;
                    }
                    transferEnc = Convert.ToInt32(objDataTable.Rows[i]["TRANSFER_ENCODING"]);
                    transferMethod = Convert.ToInt32(objDataTable.Rows[i]["LOGON_SETTING"]);
                    // The logon identity is only set when AUTHENTICATE is "1". LOGON_SETTING 0
                    // uses the sender address and password, 1 uses the auth username with a
                    // password that may be encrypted. Any other value leaves both empty.
                    if (Convert.ToString(objDataTable.Rows[i]["AUTHENTICATE"]) == "1")
                    {

                        if (transferMethod == 0)
                        {
                            strMail = emailAdd;
                            strPsd = emailPw;
                        }
                        else if (transferMethod == 1)
                        {
                            strMail = authUserName;
                            if (Convert.ToString(objDataTable.Rows[i]["LOGON_SECURE_PASSWD"]) == "1")
                            {
                                strPsd = objCrypto.DecryptString(authPw);
                            }
                            else
                            {
                                strPsd = authPw;
                            }
                        }
                    }

                }
                // Without a server, a sender address and a display name, nothing is sent and
                // nothing is logged.
                if ((!string.IsNullOrEmpty(smtpServer)) & (!string.IsNullOrEmpty(emailAdd)) & (!string.IsNullOrEmpty(displayName)))
                {

                    // Windows version 5.1 (XP) goes through System.Web.Mail. Every other version
                    // uses System.Net.Mail. The file path is passed both as strFilePath and
                    // strFileName.
                    if (Environment.OSVersion.Version.Major.ToString() == "5")
                    {
                        if (Environment.OSVersion.Version.Minor.ToString() == "1")
                        {
                            sendEmailXP(smtpServer, smtpPort, emailAdd, emailPw, displayName, strTo, strSubject, strBody, strFileName, blnAuth, strMail, strPsd, strFileName, blnSMTPAuth, ref blnFullUpload,strProfileName);
                        }
                        else
                        {
                            sendEmail(smtpServer, smtpPort, emailAdd, emailPw, displayName, strTo, strSubject, strBody, strFileName, blnAuth, strMail, strPsd, strFileName, blnSMTPAuth, ref blnFullUpload, transferEnc, strProfileName, strServerType);
                        }
                    }
                    else
                    {
                        sendEmail(smtpServer, smtpPort, emailAdd, emailPw, displayName, strTo, strSubject, strBody, strFileName, blnAuth, strMail, strPsd, strFileName, blnSMTPAuth, ref blnFullUpload, transferEnc, strProfileName, strServerType);
                    }
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDataTable = null;
            }
        }

        private void sendEmail(string strServer, int intPort, string strFrom, string strEPassword, string strDisplayName, string strTo, string strSubject, string strBody, string strFilePath, bool blnAuthentication, string strAUserName, string strAPassword, string strFileName, bool blnSMTPAuthentication, ref bool blnFullUpload, int intTransferEncoding, string strProfileName, string strServer_Type)
        {
            cwFunc objFunc;
            DataTable objDataTable = null;
            int intDays = 0;
            bool blnSecure = blnAuthentication;
            bool blnSecureSMTP = blnSMTPAuthentication;
            string[] strArrayTo = null;
            int i = 0;
            try
            {
                objFunc = new cwFunc();
                objDataTable = objFunc.getRegistrationDaysLeft("2");
                // Only the last row's decrypted DAYS_MORE value is kept. With no rows intDays
                // stays 0, which counts as expired below.
                for (int j = 0; j <= objDataTable.Rows.Count - 1; j++)
                {
                    intDays = Convert.ToInt32(Config.g_objCrypto.DecryptString(objDataTable.Rows[j]["DAYS_MORE"].ToString()));
                }
                objDataTable = null;
                objEmail = new MailMessage();
                objEmail.To.Clear();
                objEmail.Headers.Clear();
                // Recipients are separated by commas, and entries that are empty after trimming
                // are skipped. A malformed address throws, ends in the outer catch, and no mail is
                // sent.
                if (strTo.Contains(","))
                {
                    strArrayTo = strTo.Split(Convert.ToChar(","));
                    for (i = 0; i <= strArrayTo.Length - 1; i++)
                    {
                        if (strArrayTo[i].ToString().Trim() !="")
                        {
                            objEmail.To.Add(new MailAddress(strArrayTo[i].ToString().Trim()));
                        }
                    }
                 }
                else
                {
                    objEmail.To.Add(new MailAddress(strTo.Trim()));
                }
                objEmail.From = new MailAddress(strFrom.Trim(), strDisplayName);
                objEmail.Subject = strSubject;
                objEmail.Body = strBody;
                if (strProfileName.Contains("Alert"))
                {
                    objEmail.IsBodyHtml = true;
                    objEmail.Priority = MailPriority.High;
                }
                else
                {
                    objEmail.IsBodyHtml = true;
                    objEmail.Priority = MailPriority.Normal;
                }

                // Only the "SMTP" server type gets credentials and optional SSL. Other types
                // connect without credentials.
                if (strServer_Type == "SMTP")
                {
                    smtpClient = new SmtpClient();
                    smtpClient.Host = strServer;
                    smtpClient.Port = intPort;
                    smtpClient.Timeout = 120;
                    credentials = new NetworkCredential(strAUserName, strAPassword);
                    smtpClient.UseDefaultCredentials = false;
                    smtpClient.Credentials = credentials;
                    if (blnSecure)
                    {
                        if (blnSecureSMTP)
                        {
                            smtpClient.EnableSsl = true;
                        }
                    }
                }
                else
                {
                    smtpClient = new SmtpClient(strServer, intPort);
                    smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                    smtpClient.Timeout = 120;
                }
                // The branches run in priority order. An expired evaluation replaces subject and
                // body and adds no attachment, even when a report file exists. Alerts keep their
                // own body. Only then is a report file attached.
                if (intDays <= 0)
                {
                    objEmail.Body = "The BrowseReporter evaluation has expired, please contact your sales representative for licensing details http://www.belrerix.com/contact/";
                    objEmail.Subject = "BrowseReporter Evaluation Expired";
                    clsEmailLogToFile.WriteFile("Evaluation is over for BrowseReporter Email reports.", clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }
                else if (strProfileName.Contains("Alert"))
                {
                    // Clearing strFilepath means client_SendCompleted deletes no file for alert
                    // mails, since alerts never carry an attachment.
                    strFilepath = "";
                }
                else if (File.Exists(strFilePath))
                {
                    clsEmailLogToFile.WriteFile("Attachment path: " + strFilePath, clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                    atAttach = new Attachment(strFilePath.Trim());
                    // The trimmed path is stored so client_SendCompleted can delete this report
                    // file once the asynchronous send finishes.
                    strFilepath = strFilePath.Trim();
                    // 1 selects quoted-printable and 2 selects base64. Any other value keeps the
                    // library's default encoding.
                    if (intTransferEncoding == 1)
                    {
                        atAttach.TransferEncoding = TransferEncoding.QuotedPrintable;
                    }
                    else if (intTransferEncoding == 2)
                    {
                        atAttach.TransferEncoding = TransferEncoding.Base64;
                    }

                    objEmail.Attachments.Add(atAttach);
                    atAttach.ContentDisposition.Inline = true;

                    objEmail.Body = getEmailBody(strProfileName);
                    System.IO.FileInfo objFileInfo = new System.IO.FileInfo(strFilePath);
                    clsEmailLogToFile.WriteFile("Attached File: " +objFileInfo.Name+", Size: "+ GetFileSize(objFileInfo.Length), clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }
                else if (strProfileName.Contains("Alert"))
                {
                    objEmail.Body = strBody;
                }
                else
                {
                    objEmail.Body = "Unable to generate the BrowseReporter reports. Please check the below criteria to ensure proper report generation: " +
                    "<ul> <li>No browsing activity may be reported for the specified schedule. " +
                    "<li>Please ensure that the BelreRix clients are connected to the console when the email report is being created. " +
                    "<li> Ensure that the latest data has been uploaded. <li>Check that the specified date and time criteria are valid. </ul> ";
                    clsEmailLogToFile.WriteFile("Email without attachment.", clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                }


                // Success, failure and cleanup are all handled in client_SendCompleted. This
                // method only queues the send.
                smtpClient.SendCompleted += new SendCompletedEventHandler(client_SendCompleted);
                object userState = objEmail;
                try
                {
                    // Set before SendAsync, so it records only that the send was queued without
                    // throwing. An SmtpException thrown synchronously sets it back to false.
                    Config.mail_send = true;
                    smtpClient.SendAsync(objEmail, userState);
                    // Blocks the calling thread for five seconds after the send is queued. The
                    // outcome is reported later by client_SendCompleted, not here.
                    Thread.Sleep(5000);
                }
                catch (SmtpException)
                {
                    Config.mail_send = false;
                    clsLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                    clsEmailLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);

                }
            }
            catch (Exception)
            {
                Config.mail_send = false;
                clsLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                clsEmailLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);

            }
            finally
            {
                objFunc = null;
                objDataTable = null;
                strArrayTo = null;
            }

        }

        /// <summary>
        /// Builds the HTML body from Email_Report_Message.html in the startup folder. Returns an
        /// empty string when the file is missing, empty or unreadable, and logs the cause.
        /// </summary>
        private string getEmailBody(string strProfileName)
        {
            string strBody = "";
            string strPath = Application.StartupPath + @"\Email_Report_Message.html";
            FileInfo objFile;
            try
            {
                objFile = new FileInfo(strPath);
                if (objFile.Exists)
                {
                    StreamReader sr = new StreamReader(strPath);
                    strBody = sr.ReadToEnd();
                    if (!string.IsNullOrEmpty(strBody))
                    {
                        // Each "Profile_Name" in the template becomes a space followed by the
                        // profile name.
                        strBody = strBody.Replace("Profile_Name", " " + strProfileName);
                        if (App_track == true)
                        {
                            strBody = strBody.Replace("Internet activity", "Application");
                        }

                        // Format status 1 means the reports were produced as XLS, so the file type
                        // named in the text is changed to match.
                        if (Config.g_formatStatus == 1)
                        {
                            strBody = strBody.Replace(".PDF", ".XLS");
                        }

                    }
                    else
                    {
                        clsLogToFile.WriteFile("Unable to generate body as file content is  empty.", clsLogToFile.LOGTYPE.bcLogWarning, true);
                    }
                }
                else
                {
                    clsLogToFile.WriteFile("Unable to generate body as file not found at this path: " + strPath, clsLogToFile.LOGTYPE.bcLogWarning, true);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                // App_track is reset even on error, so the application wording applies to one body
                // only.
                App_track = false;
            }
            return strBody;
        }
        private string strFilepath = "";

        /// <summary>
        /// UserState is the MailMessage queued by sendEmail. Its recipients and headers are cleared
        /// and the shared client, credential and message fields are released for the next send.
        /// </summary>
        public void client_SendCompleted(System.Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            MailMessage cMail = (MailMessage)e.UserState;
            System.IO.FileInfo objFile = null;
            try
            {
                ////// Always be sure to check for errors and
                ////// cancellation in the AsyncCompleted event handler.
                if (e.Error != null)
                {
                    clsLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                    clsEmailLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);

                }
                else
                {
                    clsEmailLogToFile.WriteFile("Email Sent successfully", clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);
                    clsEmailLogToFile.WriteFile("++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++", clsEmailLogToFile.LOGTYPE.galterenLogNoHeader, false);
                    clsEmailLogToFile.WriteFile(Environment.NewLine, clsEmailLogToFile.LOGTYPE.galterenLogNoHeader, false);
                }
            }
            catch (Exception)
            {
                
             clsLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsLogToFile.LOGTYPE.bcLogInfo, true);
             clsEmailLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsEmailLogToFile.LOGTYPE.galterenLogInfo, true);

            }
            finally
            {
                // The attachment is disposed before the report file is deleted because the
                // Attachment keeps the file open, so deleting it first would fail. The file is
                // deleted whether the send succeeded or failed.
                if (atAttach != null)
                {
                    atAttach.ContentStream.Flush();
                    atAttach.Dispose();
                    atAttach = null;
                }

                //Free up resources.
                if (strFilepath != "")
                {
                    objFile = new FileInfo(strFilepath);
                    if (objFile.Exists)
                    {
                        objFile.Delete();
                    }
                }
                cMail.To.Clear();
                cMail.Headers.Clear();
                cMail = null;
                objEmail = null;
                smtpClient = null;
                credentials = null;
            }
            mailSent = true;

        }


        /// <summary>
        /// Returns null if a FormatException was caught. Any other exception reaches the caller.
        /// </summary>
        public DataTable GetEmailSettings()
        {
            cwDB objDB;
            obviTor objDataTable;
            DataTable objRecords = null;
            try
            {
                objDB = new cwDB();
                objDataTable = new obviTor();
                objRecords = objDB.SearchStoredProcedureDataTable("EMAIL_GET_SETTINGS_BR", objDataTable);
            }
            catch (FormatException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objDataTable = null;
            }
            return objRecords;
        }

    }
}
