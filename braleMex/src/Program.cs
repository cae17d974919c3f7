using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace braleMex
{
    public class Config
    {
        public static frmMain g_frmMain;
    }

	static class Program
	{
		#region Setup Single Instance and Move to Front 

		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("User32.dll")]
		private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
		private const int SW_RESTORE = 1;

		#endregion Setup Single Instance and Move to Front 

		#region Start Application

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			//Application mutex check
			bool createdNew;
			IntPtr hWnd = IntPtr.Zero;

			// The other copy's window is looked up before the mutex is taken, so a second launch
			// already has a handle to bring forward when it finds the name in use.
			hWnd = CheckAndGetCurrentCW();

			// createdNew is false when another process already holds this mutex name, which is how
			// a running copy is detected.
			Mutex m = new Mutex(true, "braleMex",out createdNew);
            if (!createdNew)
            {
                // With no window handle found, the second launch exits without showing anything.
                if (hWnd != IntPtr.Zero)
                {
                    Process thisProc = Process.GetCurrentProcess();
                    SetForegroundWindow(hWnd);
                    ShowWindowAsync(hWnd, SW_RESTORE);
                    thisProc.Kill();
                }
                return;
            }

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Config.g_frmMain = new frmMain();
			Config.g_frmMain.ShowDialog();

			// Keeps the mutex reachable until the dialog closes, so collection cannot release the
			// name while this copy still runs.
			GC.KeepAlive(m);
		}

        /// <summary>
        /// Returns the main window of the first same-named process other than this one, or zero
        /// when none exists or the lookup fails.
        /// </summary>
        private static IntPtr CheckAndGetCurrentCW()
        {
            IntPtr result = IntPtr.Zero;
            Process tProc = null;
            string tAppName = "";
            int tProcessID;
            Process[] localByName = null;

            try
            {
                //Get Current App Name
                tProc = Process.GetCurrentProcess();
                tAppName = tProc.ProcessName.ToString();
                tProcessID = tProc.Id;

                //Get Running Processes
                localByName = Process.GetProcessesByName(tAppName);

                if (localByName.Length > 0)
                {
                    foreach (Process p in localByName)
                    {
                        if (p.Id != tProcessID)
                        {
                            result = p.MainWindowHandle;
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                tProc = null;
                localByName = null;
            }
            return result;
        }

        #endregion Start Application
    }
}
