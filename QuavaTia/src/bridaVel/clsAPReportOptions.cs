/*
 * Builds device-activity reports with Crystal Reports, exports them to PDF, Excel or CSV in the
 * application's startup folder, and mails them. GenerateReport turns the selected PCs, users and
 * groups into an SQL condition string through getPCUserCondition, which looks up ids with stored
 * procedures and chunks long id lists in GetCondition. It then names the output file and calls the
 * one report method that matches the report type. Each report method runs its stored procedure,
 * fills the report's title objects, exports the file and calls the four-argument sendEmail. That
 * overload reads the mail settings and, by OS version, calls the synchronous sendEmailXP or the
 * asynchronous sendEmail, which leaves its message, attachment and file path in fields for
 * client_SendCompleted to dispose and delete. The thread culture is switched between an English
 * culture for building queries and a local culture for titles, subjects and file names.
 */
using Microsoft.VisualBasic;
using QuavaTia.Reports_AP;
using System;
using System.Data;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using System.Threading;
using System.Net;
using System.Net.Mail;
using System.Collections;
using System.Runtime.InteropServices;
using System.Web.Mail;
using System.Net.Mime;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

namespace QuavaTia.bridaVel
{
    /// <summary>
    /// Class has the functionality for report option.
    /// </summary>
    public class clsAPReportOptions
    {

        #region "Variables"

        #region "Variables for report generator"
        /// <summary>
        /// Trimmed path of the attachment handed to the latest asynchronous send.
        /// client_SendCompleted reads it after that send ends and deletes the file it names; while
        /// it is still empty the handler skips the deletion step.
        /// </summary>
        private string strFilepath = "";
        /// <summary>
        /// Folder that every report, Excel and CSV file is written to: the executable's startup
        /// folder with a trailing backslash, so GenerateReport and generateCSVFile can append a
        /// bare file name. Being static, it is computed once per process and shared by all
        /// instances.
        /// </summary>
        private static string m_strFilePath = Application.StartupPath + "\\";
        public string strSort = "";
        /// <summary>
        /// Static and shared by every instance: generateCSVFile stores the full path of the CSV it
        /// wrote here, and the report methods read it right after that call to find the file to
        /// mail. It is only assigned after a successful write, so a failed write leaves the
        /// previous value in place.
        /// </summary>
        public static string strCSVFilePath = "";
        #endregion

        #region components for email
        /// <summary>
        /// Attachment of the latest asynchronous send. It stays referenced here until
        /// client_SendCompleted disposes it, which also releases the report file so that handler
        /// can delete it.
        /// </summary>
        private Attachment atAttach;
        /// <summary>
        /// Message of the latest asynchronous send; sendEmail creates it and client_SendCompleted
        /// sets it back to null once the send has finished.
        /// </summary>
        private System.Net.Mail.MailMessage objEmail;
        /// <summary>
        /// Created anew for each asynchronous send, with its SendCompleted event wired to
        /// client_SendCompleted before SendAsync is called; the handler clears this field
        /// afterwards.
        /// </summary>
        private SmtpClient smtpClient;
        /// <summary>
        /// Built from the logon user name and password that the settings overload chose; sendEmail
        /// assigns it with UseDefaultCredentials turned off, so this pair is used in place of the
        /// account the process runs under.
        /// </summary>
        private NetworkCredential credentials;
        #endregion

        #region static components for report parameters are declared
        public object objRpt;
        public string g_strStartDate;
        public string g_strEndDate;
        public string g_strStartTime;
        public string g_strEndTime;
        public int g_intReportType;
        public int g_intSortBy;
        public int g_intOrderType;
        public int g_intReportPeriod;
        public int g_intIdleStatus;

        #region time span declarations
        /// <summary>
        /// Seven 24-character runs of '1', 168 characters in all; the pieces are constant strings,
        /// so the concatenation is done once at compile time rather than per instance.
        /// </summary>
        public string g_strDefaultTimeSpan = "111111111111111111111111" +
                                            "111111111111111111111111" +
                                            "111111111111111111111111" +
                                            "111111111111111111111111" +
                                            "111111111111111111111111" +
                                            "111111111111111111111111" +
                                            "111111111111111111111111";
        public string g_strTimeSpanSun = "";
        public string g_strTimeSpanMon = "";
        public string g_strTimeSpanTue = "";
        public string g_strTimeSpanWed = "";
        public string g_strTimeSpanThu = "";
        public string g_strTimeSpanFri = "";
        public string g_strTimeSpanSat = "";
        #endregion
        public int g_intTopCount = 10;
        public int g_intIdleTime = 20;
        #endregion

        #endregion

        #region Enumerators

        /// <summary>
        /// Specifies the report type
        /// </summary>
        public enum reportType
        {
            /// <summary>
            /// Members take the integers 0 through 5 in declaration order. GenerateReport and
            /// getReportTypeName compare the caller's integer against casts of these members, so
            /// inserting or reordering a member changes which integer selects which report.
            /// </summary>
            USBFileOperations, //USB File Operations Report .
            AllDevicesAccessed, //All Devices Accessed Report .
            AccessOfAllowedDevices, //Access of Allowed Devices Report .
            AccessOfBlockedDevices, //Access of Blocked Devices Report .
            AllowedVsDeniedAccess, //Allowed vs. Denied Access Report .
            TopNActiveMachines //Top N Active Machines Report .
        }

        /// <summary>
        /// Defines the period or date range for different reports.
        /// </summary>
        public enum g_Period
        {
            /// <summary>
            /// Explicit numbers pin each member's integer value, so reordering the members does not
            /// change what a stored number means.
            /// </summary>
            ALL = 0, //Displays the report for all days .
            TODAY = 1, //Displays the report for today .
            YESTERDAY = 2, //Displays the report for yesterday .
            LAST7DAYS = 3, //Displays the report for last 7 days .
            LASTMONTH = 4, //Displays the report for last month .
            CUSTOM = 5 //Displays the report for a custom range .
        }

        /// <summary>
        /// Specifies a week day.
        /// </summary>
        public enum weekDays
        {
            SUNDAY = 0, //Specifies Sunday .
            MONDAY = 1, //Specifies Monday .
            TUESDAY = 2, //Specifies Tuesday .
            WEDNESDAY = 3, //Specifies Wednesday .
            THURSDAY = 4, //Specifies Thursday .
            FRIDAY = 5, //Specifies Friday .
            SATURDAY = 6 //Specifies Saturday .
        }

        #endregion

        #region "Reports functionwise"


        #region FileSize
        /// <summary>
        /// gets the Formatted File Size.
        /// </summary>
        /// <param name="Bytes"></param>
        /// <returns>Returns file size. </returns>
        /// <remarks></remarks>
        public static string GetFileSize(long Bytes)
        {

            // Picks the largest binary unit the value reaches and formats the quotient with
            // "##.##", which prints up to two decimals and drops trailing zeros. Traced: 1536
            // gives "1.5 KB", 3145728 gives "3 MB", and 1000 stays below 1024 and gives "1000
            // Bytes". Zero and negative inputs both fall through to the fixed "0 Bytes".
            try
            {

                decimal result;

                // 1073741824 is 1024 cubed and 1048576 is 1024 squared. Testing from the largest
                // unit down means each branch only sees values at or above its divisor, so the
                // quotient is at least 1 and "##.##" never prints an empty integer part.
                if (Bytes >= 1073741824)
                {
                    result = decimal.Divide((decimal)Bytes, new decimal(1073741824));
                    return string.Format("{0:##.##} GB", result);
                }

                else if (Bytes >= 1048576)
                {
                    result = decimal.Divide((decimal)Bytes, new decimal(1048576));
                    return string.Format("{0:##.##} MB", result);
                }

                else if (Bytes >= 1024)
                {
                    result = decimal.Divide((decimal)Bytes, new decimal(1024));
                    return string.Format("{0:##.##} KB", result);
                }

                else if (Bytes > 0 & Bytes < 1024)
                {
                    // Below 1024 nothing is divided; the decimal cast only lets the same format
                    // string apply, so 512 prints as "512 Bytes".
                    result = (decimal)Bytes;
                    return string.Format("{0:##.##} Bytes", result);
                }

                else
                {
                    return "0 Bytes";
                }


            }
            catch (System.FormatException ex)
            {
                // FormatException is the only type caught, and it is passed straight back to the
                // caller; other exceptions leave the method without passing through here.
                throw ex;

            }

        }
        #endregion

        #region Email
        #region sendEmailXP
        /// <summary>
        /// The Email Address of sender
        /// </summary>
        /// <param name="strServer"></param>
        /// <param name="intPort"></param>
        /// <param name="strFrom"></param>
        /// <param name="strEPassword"></param>
        /// <param name="strDisplayName"></param>
        /// <param name="strTo"></param>
        /// <param name="strSubject"></param>
        /// <param name="strBody"></param>
        /// <param name="strFilePath"></param>
        /// <param name="blnAuthentication"></param>
        /// <param name="strAUserName"></param>
        /// <param name="strAPassword"></param>
        /// <param name="strFileName"></param>
        /// <param name="blnSMTPAuthentication"></param>
        /// <remarks></remarks>
        private static void sendEmailXP(string strServer, int intPort, string strFrom, string strEPassword, string strDisplayName, string strTo, string strSubject, string strBody, string strFilePath, bool blnAuthentication, string strAUserName, string strAPassword, string strFileName, bool blnSMTPAuthentication, string strProfileName)
        {
            // Synchronous sender that the settings overload calls when the OS version is 5.1. It
            // configures System.Web.Mail through CDO configuration fields, picks the body from the
            // registration days left and whether the report file exists, sends, and returns once
            // the send has finished. Because the send is complete on return, the report methods
            // can delete the report file right after the settings overload returns on that
            // platform.
            System.Web.Mail.MailMessage objEmailMessage = new System.Web.Mail.MailMessage();
            MailAttachment objAttachMent = null;
            // blnAnonymous receives the blnAuthentication argument, which the settings overload
            // fills from AUTHENTICATE being "1"; blnSMTPAuth receives the SMTP_AUTH flag. Together
            // they decide SSL below.
            bool blnAnonymous = blnAuthentication;
            bool blnSMTPAuth = blnSMTPAuthentication;
            cwFunc objCwFunc;
            int intRemaining = 0;
            DataTable dtRegDetails = null;

            try
            {


                // Reads the registration days-left table with the argument "0". Each row's
                // DAYS_MORE is decrypted and parsed, and the last row's value wins; with no rows
                // intRemaining stays 0, which the check further down treats as expired.
                objCwFunc = new cwFunc();
                dtRegDetails = objCwFunc.getRegistrationDaysLeft("0");

                for (int i = 0; i <= dtRegDetails.Rows.Count - 1; i++)
                {
                    intRemaining = Convert.ToInt32(Config.g_objCrypto.DecryptString(dtRegDetails.Rows[i]["DAYS_MORE"].ToString()));
                }
                dtRegDetails = null;

                // CDO reads its SMTP settings from these schema-named fields of the message
                // itself; the same server name is also assigned to SmtpMail.SmtpServer just before
                // sending.
                objEmailMessage.Fields["http://schemas.microsoft.com/cdo/configuration/smtpserver"] = strServer;
                //send the message using the network (SMTP over the network)
                objEmailMessage.Fields["http://schemas.microsoft.com/cdo/configuration/sendusing"] = 2;
                //The server port Normally 25;
                objEmailMessage.Fields["http://schemas.microsoft.com/cdo/configuration/smtpserverport"] = intPort;
                //SMTP is over SSL:port 465
                if (blnAnonymous)
                {
                    // SSL is switched on only when both flags are true. Traced: AUTHENTICATE "1"
                    // with SMTP_AUTH "0" sends without SSL, and AUTHENTICATE "0" never gets SSL
                    // whatever SMTP_AUTH holds.
                    if (blnSMTPAuth)
                    {
                        //compulsory when SSL is enabled
                        objEmailMessage.Fields["http://schemas.microsoft.com/cdo/configuration/smtpusessl"] = "true";
                    }
                }

                // Both branches write identical authentication fields, so the logon pair chosen by
                // the settings overload is sent whether SMTP_AUTH is set or not; when that pair
                // was left empty, the fields hold empty strings.
                if (blnSMTPAuth)
                {
                    //Use basic authentication
                    objEmailMessage.Fields["http://schemas.microsoft.com/cdo/configuration/smtpauthenticate"] = 1;
                    //Your username
                    objEmailMessage.Fields["http://schemas.microsoft.com/cdo/configuration/sendusername"] = strAUserName;
                    //Your password
                    objEmailMessage.Fields["http://schemas.microsoft.com/cdo/configuration/sendpassword"] = strAPassword;
                }
                else
                {
                    objEmailMessage.Fields["http://schemas.microsoft.com/cdo/configuration/smtpauthenticate"] = 1;
                    objEmailMessage.Fields["http://schemas.microsoft.com/cdo/configuration/sendusername"] = strAUserName;
                    objEmailMessage.Fields["http://schemas.microsoft.com/cdo/configuration/sendpassword"] = strAPassword;
                }

                // strTo is assigned as one string, without the comma splitting that the
                // System.Net.Mail sender performs.
                objEmailMessage.To = strTo;
                objEmailMessage.From = strFrom;
                objEmailMessage.Subject = strSubject;
                // Each of the three branches below replaces this body, so the text that goes out
                // depends only on the days left and on whether the report file exists.
                objEmailMessage.Body = strBody;
                objEmailMessage.BodyFormat = MailFormat.Html;



                // Zero or fewer days left: subject and body become an expiry notice, no attachment
                // is added, and the mail is still sent to the same recipients.
                if (intRemaining <= 0)
                {
                    objEmailMessage.Body = "The AccessPatrol evaluation has expired, please contact your sales representative for licensing details http://www.vendor.example/contact/";
                    objEmailMessage.Subject = "AccessPatrol Evaluation Expired";
                    clsAPEmailLogToFile.WriteFile("Evaluation is over for AccessPatrol Email reports.", clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }
                else if (File.Exists(strFilePath)) // Send Mail with attachment
                {
                    // An existing report file is attached. Report methods pass "" when their query
                    // returned nothing, and File.Exists("") is false, which routes that case to
                    // the no-activity branch below.
                    objAttachMent = new MailAttachment(strFilePath);
                    objEmailMessage.Attachments.Add(objAttachMent);
                    objEmailMessage.Body = "Attached please find the AccessPatrol reports.";
                    FileInfo objFile = new FileInfo(strFilePath);
                    // The log line records the file name and its size formatted by GetFileSize, so
                    // a 2621440-byte file is logged as "2.5 MB".
                    clsAPEmailLogToFile.WriteFile("Attached File: " + objFile.Name + ", Size: " + GetFileSize(objFile.Length), clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }
                else // Send Mail without attachment
                {
                    // Reached when strFilePath is empty or names a file that no longer exists; the
                    // mail then carries only the no-activity sentence.
                    objEmailMessage.Body = "There is no device activity to report on, for the specified report profile.";
                    clsAPEmailLogToFile.WriteFile("Email without attachment.", clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }
                objEmailMessage.BodyFormat = MailFormat.Html;

                // SmtpMail.SmtpServer is a static setting, so it is assigned just before Send.
                // Send blocks until the server accepts the message or the attempt fails with an
                // exception.
                SmtpMail.SmtpServer = strServer;
                SmtpMail.Send(objEmailMessage);
                clsAPEmailLogToFile.WriteFile("Email Sent successfully", clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                // A separator line and a blank line close this mail's entry in the mail log after
                // the success line.
                clsAPEmailLogToFile.WriteFile("++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++", clsAPEmailLogToFile.LOGTYPE.bridavelLogNoHeader, false);
                clsAPEmailLogToFile.WriteFile(Environment.NewLine, clsAPEmailLogToFile.LOGTYPE.bridavelLogNoHeader, false);

            }
            catch (Exception)
            {
                // Any failure in this method, including a missing registration table or a rejected
                // connection, is logged with this same fixed text to both logs and not rethrown;
                // the caller receives no sign that the mail did not go out.
                clsLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                clsAPEmailLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
            }
            finally
            {
                objEmailMessage = null;
                objAttachMent = null;
                dtRegDetails = null;
                objCwFunc = null;
            }
        }
        #endregion

        #region sendEmail
        /// <summary>
        /// The Email Address of sender
        /// </summary>
        /// <param name="strServer"></param>
        /// <param name="intPort"></param>
        /// <param name="strFrom"></param>
        /// <param name="strEPassword"></param>
        /// <param name="strDisplayName"></param>
        /// <param name="strTo"></param>
        /// <param name="strSubject"></param>
        /// <param name="strBody"></param>
        /// <param name="strFilePath"></param>
        /// <param name="blnAuthentication"></param>
        /// <param name="strAUserName"></param>
        /// <param name="strAPassword"></param>
        /// <param name="strFileName"></param>
        /// <param name="blnSMTPAuthentication"></param>
        /// <param name="intTransferEncoding"></param>
        /// <remarks></remarks>
        private void sendEmail(string strServer, int intPort, string strFrom, string strEPassword, string strDisplayName, string strTo, string strSubject, string strBody, string strFilePath, bool blnAuthentication, string strAUserName, string strAPassword, string strFileName, bool blnSMTPAuthentication, int intTransferEncoding, string strProfileName)
        {
            // Asynchronous sender that the settings overload calls on every OS version except 5.1.
            // It builds a System.Net.Mail message, picks the body from the days left and the
            // attachment as sendEmailXP does, then starts SendAsync and returns at once. Disposal
            // of the attachment and deletion of the report file happen later in
            // client_SendCompleted, so the file must stay in place between this return and that
            // callback.
            cwFunc objCwFunc;
            DataTable dtRegDetails = null;
            int intRemaining = 0;
            bool blnAnonymous = blnAuthentication;
            bool blnSMTPAuth = blnSMTPAuthentication;
            string[] strEmailIDs = null;
            int intCnt = default(int);

            try
            {
                objCwFunc = new cwFunc();
                // Same registration lookup as sendEmailXP: the last row's decrypted DAYS_MORE
                // wins, and an empty table leaves 0, which counts as expired.
                dtRegDetails = objCwFunc.getRegistrationDaysLeft("0");

                for (int intCounter = 0; intCounter <= dtRegDetails.Rows.Count - 1; intCounter++)
                {
                    intRemaining = Convert.ToInt32(Config.g_objCrypto.DecryptString(dtRegDetails.Rows[intCounter]["DAYS_MORE"].ToString()));
                }
                dtRegDetails = null;

                // A fresh message goes into the objEmail field, which client_SendCompleted sets
                // back to null after the send has completed.
                objEmail = new System.Net.Mail.MailMessage();
                objEmail.To.Clear();
                objEmail.Headers.Clear();

                // Comma-separated recipients are split, trimmed and added one at a time, skipping
                // blank pieces, so a list with a trailing comma or an empty entry adds only the
                // non-empty addresses. A string without commas is added whole after trimming. An
                // address that MailAddress rejects throws, the outer catch logs it, and nothing is
                // sent.
                if (strTo.Contains(","))
                {
                    // Split keeps the spaces around each address, which Trim removes before the
                    // address is parsed and added.
                    strEmailIDs = strTo.Split(Convert.ToChar(","));
                    for (intCnt = 0; intCnt <= strEmailIDs.Length - 1; intCnt++)
                    {
                        if (strEmailIDs[intCnt].ToString().Trim() != "")
                        {
                            objEmail.To.Add(new System.Net.Mail.MailAddress(strEmailIDs[intCnt].ToString().Trim()));
                        }
                    }
                }
                else
                {
                    objEmail.To.Add(new System.Net.Mail.MailAddress(strTo.Trim()));
                }
                // The configured display name goes next to the sender address in the From header.
                objEmail.From = new MailAddress(strFrom.Trim(), strDisplayName);
                objEmail.Subject = strSubject;
                objEmail.Body = strBody;
                objEmail.IsBodyHtml = true;
                objEmail.Priority = System.Net.Mail.MailPriority.Normal;
                // A new client is made per send and kept in the smtpClient field until the
                // completion handler clears it; Host and Port come from the settings row the
                // overload read.
                smtpClient = new System.Net.Mail.SmtpClient();
                smtpClient.Host = strServer;
                smtpClient.Port = intPort;
                credentials = new NetworkCredential(strAUserName, strAPassword);

                // UseDefaultCredentials is turned off before Credentials is set, so the explicit
                // user name and password from the settings overload are used instead of the
                // process account.
                smtpClient.UseDefaultCredentials = false;
                smtpClient.Credentials = credentials;

                // As in sendEmailXP, SSL is enabled only when AUTHENTICATE and SMTP_AUTH were both
                // "1" in the settings row; any other combination leaves EnableSsl at its default.
                if (blnAnonymous)
                {
                    if (blnSMTPAuth)
                    {
                        smtpClient.EnableSsl = true;
                    }
                }



                // An expired registration replaces subject and body and adds no attachment, but
                // the mail is still sent, so recipients get the expiry notice in place of the
                // report.
                if (intRemaining <= 0)
                {
                    objEmail.Body = "The AccessPatrol evaluation has expired, please contact your sales representative for licensing details http://www.vendor.example/contact/";
                    objEmail.Subject = "AccessPatrol Evaluation Expired";
                    clsAPEmailLogToFile.WriteFile("Evaluation is over for AccessPatrol Email reports.", clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }
                else if (File.Exists(strFilePath))
                {
                    clsAPEmailLogToFile.WriteFile("Attachment path: " + strFilePath, clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                    // Send Mail with attachment
                    atAttach = new Attachment(strFilePath.Trim());
                    // The trimmed path is kept in strFilepath so that client_SendCompleted can
                    // delete the report file once the asynchronous send has finished. The
                    // attachment holds a stream on the file until it is disposed in that handler,
                    // which is why deletion waits until then.
                    strFilepath = strFilePath.Trim();
                    // TRANSFER_ENCODING 1 selects quoted-printable and 2 selects Base64; any other
                    // value leaves whatever encoding System.Net.Mail chooses by default.
                    if (intTransferEncoding == 1)
                    {
                        atAttach.TransferEncoding = TransferEncoding.QuotedPrintable;
                    }
                    else if (intTransferEncoding == 2)
                    {
                        atAttach.TransferEncoding = TransferEncoding.Base64;
                    }
                    objEmail.Attachments.Add(atAttach);
                    // Marks the attachment's Content-Disposition as inline; the flag is set after
                    // the attachment has been added to the message.
                    atAttach.ContentDisposition.Inline = true;
                    objEmail.Body = "Attached please find the AccessPatrol reports.";
                    FileInfo objFile = new FileInfo(strFilePath);
                    clsAPEmailLogToFile.WriteFile("Attached File: " + objFile.Name + ", Size: " + GetFileSize(objFile.Length), clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }
                else // Send Mail without attachment
                {
                    objEmail.Body = "There is no device activity to report on, for the specified report profile.";
                    clsAPEmailLogToFile.WriteFile("Email without attachment.", clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }
                // The handler is attached to this newly created client, so each client has one
                // subscription. It has to be in place before SendAsync starts, or the completion
                // would go unobserved and no cleanup would run.
                smtpClient.SendCompleted += new System.Net.Mail.SendCompletedEventHandler(client_SendCompleted);

                // The message itself is passed as the user state, so client_SendCompleted gets it
                // back from e.UserState and can clear its recipients and headers.
                object userState = objEmail;

                try
                {
                    // SendAsync returns immediately. Delivery errors arrive later as e.Error in
                    // client_SendCompleted; this catch only sees SmtpException raised while the
                    // send is being started.
                    smtpClient.SendAsync(objEmail, userState);
                }
                catch (SmtpException)
                {
                    clsLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                    clsAPEmailLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }

            }
            catch (Exception)
            {
                // Errors raised before the send starts, such as a bad recipient, a missing
                // settings value or an unreadable attachment, land here. SendAsync was not reached
                // in that case, so client_SendCompleted does not run for this attempt.
                clsLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                clsAPEmailLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
            }
            finally
            {
                objCwFunc = null;
                dtRegDetails = null;
                strEmailIDs = null;
            }
        }
        #endregion

        #region client_SendCompleted
        /// <summary>
        /// The Email result of asynchronous process
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void client_SendCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Completion callback for SendAsync: it logs success or failure, then its finally
            // block disposes the attachment, deletes the report file named in strFilepath and
            // clears the mail fields. The cast expects the user state to be the MailMessage that
            // sendEmail passed, which holds for every send started by sendEmail.
            System.Net.Mail.MailMessage mail = (System.Net.Mail.MailMessage)e.UserState;
            FileInfo tmpfile = null;

            try
            {
                // A non-null e.Error means the server refused the message or the connection
                // failed. Both outcomes only log, and neither changes what the finally block
                // cleans up.
                if (e.Error != null)
                {
                    clsLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                    clsAPEmailLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }
                else
                {
                    clsAPEmailLogToFile.WriteFile("Email Sent successfully", clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                    clsAPEmailLogToFile.WriteFile("++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++", clsAPEmailLogToFile.LOGTYPE.bridavelLogNoHeader, false);
                }

            }
            catch (Exception)
            {
                clsLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                clsAPEmailLogToFile.WriteFile("Failure sending mail, Server does not support secure connections.", clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
            }
            finally
            {
                // Disposing the attachment closes its stream on the report file. This has to
                // happen before the delete below, or the file would still be held open when Delete
                // is attempted.
                if (atAttach != null)
                {
                    atAttach.ContentStream.Flush();
                    atAttach.Dispose();
                    atAttach = null;
                }
                // Deletes the report file the send attached. strFilepath is empty until the first
                // attachment, and a file that is already gone is skipped by the Exists check.
                if (strFilepath != "")
                {
                    tmpfile = new FileInfo(strFilepath);
                    if (tmpfile.Exists)
                    {
                        tmpfile.Delete();
                    }
                }

                // The message received as user state is cleared and the shared fields released, so
                // the next sendEmail call starts from new objects.
                mail.To.Clear();
                mail.Headers.Clear();
                mail = null;
                objEmail = null;
                smtpClient = null;
                credentials = null;
            }
        }
        #endregion

        #region getEmailSettingsy
        /// <summary>
        /// Gets the Email Address of a user
        /// </summary>
        /// <returns>The Email Address</returns>
        public DataTable GetEmailSettings()
        {
            // Runs EMAIL_GET_SETTINGS_AP with an empty parameter set and returns its table, which
            // the settings overload reads column by column. Only FormatException is caught, and
            // then the result is null; any other exception propagates to the caller, whose own
            // catch logs it.
            cwDB objDB;
            obviTor objDataTable;
            DataTable dtEmailSettings = null;

            try
            {
                objDB = new cwDB();
                objDataTable = new obviTor();

                dtEmailSettings = objDB.SearchStoredProcedureDataTable("EMAIL_GET_SETTINGS_AP", objDataTable);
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

            return dtEmailSettings;
        }
        #endregion

        #region sendEmail2

        /// <summary>
        /// The Email Address of sender
        /// </summary>
        /// <param name="strTo"></param>
        /// <param name="strFileName"></param>
        /// <remarks></remarks>
        private void sendEmail(string strTo, string strFileName, int intReportType, string strProfileName)
        {
            // Settings-driven entry point used by every report method. It builds the subject,
            // reads the mail settings, chooses the logon pair and the two authentication flags,
            // and dispatches to the synchronous or asynchronous sender by OS version. strFileName
            // is the exported report's path, or "" when the report query returned nothing, and is
            // passed on as the attachment path.
            DataTable dtEmailSettings = null;
            string strEServer = "";
            // 25 is the standard SMTP port and is only a starting value; each settings row
            // overwrites it with its PORT column.
            int intEPort = 25;
            string strEAddress = "";
            string strEPwd = "";
            string strDisplayName = "";
            string strAuthUserName = "";
            string strAuthPassword = "";
            string strSubject = "";
            string strBody = "AccessPatrol report file is attached.";
            bool blnEAuth = false;
            bool blnListAuth = false;
            int intEncodingMode = 0;
            int intLogonSetting = 0;
            string strLogonAddress = "";
            string strLogonPassword = "";

            try
            {
                // The subject reads "<profile> - <type name> - <date>, <time>", the date as
                // abbreviated month, two-digit day and four-digit year, the time as hour, minutes
                // and AM/PM such as "3:07 PM". Formatting follows the thread culture, which the
                // report methods have switched to the local culture before they call this
                // overload.
                strSubject = strProfileName + " - " + getReportTypeName(intReportType) + " - " + Strings.Format(DateAndTime.Now.Date, "MMM dd yyyy") + ", " + Strings.Format(DateAndTime.Now, "h:mm tt");

                // Every row overwrites the values from the previous one, so with several rows the
                // last row decides the settings. A null table throws on Rows, and the catch below
                // logs it without sending.
                dtEmailSettings = GetEmailSettings();
                for (int intCnt = 0; intCnt <= dtEmailSettings.Rows.Count - 1; intCnt++)
                {
                    strDisplayName = Convert.ToString(dtEmailSettings.Rows[intCnt]["DISPLAY_NAME"]);
                    strEAddress = Convert.ToString(dtEmailSettings.Rows[intCnt]["EMAIL_ADDRESS"]);
                    strEPwd = Convert.ToString(dtEmailSettings.Rows[intCnt]["EMAIL_PWD"]);
                    strEServer = Convert.ToString(dtEmailSettings.Rows[intCnt]["SMTP_SERVER"]);
                    // PORT is converted through its string form; a non-numeric value throws
                    // FormatException, the catch logs it, and no mail is sent.
                    intEPort = Convert.ToInt32(Convert.ToString(dtEmailSettings.Rows[intCnt]["PORT"]));
                    // The authentication user name and password are copied when AUTHENTICATE is
                    // "1" or both values are non-empty, while blnEAuth records only whether
                    // AUTHENTICATE is "1". Traced: AUTHENTICATE "0" with a stored user name and
                    // password sets blnEAuth false but still fills strAuthUserName and
                    // strAuthPassword.
                    if ((Convert.ToString(dtEmailSettings.Rows[intCnt]["AUTHENTICATE"]) == "1") | (!string.IsNullOrEmpty(Convert.ToString(dtEmailSettings.Rows[intCnt]["AUTH_USERNAME"])) & !string.IsNullOrEmpty(Convert.ToString(dtEmailSettings.Rows[intCnt]["AUTH_PWD"]))))
                    {
                        if (Convert.ToString(dtEmailSettings.Rows[intCnt]["AUTHENTICATE"]) == "1")
                        {
                            blnEAuth = true;
                        }
                        else
                        {
                            blnEAuth = false;
                        }
                        strAuthUserName = Convert.ToString(dtEmailSettings.Rows[intCnt]["AUTH_USERNAME"]);
                        strAuthPassword = Convert.ToString(dtEmailSettings.Rows[intCnt]["AUTH_PWD"]);
                    }
                    // SMTP_AUTH "1" sets blnListAuth, which is passed as blnSMTPAuthentication;
                    // combined with blnEAuth it decides SSL in both senders.
                    if (Convert.ToString(dtEmailSettings.Rows[intCnt]["SMTP_AUTH"]) == "1")
                    {
                        blnListAuth = true;
                    }
                    else
                    {
                        blnListAuth = false;
                    }
                    // TRANSFER_ENCODING reaches only the asynchronous sender, where 1 means
                    // quoted-printable and 2 Base64; LOGON_SETTING picks which pair becomes the
                    // logon below.
                    intEncodingMode = Convert.ToInt32(dtEmailSettings.Rows[intCnt]["TRANSFER_ENCODING"]);
                    intLogonSetting = Convert.ToInt32(dtEmailSettings.Rows[intCnt]["LOGON_SETTING"]);

                    // The logon pair is chosen only when AUTHENTICATE is "1": LOGON_SETTING 0 uses
                    // the sender address with its mail password, 1 uses AUTH_USERNAME and
                    // AUTH_PWD. Otherwise the pair keeps its earlier value, which for a single
                    // settings row is empty, and both senders then pass empty credentials.
                    if (Convert.ToString(dtEmailSettings.Rows[intCnt]["AUTHENTICATE"]) == "1")
                    {
                        if (intLogonSetting == 0)
                        {
                            strLogonAddress = strEAddress;
                            strLogonPassword = strEPwd;
                        }
                        else if (intLogonSetting == 1)
                        {
                            strLogonAddress = strAuthUserName;
                            strLogonPassword = strAuthPassword;
                        }
                    }
                }

                // A mail goes out only when the server, the sender address and the display name
                // are all present; otherwise the method returns without sending or logging
                // anything.
                if (!string.IsNullOrEmpty(strEServer) & !string.IsNullOrEmpty(strEAddress) & !string.IsNullOrEmpty(strDisplayName))
                {
                    // Version 5.1 takes the synchronous System.Web.Mail path; every other version,
                    // including other 5.x minor versions, takes the asynchronous System.Net.Mail
                    // path. The report path is passed twice, as strFilePath and as strFileName.
                    if (Environment.OSVersion.Version.Major.ToString() == "5")
                    {
                        if (Environment.OSVersion.Version.Minor.ToString() == "1")
                        {
                            sendEmailXP(strEServer, intEPort, strEAddress, strEPwd, strDisplayName, strTo, strSubject, strBody, strFileName, blnEAuth, strLogonAddress, strLogonPassword, strFileName, blnListAuth, strProfileName);
                        }
                        else
                        {
                            sendEmail(strEServer, intEPort, strEAddress, strEPwd, strDisplayName, strTo, strSubject, strBody, strFileName, blnEAuth, strLogonAddress, strLogonPassword, strFileName, blnListAuth, intEncodingMode, strProfileName);
                        }
                    }
                    else
                    {
                        sendEmail(strEServer, intEPort, strEAddress, strEPwd, strDisplayName, strTo, strSubject, strBody, strFileName, blnEAuth, strLogonAddress, strLogonPassword, strFileName, blnListAuth, intEncodingMode, strProfileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures in building the subject or reading the settings are written to the
                // general log only, not to the mail log.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                dtEmailSettings = null;
            }
        }

        #endregion


        #endregion

        #region getReportTypeName
        /// <summary>
        /// Gets the report type which is used special for email report naming convension.
        /// </summary>
        /// <param name="intReportType"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string getReportTypeName(int intReportType)
        {
            // Maps a report type number to the name used in mail subjects. A number with no case
            // here, such as USBFileOperations or a value outside the enum, returns an empty
            // string, and the TopNActiveMachines case returns a fixed label.
            string strReportTypeName = "";
            try
            {

                int i = intReportType;

                switch (i)
                {
                    case (int)reportType.AllDevicesAccessed:
                        {
                            strReportTypeName = "All Devices Accessed";
                            break;
                        }

                    case (int)reportType.AccessOfAllowedDevices:
                        {
                            strReportTypeName = "Access of Allowed Devices";
                            break;
                        }

                    case (int)reportType.AccessOfBlockedDevices:
                        {
                            strReportTypeName = "Access of Blocked Devices";
                            break;
                        }

                    case (int)reportType.AllowedVsDeniedAccess:
                        {
                            strReportTypeName = "Allowed vs. Denied Access";
                            break;
                        }

                    case (int)reportType.TopNActiveMachines:
                        {
                            strReportTypeName = "Top 10 Active Machines";
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return strReportTypeName;
        }
        #endregion

        #region GenerateReport
        #region GenerateReport
        /// <summary>
        /// Generates required report according to the report type .
        /// </summary>
        /// <param name="htHashTable">A Hashtable of computers and users</param>
        /// <param name="intTopN" >Top Number for Top active report</param>
        /// <param name="intReportType" >Report type of report</param>
        /// <param name="intOrder">Sort order of value</param>
        /// <param name="intSortType">Sorting type</param>
        /// <param name="intIdleStatus">Idle time status</param>
        /// <param name="intIdleTime">Idle time</param>
        /// <param name="intDisplayUrlStatus">Display website status</param>
        /// <param name="objclsCustomTime">Date and time settings</param>
        /// <param name="blnMode">Report mode</param>
        /// <param name="strEmailAddress">Email address</param>
        /// <param name="intOperatorID">Operator ID</param>
        /// <param name="intOperatorRole">Operator's role</param>
        public void GenerateReport(Hashtable htHashTable, int intReportType, int intOrder, int intSortType, int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, clsCustomTime_AP objclsCustomTime, bool blnMode, string strEmailAddress, int intOperatorID, int intOperatorRole, int intReportFormat, string strProfileName, string strFile_Operations)
        {
            // Entry point for one report run. It builds the PC/user condition from the selection
            // table, fixes the sort direction and the output file name, then calls the report
            // method matching intReportType, which queries, exports and mails. An intReportType
            // outside the enum gets no header and matches no case, so nothing is generated or
            // sent.
            string strUserComp = "";
            string strReportHeader = "";
            string strReportFilePath = "";
            bool blnSelectedFlag = true;

            try
            {
                // The English culture is set before the condition and date query are built, so
                // culture-sensitive formatting done while building them follows the English
                // culture rather than the machine's settings.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
                // Both modes treat an empty selection the same way: no condition is built and
                // strUserComp stays empty, so the report methods add no PC/user filter. A null
                // table throws here and ends in the general catch.
                if (blnMode)
                {
                    if (htHashTable.Count == 0)
                    {
                        blnSelectedFlag = false;
                    }
                }
                else
                {
                    if (htHashTable.Count == 0)
                    {
                        blnSelectedFlag = false;
                    }
                }

                if (blnSelectedFlag)
                {
                    strUserComp = getPCUserCondition(htHashTable, blnMode, intOperatorID, intOperatorRole);
                }

                // The return value is dropped here; each report method calls getDateQuery again
                // and keeps the string it returns.
                objclsCustomTime.getDateQuery();
                // The local culture is active only while the date and time titles are read and the
                // file name is formatted; the culture goes back to English before the report
                // method is called.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDate = objclsCustomTime.strDateTitle;
                string strTime = objclsCustomTime.strTimeTitle;

                // 0 gives ascending; any other value, not just 1, gives descending.
                if (intOrder == 0) // Ascending order
                {
                    strSort = "ASC";
                }
                else // Descending order...
                {
                    strSort = "DESC";
                }

                // The header text goes into the file name. For TopNActiveMachines it includes the
                // requested count, so intTopN 5 gives "Top 5 Active Machines".
                switch (intReportType)
                {
                    case (int)reportType.USBFileOperations:
                        strReportHeader = "USB File Transfer History";
                        break;

                    case (int)reportType.AllDevicesAccessed:
                        strReportHeader = "All Devices Accessed";
                        break;

                    case (int)reportType.AccessOfAllowedDevices:
                        strReportHeader = "Access of Allowed Devices";
                        break;

                    case (int)reportType.AccessOfBlockedDevices:
                        strReportHeader = "Access of Blocked Devices";
                        break;

                    case (int)reportType.AllowedVsDeniedAccess:
                        strReportHeader = "Allowed vs. Denied Access";
                        break;

                    case (int)reportType.TopNActiveMachines:
                        strReportHeader = "Top " + intTopN + " Active Machines";
                        break;
                }

                // Only format 0 gets .pdf; formats 1 and 2 both get .xls, and the methods that
                // write a CSV for format 2 replace this path with the CSV's own. The time uses
                // "h.mm tt" instead of "h:mm tt" because ':' is not allowed in Windows file names,
                // giving names ending like ", 3.07 PM.pdf". Runs with the same profile and header
                // in the same minute produce the same name.
                if (intReportFormat == 0)
                {
                    strReportFilePath = strProfileName + " - " + strReportHeader + " - " + Strings.Format(DateAndTime.Now.Date, "MMM dd yyyy") + ", " + Strings.Format(DateAndTime.Now, "h.mm tt") + ".pdf";
                }
                else
                {
                    strReportFilePath = strProfileName + " - " + strReportHeader + " - " + Strings.Format(DateAndTime.Now.Date, "MMM dd yyyy") + ", " + Strings.Format(DateAndTime.Now, "h.mm tt") + ".xls";
                }

                // The bare name is placed in the startup folder held by m_strFilePath, giving the
                // full path the export writes to.
                strReportFilePath = m_strFilePath + strReportFilePath;
                // Back to English before dispatch; each report method then switches to the local
                // culture itself after building its date query.
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
                switch (intReportType)
                {
                    case (int)reportType.USBFileOperations:
                        // Only this report takes the file-operation filter; TopNActiveMachines is
                        // the only one that takes intTopN and the operator id and role.
                        USBFileOperations(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnMode, intReportFormat, strProfileName, strFile_Operations);
                        break;

                    case (int)reportType.AllDevicesAccessed:
                        AllDevicesAccessed(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnMode, intReportFormat, strProfileName);
                        break;

                    case (int)reportType.AccessOfAllowedDevices:
                        AccessOfAllowedDevices(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnMode, intReportFormat, strProfileName);
                        break;

                    case (int)reportType.AccessOfBlockedDevices:
                        AccessOfBlockedDevices(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnMode, intReportFormat, strProfileName);
                        break;

                    case (int)reportType.AllowedVsDeniedAccess:
                        AllowedVsDeniedAccess(strUserComp, intSortType, strSort, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnMode, intReportFormat, strProfileName);
                        break;

                    case (int)reportType.TopNActiveMachines:
                        TopNActiveMachines(strUserComp, intSortType, strSort, intTopN, intIdleStatus, intDisplayUrlStatus, intIdleTime, intReportType, objclsCustomTime, strReportFilePath, strEmailAddress, blnMode, intOperatorID, intOperatorRole, intReportFormat, strProfileName);
                        break;
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException argumentException)
            {
                // Every exception type gets the same handling: HRESULT, message and stack trace
                // written to the general and the mail log, and the run ends without rethrowing. C#
                // requires the specific Crystal types to come before the general Exception clause,
                // which has to stay last.
                clsLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException enterpriseException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException dataSourceException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException internalException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException exception)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }

            finally
            {
                // Forces a collection after each run, so report documents and data sets that are
                // no longer referenced can be reclaimed before the next run; the culture is reset
                // to English for whatever runs next on this thread.
                System.GC.Collect();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
            }
        }

        #endregion

        #region Get Conditions
        
        private string GetCondition(string strRootCondition, string strRootChilds, int intType)
        {
            // Turns a braced, comma-separated id list into an SQL IN condition. intType 1 yields "
            // AND ( ... )" for appending to an existing term; intType 2 yields a standalone "( ...
            // )" term. Lists of more than 1490 ids are split into IN groups of at most 1491 ids
            // each, joined with OR.
            string strCondition = "";
            string strBrace = "()";
            string[] arrRootChild = null;
            int intReportCount = 0;
            string strReportIDs = "";
            int intStart = 0;
            int intCnt = 0;
            int intRootCount = 0;
            int intEnd = 1490;

            try
            {
                // strRootChilds must arrive wrapped in one character at each end, as callers pass
                // "(3, 4)". The wrapper is removed and the rest split on commas, keeping any
                // spaces beside the ids. A string shorter than two characters throws, and the
                // catch returns an empty condition.
                strRootChilds = strRootChilds.Substring(1, strRootChilds.Length - 2);
                arrRootChild = strRootChilds.Split(',');

                if (intType == 1)
                {
                    // For intType 1 a leading "AND" is cut off because the final step adds it back
                    // around the whole result. Traced for " AND GV.COMPUTER_USER_ID IN ": the
                    // trimmed length is 26, so Substring(4, 23) keeps " GV.COMPUTER_USER_ID IN"
                    // from the untrimmed text.
                    if (strRootCondition.Trim().ToString().StartsWith("AND"))
                    {
                        strRootCondition = strRootCondition.Substring(4, strRootCondition.Trim().Length - 3);
                    }
                }

                // Traced with 3000 ids: intReportCount is 2, the first pass takes indexes 0 to
                // 1490 (1491 ids), the second 1491 to 2981, and the third the remaining 18, giving
                // three IN groups.
                if (arrRootChild.Length > 1490)
                {
                    intReportCount = arrRootChild.Length / 1490;

                    for (intCnt = 0; intCnt <= intReportCount; intCnt++)
                    {
                        // Guards the extra pass the <= bound allows: when the ids ran out exactly
                        // at a chunk boundary, intRootCount already equals the length and that
                        // pass adds nothing. With 2982 ids, for example, the third pass is
                        // skipped.
                        if (arrRootChild.Length > intRootCount)
                        {
                            for (intStart = intRootCount; intStart <= intEnd; intStart++)
                            {
                                if (intStart > arrRootChild.Length - 1)
                                {
                                    // The last chunk stops here, before intEnd, once the array
                                    // runs out.
                                    break; 
                                }
                                strReportIDs = strReportIDs + arrRootChild[intStart].ToString() + ",";
                            }
                            // Drops the trailing comma and braces the chunk, so "5, 6," becomes
                            // "(5, 6)".
                            strReportIDs = strReportIDs.Substring(0, strReportIDs.Length - 1);
                            strReportIDs = strBrace.Insert(1, strReportIDs);
                            // The next chunk starts where this one stopped and intEnd moves 1490
                            // further, so each full chunk spans 1491 indexes inclusive.
                            intRootCount = intStart;
                            intEnd = intRootCount + 1490;
                            // Each chunk is appended as root condition, braced ids and "OR "; the
                            // final "OR " is cut off after the loop.
                            strCondition = strCondition + strRootCondition + strReportIDs + "OR ";
                            strReportIDs = "";
                        }
                    }

                    if (intType == 1)
                    {
                        // intType 1 cuts the trailing "OR " and leaves the chain unwrapped,
                        // because the last step wraps it in " AND ( ... )"; intType 2 wraps the
                        // chain in parentheses here.
                        strCondition = strCondition.Substring(0, strCondition.Length - 3);
                    }
                    else if (intType == 2)
                    {
                        strCondition = strBrace.Insert(1, strCondition.Substring(0, strCondition.Length - 3));
                    }
                }
                else
                {
                    // Short lists need no splitting: intType 1 gives root plus "(ids)", and
                    // intType 2 wraps that in parentheses, so " GV.USER_ID IN " with "(7, 8)"
                    // gives "( GV.USER_ID IN (7, 8))".
                    if (intType == 1)
                    {
                        strCondition = strRootCondition + strBrace.Insert(1, strRootChilds);
                    }
                    else if (intType == 2)
                    {
                        strCondition = strBrace.Insert(1, strRootCondition + strBrace.Insert(1, strRootChilds));
                    }
                }

                if (intType == 1)
                {
                    // The AND and the outer parentheses are added last for intType 1, so a caller
                    // appending the result to " GV.COMPUTER_ID = 12" gets " GV.COMPUTER_ID = 12
                    // AND ( GV.COMPUTER_USER_ID IN(3, 4))".
                    strCondition = " AND " + strBrace.Insert(1, strCondition);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged and whatever had been built so far is returned; callers
                // splice that text into the query unchanged.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                arrRootChild = null;
            }

            return strCondition;
        }

        #region getPCUserCondition
        /// <summary>
        /// Builds Query Condition for PC user tables
        /// </summary>
        /// <param name="htHashTable"></param>
        /// <param name="blnReportMode"></param>
        /// <param name="intOperatorID"></param>
        /// <param name="intOperatorRole"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string getPCUserCondition(Hashtable htHashTable, bool blnReportMode, int intOperatorID, int intOperatorRole)
        {
           
            // Combines the condition for individually selected items (Type 1 keys) with the one
            // for groups (Type 0 and 2 keys) using OR and wraps the result in parentheses, so A
            // and B give "(A OR B)". When both are empty it returns "", which the report methods
            // treat as no PC/user filter.
            string strCondition = "";
            string strBrace = "()";
            string strPCCondition = "";

            try
            {
                strCondition = getConditionFromCollection(htHashTable, blnReportMode);
                strPCCondition = getConditionFromGroupCollection(htHashTable, blnReportMode, intOperatorID, intOperatorRole);

                // When only the individual-item condition exists it is kept as it is; when only
                // the group condition exists it replaces the empty string.
                if (strCondition.Trim() != "" & strPCCondition.Trim() != "")
                {
                    strCondition = strCondition + " OR " + strPCCondition;
                }
                else if (strPCCondition.Trim() != "")
                {
                    strCondition = strPCCondition;
                }

                if (strCondition.Trim() != "")
                {
                    strCondition = strBrace.Insert(1, strCondition);
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return strCondition;
        }
        #endregion

        #region getConditionFromCollection
        /// <summary>
        /// Builds Query Condition from collection.
        /// </summary>
        /// <param name="htHashTable">The htHashTable parameter specifies the collection element</param>
        /// <param name="blnReportMode">The blnReportMode parameter specifies the true/false </param>
        /// <returns></returns>
        private string getConditionFromCollection(Hashtable htHashTable, bool blnReportMode)
        {
            // Builds one OR term per Type 1 key of the selection table. The key's ID is the
            // computer or user that the term tests, and the table value is a
            // Microsoft.VisualBasic.Collection of child ids, each turned into COMPUTER_USER_ID
            // values through getPCUserId.
            string strResult = "";
            Collection colData = null;
            Hashtable htTable = null;
            string strCompUserID = "";
            string strChildFilter = "";
            string strFieldID = "";
            string strPCUserIds = "";
            string strUserPCIds = "";
            string strPCUsers = "";
            string strBrace = "()";

            object key = null;
            int intCnt = 0;
            int intChildCnt = 0;
            int intReportID = 0;

            try
            {
                // PC mode tests GV.COMPUTER_ID and looks each child up with mode 1; user mode
                // tests GV.USER_ID and looks children up with mode 0. The child filter text is the
                // same in both modes.
                if (blnReportMode)
                {
                    strFieldID = " GV.COMPUTER_ID = ";
                    strChildFilter = " AND GV.COMPUTER_USER_ID IN ";
                    htTable = htHashTable;
                    intCnt = 0;

                    intChildCnt = 1;
                }
                else
                {
                    strFieldID = " GV.USER_ID = ";
                    strChildFilter = " AND GV.COMPUTER_USER_ID IN ";
                    htTable = htHashTable;
                    intCnt = 1;
                    intChildCnt = 0;
                }

                foreach (object key_loopVariable in htTable.Keys)
                {
                    key = key_loopVariable;
                    // Type 0 and Type 2 keys are left to getConditionFromGroupCollection.
                    if (Convert.ToInt32(((puIDAPKey)key).Type) == 1)
                    {
                        intReportID = Convert.ToInt32(((puIDAPKey)key).ID);
                        strCompUserID = getPCUserId(Convert.ToInt32(Convert.ToString(((puIDAPKey)key).ID)), intReportID, Convert.ToInt32((intCnt)));

                        // Keys must be puIDAPKey and values Microsoft.VisualBasic.Collection; any
                        // other type throws InvalidCastException, which the catch logs before
                        // returning the terms built so far.
                        colData = (Microsoft.VisualBasic.Collection)htTable[key];
                        strUserPCIds = "";

                        // Microsoft.VisualBasic.Collection is indexed from 1, hence the loop from
                        // 1 to Count inclusive.
                        for (int intCntCol = 1; intCntCol <= colData.Count; intCntCol++)
                        {

                            // While nothing has been collected yet, each lookup result replaces
                            // the list, so empty results at the start are skipped; later empty
                            // results are skipped by the check further down.
                            if (string.IsNullOrEmpty(strUserPCIds.Trim()))
                            {
                                strPCUserIds = getPCUserId(Convert.ToInt32(colData[intCntCol].ToString()), intReportID, intChildCnt);
                                strUserPCIds = strPCUserIds;
                            }
                            else
                            {
                                strPCUserIds = getPCUserId(Convert.ToInt32(colData[intCntCol].ToString()), intReportID, intChildCnt);
                                if (strPCUserIds.Trim() != "")
                                {
                                    strUserPCIds = strUserPCIds + ", " + strPCUserIds;
                                }
                            }
                        }

                        // No ids found becomes "0", so the term still reads IN (0), since an empty
                        // IN () list is not valid SQL.
                        if (string.IsNullOrEmpty(strUserPCIds.Trim()))
                        {
                            strUserPCIds = "0";
                        }

                        // Braced here because GetCondition strips one character from each end
                        // before splitting.
                        strUserPCIds = strBrace.Insert(1, strUserPCIds);

                        // Traced: key ID 12 in PC mode with ids 3 and 4 gives "( GV.COMPUTER_ID =
                        // 12 AND ( GV.COMPUTER_USER_ID IN(3, 4)))", and further keys are joined
                        // with " OR ". Hashtable enumeration does not follow insertion order, so
                        // the order of the terms need not match the order keys were added, which
                        // does not change their meaning.
                        if (string.IsNullOrEmpty(strResult.Trim()))
                        {
                            strResult = strBrace.Insert(1, strFieldID + Convert.ToString(intReportID) + GetCondition(strChildFilter, strUserPCIds, 1));
                        }
                        else
                        {
                            strResult = strResult + " OR " + strBrace.Insert(1, strFieldID + Convert.ToString(intReportID) + GetCondition(strChildFilter, strUserPCIds, 1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                colData = null;
                htTable = null;
            }

            return strResult;
        }
        #endregion

        #region getConditionFromGroupCollection
        /// <summary>
        /// Builds Query Condition for filtering the Group or parent group.
        /// </summary>
        /// <param name="htHashTable">htHashTable parameter specifies the hashtable element.</param>
        /// <param name="blnReportMode">blnReportMode parameter specifies the true/false.</param>
        /// <param name="intOperatorID">The Operator id.</param>
        /// <param name="intOperatorRole">The Operator Role.</param>
        /// <returns></returns>
        private string getConditionFromGroupCollection(Hashtable htHashTable, bool blnReportMode, int intOperatorID, int intOperatorRole)
        {
            // Builds OR terms for group keys. A Type 2 key becomes a membership test on the
            // group's child groups plus a COMPUTER_USER_ID filter; a Type 0 key becomes a plain IN
            // test on the collection's raw ids. Child group ids come from getChildGroups, which
            // receives the operator id and role.
            string strResult = "";
            Collection colData = null;
            Hashtable htTable = null;
            string strCompUserID = "";
            string strChildFilter = "";
            string strFieldID = "";
            string strPCUserIds = "";
            string strUserPCIds = "";
            string strPCUsers = "";
            string strBrace = "()";
            string strGroupChildIDs = "";
            string strGroupCondition = "";
            string strRChildPCUserIds = "";
            int intRecursiveType = 0;

            object key = null;
            int intCnt = 0;
            int intReportID = 0;

            try
            {
                // PC mode puts " AND" at the front of the child filter and tests Type 0 ids
                // against GV.USER_ID with recursive type 1. User mode leaves the filter without
                // AND and tests them against GV.COMPUTER_ID with recursive type 0. Both strFieldID
                // values carry two "()" placeholders that are filled later.
                if (blnReportMode)
                {
                    strFieldID = " GV.GROUP_ID IN () OR GV.PARENT_ID IN ()";
                    strChildFilter = " AND GV.COMPUTER_USER_ID IN ";
                    htTable = htHashTable;
                    strGroupCondition = " GV.USER_ID IN ";
                    intRecursiveType = 1;
                }
                else
                {
                    strFieldID = " GV.GROUP_ID IN () OR GV.PARENT_ID IN ()";
                    // Without a leading AND, GetCondition strips nothing yet still returns " AND (
                    // GV.COMPUTER_USER_ID IN (...))", so the text matches PC mode apart from a
                    // space before the parenthesis.
                    strChildFilter = " GV.COMPUTER_USER_ID IN ";
                    htTable = htHashTable;
                    strGroupCondition = " GV.COMPUTER_ID IN ";
                    intRecursiveType = 0;
                }

                foreach (object key_loopVariable in htTable.Keys)
                {
                    key = key_loopVariable;
                    // Type 1 keys are handled in getConditionFromCollection and skipped here.
                    if ((Convert.ToInt32(((puIDAPKey)key).Type) == 0 | Convert.ToInt32(((puIDAPKey)key).Type) == 2))
                    {

                        strCompUserID = Convert.ToString(((puIDAPKey)key).ID);
                        // strUserPCIds is cleared at the end of every key, so this block runs for
                        // each key and rebuilds both lists from that key's collection.
                        if (string.IsNullOrEmpty(strUserPCIds.Trim()))
                        {
                            colData = (Microsoft.VisualBasic.Collection)htTable[key];
                            strUserPCIds = "";

                            for (int intCntCol = 1; intCntCol <= colData.Count; intCntCol++)
                            {

                                if (string.IsNullOrEmpty(strUserPCIds.Trim()))
                                {
                                    // strPCUsers collects the raw collection values for the Type 0
                                    // test, while strUserPCIds collects the COMPUTER_USER_ID
                                    // values looked up against the group id.
                                    strPCUsers = colData[intCntCol].ToString();
                                    strPCUserIds = getPCUserIdForGroup(Convert.ToInt32(colData[intCntCol].ToString()), Convert.ToInt32(strCompUserID), intRecursiveType);
                                    strUserPCIds = strPCUserIds;

                                }
                                else
                                {
                                    strPCUserIds = getPCUserIdForGroup(Convert.ToInt32(colData[intCntCol].ToString()), Convert.ToInt32(strCompUserID), intRecursiveType);

                                    if (strPCUserIds != "")
                                    {
                                        strUserPCIds = strUserPCIds + ", " + strPCUserIds;
                                    }

                                    if (colData[intCntCol].ToString() != "")
                                    {
                                        strPCUsers = strPCUsers + ", " + colData[intCntCol].ToString();
                                    }
                                }
                            }

                            // Empty lists become "0" so the IN clauses built from them remain
                            // valid SQL.
                            if (string.IsNullOrEmpty(strUserPCIds.Trim()))
                            {
                                strUserPCIds = "0";
                            }

                            if (strPCUsers.Trim() == "")
                            {
                                strPCUsers = "0";
                            }

                            // Both lists are braced because GetCondition strips one character from
                            // each end before splitting them.
                            strUserPCIds = strBrace.Insert(1, strUserPCIds);
                            strPCUsers = strBrace.Insert(1, strPCUsers);
                        }

                        if (Convert.ToInt32(((puIDAPKey)key).Type) != 0)
                        {
                            // Replace fills both "()" placeholders in strFieldID with the same
                            // child-group list, e.g. "(1, 4, 7)"; "(0)" when none is found.
                            strGroupChildIDs = getChildGroups(strCompUserID, intOperatorID, intOperatorRole);
                            if (strGroupChildIDs.Trim() == "")
                            {
                                strGroupChildIDs = "0";
                            }
                            strRChildPCUserIds = strBrace.Insert(1, strFieldID.Replace("()", strBrace.Insert(1, strGroupChildIDs)));
                            // In SQL, AND binds tighter than OR, so a chain such as "(groups) AND
                            // (users) OR (groups) AND (users)" keeps each user filter paired with
                            // its own group test.
                            if (string.IsNullOrEmpty(strResult.Trim()))
                            {
                                strResult = strRChildPCUserIds + GetCondition(strChildFilter, strUserPCIds, 1);
                            }
                            else
                            {
                                strResult = strResult + " OR " + strRChildPCUserIds + GetCondition(strChildFilter, strUserPCIds, 1);
                            }
                        }
                        else
                        {
                            // A Type 0 key is joined to strResult with OR, like the group keys.
                            if (string.IsNullOrEmpty(strResult.Trim()))
                            {
                                // Type 0 terms use the raw collection values: values 7 and 8 in
                                // user mode give "( GV.COMPUTER_ID IN (7, 8))".
                                strResult = GetCondition(strGroupCondition, strPCUsers, 2);
                            }
                            else
                            {
                                strResult = strResult + " OR " + GetCondition(strGroupCondition, strPCUsers, 2);
                            }
                        }
                        strUserPCIds = "";
                        strRChildPCUserIds = "";
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                colData = null;
                htTable = null;
            }

            return strResult;
        }

        #endregion getallchild groups

        #region getPCUserId

        /// <summary>
        /// Gets the PC user id.
        /// </summary>
        /// <param name="intObjectId">The int object id.</param>
        /// <param name="intCompUserid">The int comp userid.</param>
        /// <param name="intMode">The int mode.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string getPCUserId(int intObjectId, int intCompUserid, int intMode)
        {
            // Runs PCUSER_GET_COMPUTERUSERID_BR with the object id, the key id and a mode (0 or 1
            // from getConditionFromCollection) and returns the COMPUTER_USER_ID column as a ", "
            // separated list such as "3, 4". No rows give "", and a failure is logged and returns
            // whatever had been joined so far.
            cwDB objDB;
            obviTor objDataTable;
            DataTable dtPCUserId = null;
            string strPCUserIds = "";

            try
            {
                objDB = new cwDB();
                objDataTable = new obviTor();
                // All three parameters go to InsertParam as strings.
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
                objDataTable.InsertParam("@COMPUSERID", Convert.ToString(intCompUserid));
                objDataTable.InsertParam("@MODE", Convert.ToString(intMode));
                dtPCUserId = objDB.SearchStoredProcedureDataTable("PCUSER_GET_COMPUTERUSERID_BR", objDataTable);

                for (int i = 0; i <= dtPCUserId.Rows.Count - 1; i++)
                {
                    // The first non-empty value starts the list; an empty first value is replaced
                    // by the next row's value.
                    if (string.IsNullOrEmpty(strPCUserIds.Trim()))
                    {
                        strPCUserIds = Convert.ToString(dtPCUserId.Rows[i]["COMPUTER_USER_ID"]);
                    }
                    else
                    {
                        strPCUserIds = strPCUserIds + ", " + Convert.ToString(dtPCUserId.Rows[i]["COMPUTER_USER_ID"]);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objDataTable = null;
                dtPCUserId = null;
            }

            return strPCUserIds;
        }
        #endregion

        #region getPCUserIdForGroup
        /// <summary>
        /// Gets the PC user id for group.
        /// </summary>
        /// <param name="intObjectId">The int object id.</param>
        /// <param name="intCompUserid">The int comp userid.</param>
        /// <param name="intMode">The int mode.</param>
        /// <returns></returns>
        /// <remarks></remarks>
        public string getPCUserIdForGroup(int intObjectId, int intCompUserid, int intMode)
        {
            // Same joining as getPCUserId, against PCUSER_GET_GROUP_COMPUSERID_BR with the child
            // id, the group id and the recursive type (1 in PC mode, 0 in user mode) chosen by
            // getConditionFromGroupCollection. No rows give "", and errors are logged, not thrown.
            cwDB objDB;
            obviTor objDataTable;
            DataTable dtPCUserId = null;
            string strPCUserIds = "";

            try
            {
                objDB = new cwDB();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectId));
                objDataTable.InsertParam("@GROUPID", Convert.ToString(intCompUserid));
                objDataTable.InsertParam("@MODE", Convert.ToString(intMode));
                dtPCUserId = objDB.SearchStoredProcedureDataTable("PCUSER_GET_GROUP_COMPUSERID_BR", objDataTable);

                for (int i = 0; i <= dtPCUserId.Rows.Count - 1; i++)
                {
                    if (string.IsNullOrEmpty(strPCUserIds.Trim()))
                    {
                        strPCUserIds = Convert.ToString(dtPCUserId.Rows[i]["COMPUTER_USER_ID"]);
                    }
                    else
                    {
                        strPCUserIds = strPCUserIds + ", " + Convert.ToString(dtPCUserId.Rows[i]["COMPUTER_USER_ID"]);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objDataTable = null;
                dtPCUserId = null;
            }

            return strPCUserIds;
        }
        #endregion

        #region getChildGroups
        /// <summary>
        /// To get the child groups based on the operator role and userid
        /// </summary>
        /// <param name="strGroupID">The group id</param>
        /// <param name="intOperatorID">The operator id</param>
        /// <param name="intOperatorRole">The operator role</param>
        /// <remarks></remarks>
        public string getChildGroups(string strGroupID, int intOperatorID, int intOperatorRole)
        {
            // Runs GET_CHILDRENS with the group id as given and the operator id and role, and
            // returns the GROUP_ID column as a ", " separated list such as "1, 4, 7". No rows give
            // "", which getConditionFromGroupCollection turns into "0".
            cwDB objDB;
            obviTor objDataTable;
            DataTable dtPCUserId = null;
            string strGroup = "";

            try
            {
                objDB = new cwDB();
                objDataTable = new obviTor();
                objDataTable.InsertParam("@GROUP_ID", strGroupID);
                objDataTable.InsertParam("@OPERATOR_ID", intOperatorID.ToString());
                objDataTable.InsertParam("@OPERATOR_ROLE", intOperatorRole.ToString());
                dtPCUserId = objDB.SearchStoredProcedureDataTable("GET_CHILDRENS", objDataTable);


                for (int i = 0; i <= dtPCUserId.Rows.Count - 1; i++)
                {
                    if (string.IsNullOrEmpty(strGroup.Trim()))
                    {
                        strGroup = Convert.ToString(dtPCUserId.Rows[i]["GROUP_ID"]);
                    }
                    else
                    {
                        strGroup = strGroup + ", " + Convert.ToString(dtPCUserId.Rows[i]["GROUP_ID"]);
                    }
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objDataTable = null;
                dtPCUserId = null;
            }

            return strGroup;
        }
        #endregion getchildgroups

        #endregion

        #region AllDevicesAccessed

        /// <summary>
        /// Display All Devices Accessed Report.
        /// </summary>
        /// <param name="strUserComp">The username</param>
        /// <param name="intSortType">The  sort type (0 for asc and 1 for desc)</param>
        /// <param name="strSort">The sorting type</param>
        /// <param name="intIdleStatus">The idle status</param>
        /// <param name="intDisplayUrlStatus">The url display status</param>
        /// <param name="intIdleTime">The idle time</param>
        /// <param name="intReportType">The report type</param>
        /// <param name="objclsCustomTime">The times</param>
        /// <param name="strReportFilePath">The report file path</param>
        /// <param name="strEmailAddress">The email id</param>
        /// <param name="blnMode">The report mode</param>
        private void AllDevicesAccessed(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime_AP objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnMode, int intReportFormat, string strProfileName)
        {
            // One run of the All Devices Accessed report: it builds the three condition strings,
            // runs the PC-mode or user-mode procedure, fills the report's title objects, exports
            // in the chosen format and mails the file. An empty result mails the no-activity
            // notice instead and returns before any report is filled. The other device report
            // methods follow the same steps with their own procedure and report class.
            FileInfo objFile = null;
            string strCondition = "";
            string strCondition1 = "";
            string strCondition2 = "";
            int intRowCount = 0;
            Section objSection = null;
            TextObject txtTitle = null;
            TextObject txtSubTitle = null;
            TextObject txtDateRange = null;
            TextObject objTimeRange = null;
            TextObject lblTimeRange = null;
            DataSet objDS = new DataSet();
            cwDB objDB = null;
            obviTor objData = null;
            rptAllDevicesAccessedPC rptPC = null;
            rptAllDevicesAccessedUser rptUser = null;
            string strSheetTitle = "";
            string strReportTitle = "";

            try
            {
                // The date query is built while GenerateReport's English culture is still active;
                // the local culture is then set for the titles and for the subject that the
                // settings overload formats later.
                string strDateTime = objclsCustomTime.getDateQuery();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDate = objclsCustomTime.strDateTitle;
                string strTime = objclsCustomTime.strTimeTitle;

                // @STRCONDITION receives " WHERE <selection> OR <date>", @STRSUBCONDITION only the
                // WHERE part, and @STRRANGE " AND <date>"; how each is combined is decided inside
                // the procedure.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " WHERE " + strUserComp;
                    strCondition1 = strCondition;
                }

                if (!string.IsNullOrEmpty(strDateTime))
                {
                    strCondition = strCondition + " OR " + strDateTime;
                    strCondition2 = " AND " + strDateTime;
                }

                // Going past 31000 characters is only logged; the procedure is still called with
                // the full condition.
                if (strCondition.Length > 31000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsAPEmailLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }

                objDB = new cwDB();
                objData = new obviTor();
                objData.InsertParam("@STRCONDITION", strCondition);
                objData.InsertParam("@STRSUBCONDITION", strCondition1);
                objData.InsertParam("@STRRANGE", strCondition2);
                // Each weekday gets its own custom-time string from getCustomQuery, keyed by the
                // weekDays value and the report type, so seven strings reach the procedure.
                objData.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SUNDAY), intReportType).ToString());
                objData.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.MONDAY), intReportType).ToString());
                objData.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.TUESDAY), intReportType).ToString());
                objData.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.WEDNESDAY), intReportType).ToString());
                objData.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.THURSDAY), intReportType).ToString());
                objData.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.FRIDAY), intReportType).ToString());
                objData.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SATURDAY), intReportType).ToString());
                // The upgraded device procedures take OMIT_DATA; 0 lists what this version lists.
                objData.InsertParam("@OMIT_DATA", "0");

                // blnMode true selects the per-PC procedure and report layout, false the per-user
                // ones; both receive the same parameter set built above.
                if (blnMode)
                {
                    rptPC = new rptAllDevicesAccessedPC();

                    objDS.Locale = Config.g_cLOCALCULTURE;
                    // Application.DoEvents before and after the blocking query lets the window
                    // process pending messages, so a form on this thread can repaint around the
                    // call.
                    Application.DoEvents();
                    objDS = objDB.SearchStoredProcedure("DEVICES_ACCESSED_ALL_PCMODE_AP", objData);
                    Application.DoEvents();
                    strReportTitle = "All Devices Accessed";
                    strSheetTitle = "(by PCs)";
                    // Tables.Count is tested before Tables[0] is read, so an empty DataSet does
                    // not throw. No tables, or a first table without rows, send the no-activity
                    // notice through the empty path, and the method returns without exporting.
                    if ((objDS.Tables.Count != 0) && (objDS.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "", intReportType, strProfileName);
                        return;
                    }
                    else if (objDS.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }

                    // Only the first table feeds the report, and generateCSVFile also reads only
                    // that table.
                    rptPC.SetDataSource(objDS.Tables[0]);

                    if (intRowCount > 0)
                    {
                        ParameterField Field1 = new ParameterField();
                        ParameterDiscreteValue CrDiscreteValue = new ParameterDiscreteValue();

                        Field1 = rptPC.ParameterFields["RowCount"];
                        CrDiscreteValue.Value = intRowCount;

                        Field1.CurrentValues.Add(CrDiscreteValue);
                    }

                    // Section2 must contain text objects named txtTitle, txtSubTitle,
                    // txtDateRange, lblTimeRange and txtTimeRange. They are looked up by string,
                    // so renaming one in the report layout breaks this code only at run time.
                    objSection = rptPC.Section2;
                    txtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtSubTitle = (TextObject)objSection.ReportObjects["txtSubTitle"];
                    txtSubTitle.Text = strSheetTitle;
                    txtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDate;
                    // With no time range both the label and its value are suppressed, so the
                    // header shows no empty time line; otherwise only the value is set and the
                    // label stays visible.
                    if (string.IsNullOrEmpty(strTime))
                    {
                        lblTimeRange = (TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.Text = strTime;
                    }

                    // Format 0 exports PDF and 1 Excel to the path built by GenerateReport. Format
                    // 2 writes a CSV through generateCSVFile and switches the path to
                    // strCSVFilePath, whose name carries only the header text, without profile or
                    // date.
                    if (intReportFormat == 0)
                    {
                        rptPC.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptPC.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }
                    else if (intReportFormat == 2)
                    {
                        generateCSVFile(objDS, "All Devices Accessed");
                        strReportFilePath = strCSVFilePath;
                    }

                    // Mail goes out only when the export left a file. On OS version 5.1 the
                    // synchronous sender has finished by now, so the file is deleted here; on
                    // other versions client_SendCompleted deletes it when the asynchronous send
                    // ends.
                    objFile = new FileInfo(strReportFilePath);
                    if (objFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath,intReportType, strProfileName);
                        if (Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                objFile.Delete();
                            }
                        }
                    }
                }
                else
                {
                    // User mode mirrors the PC branch with the per-user report class and the
                    // DEVICES_ACCESSED_ALL_USER_AP procedure; it exports PDF for format 0 and
                    // Excel for format 1.
                    rptUser = new rptAllDevicesAccessedUser();

                    objDS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objDS = objDB.SearchStoredProcedure("DEVICES_ACCESSED_ALL_USER_AP", objData);
                    Application.DoEvents();
                    strReportTitle = "All Devices Accessed";
                    strSheetTitle = "(by Users)";
                    // Same empty-result handling as the PC branch: the notice is mailed with an
                    // empty path and the method returns.
                    if ((objDS.Tables.Count != 0) && (objDS.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }
                    else if (objDS.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }

                    rptUser.SetDataSource(objDS.Tables[0]);

                    if (intRowCount > 0)
                    {
                        ParameterField Field1 = new ParameterField();
                        ParameterDiscreteValue CrDiscreteValue = new ParameterDiscreteValue();

                        Field1 = rptUser.ParameterFields["RowCount"];
                        CrDiscreteValue.Value = intRowCount;

                        Field1.CurrentValues.Add(CrDiscreteValue);
                    }

                    objSection = rptUser.Section2;
                    txtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtSubTitle = (TextObject)objSection.ReportObjects["txtSubTitle"];
                    txtSubTitle.Text = strSheetTitle;
                    txtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDate;
                    if (string.IsNullOrEmpty(strTime))
                    {
                        lblTimeRange = (TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.Text = strTime;
                    }

                    if (intReportFormat == 0)
                    {
                        rptUser.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptUser.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }

                    // Same existence check and 5.1 deletion as the PC branch; on other versions
                    // the completion handler removes the file.
                    objFile = new FileInfo(strReportFilePath);
                    if (objFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath,intReportType, strProfileName);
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
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException argumentException)
            {
                // Each failure is logged to both logs and swallowed, so GenerateReport continues
                // normally; whether a mail went out depends on whether sendEmail had already been
                // called when the failure occurred.
                clsLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException enterpriseException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException dataSourceException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException internalException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException exception)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }

            finally
            {
                // The references are dropped and the report objects are left for the collection
                // GenerateReport forces right after this method returns.
                objDB = null;
                objData = null;
                objSection = null;
                txtTitle = null;
                txtDateRange = null;
                lblTimeRange = null;
                objTimeRange = null;
                objDS = null;
                objFile = null;
                rptPC = null;
                rptUser = null;
            }
        }
        #endregion

        #region AllowedDevicesAccessed

        /// <summary>
        /// Display Access of Allowed Devices Report.
        /// </summary>
        /// <param name="strUserComp">The username</param>
        /// <param name="intSortType">The  sort type (0 for asc and 1 for desc)</param>
        /// <param name="strSort">The sorting type</param>
        /// <param name="intIdleStatus">The idle status</param>
        /// <param name="intDisplayUrlStatus">The url display status</param>
        /// <param name="intIdleTime">The idle time</param>
        /// <param name="intReportType">The report type</param>
        /// <param name="objclsCustomTime">The times</param>
        /// <param name="strReportFilePath">The report file path</param>
        /// <param name="strEmailAddress">The email id</param>
        /// <param name="blnMode">The report mode</param>
        private void AccessOfAllowedDevices(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime_AP objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnMode, int intReportFormat, string strProfileName)
        {
            // Same steps as AllDevicesAccessed, using DEVICES_ALLOWED_PCMODE_AP or
            // DEVICES_ALLOWED_USERMODE_AP and the allowed-devices report layouts; it exports PDF
            // for format 0 and Excel for format 1.
            FileInfo objFile = null;
            string strCondition = "";
            string strCondition1 = "";
            string strCondition2 = "";
            int intRowCount = 0;
            Section objSection = null;
            TextObject txtTitle = null;
            TextObject txtSubTitle = null;
            TextObject txtDateRange = null;
            TextObject objTimeRange = null;
            TextObject lblTimeRange = null;
            DataSet objDS = new DataSet();
            cwDB objDB = null;
            obviTor objData = null;
            rptAllowedDevicesPC rptPC = null;
            rptAllowedDevicesUser rptUser = null;
            string strSheetTitle = "";
            string strReportTitle = "";

            try
            {
                // getDateQuery is called under the English culture set by GenerateReport; the
                // switch to the local culture follows so that the date and time titles read next
                // are displayed in local form.
                string strDateTime = objclsCustomTime.getDateQuery();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDate = objclsCustomTime.strDateTitle;
                string strTime = objclsCustomTime.strTimeTitle;

                if (!string.IsNullOrEmpty(strUserComp))
                {
                    // The selection filter is placed after WHERE and reused on its own as
                    // @STRSUBCONDITION; the date filter goes into @STRCONDITION after OR and,
                    // prefixed with AND, into @STRRANGE.
                    strCondition = " WHERE " + strUserComp;
                    strCondition1 = strCondition;
                }

                if (!string.IsNullOrEmpty(strDateTime))
                {
                    strCondition = strCondition + " OR " + strDateTime;
                    strCondition2 = " AND " + strDateTime;
                }


                // A condition over 31000 characters is logged to both logs, but the procedure is
                // still called with it.
                if (strCondition.Length > 31000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsAPEmailLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }

                objDB = new cwDB();
                objData = new obviTor();
                objData.InsertParam("@STRCONDITION", strCondition);
                objData.InsertParam("@STRSUBCONDITION", strCondition1);
                objData.InsertParam("@STRRANGE", strCondition2);
                objData.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SUNDAY), intReportType).ToString());
                objData.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.MONDAY), intReportType).ToString());
                objData.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.TUESDAY), intReportType).ToString());
                objData.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.WEDNESDAY), intReportType).ToString());
                objData.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.THURSDAY), intReportType).ToString());
                objData.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.FRIDAY), intReportType).ToString());
                objData.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SATURDAY), intReportType).ToString());
                // @OMIT_DATA gets "0" here as in the other device reports.
                objData.InsertParam("@OMIT_DATA", "0");

                if (blnMode)
                {
                    // The report class is created before the query, so it exists even when the run
                    // ends early on an empty result.
                    rptPC = new rptAllowedDevicesPC();
                    objDS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objDS = objDB.SearchStoredProcedure("DEVICES_ALLOWED_PCMODE_AP", objData);
                    Application.DoEvents();
                    strReportTitle = "Access of Allowed Devices";
                    strSheetTitle = "(by PCs)";
                    // An empty result ends the run with the no-activity notice; sendEmail receives
                    // "" as the path, which fails File.Exists in both senders.
                    if ((objDS.Tables.Count != 0) && (objDS.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }
                    else if (objDS.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }

                    // The first table of the result becomes the report's data source before the
                    // title objects are filled.
                    rptPC.SetDataSource(objDS.Tables[0]);
                    if (intRowCount > 0)
                    {
                        ParameterField Field1 = new ParameterField();
                        ParameterDiscreteValue CrDiscreteValue = new ParameterDiscreteValue();

                        Field1 = rptPC.ParameterFields["RowCount"];
                        CrDiscreteValue.Value = intRowCount;

                        Field1.CurrentValues.Add(CrDiscreteValue);
                    }

                    // Titles are set through the same five named text objects that the other
                    // device reports use, so this layout needs them too.
                    objSection = rptPC.Section2;
                    txtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtSubTitle = (TextObject)objSection.ReportObjects["txtSubTitle"];
                    txtSubTitle.Text = strSheetTitle;
                    txtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDate;
                    if (string.IsNullOrEmpty(strTime))
                    {
                        lblTimeRange = (TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.Text = strTime;
                    }

                    if (intReportFormat == 0)
                    {
                        rptPC.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptPC.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }

                    // The mail is sent only if the export left a file at the path; on OS version
                    // 5.1 the file is then deleted here, elsewhere by the completion handler.
                    objFile = new FileInfo(strReportFilePath);
                    if (objFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath,intReportType, strProfileName);
                        if (Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                objFile.Delete();
                            }
                        }
                    }
                }
                else
                {
                    // User mode of the allowed-devices report, with its own report class and
                    // DEVICES_ALLOWED_USERMODE_AP; the steps match the PC branch.
                    rptUser = new rptAllowedDevicesUser();
                    objDS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objDS = objDB.SearchStoredProcedure("DEVICES_ALLOWED_USERMODE_AP", objData);
                    Application.DoEvents();
                    strReportTitle = "Access of Allowed Devices";
                    strSheetTitle = "(by Users)";
                    // Tables.Count is checked before Tables[0] is touched, so both the no-table
                    // and the no-row results reach the no-activity mail without throwing.
                    if ((objDS.Tables.Count != 0) && (objDS.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }
                    else if (objDS.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }

                    rptUser.SetDataSource(objDS.Tables[0]);
                    if (intRowCount > 0)
                    {
                        ParameterField Field1 = new ParameterField();
                        ParameterDiscreteValue CrDiscreteValue = new ParameterDiscreteValue();

                        Field1 = rptUser.ParameterFields["RowCount"];
                        CrDiscreteValue.Value = intRowCount;

                        Field1.CurrentValues.Add(CrDiscreteValue);
                    }

                    objSection = rptUser.Section2;
                    txtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtSubTitle = (TextObject)objSection.ReportObjects["txtSubTitle"];
                    txtSubTitle.Text = strSheetTitle;
                    txtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDate;
                    if (string.IsNullOrEmpty(strTime))
                    {
                        lblTimeRange = (TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.Text = strTime;
                    }

                    if (intReportFormat == 0)
                    {
                        rptUser.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptUser.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }

                    // Same existence check and 5.1 deletion as the PC branch.
                    objFile = new FileInfo(strReportFilePath);
                    if (objFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath,intReportType, strProfileName);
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
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException argumentException)
            {
                // Logged to both logs and swallowed, as in the other report methods.
                clsLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException enterpriseException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException dataSourceException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException internalException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException exception)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }

            finally
            {
                objDB = null;
                objData = null;
                objSection = null;
                txtTitle = null;
                txtDateRange = null;
                lblTimeRange = null;
                objTimeRange = null;
                objDS = null;
                objFile = null;
                rptPC = null;
                rptUser = null;
            }
        }
        #endregion

        #region AccessOfBlockedDevices
        /// <summary>
        /// Display Access of Blocked Devices Report.
        /// </summary>
        /// <param name="strUserComp">The username</param>
        /// <param name="intSortType">The  sort type (0 for asc and 1 for desc)</param>
        /// <param name="strSort">The sorting type</param>
        /// <param name="intIdleStatus">The idle status</param>
        /// <param name="intDisplayUrlStatus">The url display status</param>
        /// <param name="intIdleTime">The idle time</param>
        /// <param name="intReportType">The report type</param>
        /// <param name="objclsCustomTime">The times</param>
        /// <param name="strReportFilePath">The report file path</param>
        /// <param name="strEmailAddress">The email id</param>
        /// <param name="blnMode">The report mode</param>
        private void AccessOfBlockedDevices(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime_AP objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnMode, int intReportFormat, string strProfileName)
        {
            // Blocked-device counterpart of AccessOfAllowedDevices, using
            // DEVICES_BLOCKED_PCMODE_AP or DEVICES_BLOCKED_USERMODE_AP and the blocked-devices
            // layouts. The title set on the report here is separate from the header GenerateReport
            // used for the file name and from the name getReportTypeName gives the mail subject.
            FileInfo objFile = null;
            string strCondition = "";
            string strCondition1 = "";
            string strCondition2 = "";
            int intRowCount = 0;
            Section objSection = null;
            TextObject txtTitle = null;
            TextObject txtSubTitle = null;
            TextObject txtDateRange = null;
            TextObject objTimeRange = null;
            TextObject lblTimeRange = null;
            DataSet objDS = new DataSet();
            cwDB objDB = null;
            obviTor objData = null;
            rptBlockedDevicesPC rptPC = null;
            rptBlockedDevicesUser rptUser = null;
            string strSheetTitle = "";
            string strReportTitle = "";

            try
            {
                // The date query string comes back from objclsCustomTime while the English culture
                // is active; the following switch to the local culture affects only what is
                // formatted afterwards.
                string strDateTime = objclsCustomTime.getDateQuery();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDate = objclsCustomTime.strDateTitle;
                string strTime = objclsCustomTime.strTimeTitle;

                // With a selection, @STRCONDITION starts with " WHERE " and the same text goes to
                // @STRSUBCONDITION; with none, both stay empty.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " WHERE " + strUserComp;
                    strCondition1 = strCondition;
                }

                // The date filter, when present, is appended to @STRCONDITION after OR and also
                // passed alone, with a leading AND, as @STRRANGE.
                if (!string.IsNullOrEmpty(strDateTime))
                {
                    strCondition = strCondition + " OR " + strDateTime;
                    strCondition2 = " AND " + strDateTime;
                }

                // Over 31000 characters the condition is logged but not shortened or rejected.
                if (strCondition.Length > 31000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsAPEmailLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }

                objDB = new cwDB();
                objData = new obviTor();
                // The parameter set matches the other device reports, so the blocked-device
                // procedures receive the same names and shapes.
                objData.InsertParam("@STRCONDITION", strCondition);
                objData.InsertParam("@STRSUBCONDITION", strCondition1);
                objData.InsertParam("@STRRANGE", strCondition2);
                objData.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SUNDAY), intReportType).ToString());
                objData.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.MONDAY), intReportType).ToString());
                objData.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.TUESDAY), intReportType).ToString());
                objData.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.WEDNESDAY), intReportType).ToString());
                objData.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.THURSDAY), intReportType).ToString());
                objData.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.FRIDAY), intReportType).ToString());
                objData.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SATURDAY), intReportType).ToString());
                objData.InsertParam("@OMIT_DATA", "0");

                // blnMode true chooses the per-PC layout and procedure, false the per-user ones.
                if (blnMode)
                {
                    rptPC = new rptBlockedDevicesPC();
                    objDS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objDS = objDB.SearchStoredProcedure("DEVICES_BLOCKED_PCMODE_AP", objData);
                    Application.DoEvents();
                    strReportTitle = "Access of  Blocked Devices";
                    strSheetTitle = "(by PCs)";
                    // An empty result mails the no-activity notice and returns before the report
                    // is filled.
                    if ((objDS.Tables.Count != 0) && (objDS.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }
                    else if (objDS.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }

                    rptPC.SetDataSource(objDS.Tables[0]);
                    if (intRowCount > 0)
                    {
                        ParameterField Field1 = new ParameterField();
                        ParameterDiscreteValue CrDiscreteValue = new ParameterDiscreteValue();

                        Field1 = rptPC.ParameterFields["RowCount"];
                        CrDiscreteValue.Value = intRowCount;

                        Field1.CurrentValues.Add(CrDiscreteValue);
                    }

                    // Title, subtitle "(by PCs)" and date range go into the named text objects of
                    // Section2.
                    objSection = rptPC.Section2;
                    txtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtSubTitle = (TextObject)objSection.ReportObjects["txtSubTitle"];
                    txtSubTitle.Text = strSheetTitle;
                    txtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDate;
                    if (string.IsNullOrEmpty(strTime))
                    {
                        lblTimeRange = (TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.Text = strTime;
                    }

                    // Format 0 exports PDF and 1 Excel; the resulting file is checked for
                    // existence before mailing.
                    if (intReportFormat == 0)
                    {
                        rptPC.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptPC.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }

                    // A file left by the export is mailed, then deleted here on OS version 5.1; on
                    // other versions client_SendCompleted removes it.
                    objFile = new FileInfo(strReportFilePath);
                    if (objFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath,intReportType, strProfileName);
                        if (Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                objFile.Delete();
                            }
                        }
                    }
                }
                else
                {
                    // User-mode branch of the blocked-device report, with
                    // DEVICES_BLOCKED_USERMODE_AP and the subtitle "(by Users)".
                    rptUser = new rptBlockedDevicesUser();
                    objDS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objDS = objDB.SearchStoredProcedure("DEVICES_BLOCKED_USERMODE_AP", objData);
                    Application.DoEvents();
                    strReportTitle = "Access of  Blocked Devices";
                    strSheetTitle = "(by Users)";
                    // Same empty-result check as the PC branch, ending the run with the
                    // no-activity mail.
                    if ((objDS.Tables.Count != 0) && (objDS.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }
                    else if (objDS.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }

                    rptUser.SetDataSource(objDS.Tables[0]);
                    if (intRowCount > 0)
                    {
                        ParameterField Field1 = new ParameterField();
                        ParameterDiscreteValue CrDiscreteValue = new ParameterDiscreteValue();

                        Field1 = rptUser.ParameterFields["RowCount"];
                        CrDiscreteValue.Value = intRowCount;

                        Field1.CurrentValues.Add(CrDiscreteValue);
                    }

                    objSection = rptUser.Section2;
                    txtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtSubTitle = (TextObject)objSection.ReportObjects["txtSubTitle"];
                    txtSubTitle.Text = strSheetTitle;
                    txtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDate;
                    if (string.IsNullOrEmpty(strTime))
                    {
                        lblTimeRange = (TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.Text = strTime;
                    }

                    if (intReportFormat == 0)
                    {
                        rptUser.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptUser.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }

                    // Same mailing and 5.1 deletion as the PC branch.
                    objFile = new FileInfo(strReportFilePath);
                    if (objFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath,intReportType, strProfileName);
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
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException argumentException)
            {
                // Logged to both logs and swallowed, so the caller continues normally.
                clsLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException enterpriseException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException dataSourceException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException internalException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException exception)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }

            finally
            {
                objDB = null;
                objData = null;
                objSection = null;
                txtTitle = null;
                txtDateRange = null;
                lblTimeRange = null;
                objTimeRange = null;
                objDS = null;
                objFile = null;
                rptPC = null;
                rptUser = null;
            }
        }

        #endregion

        #region AllowedVsDeniedAccess
        /// <summary>
        /// Display Allowed VS Blocked Devices Report.
        /// </summary>
        /// <param name="strUserComp">The username</param>
        /// <param name="intSortType">The  sort type (0 for asc and 1 for desc)</param>
        /// <param name="strSort">The sorting type</param>
        /// <param name="intIdleStatus">The idle status</param>
        /// <param name="intDisplayUrlStatus">The url display status</param>
        /// <param name="intIdleTime">The idle time</param>
        /// <param name="intReportType">The report type</param>
        /// <param name="objclsCustomTime">The times</param>
        /// <param name="strReportFilePath">The report file path</param>
        /// <param name="strEmailAddress">The email id</param>
        /// <param name="blnMode">The report mode</param>
        private void AllowedVsDeniedAccess(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime_AP objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnMode, int intReportFormat, string strProfileName)
        {
            // Allowed-versus-denied counterpart of the device reports, using
            // DEVICES_ALLOW_BLOCK_PCMODE_AP or DEVICES_ALLOW_BLOCK_USERMODE_AP with the
            // rptAllowedVsBlocked layouts; it builds the same three conditions and weekday strings
            // and mails the export the same way.
            FileInfo objFile = null;
            string strCondition = "";
            string strCondition1 = "";
            string strCondition2 = "";
            int intRowCount = 0;
            Section objSection = null;
            TextObject txtTitle = null;
            TextObject txtSubTitle = null;
            TextObject txtDateRange = null;
            TextObject objTimeRange = null;
            TextObject lblTimeRange = null;
            DataSet objDS = new DataSet();
            cwDB objDB = null;
            obviTor objData = null;
            rptAllowedVsBlockedPC rptPC = null;
            rptAllowedVsBlockedUser rptUser = null;
            string strSheetTitle = "";
            string strReportTitle = "";

            try
            {
                // The date query is taken while the English culture is in force; the titles read
                // after the switch use the local culture.
                string strDateTime = objclsCustomTime.getDateQuery();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDate = objclsCustomTime.strDateTitle;
                string strTime = objclsCustomTime.strTimeTitle;

                // A selection makes @STRCONDITION and @STRSUBCONDITION start with " WHERE ";
                // without one they stay empty.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " WHERE " + strUserComp;
                    strCondition1 = strCondition;
                }

                // The date filter is added to @STRCONDITION after OR and passed alone, prefixed
                // with AND, as @STRRANGE.
                if (!string.IsNullOrEmpty(strDateTime))
                {
                    strCondition = strCondition + " OR " + strDateTime;
                    strCondition2 = " AND " + strDateTime;
                }


                // Past 31000 characters the condition is only logged; the query still runs with
                // it.
                if (strCondition.Length > 31000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsAPEmailLogToFile.WriteFile("Query Condition Length is greater than " + 31000, clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }

                objDB = new cwDB();
                objData = new obviTor();
                objData.InsertParam("@STRCONDITION", strCondition);
                objData.InsertParam("@STRSUBCONDITION", strCondition1);
                objData.InsertParam("@STRRANGE", strCondition2);
                objData.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SUNDAY), intReportType).ToString());
                objData.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.MONDAY), intReportType).ToString());
                objData.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.TUESDAY), intReportType).ToString());
                objData.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.WEDNESDAY), intReportType).ToString());
                objData.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.THURSDAY), intReportType).ToString());
                objData.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.FRIDAY), intReportType).ToString());
                objData.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SATURDAY), intReportType).ToString());
                objData.InsertParam("@OMIT_DATA", "0");

                // blnMode true chooses the per-PC layout and procedure, false the per-user ones.
                if (blnMode)
                {
                    rptPC = new rptAllowedVsBlockedPC();
                    objDS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objDS = objDB.SearchStoredProcedure("DEVICES_ALLOW_BLOCK_PCMODE_AP", objData);
                    Application.DoEvents();
                    strReportTitle = "Allowed vs. Denied Access";
                    strSheetTitle = "(by PCs)";
                    // An empty result mails the no-activity notice and returns without exporting.
                    if ((objDS.Tables.Count != 0) && (objDS.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }
                    else if (objDS.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }

                    rptPC.SetDataSource(objDS.Tables[0]);
                    if (intRowCount > 0)
                    {
                        ParameterField Field1 = new ParameterField();
                        ParameterDiscreteValue CrDiscreteValue = new ParameterDiscreteValue();

                        Field1 = rptPC.ParameterFields["RowCount"];
                        CrDiscreteValue.Value = intRowCount;

                        Field1.CurrentValues.Add(CrDiscreteValue);
                    }

                    // The header text goes into Section2's named objects, and the time objects are
                    // suppressed when there is no time range.
                    objSection = rptPC.Section2;
                    txtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtSubTitle = (TextObject)objSection.ReportObjects["txtSubTitle"];
                    txtSubTitle.Text = strSheetTitle;
                    txtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDate;
                    if (string.IsNullOrEmpty(strTime))
                    {
                        lblTimeRange = (TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.Text = strTime;
                    }

                    if (intReportFormat == 0)
                    {
                        rptPC.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptPC.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }

                    // A file left by the export is mailed, then deleted here on OS version 5.1; on
                    // other versions the completion handler removes it.
                    objFile = new FileInfo(strReportFilePath);
                    if (objFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath,intReportType, strProfileName);
                        if (Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                objFile.Delete();
                            }
                        }
                    }
                }
                else
                {
                    // User-mode branch, with DEVICES_ALLOW_BLOCK_USERMODE_AP and the subtitle "(by
                    // Users)"; the steps match the PC branch.
                    rptUser = new rptAllowedVsBlockedUser();
                    objDS.Locale = Config.g_cLOCALCULTURE;
                    Application.DoEvents();
                    objDS = objDB.SearchStoredProcedure("DEVICES_ALLOW_BLOCK_USERMODE_AP", objData);
                    Application.DoEvents();
                    strReportTitle = "Allowed vs. Denied Access";
                    strSheetTitle = "(by Users)";
                    if ((objDS.Tables.Count != 0) && (objDS.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }
                    else if (objDS.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }

                    rptUser.SetDataSource(objDS.Tables[0]);
                    if (intRowCount > 0)
                    {
                        ParameterField Field1 = new ParameterField();
                        ParameterDiscreteValue CrDiscreteValue = new ParameterDiscreteValue();

                        Field1 = rptUser.ParameterFields["RowCount"];
                        CrDiscreteValue.Value = intRowCount;

                        Field1.CurrentValues.Add(CrDiscreteValue);
                    }

                    objSection = rptUser.Section2;
                    txtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtSubTitle = (TextObject)objSection.ReportObjects["txtSubTitle"];
                    txtSubTitle.Text = strSheetTitle;
                    txtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDate;
                    if (string.IsNullOrEmpty(strTime))
                    {
                        lblTimeRange = (TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.Text = strTime;
                    }

                    if (intReportFormat == 0)
                    {
                        rptUser.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptUser.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }

                    // Same mailing and 5.1 deletion as the PC branch.
                    objFile = new FileInfo(strReportFilePath);
                    if (objFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath,intReportType, strProfileName);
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
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException argumentException)
            {
                // Logged to both logs and swallowed, as in the other report methods.
                clsLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException enterpriseException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException dataSourceException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException internalException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException exception)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }

            finally
            {
                objDB = null;
                objData = null;
                objSection = null;
                txtTitle = null;
                txtDateRange = null;
                lblTimeRange = null;
                objTimeRange = null;
                objDS = null;
                objFile = null;
                rptPC = null;
                rptUser = null;
            }
        }

        #endregion

        #region TopNActiveMachines
        /// <summary>
        /// Display Top N Active Machines Report.
        /// </summary>
        /// <param name="strUserComp">The username</param>
        /// <param name="intSortType">The  sort type (0 for asc and 1 for desc)</param>
        /// <param name="strSort">The sorting type</param>
        /// <param name="intIdleStatus">The idle status</param>
        /// <param name="intDisplayUrlStatus">The url display status</param>
        /// <param name="intIdleTime">The idle time</param>
        /// <param name="intReportType">The report type</param>
        /// <param name="objclsCustomTime">The times</param>
        /// <param name="strReportFilePath">The report file path</param>
        /// <param name="strEmailAddress">The email id</param>
        /// <param name="blnMode">The report mode</param>
        /// <param name="intOperatorID">The operator id</param>
        /// <param name="intOperatorRole">The operator role</param>
        private void TopNActiveMachines(string strUserComp, int intSortType, string strSort, int intTopN, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime_AP objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnMode, int intOperatorID, int intOperatorRole, int intReportFormat, string strProfileName)
        {
            // Runs TOPTEN_ACTIVE_COMPUTERS_AP for the most active machines and exports a single
            // layout. Unlike the device reports it has no PC/user branch and passes only the date
            // condition, the weekday strings, the count, the sort value and the operator id and
            // role.
            FileInfo objFile = null;
            string strCondition = "";
            int intSortOrder = 0;
            int intRowCount = 0;
            Section objSection = null;
            TextObject txtTitle = null;
            TextObject txtDateRange = null;
            TextObject objTimeRange = null;
            TextObject lblTimeRange = null;
            DataSet objDS = new DataSet();
            cwDB objDB = null;
            obviTor objData = null;
            rptTopNActiveMachines rptPC = null;
            string strReportTitle = "";

            try
            {
                string strDateTime = objclsCustomTime.getDateQuery();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDate = objclsCustomTime.strDateTitle;
                string strTime = objclsCustomTime.strTimeTitle;
                // The date condition is prefixed with " AND " alone, with no WHERE, giving " AND
                // <date>"; with no date range @STRCONDITION is empty.
                if (!string.IsNullOrEmpty(strDateTime))
                {
                    strCondition = strCondition + " AND " + strDateTime;
                }

                // intSortType reaches the procedure unchanged as @INTSORT.
                intSortOrder = intSortType;
                // This report and USBFileOperations log at 32000 characters, the device reports at
                // 31000; in every case the call still goes ahead.
                if (strCondition.Length > 32000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsAPEmailLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }

                objDB = new cwDB();
                objData = new obviTor();
                objData.InsertParam("@STRCONDITION", strCondition);
                // @TOPCOUNT carries intTopN as text, the same number shown in the title, and the
                // operator id and role follow as strings.
                objData.InsertParam("@TOPCOUNT", intTopN.ToString());
                objData.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SUNDAY), intReportType).ToString());
                objData.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.MONDAY), intReportType).ToString());
                objData.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.TUESDAY), intReportType).ToString());
                objData.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.WEDNESDAY), intReportType).ToString());
                objData.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.THURSDAY), intReportType).ToString());
                objData.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.FRIDAY), intReportType).ToString());
                objData.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SATURDAY), intReportType).ToString());
                objData.InsertParam("@INTSORT", intSortOrder.ToString());
                objData.InsertParam("@OPERATOR_ID", Convert.ToString(intOperatorID));
                objData.InsertParam("@OPERATOR_ROLE", Convert.ToString(intOperatorRole));

                rptPC = new rptTopNActiveMachines();

                objDS.Locale = Config.g_cLOCALCULTURE;

                // No DoEvents calls surround this query, so the message loop waits until it
                // returns.
                objDS = objDB.SearchStoredProcedure("TOPTEN_ACTIVE_COMPUTERS_AP", objData);
                // The title matches GenerateReport's header, so intTopN 5 gives "Top 5 Active
                // Machines".
                strReportTitle = "Top " + intTopN + " Active Machines";

                // An empty result mails the no-activity notice and returns before the report is
                // filled.
                if ((objDS.Tables.Count != 0) && (objDS.Tables[0].Rows.Count <= 0))
                {
                    sendEmail(strEmailAddress, "", intReportType, strProfileName);
                    return;
                }
                else if (objDS.Tables.Count <= 0)
                {
                    sendEmail(strEmailAddress, "", intReportType, strProfileName);
                    return;
                }

                rptPC.SetDataSource(objDS.Tables[0]);
                if (intRowCount > 0)
                {
                    ParameterField Field1 = new ParameterField();
                    ParameterDiscreteValue CrDiscreteValue = new ParameterDiscreteValue();

                    Field1 = rptPC.ParameterFields["RowCount"];
                    CrDiscreteValue.Value = intRowCount;

                    Field1.CurrentValues.Add(CrDiscreteValue);
                }

                // This layout is filled without a txtSubTitle, so only the title, date and time
                // objects are set.
                objSection = rptPC.Section2;
                txtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
                txtTitle.Text = strReportTitle;
                txtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
                txtDateRange.Text = strDate;
                if (string.IsNullOrEmpty(strTime))
                {
                    lblTimeRange = (TextObject)objSection.ReportObjects["lblTimeRange"];
                    lblTimeRange.ObjectFormat.EnableSuppress = true;
                    objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                    objTimeRange.ObjectFormat.EnableSuppress = true;
                }
                else
                {
                    objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                    objTimeRange.Text = strTime;
                }

                // Format 0 exports PDF and 1 Excel to the path GenerateReport built.
                if (intReportFormat == 0)
                {
                    rptPC.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                }
                else if (intReportFormat == 1)
                {
                    rptPC.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                }

                // A file left by the export is mailed, then deleted here on OS version 5.1;
                // elsewhere client_SendCompleted deletes it.
                objFile = new FileInfo(strReportFilePath);
                if (objFile.Exists)
                {
                    sendEmail(strEmailAddress, strReportFilePath,intReportType, strProfileName);
                    if (Environment.OSVersion.Version.Major.ToString() == "5")
                    {
                        if (Environment.OSVersion.Version.Minor.ToString() == "1")
                        {
                            objFile.Delete();
                        }
                    }
                }
            }
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException argumentException)
            {
                // Logged to both logs and swallowed, as in the other report methods.
                clsLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException enterpriseException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException dataSourceException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException internalException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException exception)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }

            finally
            {
                objDB = null;
                objData = null;
                objSection = null;
                txtTitle = null;
                txtDateRange = null;
                lblTimeRange = null;
                objTimeRange = null;
                objDS = null;
                objFile = null;
                rptPC = null;
            }
        }
        #endregion

        #region USB File Operations
        /// <summary>
        /// Dispaly USB File Operations report
        /// </summary>
        /// <param name="strUserComp"></param>
        /// <param name="intSortType"></param>
        /// <param name="strSort"></param>
        /// <param name="intIdleStatus"></param>
        /// <param name="intDisplayUrlStatus"></param>
        /// <param name="intIdleTime"></param>
        /// <param name="intReportType"></param>
        /// <param name="objclsCustomTime"></param>
        /// <param name="strReportFilePath"></param>
        /// <param name="strEmailAddress"></param>
        /// <param name="blnMode"></param>
        /// <param name="intReportFormat"></param>
        private void USBFileOperations(string strUserComp, int intSortType, string strSort, int intIdleStatus, int intDisplayUrlStatus, int intIdleTime, int intReportType, clsCustomTime_AP objclsCustomTime, string strReportFilePath, string strEmailAddress, bool blnMode, int intReportFormat, string strProfileName, string strFile_Operations)
        {
            // Builds an AND-joined filter from the selection and the date, turns
            // strFile_Operations into an SQL condition on UFT.FILE_OPERATION, runs the PC-mode or
            // user-mode procedure with the sort settings, and exports and mails like the device
            // reports. In PC mode, format 2 writes a CSV through generateCSVFile instead of a
            // report export.
            FileInfo objFile = null;
            string strCondition = "";
            int intRowCount = 0;
            Section objSection = null;
            TextObject txtTitle = null;
            TextObject txtSubTitle = null;
            TextObject txtDateRange = null;
            TextObject objTimeRange = null;
            TextObject lblTimeRange = null;
            DataSet objDS = new DataSet();
            cwDB objDB = null;
            obviTor objData = null;
            rptUSBFileOperationsPC rptPC = null;
            rptUSBFileOperationsUser rptUser = null;
            string strSheetTitle = "";
            string strReportTitle = "";

            try
            {
                string strDateTime = objclsCustomTime.getDateQuery();
                System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
                string strDate = objclsCustomTime.strDateTitle;
                string strTime = objclsCustomTime.strTimeTitle;

                // Unlike the device reports, the selection and the date are both appended with "
                // AND ", giving " AND (<selection>) AND <date>" when both exist.
                if (!string.IsNullOrEmpty(strUserComp))
                {
                    strCondition = " AND " +strUserComp;                   
                }

                if (!string.IsNullOrEmpty(strDateTime))
                {
                    strCondition = strCondition + " AND " + strDateTime;                   
                }

                
                // Past 32000 characters the condition is logged to both logs and still used.
                if (strCondition.Length > 32000)
                {
                    clsLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsLogToFile.LOGTYPE.bcLogError, true);
                    clsAPEmailLogToFile.WriteFile("Query Condition Length is greater than " + 32000, clsAPEmailLogToFile.LOGTYPE.bridavelLogInfo, true);
                }

                // A comma list becomes an OR chain with each value quoted and single quotes
                // doubled, so "A,B" gives " UFT.FILE_OPERATION= 'A' OR UFT.FILE_OPERATION = 'B'".
                // Empty pieces, as from a trailing comma, are skipped, and a list with no
                // non-empty piece yields "". A null strFile_Operations throws here and ends the
                // run in the catch with nothing sent.
                if (strFile_Operations.Contains(","))
                {
                    string tempCondition = "";
                    string[] strFiles = new string[4];
                    strFiles = strFile_Operations.Split(",".ToCharArray());
                    for (int i = 0; i < strFiles.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(strFiles[i]))
                        {                            
                            tempCondition = (string.IsNullOrEmpty(tempCondition)) ? " UFT.FILE_OPERATION= '" + strFiles[i].ToString().Replace("'", "''") + "'" : tempCondition + " OR UFT.FILE_OPERATION = '" + strFiles[i].ToString().Replace("'", "''") + "'";
                        }
                    }
                    strFile_Operations = tempCondition;
                }
                else
                {
                    // A single value is quoted the same way unless it contains "ALL"; such a value
                    // reaches @FILE_OPERATIONS unchanged.
                    if (!strFile_Operations.Contains("ALL"))
                    {
                        strFile_Operations = " UFT.FILE_OPERATION= '" + strFile_Operations.Replace("'", "''") + "'";
                    }
                }

                objDB = new cwDB();
                objData = new obviTor();
                objData.InsertParam("@STRCONDITION", strCondition);
                objData.InsertParam("@STRSUNDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SUNDAY), intReportType).ToString());
                objData.InsertParam("@STRMONDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.MONDAY), intReportType).ToString());
                objData.InsertParam("@STRTUESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.TUESDAY), intReportType).ToString());
                objData.InsertParam("@STRWEDNESDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.WEDNESDAY), intReportType).ToString());
                objData.InsertParam("@STRTHURSDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.THURSDAY), intReportType).ToString());
                objData.InsertParam("@STRFRIDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.FRIDAY), intReportType).ToString());
                objData.InsertParam("@STRSATURDAY", objclsCustomTime.getCustomQuery(Convert.ToInt16(weekDays.SATURDAY), intReportType).ToString());
                // @STRSORT takes the "ASC" or "DESC" set by GenerateReport and @ORDER_TYPE the
                // ordering value from Config.strOrderBy_AP; the file-operation condition follows
                // as @FILE_OPERATIONS.
                objData.InsertParam("@STRSORT", strSort);
                objData.InsertParam("@ORDER_TYPE", Config.strOrderBy_AP);
                objData.InsertParam("@FILE_OPERATIONS", strFile_Operations);
                // blnMode true chooses the per-PC layout and USB_FILE_OPERATIONS_PCMODE_AP, false
                // the per-user ones; the parameters are shared.
                if (blnMode)
                {
                    rptPC = new rptUSBFileOperationsPC();
                    objDS.Locale = Config.g_cLOCALCULTURE;                    
                    objDS = objDB.SearchStoredProcedure("USB_FILE_OPERATIONS_PCMODE_AP", objData);                    
                    strReportTitle = "USB File Transfer History";
                    strSheetTitle = "(by PCs)";
                    // An empty result mails the no-activity notice and returns without exporting.
                    if ((objDS.Tables.Count != 0) && (objDS.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }
                    else if (objDS.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }

                    rptPC.SetDataSource(objDS.Tables[0]);
                    if (intRowCount > 0)
                    {
                        ParameterField Field1 = new ParameterField();
                        ParameterDiscreteValue CrDiscreteValue = new ParameterDiscreteValue();

                        Field1 = rptPC.ParameterFields["RowCount"];
                        CrDiscreteValue.Value = intRowCount;

                        Field1.CurrentValues.Add(CrDiscreteValue);
                    }

                    // Title, subtitle and date range go into Section2's named text objects, and
                    // the time objects are suppressed when there is no time range.
                    objSection = rptPC.Section2;
                    txtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtSubTitle = (TextObject)objSection.ReportObjects["txtSubTitle"];
                    txtSubTitle.Text = strSheetTitle;
                    txtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDate;
                    if (string.IsNullOrEmpty(strTime))
                    {
                        lblTimeRange = (TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.Text = strTime;
                    }

                    if (intReportFormat == 0)
                    {
                        rptPC.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptPC.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }
                    else if (intReportFormat == 2)
                    {
                        // The header string selects the column set in generateCSVFile, so it must
                        // match the literal tested there exactly; the path to mail is then read
                        // from strCSVFilePath.
                        generateCSVFile(objDS, "USB File Transfer History");
                        strReportFilePath = strCSVFilePath;
                    }
                    // A file left by the export is mailed, then deleted here on OS version 5.1;
                    // elsewhere client_SendCompleted deletes it.
                    objFile = new FileInfo(strReportFilePath);
                    if (objFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath,intReportType, strProfileName);
                        if (Environment.OSVersion.Version.Major.ToString() == "5")
                        {
                            if (Environment.OSVersion.Version.Minor.ToString() == "1")
                            {
                                objFile.Delete();
                            }
                        }
                    }
                }
                else
                {                   
                    // User-mode branch with USB_FILE_OPERATIONS_USERMODE_AP and the subtitle "(by
                    // Users)"; it exports PDF for format 0 and Excel for format 1.
                    rptUser = new rptUSBFileOperationsUser();
                    objDS.Locale = Config.g_cLOCALCULTURE;                    
                    objDS = objDB.SearchStoredProcedure("USB_FILE_OPERATIONS_USERMODE_AP", objData);                    
                    strReportTitle = "USB File Transfer History"; 
                    strSheetTitle = "(by Users)";
                    if ((objDS.Tables.Count != 0) && (objDS.Tables[0].Rows.Count <= 0))
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }
                    else if (objDS.Tables.Count <= 0)
                    {
                        sendEmail(strEmailAddress, "",intReportType, strProfileName);
                        return;
                    }

                    rptUser.SetDataSource(objDS.Tables[0]);
                    if (intRowCount > 0)
                    {
                        ParameterField Field1 = new ParameterField();
                        ParameterDiscreteValue CrDiscreteValue = new ParameterDiscreteValue();

                        Field1 = rptUser.ParameterFields["RowCount"];
                        CrDiscreteValue.Value = intRowCount;

                        Field1.CurrentValues.Add(CrDiscreteValue);
                    }

                    objSection = rptUser.Section2;
                    txtTitle = (TextObject)objSection.ReportObjects["txtTitle"];
                    txtTitle.Text = strReportTitle;
                    txtSubTitle = (TextObject)objSection.ReportObjects["txtSubTitle"];
                    txtSubTitle.Text = strSheetTitle;
                    txtDateRange = (TextObject)objSection.ReportObjects["txtDateRange"];
                    txtDateRange.Text = strDate;
                    if (string.IsNullOrEmpty(strTime))
                    {
                        lblTimeRange = (TextObject)objSection.ReportObjects["lblTimeRange"];
                        lblTimeRange.ObjectFormat.EnableSuppress = true;
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.ObjectFormat.EnableSuppress = true;
                    }
                    else
                    {
                        objTimeRange = (TextObject)objSection.ReportObjects["txtTimeRange"];
                        objTimeRange.Text = strTime;
                    }

                    if (intReportFormat == 0)
                    {
                        rptUser.ExportToDisk(ExportFormatType.PortableDocFormat, strReportFilePath);
                    }
                    else if (intReportFormat == 1)
                    {
                        rptUser.ExportToDisk(ExportFormatType.Excel, strReportFilePath);
                    }

                    // Same mailing and 5.1 deletion as the PC branch.
                    objFile = new FileInfo(strReportFilePath);
                    if (objFile.Exists)
                    {
                        sendEmail(strEmailAddress, strReportFilePath,intReportType, strProfileName);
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
            catch (CrystalDecisions.CrystalReports.Engine.InvalidArgumentException argumentException)
            {
                // Logged to both logs and swallowed, as in the other report methods.
                clsLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(argumentException) + ": " + argumentException.Message + "\r\n" + argumentException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.ReportSource.EnterpriseException enterpriseException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(enterpriseException) + ": " + enterpriseException.Message + "\r\n" + enterpriseException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.DataSourceException dataSourceException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(dataSourceException) + ": " + dataSourceException.Message + "\r\n" + dataSourceException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.InternalException internalException)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(internalException) + ": " + internalException.Message + "\r\n" + internalException.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (CrystalDecisions.CrystalReports.Engine.EngineException exception)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(exception) + ": " + exception.Message + "\r\n" + exception.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                clsAPEmailLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsAPEmailLogToFile.LOGTYPE.bridavelLogError, true);
            }

            finally
            {
                objDB = null;
                objData = null;
                objSection = null;
                txtTitle = null;
                txtDateRange = null;
                lblTimeRange = null;
                objTimeRange = null;
                objDS = null;
                objFile = null;                
                rptPC = null;
                rptUser = null;
            }
        }

        #endregion

        #region generateCSVFile
        /// <summary>
        /// Save the report data in CSV file format
        /// </summary>
        /// <param name="objDS">The report data</param>
        /// <param name="strHeader">The report header, also used as the file name</param>
        private void generateCSVFile(DataSet objDS, string strHeader)
        {
            // Writes the first table of objDS as CSV to the startup folder under "<strHeader>.csv"
            // and records that path in strCSVFilePath. It edits the table in place first: device
            // names are cut at the first '(', and for the two known headers some columns are
            // removed and COMPUTER_ALIAS is moved to the third position.
            SaveFileDialog sfdgridView = new SaveFileDialog();

            try
            {
                
                System.Text.StringBuilder csvstr = new System.Text.StringBuilder();
                // Each DEVICE_NAME is cut before its first '(' when that '(' is not the first
                // character, so "Disk (E:)" becomes "Disk " with the trailing space kept; a name
                // that starts with '(' or has none is unchanged. The table must have a DEVICE_NAME
                // column, or the catch logs the error and no file is written.
                foreach (DataRow row in objDS.Tables[0].Rows)
                {                    
                    row["DEVICE_NAME"] = (row["DEVICE_NAME"].ToString().IndexOf('(') > 0 ?  row["DEVICE_NAME"].ToString().Substring(0, row["DEVICE_NAME"].ToString().IndexOf('(')) : row["DEVICE_NAME"].ToString());                   
                    // AcceptChanges commits each edit so the table holds no pending changes; it
                    // adds and removes no rows, so the foreach over Rows keeps enumerating.
                    objDS.Tables[0].AcceptChanges();
                }
                // The removed columns must exist in the procedure's result; Columns.Remove throws
                // for a missing one, and the catch then skips writing the file.
                if (strHeader == "USB File Transfer History")
                {
                    objDS.Tables[0].Columns.Remove("USB_DRIVE");
                    objDS.Tables[0].Columns.Remove("GROUPPARENT");
                    objDS.Tables[0].Columns.Remove("FILE_SIZE");
                    objDS.Tables[0].Columns.Remove("FILE_OLDNAME");
                    objDS.Tables[0].Columns.Remove("FILE_DATE");
                    objDS.Tables[0].Columns.Remove("DEVICE_CONNECTED");
                    objDS.Tables[0].Columns.Remove("ACCESS_DURATION");
                    objDS.Tables[0].Columns.Remove("DEVICE_APR_ID");
                    objDS.Tables[0].Columns.Remove("ACCESS_TIME");
                    // SetOrdinal(2) moves COMPUTER_ALIAS to the third column and shifts the
                    // columns that followed it one place right.
                    objDS.Tables[0].Columns["COMPUTER_ALIAS"].SetOrdinal(2);
                }
                else if (strHeader == "All Devices Accessed")
                {                    
                    objDS.Tables[0].Columns.Remove("GROUPPARENT");
                    objDS.Tables[0].Columns.Remove("ACCESS_DATE");
                    objDS.Tables[0].Columns["COMPUTER_ALIAS"].SetOrdinal(2);
                }
                
                // Header line: column names joined by commas, unquoted, ended by "\n".
                for (int k = 0; k < objDS.Tables[0].Columns.Count; k++)
                {

                    //add separator
                    csvstr.Append(objDS.Tables[0].Columns[k].ColumnName);
                    csvstr.Append(k == objDS.Tables[0].Columns.Count - 1 ? "\n" : ",");
                }

                
                // Each value is written between double quotes, with commas between values and "\n"
                // after the last. Values use ToString, so dates and numbers follow the thread
                // culture, which the report methods have set to the local culture.
                foreach (DataRow row in objDS.Tables[0].Rows)
                {
                    for (int k = 0; k < objDS.Tables[0].Columns.Count; k++)
                    {

                        //add separator
                        csvstr.Append("\"" + row[k].ToString() + "\"");
                        csvstr.Append(k == objDS.Tables[0].Columns.Count - 1 ? "\n" : ",");
                    }
                }

                // WriteAllText replaces any earlier file of the same name, and the name depends
                // only on strHeader, so each CSV run of a report overwrites the previous one; the
                // text is written as UTF-8.
                System.IO.File.WriteAllText(m_strFilePath + strHeader + ".csv", csvstr.ToString());
                // Assigned only after the write succeeds; the calling report method reads it
                // immediately to find the file to mail.
                strCSVFilePath = m_strFilePath + strHeader + ".csv";
            }
            catch (Exception ex)
            {
                // A failure is logged to the general log only, and the method returns normally to
                // its caller.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion

        #endregion

        #endregion
    }
}
