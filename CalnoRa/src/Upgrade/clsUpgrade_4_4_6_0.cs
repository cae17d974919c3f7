/*
 * Brings an existing Firebird database forward. UpdateDetails rewrites each registration row whose
 * decoded DAYS_MORE is not "9999", giving it a stop date fourteen days ahead, fixed licence and
 * day values, and an activation code chosen by SOLUTION. The string-returning methods only build
 * DDL, and the caller must execute it: a logo blob column, procedures to read and write that
 * column, and altered operator and profile procedures that carry NDAYS. INSERT_DEFAULTLOGO stores
 * a built-in image through CLIENT_LOGO_PUT, so that procedure must already exist. It also relies
 * on objDB, which only UpdateDetails assigns, so UpdateDetails has to run first on the same
 * instance. EncryptString and DecryptString share the character key arrPr, which the constructor
 * builds.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using FirebirdSql.Data.FirebirdClient;
using System.Collections;
using System.Globalization;
using System.ServiceProcess;
using System.IO;
using CalnoRa.Properties;

namespace CalnoRa.Upgrade
{
    public class clsUpgrade_4_4_6_0
    {
        /// <summary>
        /// Opened at the start of UpdateDetails and closed in its finally block.
        /// </summary>
        private FbConnection Con;
        /// <summary>
        /// First holds the stored-procedure command that fills the dataset, then is replaced by a
        /// fresh UPDATE command for each qualifying row.
        /// </summary>
        private FbCommand Cmd;
        /// <summary>
        /// Stays null until UpdateDetails runs; INSERT_DEFAULTLOGO reads its connection string
        /// before its try block, so calling it first throws NullReferenceException to the caller.
        /// </summary>
        cwDB objDB;
        /// <summary>
        /// Key for the two string codecs: the characters of Application.CompanyName in ascending
        /// order. Both codecs walk it from the last element down to the first and wrap, so one
        /// instance decodes what it encodes.
        /// </summary>
        ArrayList arrPr;
        public clsUpgrade_4_4_6_0()
        {
            try
            {
                // If CompanyName is empty the list is empty and both codecs fail on index -1:
                // DecryptString then returns "" and EncryptString rethrows. A failure here is only
                // logged, which can leave arrPr null.
                arrPr = new ArrayList();
                arrPr.AddRange(Application.CompanyName.ToCharArray());
                arrPr.Sort();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(("clsUpgrade 4.4.6.0() : " + ex.Source + " " + "Message:" + ex.Message), clsLogToFile.LOGTYPE.LogError, true);
            }
        }

        /// <summary>
        /// Reads StrSource as consecutive two-digit hex pairs, and each pair's value minus the
        /// current key character's code gives one output character. For example, with key character
        /// 'a' (97) the pair "C2" is 194 and decodes to 97, 'a'. Any exception, such as a negative
        /// character code, is logged and yields "".
        /// </summary>
        private string DecryptString(string StrSource)
        {
            int intPos;
            // Starts as null, so input shorter than two characters returns null rather than "";
            // UpdateDetails treats that as not "9999".
            string strResult = null;
            short iAsciiStatus = 0;
            try
            {
                intPos = arrPr.Count;
                // Strings.Mid is 1-based, so iStr runs 1, 3, 5 and so on; the test iStr < Length
                // drops a trailing odd character, e.g. "C2A" decodes only "C2".
                for (int iStr = 1; iStr < StrSource.Length; iStr += 2)
                {
                    // The counter cycles 0, 1, 2. The first two characters of each group of three
                    // use the key code as is, and the third uses it minus one (hence the +1 here),
                    // mirroring EncryptString.
                    if (iAsciiStatus < 2)
                    {
                        strResult += Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(StrSource, iStr, 2)) - Strings.AscW((char)arrPr[intPos - 1]))).ToString();
                        iAsciiStatus = (short)(iAsciiStatus + 1);
                    }
                    else
                    {
                        strResult += Convert.ToChar(Strings.ChrW(UnHex(Strings.Mid(StrSource, iStr, 2)) - Strings.AscW((char)arrPr[intPos - 1]) + 1)).ToString();
                        iAsciiStatus = 0;
                    }
                    // Steps to the previous key character and wraps to the last one after the
                    // first, so a key of n characters repeats every n output characters.
                    intPos--;
                    if (intPos <= 0)
                    {
                        intPos = arrPr.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                strResult = "";
                clsLogToFile.WriteFile("DC: " + ex.Source + " " + "Message:" + ex.Message + " " + "StrSource=" + StrSource, clsLogToFile.LOGTYPE.LogError, true);
            }
            return strResult;
        }

        /// <summary>
        /// Inverse of DecryptString: each character code plus the current key character code, minus
        /// one on every third character, is written as uppercase hex. Any exception clears the
        /// result and is rethrown to the caller.
        /// </summary>
        private string EncryptString(string strSource)
        {

            int iCounter, intPos;
            string strReturnVal = "";
            string strResult = "";
            short iAsciiStatus = 0;
            try
            {
                intPos = arrPr.Count;
                for (iCounter = 0; iCounter <= (strSource.Length - 1); iCounter++)
                {
                    if (iAsciiStatus < 2)
                    {
                        strResult = Conversion.Hex(Strings.AscW(strSource[iCounter]) + Strings.AscW((char)arrPr[intPos - 1]));
                        iAsciiStatus = (short)(iAsciiStatus + 1);

                    }
                    else
                    {
                        strResult = Conversion.Hex(Strings.AscW(strSource[iCounter]) + (Strings.AscW((char)arrPr[intPos - 1]) - 1));
                        iAsciiStatus = 0;
                    }
                    // PadLeft only widens: a sum of 15 becomes "0F", but a sum above 255, such as
                    // 300, stays three digits ("12C").
                    strReturnVal += strResult.PadLeft(2, Convert.ToChar("0"));
                    intPos--;
                    if (intPos <= 0)
                    {
                        intPos = arrPr.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                strReturnVal = "";
                throw ex;
            }
            return strReturnVal;
        }
        /// <summary>
        /// Converts a hex string to an int by accumulating value*16 + digit for each character,
        /// ignoring case. For example, "C2" gives 12, then 12*16+2 = 194. Characters outside 0-9
        /// and A-F match no case and are skipped, so "1G2" reads as 0x12 = 18. A null or empty
        /// string gives 0.
        /// </summary>
        private static int UnHex(string strR)
        {
            int m_iOut = 0;
            try
            {
                strR = Strings.UCase(strR);
                for (int i = 1; i <= Strings.Len(strR); i++)
                {
                    string strTemp = Strings.Mid(strR, i, 1);
                    string strKap = strTemp;
                    switch (strKap)
                    {
                        case "A":
                        case "B":
                        case "C":
                        case "D":
                        case "E":
                        case "F":
                            // AscW("7") is 55, so 'A' (65) becomes 10 and 'F' (70) becomes 15.
                            m_iOut = (int)(16 * m_iOut + (Strings.AscW(strTemp) - Strings.AscW("7")));
                            break;
                        case "0":
                        case "1":
                        case "2":
                        case "3":
                        case "4":
                        case "5":
                        case "6":
                        case "7":
                        case "8":
                        case "9":
                            m_iOut = (int)(16 * m_iOut + Conversion.Val(strTemp));
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return m_iOut;
        }
        /// <summary>
        /// For each registration row it decodes DAYS_MORE and, unless that equals "9999",
        /// overwrites all rows sharing that row's SOLUTION with a new stop date, licence count,
        /// days value and activation code. Exceptions inside the try are logged and end the loop,
        /// and rows updated before the failure keep their update.
        /// </summary>
        public void UpdateDetails()
        {
            DataSet dsDetailsDS = new DataSet();
            objDB = new cwDB();

            Con = new FbConnection(objDB.Get_ConnectionString());
            // Opened outside the try, so a failed open propagates to the caller and the finally
            // block does not run.
            Con.Open();
            try
            {
                //To update the no. of licenses
                Cmd = new FbCommand("REGISTRATION_GET_DETAILS_ALL", Con);
                Cmd.CommandType = CommandType.StoredProcedure;
                FbDataAdapter DA = new FbDataAdapter(Cmd);
                // Fill puts the procedure's result into Tables[0]; an empty result skips the loop
                // and changes nothing.
                DA.Fill(dsDetailsDS);

                if (dsDetailsDS.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < dsDetailsDS.Tables[0].Rows.Count; i++)
                    {
                        // Only an exact decoded "9999" leaves a row untouched; a decode failure
                        // returns "" and the row is updated.
                        if (DecryptString(dsDetailsDS.Tables[0].Rows[i]["DAYS_MORE"].ToString()) != "9999")
                        {
                            string strStopDate, strNoOfLicences, strActivationCode, strDaysMore;
                            //Update Stop_Date, No_Of_Licences,Activation_Code
                            DateTime dtCurrentTime = DateTime.Now;
                            // Counted from the local clock at the moment this row is processed,
                            // and formatted as en-US month/day/year with 24-hour time so the text
                            // does not depend on the machine's culture.
                            DateTime dtDateAfterAddingDays = dtCurrentTime.AddDays(14);


                            strStopDate = dtDateAfterAddingDays.ToString("MM/dd/yyyy HH:mm:ss", new CultureInfo("en-US"));
                            // Written as given, not passed through EncryptString; DAYS_MORE is
                            // read back through DecryptString at the check above.
                            strNoOfLicences = "A6A4";
                            strDaysMore = "A6A8";

                            string strSolnId = dsDetailsDS.Tables[0].Rows[i]["SOLUTION"].ToString();
                            string strActivationCodeDS = string.Empty;
                            // SOLUTION values "0" to "3" select a fixed activation code; any other
                            // value leaves the code empty, and the empty code is still written.
                            switch (strSolnId)
                            {
                                case "0":
                                    strActivationCodeDS = @"BACAB2C2B5A3A99A958774B5B8B5B3ABA4A8A7A68E89B9A7A8A4B6A59D98988875A7B6A5A8";
                                    break;
                                case "1":
                                    strActivationCodeDS = @"BACAB3B5B59D9899979C88AABAA7B4A9A594AA938D88B6A7A8A6AA9FA6989A9D73A9ABA1A2";
                                    break;
                                case "2":
                                    strActivationCodeDS = @"BACAB3C4B5B0A996A19A85B8B7A2B4B5B099A8959C89A7B5B7B3B5A2AB95938983A5A4A6A2";
                                    break;
                                case "3":
                                    strActivationCodeDS = @"BACAC1BFB59FA9A6A69D84B7AAA8B5B4A494AA91877CB6A6A9B3B49EAB9DA69888ABADB6A2";
                                    break;
                            }
                            // Disposes the previous command: on the first pass the
                            // stored-procedure command, already consumed by Fill, and later the
                            // previous row's UPDATE.
                            Cmd.Dispose();
                            // A non-numeric SOLUTION throws FormatException here, which the outer
                            // catch logs, stopping the remaining rows.
                            short shSolnId = short.Parse(strSolnId);
                            // The WHERE clause matches by SOLUTION, not by row, so rows with
                            // duplicate SOLUTION values all get the same values and are written
                            // again when the loop reaches them.
                            string strSql = "UPDATE REGISTRATION_TABLE SET STOP_DATE = @STOP_DATE, NO_OF_LICENCES = @NO_OF_LICENCES, " +
                                "ACTIVATION_CODE = @ACTIVATION_CODE, DAYS_MORE = @DAYS_MORE WHERE SOLUTION = @SOLUTION";
                            Cmd = new FbCommand(strSql, Con);
                            Cmd.CommandType = CommandType.Text;
                            Cmd.Parameters.AddWithValue("@STOP_DATE", strStopDate);
                            Cmd.Parameters.AddWithValue("@NO_OF_LICENCES", strNoOfLicences);
                            Cmd.Parameters.AddWithValue("@ACTIVATION_CODE", strActivationCodeDS);
                            Cmd.Parameters.AddWithValue("@DAYS_MORE", strDaysMore);
                            Cmd.Parameters.AddWithValue("@SOLUTION", shSolnId);
                            Cmd.ExecuteNonQuery();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(("Update details" + "Source :" + ex.Source + " " + "Message:" + ex.Message), clsLogToFile.LOGTYPE.LogError, true);
            }
            finally
            {
                // Runs whether the loop finished or failed.
                Con.Close();
            }
        }



        /// <summary>
        /// Returns DDL only. It adds the blob column that both logo procedures read and write, so
        /// it must be executed before them.
        /// </summary>
        public string CREATE_LOGOCOLUMN()
        {
            string strLogo;
            strLogo = "ALTER TABLE REGISTRATION_TABLE " +
                      " ADD CLIENT_LOGO BLOB SEGMENT SIZE 200 ";
            return (strLogo);
            
        }

        /// <summary>
        /// The procedure body reads CLIENT_LOGO from the first row the engine returns, and SUSPEND
        /// emits that single value as one result row.
        /// </summary>
        public string SPCREATE_CLIENT_LOGO_GET()
        {
            string strLogo;
            strLogo = " CREATE PROCEDURE CLIENT_LOGO_GET " + Environment.NewLine +
                      " RETURNS( CLIENTLOGO BLOB) " + Environment.NewLine +
                      " AS BEGIN " + Environment.NewLine +
                      " SELECT FIRST 1 (CLIENT_LOGO) FROM REGISTRATION_TABLE " + Environment.NewLine +
                      " INTO :CLIENTLOGO;" + Environment.NewLine +
                      " SUSPEND; " + Environment.NewLine +
                      " END; ";
            return (strLogo);

        }

        /// <summary>
        /// The UPDATE has no WHERE clause, so every registration row receives the same logo;
        /// reading any single row, as CLIENT_LOGO_GET does, returns the last logo written.
        /// </summary>
        public string SPCREATE_CLIENT_LOGO_PUT()
        {
            string strLogo;
            strLogo =  " CREATE PROCEDURE CLIENT_LOGO_PUT( LOGO BLOB ) " + Environment.NewLine +
                       " AS " + Environment.NewLine +
                       " BEGIN   " + Environment.NewLine +
                       " UPDATE REGISTRATION_TABLE SET CLIENT_LOGO = :LOGO ;" + Environment.NewLine +
                       " SUSPEND;" + Environment.NewLine +
                       " END;";
            return (strLogo);
        }
        /// <summary>
        /// Loads the "BR75" resource and, if it is an Image, writes its bytes through
        /// CLIENT_LOGO_PUT on a connection of its own. Returns 1 both when the logo is written and
        /// when the resource is not an image (nothing is stored). Returns -1 after logging any
        /// exception.
        /// </summary>
        public int INSERT_DEFAULTLOGO()
        {
            FbConnection D2connection1 = new FbConnection(objDB.Get_ConnectionString());
            D2connection1.Open();
            try
            {
                object obj = Resources.ResourceManager.GetObject("BR75");
                if (obj is System.Drawing.Image)
                {
                    System.Drawing.Image myimage = (System.Drawing.Image)obj;
                    MemoryStream mStream = new MemoryStream();
                    // RawFormat keeps the image's own encoding instead of re-encoding it to a
                    // fixed format.
                    myimage.Save(mStream, myimage.RawFormat);
                    FbCommand createCommand = new FbCommand("CLIENT_LOGO_PUT", D2connection1);
                    createCommand.CommandType = CommandType.StoredProcedure;
                    byte[] fileContent = null;
                    if (mStream != null)
                    {                        
                        fileContent = mStream.ToArray();
                    }
                    // The bytes fill the LOGO parameter of CLIENT_LOGO_PUT, which copies them into
                    // every registration row.
                    createCommand.Parameters.AddWithValue("@LOGO", fileContent);
                    createCommand.ExecuteNonQuery();                    
                }
                return 1;
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(("Insert Image :" + ex.Source + " " + "Message:" + ex.Message), clsLogToFile.LOGTYPE.LogError, true);
                return -1;
            }
            finally
            {
                D2connection1.Close();
            }
        }  

        /// <summary>
        /// Rewrites OPERATOR_PUT to insert only when no operator has the same name ignoring case,
        /// returning RET_VAL 1 on insert and 0 otherwise. New operators get zero-filled per-module
        /// operation strings, DAYS_MORE 91, and the current date for CREATED_DATE and
        /// LAST_ACCESSED.
        /// </summary>
        public string ALTER_OPERATOR_PUT()
        {
            string strCreate = "ALTER PROCEDURE OPERATOR_PUT" +
                               "(OPERATOR_NAME VARCHAR(90),OPERATOR_DESCRIPTION VARCHAR(50),OPERATOR_PASSWORD VARCHAR(256)," + Environment.NewLine +
                               " OPERATOR_PERMISSIONS INTEGER,OPERATOR_OPERATIONS VARCHAR(256),TREEVIEW_WIDTH INTEGER,ALIAS_WIDTH INTEGER,COMPUTER_WIDTH INTEGER,  IP_WIDTH INTEGER, " + Environment.NewLine +
                               " CONNECTION_WIDTH INTEGER,STATUS_WIDTH INTEGER) RETURNS ( RET_VAL INTEGER ) " + Environment.NewLine +
                               " AS " + Environment.NewLine +
                               " DECLARE VARIABLE OPCOUNT INTEGER; " + Environment.NewLine +
                               " DECLARE VARIABLE OPERATOR_OPERATIONS_CW VARCHAR(255); " + Environment.NewLine +
                               " DECLARE VARIABLE OPERATOR_OPERATIONS_AP VARCHAR(255); " + Environment.NewLine +
                               " DECLARE VARIABLE OPERATOR_OPERATIONS_BC VARCHAR(255); " + Environment.NewLine +
                               " DECLARE VARIABLE OPERATOR_OPERATIONS_BR VARCHAR(255); " + Environment.NewLine +
                               " DECLARE VARIABLE OPERATOR_OPERATIONS_PM VARCHAR(255); " + Environment.NewLine +
                               " BEGIN " + Environment.NewLine +
                               " OPERATOR_OPERATIONS_CW ='0000000'; " + Environment.NewLine +
                               " OPERATOR_OPERATIONS_AP ='000000000'; " + Environment.NewLine +
                               " OPERATOR_OPERATIONS_BC ='000000000000000000000000'; " + Environment.NewLine +
                               " OPERATOR_OPERATIONS_BR ='00000000000000000';/* ADDED ONE 0*/ " + Environment.NewLine +
                               " OPERATOR_OPERATIONS_PM ='000000'; " + Environment.NewLine +
                               " SELECT COUNT(OPERATOR_ID)  FROM OPERATOR_TABLE WHERE UPPER(OPERATOR_NAME)=UPPER(:OPERATOR_NAME)  INTO :OPCOUNT;  " + Environment.NewLine +
                               " IF (OPCOUNT=0) THEN  " + Environment.NewLine +
                               " BEGIN  " + Environment.NewLine +
                               " INSERT INTO OPERATOR_TABLE (" +
                               " OPERATOR_NAME,OPERATOR_DESCRIPTION,OPERATOR_PASSWORD,OPERATOR_PERMISSIONS,OPERATOR_OPERATIONS,TREEVIEW_WIDTH, " + Environment.NewLine +
                               " ALIAS_WIDTH, COMPUTER_WIDTH,IP_WIDTH,CONNECTION_WIDTH,STATUS_WIDTH,OPERATOR_OPERATIONS_CW,OPERATOR_OPERATIONS_AP,OPERATOR_OPERATIONS_BC, " + Environment.NewLine +
                               " OPERATOR_OPERATIONS_BR, OPERATOR_OPERATIONS_PM,CREATED_DATE,DAYS_MORE,LAST_ACCESSED ) " + Environment.NewLine +
                               " VALUES ( :OPERATOR_NAME, :OPERATOR_DESCRIPTION, :OPERATOR_PASSWORD, :OPERATOR_PERMISSIONS, :OPERATOR_OPERATIONS, :TREEVIEW_WIDTH, " + Environment.NewLine +
                               " :ALIAS_WIDTH, :COMPUTER_WIDTH, :IP_WIDTH, :CONNECTION_WIDTH, :STATUS_WIDTH, :OPERATOR_OPERATIONS_CW, :OPERATOR_OPERATIONS_AP, " + Environment.NewLine +
                               " :OPERATOR_OPERATIONS_BC, :OPERATOR_OPERATIONS_BR, :OPERATOR_OPERATIONS_PM, CURRENT_DATE, 91, CURRENT_DATE); " + Environment.NewLine +
                               " RET_VAL=1; " + Environment.NewLine +
                               " END  " + Environment.NewLine +
                               " ELSE  " + Environment.NewLine +
                               " BEGIN  " + Environment.NewLine +
                               " RET_VAL=0; " + Environment.NewLine +
                               " END " + Environment.NewLine +
                               " SUSPEND;  END; ";
            return (strCreate);
        }

        /// <summary>
        /// Adds NDAYS with default 0 to PROFILE_DETAILS_TABLE. Both profile procedure strings below
        /// reference NDAYS, so the column has to exist before they are executed.
        /// </summary>
        public string ADD_NDAYS_COLUMN()
        {
            string CreateAlterNDays;
            CreateAlterNDays = "ALTER TABLE PROFILE_DETAILS_TABLE " +
                      "ADD NDAYS INTEGER DEFAULT 0";
            return (CreateAlterNDays);
        }

        /// <summary>
        /// Rewrites the profile save procedure as an insert-or-update keyed on PROFILE_ID. PROF_ID
        /// starts at 0 and SELECT INTO leaves it unchanged when no row matches, so 0 means not
        /// found; a PROFILE_ID of 0 therefore always takes the insert branch. IDLE_TIME is stored
        /// multiplied by 60, so 5 becomes 300. NDAYS defaults to 0, so calls that pass only the
        /// earlier parameters still work.
        /// </summary>
        public string ALTERSP_PROFILE_DETAILS_PUT_BR()
        {
            string strProfileDetails = " ALTER PROCEDURE PROFILE_DETAILS_PUT_BR (PROFILE_ID INTEGER,REPORT_TYPE SMALLINT," + Environment.NewLine +
                                       " TOP_COUNT INTEGER,REPORT_MODE SMALLINT,SORT_BY SMALLINT,ORDER_TYPE SMALLINT,IDLE_TIME_STATUS SMALLINT," + Environment.NewLine +
                                       " DISPLAY_IDLETIME_URLS SMALLINT,IDLE_TIME INTEGER,REPORT_PERIOD SMALLINT,START_DATE DATE,END_DATE DATE,TIME_SPAN VARCHAR(255)," + Environment.NewLine +
                                       " SPECIFIC_URL_TYPE SMALLINT,OMIT_DATA SMALLINT,CATEGORY_TYPE SMALLINT,NDAYS INTEGER DEFAULT '0')" + Environment.NewLine +
                                       " AS " + Environment.NewLine +
                                       " DECLARE VARIABLE PROF_ID INTEGER;" + Environment.NewLine +
                                       " BEGIN" + Environment.NewLine +
                                       " PROF_ID = 0;" + Environment.NewLine +
                                       " SELECT PROFILE_ID FROM PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO :PROF_ID;" + Environment.NewLine +
                                       " IF (PROF_ID = 0) THEN" + Environment.NewLine +
                                       " BEGIN" + Environment.NewLine +
                                       " INSERT INTO PROFILE_DETAILS_TABLE (PROFILE_ID, REPORT_TYPE, TOP_COUNT,REPORT_MODE,  SORT_BY, ORDER_TYPE, IDLE_TIME_STATUS," + Environment.NewLine +
                                       " DISPLAY_IDLETIME_URLS,IDLETIME, REPORT_PERIOD, START_DATE, END_DATE, TIMESPAN,SPECIFIC_URL_TYPE,OMIT_DATA,CATEGORY_TYPE,NDAYS) VALUES (:PROFILE_ID, :REPORT_TYPE, :TOP_COUNT,:REPORT_MODE," + Environment.NewLine +
                                       " :SORT_BY, :ORDER_TYPE, :IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS, :IDLE_TIME * 60, :REPORT_PERIOD, :START_DATE, :END_DATE, :TIME_SPAN,:SPECIFIC_URL_TYPE,:OMIT_DATA,:CATEGORY_TYPE,:NDAYS);" + Environment.NewLine +
                                       " END " + Environment.NewLine +
                                       " ELSE" + Environment.NewLine +
                                       " BEGIN" + Environment.NewLine +
                                       " UPDATE PROFILE_DETAILS_TABLE SET REPORT_TYPE = :REPORT_TYPE, TOP_COUNT = :TOP_COUNT," + Environment.NewLine +
                                       " REPORT_MODE=:REPORT_MODE,SORT_BY = :SORT_BY, ORDER_TYPE = :ORDER_TYPE, IDLE_TIME_STATUS = :IDLE_TIME_STATUS," + Environment.NewLine +
                                       " DISPLAY_IDLETIME_URLS= :DISPLAY_IDLETIME_URLS,IDLETIME = :IDLE_TIME * 60," + Environment.NewLine +
                                       " REPORT_PERIOD = :REPORT_PERIOD, START_DATE = :START_DATE, END_DATE = :END_DATE, TIMESPAN = :TIME_SPAN, SPECIFIC_URL_TYPE=:SPECIFIC_URL_TYPE,OMIT_DATA=:OMIT_DATA,CATEGORY_TYPE=:CATEGORY_TYPE, NDAYS=:NDAYS " + Environment.NewLine +
                                       " WHERE PROFILE_ID = :PROF_ID;" + Environment.NewLine +
                                       " END" + Environment.NewLine +
                                       " SUSPEND;" + Environment.NewLine +
                                       " END;";
            return (strProfileDetails);

        }

        /// <summary>
        /// Rewrites PROFILE_GET_DETAILS_BR to also return NDAYS. IDLETIME is divided by 60 on the
        /// way out, undoing the multiplication in the save procedure, so 300 comes back as 5. FOR
        /// SELECT with SUSPEND emits one result row per matching profile row.
        /// </summary>
        public string ALTERSP_PROFILE_DETAILS_GET_BR()
        {
            string strProfileDetails = " ALTER PROCEDURE PROFILE_GET_DETAILS_BR" +
                                       "(PROFILE_ID INTEGER) " + Environment.NewLine +
                                       " RETURNS " +
                                       "(REPORT_TYPE SMALLINT,TOP_COUNT INTEGER,REPORT_MODE SMALLINT,SORT_BY SMALLINT,ORDER_TYPE SMALLINT,IDLE_TIME_STATUS SMALLINT, " + Environment.NewLine +
                                       " DISPLAY_IDLETIME_URLS SMALLINT,IDLE_TIME INTEGER,REPORT_PERIOD SMALLINT,START_DATE DATE,END_DATE DATE,TIME_SPAN VARCHAR(255), " + Environment.NewLine +
                                       " SPECIFIC_URL_TYPE SMALLINT,OMIT_DATA SMALLINT,CATEGORY_TYPE SMALLINT,NDAYS INTEGER) " + Environment.NewLine +
                                       " AS " + Environment.NewLine +
                                       " BEGIN " + Environment.NewLine +
                                       " FOR SELECT REPORT_TYPE,TOP_COUNT,REPORT_MODE,SORT_BY,ORDER_TYPE,IDLE_TIME_STATUS,DISPLAY_IDLETIME_URLS,IDLETIME / 60,REPORT_PERIOD, " + Environment.NewLine +
                                       " START_DATE,END_DATE,TIMESPAN,SPECIFIC_URL_TYPE,OMIT_DATA,CATEGORY_TYPE,NDAYS FROM PROFILE_DETAILS_TABLE WHERE PROFILE_ID = :PROFILE_ID INTO " + Environment.NewLine +
                                       " :REPORT_TYPE,:TOP_COUNT,:REPORT_MODE,:SORT_BY,:ORDER_TYPE,:IDLE_TIME_STATUS,:DISPLAY_IDLETIME_URLS,:IDLE_TIME,:REPORT_PERIOD, " + Environment.NewLine +
                                       " :START_DATE,:END_DATE,  :TIME_SPAN,:SPECIFIC_URL_TYPE,:OMIT_DATA,:CATEGORY_TYPE,:NDAYS " + Environment.NewLine +
                                       " DO " + Environment.NewLine +
                                       " BEGIN " + Environment.NewLine +
                                       " SUSPEND; " + Environment.NewLine +
                                       " END " + Environment.NewLine +
                                       " END; ";
            return (strProfileDetails);
        }
    }
}
