/*
 * Shows and edits one group's app-blocker warning: whether a message box is shown, and its text.
 * On load, settingsMsg reads the saved row for m_intGroupID through m_objSch into the radio
 * buttons and text box. The Enabled state of btnApply is the shared unsaved-changes flag: edits
 * turn it on, and a successful save through UpdateGroupMessagesApp turns it off. OK saves and then
 * closes only if that flag has been cleared. Saving and Cancel both set frmAppBlocker.intUpdateMsg
 * to 1.
 */
using System;

using System.Windows.Forms;
using System.Data;

namespace VeldeRel
{
	public partial class frmDisplayWarningMessageAppBlocker : System.Windows.Forms.Form
	{
		private void frmDisplayWarningMessageAppBlocker_Load(object sender, System.EventArgs e)
		{
			try {
				// settingsMsg catches and reports its own errors, so this handler only sees
				// anything that escapes it.
				settingsMsg();
			}
			catch (Exception ex) {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, (int)ConsoleState.Error, true);
				System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}
        public void settingsMsg()
        {
            DataTable dt = new DataTable();
            try
            {
                // A null table leaves the designer defaults in place: Message Box checked and
                // empty text.
                dt = m_objSch.getMessages(m_intGroupID);
                if (dt != null)
                {
                    short cb;
                    // Each row overwrites the controls, so with several rows the last one wins.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        txtappMessage.Text = dt.Rows[i]["APP_BLOCKER_MESSAGE"].ToString();
                        cb = Convert.ToInt16(dt.Rows[i]["ENABLE_APP_MESSAGE"]);
                        // Only 3 and 0 are mapped. Any other value leaves whichever radio button
                        // was already checked.
                        if (cb == 3)
                        {
                            rbAppPrompt.Checked = true;
                        }
                        else if (cb == 0)
                        {
                            rbAppNone.Checked = true;
                        }

                    }
                }

                

                // Filling the text box and radio buttons above fires their change handlers, which
                // enable Apply. Resetting it here keeps a freshly loaded form from looking
                // unsaved.
                btnApply.Enabled = false;

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, (int)ConsoleState.Error, true);
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
		/// <summary>
		/// CheckedChanged fires when this button becomes checked and also when it becomes
		/// unchecked. This handler does not read Checked.
		/// </summary>
		private void rbAppPrompt_CheckedChanged(object sender, System.EventArgs e)
		{
            try
            {
                txtappMessage.Enabled = true;
                btnApply.Enabled = true;
            }
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, (int)ConsoleState.Error, true);
            }
		}
		private void rbAppNone_CheckedChanged(object sender, System.EventArgs e)
		{
            try
            {
                txtappMessage.Enabled = false;
                btnApply.Enabled = true;
            }
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, (int)ConsoleState.Error, true);
            }
		}
		private void btnOk_Click(object sender, System.EventArgs e)
		{
            try
            {
                // Apply doubles as the unsaved-changes flag. It switches itself off once the save
                // succeeds, so only then does the check below close the form.
                if (btnApply.Enabled)
                {
                    btnApply_Click(sender, e);
                }
                // If the save failed, its catch leaves Apply enabled, so the form stays open with
                // the user's edits.
                if (!btnApply.Enabled)
                {
                    Close();
                }

            }
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, (int)ConsoleState.Error, true);
                throw;
            }
		}
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            try
            {
                // Sets the same update flag as a save, even though nothing is written here.
                frmAppBlocker.intUpdateMsg = 1;
                Close();
            }
			catch (Exception ex)
			{
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, (int)ConsoleState.Error, true);
                throw;
            }
		}
		private void btnApply_Click(object sender, System.EventArgs e)
		{

            Int16 intEnableApp = 0;

            try
            {

                // The second test below overwrites this result. The value saved is NONE only when
                // rbAppNone is checked, and PROMPT otherwise.
                if (rbAppPrompt.Checked)
                {
                    intEnableApp = Convert.ToInt16(VeldeRel.eMessage.enumApp.PROMPT);
                }

                else
                {
                    intEnableApp = Convert.ToInt16(VeldeRel.eMessage.enumApp.NONE);
                }

                if (rbAppNone.Checked)
                {
                    intEnableApp = Convert.ToInt16(VeldeRel.eMessage.enumApp.NONE);
                }

                else
                {
                    intEnableApp = Convert.ToInt16(VeldeRel.eMessage.enumApp.PROMPT);
                }

                // The text is trimmed before storing. Its length is already capped at 200 by the
                // text box's MaxLength.
                m_objSch.UpdateGroupMessagesApp(txtappMessage.Text.Trim(), intEnableApp, m_intGroupID);
                btnApply.Enabled = false;

                VeldeRel.frmAppBlocker.intUpdateMsg = 1;

            }
            catch (Exception ex)
            {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, (int)ConsoleState.Error, true);
                System.Windows.Forms.MessageBox.Show(ex.Message, Config.g_cSTRMSGTITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }

            finally
            {
                // Runs after success and after failure alike, so the global reference is cleared
                // in both cases.
                Config.g_frmAppBlocker = null;
            }
        }
		private void txtappMessage_TextChanged(object sender, System.EventArgs e)
		{
			try {
				// Also fires when settingsMsg fills the box, which is why settingsMsg disables
				// Apply again afterwards.
				btnApply.Enabled = true;
			}
			catch (Exception ex) {
                BCAddin.SendLogToConsole(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, (int)ConsoleState.Error, true);
			}
		}
		private void frmDisplayWarningMessageAppBlocker_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview is on, so Escape reaches the form even while a child control has focus.
			// This closes without saving and without setting intUpdateMsg.
			if (e.KeyCode == Keys.Escape) {
				Close();
			}
		}
	}

}
