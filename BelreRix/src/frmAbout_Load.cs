/*
 * Provides the About dialog's behaviour on top of the designer layout. LoadThisForm stores the
 * evaluation flag, warns if evaluation has ended, then shows the form modally; the Load handler
 * runs inside that ShowDialog call and reads the flag to decide whether the register link appears.
 * The link labels open the default mail client through mailto URIs or pass a web address to
 * explorer.exe, and the hover handlers attach tooltips. Every handler logs failures through
 * clsLogToFile with the exception's HRESULT, and some also show a message box. Closing the form
 * clears the shared Config.g_frmAbt reference.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace BelreRix
{
	public partial class frmAbout : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only by LoadThisForm and read by frmAbout_Load. It defaults to false, so a form
		/// shown without LoadThisForm keeps the register link hidden.
		/// </summary>
		bool m_blnEvalOver;

		/// <summary>
		/// Callers must use this rather than ShowDialog directly, because the flag has to be stored
		/// before Load fires inside ShowDialog. The returned value is the numeric value of the
		/// DialogResult the dialog ends with.
		/// </summary>
		public long LoadThisForm(bool blnEvalOver)
		{
			m_blnEvalOver = blnEvalOver;
			if (blnEvalOver) 
			{
				// This warning appears before the dialog opens, so the user dismisses it first.
				MessageBox.Show("Your evaluation period is over. Please contact BelreRix to register the software.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			return (long)this.ShowDialog();
		}
		/// <summary>
		/// The handlers are attached before InitializeComponent. None of them fires until the form
		/// is shown or receives input, so this order is harmless.
		/// </summary>
		public frmAbout() 
		{
			base.Load += new System.EventHandler(frmAbout_Load);
			base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAbout_FormClosed);
			base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmAbout_KeyDown);
			
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		private void frmAbout_Load(System.Object eventSender, System.EventArgs eventArgs)
		{

			string strProdVersion = null;
    
			try
			{
				// getConsoleVersion rethrows on failure. A failure there jumps to the catch below,
				// which leaves lblbuild showing its designer text "(Build)" and leaves the
				// register link at its designer default.
				strProdVersion = getConsoleVersion();
				if ((strProdVersion != "")) 
				{
					lblBCver.Text = lblBCver.Text;
				}

				// The label shows "Ver. " followed by whatever registry.getConsoleVersionFromReg
				// returns, not the product version read above.
				lblbuild.Text = "Ver. " + registry.getConsoleVersionFromReg;

				// The register link is shown only when LoadThisForm was told the evaluation is
				// over.
				if (m_blnEvalOver)
				{
					linkReg.Visible = true;
				}
				else
				{
					linkReg.Visible = false;
				}
			}
			catch (Exception ex)
			{
				// The error is logged with its HRESULT and then shown to the user. The dialog
				// still opens with whatever state was set before the failure.
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
    			System.Windows.Forms.MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		/// <summary>
		/// This hides the form instead of calling Close, unlike btnOk_Click and the Escape key.
		/// </summary>
		private void linkReg_LinkClicked(System.Object eventSender, System.Windows.Forms.LinkLabelLinkClickedEventArgs eventArgs)
		{
			try
			{
				this.Visible = false;
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
   			    System.Windows.Forms.MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private string getConsoleVersion()
		{
			string getConsoleVersion = null;
			
			try
			{
				getConsoleVersion = System.Windows.Forms.Application.ProductVersion;
				getConsoleVersion = getConsoleVersion.Substring(0, 3);
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
			
			return getConsoleVersion;
		}


		/// <summary>
		/// Builds one multi-line credits string. It starts with a blank line, then the version from
		/// getConsoleVersion and the build number from socketConsole.getBuildNo. Each regional
		/// contact block follows, with a heading, address lines, a blank line, phone, fax and
		/// email, and then three blank lines.
		/// </summary>
		private void fillCredits()
		{
			string cCredit = null;
			
			try
			{
				cCredit = Environment.NewLine;

				cCredit = cCredit + "BelreRix  Ver. " + getConsoleVersion() + Environment.NewLine;
				// socketConsole.getBuildNo is called here, so any exception it throws reaches the
				// catch below.
				cCredit = cCredit + "(Build " + socketConsole.getBuildNo() + ")" + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + "Copyright © BelreRix 2009. All rights reserved." + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				
				cCredit = cCredit + "EUROPE/INTERNATIONAL" + Environment.NewLine;
				cCredit = cCredit + "Dorvavik Limited" + Environment.NewLine;
				cCredit = cCredit + "Sample House, 1 Example Rd," + Environment.NewLine;
				cCredit = cCredit + "Sampleton, AB1 2CD," + Environment.NewLine;
				cCredit = cCredit + "United Kingdom" + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + "Tel: +44-100-555-0100" + Environment.NewLine;
				cCredit = cCredit + "Fax: +44-100-555-0101" + Environment.NewLine;
				cCredit = cCredit + "Email: info@vendor-intl.example" + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				
				cCredit = cCredit + "USA" + Environment.NewLine;
				cCredit = cCredit + "Dorvavik Inc." + Environment.NewLine;
				cCredit = cCredit + "100, Example Ave #1," + Environment.NewLine;
				cCredit = cCredit + "Sampleville, NY 00000-0000," + Environment.NewLine;
				cCredit = cCredit + "United States of America" + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + "Tel: 555-010-0100" + Environment.NewLine;
				cCredit = cCredit + "Fax: 555-010-0101" + Environment.NewLine;
				cCredit = cCredit + "Email: info@vendor-intl.example" + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				
				cCredit = cCredit + "CANADA" + Environment.NewLine;
				cCredit = cCredit + "Dorvavik Inc." + Environment.NewLine;
				cCredit = cCredit + "200 Example Crescent.," + Environment.NewLine;
				cCredit = cCredit + "Exampletown, ON" + Environment.NewLine;
				cCredit = cCredit + "A1A 1A1" + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + "Tel: 555-010-0100" + Environment.NewLine;
				cCredit = cCredit + "Fax: 555-010-0101" + Environment.NewLine;
				cCredit = cCredit + "Email: info@vendor-intl.example" + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				
				cCredit = cCredit + "ASIA" + Environment.NewLine;
				cCredit = cCredit + "Dorvavik Solutions (P) Ltd.," + Environment.NewLine;
				cCredit = cCredit + "'Sample House', Tech Park" + Environment.NewLine;
				cCredit = cCredit + "Sample Area," + Environment.NewLine;
				cCredit = cCredit + "Sample City, Sample State," + Environment.NewLine;
				cCredit = cCredit + "India - 000000" + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + "Tel: +91-000-5550100" + Environment.NewLine;
				cCredit = cCredit + "Fax: +91-000-5550101" + Environment.NewLine;
				cCredit = cCredit + "Email: asia@vendor-intl.example" + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;
				cCredit = cCredit + Environment.NewLine;

                // This last line gets no trailing newline, so the text ends on the web address.
                cCredit = cCredit + "http://www.vendor.example";

			}
			catch (Exception ex)
			{
				
				// Any failure, including one from getConsoleVersion, is logged and then rethrown
				// to the caller.
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				throw ex;
			}
			
		}
		
		/// <summary>
		/// Clears the shared Config.g_frmAbt field when the form closes, so that field no longer
		/// refers to this instance.
		/// </summary>
		private void frmAbout_FormClosed(System.Object eventSender, System.Windows.Forms.FormClosedEventArgs eventArgs)
		{
			try
			{
				Config.g_frmAbt = null;
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}
		
		private void btnOk_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			try
			{
				// Close ends the modal loop, so ShowDialog inside LoadThisForm returns.
				base.Close();
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}
		
		private void TmrCredit_Tick(System.Object eventSender, System.EventArgs eventArgs)
		{
		}
		
		/// <summary>
		/// Marks the link visited, then asks the shell to open the mailto URI with the default mail
		/// handler. A failure, such as no registered handler, is logged and shown with its stack
		/// trace rather than its HRESULT.
		/// </summary>
		private void Linksupport_LinkClicked(System.Object eventSender, System.Windows.Forms.LinkLabelLinkClickedEventArgs eventArgs)
		{
			try
			{
				Linksupport.LinkVisited = true;
				System.Diagnostics.Process.Start("mailto:info@vendor.example");
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

        /// <summary>
        /// Starts explorer.exe with the given string as its argument, which lets the shell open it
        /// with the registered handler (a web address in LinkURL_LinkClicked). Errors are logged
        /// and rethrown. The finally block only clears the local reference.
        /// </summary>
        private void getAppBC(string strProcessName)
        {
            ProcessStartInfo oProcess = null;

            try
            {
                oProcess = new ProcessStartInfo("explorer.exe");
                oProcess.WindowStyle = ProcessWindowStyle.Normal;
                oProcess.Arguments = strProcessName;
                oProcess.CreateNoWindow = false;
                Process.Start(oProcess);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                throw ex;
            }
            finally
            {
                oProcess = null;
            }
        }


		private void LinkURL_LinkClicked(System.Object eventSender, System.Windows.Forms.LinkLabelLinkClickedEventArgs eventArgs)
		{            
			try
			{
				LinkURL.LinkVisited = true;
				// If getAppBC throws, the error is only logged here and no message box is shown.
				getAppBC("http://www.vendor.example");
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
		}

		/// <summary>
		/// Runs on every hover, and each call replaces the tooltip text for Linksupport on the
		/// shared ToolTipURL component.
		/// </summary>
		private void Linksupport_MouseHover(object sender, EventArgs e)
		{
			try 
			{
				ToolTipURL.SetToolTip(Linksupport, "info@vendor.example");
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}
			
		}

		/// <summary>
		/// Uses the same ToolTipURL component as Linksupport_MouseHover. Each control keeps its own
		/// tooltip text.
		/// </summary>
		private void LinkURL_MouseHover(object sender, EventArgs e)
		{
			try
			{
				ToolTipURL.SetToolTip(LinkURL, "www.vendor.example");
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
			}

		}

		/// <summary>
		/// Follows the same pattern as Linksupport_LinkClicked, but a failure shows the HRESULT and
		/// message instead of the stack trace.
		/// </summary>
		private void LinkInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			
			try
			{
				LinkInfo.LinkVisited = true;
				System.Diagnostics.Process.Start("mailto:info@vendor.example");
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}

		/// <summary>
		/// Opens the same mailto address as LinkInfo, even though this link label's designer text
		/// shows a different address.
		/// </summary>
		private void LinkSpt_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			
			try
			{
				LinkSpt.LinkVisited = true;
				System.Diagnostics.Process.Start("mailto:info@vendor.example");
			}
			catch (Exception ex)
			{
				clsLogToFile.WriteFile(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
				MessageBox.Show(System.Runtime.InteropServices.Marshal.GetHRForException(ex) + ": " + ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

		}
		
		/// <summary>
		/// This fires even when a child control has focus, because the designer sets KeyPreview to
		/// true. Only Escape is handled, and it closes the form like the OK button does.
		/// </summary>
		private void frmAbout_KeyDown(Object eventSender, KeyEventArgs eventArgs)
		{
			if (eventArgs.KeyCode == Keys.Escape) 
			{
				this.Close();
			}
		}
	}
	
}
