/*
 * Keeps the console's TCP link to its server. consoleConnect opens the long-lived socket held in
 * Config.g_sktConsole, and ConnectCallback completes it and sends the console's identification.
 * Receive then starts a read loop whose callback rebuilds length-prefixed, encrypted UTF-16 frames
 * and hands each decrypted message to doData. doData routes each message by the group in field 1
 * to a Process…Functions handler, which updates forms, notifies plugins or stores registration
 * data, some of them on new threads or through Invoke. Outgoing text is built by the get…Data
 * helpers as separator-delimited fields and passed to Send, which stamps, encrypts and frames it,
 * while fbConnect is a separate probe on its own socket that only reports whether the server
 * accepts a connection. The sockets, the connect event and the partial-frame state are shared
 * Config statics used by several threads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;
using System.ServiceProcess;

namespace BelreRix
{
    /// <summary>
    /// Nearly all members are static and work through the shared Config fields, so callers use the
    /// class without creating an instance. Its few instance methods keep no state of their own.
    /// </summary>
    public class socketConsole
    {
        #region Declarations
        #region Delegates
        private delegate void delConFormClose();
        /// <summary>
        /// Built once, when the class is first used. endConnectionProcess passes it to Invoke on
        /// the connecting dialog, so closeConForm runs on the dialog's own thread, the thread that
        /// owns its window.
        /// </summary>
        private static delConFormClose closeDelegate = new delConFormClose(closeConForm);
        private delegate void delClientMessageFormClose();
        /// <summary>
        /// Passed to the main form's Invoke when a "CON" reply arrives while an install message
        /// form is open, so CloseClientInstallMessage runs on the main form's thread rather than on
        /// the socket callback thread.
        /// </summary>
        private static delClientMessageFormClose closeClientInstallMessageDelegate = new delClientMessageFormClose(CloseClientInstallMessage);
        private delegate void delDisableForm();
        /// <summary>
        /// socketDispose invokes this on the main or log form's thread before it tears the socket
        /// down, because socketDispose is reached from socket callback threads as well as from
        /// Send.
        /// </summary>
        private static delDisableForm disableDelegate = new delDisableForm(disableForms);
        #endregion
        #region Enums

        public enum g_CWrefreshType
        {
            Normal = 17
        }

        #endregion
        #region Global Declarations
        /// <summary>
        /// Used only by fbConnect and fbConnectCallback. It is kept apart from Config.g_sktConsole,
        /// so the reachability probe opens and closes its own connection without touching the
        /// console link.
        /// </summary>
        private static Socket sktDB = null;
        public static System.ServiceProcess.ServiceController FBController;
        /// <summary>
        /// One decoder for the whole process. A UTF-16 decoder keeps an odd trailing byte between
        /// GetChars calls, so a character whose two bytes are split across two reads is still
        /// decoded whole. Receive resets it when a new loop starts.
        /// </summary>
        private static Decoder m_decoderReceive = Encoding.Unicode.GetDecoder();
        #endregion
        #region Delegates and Events

        public delegate void ShowPatchMessage();
        /// <summary>
        /// Set in ProcessCWFunctions for a "PAN" reply and run as the body of a new thread, so the
        /// patch question does not hold up the receive callback while it waits for an answer.
        /// </summary>
        public static ShowPatchMessage delShowPatchMessage;

        /// <summary>
        /// The object parameter lets an instance be wrapped in a ParameterizedThreadStart. The
        /// thread's start argument then carries the duplicated computer name into the method.
        /// </summary>
        public delegate void ShowDuplicationMessage(object objComputerName);
        public static ShowDuplicationMessage delShowDuplicationMessage;

        /// <summary>
        /// The delegate type is declared on the next line; a nested type in C# may be used before
        /// its declaration. The instance wraps DisableCategoryFilterMenu and is built once, when
        /// the class is initialised.
        /// </summary>
        private static delDisableCategoryFilter DisableCategoryFilterDelegate = new delDisableCategoryFilter(DisableCategoryFilterMenu);
        private delegate void delDisableCategoryFilter();

        #endregion
        #endregion

        #region Socket Connection
        /// <summary>
        /// The connecting dialog runs modally on its own thread so the caller can continue with the
        /// connect. A second call while the thread reference is set does nothing.
        /// </summary>
        public static void startConnectionProcess()
        {
            try
            {
                // Logged before the guard below, so every call writes this line, even one that
                // finds a dialog thread already running and does nothing else.
                clsLogToFile.WriteFile("Socket connection Started.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                // The caller's thread switches to the English culture and keeps that culture after
                // this method returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                if (Config.g_threadConnect == null)
                {
                    // The form object is made on the calling thread, but its window is only
                    // created when showConnect calls ShowDialog on the new thread. That thread
                    // therefore owns the window, and other threads must reach it through Invoke.
                    Config.g_frmCon = new frmConnecting();

                    Config.g_threadConnect = null;
                    Config.g_threadConnect = new Thread(new ThreadStart(showConnect));

                    // A thread object created on the line above has not been started, so IsAlive
                    // is false here and Start is always called.
                    if (!Config.g_threadConnect.IsAlive)
                        Config.g_threadConnect.Start();
                }
            }
            catch (Exception excep)
            {
                // Errors are logged and not rethrown, so startConnectionProcess returns normally
                // whether or not the dialog thread started.
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// The dialog is closed through Invoke on its own thread first. ShowDialog blocks that
        /// thread, so Join would not return while the dialog stays open.
        /// </summary>
        public static void endConnectionProcess()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                if (Config.g_threadConnect != null)
                {
                    // If the dialog has already been closed, its thread has ended and IsAlive is
                    // false. The whole block is then skipped and Config.g_threadConnect is left
                    // set.
                    if (Config.g_threadConnect.IsAlive == true)
                    {
                        if (Config.g_frmCon != null)
                        {
                            // The dialog may not be shown yet; it can only be closed once it is.
                            while (!Config.g_frmCon.IsHandleCreated && Config.g_threadConnect.IsAlive) Thread.Sleep(10);
                            // From any thread other than the dialog's, InvokeRequired is true and
                            // closeConForm runs on the dialog's thread. Closing the form ends
                            // ShowDialog, which lets showConnect return and the thread finish.
                            if (Config.g_frmCon.InvokeRequired)
                            {
                                Config.g_frmCon.Invoke(closeDelegate);
                            }
                            // Cleared so that the next startConnectionProcess builds a new form
                            // instead of finding a closed one.
                            Config.g_frmCon = null;
                        }

                        // Join waits for showConnect to return after the dialog has closed. Only
                        // then is the reference cleared, which lets startConnectionProcess create
                        // a new thread next time.
                        Config.g_threadConnect.Join();
                        Config.g_threadConnect = null;
                    }
                }
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Returns the first IPv4 address of the host entry, or null if it has none. The sockets
        /// here are created for InterNetwork only, so an IPv6 address could not be used.
        /// </summary>
        public static IPAddress getIPv4(IPHostEntry ipHostInfo)
        {
            int addrIndex = 0;
            IPAddress ipIPv4 = null;

            try
            {
                // Addresses are tried in the order DNS returned them, and the first InterNetwork
                // entry wins. Example: a list holding one IPv6 address and then one IPv4 address
                // returns the IPv4 one on the second pass.
                for (addrIndex = 0; addrIndex < ipHostInfo.AddressList.Length; addrIndex++)
                {
                    ipIPv4 = ipHostInfo.AddressList[addrIndex];
                    if ((ipIPv4.AddressFamily == AddressFamily.InterNetwork))
                    {
                        break;
                    }
                    // Cleared after each non-IPv4 entry, so a list with no IPv4 address, or an
                    // empty list, returns null rather than the last address looked at.
                    ipIPv4 = null;
                }
            }
            catch (Exception ex)
            {
                // A null host entry throws on AddressList before any address is kept, so the error
                // is logged and null is returned.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return ipIPv4;

        }
        /// <summary>
        /// Connects to the server name with registry.fbPort and reports whether that succeeded. The
        /// callback closes the socket straight away, so nothing is kept open. An empty server name
        /// leaves remoteEP null, BeginConnect then throws, and the result is false. Any exception,
        /// including a failed name lookup, is logged as an unknown host.
        /// </summary>
        public static bool fbConnect()
        {
            string strServerName = null;
            bool blnConnected = false;
            int intPortNum = 0;
            IPHostEntry ipHostInfo;
            IPAddress ipAddress;
            IPEndPoint remoteEP=null;

            try
            {
                // The trimmed name is also published in Config.g_strServerName, so it is stored
                // and logged even when the connect fails later on.
                Config.g_strServerName = registry.serverName.Trim();
                clsLogToFile.WriteFile("Server Name:" + Config.g_strServerName.ToString(), clsLogToFile.LOGTYPE.bcLogInfo, true);
                strServerName = registry.serverName.Trim();
                // The port goes through ToString and int.Parse, so a port that is not a whole
                // number throws and ends in the catch below with a false result.
                intPortNum = int.Parse(registry.fbPort.ToString());

                if (strServerName != "")
                {
                    // GetHostEntry accepts a host name or an address literal. A name that cannot
                    // be resolved throws here and is reported by the catch as an unknown host.
                    ipHostInfo = Dns.GetHostEntry(strServerName);

                    ipAddress = getIPv4(ipHostInfo);
                    if (ipAddress == null)
                    {
                        clsLogToFile.WriteFile("No IPv4 associated with this computer.", clsLogToFile.LOGTYPE.bcLogError, true);
                        return false;
                    }
                    remoteEP = new IPEndPoint(ipAddress, intPortNum);
                }

                // This is the same event that consoleConnect resets and waits on.
                Config.g_evtConnectDone.Reset();
                sktDB = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                // The socket is passed as the async state, and fbConnectCallback reads it back
                // from there.
                sktDB.BeginConnect(remoteEP, new AsyncCallback(fbConnectCallback) ,sktDB);

                // Waits up to 10,000 milliseconds for fbConnectCallback to set the event. A
                // connect the server refuses never sets it, because EndConnect throws first, so a
                // refusal also takes the full wait before false comes back.
                if (Config.g_evtConnectDone.WaitOne(10000, true))
                {
                    blnConnected = true;
                }
                else
                {
                    blnConnected = false;
                    // Closing the socket makes the pending connect complete. fbConnectCallback
                    // then fails in EndConnect and goes to its catch instead of signalling.
                    sktDB.Close();
                    sktDB = null;
                }

            }
            catch (Exception)
            {
                clsLogToFile.WriteFile("fbConnect:  Connection failed. No such host is known", clsLogToFile.LOGTYPE.bcLogError, true);
                blnConnected = false;
            }

            return blnConnected;
        }
        /// <summary>
        /// Signals success and then closes the socket.
        /// </summary>
        public static void fbConnectCallback(IAsyncResult ar)
        {
            try
            {
                // Reads back the socket fbConnect passed in, the same object already held in
                // sktDB.
                sktDB = (Socket)ar.AsyncState;
                if (sktDB != null)
                {
                    // EndConnect throws when the connect failed, which skips the Set below and
                    // leaves fbConnect waiting until its timeout.
                    sktDB.EndConnect(ar);

                    // Signalled before Close, so fbConnect's wait ends as soon as the connection
                    // is known to work; the socket is not needed after that.
                    Config.g_evtConnectDone.Set();
                    sktDB.Close();
                }
                sktDB = null;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile("fbConnectCallback: " + excep.Message, clsLogToFile.LOGTYPE.bcLogError, true);
                // The failure is recorded in Config.g_blnConsoleConnectFlag, the same flag
                // ConnectCallback sets for the console socket.
                Config.g_blnConsoleConnectFlag = false;
            }
        }
        /// <summary>
        /// Opens the persistent console connection using the server name and port from the
        /// registry. Either value empty returns false without trying. Returns false if the
        /// connection is not made within 10 seconds. On success it starts the receive loop.
        /// </summary>
        public static bool consoleConnect()
        {
            string strServerName = null;
            string strServerPort = null;
            bool blnConnected = false;
            int intPortNum = 0;
            IPHostEntry ipHostInfo;
            IPAddress ipAddress;
            IPEndPoint remoteEP=null;

            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                strServerName = registry.serverName.Trim();
                strServerPort = registry.serverPort.Trim();

                if (strServerName!= "" && strServerPort !="")
                {
                    // Convert.ToInt32 throws on a port that is not a number, and the catch below
                    // turns that into false.
                    intPortNum = Convert.ToInt32(strServerPort);
                    // A name that does not resolve throws here and also ends in false; nothing is
                    // written to the log for it.
                    ipHostInfo = Dns.GetHostEntry(strServerName);

                    ipAddress = getIPv4(ipHostInfo);
                    if (ipAddress == null)
                    {
                        clsLogToFile.WriteFile("No IPv4 associated with this computer.", clsLogToFile.LOGTYPE.bcLogError, true);
                        return false;
                    }
                    remoteEP = new IPEndPoint(ipAddress, intPortNum);                    

                    // The event is reset before connecting, so a signal left over from an earlier
                    // connection cannot be taken as success.
                    Config.g_evtConnectDone.Reset();
                    Config.g_sktConsole = null;
                    // The new socket is published before connecting. ConnectCallback, Receive,
                    // ReceiveCallback and socketDispose all work through this shared field rather
                    // than through a local reference.
                    Config.g_sktConsole = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);                    
                    // ConnectCallback gets the socket back from the async state, completes the
                    // connect and signals the event this method waits on.
                    Config.g_sktConsole.BeginConnect(remoteEP, new AsyncCallback(ConnectCallback), Config.g_sktConsole);

                    if (Config.g_evtConnectDone.WaitOne(10000, true))
                    {
                        blnConnected = true;//console connected now start
                        // Receive runs here, on the thread that called consoleConnect, and only
                        // after the event was signalled, which ConnectCallback does once
                        // EndConnect has succeeded.
                        Receive();
                    }
                    else
                    {
                        blnConnected = false;
                    }

                }
            }
            catch
            {
                // Any failure, including a lookup or socket error, returns false without a log
                // entry.
                blnConnected = false;
            }

            return blnConnected;
        }
        #endregion
        #region Display Forms

        /// <summary>
        /// Runs on the dialog's own thread through Invoke. Close ends the ShowDialog call that
        /// showConnect is blocked in.
        /// </summary>
        private static void closeConForm()
        {
            try
            {
                Config.g_frmCon.Close();
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Does nothing while the main form does not exist; otherwise it asks the main form to
        /// disable its content-filter menu item.
        /// </summary>
        public static void DisableCategoryFilterMenu()
        {
            try
            {
                if (Config.g_frmMain != null)
                {
                    Config.g_frmMain.SetContentFilterMenuItemDisabled();
                }
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Closing and then clearing the reference means a second call finds null and does nothing.
        /// </summary>
        public static void CloseClientInstallMessage()
        {
            try
            {
                if (Config.g_frmClientInstallMessage != null)
                {
                    Config.g_frmClientInstallMessage.Close();
                    Config.g_frmClientInstallMessage = null;
                }
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion
        private static void disableForms()
        {
        }
        #region Threads
        /// <summary>
        /// Runs on an I/O thread when the console socket finishes connecting. The connected flag is
        /// set before the wait handle is signalled, so consoleConnect sees a usable socket when its
        /// wait ends. Any exception, including a failed EndConnect, leaves the flag false and does
        /// not signal, so the caller times out after 10 seconds.
        /// </summary>
        public static void ConnectCallback(IAsyncResult ar)
        {
            string strLocalComputerName = "";
            string strIP = "";
            IPHostEntry oIPHostEntry = null;
            IPAddress oIPAddress = null;

            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                // These lookups come before EndConnect, so an exception from them also skips the
                // signal and is handled like a failed connect. The first resolved address may be
                // IPv4 or IPv6; it is only used in the comparison below.
                strLocalComputerName = Dns.GetHostName();
                oIPHostEntry = Dns.Resolve(strLocalComputerName);
                oIPAddress = oIPHostEntry.AddressList[0];
                strIP = oIPAddress.ToString();

                // The same socket object consoleConnect created and passed as the async state.
                Config.g_sktConsole = (Socket)ar.AsyncState;
                Config.g_sktConsole.EndConnect(ar);
                Config.g_blnConsoleConnectFlag = true;
                Config.g_evtConnectDone.Set();

                // The console identification ("CON" message) is sent only once per process, even
                // if the connection is made again.
                if (Config.g_blnInformSend == false)
                {
                    // Send appends the timestamp, encrypts and frames the identification text like
                    // any other outgoing message.
                    Send(Config.g_sktConsole, getConsoleInformation());
                    Config.g_blnInformSend = true;
                }

                // strRemoteRegister is "1" when the configured server is this machine. A match is
                // made, ignoring case, on the host name, the first resolved address, or the
                // literal "LOOPBACK". Otherwise it is "0".
                if (registry.serverName.ToUpper().Trim() == strLocalComputerName.ToUpper().Trim() ||
                    registry.serverName.ToUpper().Trim() == strIP.ToUpper().Trim() ||
                    registry.serverName.ToUpper().Trim() == "LOOPBACK")
                {
                    Config.strRemoteRegister = "1";
                }
                else
                {
                    Config.strRemoteRegister = "0";
                }

            }
            catch (SocketException)
            {
                Config.g_blnConsoleConnectFlag = false;
            }
            catch (Exception)
            {
                Config.g_blnConsoleConnectFlag = false;
            }
        }

        public static void Receive()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                // A new state object for each loop. It carries the byte buffer and the
                // StringBuilder, and ReceiveCallback passes this same object on every read it
                // re-arms for this socket.
                stateObject objStateReceive = new stateObject();
                objStateReceive.m_sktServerSocket = Config.g_sktConsole;
                // Resetting drops any half character left over from an earlier connection, so the
                // first bytes of this one decode from a clean start.
                m_decoderReceive.Reset();
                // At most m_cINTBUFFERSIZE bytes arrive per read. A larger frame comes over
                // several callbacks and is joined together in m_SB.
                Config.g_sktConsole.BeginReceive(objStateReceive.m_buffer, 0, objStateReceive.m_cINTBUFFERSIZE, 0, new AsyncCallback(ReceiveCallback), objStateReceive);                
            }
            catch (SocketException excep)
            {
                clsLogToFile.WriteFile(excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogInfo, true);
                // A socket error here only clears the connected flag. No read is pending
                // afterwards.
                Config.g_blnConsoleConnectFlag = false;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private static string decodeReceived(byte[] buffer, int count)
        {
            // UTF-16 gives at most one char for every two bytes, and the decoder may add one more
            // char built from a byte kept from the previous read. Example: 9 new bytes plus 1 kept
            // byte make 5 chars, within the 6 slots of 9 / 2 + 2.
            char[] chars = new char[count / 2 + 2];
            // Only the chars actually produced go into the string. An odd last byte stays inside
            // the decoder for the next read.
            int intChars = m_decoderReceive.GetChars(buffer, 0, count, chars, 0);
            return new string(chars, 0, intChars);
        }

        /// <summary>
        /// Reassembles length-prefixed frames from the stream. Each frame is an 8-hex-digit
        /// character count followed by that many encrypted characters, decoded from UTF-16 bytes. A
        /// read can hold part of a frame, exactly one frame, or several frames, and each case is
        /// handled below. g_blnData true means the next read starts a new frame. False means the
        /// next read is appended to the text kept in m_SB. The lock serialises callbacks, because
        /// the buffered state lives in shared Config fields.
        /// </summary>
        private static void ReceiveCallback(IAsyncResult ar)
        {
            string strData1 = "";
            string strTempData = "";
            int intStringLength = 0;
            int intCurByte = 0;

            // Monitor locks are re-entrant, so a BeginReceive below that completes at once on this
            // same thread re-enters this method without blocking on the lock.
            lock (typeof(stateObject))
            {
                try
                {
                    Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                    stateObject objState1 = (stateObject)ar.AsyncState;
                    // The shared field is pointed back at the socket this loop reads, the one
                    // Receive stored in the state object.
                    Config.g_sktConsole = objState1.m_sktServerSocket;

                    if (Config.g_sktConsole != null)
                    {
                        // A socket that socketDispose has already closed ends the loop here:
                        // nothing is read and no new read is started.
                        if (Config.g_sktConsole.Connected)
                        {
                            // EndReceive returns the number of bytes read; 0 means the server
                            // closed the connection.
                            intCurByte = Config.g_sktConsole.EndReceive(ar);

                            if (intCurByte > 0)
                            {
                                // A fresh frame replaces whatever m_SB held. A continuation is
                                // appended and then the flag is set back, so that only this one
                                // read is treated as a continuation.
                                if (Config.g_blnData)
                                {
                                    objState1.m_SB.Remove(0, objState1.m_SB.Length);
                                    objState1.m_SB.Insert(0, decodeReceived(objState1.m_buffer, intCurByte));
                                }
                                else
                                {
                                    objState1.m_SB.Append(decodeReceived(objState1.m_buffer, intCurByte));
                                    Config.g_blnData = true;
                                }
                                if (objState1.m_SB.Length > 1)
                                {
                                    // Holds all the buffered text. After a short-header return
                                    // further down, this is the kept characters followed by the
                                    // new read, and because g_intdataLength was set to 0 there,
                                    // the header is parsed again from the joined text. Example:
                                    // kept "0000" plus "0005BBBBB" gives a 5-character body.
                                    Config.g_strResponse = objState1.m_SB.ToString();

                                    // Only a fresh frame has its header parsed here. A
                                    // continuation keeps the length already taken from the first
                                    // part.
                                    if (Config.g_intdataLength <= 0)
                                    {
                                        // getOrigData sets g_intdataLength and replaces both m_SB
                                        // and g_strResponse with the body alone. Example: 26 bytes
                                        // holding "00000005" and five characters give a length of
                                        // 5 and a 5-character body, which the equal-length branch
                                        // below dispatches.
                                        getOrigData(ref objState1.m_SB, ref Config.g_strResponse);
                                    }
                                                                        
                                    // An empty or invalid header yields no data, so nothing is
                                    // dispatched and the loop simply re-arms the read below.
                                    if (Config.g_strResponse.Length == 0 && Config.g_intdataLength == 0)
                                    {
                                        Config.g_blnData = true;
                                    }
                                    else
                                    {
                                        // Part of a frame has arrived. The text stays in m_SB, the
                                        // next read is appended, and this callback returns early
                                        // so the re-arm at the end is not done twice.
                                        if (Config.g_strResponse.Length < Config.g_intdataLength)
                                        {
                                            // Example: a 300-character frame whose first read
                                            // brings the header and 92 characters keeps those 92
                                            // here, and later reads are appended until the text
                                            // reaches 300.
                                            Config.g_blnData = false;
                                            Config.g_sktConsole.BeginReceive(objState1.m_buffer, 0, objState1.m_cINTBUFFERSIZE, 0, new AsyncCallback(ReceiveCallback), objState1);
                                            return;
                                        }
                                        else if (Config.g_strResponse.Length == Config.g_intdataLength)
                                        {
                                            // Exactly one whole frame. It is decrypted and
                                            // dispatched on this thread, inside the lock, so
                                            // doData and its handlers finish before the next read
                                            // is started.
                                            Config.g_strResponse = Config.g_objCrypto.DecryptString(Config.g_strResponse);
                                            doData(Config.g_strResponse);
                                        }
                                        else if (Config.g_strResponse.Length > Config.g_intdataLength)
                                        {
                                            // More than one frame, or one frame plus part of the
                                            // next. Example with a 10-character frame:
                                            // "AAAAAAAAAA" + "00000005" + "BBBBB" dispatches the
                                            // ten A's, getCorrectData leaves "BBBBB" with length
                                            // 5, the second pass dispatches those, and the empty
                                            // remainder ends the loop.
                                            intStringLength = Config.g_intdataLength;
                                            strTempData = Config.g_strResponse;
                                            while (strTempData != "")
                                            {
                                                // The remainder is shorter than a header. Keep it
                                                // and wait for more bytes.
                                                if (intStringLength == -8)
                                                {
                                                    objState1.m_SB.Remove(0, objState1.m_SB.Length);
                                                    objState1.m_SB.Insert(0, strTempData);
                                                    Config.g_blnData = false;
                                                    Config.g_intdataLength = 0;
                                                    Config.g_sktConsole.BeginReceive(objState1.m_buffer, 0, objState1.m_cINTBUFFERSIZE, 0, new AsyncCallback(ReceiveCallback), objState1);
                                                    return;
                                                }
                                                if (intStringLength <= strTempData.Length)
                                                {
                                                    try
                                                    {
                                                        strData1 = strTempData.Substring(0,intStringLength);
                                                    }
                                                    catch (Exception)
                                                    {
                                                        strData1 = "";
                                                        intStringLength = 0;
                                                    }
                                                }
                                                else
                                                {
                                                    // The remainder is shorter than the frame, so all of
                                                    // it is taken, and the branch below keeps it for the
                                                    // next read.
                                                    strData1 = strTempData;
                                                }
                                                
                                                // A zero length from an invalid or empty header ends
                                                // the loop, and the rest of the text is dropped.
                                                if (strData1.Length == 0 && intStringLength == 0)
                                                {
                                                    break;
                                                }
                                                if (strData1.Length == intStringLength)
                                                {
                                                    // Each complete frame in the batch is decrypted and
                                                    // dispatched in turn, in the order the frames
                                                    // arrived.
                                                    Config.g_strResponse = Config.g_objCrypto.DecryptString(strData1);
                                                    doData(Config.g_strResponse);
                                                }
                                                else if (strData1.Length < intStringLength)
                                                {
                                                    objState1.m_SB.Remove(0, objState1.m_SB.Length);
                                                    objState1.m_SB.Insert(0, strData1);
                                                    Config.g_blnData = false;
                                                    // The length is kept so that the next read, appended
                                                    // to this text, is measured against it without a
                                                    // header being parsed.
                                                    Config.g_intdataLength = intStringLength;
                                                    Config.g_sktConsole.BeginReceive(objState1.m_buffer, 0, objState1.m_cINTBUFFERSIZE, 0, new AsyncCallback(ReceiveCallback), objState1);
                                                    return;
                                                }
                                                if (strTempData != "")
                                                {
                                                    if (intStringLength > 0)
                                                    {
                                                        // Drops the frame just handled and reads the header
                                                        // that follows, setting intStringLength for the next
                                                        // pass, or to -8 when only part of a header is left.
                                                        getCorrectData(ref strTempData, ref intStringLength);
                                                    }
                                                    // Convert.ToInt32 with base 16 reads a header of
                                                    // 80000000 or above as a negative number. Such a
                                                    // length becomes 0 here, and on the next pass the
                                                    // empty substring ends the loop.
                                                    if (intStringLength < 0 && intStringLength != -8)
                                                    {
                                                        intStringLength = 0;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                                // Every path that reaches here has finished with the buffered
                                // data, so the next read starts a new frame.
                                Config.g_blnData = true;
                                Config.g_intdataLength = 0;
                                Config.g_sktConsole.BeginReceive(objState1.m_buffer, 0, objState1.m_cINTBUFFERSIZE, 0, new AsyncCallback(ReceiveCallback), objState1);

                            }
                            else
                            {
                                // A zero-byte read is the server closing the connection.
                                // socketDispose then ends the process unless
                                // Config.g_blndisConnect is true.
                                clsLogToFile.WriteFile("Socket is closed.", clsLogToFile.LOGTYPE.bcLogInfo, true);
                                socketDispose();
                            }

                        }
                    }
                }
                catch (SocketException excep)
                {
                    // The next connection's first read is then treated as the start of a new
                    // frame.
                    Config.g_blnData = true;
                    clsLogToFile.WriteFile("Disposing socket due to socket exception: " + excep.Message + ", " + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                    socketDispose();
                }
                catch (Exception excep)
                {
                    clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                }
            }
        }
        #endregion
        #region Transmit Data

        private delegate void delegateInstallMessage();

        /// <summary>
        /// Outgoing wire format. The message gets a timestamp and separator appended, is encrypted,
        /// and then gets an 8-hex-digit prefix counting the characters of the encrypted text. It is
        /// sent as UTF-16, so the byte count is twice that number. Example: 300 encrypted
        /// characters are sent with the prefix "0000012C" and take 616 bytes in total. The
        /// timestamp is written under the English culture, so the format does not depend on the
        /// user's locale.
        /// </summary>
        public static void Send(Socket sktConsole, string data)
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                // Each builder in this class ends its text with a separator, so the timestamp
                // becomes one more field after the message's last one, closed by a separator of
                // its own.
                data = data + Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm:ss tt").ToString() + Config.g_Chr;
                // The length header counts the encrypted text, because the prefix is only added
                // after encryption.
                data = Config.g_objCrypto.EncryptString(data);
                getFormattedData(ref data);
                // The byte buffer is a shared static that each Send overwrites.
                Config.g_byteData = Encoding.Unicode.GetBytes(data);

                // Connected reports the socket's state as of its last operation; it does not probe
                // the connection.
                if (sktConsole.Connected)
                {
                    // SendCallback gets the socket as its async state and completes the send.
                    sktConsole.BeginSend(Config.g_byteData, 0, Config.g_byteData.Length, 0, new AsyncCallback(SendCallback), sktConsole);
                }
                else
                {
                    clsLogToFile.WriteFile("DEBUG: --> Socket connnection failed." + sktConsole.Connected.ToString(), clsLogToFile.LOGTYPE.bcLogInfo, true);
                    // With the flag false, socketDispose shuts everything down and ends the
                    // process, so a send on a lost connection closes the console.
                    Config.g_blndisConnect = false;
                    socketDispose();
                }
                
                // The thread is returned to the local culture after the send, so UI formatting on
                // this thread uses the user's settings.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;
            }
            catch (SocketException)
            {
                // The same shutdown path as a lost connection above.
                clsLogToFile.WriteFile("Error during data send, Connection closed.", clsLogToFile.LOGTYPE.bcLogError, true);
                Config.g_blndisConnect = false;
                socketDispose();
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Completes a BeginSend started by Send. EndSend is skipped when the socket no longer
        /// reports being connected.
        /// </summary>
        private static void SendCallback(IAsyncResult ar)
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                Socket objClientSocket = (Socket)ar.AsyncState;
                if (objClientSocket != null)
                {
                    if (objClientSocket.Connected == true)
                    {
                        objClientSocket.EndSend(ar);
                    }
                }
            }
            catch (SocketException excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            catch (Exception excep)
            {
                // With g_blndisConnect false this path ends the whole process; with it true it
                // only closes the console socket and the application keeps running.
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                return;
            }
        }
        /// <summary>
        /// The forms are disabled through Invoke when called from a non-UI thread. Then, if
        /// g_blndisConnect is false, the socket is shut down, the database and log are closed, and
        /// the process exits. If it is true, only the socket is closed.
        /// </summary>
        private static void socketDispose()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                if (Config.g_blndisConnect == false)
                {
                    // Only one form is used: the main form if it needs Invoke, otherwise the log
                    // form if that one does. When this runs on the UI thread, neither is invoked.
                    if (Config.g_frmMain != null && Config.g_frmMain.InvokeRequired)
                    {
                        Config.g_frmMain.Invoke(disableDelegate);
                    }
                    else if (Config.g_frmLog != null && Config.g_frmLog.InvokeRequired)
                    {
                        Config.g_frmLog.Invoke(disableDelegate);
                    }

                    if (Config.g_sktConsole != null)
                    {
                        if (Config.g_sktConsole.Connected)
                        {
                            // Shutdown ends both directions before Close releases the socket. A
                            // socket that no longer reports Connected is left as it is.
                            Config.g_sktConsole.Shutdown(SocketShutdown.Both);
                            Config.g_sktConsole.Close();
                        }
                    }
                    // The database is closed before the log, so anything closeDB writes to the log
                    // can still reach it.
                    General.closeDB();
                    clsLogToFile.logClose();
                    // Exit(0) ends the process at once from whichever thread runs this, including
                    // socket callback threads.
                    Environment.Exit(0);
                }
                else
                {
                    if (Config.g_sktConsole != null)
                    {
                        if (Config.g_sktConsole.Connected)
                        {
                            Config.g_sktConsole.Shutdown(SocketShutdown.Both);
                            Config.g_sktConsole.Close();
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                // A failure during disposal still ends the process.
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Either answer ends the console, because the finally always calls Application.Exit. "Yes"
        /// first starts braleMex.exe from the application folder.
        /// </summary>
        private static void DisplayPatchMessage()
        {
            DialogResult drep;
            Process objPatch = null;

            try
            {
                // Runs on the thread started for a "PAN" reply. The main form is passed as the
                // owner of the message box.
                drep = MessageBox.Show(Config.g_frmMain, "BelreRix Console requires a patch update." + Environment.NewLine + "Do you want to download and install the updates?", Config.g_cSTRMSGTITLE, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (drep == DialogResult.Yes)
                {
                    //Start Updater
                    objPatch = new Process();
                    // The updater is looked for next to the running executable, in
                    // Application.StartupPath.
                    objPatch.StartInfo.FileName = System.IO.Path.Combine(Application.StartupPath, "braleMex.exe");
                    // If the file cannot be started, the exception is logged and the finally block
                    // still exits the application.
                    objPatch.Start();
                }
                else
                {
                    Application.Exit();
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objPatch = null;
                Application.Exit();
            }
        }

        /// <summary>
        /// Shows an OK-only notice naming the computer; the dialog result is not used.
        /// </summary>
        private static void DisplayDuplicateComputerNameMessage(object objComputerName)
        {
            DialogResult drep;

            try
            {
                drep = MessageBox.Show(Config.g_frmMain, "Two computers with same name '" + objComputerName.ToString() + "' tries to connect to the Belrerix server." + Environment.NewLine + "Please rename one of the computer name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion
        #region RECEIVE DATA
        #region CMD_CW_DATA
        #region Process Functions
        /// <summary>
        /// Handles "CWRE" replies. Each function code is checked with its own if. Work that shows a
        /// modal dialog runs on a new thread, so the receive callback that called this is not
        /// blocked while the dialog is open.
        /// </summary>
        public static void ProcessCWFunctions(string strData)
        {
            string Function = null;
            clsRegistration objAuto = null;
            CWPluginManager objPlugin = null;
            Thread objThread = null;
            string strComputerName="";

            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                objAuto = new clsRegistration();
                objPlugin = new CWPluginManager();

                // Field 2 is the function code. The comparisons below are exact and
                // case-sensitive, so "gsi" and "GSI" count as different codes.
                Function = getDataAt(strData, 2);
                if (Function != "")
                {
                    // DCN carries the duplicated computer name in field 3.
                    if (Function == "DCN")
                    {
                        strComputerName = getDataAt(strData, 3);
                        if (Config.g_frmMain != null)
                        {
                            // The notice comes from the main form's own method, run on a new
                            // thread with the computer name as its start argument.
                            delShowDuplicationMessage = new ShowDuplicationMessage(Config.g_frmMain.DisplayDuplicatePCMessage);
                            objThread = new Thread(new ParameterizedThreadStart(delShowDuplicationMessage));
                            objThread.Start(strComputerName);
                        }
                    }
                    if (Function == "CON")
                    {
                        //Update TreeView Data
                        if (Config.g_frmMain != null)
                        {
                            // The whole message, group and function fields included, is passed to
                            // the main form.
                            Config.g_frmMain.updateConsole(strData);
                            // A client-install message form is closed once the console has data.
                            // This only happens when called off the UI thread, because the close
                            // goes through Invoke.
                            if (Config.g_frmClientInstallMessage != null)
                            {
                                if (Config.g_frmMain.InvokeRequired)
                                {
                                    Config.g_frmMain.Invoke(closeClientInstallMessageDelegate);
                                }
                            }
                        }
                    }
                    if (Function == "PAN")
                    {
                        delShowPatchMessage = new ShowPatchMessage(DisplayPatchMessage);
                        objThread = new Thread(new ThreadStart(delShowPatchMessage));
                        objThread.Start();
                        
                    }

                    // getGSI runs on this thread and hands the finished form over to a form's
                    // thread itself.
                    if (Function == "gsi")
                    {
                        //Get GSI data
                        getGSI(strData);
                    }
                    // REG stores the registration values, then tells plugins "CFL" when content
                    // filtering has days left and is active ("1"), or "CFE" otherwise.
                    if (Function == "REG")
                    {
                        clsLogToFile.WriteIntoLogFile("Got REG");
                        // The values are stored and the solution table added before the
                        // content-filter checks below read them.
                        objAuto.ProcessRegistrationValues(strData);
                        objAuto.AddSolutionTable();
                        if (objAuto.getContentFilterDaysLeft() > 0 && objAuto.GetCFActive() == "1")
                        {
                            Config.g_blnContentFilter = true;
                            // Config.g_blnContentFilter is updated before the plugins receive the
                            // bare code, "CFL" here or "CFE" below.
                            objPlugin.SendPlugginDataToPlugins("CFL");
                        }
                        else
                        {
                            Config.g_blnContentFilter = false;
                            objPlugin.SendPlugginDataToPlugins("CFE");
                        }
                    }
                    if (Function == "INC")
                    {
                        if (Config.g_frmMain != null)
                        {
                            Config.g_frmMain.updateConsole(strData);
                        }
                    }
                    if (Function == "vcl")
                    {
                        
                        if (Config.g_ViewClientLog != null)
                        {
                            // The log view's method gets the whole message as its start argument
                            // on a new thread.
                            objThread = new Thread(new ParameterizedThreadStart(Config.g_ViewClientLog.ViewClientLogs));
                            objThread.Start(strData);
                            
                        }
                    }
                    if (Function == "ALS")
                    {
                        // The raw message is only stored in Config.g_AdvancedLogs; nothing else
                        // happens for this code here.
                        Config.g_AdvancedLogs = strData;
                    }
                    if (Function == "TRA")
                    {
                        // TRA with field 3 equal to "1" shows the install dialog, and only through
                        // Invoke from a non-UI thread.
                        if (getDataAt(strData, 3).ToString().Equals("1"))
                        {
                            delegateInstallMessage delInstallMessage = new delegateInstallMessage(showInstallMessage);
                                                        
                            if (Config.g_frmMain.InvokeRequired)
                            {
                                Config.g_frmMain.Invoke(delInstallMessage);
                            }                            
                        }
                    }
                }
            }

            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                strData = "";
                objAuto = null;
                objPlugin = null;
                objThread = null;
            }
            
        }


        private static void showInstallMessage()
        {
            try
            {
                // Called through the main form's Invoke. Invoke waits for this method to return
                // and ShowDialog blocks until the dialog closes, so the thread that called Invoke
                // also waits for the user.
                Config.objMessageBoxInstallation = new frmMessageInstalltion();
                Config.objMessageBoxInstallation.ShowDialog();
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        public static void ProcessBCFunctions(string strData)
        {
            string Function = null;
            Thread objThread;

            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                // Field 2 picks the function. An unknown code fails every if, and nothing happens.
                Function = getDataAt(strData, 2);
                if (Function != "")
                {
                    if (Function == "sta")
                    {
                        //Get Status 
                        if (Config.g_frmMain != null)
                        {
                            // Status replies go to the main form unchanged; they are ignored while
                            // the main form does not exist.
                            Config.g_frmMain.updateConsole(strData);
                        }
                    }
                    if (Function == "vfl")
                    {
                        
                        if (Config.g_ViewCategoryLog != null)
                        {
                            // Each log view is filled on its own new thread with the whole message
                            // as its argument, so Start returns at once and the receive callback
                            // carries on.
                            objThread = new Thread(new ParameterizedThreadStart(Config.g_ViewCategoryLog.ViewClientLogs));
                            objThread.Start(strData);
                            
                        }

                    }
                    if (Function == "vbl")
                    {
                        
                        if (Config.g_ViewBlockedURLLog != null)
                        {
                            objThread = new Thread(new ParameterizedThreadStart(Config.g_ViewBlockedURLLog.ViewBlockedURLLogs));
                            objThread.Start(strData);
                            
                        }
                    }

                }
            }

            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                strData = "";
                objThread = null;
            }

        }

        /// <summary>
        /// Handles "GALTEREN" replies. For "upl", field 3 is the group id, field 4 is passed on
        /// unchanged, field 5 is a pair count (empty means 0), and the pairs start at field 6.
        /// Example: count 2 reads fields 6, 7, 8 and 9. Plugins receive them as separator, id,
        /// field 4, count, then each pair with a separator after each value.
        /// </summary>
        public static void ProcessBRFunctions(string strData)
        {
            string Function = null;
            int intGroupId;
            CWPluginManager objPluginManager;
            int loop = 0;
            int i = 0;
            int j = 6;
            string LogData = "";
            Thread objThread;
            string strComputerName=string.Empty;

            try
            {
                objPluginManager = new CWPluginManager();

                Function = getDataAt(strData, 2);
                if (Function != "")
                {
                    if (Function == "upl")
                    {
                        // Convert.ToInt32 throws on an empty or non-numeric field. That skips the
                        // rest of "upl", and the catch below logs it.
                        intGroupId = System.Convert.ToInt32(getDataAt(strData, 3));

                        cwGroup clsGroup = new cwGroup();
                        // The computer name is used only in the error log entries below, to show
                        // which client the failed message concerned.
                        strComputerName = clsGroup.GetComputerName(intGroupId.ToString());

                        
                        if (getDataAt(strData, 5) != string.Empty)
                        {
                            // A count that is not a number throws here and is logged together with
                            // the name found above.
                            loop = System.Convert.ToInt32(getDataAt(strData, 5));
                        }
                        else
                        {
                            loop = 0;
                        }
                        j = 6;
                        // Each pair takes two fields, so pair i uses fields 6 + 2i and 7 + 2i; j
                        // tracks that position as i advances.
                        for (i = 0; i <= (loop - 1); i++)
                        {
                            LogData = LogData + System.Convert.ToString(getDataAt(strData, j)) + Strings.Chr(11) + System.Convert.ToString(getDataAt(strData, j + 1)) + Strings.Chr(11);
                            j = j + 2;
                            clsLogToFile.WriteFile("DEBUG : ProcessBRFunc:" + System.Convert.ToString(getDataAt(strData, j)) + "-" + System.Convert.ToString(getDataAt(strData, j + 1)) + "-", clsLogToFile.LOGTYPE.bcLogInfo, true);
                        }
                        // A negative count matches neither branch, so nothing is sent to the
                        // plugins.
                        if (loop > 0)
                        {
                            objPluginManager.SendPlugginDataToPlugins(Strings.Chr(11) + System.Convert.ToString(intGroupId) + Strings.Chr(11) + getDataAt(strData, 4).ToString() + Strings.Chr(11) + loop + Strings.Chr(11) + LogData);
                        }
                        else if (loop == 0)
                        {
                            // With no pairs, the message ends after the count and its separator.
                            objPluginManager.SendPlugginDataToPlugins(Strings.Chr(11) + System.Convert.ToString(intGroupId) + Strings.Chr(11) + getDataAt(strData, 4).ToString() + Strings.Chr(11) + loop + Strings.Chr(11));
                        }
                    }
                    if (Function == "UCL" || Function == "UOP")
                    {
                        // These codes go to the plugins unchanged, as the full message.
                        objPluginManager.SendPlugginDataToPlugins(strData);
                    }

                    if (Function == "vul")
                    {
                        
                        if (Config.g_ViewUploadLog != null)
                        {
                            objThread = new Thread(new ParameterizedThreadStart(Config.g_ViewUploadLog.ViewClientLogs));
                            objThread.Start(strData);                            
                        }

                    }

                }
            }
            catch (SocketException excep)
            {
                // i shows how many pairs had been read when the failure happened.
                clsLogToFile.WriteFile("ProcessBRFunctions Socket Exception: " + "ComputerName:" + strComputerName + "; " + "strData: " + strData + "; " + "Counter:" + 
                    i.ToString() + Environment.NewLine + Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile("ProcessBRFunctions: " + "ComputerName:" + strComputerName + "; " + "strData: " + strData + "; " + "Counter:" + i.ToString() + Environment.NewLine + 
                    Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                strData = "";
                objPluginManager = null;
                objThread = null;
            }
            
        }

        public static void ProcessAPFunctions(string strData)
        {
            string Function = null;
            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                // Only "bdl" is acted on in this group; any other code is ignored.
                Function = getDataAt(strData, 2);
                if (Function != "")
                {
                    // "bdl" updates the view only when Config.intAP is 1.
                    if (Function == "bdl")
                    {
                        if (Config.intAP == 1)
                        {
                            if (Config.g_frmMain != null)
                            {
                                Config.g_frmMain.updateConsoleAP(strData);
                            }
                        }

                    }
                }
            }

            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                strData = "";
            }

        }

        public static void ProcessPMFunctions(string strData)
        {
            string Function = null;
            try
            {
                Function = getDataAt(strData, 2);
            }

            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                strData = "";
            }
        }
        #endregion
        #endregion
        #region doData
        /// <summary>
        /// Routes a decrypted message by field 1 (its group). Field 2 selects the function inside
        /// each handler. Unknown groups are ignored.
        /// </summary>
        public static void doData(string strData)
        {
            string sBuffer = null;
            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                // Field 1 is the group. Example: "\vCWBC\vsta\v…" gives "CWBC", so
                // ProcessBCFunctions handles it and reads "sta" as field 2.
                sBuffer = getDataAt(strData, 1);
                if (sBuffer != "")
                {
                    // Matching is exact and case-sensitive. A message with no group, or with a
                    // group not listed, is dropped without a log entry.
                    switch (sBuffer)
                    {
                        case "CWRE":
                            ProcessCWFunctions(strData);
                            break;
                        case "CWBC":
                            ProcessBCFunctions(strData);
                            break;
                        case "GALTEREN":
                            ProcessBRFunctions(strData);
                            break;
                        case "BRIDAVEL":
                            ProcessAPFunctions(strData);
                            break;
                        case "CWPM":
                            ProcessPMFunctions(strData);
                            break;
                    }
                }

            }
            catch (Exception excep)
            {
                // Failures also log the whole message text, which helps tie an error to the data
                // that caused it.
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace + Environment.NewLine + " Data: " + strData, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                strData = "";
            }

        }
        #endregion
        #region Supporting Functions
        /// <summary>
        /// Converts a byte count to whole kilobytes, rounding down. Example: "2147483648" gives
        /// "2097152 K" and "1500" gives "1 K". Text that is not a number, and negative values, give
        /// "0 K".
        /// </summary>
        public static string MemoryKiloBytes(string strMem)
        {
            Int64 intmem = 0;
            UInt64 longmem;

            try
            {
                intmem = System.Convert.ToInt64(strMem);
                // Int64 division truncates toward zero. A negative size such as -1500 gives -1,
                // which ToUInt64 rejects, so the catch returns "0 K"; -500 gives 0 and so "0 K"
                // directly.
                longmem = System.Convert.ToUInt64(intmem / 1024);
                strMem = longmem.ToString() + " K";
            }
            catch (Exception)
            {
                strMem = "0 K";
            }

            return strMem;
        }

        /// <summary>
        /// The command builders share one layout: separator, message tag, separator, command, then
        /// the fields, each followed by g_Chr. They differ only in which fields follow the command
        /// and in what order, and the receiver reads fields by position.
        /// </summary>
        public static string getVisCommandData(string GroupId, string SystemId, string strCommand, int intType, int intGroupType, int intSolution)
        {
            string Result = "";
            try
            {
                // Fields: 1 message tag, 2 command, 3 group type, 4 type, 5 group id, 6 system id,
                // 7 solution. Example: group id "5", system "PC1", command "XYZ", type 2, group
                // type 1 and solution 3 give "\v" + tag + "\vXYZ\v1\v2\v5\vPC1\v3\v".
                Result = Strings.Chr(11) + Config.g_strCWmsg + Strings.Chr(11) + strCommand + Config.g_Chr + intGroupType + Config.g_Chr
                    + intType + Config.g_Chr + GroupId + Config.g_Chr + SystemId + Config.g_Chr + System.Convert.ToString(intSolution) + Config.g_Chr;                
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return Result;
        }

        public static string getCommandData(string GroupId, string SystemId, string strCommand, int intGroupType, int intSolution)
        {
            string Result = "";
            try
            {
                // The same layout without the type field: 3 group type, 4 group id, 5 system id, 6
                // solution.
                Result = Strings.Chr(11) + Config.g_strCWmsg + Strings.Chr(11) + strCommand + Config.g_Chr + intGroupType + Config.g_Chr 
                    + GroupId + Config.g_Chr + SystemId + Config.g_Chr + System.Convert.ToString(intSolution) + Config.g_Chr;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return Result;

        }
        /// <summary>
        /// Returns the nth field of a message whose fields are separated by Config.g_Chr. The
        /// message is expected to begin with a separator. Example: for "\vCWRE\vCON\vPC1\v", field
        /// 1 is "CWRE", field 2 is "CON" and field 3 is "PC1". n = 0, a field past the end, or any
        /// failure gives "".
        /// </summary>
        public static string getDataAt(string Receiveddata, int nThdata)
        {
            string strBuffer = null;
            string strStoreData = null;
            string strToken = null;
            string returnData = "";
            int nNextDelPos = 0;
            int nPrevDelPos = 0;
            int nWalkingI = 0;
            int nGetToken = 0;

            try
            {
                strBuffer = Receiveddata;
                // Each step after the first cuts one field off the front of Receiveddata. The
                // lengths of strToken and Receiveddata are then compared to find where the wanted
                // field starts in strBuffer.
                for (nWalkingI = 0; nWalkingI != nThdata; nWalkingI++)
                {
                    if (nWalkingI == 0)
                    {
                        // The first pass keeps the text from the first separator onward as
                        // strToken. Its length is the reference that the later cuts are measured
                        // against.
                        if (Receiveddata.IndexOf(Config.g_Chr) != -1)
                        {
                            strToken = Receiveddata.Substring(Receiveddata.IndexOf(Config.g_Chr));
                        }
                        else
                        {
                            strToken = "";
                        }
                    }
                    else
                    {
                        if (Receiveddata.IndexOf(Config.g_Chr) != -1)
                        {
                            // Each later pass drops everything up to and including the next
                            // separator.
                            Receiveddata = Receiveddata.Substring(Receiveddata.IndexOf(Config.g_Chr) + 1);
                        }
                        else
                        {
                            Receiveddata = "";
                        }
                    }
                }
                if ((strToken != "" || Receiveddata != ""))
                {
                    if (nWalkingI != 0)
                    {
                        // nGetToken is the number of characters removed, that is, the position of
                        // the separator that comes before the wanted field.
                        nGetToken = strToken.Length - Receiveddata.Length;
                        if (nGetToken >= 0)
                        {
                            // For field 2 of "\vCWRE\vCON\vPC1\v": strToken keeps all 14
                            // characters and one cut leaves 13, so nGetToken is 1. The first
                            // separator at or after index 1 is at index 5, and the text after it
                            // up to the next separator is "CON".
                            nNextDelPos = strBuffer.IndexOf(Config.g_Chr, nGetToken);
                            if (nNextDelPos != -1)
                            {
                                strBuffer = strBuffer.Substring(nNextDelPos + 1);
                                nPrevDelPos = strBuffer.IndexOf(Config.g_Chr);
                                // The last field may have no trailing separator, in which case the
                                // rest of the text is returned.
                                if (strBuffer.IndexOf(Config.g_Chr) != -1)
                                {
                                    strStoreData = strBuffer.Substring(nPrevDelPos);
                                    returnData = strBuffer.Substring(0, strBuffer.Length - strStoreData.Length);
                                }
                                else
                                {
                                    returnData = strBuffer;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception excep2)
            {
                // The log shows Receiveddata as already cut down by the loop, not the message as
                // it was passed in.
                clsLogToFile.WriteFile("GetDataAt: Received Data-> " + Receiveddata + ", " + "nThData:" + nThdata + ", " + Marshal.GetHRForException(excep2) + ": " + excep2.Message + Environment.NewLine + excep2.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                returnData = "";
            }
            return returnData;
        }
        /// <summary>
        /// Config.g_Chr, character code 11, is the field separator used by every message builder
        /// and by getDataAt. It has to be set before any message is built or parsed.
        /// </summary>
        public static void getCultureInfo()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                Config.g_Chr = System.Convert.ToString(Strings.Chr(11));
                // Config.g_Chr is set while the English culture is current. The thread then goes
                // back to the local culture, which stays current after this method returns.
                Thread.CurrentThread.CurrentCulture = Config.g_cLOCALCULTURE;

                Config.dtFLocal = Config.g_cLOCALCULTURE.DateTimeFormat;
                Config.dtFUS = Config.g_cENGLISHCULTURE.DateTimeFormat;

                Config.g_strCustomHourFormat = Config.dtFLocal.ShortTimePattern;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Parses "MM/dd/yyyy hh:mm:ss tt" by hand, so the result does not depend on culture. An
        /// AM/PM suffix is turned into 24-hour time: 12 AM becomes 0, 1 PM becomes 13, and 12 PM
        /// stays 12. Without a suffix the hour is taken as it is. Any malformed part falls back to
        /// the server's current time from getCurDate.
        /// </summary>
        public static void getFormattedDate(ref string strDate, ref DateTime dT)
        {
            try
            {
                strDate = strDate.Trim();
                // The parts are separated by spaces: date, time and an optional AM/PM suffix. A
                // doubled space leaves an empty part, which fails to convert and leads to the
                // fallback.
                string[] lstDate = strDate.Split(System.Convert.ToChar(" "));
                // The date parts are month, day and year, in that order, as lstDate1[0], [1] and
                // [2].
                string[] lstDate1 = lstDate[0].Split(System.Convert.ToChar("/"));
                string[] lstDate2 = lstDate[1].Split(System.Convert.ToChar(":"));
                int intHours;
                if (lstDate.Length > 2)
                {
                    // Only the exact upper-case "PM" adds 12. "AM", lower-case "pm" or any other
                    // third part is handled as a morning time.
                    if (lstDate[2] == "PM")
                    {
                        intHours = System.Convert.ToInt32(lstDate2[0]);
                        if (intHours != 12)
                        {
                            intHours = intHours + 12;
                        }
                    }
                    else
                    {
                        intHours = System.Convert.ToInt32(lstDate2[0]);
                        if (intHours == 12)
                        {
                            intHours = 0;
                        }
                    }
                }
                else
                {
                    intHours = System.Convert.ToInt32(lstDate2[0]);
                }

                // The DateTime constructor rejects out-of-range parts. Example: "13:00:00 PM"
                // becomes hour 25, which throws, so the fallback is used.
                dT = new DateTime(System.Convert.ToInt32(lstDate1[2]), System.Convert.ToInt32(lstDate1[0]), System.Convert.ToInt32(lstDate1[1]), intHours, System.Convert.ToInt32(lstDate2[1]), System.Convert.ToInt32(lstDate2[2]));
                
            }
            catch
            {
                // The fallback costs a database query through getCurDate.
                dT = getCurDate();
            }
        }
        public static string getBuildNo()
        {
            int intPos;
            string strPatch;
            string strBuildNo = "";
            try
            {
                strPatch = Application.ProductVersion;
                // Finds the first dot at index 3 or later and returns the text after it, up to the
                // next dot. With one- or two-digit first and second parts, that is the third part
                // of a four-part version. Any Substring failure gives an empty string.
                intPos = strPatch.IndexOf(".", 3);
                strPatch = strPatch.Substring(intPos + 1);
                strBuildNo = strPatch.Substring(0, strPatch.IndexOf("."));
            }
            catch
            {
                strBuildNo = "";
            }
            return strBuildNo;
        }

        /// <summary>
        /// Called after a frame of lngDatalngth characters has been handled, to move to the next
        /// one. It drops that frame from strResponseData and reads the next 8-character hex header.
        /// Example: "…frame…0000000AXXXXXXXXXX" becomes "XXXXXXXXXX" with length 10. An invalid
        /// header discards everything left and sets 0. If 1 to 7 characters remain, the length
        /// becomes -8 and the text is kept, so the caller waits for the rest of the header. An
        /// empty remainder gives 0.
        /// </summary>
        private static void getCorrectData(ref string strResponseData, ref int lngDatalngth)
        {
            string strTempData = null;
            try
            {
                strResponseData = strResponseData.Substring(lngDatalngth);
                if (strResponseData.Length >= 8)
                {
                    strTempData = strResponseData.Substring(0, 8);
                    int lngCheck = getDataLength(strTempData);
                    // getDataLength returns -1 for a header with a non-hex character, and also for
                    // one that reads as FFFFFFFF.
                    if (lngCheck == -1)
                    {
                        strResponseData = "";
                        lngDatalngth = 0;
                    }
                    else
                    {
                        // What remains after the header is the next frame's body, which may be
                        // followed by further frames.
                        strResponseData = strResponseData.Substring(8);
                        lngDatalngth = lngCheck;
                    }
                    strTempData = null;
                }
                else if (strResponseData.Length > 0)
                {
                    // -8 is the marker ReceiveCallback checks to keep a partial header and read
                    // more bytes.
                    lngDatalngth = -8;
                    strTempData = null;
                }
                else
                {
                    lngDatalngth = 0;
                    strResponseData = "";
                }
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(excep.Source + "; " + excep.TargetSite.Name + "; " + excep.Message + "; ", clsLogToFile.LOGTYPE.bcLogError, true);
                strResponseData = "";
                lngDatalngth = 0;
            }
            finally
            {
                strTempData = null;
            }

        }

        /// <summary>
        /// Only runs at the start of a new message (g_blnData true). It splits the first 8
        /// characters off as the hex length header and leaves the body in both sbData and strData.
        /// Example: "0000012C" followed by 300 characters gives g_intdataLength 300. Fewer than 8
        /// characters, or a header with a non-hex character, clears the data and sets the length to
        /// 0, which the caller treats as nothing to process.
        /// </summary>
        private static void getOrigData(ref System.Text.StringBuilder sbData, ref string strData)
        {
            try
            {
                if (Config.g_blnData)
                {
                    // The only caller passes Config.g_strResponse as strData. The ref parameter
                    // aliases that field, so assigning strData also assigns Config.g_strResponse.
                    if (Config.g_strResponse.Length >= 8)
                    {
                        string strTempdata2 = Config.g_strResponse.Substring(0, 8);
                        string strTempdata1 = Config.g_strResponse.Substring(8, Config.g_strResponse.Length - 8);
                        sbData.Remove(0, sbData.Length);
                        sbData.Insert(0, strTempdata1);
                        int lngReturnVal = getDataLength(strTempdata2);

                        if (lngReturnVal == -1)
                        {
                            strData = "";
                            Config.g_intdataLength = 0;
                        }
                        else
                        {
                            strData = sbData.ToString();
                            Config.g_intdataLength = lngReturnVal;
                        }
                    }
                    else
                    {
                        strData = "";
                        Config.g_intdataLength = 0;
                    }
                }
            }
            catch
            {
                // With the caller's arguments, clearing Config.g_strResponse also clears strData,
                // which refers to that same field.
                Config.g_strResponse = "";
                Config.g_intdataLength = 0;
            }
        }

        /// <summary>
        /// Prefixes the character count as 8 uppercase hex digits, padded with zeros. Example: 300
        /// becomes "0000012C". This is the header that getDataLength parses on receipt.
        /// </summary>
        private static string getFormattedData(ref string strData)
        {
            int intLength = 0;

            try
            {
                intLength = strData.Length;
                // Conversion.Hex gives upper-case digits without leading zeros, and PadLeft brings
                // them to eight. Example: 26 gives "1A" and then "0000001A".
                string strBuffer = Conversion.Hex(intLength).PadLeft(8, System.Convert.ToChar("0"));
                strData = strBuffer + strData;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            // The string is both changed through ref and returned; Send uses only the ref result.
            return strData;
        }

        private static string appendLengthWithData(ref string strData, string strLength)
        {
            try
            {
                string strBuffer = Conversion.Hex(strLength).PadLeft(8, System.Convert.ToChar("0"));
                strData = strBuffer + strData;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return strData;
        }

        /// <summary>
        /// Returns -1 if any character is not a hex digit. Otherwise it returns the value of the
        /// text read as hex. Example: "0000012C" gives 300. The "0X" prefix is accepted by
        /// Convert.ToInt32 with base 16.
        /// </summary>
        private static int getDataLength(string strLengthData)
        {


            int intLength;
            string hexstrCheck = "0123456789ABCDEFabcdef";
            hexstrCheck.ToCharArray();
            Boolean blnValid = true;

            try
            {
                // Every character is checked, with no early exit. One bad character anywhere makes
                // the whole header invalid.
                for (int loop = 0; loop <= (strLengthData.Length - 1); loop++)
                {
                    if (hexstrCheck.IndexOf(strLengthData[loop]) == -1)
                    {
                        blnValid = false;
                    }
                }

                if (!blnValid)
                {
                    intLength = -1;
                }
                else
                {
                    strLengthData = "0X" + strLengthData;
                    // Base-16 conversion treats the top bit as a sign: "FFFFFFFF" gives -1, the
                    // same value as an invalid header, and "80000000" gives -2147483648.
                    intLength = System.Convert.ToInt32(strLengthData, 16);
                }
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                intLength = -1;
            }
            return intLength;

        }

        private static string getConsoleInformation()
        {
            string strSend = "";
            string strComputerName;
            string strVersion;
            string strPatch;
            int intLength;
            try
            {
                strComputerName = SystemInformation.ComputerName;
                strVersion = registry.getConsoleVersionFromReg;
                // The text after the last dot of the registry version is dropped. A version with
                // no dot makes Substring throw, and the method then returns an empty string.
                intLength = strVersion.LastIndexOf(".");
                strVersion = strVersion.Substring(0, intLength);
                strPatch = "";

                // Fields: 1 message tag, 2 "CON", 3 computer name, 4 shortened version, 5 patch,
                // which is always empty here.
                strSend = Strings.Chr(11) + Config.g_strCWmsg + Strings.Chr(11) + "CON" ;
                strSend = strSend + Config.g_Chr + strComputerName;
                strSend = strSend + Config.g_Chr + strVersion;
                strSend = strSend + Config.g_Chr + strPatch + Config.g_Chr;

            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return strSend;
        }

        private string getMemoryKiloBytes(string strMem)
        {
            try
            {
                // Int32 conversion: a value above 2147483647 bytes throws and gives "0 K", where
                // MemoryKiloBytes would still convert it.
                int intMem = System.Convert.ToInt32(strMem);
                strMem = System.Convert.ToString(intMem / 1024);
                strMem = strMem + " K";
            }
            catch
            {
                strMem = "0 K";
            }
            return strMem;
        }

        public void getVersion()
        {
            
        }

        /// <summary>
        /// The English culture gets fixed date and time patterns. Send stamps messages under this
        /// culture, and getFormattedDate expects this layout.
        /// </summary>
        public static void setDateTimeFormat()
        {
            try
            {
                // A new DateTimeFormatInfo starts from invariant-culture values, so its AM and PM
                // designators are "AM" and "PM", the text getFormattedDate looks for.
                DateTimeFormatInfo DTInfo = new DateTimeFormatInfo();
                DTInfo.ShortDatePattern = "MM/dd/yyyy";
                DTInfo.LongTimePattern = "hh:mm:ss tt";
                DTInfo.DateSeparator = "/";
                DTInfo.TimeSeparator = ":";

                // Replaces the whole date-format object of Config.g_cENGLISHCULTURE. Threads that
                // use that culture afterwards format dates with these patterns.
                Config.g_cENGLISHCULTURE.DateTimeFormat = DTInfo;
                DTInfo = null;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// The operator id is sent only for an operator of type 1. Every other operator, and no
        /// operator, sends 0.
        /// </summary>
        public static DataTable getClientCount(int intSolution)
        {
            DataTable objData = new DataTable();
            EvnoLor.ExecuteQueries objQuery = null;
            obviTor objCwData = null;

            int intOperatorId;

            try
            {
                intOperatorId = 0;

                if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                {
                    if (OperatorConfig.MainOperations.g_intOperatorType == 1)
                    {
                        intOperatorId = OperatorConfig.MainOperations.g_intOperatorID; //only for advanced operator
                    }
                    else
                    {
                        intOperatorId = 0;
                    }
                }

                objQuery = new EvnoLor.ExecuteQueries();                
                objCwData = new obviTor();
                objCwData.InsertParam("@SOLUTION", System.Convert.ToString(intSolution));
                objCwData.InsertParam("@OPERATOR_ID", System.Convert.ToString(intOperatorId));
                // Both parameters are passed as strings. If the query throws, the empty table
                // created at the start is returned.
                objData = objQuery.SearchStoredProcedureDataTable("CLIENT_GET_COUNT", objCwData);

            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                objQuery = null;
                objCwData = null;
            }
            return objData; 
        }

        /// <summary>
        /// Uses the database time from GET_NOW. If the query fails, it uses the local clock.
        /// </summary>
        public static DateTime getCurDate()
        {
            DateTime dum;
            EvnoLor.ExecuteQueries objQuery = null;
            obviTor objCwData = null;
            try
            {
                objQuery = new EvnoLor.ExecuteQueries();
                objCwData = new obviTor();
                dum = System.Convert.ToDateTime(objQuery.ExecuteStoredProcedureScalar("GET_NOW", objCwData));
            }
            catch
            {
                dum = System.DateTime.Now;
            }
            finally
            {
                objQuery = null;
                objCwData = null;
            }
            return dum;
        }

        /// <summary>
        /// The operator name is added to the main window title for each returned row. The operators
        /// menu is hidden when permissions are not 0 or when the operator is type 1.
        /// </summary>
        public static void getOperatorSettings(int intOpearatorId)
        {
            DataTable objData = new DataTable();

            try
            {
                objData = Config.g_objOptions.getOpSettings(intOpearatorId);
                // Stored before the query result is checked, so the id is kept even when no
                // settings come back.
                Config.g_INTOPERATOR = intOpearatorId;
                if (objData != null)
                {
                    for (int i = 0; i < objData.Rows.Count; i++)
                    {
                        Config.g_frmMain.Text = Config.g_frmMain.Text + " - " + objData.Rows[i]["OPERATOR_NAME"].ToString();
                        if (OperatorConfig.MainOperations.g_intOperatorID != 0)
                        {
                            if (OperatorConfig.MainOperations.g_intOperatorType == 1)
                            {
                                Config.g_frmMain.OperatorsMenuItem.Enabled = false;
                                Config.g_frmMain.OperatorsMenuItem.Visible = false;
                            }
                            else
                            {
                                Config.g_frmMain.OperatorsMenuItem.Enabled = true;
                                Config.g_frmMain.OperatorsMenuItem.Visible = true;
                            }
                        }
                        else
                        {
                            Config.g_frmMain.OperatorsMenuItem.Enabled = true;
                            Config.g_frmMain.OperatorsMenuItem.Visible = true;
                        }
                        // This check runs last for each row, so non-zero permissions hide the menu
                        // even when the operator type would show it. Example: an operator of type
                        // 0 with permissions 2 ends with the menu hidden.
                        if (System.Convert.ToInt32(objData.Rows[i]["OPERATOR_PERMISSIONS"].ToString()) != 0)
                        {
                            Config.g_frmMain.OperatorsMenuItem.Enabled = false;
                            Config.g_frmMain.OperatorsMenuItem.Visible = false;
                        }
                    }
                }
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        #endregion
        #region Access Forms
        private static void showConnect()
        {
            try
            {
                Thread.CurrentThread.CurrentCulture = Config.g_cENGLISHCULTURE;
                // Runs on the thread from startConnectionProcess. ShowDialog blocks here until
                // closeConForm or the user closes the dialog, and the thread ends when it returns.
                if (Config.g_frmCon != null)
                {
                    Config.g_frmCon.ShowDialog();
                }
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        private void checkConnect()
        {

        }

        public static void showHelp(int intX, int intY, System.Windows.Forms.Form frmParent)
        {
            try
            {
                Config.g_frmHelpform = new frmHelp();
                // The help window opens 100 pixels above the given point and belongs to frmParent.
                // ShowDialog blocks the caller until it closes, and the shared reference is
                // cleared afterwards.
                Config.g_frmHelpform.Location = new System.Drawing.Point(intX, intY - 100);
                Config.g_frmHelpform.Owner = frmParent;
                Config.g_frmHelpform.ShowDialog();
            }

            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                Config.g_frmHelpform = null;
            }
        }

        public static void showClientSettings(string ID, string Name)
        {
            try
            {
                Config.g_frmClientSettings = new frmClient();
                Config.g_frmClientSettings.txtGroupName.Text = Name;
                // A group id that is not a number throws here, before the dialog is shown; the
                // error is logged and the reference cleared.
                Config.g_frmClientSettings.m_intGroupID = Convert.ToInt32(ID.Trim());
                Config.g_frmClientSettings.ShowDialog();
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                Config.g_frmClientSettings = null;
            }
        }
        #endregion
        #region Login Code
        public static string getLoginCode()
        {
            string loginCode = "LOGIN_CODE_PLACEHOLDER";
            return loginCode;
        }

        public static string getUNIData(string GroupId, string SystemId, string strCommand, int intshtType, int intGroupType, int intSolution)
        {
            string Result = "";
            try
            {
                // Unlike getVisCommandData, intshtType comes after the system id: 3 group type, 4
                // group id, 5 system id, 6 type, 7 solution.
                Result = Strings.Chr(11) + Config.g_strCWmsg + Strings.Chr(11) + strCommand + Config.g_Chr + intGroupType + Config.g_Chr
                    + GroupId + Config.g_Chr + SystemId + Config.g_Chr + intshtType + Config.g_Chr + System.Convert.ToString(intSolution) + Config.g_Chr;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return Result;
        }
        #endregion
        /// <summary>
        /// This one begins with g_Chr rather than Chr(11). getCultureInfo sets both to the same
        /// character.
        /// </summary>
        public static string getClientSettingsData(string GroupId, string systemId, string strClientPassword, int intGroupType, int intFirstFailure, int intSecondFailure, int intSubsequentFailure)
        {
            string Result = "";
            try
            {
                // Fields: 2 "CST", 3 group type, 4 group id, 5 system id, 6 client password, then
                // 7 to 9 the first, second and subsequent failure values.
                Result = Config.g_Chr + Config.g_strCWmsg + Config.g_Chr +
                    "CST" + Config.g_Chr + intGroupType + Config.g_Chr + GroupId + Config.g_Chr + systemId + Config.g_Chr + strClientPassword + Config.g_Chr +
                    intFirstFailure + Config.g_Chr + intSecondFailure + Config.g_Chr + intSubsequentFailure + Config.g_Chr;

            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }

            return Result;
        }

        public static string getGSIData(string SystemId, int intGroupType)
        {
            string strResult = "";
            try
            {
                // Fields: 2 "GSI", 3 system id, 4 group type. The reply's "gsi" code is handled in
                // ProcessCWFunctions, which passes it to getGSI.
                strResult = Strings.Chr(11) + Config.g_strCWmsg + Strings.Chr(11) + "GSI" + Config.g_Chr + SystemId + Config.g_Chr + intGroupType + Config.g_Chr;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return strResult;

        }

        public static void showGSI(ref Form frmCur)
        {

            try
            {
                // Shows the form modally on the calling thread. A failure is both logged and shown
                // in an error message box.
                frmCur.ShowDialog();
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(Marshal.GetHRForException(excep).ToString() + ": " + excep.Message.ToString(), Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Fields 4 to 23 are fixed system values. Fields 15 to 20 are byte counts and are shown in
        /// kilobytes. Field 24 is the number of current users, and the user names follow it from
        /// field 25. An empty user count abandons the display.
        /// </summary>
        private static void getGSI(string strData)
        {
            string strNetAddress = "";
            string strcompName = "";
            string strIpAddress = "";
            string strOSVersion = "";
            string strUsr = "";
            string strREC_TOTPHYMEM = "";
            string strRECAVLPHYMEM = "";
            string strREC_TOTVIRMEM = "";
            string strRECAVLVIRMEM = "";
            string strRECAVLPAGFILMEM = "";
            string strREC_TOTPAGFILMEM = "";
            string strMEMLOAD = "";
            string prosList = "";
            string procType = "";
            string procId = "";
            string vendId = "";
            string procSpeed = "";
            string BIOSdate = "";
            string BIOSver = "";
            string WinDir = "";
            string SysDir = "";
            int REC_CURUSR = 0;
            int i = 0;

            ListViewItem item1;
            ListViewItem item2;
            ListViewItem item3;
            ListViewItem item4;
            ListViewItem item5;
            ListViewItem item14;
            ListViewItem item16;
            ListViewItem item17;
            ListViewItem item18;
            ListViewItem item20;
            ListViewItem item21;
            ListViewItem item22;
            ListViewItem item23;
            ListViewItem item24;
            ListViewItem item25;
            ListViewItem item26;
            ListViewItem item27;
            ListViewItem item28;
            ListViewItem item29;
            ListViewItem item32;
            ListViewItem item33;

            try
            {
                // The whole message is logged before any field is parsed.
                clsLogToFile.WriteFile("DEBUG: GSI data: " + strData, clsLogToFile.LOGTYPE.bcLogInfo, true);
                strcompName = getDataAt(strData, 4);
                strIpAddress = getDataAt(strData, 5);
                strOSVersion = getDataAt(strData, 6);
                strNetAddress = getDataAt(strData, 7);
                prosList = getDataAt(strData, 8);
                procType = getDataAt(strData, 9);
                procId = getDataAt(strData, 10);
                procSpeed = getDataAt(strData, 11);
                vendId = getDataAt(strData, 12);
                BIOSver = getDataAt(strData, 13);
                BIOSdate = getDataAt(strData, 14);

                strREC_TOTPHYMEM = getDataAt(strData, 15);
                strREC_TOTPHYMEM = MemoryKiloBytes(strREC_TOTPHYMEM);

                strRECAVLPHYMEM = getDataAt(strData, 16);
                strRECAVLPHYMEM = MemoryKiloBytes(strRECAVLPHYMEM);

                strREC_TOTVIRMEM = getDataAt(strData, 17);
                strREC_TOTVIRMEM = MemoryKiloBytes(strREC_TOTVIRMEM);

                strRECAVLVIRMEM = getDataAt(strData, 18);
                strRECAVLVIRMEM = MemoryKiloBytes(strRECAVLVIRMEM);

                strREC_TOTPAGFILMEM = getDataAt(strData, 19);
                strREC_TOTPAGFILMEM = MemoryKiloBytes(strREC_TOTPAGFILMEM);

                strRECAVLPAGFILMEM = getDataAt(strData, 20);
                strRECAVLPAGFILMEM = MemoryKiloBytes(strRECAVLPAGFILMEM);

                strMEMLOAD = getDataAt(strData, 21);
                WinDir = getDataAt(strData, 22);
                SysDir = getDataAt(strData, 23);

                // The value is trimmed, so a count of only spaces also abandons the display.
                // Nothing is shown, and the message is logged as an error.
                if (getDataAt(strData, 24).ToString().Trim() == string.Empty)
                {
                    clsLogToFile.WriteFile("Unable to get data on system info Data" + strData.ToString(), clsLogToFile.LOGTYPE.bcLogError, true);
                    return;
                }
                // Example: a count of 2 reads fields 25 and 26 and joins them as "a,b". A count
                // that is not a number throws and is logged by the catch.
                REC_CURUSR = System.Convert.ToInt32(getDataAt(strData, 24));
                for (i = 1; i <= REC_CURUSR; i++)
                {
                    if (strUsr != "")
                    {
                        strUsr = strUsr + "," + getDataAt(strData, 24 + i); // REC_CURUSR
                    }
                    else
                    {
                        strUsr = getDataAt(strData, 24 + i); // REC_CURUSR
                    }
                }

                // A new form for each reply. It is filled here on the receive thread before it has
                // a window; its handle is made when it is shown through Invoke below.
                Config.g_frmGetSystemInfo = new frmGSI();
                Config.g_frmGetSystemInfo.Text = Config.g_frmGetSystemInfo.Text + " - " + strcompName;

                item1 = new ListViewItem("Computer Name");
                item1.SubItems.Add(strcompName);

                item2 = new ListViewItem("Current User(s)");
                item2.SubItems.Add(strUsr);

                item3 = new ListViewItem("Operating System");
                item3.SubItems.Add(strOSVersion);

                item4 = new ListViewItem("Network Address");
                item4.SubItems.Add(strNetAddress);

                item5 = new ListViewItem("Processor");
                item5.SubItems.Add(prosList);

                item20 = new ListViewItem("Processor Type");
                item20.SubItems.Add(procType);

                item21 = new ListViewItem("Processor Identifier");
                item21.SubItems.Add(procId);

                item22 = new ListViewItem("Processor Speed");
                item22.SubItems.Add(procSpeed);

                item23 = new ListViewItem("Vendor Identifier");
                item23.SubItems.Add(vendId);

                item24 = new ListViewItem("BIOS Version");
                item24.SubItems.Add(BIOSver);

                item25 = new ListViewItem("BIOS Date");
                item25.SubItems.Add(BIOSdate);

                item26 = new ListViewItem("Total Page File Size");
                item26.SubItems.Add(strREC_TOTPAGFILMEM);

                item27 = new ListViewItem("Available Page File Size");
                item27.SubItems.Add(strRECAVLPAGFILMEM);

                item14 = new ListViewItem("Total Physical Memory");
                item14.SubItems.Add(strREC_TOTPHYMEM);

                item16 = new ListViewItem("Available Physical Memory");
                item16.SubItems.Add(strRECAVLPHYMEM);

                item17 = new ListViewItem("Total Virtual Memory");
                item17.SubItems.Add(strREC_TOTVIRMEM);

                item18 = new ListViewItem("Available Virtual Memory");
                item18.SubItems.Add(strRECAVLVIRMEM);

                item28 = new ListViewItem("Memory Load");
                item28.SubItems.Add(strMEMLOAD);

                item32 = new ListViewItem("Windows Directory");
                item32.SubItems.Add(WinDir);

                item33 = new ListViewItem("System Directory");
                item33.SubItems.Add(SysDir);

                item29 = new ListViewItem("IP Address");
                item29.SubItems.Add(strIpAddress);

                // The display order differs from the creation order: the IP address comes second,
                // after the computer name.
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item1);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item29);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item2);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item3);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item4);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item5);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item20);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item21);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item22);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item23);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item24);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item25);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item14);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item16);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item17);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item18);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item26);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item27);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item28);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item32);
                Config.g_frmGetSystemInfo.lvwGSI.Items.Add(item33);
                
                // The form is shown through the active form's thread with g_showGSIdel. Under X
                // without a window manager no form is ever active: the console's window serves.
                Form frmActive = Form.ActiveForm ?? Config.g_frmMain;
                // If neither an active form nor the main form exists, the filled form is never
                // shown.
                if (frmActive != null)
                {
                    frmActive.Invoke(Config.g_showGSIdel, new object[] { Config.g_frmGetSystemInfo });
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile("getGSI: " + Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                item27 = null;
                item26 = null;
                item18 = null;
                item17 = null;
                item16 = null;
                item14 = null;
                item5 = null;
                item4 = null;
                item3 = null;
                item2 = null;
                item1 = null;
                item33 = null;
                item32 = null;
                item25 = null;
                item24 = null;
                item23 = null;
                item22 = null;
                item21 = null;
                item20 = null;
                item29 = null;
                item28 = null;
            }
        }
        #region View Logs
        /// <summary>
        /// The view-log builders name the group and function directly. The replies come back with
        /// lower-case function codes ("vfl", "vcl", "vul", "vbl").
        /// </summary>
        public static string getViewCatLogData(string SystemId, int intStatus, int intLineCount)
        {
            string strViewCatLog = "";
            try
            {
                // Fields: 1 "CWBC", 2 "VFL", 3 system id, 4 status, 5 line count.
                strViewCatLog = Config.g_Chr + "CWBC" + Config.g_Chr + "VFL" + Config.g_Chr + SystemId + Config.g_Chr + intStatus + Config.g_Chr + intLineCount + Config.g_Chr;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return strViewCatLog;
        }

        public static string getViewLogData(string SystemId, int intStatus, int intLineCount)
        {
            string Result = "";
            try
            {
                // The same fields under "CWRE". The "vcl" reply goes to Config.g_ViewClientLog on
                // a new thread.
                Result = Config.g_Chr + "CWRE" + Config.g_Chr + "VCL" + Config.g_Chr + SystemId + Config.g_Chr + intStatus + Config.g_Chr + intLineCount + Config.g_Chr;

            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return Result;
        }

        public static string getViewUploadLogData(string SystemId, int intStatus, int intLineCount)
        {
            string Result = "";
            try
            {
                // The same fields under the "GALTEREN" group; "vul" replies reach
                // ProcessBRFunctions.
                Result = Config.g_Chr + "GALTEREN" + Config.g_Chr + "VUL" + Config.g_Chr + SystemId + Config.g_Chr + intStatus + Config.g_Chr + intLineCount + Config.g_Chr;

            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return Result;
        }

        public static string getRenewClientDatabase(string SystemId)
        {
            string Result = "";
            try
            {
                // Only the system id follows the "RCD" code.
                Result = Config.g_Chr + "CWRE" + Config.g_Chr + "RCD" + Config.g_Chr + SystemId + Config.g_Chr;

            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return Result;
        }

        public static string getClientRestartOptions(int intEnableRestartClient)
        {
            string Result = "";
            try
            {
                // One numeric field, the restart option value, follows "CRO".
                Result = Config.g_Chr + "CWRE" + Config.g_Chr + "CRO" + Config.g_Chr + intEnableRestartClient + Config.g_Chr;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return Result;
        }

        public static string getBackupSchedulerDetails(int intEnableBackupScheduler)
        {
            string Result = "";
            
            try
            {
                // One numeric field follows "DBS".
                Result = Config.g_Chr + "CWRE" + Config.g_Chr + "DBS" + Config.g_Chr + intEnableBackupScheduler + Config.g_Chr;
            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return Result;
        }

        public static string getViewBlockedURLData(string SystemId, int intStatus, int intLineCount)
        {
            string Result = "";
            try
            {
                // The same fields as the category log, under "CWBC" with "VBL"; ProcessBCFunctions
                // takes the "vbl" reply.
                Result = Config.g_Chr + "CWBC" + Config.g_Chr + "VBL" + Config.g_Chr + SystemId + Config.g_Chr + intStatus + Config.g_Chr + intLineCount + Config.g_Chr;

            }
            catch (Exception excep)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(excep) + ": " + excep.Message + Environment.NewLine + excep.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return Result;
        }
        #endregion
        #endregion
    }
}
