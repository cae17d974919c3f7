/*
 * Lets the signed-in operator change their password in a modal dialog. The OK handler runs
 * updatePass, which checks the three text boxes in a fixed order and verifies the old password
 * through Config.g_objOptions. When the stricter-password option equals 1, it also rejects reused
 * passwords and calls IsValidPassword to check length and character variety. On success the new
 * password is stored and the application restarts, while cancelling or closing clears
 * Config.g_blndisConnect and sets the dialog result to No. Errors are written to the log through
 * clsLogToFile and, in the event handlers, also shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace BelreRix
{
    public partial class frmChangePassword : Form
    {
        public frmChangePassword()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Runs on the Cancel button, which the designer also sets as the form's CancelButton, so
        /// pressing Escape reaches it too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Config.g_blndisConnect = false;
                this.Close();
                DialogResult = DialogResult.No;
            }
            catch (Exception Ex)
            {
                // Logs the HRESULT from Marshal.GetHRForException with the message and stack
                // trace, then shows the message to the operator instead of rethrowing.
                clsLogToFile.WriteFile(Marshal.GetHRForException(Ex) + ": " + Ex.Message + System.Environment.NewLine + Ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Returns true when the trimmed password has at least 8 characters and matches at least
        /// three of four character classes. Each regex uses a lookahead, so it matches when any one
        /// character of its class appears anywhere in the text. The special class counts any
        /// character other than an ASCII letter, digit or space. For example, "Summer2024" scores
        /// lower, upper and digit for a total of 3 and is valid, while "password1" scores 2 and is
        /// rejected. Any exception is logged and the method returns false.
        /// </summary>
        private Boolean IsValidPassword(string strPassword)
        {
            Regex containsLowerCaseLetters = null;
            Regex containsUperCaseLetters = null;
            Regex containsDigits = null;
            Regex containsSpecialCharacters = null;
            int iMatchCount = 0;
            Boolean bValid = false;
            try
            {
                containsLowerCaseLetters = new Regex("^.*(?=.*[a-z]).*$");//Lower case letter
                containsUperCaseLetters = new Regex("^.*(?=.*[A-Z]).*$");//upper case letter
                containsDigits = new Regex("^.*(?=.*?[0-9]).*$");  //Numerals
                containsSpecialCharacters = new Regex("^.*(?=.*[^a-zA-Z0-9nrt ]).*$");//Special characters

                // Length is measured on the trimmed text, so leading or trailing spaces do not
                // count toward the 8.
                if ((strPassword.Trim().Length < 8))
                {
                    bValid = false;
                }
                else
                {
                    if (containsLowerCaseLetters.IsMatch(strPassword))
                    {
                        iMatchCount = iMatchCount + 1;
                    }
                    if (containsUperCaseLetters.IsMatch(strPassword))
                    {
                        iMatchCount = iMatchCount + 1;
                    }
                    if (containsDigits.IsMatch(strPassword))
                    {
                        iMatchCount = iMatchCount + 1;
                    }
                    if (containsSpecialCharacters.IsMatch(strPassword))
                    {
                        iMatchCount = iMatchCount + 1;
                    }
                    if (iMatchCount >= 3)
                    {
                        bValid = true;
                    }
                    else
                    {
                        bValid = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(Ex) + ": " + Ex.Message + System.Environment.NewLine + Ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            finally
            {
                containsLowerCaseLetters = null;
                containsUperCaseLetters = null;
                containsDigits = null;
                containsSpecialCharacters = null;
            }
            return bValid;
        }
        /// <summary>
        /// Returns true only when the password was stored. Each failed check shows a message, moves
        /// focus to the box that needs correcting and returns false, and an exception is logged and
        /// also yields false.
        /// </summary>
        private Boolean updatePass()
        {
            Boolean isUpdated = false;
            // Filled from the options object further down, and the stricter checks and the history
            // save run only when it equals 1.
            Int16 iEnableStrictPWOption = 0;
            try
            {
                if (txtOldPassword.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Please enter Old Password.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtOldPassword.Focus();
                    txtOldPassword.SelectAll();
                    return false;
                }
                if (txtNewPassword.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Please enter New Password.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtNewPassword.Focus();
                    txtNewPassword.SelectAll();
                    return false;
                }
                // Rejects a new password that holds any character from Config.g_anyOfNewpassword,
                // and the message reports such characters as white space.
                if (txtNewPassword.Text.ToString().IndexOfAny(Config.g_anyOfNewpassword) != -1)
                {
                    MessageBox.Show("Password contains white space, which is not allowed.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtNewPassword.Focus();
                    txtNewPassword.SelectAll();
                    return false;
                }

                if (txtConfirm.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Please enter Confirm Password.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtConfirm.Focus();
                    txtConfirm.SelectAll();
                    return false;

                }

                // Both values are trimmed before comparing, so the confirm box's trimmed text
                // equals the new password and can be the value saved later.
                if (txtNewPassword.Text.Trim() != txtConfirm.Text.Trim())
                {
                    MessageBox.Show("Password mismatch.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtConfirm.Focus();
                    txtConfirm.SelectAll();
                    return false;
                }

                //stricter
                iEnableStrictPWOption = Convert.ToInt16(Config.g_objOptions.getEnableStricterPasswordOption());
                //stricter

                if (Config.g_objOptions.checkPassword(txtOldPassword.Text))
                {

                    //Stricter
                    if (iEnableStrictPWOption == 1)
                    {
                        // The reuse check runs before the complexity check, and either failure
                        // clears the confirm box so both entries must be typed again.
                        if (!Config.g_objOptions.IsOperatorPasswordValid(txtNewPassword.Text.Trim()))
                        {
                            MessageBox.Show("Password was already applied.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtNewPassword.SelectAll();
                            txtNewPassword.Focus();
                            txtConfirm.Text = "";
                            return false;
                        }
                        if (!IsValidPassword(txtNewPassword.Text.Trim()))
                        {
                            MessageBox.Show("New password must have at least 8 characters and it must contains at least three character types (upper-case letters, lower-case letters, numerals and special characters).", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            txtNewPassword.SelectAll();
                            txtNewPassword.Focus();
                            txtConfirm.Text = "";
                            return false;
                        }
                    }
                    //Stricter

                    Config.g_objOptions.updatePassword(txtConfirm.Text.Trim());
                     //Stricter
                    if (iEnableStrictPWOption == 1)
                    {
                        // Records the old, trimmed password against the current operator ID, after
                        // the new password has been saved; this runs only under the stricter
                        // option.
                        Config.g_objOptions.SavePreviousPasswords(OperatorConfig.MainOperations.g_intOperatorID, txtOldPassword.Text.Trim());
                    }
                    //Stricter
                    lblMessage.Visible = true;
                    // Clears all three boxes so the typed passwords do not stay on screen, while
                    // lblMessage has just been made visible.
                    txtOldPassword.Text = "";
                    txtNewPassword.Text = "";
                    txtConfirm.Text = "";
                    isUpdated = true;
                }
                else
                {
                    // Reached when checkPassword rejects the old password as typed, without
                    // trimming.
                    MessageBox.Show("Invalid password.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtOldPassword.SelectAll();
                    txtOldPassword.Focus();
                    return false;
                }
            }
            catch (Exception Ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(Ex) + ": " + Ex.Message + System.Environment.NewLine + Ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
            return isUpdated;
        }
        /// <summary>
        /// Hides any earlier success message, then runs updatePass. Only when it returns true is
        /// the operator told, and Application.Restart then closes this form and starts a new
        /// instance of the program.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (lblMessage.Visible == true)
                {
                    lblMessage.Visible = false;
                }
                if (updatePass())
                {
                    MessageBox.Show("Restarting the BelreRix Console for the new changes to take effect.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Application.Restart();
                }
            }
            catch (Exception Ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(Ex) + ": " + Ex.Message + System.Environment.NewLine + Ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Repeats the Cancel handler's steps whenever the form closes, so Config.g_blndisConnect
        /// is cleared and DialogResult set to No however the dialog was dismissed.
        /// </summary>
        private void frmChangePassword_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                Config.g_blndisConnect = false;
                this.Close();
                DialogResult = DialogResult.No;
            }
            catch (Exception Ex)
            {
                clsLogToFile.WriteFile(Marshal.GetHRForException(Ex) + ": " + Ex.Message + System.Environment.NewLine + Ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
                MessageBox.Show(Ex.Message, Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }
}
