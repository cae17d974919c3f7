/*
 * Prompts for a report profile name on behalf of its owner, a frmAPReportOptions form. On load it
 * fills the box from the owner's profile combo unless the first entry is selected. OK trims the
 * name, then rejects empty text, listed characters and names already in the combo's DataTable. It
 * then writes the name to the owner's ProfileName and returns DialogResult.Yes. Enter in the box
 * triggers OK and Escape closes the form; each handler catches exceptions and logs them through
 * APAddin.SendLogToConsole.
 */
using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace PelmeRix
{
    public partial class frmAPProfile : Form
    {
        #region  Constructor

        public frmAPProfile()
        {
            InitializeComponent();

            //Add any initialization after the InitializeComponent() call
        }

        #endregion

        #region  Form's Events

        private void frmAPProfile_Load(System.Object sender, System.EventArgs e)
        {
            frmAPReportOptions objFrm = null;

            try {

                // The owner must be a frmAPReportOptions. Otherwise the cast gives null, the next
                // line throws, and the exception is only logged, which leaves the box empty.
                objFrm = this.Owner as frmAPReportOptions;

                if (objFrm.cboProfiles.SelectedIndex != 0) {
                    txtProfileName.Text = objFrm.cboProfiles.Text;
                }
            } catch (Exception ex) {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            } finally {
                //Release object
                objFrm = null;
            }
        }

        private void btnOk_Click(System.Object sender, System.EventArgs e)
        {
            string strProfileName = "";

            frmAPReportOptions objFrm = null;

            try {

                strProfileName = Strings.Trim(txtProfileName.Text);

                if (string.IsNullOrEmpty(strProfileName)) {
                    MessageBox.Show("Please enter Profile Name.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtProfileName.Focus();
                    return;
                } else if (ValidateString(strProfileName) == false) {
                    MessageBox.Show("Profile Name contains characters which are not allowed. Characters which are not allowed include " + Environment.NewLine + "` ~ ! @ # $ % ^ * ( ) = + [ ] { } \\ | ; : ' \" , < > / ?.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    txtProfileName.Focus();
                    txtProfileName.SelectAll();
                    return;
                }

                // The duplicate scan below is skipped only when the typed name equals the selected
                // profile and that selection is not the first entry. This lets a user save an
                // existing profile again under its own name. Both sides of | are always evaluated.
                objFrm = this.Owner as frmAPReportOptions;

                //Check for existing profile name
                if (objFrm.cboProfiles.Text != strProfileName | objFrm.cboProfiles.SelectedIndex == 0) {

                    object tempProfile = objFrm.cboProfiles.DataSource;

                    if (tempProfile != null) {
                        for (int x = 0; x <= ((DataTable)tempProfile).Rows.Count - 1; x++) {

                            // The comparison is exact and case-sensitive, so "daily" does not
                            // count as a duplicate of "Daily".
                            if (((DataTable)tempProfile).Rows[x]["PROFILE_NAME"].ToString() == strProfileName) {
                                MessageBox.Show("Profile Name already exist.", Config.g_cSTRMSGTITLE, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                txtProfileName.Focus();
                                return;
                            }
                        }
                    }
                }

                objFrm.ProfileName = strProfileName;

                // Setting DialogResult closes a modally shown form; the chosen name reaches the
                // owner only through ProfileName, set just above.
                this.DialogResult = DialogResult.Yes;
            } catch (Exception ex) {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            } finally {
                //Release object
                objFrm = null;
            }
        }

        private void btnCancel_Click(System.Object sender, System.EventArgs e)
        {
            try {
                this.Close();
                this.DialogResult = DialogResult.Cancel;
            } catch (Exception ex) {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void frmAPProfile_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                if (e.KeyCode == Keys.Escape) {
                    this.Close();
                }
            } catch (Exception ex) {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        private void txtProfileName_KeyDown(object sender, KeyEventArgs e)
        {
            try {
                if (e.KeyCode == Keys.Return) {
                    // Return in the text box is routed through btnOk, so typed entry gets the same
                    // validation as a click.
                    btnOk.PerformClick();
                }
            } catch (Exception ex) {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
        }

        #endregion

        #region  User Defined Functions

        private bool ValidateString(string strString)
        {
            string strInvalidChr = "";

            try {

                strInvalidChr = "`~!@#$%^&*()+=|\\{}[],:;/?<>'\"";

                // Checks each input character against each entry of strInvalidChr and returns
                // false at the first match. A name is valid only if none of its characters appear
                // in that set.
                for (int K = 0; K <= strString.Length - 1; K++) {
                    for (int J = 0; J <= strInvalidChr.Length - 1; J++) {
                        if (strString[K] == strInvalidChr[J]) {
                            return false;
                        }
                    }
                }

            } catch (Exception ex) {
                APAddin.SendLogToConsole(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, 0, true);
            }
            // This line is also reached after a caught exception, so a failure during the scan
            // counts as valid.
            return true;
        }

        #endregion
    }
}
