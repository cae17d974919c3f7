/*
 * Builds a troubleshooting dialog for a failed remote client install, choosing its wording and
 * layout from the message text in strMessage. The caller sets strMessage before the form is first
 * shown. The Load handler copies it into the error label and passes it to UpdateLabels, which
 * matches it against five exact messages. Each match runs a layout step (ResizeForAccessDenied,
 * ResizeForRPC or ResizeForm) that mostly sets positions, sizes and visibility, then a content
 * step that fills the lettered point labels. The click handlers read strMessage again to pick a
 * help page, so one string drives both the display and the links. Most methods catch their own
 * exceptions and log them through clsLogToFile rather than letting them reach the caller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Management;
namespace BelreRix
{
    public partial class frmRCI_Message : Form
    {
        #region Private Member Fields

        #endregion

        #region Public Properties
        /// <summary>
        /// Must be set before the form is shown, because Load reads it once. The text must equal
        /// one of the five strings in UpdateLabels character for character, or no layout is
        /// applied. The link handlers compare against the same literals.
        /// </summary>
        public string strMessage { get; set; }
        #endregion

        #region ConstructorAndOtherMethods

        /// <summary>
        /// Clears the point labels so a message that matches no case shows blank rows rather than
        /// the designer's sample text.
        /// </summary>
        public frmRCI_Message()
        {

            InitializeComponent();
            // lblPointE is not cleared here, so on an unmatched message it still shows its
            // designer text.
            lblDescription_Err.Text = lblPointA.Text = lblPointB.Text = lblPointC.Text = lblPointD.Text = "";

        }
        /// <summary>
        /// Runs on the first show, after the caller has set strMessage. Any exception is logged and
        /// the dialog still opens with whatever labels were set before the failure.
        /// </summary>
        private void frmRCI_Message_Load(object sender, EventArgs e)
        {
            try
            {
                // Shows the raw message as given, even when it matches no case in UpdateLabels.
                lblErrorMesssage.Text = strMessage;
                lblChat.Text = "\t• Chat with our technician - ";
                lblSendMail.Text = "\t• Send us your issue by email - ";
                // Hidden by default. Only the layout steps for the connect, copy, network and
                // timeout cases make it visible again, so in the access-denied case it stays
                // hidden.
                lnkRPC.Visible = false;
                // Called last so the label texts set above are in place before any layout or
                // content step overrides them.
                UpdateLabels();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Fills the access-denied content. lblPointD is styled by hand to look like a link (hand
        /// cursor, blue, underlined) because it is a plain Label. Its click is handled by
        /// lblPointD_Click, which only opens a page when strMessage is the access-denied message.
        /// </summary>
        private void AccessDenied()
        {
            try
            {
                // Layout runs before the text is set, so positions are fixed by the time the new
                // strings appear.
                ResizeForAccessDenied();
                lblDescription.Text = "Insufficient privileges to access the remote computer. ";
                lblPointA.Text = "\t•  Verify that the username and password are correct.  ";
                lblPointB.Text = "\t•  Try a different Admin account";
                // The double tab indents C and E one level under B, matching their larger x
                // positions in ResizeForAccessDenied (30 against 18).
                lblPointC.Text = "\t \t-   Workgroup:   Use a built-in Administrator account.";
                lblPointD.Text = "Learn how to enable the built-in administrator account";
                lblPointD.Cursor = Cursors.Hand;
                lblPointD.ForeColor = Color.Blue;
                lblPointD.Font = new Font("Tahoma", 8.25f, FontStyle.Underline);
                lblPointD.Visible = true;
                lblPointE.Text = "\t \t-   Domain:   Use a Domain Administrator account.";
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Compact layout for the access-denied case. C and E sit at x 30 and D at x 46, so D reads
        /// as a sub-item between them. Unlike ResizeForRPC, it does not move or show lnkRPC.
        /// </summary>
        private void ResizeForAccessDenied()
        {
            try
            {
                // Shrinks the whole form, and the group box below, from the designer's taller
                // layout, so the support rows are moved up to stay inside.
                this.Size = new System.Drawing.Size(653, 396);
                groupBox1.Size = new System.Drawing.Size(623, 280);
                lblPointA.Location = new Point(17, 104);
                lblPointB.Location = new Point(18, 122);
                lblPointC.Location = new Point(30, 143);
                lblPointD.Location = new Point(46, 162);
                lblPointE.Location = new Point(30, 182);
                lblSupportSeparator.Location = new Point(7, 194);
                lblContactSupport.Location = new Point(4, 218);
                lblChat.Location = new Point(19, 239);
                lnkLiveChat.Location = new Point(160, 239);
                lblSendMail.Location = new Point(18, 258);
                lnkEmailSupport.Location = new Point(175, 258);
                btnOK.Location = new System.Drawing.Point(560, 335);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Layout for the connect failure. Points A to E are stacked at x 17 about 18 to 21 pixels
        /// apart, with the support block pulled up under them.
        /// </summary>
        private void ResizeForRPC()
        {
            try
            {
                this.Size = new System.Drawing.Size(653, 396);
                groupBox1.Size = new System.Drawing.Size(623, 280);
                lblPointA.Location = new Point(17, 104);
                lblPointB.Location = new Point(17, 122);
                lblPointC.Location = new Point(17, 140);
                lblPointD.Location = new Point(17, 161);
                lblPointD.Visible = true;
                // Puts the link on the same row as lblPointD (y 161), to the right of its text,
                // and makes it visible, since Load hid it.
                lnkRPC.Location = new Point(410, 161);
                lnkRPC.Visible = true;
                lblPointE.Location = new Point(17, 181);
                lblSupportSeparator.Location = new Point(7, 194);
                lblContactSupport.Location = new Point(4, 218);
                lblChat.Location = new Point(19, 239);
                lnkLiveChat.Location = new Point(160, 239);
                lblSendMail.Location = new Point(18, 258);
                lnkEmailSupport.Location = new Point(175, 258);
                btnOK.Location = new System.Drawing.Point(560, 335);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Fills the connect-failure content after ResizeForRPC. lnkRPC gets generic text here.
        /// lnkRPC_LinkClicked picks the page for this message, not for the link text.
        /// </summary>
        private void RPCServer()
        {
            try
            {
                ResizeForRPC();
                lblDescription.Text = "The installer is unable to connect to the remote computer.";
                lblPointA.Text = "\t•  Verify the computer name or IP address that you are trying to connect to is correct.";
                lblPointB.Text = "\t•  Verify that the remote computer is physically turned on.";
                lblPointC.Text = "\t•  Verify that the remote computer is reachable over the network.";
                lblPointD.Text = "\t•  Verify that the Firewall rules on the remote computer allow remote connection.";
                lblPointE.Text = "\t•  Temporarily disable the Antivirus or 3rd party security application on the remote computer.";
                lnkRPC.Text = "Click here for more information";
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Layout for the copy failure, similar to ResizeForRPC but without resizing groupBox1 or
        /// showing lnkRPC. UpdateLabels uses ResizeForm(3) for that message instead.
        /// </summary>
        private void ResizeForCopyFailed()
        {
            try
            {
                this.Size = new System.Drawing.Size(653, 396);
                lblPointA.Location = new Point(17, 104);
                lblPointB.Location = new Point(17, 122);
                lblPointC.Location = new Point(17, 140);
                lblPointD.Location = new Point(17, 161);
                lblPointD.Visible = true;
                lnkRPC.Location = new Point(410, 161);
                lblPointE.Location = new Point(17, 181);
                lblSupportSeparator.Location = new Point(7, 194);
                lblContactSupport.Location = new Point(4, 218);
                lblChat.Location = new Point(19, 239);
                lnkLiveChat.Location = new Point(160, 239);
                lblSendMail.Location = new Point(18, 258);
                lnkEmailSupport.Location = new Point(175, 258);
                btnOK.Location = new System.Drawing.Point(560, 335);
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Fills the copy-failure content. It sets only points A to D, so lblPointE must be hidden
        /// by the layout step or it would show its designer text. ResizeForm(3) does that.
        /// </summary>
        private void CopyFailed()
        {
            try
            {

                lblDescription.Text = "The installer is unable to copy the setup file to the remote computer.";
                lblPointA.Text = "\t•  Reboot the remote computer and try again.";
                lblPointB.Text = "\t•  Verify that your administrator account has sufficient read/write privileges on the remote computer.";
                lblPointC.Text = "\t•  Verify that you have enough disk space on the remote computer (100MB required for the BelreRix Client installation).";
                lblPointD.Text = "\t•  Verify that the Firewall rules on the remote computer allow remote file sharing.";
                lnkRPC.Text = "Click here for more information";
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Fills the network-failure content. ResizeForm(4) places A and B on one row, so A's "…try
        /// again or" continues directly into B's text.
        /// </summary>
        private void NetworkFailed()
        {
            try
            {
                lblDescription.Text = "Attempt for a network connection has failed. Couldn't connect to remote computer.";
                lblPointA.Text = "\t•  Reboot the Server machine and try again or";
                // No bullet or tab, because this text continues lblPointA on the same line. The
                // exact phrase is what lblPointB_Click checks for before opening its help page.
                lblPointB.Text =  "troubleshoot using the windows command line.";
                lblPointB.ForeColor = Color.Blue;
                lblPointB.Font =new Font("Tahoma", 8.25f, FontStyle.Underline);
                lblPointB.Cursor = Cursors.Hand;
                lblPointC.Text = "\t•  Try appending the computer name to the admin account (i.e. ComputerName\\Administrator).";
                lblPointE.Text = "\t•  Temporarily disable the Antivirus or 3rd party security application on the remote computer.";
                lblPointD.Text = "\t•  Verify that the Firewall rules on the remote computer allow remote file sharing.";
                lnkRPC.Text = "Click here for more information";
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
        /// <summary>
        /// Fills the content for an install that started but timed out. The text is split across
        /// labels that ResizeForm(5) lays out in reading order. A at y 104, the x86 and x64 path
        /// labels at 124 and 144, then B 164, D 184, C 204, E 224 and lnkRPC at 244.
        /// </summary>
        private void FileDeletionFailed()
        {
            try
            {
                lblDescription.Text = "The BelreRix client installation has been initiated on the remote computer. Please wait until " + Environment.NewLine + " the installation process is completed.";
                lblPointA.Text = "\t•  Verify if the BelreRix Client (cwClient.exe) exists on your remote computer:";
                lblPointB.Text = "\t•  If the cwClient.exe does not exist, the BelreRix Client is not installed successfully on this computer. Please reboot ";
                // Leading spaces and no bullet, because this text continues lblPointB's sentence
                // on the next row (y 184 against 164 in ResizeForm(5)).
                lblPointD.Text = "    the remote computer and retry the remote client install.  ";
                lblPointC.Text = "\t•  If the cwClient.exe exists, reboot the remote computer and check if the client is connected on the BelreRix Console";
                lblPointE.Text = "\t•  If the cwClient.exe exists but the computer is not connected to the BelreRix Console, ";
                lnkRPC.Text = "Learn how to troubleshoot your client connection issue";
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Dispatches on the exact message text. A string that matches none of the cases, including
        /// null, falls through with no layout or content change, leaving the blanked labels from
        /// the constructor.
        /// </summary>
        private void UpdateLabels()
        {
            try
            {
                switch (strMessage)
                {
                    case "Unable to connect to the remote computer.":
                        RPCServer();
                        break;

                    case "Access denied.":
                        AccessDenied();
                        break;

                    case "Attempt for a network connection failed.":
                        // Layout must come before content here: NetworkFailed only sets text and
                        // style, while ResizeForm(4) decides which rows the labels land on.
                        ResizeForm(4);
                        NetworkFailed();
                        break;

                    case "Failed to copy file to the remote computer.":
                        ResizeForm(3);
                        CopyFailed();
                        break;

                    case "The client install started but did not finish in a timely manner.":
                        ResizeForm(5);
                        FileDeletionFailed();
                        break;


                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        #endregion

        #region EventHandler
        /// <summary>
        /// Handler for the live-chat link (lnkLiveChat). It hands a fixed web address to
        /// Process.Start, and a failure to launch is logged rather than shown to the user.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.vendor-help.example/live/#chat-remote-client-install");
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }
  
        /// <summary>
        /// btnOK is also the form's CancelButton with DialogResult Cancel, so Enter on it, a click
        /// and Escape all end the dialog the same way.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Positions the controls for the network, copy and timeout messages, selected by the
        /// numbers 3, 4 and 5 that UpdateLabels passes. Any other number falls to the default
        /// block.
        /// </summary>
        private void ResizeForm(int intMsgType)
        {
            try
            {
                switch (intMsgType)
                {
                    case 3:
                        this.Size = new System.Drawing.Size(653, 378);
                        groupBox1.Size = new System.Drawing.Size(628, 267);
                        lblPointA.Location = new Point(17, 104);
                        lblPointB.Location = new Point(17, 123);
                        lblPointC.Location = new Point(17, 143);
                        lblPointD.Location = new Point(17, 161);
                        lblPointD.Visible = true;
                        lnkRPC.Location = new Point(410, 161);
                        lnkRPC.Visible = true;
                        // CopyFailed sets no text for point E, so the row is hidden instead of
                        // showing the designer sentence.
                        lblPointE.Visible = false;
                        lblSupportSeparator.Location = new Point(8, 177);
                        lblContactSupport.Location = new Point(6, 201);
                        lblChat.Location = new Point(18, 220);
                        lnkLiveChat.Location = new Point(158, 220);
                        lblSendMail.Location = new Point(18, 239);
                        lnkEmailSupport.Location = new Point(175, 239);
                        btnOK.Location = new System.Drawing.Point(567, 320);
                        break;

                    case 4:
                        this.Size = new System.Drawing.Size(653, 379);
                        groupBox1.Size = new System.Drawing.Size(623, 264);
                        // Rows are reordered for this case: D with lnkRPC at y 104, then E 124, C
                        // 144, and A and B together at 164. So the on-screen order differs from
                        // the letter order.
                        lblPointD.Location = new Point(17, 104);
                        lblPointD.Visible = true;
                        lnkRPC.Location = new Point(410, 104);
                        lnkRPC.Visible = true;
                        lblPointE.Location = new Point(17, 124);
                        lblPointC.Location = new Point(17, 144);
                        lblPointA.Location = new Point(17, 164);
                        // Same row as lblPointA, starting at x 244, so B's link-styled text
                        // follows A's sentence. The font and colour set here are set again by
                        // NetworkFailed.
                        lblPointB.Location = new Point(244, 164);
                        lblPointB.Font = new Font("Tahoma", 8.25f, FontStyle.Underline);
                        lblPointB.ForeColor = Color.Blue;
                        lblSupportSeparator.Location = new Point(7, 177);
                        lblContactSupport.Location = new Point(6, 200);
                        lblChat.Location = new Point(17, 219);
                        lnkLiveChat.Location = new Point(158, 219);
                        lblSendMail.Location = new Point(17, 237);
                        lnkEmailSupport.Location = new Point(175, 237);
                        btnOK.Location = new System.Drawing.Point(560, 321);
                        break;
                    // Tallest layout, with form height 461 and a 344 group box, matching the
                    // designer sizes. The two path rows at y 124 and 144 need that extra room.
                    case 5:
                        this.Size = new System.Drawing.Size(653, 461);
                        groupBox1.Size = new System.Drawing.Size(623, 344);
                        lblPointA.Location = new Point(17, 104);
                        lblPointB.Location = new Point(17, 164);
                        lblPointC.Location = new Point(17, 204);
                        lblPointD.Location = new Point(17, 184);
                        lblPointD.Visible = true;
                        lnkRPC.Location = new Point(30, 244);
                        lnkRPC.Visible = true;
                        lblPointE.Location = new Point(17, 224);
                        lblPointE.Visible = true;
                        // The x86 and x64 path labels keep their designer positions and text. Only
                        // this case makes them visible.
                        lblFileDeleteX86Path.Visible = lblFileDeleteX64Path.Visible = true;
                        lblSupportSeparator.Location = new Point(5, 257);
                        lblContactSupport.Location = new Point(5, 280);
                        lblChat.Location = new Point(17, 299);
                        lnkLiveChat.Location = new Point(158, 299);
                        lblSendMail.Location = new Point(17, 317);
                        lnkEmailSupport.Location = new Point(175, 317);
                        btnOK.Location = new System.Drawing.Point(560, 401);
                        break;
                    // Restores a short layout with the form height at 375. It does not touch
                    // groupBox1, lnkRPC or the support rows other than lblContactSupport and
                    // lnkLiveChat.
                    default:
                        this.Size = new System.Drawing.Size(653, 375);
                        label5.Location = new Point(5, 63);
                        label3.Location = new Point(6, 85);
                        lblPointA.Location = new Point(17, 104);
                        lblPointB.Location = new Point(18, 122);
                        lblPointC.Location = new Point(17, 140);
                        lblPointD.Location = new Point(17, 158);
                        lnkLiveChat.Location = new Point(192, 166);
                        lblContactSupport.Location = new Point(6, 166);
                        break;

                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }



        /// <summary>
        /// lblPointD is clickable in every case, but only the access-denied layout styles it as a
        /// link, so the handler acts only for that message.
        /// </summary>
        private void lblPointD_Click(object sender, EventArgs e)
        {
            try
            {
                if (strMessage == "Access denied.")
                {
                    Process.Start("http://www.vendor-help.example/faqs/enable-the-built-in-administrator/");
                }

            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Chooses the help page from strMessage, not from the link's text. The connect, copy and
        /// network messages share one page, and the timeout message has its own. At most one branch
        /// matches, because strMessage holds one value. The access-denied message opens nothing,
        /// and the link is hidden in that case anyway.
        /// </summary>
        private void lnkRPC_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (strMessage == "Failed to copy file to the remote computer.")
                {
                    Process.Start("http://www.vendor-help.example/faqs/configure-firewall-rule-remote-client-install/");

                }
                else if (strMessage == "Unable to connect to the remote computer.")
                {
                    Process.Start("http://www.vendor-help.example/faqs/configure-firewall-rule-remote-client-install/");
                }
                if (strMessage == "The client install started but did not finish in a timely manner.")
                {
                    Process.Start("http://www.vendor-help.example/faqs/client-connection-issues/");
                }
                if (strMessage == "Attempt for a network connection failed.")
                {
                    Process.Start("http://www.vendor-help.example/faqs/configure-firewall-rule-remote-client-install/");
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Acts only when lblPointB holds NetworkFailed's text. In the other cases the label is
        /// plain text and a click does nothing.
        /// </summary>
        private void lblPointB_Click(object sender, EventArgs e)
        {
            try
            {
                // A case-sensitive substring test. If the wording in NetworkFailed changes, this
                // check must change with it or the click stops opening the page.
                if (lblPointB.Text.Contains("troubleshoot using the windows command line"))
                {
                    Process.Start("http://www.vendor-help.example/faqs/attempt-for-a-network-connection-failed/");
                }
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Opens the support contact page, then closes the dialog.
        /// </summary>
        private void lnkEmailSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("https://www.vendor-help.example/contact/");
                // Runs only if Process.Start succeeded. On a failure the exception skips Close,
                // and the dialog stays open after the error is logged.
                this.Close();
            }
            catch (Exception ex)
            {
                clsLogToFile.WriteFile(ex.HResult + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.bcLogError, true);
            }
        }

        /// <summary>
        /// Closes on Escape, alongside the CancelButton binding to btnOK. Other keys are ignored.
        /// </summary>
        private void frmRCI_Message_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

       


       }
}
