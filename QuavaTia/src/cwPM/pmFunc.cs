/*
 * Handles server-side power-management commands for client computers. It parses console requests,
 * reads group and computer settings through stored procedures, and sends commands to clients
 * through Config.g_objData.sendToClient, each tagged "CWPM". Every outgoing command is a run of
 * fields bounded by Chr(11), starting with "CWPM" and a three-letter code: SHT, SHO, LCK or APP.
 * Scheduled actions need SetNextScheduleTime to store the next time in Config.g_shtTimeSet before
 * ProcessShutdownSchedules hands that time to a worker thread running ProcessShutdown(object).
 * RefreshPM resends one computer's shutdown options, lock state and advanced policies, and most
 * methods log errors to file and return defaults instead of throwing.
 */
using System;
using System.Data;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.VisualBasic;


namespace QuavaTia.cwPM
{
    /// <summary>
    /// Holds no fields. Each call creates its own cwDB and obviTor objects and drops them
    /// afterwards, so calls share state only through the static Config members they read and write,
    /// such as Config.g_shtTimeSet.
    /// </summary>
    public class pmFunc
    {

        //***************************************************
        //* Function  : getShutDownOptionDetails
        //* Parameters: Group ID
        //* Returns   : DataTable
        //* Purpose   : to get shutdown message, interval
        //***************************************************
        private DataTable getShutDownOptionDetails(int intGroupID)
        {
            // Runs GROUP_SHT_GET_DETAILS_PM for one group and returns its rows, from which callers
            // read ENABLE_SHT_MSG, SHUTDOWN_MESSAGE and SHUTDOWN_INTERVAL. A failure is logged and
            // then rethrown, so the caller's own catch ends its work before any command is sent.
            DataTable tblShtDetails = default(DataTable);
            cwDB objDB = default(cwDB);
            obviTor objTable = default(obviTor);

            try
            {
                objDB = new cwDB();
                objTable = new obviTor();


                // The group ID goes to the procedure as text, as with every InsertParam call in
                // this class.
                objTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));

                tblShtDetails = objDB.SearchStoredProcedureDataTable("GROUP_SHT_GET_DETAILS_PM", objTable);
            }

            catch (System.Exception ex)
            {
                tblShtDetails = null;

                // Each log entry starts with the exception's HRESULT from
                // Marshal.GetHRForException, followed by the message and the stack trace.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;

            }
            finally
            {
                objDB = null;
                objTable = null;

            }

            return tblShtDetails;
        }

        //***************************************************
        //* Procedure : ProcessShutdown
        //* Parameters: Advanced Command with InfoDelimiter
        //* Purpose   : to set the options for 
        //*           : manual shut down             
        //***************************************************
        public void ProcessShutdown(string strData)
        {
            // Handles a manual shutdown request from the console. Fields are read by position with
            // getDataAt: 3 and 4 for the IDs, 6 for the user name, 7 for the option and 8 for the
            // interval. The command goes either to one connected computer or to every computer of
            // a group. Any parse or lookup failure is logged and ends the method.
            string strComputerId = null;
            string strGroupID = null;
            string strComputerName = null;
            string strUserName = null;
            string strCommand = "";
            string strOption = "";
            string strInterval = "";
            int intComputerId = 0;
            int intGroupID = 0;
            int intInterval = 0;
            DataTable tblPcs = null;


            try
            {
                strComputerId = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
                strGroupID = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
                Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
                strUserName = Strings.Trim(Config.g_objData.getDataAt(strData, 6));
                strOption = Strings.Trim(Config.g_objData.getDataAt(strData, 7));
                strInterval = Strings.Trim(Config.g_objData.getDataAt(strData, 8));
                // The value from field 3 becomes the group ID and the value from field 4 the
                // computer ID. A non-numeric value in either throws, so the method ends in the
                // catch before anything is sent.
                intGroupID = Convert.ToInt32(strComputerId);
                intComputerId = Convert.ToInt32(strGroupID);

                // This base command is used when the option is neither "1" nor "2". It carries
                // only the user name after "SHT", with no option field. Chr(11) is the
                // vertical-tab character and bounds every field, so the string both starts and
                // ends with it.
                strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + strUserName + Strings.Chr(11);

                // Option "1" appends the option itself and no interval.
                if (strOption == "1")
                {
                    strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + strUserName + Strings.Chr(11) + strOption + Strings.Chr(11);
                } // For shut down

                else if (strOption == "2")
                {
                    // Option "2" needs a numeric interval in field 8, which is multiplied by 60
                    // before sending. An interval of 5 becomes 300, giving
                    // Chr(11)+"CWPM"+Chr(11)+"SHT"+Chr(11)+user+Chr(11)+"2"+Chr(11)+"300"+Chr(11).
                    // A blank or non-numeric interval throws, and nothing is sent.
                    intInterval = Convert.ToInt32(strInterval);
                    intInterval = intInterval * 60;

                    strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + strUserName + Strings.Chr(11) + strOption + Strings.Chr(11) + intInterval + Strings.Chr(11);
                }  // For quick shut down

                // A non-zero computer ID targets only that computer, and only when
                // GetConnectedComputerName returns a non-empty name. An ID of 0 sends the same
                // command to every computer listed for the group.
                if (intComputerId != 0)
                {
                    strComputerName = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(Convert.ToString(intComputerId)));

                    if (string.IsNullOrEmpty(strComputerName) == false)
                    {
                        Config.g_objData.sendToClient(strComputerName, strCommand, "CWPM");
                    }
                }
                else
                {
                    // GetAllGroupComputerNames returns rows with a COMPUTERNAME column. Every row
                    // gets the identical command string built above.
                    tblPcs = Config.g_objCompUser.GetAllGroupComputerNames(Convert.ToString(intGroupID));

                    for (int intI = 0; intI < tblPcs.Rows.Count; intI++)
                    {
                        strComputerName = Convert.ToString(tblPcs.Rows[intI]["COMPUTERNAME"]);
                        Config.g_objData.sendToClient(strComputerName, strCommand, "CWPM");
                    }
                    tblPcs = null;
                }
            }

            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tblPcs = null;
            }
        }

        //***************************************************
        //* Procedure : ProcessShutdownOptions
        //* Parameters: Advanced Command with InfoDelimiter
        //* Purpose   : to set the options for 
        //*           : manual shut down             
        //***************************************************
        public void ProcessShutdownOptions(string strData)
        {
            // Pushes a group's shutdown option settings to all of its computers as an "SHO"
            // command. The group ID comes from field 3 of the console data. If
            // getShutDownOptionDetails throws, the exception is caught and logged here, and
            // nothing is sent.
            string strComputerId = "";
            string strGroupID = "";
            string strCommand = "";
            int intGroupID = 0;
            DataTable tblPcs = null;
            DataTable dtblShutDown = null;


            try
            {
                strComputerId = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
                strGroupID = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
                Convert.ToInt32(Config.g_objData.getDataAt(strData, 5));
                intGroupID = Convert.ToInt32(strComputerId);
                Convert.ToInt32(strGroupID);

                // Each option row adds three fields in fixed order: ENABLE_SHT_MSG,
                // SHUTDOWN_MESSAGE and SHUTDOWN_INTERVAL. With one row of 1, message M and 30, the
                // command is
                // Chr(11)+"CWPM"+Chr(11)+"SHO"+Chr(11)+"1"+Chr(11)+"M"+Chr(11)+"30"+Chr(11). With
                // no rows, only the header is sent.
                strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHO" + Strings.Chr(11);

                dtblShutDown = getShutDownOptionDetails(intGroupID);

                for (int intI = 0; intI < dtblShutDown.Rows.Count; intI++)
                {
                    strCommand = strCommand + dtblShutDown.Rows[intI]["ENABLE_SHT_MSG"] + Strings.Chr(11);
                    strCommand = strCommand + dtblShutDown.Rows[intI]["SHUTDOWN_MESSAGE"] + Strings.Chr(11);
                    strCommand = strCommand + dtblShutDown.Rows[intI]["SHUTDOWN_INTERVAL"] + Strings.Chr(11);
                }
                dtblShutDown = null;


                // Sending starts only after the whole command is built, so every computer of the
                // group receives the same string.
                tblPcs = Config.g_objCompUser.GetAllGroupComputerNames(Convert.ToString(intGroupID));
                for (int intI = 0; intI < tblPcs.Rows.Count; intI++)
                {
                    string strComputerName = Convert.ToString(tblPcs.Rows[intI]["COMPUTERNAME"]);
                    Config.g_objData.sendToClient(strComputerName, strCommand, "CWPM");
                }
                tblPcs = null;
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                dtblShutDown = null;
                tblPcs = null;
            }
        }

        //***************************************************
        //* Procedure : ProcessCommandWOL
        //* Parameters: Advanced Command with InfoDelimiter
        //* Purpose   : to Wake computer from hibernation             
        //***************************************************
        public void ProcessCommandWOL(string strData)
        {
            // Wakes computers on request. Field 3 is parsed into the group ID and field 4 into the
            // computer ID. A non-zero computer ID wakes that one computer by its stored MAC
            // address, while 0 wakes the whole group through GetWOLforGroup. Errors, including one
            // rethrown by WOL, are logged here.
            string strComputerId = null;
            string strGroupID = null;
            string strMacId = "";
            int intComputerId = 0;
            int intGroupID = 0;

            try
            {
                strComputerId = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
                strGroupID = Strings.Trim(Config.g_objData.getDataAt(strData, 4));
                intGroupID = Convert.ToInt32(strComputerId);
                intComputerId = Convert.ToInt32(strGroupID);

                if ((intComputerId != 0))
                {
                    // GetComputerMAC returns an empty string when the lookup yields nothing or
                    // fails, and an empty result skips the wake.
                    strMacId = GetComputerMAC(Convert.ToString(intComputerId));

                    if (string.IsNullOrEmpty(strMacId) == false)
                    {
                        WOL(strMacId);
                    }
                }
                else
                {
                    GetWOLforGroup(intGroupID);
                }
            }

            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        //***************************************************
        //* Procedure : GetWOLforGroup
        //* Parameters: 
        //* Purpose   : to send WOL command to group computers
        //***************************************************
        private void GetWOLforGroup(int intGroup)
        {
            // Fetches the group's computers with solution value 3. It sends a wake packet to each
            // one that has a MAC address and whose CONNECTION_STATUS is not 1. Because WOL
            // rethrows, a failure for one computer jumps to the catch here, and the remaining
            // computers in the table are not woken.
            DataTable tblPC = null;
            int intConnStatus = 0;
            string strMac = null;

            try
            {
                // getComputersOfTheGroup returns null on a database error. The Rows access then
                // throws, and the catch below logs it.
                tblPC = getComputersOfTheGroup(intGroup, 3);
                for (int intI = 0; intI < tblPC.Rows.Count; intI++)
                {
                    strMac = Convert.ToString(tblPC.Rows[intI]["MAC_ADDRESS"]);
                    intConnStatus = Convert.ToInt32(tblPC.Rows[intI]["CONNECTION_STATUS"]);
                    // Both tests are evaluated. A row gets a packet only when its MAC is non-empty
                    // and its status differs from 1, so statuses 0 and 2 both qualify.
                    if (string.IsNullOrEmpty(strMac) == false & intConnStatus != 1)
                    {
                        WOL(strMac);

                    }
                }
                tblPC = null;
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tblPC = null;
            }
        }

        //***************************************************
        //* Function  : GetComputerMAC
        //* Parameters: pc id string
        //* Returns   : MAC Address string
        //* Purpose   : to get MAC address of the given PC ID
        //***************************************************
        private string GetComputerMAC(string strComputerID)
        {
            // Returns the scalar from COMPUTER_GET_MACID_PM as a string. Convert.ToString turns
            // both a null result and DBNull into an empty string, and a failure leaves the initial
            // empty string. Callers therefore only need to test for empty.
            string strDataToBeUpdated = "";
            cwDB objDB = default(cwDB);
            obviTor objTable = default(obviTor);

            try
            {
                objDB = new cwDB();
                objTable = new obviTor();

                objTable.InsertParam("@GROUP_ID", strComputerID);
                strDataToBeUpdated = Convert.ToString(objDB.ExecuteStoredProcedureScalar("COMPUTER_GET_MACID_PM", objTable));
            }

            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objTable = null;
            }

            return strDataToBeUpdated;
        }

        //***************************************************
        //* Procedure : WOL
        //* Parameters: MAC Address
        //* Purpose   : Magic Packet for WOL communication              
        //***************************************************
        private static void WOL(string strMacId)
        {
            // Builds an mpacket from the MAC text and calls WakeUp on it. Any failure is logged
            // here and rethrown, so the caller's catch logs it again and decides what happens
            // next.
            mpacket in_pct = null;

            try
            {
                in_pct = new mpacket(strMacId);
                in_pct.WakeUp();
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
        }

        //***************************************************
        //* Function  : getComputersOfTheGroup
        //* Parameters: Group ID and Sorted or not 
        //*             and Solution type
        //* Datatable : Pc IDs. Mac address of the computers 
        //*             in that group.
        //* Purpose   : to get Mac Address for WOL 
        //***************************************************
        private DataTable getComputersOfTheGroup(int intGroupID, int intSolution)
        {
            // Runs COMPUTERS_GET_GROUP with the group ID, @SORTED fixed at 0 and the given
            // solution value. GetWOLforGroup reads MAC_ADDRESS and CONNECTION_STATUS from the
            // result. Errors are logged and return null instead of being thrown.
            DataTable tblPC = default(DataTable);
            cwDB objDB = default(cwDB);
            obviTor objTable = default(obviTor);

            try
            {
                objDB = new cwDB();
                objTable = new obviTor();

                objTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                objTable.InsertParam("@SORTED", Convert.ToString(0));
                objTable.InsertParam("@SOLUTION", Convert.ToString(intSolution));

                tblPC = objDB.SearchStoredProcedureDataTable("COMPUTERS_GET_GROUP", objTable);
            }

            catch (System.Exception ex)
            {
                tblPC = null;

                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);

            }
            finally
            {
                objDB = null;
                objTable = null;

            }

            return tblPC;

        }

        /// <summary>
        /// Stores the next scheduled time in the shared Config.g_shtTimeSet, the value
        /// ProcessShutdownSchedules later passes to its worker thread. It must run first, or that
        /// thread matches schedules against whatever time was stored before. When the procedure
        /// returns DBNull, DateTime.MinValue is stored.
        /// </summary>
        public void SetNextScheduleTime()
        {
            try
            {
                DateTime scheduleTime = getShutdownSchedulerTime();
                Config.g_shtTimeSet = scheduleTime;
            }
            catch (FormatException e)
            {
                throw e;
            }
        }

        public DateTime getShutdownSchedulerTime()
        {

            // Reads the next event time from SHUTDOWN_GET_NEXT_SCH_TIME_PM. The obviTor passed
            // holds no parameters. A DBNull result leaves the return value at DateTime.MinValue.
            DateTime nextEventDateTime = DateTime.MinValue;
            object nxtEventTimeObj = null;
            cwDB objDb = default(cwDB);
            obviTor objTbl = default(obviTor);

            try
            {
                objDb = new cwDB();
                objTbl = new obviTor();

                nxtEventTimeObj = objDb.ExecuteStoredProcedureScalar("SHUTDOWN_GET_NEXT_SCH_TIME_PM", objTbl);

                if (nxtEventTimeObj != DBNull.Value)
                {
                    // The cast needs the scalar to be a boxed DateTime. Any other type throws
                    // InvalidCastException, which this method's catch does not handle, so it
                    // reaches the caller.
                    nextEventDateTime = (DateTime)nxtEventTimeObj;
                }
            }
            catch (FormatException e)
            {
                throw e;
            }
            finally
            {
                objDb = null;
                objTbl = null;
            }

            return nextEventDateTime;

        }

        /// <summary>
        /// Runs the schedules due at the given time on the worker thread started by
        /// ProcessShutdownSchedules, which is why the parameter is object. A row acts only when
        /// ENABLE_SHT_SCH is 1. A DAILY_WEEKLY of 1 fires on every run; any other value fires only
        /// when today's bit from GetWeekDayEq is set in WEEKDAYS. SCHEDULER_TYPE picks shutdown,
        /// wake, sleep, hibernate or logoff for the row's group. An exception in one row is logged
        /// and ends the loop, so later rows are skipped for this run.
        /// </summary>
        public void ProcessShutdown(object dtSchTime)
        {
            DataTable tblSchedule = null;
            DataTable dtblShutDown = null;
            int intGrpId = 0;
            int intWeekly = 0;
            int intWeekDays = 0;
            int intRadioOption = 0;
            int intSchEnabled = 0;
            int intSchIdle = 0;
            string strCommand = null;
            try
            {
                // The argument is the DateTime boxed by Thread.Start. Its hour and minute select
                // the schedule rows.
                tblSchedule = getShtSchedules(Convert.ToDateTime(dtSchTime));
                for (int intI = 0; intI < tblSchedule.Rows.Count; intI++)
                {
                    intGrpId = Convert.ToInt32(tblSchedule.Rows[intI]["GROUP_ID"]);
                    intWeekly = Convert.ToInt32(tblSchedule.Rows[intI]["DAILY_WEEKLY"]);
                    if (intWeekly == 2)
                    {
                        // WEEKDAYS is read only for weekly rows. It is a bit mask that is ANDed
                        // with GetWeekDayEq.
                        intWeekDays = Convert.ToInt32(tblSchedule.Rows[intI]["WEEKDAYS"]);
                    }
                    intRadioOption = Convert.ToInt32(tblSchedule.Rows[intI]["SCHEDULER_TYPE"]);
                    intSchEnabled = Convert.ToInt32(tblSchedule.Rows[intI]["ENABLE_SHT_SCH"]);
                    // A blank or DBNull SCH_IDLETIME counts as 0. Otherwise the value is parsed
                    // and multiplied by 60, so 10 becomes 600. A positive result selects the idle
                    // form of the shutdown command below.
                    intSchIdle = Convert.ToInt32(tblSchedule.Rows[intI]["SCH_IDLETIME"].ToString().Trim() == string.Empty ? "0" : tblSchedule.Rows[intI]["SCH_IDLETIME"].ToString());
                    intSchIdle = intSchIdle * 60;

                    // Rows whose ENABLE_SHT_SCH is not 1 are skipped entirely, wake-up included.
                    if (intSchEnabled == 1)
                    {
                        if (intWeekly == 1)
                        {
                            if ((intRadioOption == 1))
                            {
                                if (intSchIdle > 0)
                                {
                                    // A scheduled shutdown puts "1" where a manual shutdown puts
                                    // the user name, then "2" and the idle time. With idle 600 the
                                    // command is
                                    // Chr(11)+"CWPM"+Chr(11)+"SHT"+Chr(11)+"1"+Chr(11)+"2"+Chr(11)+"600"+Chr(11).
                                    strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + "1" + Strings.Chr(11) + "2" + Strings.Chr(11) + intSchIdle.ToString() + Strings.Chr(11);
                                }
                                else
                                {
                                    // With no idle time, the option field is "1" and no interval
                                    // follows.
                                    strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + "1" + Strings.Chr(11) + "1" + Strings.Chr(11);
                                }

                                // The group's message and interval are appended after the option
                                // fields. ENABLE_SHT_MSG is not sent here, unlike in the "SHO"
                                // command. If this lookup throws, the outer catch logs it, and no
                                // command goes out for this row or any later row.
                                dtblShutDown = getShutDownOptionDetails(intGrpId);
                                for (int intJ = 0; intJ < dtblShutDown.Rows.Count; intJ++)
                                {
                                    strCommand = strCommand + dtblShutDown.Rows[intJ]["SHUTDOWN_MESSAGE"] + Strings.Chr(11);
                                    strCommand = strCommand + dtblShutDown.Rows[intJ]["SHUTDOWN_INTERVAL"] + Strings.Chr(11);
                                }
                                dtblShutDown = null;

                                sendToGroupComputers(intGrpId, strCommand);

                            } // For shut down

                            else if ((intRadioOption == 2)) // For wake up
                            {
                                // Waking goes through GetWOLforGroup, which works by MAC address
                                // and does not send a CWPM command.
                                GetWOLforGroup(intGrpId);
                            }

                            else if ((intRadioOption == 3)) //for sleep
                            {
                                // Sleep, hibernate and logoff send only their code after "SHT",
                                // with no message or interval.
                                strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + "3" + Strings.Chr(11);
                                sendToGroupComputers(intGrpId, strCommand);
                            }

                            else if ((intRadioOption == 4)) //for hibernate
                            {
                                strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + "4" + Strings.Chr(11);
                                sendToGroupComputers(intGrpId, strCommand);
                            }

                            else if ((intRadioOption == 5)) //for logoff
                            {
                                strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + "5" + Strings.Chr(11);
                                sendToGroupComputers(intGrpId, strCommand);
                            }
                        }
                        else if (Convert.ToBoolean(GetWeekDayEq() & intWeekDays))
                        {
                            // Sends the same commands as the daily branch. For example, WEEKDAYS
                            // 62 is 2+4+8+16+32, Monday to Friday. On a Monday, GetWeekDayEq gives
                            // 2 and 2 & 62 = 2, so the row fires; on a Saturday, 64 & 62 = 0 and
                            // the row is skipped.
                            if ((intRadioOption == 1)) // For shut down
                            {
                                if (intSchIdle > 0)
                                {
                                    strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + "1" + Strings.Chr(11) + "2" + Strings.Chr(11) + intSchIdle.ToString() + Strings.Chr(11);
                                }
                                else
                                {
                                    strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + "1" + Strings.Chr(11) + "1" + Strings.Chr(11);
                                }

                                dtblShutDown = getShutDownOptionDetails(intGrpId);
                                for (int intJ = 0; intJ < dtblShutDown.Rows.Count; intJ++)
                                {
                                    strCommand = strCommand + dtblShutDown.Rows[intJ]["SHUTDOWN_MESSAGE"] + Strings.Chr(11);
                                    strCommand = strCommand + dtblShutDown.Rows[intJ]["SHUTDOWN_INTERVAL"] + Strings.Chr(11);
                                }
                                dtblShutDown = null;

                                sendToGroupComputers(intGrpId, strCommand);

                            } // For shut down

                            else if ((intRadioOption == 2)) // For wake up
                            {
                                GetWOLforGroup(intGrpId);
                            }

                            else if ((intRadioOption == 3)) //for sleep
                            {
                                strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + "3" + Strings.Chr(11);
                                sendToGroupComputers(intGrpId, strCommand);
                            }

                            else if ((intRadioOption == 4)) //for hibernate
                            {
                                strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + "4" + Strings.Chr(11);
                                sendToGroupComputers(intGrpId, strCommand);
                            }

                            else if ((intRadioOption == 5)) //for logoff
                            {
                                strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHT" + Strings.Chr(11) + "5" + Strings.Chr(11);
                                sendToGroupComputers(intGrpId, strCommand);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tblSchedule = null;
                dtblShutDown = null;
            }

        }

        /// <summary>
        /// Sends one command to every computer returned by GetGroupComputerNamesOnly for the group.
        /// This list is read from a COMPUTER_NAME column, while GetAllGroupComputerNames results
        /// elsewhere in this class use COMPUTERNAME. A failure on one computer is logged and stops
        /// the rest of the loop.
        /// </summary>
        private void sendToGroupComputers(int intGroupID, string strCommand)
        {
            DataTable tblPcs = null;
            string strComputerName = "";
            try
            {
                tblPcs = Config.g_objCompUser.GetGroupComputerNamesOnly(Convert.ToString(intGroupID));
                for (int i = 0; i < tblPcs.Rows.Count; i++)
                {
                    strComputerName = Convert.ToString(tblPcs.Rows[i]["COMPUTER_NAME"]);
                    Config.g_objData.sendToClient(strComputerName, strCommand, "CWPM");
                }
                tblPcs = null;
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tblPcs = null;
            }
        }

        //***************************************************
        //* Function  : GetWeekDayEq 
        //* Returns   : Int - Week days equivalent integer value. 
        //* Purpose   : For Shutdown, wakeup and alert.
        //***************************************************
        private int GetWeekDayEq()
        {
            // Maps today's day, taken from the local clock through DateTime.Now, to one bit:
            // Sunday 1, Monday 2, doubling up to Saturday 64. A mask covering all seven days is
            // therefore 127. Every DayOfWeek value has a case, so the result is never 0.
            int intWeekDay = 0;
            try
            {
                DateTime mDate = DateTime.Now;
                switch (mDate.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        intWeekDay = 2;
                        break;
                    case DayOfWeek.Tuesday:
                        intWeekDay = 4;
                        break;
                    case DayOfWeek.Wednesday:
                        intWeekDay = 8;
                        break;
                    case DayOfWeek.Thursday:
                        intWeekDay = 16;
                        break;
                    case DayOfWeek.Friday:
                        intWeekDay = 32;
                        break;
                    case DayOfWeek.Saturday:
                        intWeekDay = 64;
                        break;
                    case DayOfWeek.Sunday:
                        intWeekDay = 1;
                        break;
                }
            }
            catch (FormatException e)
            {
                throw e;
            }
            return intWeekDay;
        }

        /// <summary>
        /// Returns the schedule rows whose time matches. ProcessShutdown reads GROUP_ID,
        /// DAILY_WEEKLY, WEEKDAYS, SCHEDULER_TYPE, ENABLE_SHT_SCH and SCH_IDLETIME from them. A
        /// failure is logged and returns null, which makes the caller's loop throw into its own
        /// catch.
        /// </summary>
        private DataTable getShtSchedules(DateTime dtschTime)
        {

            DataTable tblSch = default(DataTable);
            cwDB objDB = default(cwDB);
            obviTor objTable = default(obviTor);

            try
            {
                objDB = new cwDB();
                objTable = new obviTor();
                // The time is matched as 24-hour text, which the procedure casts to a TIME, so
                // only hour and minute take part. Seconds and date are dropped.
                objTable.InsertParam("@SCH_TIME", dtschTime.ToString("HH:mm", System.Globalization.CultureInfo.InvariantCulture));


                tblSch = objDB.SearchStoredProcedureDataTable("SHUTDOWN_GET_SCHEDULER_PM", objTable);
            }

            catch (System.Exception ex)
            {
                tblSch = null;

                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);

            }
            finally
            {
                objDB = null;
                objTable = null;

            }

            return tblSch;

        }

        /// <summary>
        /// Starts a new thread running ProcessShutdown(object) and returns at once. The value of
        /// Config.g_shtTimeSet is boxed when Start is called, so a later SetNextScheduleTime does
        /// not change the time this run uses. The thread is a foreground thread by default. Errors
        /// inside it are logged by ProcessShutdown and are not raised here.
        /// </summary>
        public void ProcessShutdownSchedules()
        {
            try
            {
                Thread thrd = new Thread(new ParameterizedThreadStart(this.ProcessShutdown));
                thrd.Start(Config.g_shtTimeSet);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //***************************************************
        //* Procedure : ProcessLock
        //* Parameters: Advanced Command with InfoDelimiter
        //* Purpose   : to LockCustomuiPc and 
        //*           : LockCustomPc policy             
        //***************************************************
        public void ProcessLock(string strData, ref Socket sktConsole)
        {
            // Handles a lock request from the console: field 3 is the computer's object ID, field
            // 4 the numeric lock type and field 5 a message carried in the command. The lock type
            // is saved with POWER_PUT_LOCK before anything is sent. A computer whose connected
            // name is empty therefore still gets the lock later, through RefreshPM.
            string strObjectID = "";
            string strComputerName = "";
            string strCommand = "";
            string strMessage = "";
            int intComputerSideObjId = 0;
            int intLockType = 0;
            try
            {
                strObjectID = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
                intLockType = Convert.ToInt32(Strings.Trim(Config.g_objData.getDataAt(strData, 4)));
                strMessage = Strings.Trim(Config.g_objData.getDataAt(strData, 5));
                intComputerSideObjId = Convert.ToInt32(strObjectID);

                // Only single-PC locks are handled. An object ID of 0 sends nothing. The lock state
                // is kept for the computer (object type 1, as getComputerLock reads it).
                if (intComputerSideObjId != 0)
                {
                    // A failed write throws, and the catch logs it before any command is built or
                    // sent.
                    obviTor objTable = new obviTor();
                    objTable.InsertParam("@OBJECT_ID", Convert.ToString(intComputerSideObjId));
                    objTable.InsertParam("@OBJECT_TYPE", "1");
                    objTable.InsertParam("@ENABLE_LOCK", Convert.ToString(intLockType));
                    new cwDB().ExecuteStoredProcedure("POWER_PUT_LOCK", objTable);
                    // The command layout is "LCK", then the lock type, then the message. Type 1
                    // with message M gives
                    // Chr(11)+"CWPM"+Chr(11)+"LCK"+Chr(11)+"1"+Chr(11)+"M"+Chr(11).
                    strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "LCK" + Strings.Chr(11) + intLockType + Strings.Chr(11) + strMessage + Strings.Chr(11);
                    strComputerName = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(Convert.ToString(intComputerSideObjId)));

                    if (string.IsNullOrEmpty(strComputerName) == false)
                    {
                        Config.g_objData.sendToClient(strComputerName, strCommand, "CWPM");
                    }
                }
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        //***************************************************
        //* Function  : getEnablePowerPolicy
        //* Parameters: Group ID
        //* Returns   : Integer
        //* Purpose   : to get enable new power policy value 
        //*           : from group policy table
        //***************************************************
        public int getEnablePowerPolicy(int intGroupID)
        {
            // Returns the group's flag from GROUP_GET_POWER_POLICY_PM, which callers treat as
            // enabled when it is 1. A null scalar converts to 0. A DBNull or any other failure is
            // logged and also gives 0, so a failed lookup reads as disabled.
            int intEnableNewPowerPolicy = 0;
            cwDB objDB = default(cwDB);
            obviTor objTable = default(obviTor);

            try
            {
                objDB = new cwDB();
                objTable = new obviTor();

                objTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                intEnableNewPowerPolicy = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("GROUP_GET_POWER_POLICY_PM", objTable));
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objTable = null;
            }

            return intEnableNewPowerPolicy;
        }

        //***************************************************
        //* Function  : getAdvancedPowerPolicies
        //* Parameters: Group ID
        //* Returns   : Datatable
        //* Purpose   : to get new power policy details from 
        //*           : group, corresponding to 
        //*           : group id sent by console.
        //***************************************************
        public DataTable getAdvancedPowerPolicies(int intGroupID)
        {

            // Runs POWER_POLICY_GET_TABLE for the group. Only a FormatException is caught here,
            // and it leads to a null result. Other exceptions reach the caller, whose catch logs
            // them and ends the send.
            DataTable tblAdvancedPolicies = null;
            cwDB objDB = default(cwDB);
            obviTor objTable = default(obviTor);

            try
            {
                objDB = new cwDB();
                objTable = new obviTor();

                objTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                tblAdvancedPolicies = objDB.SearchStoredProcedureDataTable("POWER_POLICY_GET_TABLE", objTable);
            }
            catch (FormatException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objTable = null;
            }

            return tblAdvancedPolicies;
        }

        //***************************************************
        //* Function  : getPowerApplicationList
        //* Parameters: Group ID
        //* Returns   : Datatable
        //* Purpose   : to get exe's list from power exe table, 
        //*           : corresponding to group id sent by console.
        //***************************************************
        public DataTable getPowerApplicationList(int intGroupID)
        {
            // Runs POWER_GET_EXES_PM for the group, and callers read APP_NAME from its rows. As in
            // getAdvancedPowerPolicies, only a FormatException is caught and returns null, while
            // any other exception goes to the caller.
            DataTable tblApplicationList = null;
            cwDB objDB = default(cwDB);
            obviTor objTable = default(obviTor);

            try
            {
                objDB = new cwDB();
                objTable = new obviTor();

                objTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                tblApplicationList = objDB.SearchStoredProcedureDataTable("POWER_GET_EXES_PM", objTable);
            }
            catch (FormatException ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objTable = null;
            }

            return tblApplicationList;
        }

        //***************************************************
        //* Function  : getOverridePowerPolicy
        //* Parameters: Group ID
        //* Returns   : Integer
        //* Purpose   : to get Override Power Policy value 
        //*           : from group policy table
        //***************************************************
        public int getOverridePowerPolicy(int intGroupID)
        {
            // Returns the group's override flag from POWER_GET_OVERRIDE_POLICY_PM, which callers
            // treat as on when it is 1. A null scalar gives 0, and any failure is logged and also
            // gives 0.
            int intOverridePolicy = 0;
            cwDB objDB = default(cwDB);
            obviTor objTable = default(obviTor);

            try
            {
                objDB = new cwDB();
                objTable = new obviTor();

                objTable.InsertParam("@GROUP_ID", Convert.ToString(intGroupID));
                intOverridePolicy = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("POWER_GET_OVERRIDE_POLICY_PM", objTable));
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objTable = null;
            }

            return intOverridePolicy;
        }

        //***************************************************
        //* Procedure : ProcessAdvancedPowerPolicies
        //* Parameters: Advanced Power Policy 
        //* Returns   : DataTable
        //* Purpose   : to send the Advanced Power Policy Data
        //*           : as column separated row.
        //***************************************************
        public void ProcessAdvancedPowerPolicies(string strData)
        {
            // Builds the "APP" command for the group in field 3 and sends it to every computer of
            // that group. The layout is the enable flag; when that flag is 1, ten policy fields
            // per policy row follow, then the override flag. When the override flag is 1, the
            // application count follows, then one field per application.
            // ProcessRefAdvancedPowerPolicies builds the same string from the same lookups.
            string strGroupIdFromConsole = "";
            string strComputerName = "";
            string strCommand = "";
            string strOverrideExePaths = "";
            int intGroupID = 0;
            int intEnableNewPowerPolicy = 0;
            int intOverridePolicy = 0;
            int intExeCount = 0;
            DataTable tblAdvancedPolicies = null;
            DataTable tblPcs = null;
            DataTable tblExeList = null;

            try
            {
                strGroupIdFromConsole = Strings.Trim(Config.g_objData.getDataAt(strData, 3));
                intGroupID = Convert.ToInt32(strGroupIdFromConsole);

                // A failed lookup gives 0, so the command then goes out with the policy flag off.
                intEnableNewPowerPolicy = Convert.ToInt32(getEnablePowerPolicy(intGroupID));

                // When the flag is not 1, this header with the flag is the whole command.
                strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "APP" + Strings.Chr(11) + intEnableNewPowerPolicy + Strings.Chr(11);

                if (intEnableNewPowerPolicy == 1)
                {
                    tblAdvancedPolicies = getAdvancedPowerPolicies(intGroupID);

                    for (int i = 0; i < tblAdvancedPolicies.Rows.Count; i++)
                    {
                        // Fields carry no names inside the string, so the order of these ten
                        // appends is the layout: plugged-in before on-battery for monitor, hard
                        // disk, standby and hibernate, then the two password values.
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["MONITOR_PLUGGED_IN"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["MONITOR_ON_BATTERY"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["HARDDISK_PLUGGED_IN"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["HARDDISK_ON_BATTERY"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["STANDBY_PLUGGED_IN"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["STANDBY_ON_BATTERY"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["HIBERNATE_PLUGGED_IN"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["HIBERNATE_ON_BATTERY"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["PASSWORD_PLUGGED"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["PASSWORD_BATTERY"]) + Strings.Chr(11);
                    }
                    tblAdvancedPolicies = null;

                    intOverridePolicy = getOverridePowerPolicy(intGroupID);

                    if (intOverridePolicy == 1)
                    {
                        // With override on, the "1" flag is followed by the count and the paths
                        // built below. With override off, a single "0" follows instead.
                        strCommand = strCommand + "1" + Strings.Chr(11);

                        tblExeList = getPowerApplicationList(intGroupID);

                        for (int intExe = 0; intExe < tblExeList.Rows.Count; intExe++)
                        {
                            string exePath = Convert.ToString(tblExeList.Rows[intExe]["APP_NAME"]);
                            // A trailing ".mui", matched without regard to case, is removed only
                            // when the name is longer than four characters. So "app.exe.mui"
                            // becomes "app.exe", while a name that is just ".mui" stays as it is.
                            if (exePath.Length > 4 && exePath.ToLower().EndsWith(".mui"))
                            {
                                exePath = exePath.Remove(exePath.Length - 4);
                            }
                            strOverrideExePaths = strOverrideExePaths + exePath + Strings.Chr(11);
                            intExeCount++;
                        }
                        tblExeList = null;

                        // The count goes before the paths. Two applications give
                        // "2"+Chr(11)+"a.exe"+Chr(11)+"b.exe"+Chr(11), since each path already
                        // ends with Chr(11).
                        strCommand = strCommand + Convert.ToString(intExeCount) + Strings.Chr(11) + strOverrideExePaths;
                    }
                    else
                    {
                        strCommand = strCommand + "0" + Strings.Chr(11);
                    }
                }

                // The command goes to every computer returned for the group, whatever values the
                // flags had.
                tblPcs = Config.g_objCompUser.GetAllGroupComputerNames(Convert.ToString(intGroupID));

                for (int i = 0; i < tblPcs.Rows.Count; i++)
                {
                    strComputerName = Convert.ToString(tblPcs.Rows[i]["COMPUTERNAME"]);
                    Config.g_objData.sendToClient(strComputerName, strCommand, "CWPM");
                }
                tblPcs = null;
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tblAdvancedPolicies = null;
                tblPcs = null;
                tblExeList = null;
            }
        }

        /// <summary>
        /// Resends power-management settings for one computer. It looks up the computer's ID and
        /// group ID, then sends shutdown options, lock state and advanced policies through
        /// sendCustomDataToClient.
        /// </summary>
        public void RefreshPM(string strComputer, string strUser)
        {
            int intPcOrUserId = 0;
            int intGroupId = 0;
            DataTable tblPcAndGroupIDs = null;

            try
            {
                tblPcAndGroupIDs = Config.g_objCompUser.GetComputerIDs(strComputer);
                // If several rows come back, the last non-blank value of each column wins, and
                // blank columns leave the previous value, which starts at 0. With no rows both IDs
                // stay 0, so the SHO, LCK and APP builders all send nothing.
                for (int intRow = 0; intRow < tblPcAndGroupIDs.Rows.Count; intRow++)
                {
                    if (tblPcAndGroupIDs.Rows[intRow]["COMPUTER_ID"].ToString().Trim() != "")
                    {
                        intPcOrUserId = Convert.ToInt32(tblPcAndGroupIDs.Rows[intRow]["COMPUTER_ID"]);
                    }
                    if (tblPcAndGroupIDs.Rows[intRow]["GROUP_ID"].ToString().Trim() != "")
                    {
                        intGroupId = Convert.ToInt32(tblPcAndGroupIDs.Rows[intRow]["GROUP_ID"]);
                    }
                }
                tblPcAndGroupIDs = null;

                // Either name being non-blank is enough to pass. The user name is used only for
                // this test and is not passed on.
                if ((strComputer.Trim() != "" | strUser.Trim() != ""))
                {
                    // SHO goes first, then LCK, then APP. Each is built and sent separately.
                    sendCustomDataToClient(strComputer, intGroupId, intPcOrUserId, "SHO");

                    // "LCK" resends the computer's lock settings through ProcessLockComputerSettings.
                    sendCustomDataToClient(strComputer, intGroupId, intPcOrUserId, "LCK");

                    sendCustomDataToClient(strComputer, intGroupId, intPcOrUserId, "APP");

                }
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tblPcAndGroupIDs = null;
            }
        }

        /// <summary>
        /// Dispatches a refresh code to its builder: "SHO" and "APP" take the group and computer
        /// IDs, and "LCK" takes the computer ID and name. Any other code does nothing. Each builder
        /// has its own catch, so a failure in one does not stop RefreshPM from running the next.
        /// </summary>
        public void sendCustomDataToClient(string strComputer, int intGroupID, int intPcOrUserId, string strCustomCommand)
        {
            try
            {
                switch (strCustomCommand)
                {
                    case "SHO":
                        ProcessShutdownOptionSettings(intGroupID, intPcOrUserId);
                        break;

                    case "LCK":
                        ProcessLockComputerSettings(intPcOrUserId, strComputer);
                        break;

                    case "APP":
                        ProcessRefAdvancedPowerPolicies(intGroupID, intPcOrUserId);
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // The log line includes the refresh code, so an error can be tied to SHO, LCK or
                // APP.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + " - " + strCustomCommand + "," + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Builds the same "APP" command as ProcessAdvancedPowerPolicies but chooses its own
        /// target. A non-zero computer ID sends only to that computer; otherwise a non-zero group
        /// ID sends to all the group's computers. With both IDs at 0, the command is built and
        /// nothing is sent.
        /// </summary>
        private void ProcessRefAdvancedPowerPolicies(int intGroupId, int intComputerId)
        {
            string strComputerName = "";
            string strCommand = "";
            string strOverrideExePaths = "";
            int intEnableNewPowerPolicy = 0;
            int intOverridePolicy = 0;
            int intExeCount = 0;

            DataTable tblAdvancedPolicies = null;
            DataTable tblPcs = null;
            DataTable tblExeList = null;

            try
            {
                // A failed lookup gives 0, so the command then carries only the header and a
                // disabled flag.
                intEnableNewPowerPolicy = Convert.ToInt32(getEnablePowerPolicy(intGroupId));

                strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "APP" + Strings.Chr(11) + intEnableNewPowerPolicy + Strings.Chr(11);

                if (intEnableNewPowerPolicy == 1)
                {
                    tblAdvancedPolicies = getAdvancedPowerPolicies(intGroupId);

                    for (int i = 0; i < tblAdvancedPolicies.Rows.Count; i++)
                    {
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["MONITOR_PLUGGED_IN"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["MONITOR_ON_BATTERY"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["HARDDISK_PLUGGED_IN"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["HARDDISK_ON_BATTERY"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["STANDBY_PLUGGED_IN"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["STANDBY_ON_BATTERY"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["HIBERNATE_PLUGGED_IN"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["HIBERNATE_ON_BATTERY"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["PASSWORD_PLUGGED"]) + Strings.Chr(11);
                        strCommand = strCommand + Convert.ToString(tblAdvancedPolicies.Rows[i]["PASSWORD_BATTERY"]) + Strings.Chr(11);
                    }
                    tblAdvancedPolicies = null;

                    intOverridePolicy = getOverridePowerPolicy(intGroupId);

                    if (intOverridePolicy == 1)
                    {
                        strCommand = strCommand + "1" + Strings.Chr(11);

                        tblExeList = getPowerApplicationList(intGroupId);

                        for (int intExe = 0; intExe < tblExeList.Rows.Count; intExe++)
                        {
                            string exePath = Convert.ToString(tblExeList.Rows[intExe]["APP_NAME"]);
                            if (exePath.Length > 4 && exePath.ToLower().EndsWith(".mui"))
                            {
                                exePath = exePath.Remove(exePath.Length - 4);
                            }
                            strOverrideExePaths = strOverrideExePaths + exePath + Strings.Chr(11);
                            intExeCount++;
                        }
                        tblExeList = null;

                        strCommand = strCommand + Convert.ToString(intExeCount) + Strings.Chr(11) + strOverrideExePaths;
                    }
                    else
                    {
                        strCommand = strCommand + "0" + Strings.Chr(11);
                    }
                }

                if (intComputerId != 0)
                {
                    // This uses GetComputerName rather than the connected-name lookup used
                    // elsewhere, and sends without testing for an empty name.
                    strComputerName = Strings.Trim(Config.g_objCompUser.GetComputerName(Convert.ToString(intComputerId)));
                    Config.g_objData.sendToClient(strComputerName, strCommand, "CWPM");
                }
                else if (intGroupId != 0)
                {
                    tblPcs = Config.g_objCompUser.GetAllGroupComputerNames(Convert.ToString(intGroupId));
                    for (int i = 0; i < tblPcs.Rows.Count; i++)
                    {
                        strComputerName = Convert.ToString(tblPcs.Rows[i]["COMPUTERNAME"]);
                        Config.g_objData.sendToClient(strComputerName, strCommand, "CWPM");
                    }
                    tblPcs = null;
                }

            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                tblAdvancedPolicies = null;
                tblPcs = null;
                tblExeList = null;
            }
        }

        //***************************************************
        //* Procedure : ProcessShutdownOptionSettings
        //* Parameters: Computer ID and Computer Default Group ID
        //* Purpose   : Retrive the shut down option settings             
        //***************************************************
        private void ProcessShutdownOptionSettings(int intGroupId, int intComputerId)
        {
            // Builds the same "SHO" command as ProcessShutdownOptions for the group, but sends it
            // only to the one computer given. With a computer ID of 0, nothing is sent, though the
            // options are still read.
            string strComputerName = "";
            string strCommand = "";

            DataTable dtblShutDown = null;

            try
            {
                strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "SHO" + Strings.Chr(11);

                // A throw from getShutDownOptionDetails is logged by this method's catch, and
                // nothing is sent.
                dtblShutDown = getShutDownOptionDetails(intGroupId);

                for (int intI = 0; intI < dtblShutDown.Rows.Count; intI++)
                {
                    strCommand = strCommand + dtblShutDown.Rows[intI]["ENABLE_SHT_MSG"] + Strings.Chr(11);
                    strCommand = strCommand + dtblShutDown.Rows[intI]["SHUTDOWN_MESSAGE"] + Strings.Chr(11);
                    strCommand = strCommand + dtblShutDown.Rows[intI]["SHUTDOWN_INTERVAL"] + Strings.Chr(11);
                }

                dtblShutDown = null;

                if (intComputerId != 0)
                {
                    strComputerName = Config.g_objCompUser.GetComputerName(Convert.ToString(intComputerId.ToString()));
                    Config.g_objData.sendToClient(strComputerName, strCommand, "CWPM");
                }
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                dtblShutDown = null;
            }
        }

        //***************************************************
        //* Procedure : ProcessLockComputerSettings
        //* Parameters: ComputerID, Computer Name
        //* Purpose   : Create lock string and send it 
        //*           : to the computer              
        //***************************************************
        private void ProcessLockComputerSettings(int intComputerId, string strComputerName)
        {
            // Resends a computer's stored lock state. The lock type is read with getComputerLock
            // using object type 1, the same type ProcessLock writes, so it returns the value the
            // console last stored. A failed lookup gives 0.
            string strComputerID = "";
            string strCommand = "";
            int intComputerSideObjId = 0;
            int intLockType = 0;
            try
            {
                strComputerID = Convert.ToString(intComputerId);
                intLockType = Convert.ToInt32(getComputerLock(intComputerId, 1));

                intComputerSideObjId = Convert.ToInt32(strComputerID);

                if (intComputerSideObjId != 0)
                {
                    // The last field holds the computer name passed in, in the position where
                    // ProcessLock puts the console's message. The name variable is then reused for
                    // the connected-name lookup, which does not change the command already built.
                    strCommand = Strings.Chr(11) + "CWPM" + Strings.Chr(11) + "LCK" + Strings.Chr(11) + intLockType + Strings.Chr(11) + strComputerName + Strings.Chr(11);
                    strComputerName = Strings.Trim(Config.g_objCompUser.GetConnectedComputerName(Convert.ToString(intComputerSideObjId)));

                    // The command is sent only when GetConnectedComputerName returns a non-empty
                    // name.
                    if (string.IsNullOrEmpty(strComputerName) == false)
                    {
                        Config.g_objData.sendToClient(strComputerName, strCommand, "CWPM");
                    }
                }

            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        //***************************************************
        //* function : getComputerLock
        //* Returns  : 
        //* Purpose  : to determine lock  
        //***************************************************
        public int getComputerLock(int intObjectID, int intObjectType)
        {
            // Returns the lock value from POWER_GET_LOCK for an object ID and object type. A null
            // scalar gives 0. A DBNull or any other failure is logged and also gives 0.
            int intLockComputer = 0;
            cwDB objDB = default(cwDB);
            obviTor objTable = default(obviTor);

            try
            {
                objDB = new cwDB();
                objTable = new obviTor();

                objTable.InsertParam("@OBJECT_ID", Convert.ToString(intObjectID));
                objTable.InsertParam("@OBJECT_TYPE", Convert.ToString(intObjectType));

                intLockComputer = Convert.ToInt32(objDB.ExecuteStoredProcedureScalar("POWER_GET_LOCK", objTable));
            }
            catch (System.Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objDB = null;
                objTable = null;
            }
            return intLockComputer;
        }
    }
}
