/*
 * Runs an updater window that checks for a patch on a worker thread and then shows one of four
 * panels stacked at the same spot: a checking or result screen, a Yes/No prompt, a
 * download-progress screen and a notice that a newer full version exists. LoadDetails asks
 * clsPatchUpdate for the upgrade status and marshals one static status method onto the UI thread
 * through Invoke. These status methods switch panels through Config.g_frmMain. Choosing Yes
 * resolves a download link and a file path under the Patch folder, then WebClient downloads
 * asynchronously while ProgressChanged and DownloadCompleted update the screen. The install link
 * starts the downloaded file and exits the application.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Net;

namespace braleMex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Shared by DownloadPatch, which starts the download, and lnkCancel_LinkClicked, which
        /// cancels it.
        /// </summary>
        WebClient wbClient = new WebClient();

        /// <summary>
        /// Set to the startup folder by LoadDetails; GetPatchFilePath builds every patch path from
        /// it, so LoadDetails must run before any path is built.
        /// </summary>
        public string m_strDownloadDestination = "";
        /// <summary>
        /// Set by LoadDetails when the patch file is already on disk, or by btnOK_Click before
        /// downloading; read by the install link and by DownloadCompleted, which deletes it on
        /// failure.
        /// </summary>
        public string m_strInstallationPatchPath = "";

        /// <summary>
        /// Parameterless delegate types, so the static status methods can be passed to
        /// Control.Invoke and run on the UI thread.
        /// </summary>
        private delegate void NoUpdates();
        private delegate void NewUpdates();
        private delegate void PatchDownloaded();
        private delegate void ErrorDisplay();
        private delegate void FullVersionAvailable();

        public frmMain()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {           
                Application.Exit();                                       
            }
			catch(Exception err)
			{
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}				
        }

        private void lnkInstall_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process p = null;
            ProcessStartInfo psi = null;
			string strArguments = "";
           
            try
            {
                // With no patch path nothing is started, but the finally block still exits the
                // application.
                if (m_strInstallationPatchPath.Trim() != "")
                {
								// The log path is wrapped in quotes so a startup folder containing
								// spaces stays a single argument.
								strArguments = " /l*v " + '"' + Application.StartupPath + "\\Patch\\cwUpgrade.log" + '"';

                    p = new Process();
                    psi = new ProcessStartInfo();
                 
                    Close();
                    psi.FileName = m_strInstallationPatchPath;
                    psi.Arguments = "/C " + strArguments;
                    p.StartInfo = psi;                    

                    p.Start();
                }
            }
            catch (Exception err)
            {
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Application.Exit runs whether the start succeeded, failed or was skipped.
                p = null;
                psi = null;
                Application.Exit();
            }
        }

        private void lnkCancel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
			try
			{
				DialogResult dRes = MessageBox.Show("Are you sure you want to cancel the download?",
															   "Patch Update",
															   MessageBoxButtons.YesNo,
															   MessageBoxIcon.Exclamation);

				// Cancelling makes WebClient raise DownloadFileCompleted with Cancelled set, and
				// DownloadCompleted then resets the progress view and deletes the partial file;
				// the Close button is shown here so the user can leave at once.
				if (dRes == DialogResult.Yes)
				{
					if (wbClient != null)
					{
						wbClient.CancelAsync();
					}
					btnCloseUpgrade.Visible = true;					
				}
                }

			catch (Exception err)
			{
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
        }

        private void btnCloseUpgrade_Click(object sender, EventArgs e)
        {
        try
			{
				Application.Exit();
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int iIndex = 0;
			string strLocalPatchVersion = "";
			string strCWVersion = "";
			string strUpgradeLink = "";
			clsPatchUpdate cwUpdate = null;
			string strLatestPatchFileName = "";

            try
            {
				// Only the front panel is visible; DoEvents repaints the download screen before
				// the slower server calls below.
				pnlSecond.SendToBack();
				pnlThird.BringToFront();
				lnkInstall.Visible = false;
				Application.DoEvents();

				cwUpdate = new clsPatchUpdate();
				strLocalPatchVersion = cwUpdate.LocalServerPatchVersion;

				iIndex = strLocalPatchVersion.LastIndexOf(".");
				strCWVersion = strLocalPatchVersion.Substring(0, iIndex);
				strUpgradeLink = cwUpdate.GetPatchDownloadingLink(strCWVersion);

				// An empty link means the server gave no answer, so the first panel is reused to
				// show the connection error and its button becomes OK.
				if (strUpgradeLink.Trim() == "")
				{
					pnlThird.SendToBack();
					pnlFirst.BringToFront();
					lblStatusFirst.Text = "Unable to connect to the remote server";
					PicImage.Visible = false;
					btnClose.Text = "OK";
					return;
				}


				// GetPatchFilePath throws InvalidOperationException for a name that resolves
				// outside the Patch folder; the catch below reports it.
				strLatestPatchFileName = cwUpdate.GetLatestPatchFileName(strCWVersion);
				m_strInstallationPatchPath = GetPatchFilePath(strLatestPatchFileName);

				lblDownload.Visible = false;
				probar.Visible = true;
				lnkCancel.Visible = true;
				// Returns at once; progress and completion arrive later through the WebClient
				// handlers.
				DownloadPatch(strUpgradeLink, m_strInstallationPatchPath);

				Application.DoEvents();
			}
			catch(Exception err)
			{
				// After any failure the Close button is the way out of the download screen.
				btnCloseUpgrade.Visible = true;
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			finally
			{
				cwUpdate = null;
			}
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
			try
			{
                Application.Exit();                                    
			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
        }

        /// <summary>
        /// Invoked on the UI thread by LoadDetails; being static, it reaches the controls through
        /// Config.g_frmMain. It keeps pnlFirst in front, replaces the checking text, hides the
        /// image and turns Cancel into OK, which still exits through btnClose_Click.
        /// </summary>
        public static void NoUpdateStatus()
        {
            try
            {
                Config.g_frmMain.lblStatusFirst.Text = "No updates were found";
                Config.g_frmMain.PicImage.Visible = false;
                Config.g_frmMain.btnClose.Text = "OK";
                
            }
            catch (Exception err)
            {
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shows the full-version notice by raising pnlFourth above the other panels.
        /// </summary>
        public static void MainPackAvailable()
        {
            try
            {                
                Config.g_frmMain.pnlFourth.BringToFront();                                
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Brings up the Yes/No prompt; the status text is set on pnlFirst, which is sent behind
        /// it.
        /// </summary>
        public static void NewUpdateStatus()
        {
            try
            {                
                Config.g_frmMain.lblStatusFirst.Text = "New updates are found";

                Config.g_frmMain.pnlSecond.BringToFront();
                Config.g_frmMain.pnlFirst.SendToBack();
            }
            catch (Exception err)
            {
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shows the download panel in its finished state with the install link; that link uses
        /// m_strInstallationPatchPath, which LoadDetails sets before invoking this.
        /// </summary>
        public static void AlreadyDownloaded()
        {
            try
            {
                Config.g_frmMain.lblDownload.Visible = false;
                Config.g_frmMain.pnlThird.BringToFront();
                Config.g_frmMain.lnkCancel.Visible = false;
                Config.g_frmMain.btnCloseUpgrade.Visible = true;                
                Config.g_frmMain.probar.Value = 0;
                Config.g_frmMain.probar.Refresh();
                Config.g_frmMain.probar.Visible=false;
                Config.g_frmMain.lblDownloadInfo.Visible = false;
                Config.g_frmMain.lnkInstall.Text = "Already downloaded. Click here to install";
                Config.g_frmMain.lnkInstall.Visible = true;

                Config.g_frmMain.pnlSecond.SendToBack();

            }
            catch (Exception err)
            {
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same screen change as NoUpdateStatus but with the connection-error text; reached from
        /// LoadDetails for status 2 and from ShowErrors.
        /// </summary>
        public static void DisplayError()
        {
            try
            {
                Config.g_frmMain.lblStatusFirst.Text = "Unable to connect to the remote server";
                Config.g_frmMain.PicImage.Visible = false;
                Config.g_frmMain.btnClose.Text = "OK";
            }
            catch (Exception err)
            {
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Runs DisplayError on the UI thread only when called from another thread; on the UI
        /// thread it does nothing, and every exception is swallowed.
        /// </summary>
        public void ShowErrors()
        {
            ErrorDisplay err = null;
            try
            {
                err = new ErrorDisplay(DisplayError);

                if (Config.g_frmMain.InvokeRequired)
                {
                    Config.g_frmMain.Invoke(err);
                }                
            }
            catch (ThreadAbortException)
            {
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception) { }
            finally
            {
                err = null;
            }            
        }

        /// <summary>
        /// Runs on the worker thread started by frmMain_Load, so it does not touch the result
        /// panels directly but invokes one status method per outcome.
        /// </summary>
        public void LoadDetails()
        {
			clsPatchUpdate cwUpdate = null;
			string strPatchFileName = "";
			string strCWVersion = "";
			int iIndex = 0;
			string strClientCWVersion = "";
			string strCWLocalVersion = "";
			bool blIsPatchExist = false;

			NoUpdates noUpdates = null;
			NewUpdates newUpdates = null;
			PatchDownloaded patchDownloaded = null;
			ErrorDisplay displayError = null;
            FullVersionAvailable fullPackAvailable = null;

            int iCheckPatchUpgradeStatus=0;
            bool blIsMatch=false;
            
            try
            {
                noUpdates = new NoUpdates(NoUpdateStatus);
                newUpdates = new NewUpdates(NewUpdateStatus);
                patchDownloaded = new PatchDownloaded(AlreadyDownloaded);
                displayError = new ErrorDisplay(DisplayError);
                fullPackAvailable = new FullVersionAvailable(MainPackAvailable);

				cwUpdate = new clsPatchUpdate();
				// Cleared so a path from an earlier check is never reused.
				m_strInstallationPatchPath = "";

				m_strDownloadDestination = Application.StartupPath;

                // Created up front so the existence check and the download below have a folder to
                // use.
                if (!Directory.Exists(Application.StartupPath + "\\Patch"))
                {
                    Directory.CreateDirectory(Application.StartupPath + "\\Patch");
                }              

				pnlFirst.BringToFront();

				//Check for patch updates available
                iCheckPatchUpgradeStatus = cwUpdate.CheckPatchUpgrade();
                

                // Status 1 means a patch is available, 0 means none and 2 means the check failed,
                // as the branches below show.
                if (iCheckPatchUpgradeStatus == 1) //Patch available
                {
                    
                    cwUpdate = new clsPatchUpdate();
					strCWLocalVersion = cwUpdate.LocalServerPatchVersion;

					iIndex = strCWLocalVersion.LastIndexOf(".");
					strCWVersion = strCWLocalVersion.Substring(0, iIndex);

					 strPatchFileName = cwUpdate.GetLatestPatchFileName(strCWVersion);

					// A file already in the Patch folder is taken as an earlier download, so the
					// Yes/No prompt is skipped.
					if (File.Exists(GetPatchFilePath(strPatchFileName)))
					{
						blIsPatchExist = true;
					}
					else
					{
						blIsPatchExist = false;
					}

                    if (blIsPatchExist)
                    {
						m_strInstallationPatchPath = GetPatchFilePath(strPatchFileName);

                        strClientCWVersion = cwUpdate.GetLatestPatchVersion(strCWVersion);

                        // Compares the local version with the latest one over four components; 0
                        // means they match.
                        if (cwUpdate.CompareVersions(strCWLocalVersion, strClientCWVersion, 4) == 0)                        
                        {
                            blIsMatch = true;
                        }
                        else
                        {
                            blIsMatch = false;
                        }

                        // A match can still lead to the full-version notice; in every other case
                        // the already-downloaded screen is shown.
                        if (blIsMatch)
                        {                            
                             if (CheckNewFullPackExist())
							{
								if (Config.g_frmMain.InvokeRequired)
								{
									 Config.g_frmMain.Invoke(fullPackAvailable);
								}
							}
							else
							{
								if (Config.g_frmMain.InvokeRequired)
								{
									 Config.g_frmMain.Invoke(patchDownloaded);
								}
							}
                        }
						else if(!blIsMatch)
						{
							if (Config.g_frmMain.InvokeRequired)
							{
								 Config.g_frmMain.Invoke(patchDownloaded);
							}
						}
                    }
                    else
                    {
						// Patch not on disk yet, so the user is asked whether to download it.
						if (Config.g_frmMain.InvokeRequired)
						{
							 Config.g_frmMain.Invoke(newUpdates);
						}
                    }

				}
                else if (iCheckPatchUpgradeStatus == 0)
                {
				                  
                    // No patch, but a newer full version may still be offered.
                    if (CheckNewFullPackExist())
					{
						if (Config.g_frmMain.InvokeRequired)
						{
							 Config.g_frmMain.Invoke(fullPackAvailable);
						}
					}
					else
					{
						if (Config.g_frmMain.InvokeRequired)
						{
							 Config.g_frmMain.Invoke(noUpdates);
						}
					}
                }
				else if (iCheckPatchUpgradeStatus == 2)
				{
					if (Config.g_frmMain.InvokeRequired)
					{
						 Config.g_frmMain.Invoke(displayError);
					}
				}
            }
            catch (ThreadAbortException)
            {
            }
            catch (ThreadInterruptedException)
            {
            }
			catch(Exception err)
			{
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				cwUpdate = null;
                noUpdates = null;
                newUpdates = null;
                patchDownloaded = null;
                displayError = null;
                fullPackAvailable = null;
			}
        }

        private bool CheckNewFullPackExist()
        {
            bool blRes = false;
			string strCurrentVerFromConfig = "";
			string strCWLocalVersion = "";

            clsPatchUpdate clsUpdate=null;
            int iIndex=0;
            
            try
            {
							clsUpdate = new clsPatchUpdate();                                                     

							strCurrentVerFromConfig = clsUpdate.GetCurrentVersionFromConfig();
							strCWLocalVersion = clsUpdate.LocalServerPatchVersion;
							iIndex = strCWLocalVersion.LastIndexOf(".");
							strCWLocalVersion = strCWLocalVersion.Substring(0, iIndex);

							if (strCurrentVerFromConfig != "")
							{
								if ( clsUpdate.CompareVersions(strCWLocalVersion, strCurrentVerFromConfig, 3) == 0 )
								{
									blRes = false;
								}
								else if (clsUpdate.CompareVersions(strCWLocalVersion, strCurrentVerFromConfig, 3) < 0)
								{
									blRes = true;
								}
							}										
            }
			catch(Exception err)
			{
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				clsUpdate = null;
			}

            return blRes;
        }
        // Handles Shown: under Mono the form takes its thread only after Load, so LoadDetails
        // started in Load could find no Invoke required and skip showing its result.
        private void frmMain_Load(object sender, EventArgs e)
        {
            Thread thrd=null;            

			try
			{
				pnlFirst.BringToFront();

				// The server check runs off the UI thread so the window stays responsive; a new
				// Thread is foreground by default, so the process stays alive until LoadDetails
				// returns.
				thrd = new Thread(new ThreadStart(LoadDetails));
				thrd.Start();
			}
			catch(ThreadAbortException)
            {
            }
            catch(ThreadInterruptedException)
            {
            }
			catch(Exception err)
			{
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				thrd = null;
			}
        }

        /// <summary>
        /// WebClient raises progress and completion on the synchronization context captured when
        /// the download starts, which is the UI thread when called from btnOK_Click, so the
        /// handlers update controls directly. Only WebException and InvalidOperationException are
        /// caught here; others, such as a malformed link, reach btnOK_Click's catch.
        /// </summary>
        private void DownloadPatch(string strDownloadLink, string strDestination)
        {                        
            try
            {                         
                wbClient.DownloadFileCompleted +=new AsyncCompletedEventHandler(DownloadCompleted);
                wbClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);                        
                wbClient.DownloadFileAsync(new Uri(strDownloadLink), strDestination);                
            }
            catch(System.Net.WebException web)
            {
                MessageBox.Show(web.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (InvalidOperationException inv)
            {
                MessageBox.Show(inv.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Resolves the name against the Patch folder and rejects results outside it or equal to
        /// it. With destination "C:\App" and name "p.msi", the folder is "C:\App\Patch\" and the
        /// full path "C:\App\Patch\p.msi" passes. A name like "..\x.exe" escapes the folder, and an
        /// empty name leaves only the folder; both throw.
        /// </summary>
        private string GetPatchFilePath(string strFileName)
        {
            string strPatchFolder = Path.GetFullPath(m_strDownloadDestination + "\\Patch\\");
            string strFullPath = Path.GetFullPath(strPatchFolder + strFileName);
            if (!strFullPath.StartsWith(strPatchFolder, StringComparison.OrdinalIgnoreCase) || strFullPath.Length == strPatchFolder.Length)
            {
                throw new InvalidOperationException("Invalid patch file name.");
            }
            // The unresolved concatenation is returned, not strFullPath.
            return m_strDownloadDestination + "\\Patch\\" + strFileName;
        }

        /// <summary>
        /// Divides twice by 1024 and rounds to two places, e.g. 1,572,864 bytes gives "1.5".
        /// </summary>
        private string ConvertBytesToMegabytes(long bytes)
        {
            return (Math.Round((bytes / 1024f) / 1024f, 2)).ToString();
        }       
        
        /// <summary>
        /// ProgressPercentage runs from 0 to 100, matching the progress bar's default maximum of
        /// 100.
        /// </summary>
        private void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
			try
			{
				//Update the progress bar	
				probar.Value = e.ProgressPercentage;

				lblDownloadInfo.Text = Convert.ToInt32(e.ProgressPercentage).ToString() + "% completed.";

				lblDownloadData.Text = ConvertBytesToMegabytes(e.BytesReceived) + " MB of "
											+ ConvertBytesToMegabytes(e.TotalBytesToReceive) + " MB downloaded.";
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}			
        }
            
        /// <summary>
        /// Sorts the result into success, failure or cancel, resets the progress view in all three
        /// cases, and leaves the Close button visible.
        /// </summary>
        private void DownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            bool dwComplete = false;

			try
			{
				//Reset the Status Text
				lblDownloadData.Text = "";

				 if (!e.Cancelled)
                    {
                        if (e.Error == null)
                        {

                            dwComplete = true;

                            lblDownloadInfo.Text = "Downloaded successfully.";
                            lblDownloadInfo.Location = new Point(134, 75);
                        }
                        else
                        {

                            dwComplete = false;

                            lblDownloadInfo.Text = "Download failed!.";
                            lblDownloadInfo.Location = new Point(134, 75);
                        }
                    }
                    else if (e.Cancelled)
                    {
                        
                        dwComplete = false;

                        lblDownloadInfo.Text = "Download cancelled!.";
                        lblDownloadInfo.Location = new Point(134, 75);
                    }

                    lnkCancel.Visible = false;
                    btnCloseUpgrade.Visible = true;

                    probar.Value = 0;
                    probar.Refresh();
                    probar.Visible = false;

                    // On success the message is overwritten, and when a patch path is set the
                    // install link replaces it.
                    if (dwComplete)
                    {
                        lblDownloadInfo.Text = "Download completed.";
                        if (m_strInstallationPatchPath.Trim() != "")
                        {
							lblDownloadInfo.Visible = false;
							lnkInstall.Visible = true;
                        }
                    }
                    else if (!dwComplete && File.Exists(m_strInstallationPatchPath))
                    {
                        File.Delete(m_strInstallationPatchPath);
                    }
			}
			catch(Exception err)
			{
                    MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
        }

        private void btnCancel_Fullpack_Click(object sender, EventArgs e)
        {
            try
            {
                Application.Exit();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the product page in the system's default handler, then exits.
        /// </summary>
        private void lnkFullPackDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {                
                Process.Start("http://www.product-vendor.example/suite/");
                Application.Exit();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "BelreRix Updater", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Attached to Paint in the designer but empty, so the panel paints normally.
        /// </summary>
        private void pnlFourth_Paint(object sender, PaintEventArgs e)
        {

        }

        private void pnlSecond_Paint(object sender, PaintEventArgs e)
        {

        }       
    }
}
