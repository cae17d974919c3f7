using Microsoft.Win32;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace CalnoRa
{
    #region Class: Help

    /// <summary>
    /// Help window display for Tip of MDF file attaching in remote.
    /// </summary>
    public partial class frmHelp : Form
    {
        /// <summary>
        /// Constructor which initializes the help window controls.
        /// </summary>   
        public frmHelp()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Displays the help Tips for attahcing SQL database files and for Database component access.
        /// </summary>
        /// <param name="sender">Object variable containing sender module of the event</param>
        /// <param name="e">Standard forms load event argument</param>
        private void frmHelp_Load(object sender, EventArgs e)
        {
            string Info = null;
            try
            {
                // A value of 1 selects the attach steps; any other value shows the connection tip.
                if (Config.g_Help == 1)
                {
                    RegistryKey key = null;
                    string ClinetPath = null;
                    string CltPath = null;
                    string SvrPath = null;

                    // Checks the 32-bit registry view on 64-bit Windows first, then falls back to
                    // the native path. OpenSubKey returns null when the key is absent.
                    key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\BelreRix\\miraLix");
                    if (key == null)
                    {
                        key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\BelreRix\\miraLix");
                    }
                    if (key != null)
                    {
                        CltPath = (string)key.GetValue("ClientInstallPath");
                    }
                    // If neither key or the value exists, CltPath stays null, this Replace throws,
                    // and the catch below only logs it. Replace is case-sensitive, so a path not
                    // ending exactly in this suffix passes through unchanged. Example: "C:\Program
                    // Files\BelreRix\cwClient\cwClient.exe" becomes "C:\Program
                    // Files\BelreRix\miraLix\SQLDB".
                    ClinetPath = CltPath.Replace("cwClient\\cwClient.exe", "miraLix\\SQLDB");
                    // With the same example this yields "C:\Program Files".
                    SvrPath = CltPath.Replace("\\BelreRix\\cwClient\\cwClient.exe", "");
                    lblHelpTitle.Text = " Steps to attach BelreRix Server Database on remote computer manually";

                    Info = " 1.  Copy the files \" CWNPSQL.mdf \",\"" + " CWNPSQL_log.ldf\" from the location " + Environment.NewLine + "      " + ClinetPath + Environment.NewLine;
                    Info = Info + "       and place the files in the location \"" + SvrPath + "\" on the " + Environment.NewLine;
                    Info = Info + "      computer that hosts SQL Server." + Environment.NewLine + Environment.NewLine;

                    Info = Info + " 2.  On the SQL server Management Studio, create a User to attach the " + Environment.NewLine;
                    Info = Info + "      BelreRix server Database (eg. 'sa')." + Environment.NewLine + Environment.NewLine;

                    Info = Info + " 3.  Login to the created user from SQL server management studio and right click on the " + Environment.NewLine;
                    Info = Info + "      Database on the left side of the window and select \"Attach\" and then \"Add\" the MDF" + Environment.NewLine;
                    Info = Info + "      file placed in the location " + SvrPath + ".";
                   
                    lblHelp.Text = Info;
                   
                    lblHelpTitle.Size = new Size(445, 23);
                    lblHelp.Size = new Size(441, 144);
                    Size = new Size(468, 199);
                    GBHelp.Size = new Size(464, 202);
                }
                else
                {
                    lblHelpTitle.Text = " Tip for Database Selection ";

                    Info = " 1.  Server Name and SQL Instance: provide the computer name and the SQL Server  " + Environment.NewLine;
                    Info = Info + "        instance name (i.e., Server\\SQLEXPRESS)." + Environment.NewLine + Environment.NewLine;

                    Info = Info + " 2.  SQL Account Name: provide the SQL account (i.e., sa)" + Environment.NewLine + Environment.NewLine;
                    Info = Info + " 3.  SQL Account Password: provide the password of your SQL account name." + Environment.NewLine;
                    lblHelp.Text = Info;
                    
                    // These sizes equal the designer defaults, so the connection tip uses the
                    // original layout.
                    lblHelpTitle.Size = new Size(445, 23);
                    lblHelp.Size = new Size(441, 103);
                    Size = new Size(468, 153);
                    GBHelp.Size = new Size(464, 150);
                }
            }
            catch (Exception ex)
            {
                // Prefixes the message with the exception's HRESULT.
                clsLogToFile.WriteFile(Marshal.GetHRForException(ex) + ": " + ex.Message + Environment.NewLine + ex.StackTrace, clsLogToFile.LOGTYPE.LogError, true);
            }
        }
        
        /// <summary>
        /// Closes the Help window.
        /// </summary>
        /// <param name="sender">Object variable containing sender module of the event</param>
        /// <param name="e">Standard forms click event argument</param>
        private void frmHelp_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Close the Help Window when the Escape key is pressed. 
        /// </summary>
        /// <param name="sender">Object variable containing sender module of the event</param>
        /// <param name="e">Key event arguments</param>
        private void frmHelp_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so this fires even while the RichTextBox has
            // focus.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// Clicks on child controls do not reach the form's Click handler, so each control closes
        /// the window itself.
        /// </summary>
        private void lblHelpTitle_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lblHelp_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
    #endregion
}
