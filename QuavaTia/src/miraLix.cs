/*
 * Runs as a Windows service that opens the logs and database and checks the version against the
 * database. It then starts three listener threads kept in static Config fields before any
 * scheduled work begins. Three timers drive the rest: a one-minute timer aligned to the start of
 * each minute runs the BR, AP, PM and backup schedules, then expires old sockets and sends TST to
 * connected clients. A second one-minute timer runs daily checks, and a three-minute timer
 * re-reads alert settings when Config.g_blnCheckAlert is set. OnStop and OnShutdown clear the
 * listener flags, set the wait handles and join the threads before closing the database; all
 * handlers and the listener threads share the Config state.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Web;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using CrystalDecisions;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports;
using QuavaTia.galteRen;
namespace QuavaTia
{
	public class miraLix : System.ServiceProcess.ServiceBase
	{
		#region Variables & Delegate
		private System.Diagnostics.EventLog m_Elog;
		private System.ComponentModel.IContainer components;
		private long m_intSktDiff = 600000000; // = 60 secs; converting to 100-nanosecond intervals (ticks)  10,000,000 = 1 second
		/// <summary>
		/// Drives the per-minute schedule and socket pass; it is enabled only in OnStart, not in
		/// InitializeComponent.
		/// </summary>
		internal System.Timers.Timer TmrInvalidSktChk;
		internal System.Timers.Timer TmrConCheck;
		/// <summary>
		/// Its handler stops it while working and restarts it in finally, so the next three-minute
		/// interval counts from the end of each pass.
		/// </summary>
		internal System.Timers.Timer tmrRestartServer;
		#endregion

	#region Windows GUI code
		public miraLix()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Calls OnStart directly so the start-up sequence can run without the service control
		/// manager.
		/// </summary>
		public void StartFromDebugger(string[] args)
		{
			this.OnStart(args);
		}
		#endregion

		#region Service OnStart()

		protected override void OnStart(string[] args)
		{
		cwFunc p = null;
				General m_Gen = null;

			try
			{
				// The thread culture is set first so the formatting and parsing done on this
				// thread below use Config.g_englishCulture.
				Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
				General.logOpen();
				Config.g_strEmailTrace = Config.g_objRegistry.EmailTrace;
				Config.g_strAPEmailTrace = Config.g_objRegistry.APEmailTrace;
				Config.g_strEmailAlertTrace = Config.g_objRegistry.EmailAlertTrace;
				
				clsEmailLogToFile.DeleteEmailLog();
				QuavaTia.bridaVel.clsAPEmailLogToFile.DeleteEmailLog();
				
				clsEmailLogToFile.EmailLogOpen();
				QuavaTia.bridaVel.clsAPEmailLogToFile.EmailLogOpen();

				p = new cwFunc();
				m_Gen = new General();
				General.setDateTimeFormat();
				Application.CurrentCulture = Config.g_englishCulture;
				General.openDB();
				General.WriteSolutionInfoLog();
				General.WriteLicenseInfoLog();
				General.WriteSolutionInfoLogToCWSUPL();

				// Aligns the first tick to the next whole minute: started at second 45, the
				// interval is (60 - 45) * 1000 = 15000 ms, and the first TmrInvalidSktChk_Elapsed
				// puts it back to 60000.
				if (System.DateTime.Now.Second == 0)
				{
					TmrInvalidSktChk.Interval = 60 * 1000; // 1 minute
					TmrInvalidSktChk.Enabled = true;
				}
				else
				{
					TmrInvalidSktChk.Interval = (60 - System.DateTime.Now.Second) * 1000;
					TmrInvalidSktChk.Enabled = true;
				}

				TmrConCheck.Enabled = true;

				// m_blnlistenerOn is raised before the listener threads start; OnStop and
				// OnShutdown set it back to false before joining them.
				Config.g_dTS.m_blnlistenerOn = true;
				// When checkVersion returns false nothing else starts: the conflict is logged and
				// Environment.Exit(0) ends the process.
				if (m_Gen.checkVersion())
				{
					TmrInvalidSktChk.Enabled = true;
					m_Gen.GetServerPorts();
					// The category count and list are cached into Config before any listener
					// thread is started.
					SetGeneralCategoryFilterInfo();
					// Each listener thread is created only if its Config slot is null and started
					// only if not alive, so a repeated OnStart reuses a running thread. A thread
					// that has already finished would make Start throw ThreadStateException, which
					// the catch below logs before exiting.
					if ((Config.g_threadListenClient == null))
					{
						Config.g_threadListenClient = new Thread(new ThreadStart(Config.g_dTS.StartListeningClient));
					}
					if (Config.g_threadListenClient.IsAlive != true)
					{
						Config.g_threadListenClient.Start();
					}
					if ((Config.g_threadListenConsole == null))
					{
						Config.g_threadListenConsole = new Thread(new ThreadStart(Config.g_dTS.StartListeningConsole));
					}
					if (Config.g_threadListenConsole.IsAlive != true)
					{
						Config.g_threadListenConsole.Start();
					}
					if ((Config.g_threadListenClientURL == null))
					{
						Config.g_threadListenClientURL = new Thread(new ThreadStart(Config.g_dTS.StartListeningClientForUpload));
					}
					if (Config.g_threadListenClientURL.IsAlive != true)
					{
						Config.g_threadListenClientURL.Start();
					}
					
					// These set-next calls and the matching ones in TmrInvalidSktChk_Elapsed form
					// the schedule cycle that handler checks each minute.
					p.ResetAlertTime(); // reset the alert time
					p.setDBBackupPath(); //added for DB backup files (CWAL-51)
					new QuavaTia.galteRen.brFunc().setNextEmailScheduleTime();
					new apFunc().setNextAPEmailScheduleTime();
					new QuavaTia.cwPM.pmFunc().SetNextScheduleTime();
				}
				else
				{
					clsLogToFile.WriteFile("Version conflict with database.", clsLogToFile.LOGTYPE.bcLogError, true);
					Environment.Exit(0);
				}
			}

			catch (System.Threading.ThreadInterruptedException ex)
			{
				// Every start-up failure is logged to file and to m_Elog, then ends the process
				// with Environment.Exit(0) instead of returning from OnStart.
				clsLogToFile.WriteFile("ThreadInterruptedException:" + Marshal.GetHRForException(ex) + ": " + ex.Message + ex.Source + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				m_Elog.WriteEntry(ex.Message);
				Environment.Exit(0);
			}

			catch (System.Threading.ThreadStateException ex)
			{
				clsLogToFile.WriteFile("ThreadStateException:" + Marshal.GetHRForException(ex) + ": " + ex.Message + ex.Source + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				m_Elog.WriteEntry(ex.Message);
				Environment.Exit(0);
			}

			catch (System.NullReferenceException ex)
			{
				clsLogToFile.WriteFile("NullReferenceException:" + Marshal.GetHRForException(ex) + ": " + ex.Message + ex.Source + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				m_Elog.WriteEntry(ex.Message + " : " + ex.StackTrace + " : " + ex.Source);
				Environment.Exit(0);
			}

			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + ex.Source + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				m_Elog.WriteEntry(ex.Message);
				Environment.Exit(0);
			}
			finally
			{
				p = null;
				m_Gen = null;
			}
		}
	   /// <summary>
	   /// Returns the scalar from CATEGORY_FILTER_GET_COUNT_BC as an int. On any failure, including
	   /// a DBNull result that Convert.ToInt32 rejects, it logs and returns 0.
	   /// </summary>
	   private int getCategoryFilterGeneralCount()
		{
			int returnVal = 0;
			cwDB mCwDB = null;
			obviTor mObviTor = null;
			try
			{
				mCwDB = new cwDB();
				mObviTor = new obviTor();
				returnVal = Convert.ToInt32(mCwDB.ExecuteStoredProcedureScalar("CATEGORY_FILTER_GET_COUNT_BC", mObviTor));
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				mCwDB = null;
				mObviTor = null;
			}
			return returnVal;
		}

		/// <summary>
		/// This function will get the list of existing categories
		/// </summary>
		private DataSet GetAllCategoryList()
		{
			// Stays null when the query throws, so callers get null rather than an empty DataSet.
			DataSet mDataset = null;
			cwDB mCwDB = null;
			obviTor mObviTor = null;
			try
			{
				mCwDB = new cwDB();
				mObviTor = new obviTor();
				mDataset = mCwDB.SearchStoredProcedure("CATEGORY_GET_ALL_BC",mObviTor);
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message+ Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				mCwDB = null;
				mObviTor = null;
			}
			return mDataset;
		}

		/// <summary>
		/// This function will get the filter general category info from the database
		/// </summary>
		private void SetGeneralCategoryFilterInfo()
		{
			// Both helpers log and return 0 or null on their own failures, so this catch only sees
			// errors from the assignments themselves.
			try
			{
				  Config.g_intCategoryGeneralCount = getCategoryFilterGeneralCount();
				  Config.g_dsCategoryGeneralList = GetAllCategoryList() ;
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		#endregion

		#region Service Stop / Sweep Threads

		protected override void OnStop()
		{
			try
			{
				// Shutdown of the listeners only proceeds when the console thread is Running or
				// WaitSleepJoin. If g_threadListenConsole is null, this line throws
				// NullReferenceException, which is logged before the process exits.
				if (Config.g_threadListenConsole.ThreadState == System.Threading.ThreadState.Running || Config.g_threadListenConsole.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
				{
					// Flags are cleared and each wait handle is Set before the matching Join. Join
					// has no timeout, so OnStop waits until each listener thread returns.
					Config.g_dTS.m_blnlistenerOn = false;
					Config.g_dTS.m_blnClientConn = false;
					Config.g_dTS.m_allDoneClt.Set();
					if ((Config.g_threadListenClient != null))
					{
						Config.g_threadListenClient.Join(); //allow other thread to make final move (better to be finish what it started, than abort)
						Config.g_threadListenClient = null;
					}
					Config.g_dTS.m_blnClientConnURL = false;
					Config.g_dTS.m_allDoneCltURL.Set();
					if (Config.g_threadListenClientURL != null)
					{
						// The upload listener is joined and cleared only when Running or
						// WaitSleepJoin; in any other state its Config slot keeps the old Thread.
						if (Config.g_threadListenClientURL.ThreadState == System.Threading.ThreadState.Running || Config.g_threadListenClientURL.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
						{ 
							Config.g_threadListenClientURL.Join(); //allow other thread to make final move (better to be finish what it started, than abort)
							Config.g_threadListenClientURL = null;
						}
					}
					Config.g_dTS.m_allDoneCon.Set();
					Config.g_threadListenConsole.Join();  //allow other thread to make final move (better to be finish what it started, than abort)
					Config.g_threadListenConsole = null;
				}
				TmrConCheck.Enabled = false;
				General.closeDB();
			}
			catch (System.Threading.ThreadInterruptedException ex)
			{
				clsLogToFile.WriteFile("ThreadInterruptedException:" + Marshal.GetHRForException(ex) + ": " + ex.Message + ex.Source + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				m_Elog.WriteEntry(ex.Message);
				Environment.Exit(0);
			}

			catch (System.Threading.ThreadStateException ex)
			{
				clsLogToFile.WriteFile("ThreadStateException:" + Marshal.GetHRForException(ex) + ": " + ex.Message + ex.Source + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				m_Elog.WriteEntry(ex.Message);
				Environment.Exit(0);
			}

			catch (System.NullReferenceException ex)
			{
				clsLogToFile.WriteFile("NullReferenceException:" + Marshal.GetHRForException(ex) + ": " + ex.Message + ex.Source + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				m_Elog.WriteEntry(ex.Message);
				Environment.Exit(0);
			}

			catch (Exception ex)
			{
				// For any other exception, the shared Config thread, listener and data references
				// are nulled, the error is logged, and the process exits.
				Config.g_threadListenClient = null;
				Config.g_threadListenConsole = null;
				Config.g_threadListenClientURL = null;
				Config.g_dTS = null;
				Config.g_objData = null;
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				m_Elog.WriteEntry(ex.Message);
				Environment.Exit(0);
			}
		}

		protected override void OnShutdown()
		{
			try
			{
				// Follows the same sequence as OnStop, but the client and upload threads are
				// joined without null or state checks. A failure is only logged: no m_Elog entry
				// and no exit.
				if (Config.g_threadListenConsole.ThreadState == System.Threading.ThreadState.Running || Config.g_threadListenConsole.ThreadState == System.Threading.ThreadState.WaitSleepJoin)
				{
					Config.g_dTS.m_blnlistenerOn = false;
					Config.g_dTS.m_blnClientConn = false;
					Config.g_dTS.m_allDoneClt.Set();
					Config.g_threadListenClient.Join(); //allow other thread to make final move (better to be finish what it started, than abort)
					Config.g_threadListenClient = null;
					Config.g_dTS.m_blnClientConnURL = false;
					Config.g_dTS.m_allDoneCltURL.Set();
					Config.g_threadListenClientURL.Join(); //allow other thread to make final move (better to be finish what it started, than abort)
					Config.g_threadListenClientURL = null;
					Config.g_dTS.m_allDoneCon.Set();
					Config.g_threadListenConsole.Join();  //allow other thread to make final move (better to be finish what it started, than abort)
					Config.g_threadListenConsole = null;
				}
				TmrConCheck.Enabled = false;
				General.closeDB();
			}

			catch (Exception ex)
			{
				Config.g_threadListenClient = null;
				Config.g_threadListenClientURL = null;
				Config.g_threadListenConsole = null;
				Config.g_dTS = null;
				Config.g_objData = null;
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		#endregion

		#region "Connection Check"

		private void TmrConCheck_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			cwFunc p = null;

			try
			{
				Application.CurrentCulture = Config.g_englishCulture;
				p = new cwFunc();
				// The daily work runs on any tick at 00:00, or on the first tick where
				// Config.dtCurrDate differs from today. dtCurrDate is set to today only after
				// every step succeeds, so an exception leaves it stale and the work is tried again
				// on the next tick.
				if (((System.DateTime.Now.Hour == 12) & (System.DateTime.Now.Minute == 0) & (Strings.Trim(System.Convert.ToString(System.DateTime.Now.ToString("tt"))) == "AM")) || ((System.DateTime.Now.Hour == 0) && (System.DateTime.Now.Minute == 0)) || (Config.dtCurrDate != System.DateTime.Today))
				{
					Config.g_CurrentDateTimeFromInternetServer = p.GetCurrentDateTimeFromInternetServer();
					clsLogToFile.WriteFile("Connection OK.", clsLogToFile.LOGTYPE.bcLogInfo, true);
					p.CheckRegistration();
					p.CheckCFRegistration();
					p.RemovePreviousPasswords();
					p.checkApplicationCurrentDateElapsedStatus(); //check the elapsed time of the application server
					System.GC.Collect();
					Config.dtCurrDate = System.DateTime.Today;
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				p = null;
			}
}
		#endregion
			
		private void TmrInvalidSktChk_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			System.Collections.ArrayList m_AL = new System.Collections.ArrayList();
			System.Collections.ArrayList m_Usr = new System.Collections.ArrayList();
			cwFunc m_cwFunc = new cwFunc();
			QuavaTia.galteRen.brFunc oBr = null;
			QuavaTia.cwPM.pmFunc oPm = null;
			apFunc oAp = null;
			cwFunc oFunc = null;
		
		try
			{
				// Culture is set first because the schedule checks below format times with
				// Strings.Format and parse them back with Convert.ToDateTime, both of which follow
				// the current culture.
				System.Threading.Thread.CurrentThread.CurrentCulture = Config.g_englishCulture;
				oBr = new QuavaTia.galteRen.brFunc();
				oPm = new QuavaTia.cwPM.pmFunc();
				oAp  = new apFunc();
				oFunc  = new cwFunc();

				// After the shortened first interval from OnStart, the timer goes back to 60000
				// ms. Disabling and re-enabling restarts the countdown from this tick, keeping
				// later ticks near the start of each minute.
				if (TmrInvalidSktChk.Interval != 60 * 1000)
				{
					TmrInvalidSktChk.Enabled = false;
					TmrInvalidSktChk.Interval = 60 * 1000;
					TmrInvalidSktChk.Enabled = true;
				}

				//  BR Module
				try
				{
					// Each module has its own try, so a failure in one is logged with its prefix
					// while the remaining modules and the socket pass still run.
					var oSetTime = Config.g_TimeSet;
					//call function to set the loglevel
					clsLogToFile.CheckDebugMode();
					
					// Auto-delete, the alert trace refresh and the alert reset run on every tick;
					// only the email upload below waits for its scheduled minute.
					oBr.processAutoDeleteURL();
					Config.g_strEmailAlertTrace = Config.g_objRegistry.EmailAlertTrace;
					oFunc.ResetAlertTime(); // reset the alert time

					//this is will check for today's System time and Email Schedule time
					if (Config.g_TimeSet != DateTime.MinValue && DateTime.Compare(Convert.ToDateTime(Strings.Format(Config.g_TimeSet, "MM/dd/yyyy hh:mm tt")), Convert.ToDateTime(Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm tt"))) <= 0)
					{
						Config.g_strEmailTrace = Config.g_objRegistry.EmailTrace;
						oBr.processEmailUpload();
						oBr.setNextEmailScheduleTime();
					}
				}
				catch (Exception err)
				{
					clsLogToFile.WriteFile("DEBUG: BR " + err.Message + "; " + err.Source + "; " + err.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				}

				//  AP Module
				try
				{
					var oSetTime = Config.g_TimeSet_AP;
					//this is will check for today's System time and DB Email Schedule time
					if (Config.g_TimeSet_AP != DateTime.MinValue && DateTime.Compare(Convert.ToDateTime(Strings.Format(Config.g_TimeSet_AP, "MM/dd/yyyy hh:mm tt")), Convert.ToDateTime(Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm tt"))) <= 0)
					{
						Config.g_strAPEmailTrace = Config.g_objRegistry.APEmailTrace;
						oAp.ProcessAPEmailUpload();
						oAp.setNextAPEmailScheduleTime();
					}
				}
				catch (Exception err2)
				{
					clsLogToFile.WriteFile("DEBUG: AP " + err2.Message + "; " + err2.Source + "; " + err2.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				}
				//  PM Module
				try
				{
					var oSetTime = Config.g_shtTimeSet;
					// Same minute-level check against Config.g_shtTimeSet, followed by setting the
					// next PM schedule.
					if (Config.g_shtTimeSet != DateTime.MinValue && DateTime.Compare(Convert.ToDateTime(Strings.Format(Config.g_shtTimeSet, "MM/dd/yyyy hh:mm tt")), Convert.ToDateTime(Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm tt"))) <= 0)
					{
						oPm.ProcessShutdownSchedules();
						oPm.SetNextScheduleTime();
					}
				}
				catch (Exception err3)
				{
					clsLogToFile.WriteFile("DEBUG: PM " + err3.Message + "; " + err3.Source + "; " + err3.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				}
				//  BackUpSCH Module
				try
				{
					var oSetTime = Config.g_BackupSCH_Time;
					// Same minute-level check against Config.g_BackupSCH_Time, followed by setting
					// the next backup schedule.
					if (Config.g_BackupSCH_Time != DateTime.MinValue && DateTime.Compare(Convert.ToDateTime(Strings.Format(Config.g_BackupSCH_Time, "MM/dd/yyyy hh:mm tt")), Convert.ToDateTime(Strings.Format(DateTime.Now, "MM/dd/yyyy hh:mm tt"))) <= 0)
					{
						oFunc.ProcessDatabaseBackups();
						oFunc.setNextBackupScheduleTime();
					}
				}
				catch (Exception err4)
				{
					clsLogToFile.WriteFile("DEBUG: BackupSCH" + err4.Message + "; " + err4.Source + "; " + err4.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				}
				// Runs after all four modules even when one failed, since their errors stay inside
				// their own try blocks.
				UpdateClientHashTable(); //share name when 8991 TST is sent
				UpdateUPLHashTable(); //share name when 8992 TST is sent 
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				m_AL.Clear();
				m_AL = null;
				m_Usr = null;
				m_cwFunc = null;
				oBr = null;
				oPm = null;
				oAp = null;
				oFunc = null;
			}
		}
		
		private void tmrRestartServer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			try
			{
				tmrRestartServer.Stop();
				// The flag is cleared only after updateAlertSettings returns; if it throws, the
				// flag stays set and the update is retried on the next tick.
				if (Config.g_blnCheckAlert == true) //check if alert has been updated
				{
					QuavaTia.galteRen.clsProcessUpload.updateAlertSettings();
					Config.g_blnCheckAlert = false;
				}
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile("RestartServer:" + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				tmrRestartServer.Start();
			}
		}

		#region "Send Tst8991 & Tst8992"
		/// <summary>
		/// Closes sockets whose Hashtable key, a tick count, is more than m_intSktDiff older than
		/// now, removes those keys, then sends TST. A key 70 s old differs by 700,000,000 ticks,
		/// above 600,000,000, so its socket is shut down if connected, closed, and its key removed.
		/// </summary>
		private void UpdateClientHashTable()
		{
			ArrayList m_AL = new ArrayList();
			long m_Key = 0;
			try
			{
				if ((Config.g_Htable != null) && (Config.g_Htable.Count > 0))
				{
					foreach (DictionaryEntry item in Config.g_Htable)
					{
						// If a key cannot be converted to Int64, the exception goes to the outer
						// catch and ends the pass before any key is removed.
						m_Key = Convert.ToInt64(item.Key);
						if ((DateTime.Now.Ticks - m_Key) > m_intSktDiff)
						{
							try
							{
								Socket x = (System.Net.Sockets.Socket)item.Value;
								if (x != null)
								{
									if (x.Connected == true)
									{
										clsLogToFile.WriteFile("TST8991: Socket shutdown after some time. IP Address: " + ((IPEndPoint)(x.RemoteEndPoint)).Address.ToString(), clsLogToFile.LOGTYPE.bcLogWarning, true);
										x.Shutdown(System.Net.Sockets.SocketShutdown.Both);
									}
									x.Close();
								}
							}
							catch (Exception err)
							{
								clsLogToFile.WriteFile("TST8991: HTable: " + Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
							}
							// The key is queued for removal even when the cast, the log or the
							// close threw, so a failed close still drops the entry.
							m_AL.Add(m_Key);
						}
					}
					// Keys are removed after the foreach because changing a Hashtable while
					// enumerating it makes the enumerator throw.
					if (m_AL.Count > 0)
					{
						int intIndex = 0;
						for (intIndex = m_AL.Count - 1; intIndex >= 0; intIndex += -1)
						{
							Config.g_Htable.Remove(m_AL[intIndex]);
						} // inner loop
					}
				}
			}
			catch (System.NullReferenceException ex)
			{
				clsLogToFile.WriteFile("TST8991: Null SktChk: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Source + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile("TST8991: SktChk: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				m_AL.Clear();
				m_AL = null;
			}
			// SendTst8991 runs after the finally, so TST is sent even when the cleanup pass
			// failed.
			SendTst8991();
		}

		/// <summary>
		/// Same expiry pass as UpdateClientHashTable, applied to Config.g_UPLHtable and followed by
		/// SendTst8992.
		/// </summary>
		private void UpdateUPLHashTable()
		{
			ArrayList m_AL = new ArrayList();
			long m_Key = 0;
			try
			{
				if ((Config.g_UPLHtable != null) && (Config.g_UPLHtable.Count > 0))
				{
					foreach (DictionaryEntry item in Config.g_UPLHtable)
					{
						m_Key = Convert.ToInt64(item.Key);
						if ((DateTime.Now.Ticks - m_Key) > m_intSktDiff)
						{
							try
							{
								Socket x = (System.Net.Sockets.Socket)item.Value;
								if (x != null)
								{
									if (x.Connected == true)
									{
										clsLogToFile.WriteFile("TST8992: Socket did not respond after some time. IP Address: " + ((IPEndPoint)(x.RemoteEndPoint)).Address.ToString(), clsLogToFile.LOGTYPE.bcLogWarning, true);
										x.Shutdown(System.Net.Sockets.SocketShutdown.Both);
									}
									x.Close();
								}
							}
							catch (Exception err)
							{
								clsLogToFile.WriteFile("TST8992: UPLHTable: " + Marshal.GetHRForException(err) + ": " + err.Message + "\r\n" + err.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
							}
							m_AL.Add(m_Key);
						}
					}
					if (m_AL.Count > 0)
					{
						int intIndex = 0;
						for (intIndex = m_AL.Count - 1; intIndex >= 0; intIndex += -1)
						{
							Config.g_UPLHtable.Remove(m_AL[intIndex]);
						} // inner loop
					}
				}
			}
			catch (System.NullReferenceException ex)
			{
				clsLogToFile.WriteFile("TST8992:Null UPLHashTable: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Source + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile("TST8992:UPLHashTable: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			SendTst8992();
		}

		/// <summary>
		/// Walks Config.g_clientCollection from index 1 to Count, skipping empty slots and clients
		/// with no socket, and sends "TST" between two 0x0B characters to each. An exception on one
		/// client ends the loop, so later clients get no TST on this tick.
		/// </summary>
		private void SendTst8991()
		{
			System.Net.Sockets.Socket m_TstSkt;

			try
			{
				for (int intIndex = 1; intIndex <= Config.g_clientCollection.Count; intIndex++)
				{
					if (Config.g_clientCollection[intIndex] != null)
					{
						Clt objClt = ((Clt)(Config.g_clientCollection[intIndex]));
						if (objClt != null)
						{
							if (objClt.Item != null)
							{
								m_TstSkt = objClt.Item;
								Config.g_dTS.Send(m_TstSkt, Strings.Chr(0x0B) + "TST" + Strings.Chr(0x0B), objClt.Name);
								clsLogToFile.WriteFile("TST8991: Sent 'TST' to Computer:" + objClt.Name, clsLogToFile.LOGTYPE.bcLogInfo, true);
							}
						}
					}
				}
			}
			catch (System.NullReferenceException ex)
			{
				clsLogToFile.WriteFile("TST8991: Null Tst 8991: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Source + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile("TST8991: Tst 8991: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				m_TstSkt = null;
			}
		}
		/// <summary>
		/// Same as SendTst8991, applied to Config.g_clientUploadCollection.
		/// </summary>
		private void SendTst8992()
		{
			System.Net.Sockets.Socket m_TstSkt;

			try
			{
				for (int intIndex2 = 1; intIndex2 <= Config.g_clientUploadCollection.Count; intIndex2++)
				{
					if (Config.g_clientUploadCollection[intIndex2] != null)
					{
						Clt objClt2 = ((Clt)(Config.g_clientUploadCollection[intIndex2]));
						if (objClt2 != null)
						{
							if (objClt2.Item != null)
							{
								m_TstSkt = objClt2.Item;
								Config.g_dTS.Send(m_TstSkt, Strings.Chr(0x0B) + "TST" + Strings.Chr(0x0B), objClt2.Name);
								clsLogToFile.WriteFile("TST8992: Sent 'TST' to Computer:" + objClt2.Name, clsLogToFile.LOGTYPE.bcLogInfo, true);
							}
						}
					}
				}
			}
			catch (System.NullReferenceException ex)
			{
				clsLogToFile.WriteFile("TST8992: Null Tst 8992: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.Source + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile("TST8992: Tst 8992: " + Marshal.GetHRForException(ex) + ": " + ex.Message + "\r\n" + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			finally
			{
				m_TstSkt = null;
			}
		}
		#endregion

				 #region "Service Control Manager Generated Code"
		
		/// Clean up any resources being used.
				
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on the disposing path; the base ServiceBase
			// dispose runs in both cases.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
				
		/// <summary>
		/// TmrInvalidSktChk gets its interval and handler here but stays disabled until OnStart.
		/// TmrConCheck and tmrRestartServer are enabled here, so they start ticking once EndInit
		/// completes, before OnStart runs.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// TmrInvalidSktChk
			// 
			this.TmrInvalidSktChk = new System.Timers.Timer();
			this.TmrConCheck = new System.Timers.Timer();
			this.tmrRestartServer = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this.TmrInvalidSktChk)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TmrConCheck)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tmrRestartServer)).BeginInit();

			this.TmrInvalidSktChk.Interval = 60 * 1000;
			this.TmrInvalidSktChk.Elapsed += new System.Timers.ElapsedEventHandler(this.TmrInvalidSktChk_Elapsed);
			// 
			// TmrConCheck
			// 
			this.TmrConCheck.Enabled = true;
			this.TmrConCheck.Interval = 60 * 1000; // 1 min
			this.TmrConCheck.Elapsed += new System.Timers.ElapsedEventHandler(this.TmrConCheck_Elapsed);

			this.tmrRestartServer.Enabled = true;
			this.tmrRestartServer.Interval = 180 * 1000;//3 mins
			this.tmrRestartServer.Elapsed += new System.Timers.ElapsedEventHandler(this.tmrRestartServer_Elapsed);

			// 
			// miraLix
			// 
			this.CanHandleSessionChangeEvent = true;
			this.ServiceName = "miraLix";
			((System.ComponentModel.ISupportInitialize)(this.TmrInvalidSktChk)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TmrConCheck)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tmrRestartServer)).EndInit();
		}
		#endregion
		
	}
}
